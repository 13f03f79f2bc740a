/*
 * Event data that passes shared properties and a Raw flag in. A handler writes the resulting port
 * text to TranslatedPortString, which otherwise stays null.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class RequestPortSetupTranslationEventArgs : EventArgs
    {
        public RequestPortSetupTranslationEventArgs(ISharedProperties properties, bool raw)
        {
            Properties = properties;
            Raw = raw;
        }

        public ISharedProperties Properties { get; }
        public bool Raw { get; }
        public string TranslatedPortString { get; set; }
    }
}
