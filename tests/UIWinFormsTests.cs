/*
 * Builds real WinForms windows and drives them through their controls: a window form that hosts a
 * view and a menu panel, and a shutdown message. Application.DoEvents is pumped after Show so that
 * layout finishes before positions and visibility are asserted.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Controls.MenuPanel;
using Taltezo.UI.WinForms.Forms;
using Taltezo.UI.WinForms.Views;
using Xunit;

namespace Taltezo.Tests
{
    public class UIWinFormsTests
    {
        /// <summary>
        /// Expects exactly one MenuStrip in the panel, and Single throws otherwise. The menu and
        /// item arguments are zero-based indexes into the top-level items and their drop-down
        /// items.
        /// </summary>
        private static ToolStripItem MenuEntry(Control panel, int menu, int item)
        {
            var strip = panel.Controls.OfType<MenuStrip>().Single();
            return ((ToolStripMenuItem)strip.Items[menu]).DropDownItems[item];
        }

        [Fact]
        public void WindowFormShowsItsViewAndAMenuThatRunsItsHandler()
        {
            using (var form = new WindowForm(CaldeviaApplicationType.Iah, true, true))
            {
                var view = new ComponentBase();
                form.MainView = view;
                CaldeviaMenuEventArgs<Keys> args = null;
                int clicks = 0, selections = 0;
                var item = new StxMenuItem("Open", (s, e) => { clicks++; args = e; });
                item.SelectedChanged += (s, e) => selections++;
                var menu = form.AppContext.MenuPanel.AddMenu("File");
                menu.AddItem(item);
                form.Show();
                Application.DoEvents();

                var panel = form.Controls.OfType<WindowedAppMenuPanel>().Single();
                Assert.True(view.Visible);
                Assert.True(panel.Visible);
                // The view's top-left corner, converted to form coordinates, must sit at or below
                // the panel's bottom edge, so the menu panel must not overlap the view.
                Assert.True(form.PointToClient(view.PointToScreen(Point.Empty)).Y >= panel.Bottom);
                MenuEntry(panel, 0, 0).PerformClick();
                Assert.Same(item, args.Item);
                Assert.Same(menu, args.Menu);
                // Hiding the item must stop PerformClick from reaching the handler, so clicks
                // stays at 1 from the first click.
                item.Visible = false;
                MenuEntry(panel, 0, 0).PerformClick();
                Assert.Equal(1, clicks);

                // Setting Selected to the same value twice must raise SelectedChanged only once,
                // so the sequence true, true, false gives two events.
                item.Selected = true;
                item.Selected = true;
                item.Selected = false;
                Assert.Equal(2, selections);
            }
        }

        [Fact]
        public void ShutdownMessageShowsItsMode()
        {
            using (var message = new ShutdownMessage())
            {
                var label = message.Controls.OfType<StxLabel>().Single();
                message.ShutdownMode();
                Assert.Equal("Shutting down", message.Title);
                Assert.Contains("shutting down", label.Text);
            }
        }
    }
}
