using System;
using System.Windows.Forms;

using Taltezo.UI.Core;
using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.WinForms.Views
{
    /// <summary>
    /// Base of the views an application window shows.
    /// </summary>
    public class ComponentBase : UserControl, IComponentBase
    {
        public event EventHandler<CaldeviaComponentEventArgs> ComponentShutdown;

        public virtual string Title => Text;

        public ICaldeviaAppContext<Keys> AppContext { get; set; }

        public bool ExcludeFromViewList { get; set; }

        public bool MaximiseButton { get; set; }

        public bool SupportMainViewBars { get; set; }

        /// <summary>
        /// Tells the view that its window is closing.
        /// </summary>
        public void RaiseShutdownEvent(object sender)
        {
            ComponentShutdown?.Invoke(sender, new CaldeviaComponentEventArgs());
        }
    }
}
