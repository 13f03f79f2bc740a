using System;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    public class SelectionBoxEventArgs : EventArgs
    {
        public SelectionBoxEventArgs(SelectionBoxActions action)
        {
            Action = action;
        }

        public SelectionBoxActions Action { get; }
    }
}
