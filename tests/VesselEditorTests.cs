using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTor.Ui.Drawing;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using Xunit;

namespace Taltezo.Tests
{
    public class VesselEditorTests
    {
        private static readonly SizeF3D Vessel = new SizeF3D(100, 20, 22);

        [Fact]
        public void EquipmentIsAddedWithTwoClicksThenSelectedMovedAndDeleted()
        {
            using (var form = new Form { ClientSize = new Size(708, 555) })
            {
                var view = new VesselEditorView { Dock = DockStyle.Fill };
                Wire(view);
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                var top = Field<Control>(view, "_vesselTopView");
                var side = Field<Control>(view, "_vesselSideView");
                PointF3D rp = view.ReferencePoint.Location;
                float scale = view.VesselBounds.Size.Length / Vessel.Length;
                int x = (int)rp.X + 60, y = (int)rp.Y + 20, z = (int)rp.Z + 30;

                IConfigurationScreenObject added = null;
                view.ScreenObjectAdded += (s, e) => added = e.Item;
                view.ActivateAddEquipment(EquipmentType.Crane);
                Click(top, x, y);
                Click(side, x + 140, z);
                AssertNear(new PointF3D((x - rp.X) / scale, (y - rp.Y) / scale, (z - rp.Z) / scale), added.ViewObject.Location);

                int selected = -1;
                view.ScreenObjectSelected += (s, e) => selected = e.Id;
                Click(top, x, y);
                Assert.Equal(added.Id, selected);

                IConfigurationScreenObject moved = null;
                view.ScreenObjectLocationChanged += (s, e) => moved = e.Item;
                Mouse(top, "OnMouseMove", MouseButtons.None, x + 1, y);
                Mouse(top, "OnMouseDown", MouseButtons.Left, x + 1, y);
                Mouse(top, "OnMouseMove", MouseButtons.Left, x + 21, y + 10);
                Mouse(top, "OnMouseUp", MouseButtons.Left, x + 21, y + 10);
                AssertNear(new PointF3D((x + 20 - rp.X) / scale, (y + 10 - rp.Y) / scale, (z - rp.Z) / scale), moved.ViewObject.Location);

                int deleted = -1;
                view.ScreenObjectDeleted += (s, e) => deleted = e.Id;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var box = Application.OpenForms.OfType<StxMessageBox>().FirstOrDefault();
                        if (box != null)
                        {
                            box.DialogResult = DialogResult.Yes;
                        }
                    };
                    timer.Start();
                    Field<ToolStripButton>(view, "_deleteBtn").PerformClick();
                }
                Assert.Equal(added.Id, deleted);
                Assert.Empty(view.Items);
            }
        }

        private static void Wire(VesselEditorView view)
        {
            view.VesselScreenLayoutRecalculate += (s, e) =>
                e.VesselBounds = ConfigurationCalculation.VesselBoundsToScreenBounds(Vessel, e.ClientBounds);
            view.ReferencePointScreenLayoutRecalculate += (s, e) =>
                e.ReferencePoint = ConfigurationCalculation.VesselToScreen(e.VesselBounds.Location, RefPointOrientation.Default, new PointF3D(50, 10, 11), Vessel, e.VesselBounds.Size);
            view.ConvertItemMetersToPixels = (l, size, screen, rp) => new BoxF(
                ConfigurationCalculation.VesselToScreen(rp.Location, rp.Orientation, l, Vessel, screen), ConfigurationCalculation.VesselToScreen(size, Vessel, screen));
            view.ConvertItemPixelsToMeters = (l, size, screen, rp) => new BoxF(
                ConfigurationCalculation.ScreenToVessel(rp.Location, rp.Orientation, l, Vessel, screen), ConfigurationCalculation.ScreenToVessel(size, Vessel, screen));
            view.VesselShape = new BasicVesselShapeSpecification(SymbolShape.Ship) { VesselWorldSize = Vessel }.CreateImplementation();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)typeof(VesselEditorView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Click(Control editor, int x, int y)
        {
            Mouse(editor, "OnMouseMove", MouseButtons.None, x, y);
            Mouse(editor, "OnMouseDown", MouseButtons.Left, x, y);
            Mouse(editor, "OnMouseUp", MouseButtons.Left, x, y);
        }

        private static void Mouse(Control editor, string handler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private static void AssertNear(PointF3D expected, PointF3D actual)
        {
            Assert.Equal(expected.X, actual.X, 2);
            Assert.Equal(expected.Y, actual.Y, 2);
            Assert.Equal(expected.Z, actual.Z, 2);
        }
    }
}
