/*
 * Event data with one settable JunctionBox, which is null until assigned.
 */
using System;
using Taltezo.Apps.MRC.MRCLibrary.Network;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class SelectedJunctionBoxChangedEventArgs : EventArgs
    {
        public JunctionBox SelectedJunctionBox { get; set; }
    }
}
