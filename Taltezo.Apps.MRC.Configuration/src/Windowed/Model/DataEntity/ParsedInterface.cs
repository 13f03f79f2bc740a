/*
 * Pairs a port setup with a flag marking it as undefined.
 */
using Taltezo.CommonNG.PortSetup;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    public class ParsedInterface
    {
        public PortSetup PortSetup { get; set; }
        public bool IsUndefined { get; set; }
    }
}
