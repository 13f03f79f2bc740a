/*
 * Exercises configuration models, controllers and views in process: each test builds storage nodes
 * with Node, hands them to a model or controller, and checks what the view shows or what
 * PrepareForSave writes back into the same nodes. Views are driven by setting control text or,
 * where a handler is private, by calling it through reflection, so control and handler names must
 * match the view classes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core.AppInfo;
using Xunit;

namespace Taltezo.Tests
{
    public class ConfigurationModelTests
    {
        /// <summary>
        /// Takes parameters as name, value pairs, so the count must be even: an unpaired trailing
        /// name makes parameters[i + 1] run past the end of the array and throw.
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
        public void HeaveConfigControllerValidatesPeriodAndDampingAndOverridesAutomaticFilter()
        {
            var mru = Node("MRU");
            // Option 1 with period 10 and damping 0.7 is the state that the refused edits below
            // fall back to.
            var heave = Node("HEAVE_FILTER", "Option", "1", "Damping", "0.700", "Period", "10.000", "FilterMode", "0");
            mru.AddChildContainer(heave);
            var view = new HeaveConfigView();
            var controller = new HeaveConfigController(view, new HeaveConfigModel());
            Assert.NotNull(controller.PrepareForView(mru, new Dictionary<string, IStorageContainer>(), null));
            var period = view.Controls.Find("heavePeriod", true).Single();
            var damping = view.Controls.Find("heaveDamping", true).Single();

            // Out-of-range text is not taken: after "30" and "0.9" the view still holds the loaded
            // 10 and 0.7.
            period.Text = "30";
            damping.Text = "0.9";
            Assert.Equal(10.0, view.HeavePeriod.Value);
            Assert.Equal(0.7, view.HeaveDamping.Value);

            // An accepted period reaches the node only through PrepareForSave, which writes 12
            // into Period.
            period.Text = "12";
            Assert.True(controller.PrepareForSave(mru, null, SaveReason.ForApply));
            Assert.Equal(12.0, heave.GetDouble("Period"));

            // With filter option 2 the save writes Period 5 over the typed 12 while Damping keeps
            // 0.7, so this option sets the period itself instead of taking the field.
            view.HeaveFilter.Value = 2;
            Assert.True(controller.PrepareForSave(mru, null, SaveReason.ForApply));
            Assert.Equal(2, heave.GetInteger("Option"));
            Assert.Equal(5.0, heave.GetDouble("Period"));
            Assert.Equal(0.7, heave.GetDouble("Damping"));
            // The setter range-checks the option: 4 throws instead of being stored.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => new HeaveConfigModel().HeaveFilter = 4);
        }

        [Fact]
        public void ReferencePointTranslatorMovesBetweenMruAndSystemFrames()
        {
            // With reference point (1, 2, 3), SystemToNative adds it and NativeToSystem subtracts
            // it, so (10, 20, 30) becomes (11, 22, 33) and back.
            var translator = new ReferencePointTranslator(new PointF3D(1, 2, 3));
            Assert.Equal(new PointF3D(11, 22, 33), translator.SystemToNative(new PointF3D(10, 20, 30)));
            Assert.Equal(new PointF3D(10, 20, 30), translator.NativeToSystem(new PointF3D(11, 22, 33)));
        }

        [Fact]
        public void VesselModelObjectValidatesLoaBeamAndHeightRanges()
        {
            var vessel = new VesselModelObject("Geometry");
            Assert.True(vessel.Load(Node("Geometry", "LOA", "85.0", "Beam", "18.0", "Height", "12.0", "ShapeFormat", "Basic", "Shape", "Ship"), false));
            Assert.Equal(85f, vessel.LOA);
            // Each Validate call checks a candidate without storing it: LOA 1000 passes while 0
            // fails with a message naming LOA; beam fails for NaN and for 500.5, while height
            // passes at 500 and fails at -1.
            Assert.True(vessel.ValidateLoa(1000f, out _));
            Assert.False(vessel.ValidateLoa(0f, out var message));
            Assert.Contains("LOA", message);
            Assert.False(vessel.ValidateBeam(float.NaN, out _));
            Assert.False(vessel.ValidateBeam(500.5f, out _));
            Assert.True(vessel.ValidateHeight(500f, out _));
            Assert.False(vessel.ValidateHeight(-1f, out _));
        }

        [Fact]
        public void SensorsAfterTheMruKeepTheMruTranslation()
        {
            var sensors = Node("Sensors");
            var mru = Node("MRU");
            mru.AddChildContainer(Node("Geometry", "Location", "1 2 3", "MountingAngles", "0 0 0"));
            var gnss = Node("GNSS", "Name", "Main antenna");
            gnss.AddChildContainer(Node("Geometry", "Location", "10 0 -5"));
            sensors.AddChildContainer(mru);
            sensors.AddChildContainer(gnss);
            var model = new VesselGeometryModel(TaltezoProduct.MRC);

            // The MRU, listed first, keeps its stored (1, 2, 3); the antenna after it is moved by
            // the translator offset, (10, 0, -5) + (1, 2, 3) = (11, 2, -2).
            Assert.True(model.LoadSensors(sensors, string.Empty, new ReferencePointTranslator(new PointF3D(1, 2, 3))));

            Assert.Equal(new PointF3D(1, 2, 3), model.SensorList.OfType<MRUModelObject>().Single().Location);
            Assert.Equal(new PointF3D(11, 2, -2), model.SensorList.OfType<GnssAntennaModelObject>().Single().Location);

            // An equipment that fails to load fails the whole load, whatever loads after it.
            var vessel = Node("Geometry");
            // Equipment1 lacks the LeverArm that Equipment2 carries.
            vessel.AddChildContainer(Node("Equipment1", "Type", "Aframe"));
            vessel.AddChildContainer(Node("Equipment2", "Type", "Aframe", "LeverArm", "1 2 3"));
            Assert.False(model.LoadEquipment(vessel, null));
        }

        [Fact]
        public void MruPositionFieldKeepsAnAcceptedValueAndRevertsARejectedOne()
        {
            var mru = Node("MRU");
            mru.AddChildContainer(Node("Geometry", "Location", "1.250 -0.400 2.100", "MountingAngles", "0 0 0"));
            var externals = new Dictionary<string, IStorageContainer>
            {
                { "VesselGeometry", Node("Geometry", "LOA", "85.0", "Beam", "18.0", "Height", "12.0", "ShapeFormat", "Basic", "Shape", "Ship", "CG", "0 0 0") }
            };
            var view = new MRUGeometryView();
            var controller = new MRUGeometryController(view, new MRUGeometryModel(IMUType.MRUV_5), new VesselGeometryModel(TaltezoProduct.MRU));
            // The view sits on a shown form so its controls have handles and the validating
            // handlers act on live text boxes.
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                // A separate model loads and saves the Geometry node before the controller reads
                // it, so the controller sees the node as SaveMRUGeometry wrote it.
                var geometry = new MRUGeometryModel(IMUType.MRUV_5);
                Assert.True(geometry.LoadMRUGeometry(mru.GetChildContainer("Geometry"), null));
                Assert.True(geometry.SaveMRUGeometry(mru.GetChildContainer("Geometry"), null));
                Assert.NotNull(controller.PrepareForView(mru, externals, null));
                controller.ShowView();
                var x = view.Controls.Find("mruPosX", true).Single();
                // OnMruXValidating is private, so it is found by name through reflection and
                // invoked with the text box and a fresh CancelEventArgs, as the Validating event
                // would.
                var validating = typeof(MRUGeometryView).GetMethod("OnMruXValidating", BindingFlags.NonPublic | BindingFlags.Instance);

                // An accepted value is rewritten with three decimals: "3.5" shows as "3.500".
                x.Text = "3.5";
                validating.Invoke(view, new object[] { x, new CancelEventArgs() });
                Assert.Equal("3.500", x.Text);

                // A refused value, 600, is replaced by the last accepted one, so the box shows
                // "3.500" again rather than the loaded 1.250.
                x.Text = "600";
                validating.Invoke(view, new object[] { x, new CancelEventArgs() });
                Assert.Equal("3.500", x.Text);

                var roll = view.Controls.Find("mountAngRoll", true).Single();
                var before = roll.Text;
                // A roll of 30 is refused and the box returns to its earlier text, while a yaw of
                // -175 is kept, with whatever decimals the view adds.
                roll.Text = "30";
                typeof(MRUGeometryView).GetMethod("OnAngleRollValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { roll, new CancelEventArgs() });
                Assert.Equal(before, roll.Text);
                var yaw = view.Controls.Find("mountAngYaw", true).Single();
                yaw.Text = "-175";
                typeof(MRUGeometryView).GetMethod("OnAngleYawValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { yaw, new CancelEventArgs() });
                Assert.StartsWith("-175", yaw.Text);
            }
        }
    }
}
