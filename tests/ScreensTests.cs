using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Common.Control;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Model;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core.AppInfo;
using Xunit;

namespace Taltezo.Tests
{
    public class ScreensTests
    {
        private const TaltezoProduct Product = TaltezoProduct.MRC;

        private static readonly Dictionary<string, IStorageContainer> NoExternals = new Dictionary<string, IStorageContainer>();

        private static ConfigurationStorageContainer Node(string identifier, params string[] parameters)
        {
            var node = new ConfigurationStorageContainer(identifier);
            for (int i = 0; i < parameters.Length; i += 2)
            {
                node.AddParameter(new ConfigurationParameter(parameters[i], parameters[i + 1]));
            }
            return node;
        }

        private static T Add<T>(IStorageContainer parent, T child) where T : IStorageContainer
        {
            parent.AddChildContainer(child);
            return child;
        }

        /// <summary>The vessel, MRU and sensor containers of the unit's mru.cfg, as the vessel screens take them.</summary>
        private static Dictionary<string, IStorageContainer> VesselExternals(out IStorageContainer gnss)
        {
            var sensors = Node("Sensors");
            var mru = Add(sensors, Node("MRU", "Annotation", "Gyro room, frame 42"));
            Add(mru, Node("Geometry", "Location", "1.250 -0.400 2.100", "MountingAngles", "0.150 -0.300 1.200"));
            gnss = Add(sensors, Node("GNSS", "Name", "Main antenna"));
            Add(gnss, Node("Geometry", "Location", "-10.400 0.850 -18.200"));
            return new Dictionary<string, IStorageContainer>
            {
                { "VesselGeometry", Node("Geometry", "LOA", "85.0", "Beam", "18.0", "Height", "12.0", "ShapeFormat", "Basic", "Shape", "Ship", "CG", "-2.500 0.000 -1.200") },
                { "MruGeometry", mru },
                { "SensorGeometry", sensors }
            };
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static Form Host(Control view)
        {
            var form = new Form { ClientSize = new Size(1000, 760) };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            return form;
        }

        private static Value3D Read3D(IStorageContainer node, string parameter)
        {
            return ConfigValue3DParser.ParseValue3D(node.GetString(parameter));
        }

        [Fact]
        public void VesselDescriptionLoadsRejectsAnEmptyNameAndSavesTheKeys()
        {
            var node = Node("Description", "Name", "Polar Surveyor", "Owner", "Nordic Survey AS", "Country", "Norway",
                "MMSI", "257123450", "IMO", "9345678", "Description", "Not defined");
            var view = new VesselDescriptionView(Product);
            var controller = new VesselDescriptionController(view, new VesselDescriptionModel());

            Assert.Same(view, controller.PrepareForView(node, NoExternals, null));
            Assert.Equal("Nordic Survey AS", Find<TextBox>(view, "txtOwner").Text);
            Assert.Equal("", Find<TextBox>(view, "txtDescription").Text);

            Find<TextBox>(view, "txtName").Text = " ";
            controller.PrepareForSave(node, NoExternals, SaveReason.ForApply);
            Assert.True(controller.CheckForErrors(out var message));
            Assert.Equal("Vessel name is invalid", message);

            Find<TextBox>(view, "txtName").Text = "Polar Explorer";
            Find<TextBox>(view, "txtDescription").Text = "Cable layer";
            Assert.True(controller.PrepareForSave(node, NoExternals, SaveReason.ForApply));
            Assert.False(controller.CheckForErrors(out message));
            Assert.Equal("Polar Explorer", node.GetString("Name"));
            Assert.Equal("Cable layer", node.GetString("Description"));
            Assert.Equal("Norway", node.GetString("Country"));
        }

        [Fact]
        public void MruDescriptionEditsTheAnnotation()
        {
            var node = Node("MRU", "Annotation", "Gyro room, frame 42");
            var view = new MRUDescriptionView();
            var controller = new MRUDescriptionController(view, new MRUDescriptionModel());
            int changes = 0;
            controller.DataChanged += (s, e) => changes++;

            controller.PrepareForView(node, NoExternals, null);
            controller.ShowView();
            Assert.Equal(0, changes);
            Find<TextBox>(view, "txtAnnotation").Text = "Engine room";

            Assert.Equal(1, changes);
            Assert.True(controller.PrepareForSave(node, NoExternals, SaveReason.ForApply));
            Assert.Equal("Engine room", node.GetString("Annotation"));
        }

        [Fact]
        public void AlertHandlingWritesTheChangedMode()
        {
            var node = Node("AlertHandling", "AlertMode", "1");
            var view = new MruAlertHandlingView(Product);
            var controller = new MruAlertHandlingController(new MruAlertHandlingModel(), view);

            Assert.Same(view, controller.PrepareForView(node, NoExternals, null));
            var mode = Find<NumericUpDown>(view, "alertMode");
            Assert.Equal(1, mode.Value);
            mode.Value = 3;

            Assert.True(controller.PrepareForSave(node, NoExternals, SaveReason.ForApply));
            Assert.Equal("3", node.GetString("AlertMode"));
        }

        [Fact]
        public void GnssGeometryMovesTheAntennaWithinItsRange()
        {
            var externals = VesselExternals(out var gnss);
            var view = new GnssGeometryView(Product);
            var controller = new GnssGeometryController(view, new GnssGeometryModel(Product), new VesselGeometryModel(Product));
            using (Host(view))
            {
                Assert.Same(view, controller.PrepareForView(gnss.GetChildContainer("Geometry"), externals, null));
                controller.ShowView();
                Assert.Equal("-10.400", Find<TextBox>(view, "armX").Text);

                var x = Find<TextBox>(view, "gnssPosX");
                float start = float.Parse(x.Text, Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);
                x.Text = (start + 2000).ToString(Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);
                x.Text = (start + 1.5f).ToString(Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);

                Assert.True(controller.PrepareForSave(gnss.GetChildContainer("Geometry"), externals, SaveReason.ForApply));
                Assert.Equal(-8.9, Read3D(gnss.GetChildContainer("Geometry"), "Location").First, 3);
                Assert.Equal("-8.900", Find<TextBox>(view, "armX").Text);
            }
        }

        [Fact]
        public void MonitoringPointsAreRenamedDeletedAddedAndSaved()
        {
            var externals = VesselExternals(out _);
            var points = Node("MonitoringPoints");
            var bow = Add(points, Node("Mp1", "Name", "Bow thruster", "LeverArm", "30.000 0.000 -4.000"));
            var deck = Add(points, Node("Mp2", "Name", "Helideck", "LeverArm", "-38.500 0.000 -6.500"));
            var view = new MonitoringPointView(Product);
            var model = new MonitoringPointModel(Product);
            var controller = new MonitoringPointController(view, model, new VesselGeometryModel(Product));
            using (Host(view))
            {
                Assert.Same(view, controller.PrepareForView(points, externals, null));
                controller.ShowView();
                Assert.Equal(2, model.MaxMonitoringPoints);

                var grid = Find<Control>(view, "monitoringPointDataGrid").Controls.OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows[0].Cells["mpNameColumn"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Bow";
                grid.EndEdit();

                Assert.True(model.DeleteMonitoringPoint(2));
                Assert.True(controller.PrepareForSave(points, externals, SaveReason.ForApply));
                Assert.Equal("Bow", bow.GetString("Name"));
                Assert.Equal(30.0, Read3D(bow, "LeverArm").First, 3);
                Assert.Equal("MP", deck.GetString("Name"));
                Assert.Equal("0", deck.GetString("Enable"));

                Assert.True(model.AddNewMonitoringPoint(2, model.MonitoringPointById(1).Location, "Crane tip"));
                Assert.True(controller.PrepareForSave(points, externals, SaveReason.ForApply));
                Assert.Equal("Crane tip", deck.GetString("Name"));
                Assert.Equal("1", deck.GetString("Enable"));
                Assert.Equal(30.0, Read3D(deck, "LeverArm").First, 3);
            }
        }

        [Fact]
        public void MonitoringPointPositionTypedInTheGridIsSaved()
        {
            var externals = VesselExternals(out _);
            var points = Node("MonitoringPoints");
            var deck = Add(points, Node("Mp1", "Name", "Helideck", "LeverArm", "-38.500 0.000 -6.500"));
            var view = new MonitoringPointView(Product);
            var controller = new MonitoringPointController(view, new MonitoringPointModel(Product), new VesselGeometryModel(Product));
            using (Host(view))
            {
                Assert.Same(view, controller.PrepareForView(points, externals, null));
                controller.ShowView();
                var grid = Find<Control>(view, "monitoringPointDataGrid").Controls.OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows[0].Cells["mpPositionXColumn"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = ((float)grid.CurrentCell.Value + 2).ToString(Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);
                Assert.True(grid.EndEdit());

                Assert.True(controller.PrepareForSave(points, externals, SaveReason.ForApply));
                Assert.Equal(-36.5, Read3D(deck, "LeverArm").First, 3);
            }
        }

        [Fact]
        public void CommunicationListsThePortsReportsAConflictAndSavesABaudRate()
        {
            var ports = Node("Interfaces");
            Add(ports, Node("COM1", "PortSetup", "COM1 115200 8n1 EM3000 10 0"));
            var com2 = Add(ports, Node("COM2", "PortSetup", "COM2 9600 8n1 NMEAN 10 0 HE 63 64 65"));
            Add(ports, Node("COM5", "PortSetup", "COM1 19200 8n1 TSS1 10 1"));
            Add(ports, Node("ANA1", "PortSetup", "ANA1 1 63 1.0000 0.0000"));
            Add(ports, Node("REPLICA1", "PortSetup", "REPLICA1 COM2TX"));
            var view = new CommunicationView(Product);
            var controller = new MrcCommunicationController(new MrcCommunicationModel(Product), view);
            controller.ValidNetworkInterfaceMapper = true;
            using (Host(view))
            {
                Assert.Same(view, controller.PrepareForView(ports, NoExternals, null));
                controller.ShowView();
                var list = Find<CommunicationConfigurationGrid>(view, "communicationGrid");
                Assert.Equal(new[] { "COM1", "COM2", "COM5", "ANA1", "REPLICA1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "Serial", "Serial", "Serial", "Analog", "Replica" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                Assert.True(controller.CheckForErrors(out var message));
                Assert.Contains("used by", message);

                list.Items[1].Selected = true;
                Find<ComboBox>(view, "cmbBaudRate").SelectedValue = SerialPortSetup.EBaudRate.Baud19200;
                Assert.True(controller.PrepareForSave(ports, NoExternals, SaveReason.ForApply));
                var saved = MrcSerialPortSetup.Parse(com2.GetString("PortSetup"), out var error);
                Assert.Equal(string.Empty, error);
                Assert.Equal(SerialPortSetup.EBaudRate.Baud19200, saved.BaudRate);
                Assert.Equal(MRUVOutputProtocol.NMEAN, saved.Protocol);
                Assert.Equal("HE", saved.Talker);
            }
        }

        [Fact]
        public void AutomountWizardRunToFinishGivesTheMountingAngles()
        {
            var externals = VesselExternals(out _);
            var mru = externals["MruGeometry"];
            var view = new MRUGeometryView();
            var controller = new MRUGeometryController(view, new MRUGeometryModel(IMUType.MRUV_5, IMUVariant.Normal), new VesselGeometryModel(Product));
            var locks = new List<bool>();
            controller.RequestLock += (s, e) => locks.Add(e.LockApplication);
            using (var form = Host(view))
            {
                Assert.Same(view, controller.PrepareForView(mru, externals, null));
                controller.ShowView();
                Find<Button>(view, "automountWizBtn").PerformClick();
                var wizard = form.Controls.OfType<AutomountView>().Single();

                var rotations = Find<ListBox>(wizard, "mainRotationList");
                rotations.SelectedIndex = rotations.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("-X towards Port, -Y towards Fwd");
                Find<Button>(wizard, "btnNext").PerformClick();
                Find<TextBox>(wizard, "offsetPitch").Text = "25";
                Assert.False(Find<Button>(wizard, "btnFinish").Enabled);
                Find<TextBox>(wizard, "offsetPitch").Text = "0";
                Find<TextBox>(wizard, "offsetRoll").Text = "2";
                Find<Button>(wizard, "btnFinish").PerformClick();

                Assert.Empty(form.Controls.OfType<AutomountView>());
                Assert.Equal(new[] { true, false }, locks);
                Assert.True(controller.PrepareForSave(mru, externals, SaveReason.ForApply));
                var angles = Read3D(mru.GetChildContainer("Geometry"), "MountingAngles");
                Assert.Equal(2.0, angles.First, 3);
                Assert.Equal(0.0, angles.Second, 3);
                Assert.Equal(90.0, angles.Third, 3);
            }
        }

        [Fact]
        public void TripleColumnEditsAndValidatesAValue()
        {
            var column = new DataGridViewTripleColumn { Name = "Offset", Precision = 1, Maximum = new DataGridViewTripleValue(100, 100, 100) };
            column.Validating += (s, e) =>
            {
                e.Valid = e.Value.Third >= 0;
                if (!e.Valid)
                {
                    e.Message = "Below the keel";
                    e.ValidValue = new DataGridViewTripleValue(0, 0, 0);
                }
            };
            var grid = new DataGridView();
            grid.Columns.Add(column);
            grid.Rows.Add(new DataGridViewTripleValue(1, 2, 3));
            var cell = grid.Rows[0].Cells[0];
            using (Host(grid))
            {
                grid.CurrentCell = cell;
                Assert.True(grid.BeginEdit(true));
                var editor = Assert.IsType<DataGridViewTripleEditor>(grid.EditingControl);
                Assert.Equal("1.0 2.0 3.0", editor.EditingControlFormattedValue);
                editor.EditingControlFormattedValue = "4.5 -6 7";
                Assert.True(grid.EndEdit());
                Assert.Equal(new DataGridViewTripleValue(4.5f, -6f, 7f), cell.Value);

                grid.BeginEdit(true);
                ((DataGridViewTripleEditor)grid.EditingControl).EditingControlFormattedValue = "1 1 -2";
                grid.EndEdit();
                Assert.Equal(new DataGridViewTripleValue(0, 0, 0), cell.Value);
                Assert.Equal("Below the keel", cell.ErrorText);

                grid.BeginEdit(true);
                ((DataGridViewTripleEditor)grid.EditingControl).EditingControlFormattedValue = "200 0 0";
                grid.EndEdit();
                Assert.Equal(new DataGridViewTripleValue(0, 0, 0), cell.Value);
            }
        }
    }
}
