/*
 * Drives the MRC vessel geometry editor inside a real form. A vessel and an MRU are described as
 * configuration containers and passed through the controller to the view. Equipment is then added,
 * dragged and deleted with synthetic mouse events. Private editor parts are reached by reflection,
 * and mouse input is injected by invoking Control's protected OnMouse handlers. A second test
 * checks that equipment screen objects size their bitmaps and bounds to what they draw.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.Screen;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using Xunit;

namespace Taltezo.Tests
{
    public class VesselEditorTests
    {
        /// <summary>
        /// Reads the parameters as name, value pairs. With an odd count, i + 1 runs past the array
        /// on the last name and indexing throws IndexOutOfRangeException.
        /// </summary>
        private static ConfigurationStorageContainer Node(string identifier, params string[] parameters)
        {
            var node = new ConfigurationStorageContainer(identifier);
            for (int i = 0; i < parameters.Length; i += 2)
            {
                node.AddParameter(new ConfigurationParameter(parameters[i], parameters[i + 1]));
            }
            return node;
        }

        [Fact]
        public void EquipmentIsAddedWithTwoClicksThenSelectedMovedAndDeleted()
        {
            // Vector parameters are three space-separated numbers. The MRU geometry is nested as a
            // child container under an MRU node and is handed to the controller under the
            // MruGeometry key.
            var vessel = Node("Geometry", "LOA", "85.0", "Beam", "18.0", "Height", "12.0", "ShapeFormat", "Basic", "Shape", "Ship", "CG", "-2.500 0.000 -1.200");
            var mru = Node("MRU");
            mru.AddChildContainer(Node("Geometry", "Location", "1.250 -0.400 2.100", "MountingAngles", "0.150 -0.300 1.200"));
            var view = new VesselGeometryView(TaltezoProduct.MRC);
            var model = new VesselGeometryModel(TaltezoProduct.MRC);
            var controller = new VesselGeometryController(view, model);
            using (var form = new Form { ClientSize = new Size(1000, 760) })
            {
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                controller.PrepareForView(vessel, new Dictionary<string, IStorageContainer> { { "MruGeometry", mru } }, null);
                controller.ShowView();
                Application.DoEvents();
                var editor = Field<VesselEditorView>(typeof(BaseVesselView), view, "vesselShapeView");
                var top = Field<Control>(typeof(VesselEditorView), editor, "_vesselTopView");
                var side = Field<Control>(typeof(VesselEditorView), editor, "_vesselSideView");
                PointF3D rp = editor.ReferencePoint.Location;
                // Screen units per model unit: the length of the editor's vessel bounds divided by
                // the 85 LOA set above. It turns pixel offsets back into model coordinates.
                float scale = editor.VesselBounds.Size.Length / 85f;
                // The top view supplies X and Y, and the side view supplies X and Z. The side
                // click's x + 100 therefore never reaches the expected location, which takes X
                // from the top click.
                int x = (int)rp.X + 300, y = (int)rp.Y + 60, z = (int)rp.Z + 40;

                // Adding equipment takes a click in the top view and then one in the side view.
                // For example, with rp.X = 200 and a scale of 5, x = 500 gives an expected X of
                // 300 / 5 = 60.
                editor.ActivateAddEquipment(EquipmentType.Aframe);
                Click(top, x, y);
                Click(side, x + 100, z);
                var aframe = model.EquipmentList.OfType<IEquipmentModelObject>().Single(e => e.EquipmentType == EquipmentType.Aframe);
                AssertNear(new PointF3D((x - rp.X) / scale, (y - rp.Y) / scale, (z - rp.Z) / scale), aframe.Location);

                IConfigurationViewObject changed = null;
                view.EquipmentChanged += (s, e) => changed = e.Item;
                // Clicking the A-frame selects it. The drag that follows moves it by 20 and 10
                // pixels, and EquipmentChanged captures the moved item.
                Click(top, x, y);
                Mouse(top, "OnMouseMove", MouseButtons.None, x + 1, y);
                Mouse(top, "OnMouseDown", MouseButtons.Left, x + 1, y);
                Mouse(top, "OnMouseMove", MouseButtons.Left, x + 21, y + 10);
                Mouse(top, "OnMouseUp", MouseButtons.Left, x + 21, y + 10);
                AssertNear(new PointF3D((x + 20 - rp.X) / scale, (y + 10 - rp.Y) / scale, (z - rp.Z) / scale), changed.Location);
                AssertNear(changed.Location, aframe.Location);

                int deleted = -1;
                view.EquipmentDeleted += (s, e) => deleted = e.Id;
                // PerformClick does not return while the deletion confirmation is open. This timer
                // keeps ticking inside that box's message loop and answers Yes on the first
                // visible StxMessageBox.
                using (var timer = new Timer { Interval = 1 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var box = Application.OpenForms.OfType<StxMessageBox>().FirstOrDefault(b => b.Visible);
                        if (box != null)
                        {
                            box.DialogResult = DialogResult.Yes;
                        }
                    };
                    timer.Start();
                    Field<ToolStripButton>(typeof(VesselEditorView), editor, "_deleteBtn").PerformClick();
                }
                // The deleted id must match the dragged item, and that item must be gone from both
                // the editor items and the model's equipment list.
                Assert.Equal(changed.Id, deleted);
                Assert.DoesNotContain(editor.Items, i => i.Id == deleted);
                Assert.DoesNotContain(model.EquipmentList.OfType<IEquipmentModelObject>(), e => e.EquipmentType == EquipmentType.Aframe);
            }
        }

        [Fact]
        public void EquipmentBitmapsAndBoundsCoverWhatIsDrawn()
        {
            // The A-frame is 30 high and, after Update, 40 wide. Its side bitmap must be at least
            // 30 pixels high and its top bitmap at least 40 wide, so the bitmaps are rebuilt when
            // the size changes.
            var aframe = new AframeScreenObject(new Aframe(PointF3D.Default, new SizeF3D(4, 4, 30), 1, "A"));
            Assert.True(Field<Bitmap>(typeof(BaseEquipmentScreenObject), aframe, "_sideBitmap").Height >= 30);
            aframe.Update(PointF3D.Default, new SizeF3D(40, 4, 30), 0, "A");
            Assert.True(Field<Bitmap>(typeof(BaseEquipmentScreenObject), aframe, "_topBitmap").Width >= 40);

            // With direction pi/2 at (100, 50, 40), the torch's XZ bounds must contain its own
            // location but not a point 5 units to the left.
            var torch = new TorchScreenObject(new TorchViewObject(new PointF3D(100, 50, 40), 2, "T") { Direction = (float)(System.Math.PI / 2) });
            Assert.True(torch.Bounds.XZPlane.IsVisible(100f, 40f));
            Assert.False(torch.Bounds.XZPlane.IsVisible(95f, 40f));
        }

        /// <summary>
        /// Looks the field up on the declaring type, because private fields of a base class are not
        /// found through a derived type. A wrong name makes GetField return null, and GetValue then
        /// throws NullReferenceException.
        /// </summary>
        private static T Field<T>(System.Type owner, object instance, string name)
        {
            return (T)owner.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
        }

        private static void Click(Control editor, int x, int y)
        {
            Mouse(editor, "OnMouseMove", MouseButtons.None, x, y);
            Mouse(editor, "OnMouseDown", MouseButtons.Left, x, y);
            Mouse(editor, "OnMouseUp", MouseButtons.Left, x, y);
        }

        /// <summary>
        /// Invoke dispatches virtually, so overrides in the editor controls run even though the
        /// method is taken from Control.
        /// </summary>
        private static void Mouse(Control editor, string handler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// Compares each axis to two decimal places, which absorbs the pixel rounding from the int
        /// casts in the test.
        /// </summary>
        private static void AssertNear(PointF3D expected, PointF3D actual)
        {
            Assert.Equal(expected.X, actual.X, 2);
            Assert.Equal(expected.Y, actual.Y, 2);
            Assert.Equal(expected.Z, actual.Z, 2);
        }
    }
}
