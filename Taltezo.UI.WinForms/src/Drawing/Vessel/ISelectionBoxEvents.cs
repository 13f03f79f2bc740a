using System;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    public interface ISelectionBoxEvents
    {
        /// <summary>
        /// The mouse has moved onto a handle.
        /// </summary>
        event EventHandler<SelectionBoxEventArgs> SelectionHandleEnter;

        /// <summary>
        /// The mouse has moved off a handle.
        /// </summary>
        event EventHandler<SelectionBoxEventArgs> SelectionHandleLeave;
    }
}
