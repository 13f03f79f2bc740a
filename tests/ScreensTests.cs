/*
 * Drives whole screens of the configuration program: Open builds the main window with
 * Program.CreateMainWindow, connects to the default address, selects a screen by its dotted name
 * and returns the screen's view together with its subcontroller and the storage node from
 * MainController's private _nodes. Tests then set control values, call PrepareForSave and read the
 * node to see what was written. xUnit builds a new instance for each test, so _window and _main
 * belong to one test, and Dispose closes the window and restores the working directory that Open
 * changed. The last test builds its own grid and host form without Open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration;
using Taltezo.Apps.MRC.Configuration.Common.Control;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.WinForms.Forms;
using Xunit;

namespace Taltezo.Tests
{
    public class ScreensTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is created, before Open moves the working directory.
        /// </summary>
        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private WindowForm _window;
        private MainController _main;

        public void Dispose()
        {
            _window?.Close();
            _window?.Dispose();
            Environment.CurrentDirectory = _previousDirectory;
        }

        /// <summary>
        /// Starts the program's main window connected to the unit and shows the screen; gives its view, its controller
        /// and the storage node that the main controller built for it.
        /// </summary>
        private T Open<T>(string screen, out ISubController controller, out ConfigurationNode node) where T : Control
        {
            // The working directory is set to the test assembly's folder before the window is
            // created; Dispose sets it back.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(ScreensTests).Assembly.Location);
            _window = Program.CreateMainWindow(out _main);
            _window.Show();
            _main.Connect(_main.DefaultAddress);
            ((MainView)_window.MainView).SelectSubView(screen);
            controller = _main.SubControllers[screen];
            // Reads the private _nodes field by reflection; renaming that field, or a screen
            // missing from it, breaks every test that calls Open.
            node = ((Dictionary<string, ConfigurationNode>)typeof(MainController).GetField("_nodes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_main))[screen];
            // The view is the single control of type T in subViewPanel; none or several make
            // Single throw.
            return Find<Control>(_window, "subViewPanel").Controls.OfType<T>().Single();
        }

        private static Dictionary<string, IStorageContainer> Externals(ConfigurationNode node)
        {
            // Externals are keyed by identifier; two with the same identifier make ToDictionary
            // throw.
            return node.Externals.ToDictionary(n => n.Identifier, n => n.StorageContainer);
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches the whole control tree below root; the cast throws if the found control is
            // not a T.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static Form Host(Control view)
        {
            // Shown so the grid creates its handle and editing control; the caller disposes the
            // returned form.
            var form = new Form { ClientSize = new Size(1000, 760) };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            return form;
        }

        private static Value3D Read3D(IStorageContainer node, string parameter)
        {
            // Reads the parameter as text and parses it into its three components.
            return ConfigValue3DParser.ParseValue3D(node.GetString(parameter));
        }

        [Fact]
        public void VesselDescriptionLoadsRejectsAnEmptyNameAndSavesTheKeys()
        {
            var view = Open<VesselDescriptionView>("Vessel.Description", out var controller, out var screen);
            var node = screen.StorageContainer;
            // A freshly loaded node reports no change until something is saved into it.
            Assert.False(node.HasChanged);
            Assert.Equal("Nordic Survey AS", Find<TextBox>(view, "txtOwner").Text);
            Assert.Equal("Hydrographic survey vessel", Find<TextBox>(view, "txtDescription").Text);

            Find<TextBox>(view, "txtName").Text = " ";
            // The result of PrepareForSave is not checked here; the name of one space surfaces
            // through CheckForErrors, which returns true with the message.
            controller.PrepareForSave(node, Externals(screen), SaveReason.ForApply);
            Assert.True(controller.CheckForErrors(out var message));
            Assert.Equal("Vessel name is invalid", message);

            Find<TextBox>(view, "txtName").Text = "Polar Explorer";
            Find<TextBox>(view, "txtDescription").Text = "";
            // An empty description is stored as "Not defined" and the name as typed, while
            // Country, untouched by the view, keeps "Norway".
            Assert.True(controller.PrepareForSave(node, Externals(screen), SaveReason.ForApply));
            Assert.False(controller.CheckForErrors(out message));
            Assert.True(node.HasChanged);
            Assert.Equal("Polar Explorer", node.GetString("Name"));
            Assert.Equal("Not defined", node.Parameters.Single(p => p.Identifier == "Description").Value);
            Assert.Equal("Norway", node.GetString("Country"));
        }

        [Fact]
        public void MruDescriptionEditsTheAnnotation()
        {
            var view = Open<MRUDescriptionView>("Sensors.MRU.Description", out var controller, out var screen);
            var node = screen.StorageContainer;
            int changes = 0;
            // Counting DataChanged shows that ShowView fills the box without raising it and that
            // one edit raises it exactly once.
            controller.DataChanged += (s, e) => changes++;

            controller.ShowView();
            Assert.Equal(0, changes);
            Assert.Equal("Gyro room, frame 42", Find<TextBox>(view, "txtAnnotation").Text);
            Find<TextBox>(view, "txtAnnotation").Text = "Engine room";

            Assert.Equal(1, changes);
            Assert.True(controller.PrepareForSave(node, Externals(screen), SaveReason.ForApply));
            Assert.Equal("Engine room", node.GetString("Annotation"));
        }

        [Fact]
        public void AlertHandlingWritesTheChangedMode()
        {
            var view = Open<MruAlertHandlingView>("CommunicationInterface.AlertHandling", out var controller, out var screen);
            var node = screen.StorageContainer;
            var mode = Find<NumericUpDown>(view, "alertMode");
            Assert.Equal(1, mode.Value);
            mode.Value = 3;

            Assert.True(controller.PrepareForSave(node, Externals(screen), SaveReason.ForApply));
            // The new mode reaches the node as the text "3".
            Assert.Equal("3", node.GetString("AlertMode"));
        }

        [Fact]
        public void GnssGeometryMovesTheAntennaWithinItsRange()
        {
            var view = Open<GnssGeometryView>("Sensors.GNSS.Geometry", out var controller, out var screen);
            var gnss = screen.StorageContainer;
            var externals = Externals(screen);
            Assert.Equal("-10.400", Find<TextBox>(view, "armX").Text);

            var x = Find<TextBox>(view, "gnssPosX");
            float start = float.Parse(x.Text, Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);
            x.Text = (start + 2000).ToString(Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);
            // The value 2000 above the start is set first, then start + 1.5; the save stores -10.4
            // + 1.5 = -8.9 and armX follows, so only the last, in-range value counts.
            x.Text = (start + 1.5f).ToString(Taltezo.Infrastructure.i18n.ENFormat.FrameworkCulture);

            Assert.True(controller.PrepareForSave(gnss, externals, SaveReason.ForApply));
            Assert.Equal(-8.9, Read3D(gnss, "Location").First, 3);
            Assert.Equal("-8.900", Find<TextBox>(view, "armX").Text);

            // A copy's secondary antennas follow the copy, not the antenna it was copied from.
            var primary = new GnssAntennaViewObject(new PointF3D(1, 2, 3), 1, "GNSS");
            primary.AddSecondaryAntenna(new GnssSecondaryAntennaViewObject(new PointF3D(5, 2, 3), 2, "Secondary", primary, 4, 0, 0));
            var copy = (GnssAntennaViewObject)primary.Clone();
            // Primary at (1, 2, 3); the copy moves to (10, 2, 3) and its secondary must report
            // that location.
            copy.Location = new PointF3D(10, 2, 3);
            Assert.Equal(copy.Location, copy.SecondaryAntennas.Single().PrimaryAntennaLocation);
        }

        [Fact]
        public void MonitoringPointsAreRenamedDeletedAddedAndSaved()
        {
            var view = Open<MonitoringPointView>("MonitoringPoints.Geometry", out var controller, out var screen);
            var points = screen.StorageContainer;
            var externals = Externals(screen);
            var bow = points.GetChildContainer("Mp1");
            var deck = points.GetChildContainer("Mp2");
            var model = (MonitoringPointModel)((MonitoringPointController)controller).DataModel;
            // The model allows three monitoring points.
            Assert.Equal(3, model.MaxMonitoringPoints);

            // The DataGridView sits inside the control named monitoringPointDataGrid; cells are
            // edited through BeginEdit, the editing control's text and EndEdit, as typing would.
            var grid = Find<Control>(view, "monitoringPointDataGrid").Controls.OfType<DataGridView>().Single();
            grid.CurrentCell = grid.Rows[0].Cells["mpNameColumn"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "Bow";
            grid.EndEdit();
            grid.CurrentCell = grid.Rows[0].Cells["mpPositionXColumn"];
            grid.BeginEdit(true);
            // Adds 2 to the current X; the saved lever arm X of 32 means the loaded X was 30.
            grid.EditingControl.Text = ((float)grid.CurrentCell.Value + 2).ToString(ENFormat.FrameworkCulture);
            Assert.True(grid.EndEdit());

            // Deleting point 2 keeps its child node: the save writes the name "MP" and Enable "0"
            // into Mp2.
            Assert.True(model.DeleteMonitoringPoint(2));
            Assert.True(controller.PrepareForSave(points, externals, SaveReason.ForApply));
            Assert.Equal("Bow", bow.GetString("Name"));
            Assert.Equal(32.0, Read3D(bow, "LeverArm").First, 3);
            Assert.Equal("MP", deck.GetString("Name"));
            Assert.Equal("0", deck.GetString("Enable"));

            // Adding point 2 again at point 1's location fills Mp2 with the new name, Enable "1"
            // and X 32.
            Assert.True(model.AddNewMonitoringPoint(2, model.MonitoringPointById(1).Location, "Stern"));
            Assert.True(controller.PrepareForSave(points, externals, SaveReason.ForApply));
            Assert.Equal("Stern", deck.GetString("Name"));
            Assert.Equal("1", deck.GetString("Enable"));
            Assert.Equal(32.0, Read3D(deck, "LeverArm").First, 3);
        }

        [Fact]
        public void CommunicationListsThePortsReportsAConflictAndSavesABaudRate()
        {
            var view = Open<CommunicationView>("CommunicationInterface.InputOutput", out var controller, out var screen);
            var ports = screen.StorageContainer;
            var com2 = ports.GetChildContainer("COM2");
            var list = Find<CommunicationConfigurationGrid>(view, "communicationGrid");
            // The grid lists six serial ports, two analog and two replica outputs in that order,
            // with the kind in the second column.
            Assert.Equal(new[] { "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "ANA1", "ANA2", "REPLICA1", "REPLICA2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Serial", "Serial", "Serial", "Serial", "Serial", "Serial", "Analog", "Analog", "Replica", "Replica" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            // Selecting the COM2 row binds the detail controls to it; after the baud change the
            // saved line keeps its protocol NMEAN and talker HE.
            list.Items[1].Selected = true;
            Find<ComboBox>(view, "cmbBaudRate").SelectedValue = SerialPortSetup.EBaudRate.Baud19200;
            Assert.True(controller.PrepareForSave(ports, Externals(screen), SaveReason.ForApply));
            // The saved PortSetup text parses with an empty error.
            var saved = MrcSerialPortSetup.Parse(com2.GetString("PortSetup"), out var error);
            Assert.Equal(string.Empty, error);
            Assert.Equal(SerialPortSetup.EBaudRate.Baud19200, saved.BaudRate);
            Assert.Equal(MRUVOutputProtocol.NMEAN, saved.Protocol);
            Assert.Equal("HE", saved.Talker);

            // COM5's node now claims COM1, so after PrepareForView reloads the screen
            // CheckForErrors reports the clash with "used by".
            ports.GetChildContainer("COM5").SetString("PortSetup", "COM1 19200 8n1 TSS1 10 1");
            controller.PrepareForView(ports, Externals(screen), null);
            Assert.True(controller.CheckForErrors(out var message));
            Assert.Contains("used by", message);

            // A disposed grid no longer follows colour changes.
            var disposed = new CommunicationConfigurationGrid();
            disposed.Dispose();
            // The static SystemColoursChanged event is read through its private field, and no
            // handler may target the disposed grid.
            var handlers = (Delegate)typeof(SolteTor.Ui.Drawing.StxColours).GetField("SystemColoursChanged", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(handlers.GetInvocationList(), h => h.Target == disposed);
        }

        [Fact]
        public void CommunicationRefusesABadIntervalAndSavesASerialProtocol()
        {
            var view = Open<CommunicationView>("CommunicationInterface.InputOutput", out var controller, out var screen);
            var ports = screen.StorageContainer;
            var list = Find<CommunicationConfigurationGrid>(view, "communicationGrid");
            // COM3 starts unchecked; choosing NMEAN, talker HE and a valid interval checks it.
            Assert.False(list.Items[2].Checked);
            list.Items[2].Selected = true;
            Find<ComboBox>(view, "cmbProtocol").SelectedValue = MRUVOutputProtocol.NMEAN;
            Find<TextBox>(view, "txtTalker").Text = "HE";
            // Interval 3 is refused and the grid's Message names port and value; 10 is then
            // accepted.
            Find<TextBox>(view, "txtInterval").Text = "3";
            Assert.Equal("COM3: 3 is not a valid message interval", list.Message);

            Find<TextBox>(view, "txtInterval").Text = "10";
            Assert.True(list.Items[2].Checked);
            Assert.True(controller.PrepareForSave(ports, Externals(screen), SaveReason.ForApply));
            // Splitting on spaces drops the column padding so only the fields are compared;
            // location is saved as 0.
            Assert.Equal("COM3 9600 8n1 NMEAN 10 0 HE", string.Join(" ", ports.GetChildContainer("COM3").GetString("PortSetup").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));

            var description = Find<TextBox>(view, "txtDescription");
            description.Text = "to sounder";
            // Replacing the selection at position 2 leaves the caret right after the inserted X,
            // at 3.
            description.SelectionStart = 2;
            description.SelectedText = "X";
            Assert.Equal(3, description.SelectionStart);
        }

        [Fact]
        public void AutomountWizardRunToFinishGivesTheMountingAngles()
        {
            var view = Open<MRUGeometryView>("Sensors.MRU.Geometry", out var controller, out var screen);
            var mru = screen.StorageContainer;
            var locks = new List<bool>();
            // Recording RequestLock shows the wizard locking the application when it opens and
            // unlocking it when it closes: true, then false.
            controller.RequestLock += (s, e) => locks.Add(e.LockApplication);
            Find<Button>(view, "automountWizBtn").PerformClick();
            // The wizard is added next to the view in its parent, and is gone from there after
            // Finish.
            var wizard = view.Parent.Controls.OfType<AutomountView>().Single();

            var rotations = Find<ListBox>(wizard, "mainRotationList");
            // The rotation is chosen by its display text.
            rotations.SelectedIndex = rotations.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("-X towards Port, -Y towards Fwd");
            Find<Button>(wizard, "btnNext").PerformClick();
            // A pitch offset of 25 keeps Finish disabled; with pitch 0 and roll 2 it is enabled,
            // so the click closes the wizard.
            Find<TextBox>(wizard, "offsetPitch").Text = "25";
            Assert.False(Find<Button>(wizard, "btnFinish").Enabled);
            Find<TextBox>(wizard, "offsetPitch").Text = "0";
            Find<TextBox>(wizard, "offsetRoll").Text = "2";
            Find<Button>(wizard, "btnFinish").PerformClick();

            Assert.Empty(view.Parent.Controls.OfType<AutomountView>());
            Assert.Equal(new[] { true, false }, locks);
            Assert.True(controller.PrepareForSave(mru, Externals(screen), SaveReason.ForApply));
            var angles = Read3D(mru.GetChildContainer("Geometry"), "MountingAngles");
            // Roll offset 2 and the chosen rotation give mounting angles (2, 0, 90).
            Assert.Equal(2.0, angles.First, 3);
            Assert.Equal(0.0, angles.Second, 3);
            Assert.Equal(90.0, angles.Third, 3);
        }

        [Fact]
        public void TripleColumnEditsAndValidatesAValue()
        {
            // Precision 1 gives one decimal in the editor text, and Maximum bounds each component
            // at 100.
            var column = new DataGridViewTripleColumn { Name = "Offset", Precision = 1, Maximum = new DataGridViewTripleValue(100, 100, 100) };
            // The handler rejects a negative third component; ValidValue is what the cell gets
            // instead, and Message becomes the cell's ErrorText.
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
                // The editor shows the three values separated by spaces, and the typed "4.5 -6 7"
                // is parsed back into the cell value.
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
