using System;
using System.Windows.Forms;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxDataGridView : DataGridView
    {
        public event EventHandler VerticalScrollBarVisibleChanged;

        public StxDataGridView()
        {
            // The scroll bar is protected in DataGridView, so its VisibleChanged is re-raised here
            // with this control as sender.
            VerticalScrollBar.VisibleChanged += (sender, e) => VerticalScrollBarVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool VerticalScrollBarVisible => VerticalScrollBar.Visible;
    }
}
