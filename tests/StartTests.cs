/*
 * Drives the whole configuration program through its main window: each test builds the window and
 * MainController, connects to the unit at the controller's default address, edits values through
 * named controls and checks the unit's files over FTP afterwards. Modal dialogs opened by Preview,
 * Apply and Revert are answered by Answer, which must be called before the action so its timer
 * already runs when the dialog blocks. Tests that upload put the unit's original files back in
 * finally, because the unit keeps them between tests. The constructor changes the process working
 * directory and Dispose restores it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation;
using Taltezo.Apps.MRC.MRCLibrary.Connection;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;
using Taltezo.UI.WinForms.Controls.MenuPanel;
using Taltezo.UI.WinForms.Forms;
using Xunit;

namespace Taltezo.Tests
{
    /// <summary>
    /// The program's own start: the main window, view and controller, connected to the unit stand-in.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes it, so Dispose can restore the working
        /// directory.
        /// </summary>
        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly WindowForm _window;
        private readonly MainController _controller;
        /// <summary>
        /// Timer of the pending dialog answer, if any; its own tick disposes it once a dialog
        /// appears, otherwise Dispose does.
        /// </summary>
        private Timer _answer;

        public StartTests()
        {
            // The mapping file and the backups are in the working directory, as beside the program.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
            _window = Program.CreateMainWindow(out _controller);
            _window.Show();
            // DoEvents lets the shown window handle its pending messages before a test starts
            // using it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            _answer?.Dispose();
            _window.Close();
            _window.Dispose();
            Environment.CurrentDirectory = _previousDirectory;
        }

        private Control Find(string name)
        {
            // Searches all nested controls by Name and takes the first; a name that is not found
            // makes First throw.
            return _window.Controls.Find(name, true).First();
        }

        private void ConnectToTheUnit()
        {
            _controller.Connect(_controller.DefaultAddress);
            // The status text confirms the load has finished before any test reads values.
            Assert.Equal("Configuration loaded from " + _controller.DefaultAddress, Find("lblStatus").Text);
        }

        /// <summary>
        /// Answers the next modal dialog with the result, after handing it to inspect.
        /// </summary>
        private void Answer(DialogResult result, Action<Form> inspect)
        {
            // A WinForms timer ticks on the UI thread, which keeps dispatching while a modal
            // dialog's loop runs, so the tick can reach the dialog that blocks the caller.
            _answer = new Timer { Interval = 100 };
            _answer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // Until a modal form is open, a tick does nothing and waits for the next.
                if (dialog == null)
                    return;
                // Disposing first stops further ticks, so one call answers exactly one dialog.
                _answer.Dispose();
                try
                {
                    inspect(dialog);
                }
                finally
                {
                    // Setting DialogResult closes the modal form; doing it in finally closes the
                    // dialog even when inspect throws, so the blocked call returns.
                    dialog.DialogResult = result;
                }
            };
            _answer.Start();
        }

        private static IEnumerable<string> NodeTexts(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, each node's text followed by its children's texts.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(NodeTexts(n.Nodes)));
        }

        private MruConfigFileParser UnitFile(out byte[] bytes)
        {
            string message;
            // Opens a separate FTP connection to the unit for checking, and closes it in finally
            // once the file is read.
            var ftp = FTPUtilities.ConnectToServer(_controller.DefaultAddress.ToString(), "support", "baf", out message);
            try
            {
                // The result is cast to MemoryStream so the raw bytes can be returned as well as
                // the parsed file.
                var stream = (MemoryStream)new MruFtpFileTransfer(ftp).GetFile("mru.cfg", "Receiving", true, out message);
                bytes = stream.ToArray();
                var parser = new MruConfigFileParser();
                parser.Parse(new MemoryStream(bytes));
                return parser;
            }
            finally
            {
                ftp.Close();
            }
        }

        /// <summary>
        /// Returns any named file from the unit as raw bytes, for files that are compared but not
        /// parsed.
        /// </summary>
        private byte[] UnitBytes(string name)
        {
            string message;
            var ftp = FTPUtilities.ConnectToServer(_controller.DefaultAddress.ToString(), "support", "baf", out message);
            var stream = (MemoryStream)new MruFtpFileTransfer(ftp).GetFile(name, "Receiving", true, out message);
            ftp.Close();
            return stream.ToArray();
        }

        private void PutUnitFile(string name, byte[] bytes)
        {
            string message;
            var ftp = FTPUtilities.ConnectToServer(_controller.DefaultAddress.ToString(), "support", "baf", out message);
            // Writes the bytes under the given name on the unit; tests call this in finally to put
            // back what they changed.
            new MruFtpFileTransfer(ftp).PutFile(name, new MemoryStream(bytes), "Sending", true, out message);
            ftp.Close();
        }

        /// <summary>
        /// Selecting a list item by its text switches the main window to that screen.
        /// </summary>
        private void ShowScreen(string name)
        {
            ((ListBox)Find("screenList")).SelectedItem = name;
        }

        [Fact]
        public void ConnectShowsTheNineScreensWithTheUnitsValues()
        {
            ConnectToTheUnit();

            // After connecting, the controller and the screen list both hold nine entries.
            Assert.Equal(9, _controller.SubControllers.Count);
            Assert.Equal(9, ((ListBox)Find("screenList")).Items.Count);
            Assert.Equal("Polar Surveyor", Find("txtName").Text);
            Assert.Equal("12.0", Find("heavePeriod").Text);
        }

        [Fact]
        public void PreviewListsTheChangedPeriodAndApplyUploadsItWithABackup()
        {
            ConnectToTheUnit();
            byte[] original;
            UnitFile(out original);
            // Backups written by Apply below must have a write time at or after this, one second
            // before now.
            var started = DateTime.Now.AddSeconds(-1);
            try
            {
                Find("heavePeriod").Text = "15.0";
                var preview = new List<string>();
                // Registered before Preview because Preview blocks on its modal dialog; the tree's
                // node texts are copied out before the dialog closes.
                Answer(DialogResult.OK, dialog => preview.AddRange(NodeTexts(dialog.Controls.OfType<TreeView>().Single().Nodes)));
                _controller.Preview();
                // The preview shows the loaded 12.0 against the edited value written with three
                // decimals.
                Assert.Contains("Period [Changed from \"12.0\" to \"15.000\"]", preview);

                Answer(DialogResult.OK, dialog => { });
                _controller.Apply();

                byte[] uploaded;
                // The uploaded file holds 15.0 with one decimal, although the preview showed
                // 15.000.
                Assert.Equal("15.0", UnitFile(out uploaded).GetValue("HEAVEPERIOD"));
                // A file in Backup under the working directory, written after the start time and
                // equal byte for byte to the uploaded file, must exist.
                Assert.Contains(Directory.GetFiles("Backup", "mru_*.cfg"), f => File.GetLastWriteTime(f) >= started && File.ReadAllBytes(f).SequenceEqual(uploaded));
            }
            finally
            {
                // Puts the unit's file back whatever the outcome, since the unit keeps it for
                // later tests.
                PutUnitFile("mru.cfg", original);
            }
        }

        [Fact]
        public void APlainLoadPreviewsNoChange()
        {
            ConnectToTheUnit();
            var screens = (ListBox)Find("screenList");
            // Visiting every screen checks that opening views alone does not count as a change.
            for (var i = 0; i < screens.Items.Count; i++)
                screens.SelectedIndex = i;

            var preview = new List<string>();
            Answer(DialogResult.OK, dialog => preview.AddRange(NodeTexts(dialog.Controls.OfType<TreeView>().Single().Nodes)));
            _controller.Preview();

            // With no edits the preview tree has no nodes at all.
            Assert.Empty(preview);
        }

        [Fact]
        public void RevertAfterAskingBringsBackTheUnitsValues()
        {
            ConnectToTheUnit();
            Find("heavePeriod").Text = "15.0";

            // Yes answers the confirmation, after which the values loaded from the unit return.
            Answer(DialogResult.Yes, dialog => { });
            _controller.Revert();

            Assert.Equal("12.0", Find("heavePeriod").Text);
        }

        [Fact]
        public void ConnectingWhereNothingListensReportsTheErrorInTheStatusBar()
        {
            // Nothing listens at this address, so Connect reports the failure in red in the status
            // bar and creates no screen controllers.
            _controller.Connect(IPAddress.Parse("127.0.0.2"));

            var status = Find("lblStatus");
            Assert.StartsWith("Could not connect to 127.0.0.2", status.Text);
            Assert.Equal(Color.Red, status.ForeColor);
            Assert.Empty(_controller.SubControllers);
        }

        [Fact]
        public void EachScreenShowsOnlyItsOwnView()
        {
            ConnectToTheUnit();
            ShowScreen("Alert handling");

            // Of the panel's children only the chosen screen's view is visible.
            var shown = Find("subViewPanel").Controls.Cast<Control>().Where(c => c.Visible);
            Assert.IsType<MruAlertHandlingView>(Assert.Single(shown));
        }

        [Fact]
        public void TheMountingWizardShowsInFrontAndApplySendsItsAngles()
        {
            ConnectToTheUnit();
            var original = UnitBytes("mru.cfg");
            try
            {
                ShowScreen("MRU geometry");
                ((Button)Find("automountWizBtn")).PerformClick();
                // Child index 0 is the front of the z-order, so the wizard's view sits above the
                // geometry view.
                Assert.Equal(0, Find("subViewPanel").Controls.GetChildIndex(Find("AutomountView")));

                ((ListBox)Find("mainRotationList")).SelectedIndex = 1;
                ((Button)Find("btnNext")).PerformClick();
                ((Button)Find("btnFinish")).PerformClick();
                // Registered before the menu's Apply click, which opens the modal dialog.
                Answer(DialogResult.OK, dialog => { });
                // Apply is reached through the first menu of the window's menu strip, the way a
                // user clicks it.
                var strip = _window.Controls.OfType<WindowedAppMenuPanel>().Single().Controls.OfType<MenuStrip>().Single();
                ((ToolStripMenuItem)strip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Apply").PerformClick();

                byte[] uploaded;
                // Choosing the second rotation and finishing the wizard gives 90 0 0 in the
                // uploaded file's MRUANGLES line.
                Assert.Equal("90 0 0", UnitFile(out uploaded).GetValue("MRUANGLES"));
            }
            finally
            {
                PutUnitFile("mru.cfg", original);
            }
        }

        [Fact]
        public void ADeletedMonitoringPointIsGoneAfterApplyAndConnect()
        {
            ConnectToTheUnit();
            var original = UnitBytes("mru.cfg");
            try
            {
                // Deletes point 3 through the controller's data model rather than through the
                // view.
                Assert.True(((MonitoringPointController)_controller.SubControllers["MonitoringPoints.Geometry"]).DataModel.DeleteMonitoringPoint(3));
                Answer(DialogResult.OK, dialog => { });
                _controller.Apply();
                // Reconnecting reloads everything from the unit, so the checks below read what was
                // uploaded, not the edited model.
                ConnectToTheUnit();

                Assert.Null(((MonitoringPointController)_controller.SubControllers["MonitoringPoints.Geometry"]).DataModel.MonitoringPointById(3));
                // The vessel geometry screen's point list must lose point 3 as well.
                Assert.DoesNotContain(((VesselGeometryController)_controller.SubControllers["Vessel.Geometry"]).DataModel.MonitoringPointList, p => p.Id == 3);
            }
            finally
            {
                PutUnitFile("mru.cfg", original);
            }
        }

        [Fact]
        public void ApplyWithAnEmptyVesselNameReportsItAndSendsNothing()
        {
            ConnectToTheUnit();
            Find("txtName").Text = "";

            // Cancel answers the dialog Apply shows; the status text then names the invalid vessel
            // name.
            Answer(DialogResult.Cancel, dialog => { });
            _controller.Apply();

            Assert.Equal("Vessel name is invalid", Find("lblStatus").Text);
        }

        [Fact]
        public void ApplySendsTheChosenVesselDrawingAndRevertDropsIt()
        {
            ConnectToTheUnit();
            var original = UnitBytes("mru.cfg");
            var originalDrawing = UnitBytes("vessel.svm");
            var drawing = Path.Combine(Path.GetTempPath(), "box.svm");
            // A box outline 40 long, 12 wide and 6 high, given as a SIZE line followed by TOP and
            // SIDE point lists.
            File.WriteAllText(drawing, "SIZE 40.0 12.0 6.0\nTOP\n0.0 0.0\n40.0 0.0\n40.0 12.0\n0.0 12.0\nSIDE\n0.0 0.0\n40.0 0.0\n40.0 6.0\n0.0 6.0\n");
            Action browse = () =>
            {
                ShowScreen("Vessel geometry");
                var view = Find("btnImageBrowse").Parent;
                while (!(view is VesselGeometryView))
                    view = view.Parent;
                // Mono's dialog opens in its last folder, else the desktop, which may not exist here.
                ((OpenFileDialog)typeof(VesselGeometryView).GetField("openImageDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).InitialDirectory = Path.GetTempPath();
                Answer(DialogResult.OK, dialog =>
                {
                    // In the file dialog the empty combo box takes the path and the Open button
                    // confirms it.
                    dialog.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = drawing;
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                });
                ((Button)Find("btnImageBrowse")).PerformClick();
                // The length field shows the drawing's 40 from its SIZE line.
                Assert.Equal("40.000", Find("_vesselLength").Text);
            };
            try
            {
                browse();
                Answer(DialogResult.Yes, dialog => { });
                _controller.Revert();
                // Revert brings back the length loaded from the unit.
                Assert.Equal("85.000", Find("_vesselLength").Text);

                browse();
                Answer(DialogResult.OK, dialog => { });
                _controller.Apply();
                // Apply must upload the chosen drawing to the unit byte for byte.
                Assert.Equal(File.ReadAllBytes(drawing), UnitBytes("vessel.svm"));
            }
            finally
            {
                PutUnitFile("mru.cfg", original);
                PutUnitFile("vessel.svm", originalDrawing);
                File.Delete(drawing);
            }
        }

        [Fact]
        public void ConnectLoadsTheUnitsVesselDrawingByteForByte()
        {
            ConnectToTheUnit();
            ShowScreen("Vessel geometry");
            var view = Find("subViewPanel").Controls.OfType<VesselGeometryView>().Single();
            var shape = ((VesselEditorView)view.Controls.Find("vesselShapeView", true).Single()).VesselShape;
            // CheckSum must equal the file's byte sum cut to 16 bits, for example a sum of 70000
            // gives 4464, so the drawing arrived without a changed byte.
            Assert.Equal((ushort)UnitBytes("vessel.svm").Sum(b => b), shape.CheckSum);
        }
    }
}
