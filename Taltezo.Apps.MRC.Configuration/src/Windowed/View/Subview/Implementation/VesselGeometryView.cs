/*
 * Edits a vessel's geometry: the shape (a built-in symbol shape or a custom model file), its
 * overall size, the navigation reference point (NRP) and the survey origin, each held as text in
 * limited text boxes. Values are read by parsing the boxes with three-decimal precision and
 * written back formatted to three decimals. Every programmatic write is wrapped in
 * SuspendEvents/ResumeEvents, and the handlers check EventsSuspended, so such writes do not
 * re-raise validation or change events. TextChanged handlers validate while the user types and
 * show errors, Validating handlers revert or normalise the text, and size or NRP changes end in a
 * vessel definition recalculation. The shape checkbox switches between the custom-model flow and
 * the built-in shape flow, and UpdateShapeUsage resyncs the checkbox from the loaded shape
 * specification.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Common.Utility;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Infrastructure.Vessel;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using SolteTor.Ui.Drawing;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation {
    public partial class VesselGeometryView
        : BaseVesselView, IVesselGeometryView {

        /// <summary>
        /// The three decimals of this format string match DistancePrecision used when parsing, so a
        /// value round-trips through a text box unchanged at that precision.
        /// </summary>
        private const string DistanceFormat = "0.000";
        private const int DistancePrecision = 3;

        #region Constructor and destructor

        /// <summary>
        /// InitializeComponent must run first, because ChangeUnits writes to the unit labels it
        /// creates.
        /// </summary>
        public VesselGeometryView(TaltezoProduct p = TaltezoProduct.AimM2100) : base(p) {
            InitializeComponent();

            // ParentForm is read during construction, so the Shown hook is attached only if the
            // view already has a parent form at this point.
            var parent = ParentForm;
            if (parent != null) {
                parent.Shown += (sender, args) => Fix(this);
            }

            errorProvider.Icon = StxIcons.GetIcon(errorProvider.Icon);
            ChangeUnits();
        }
        #endregion

        #region Events

        public event EventHandler<VesselShapeTypeChangedEventArgs> VesselShapeTypeChanged;

        public event EventHandler SurveyOriginChanged;

        /// <summary>
        /// Scale factors for Fix: Width is applied to vertically oriented split containers and
        /// Height to horizontal ones.
        /// </summary>
        readonly SizeF _scale = new SizeF(1f, 1f);
        
        /// <summary>
        /// Walks the control tree recursively. Overloads resolve on the static type, so Fix(sp)
        /// reaches the SplitContainer overload while Fix(d) keeps recursing. Both panels of a split
        /// container are then walked so that nested containers are also adjusted.
        /// </summary>
        private void Fix(Control c) {
            foreach (Control d in c.Controls) {
                var sp = d as SplitContainer;
                if (sp != null) {
                    Fix(sp);
                    Fix(sp.Panel1);
                    Fix(sp.Panel2);
                } else {
                    Fix(d);
                }
            }
        }

        /// <summary>
        /// With Panel1 fixed, the splitter distance is scaled directly, e.g. 302 * 1.25 = 377.5,
        /// which rounds to 378. With Panel2 fixed, the new Panel2 size is truncated, e.g. width 400
        /// * 1.25 = 500, and the splitter moves left by the growth (100) so that Panel2 reaches
        /// that size. None leaves the container as it is, and any other enum value throws.
        /// </summary>
        private void Fix(SplitContainer sp) {
            var sc = sp.Orientation == Orientation.Vertical ? _scale.Width : _scale.Height;
            switch (sp.FixedPanel) {
                case FixedPanel.Panel1:
                    sp.SplitterDistance = (int)Math.Round(sp.SplitterDistance * sc);
                    break;
                case FixedPanel.Panel2:
                    var ss = sp.Orientation == Orientation.Vertical ? sp.Panel2.ClientSize.Width : sp.Panel2.ClientSize.Height;
                    var nw = (int)(ss * sc);
                    sp.SplitterDistance -= (nw - ss);
                    break;
                case FixedPanel.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds the dictionary keys as values and the texts as display items. Events are suspended
        /// while binding so selections caused by the binding raise no VesselShapeTypeChanged.
        /// Rectangle is then selected with events live, and _previousShape is set so that
        /// ResetShapeUsage has a fallback. An empty dictionary only clears the list.
        /// </summary>
        public void PopulateShapeList(IDictionary<SymbolShape, string> shapes) {
            shapeSelector.Items.Clear();
            if (shapes.Count > 0) {
                SuspendEvents();
                shapeSelector.ValueMember   = "Key";
                shapeSelector.DisplayMember = "Value";
                shapeSelector.DataSource    = DataSourceFromObject(shapes);
                ResumeEvents();

                shapeSelector.SelectedValue = SymbolShape.Rectangle;
                _previousShape              = SymbolShape.Rectangle;
            }
        }

        /// <summary>
        /// Right-aligns the NRP panel with the shape type panel and aligns its top with the survey
        /// origin panel. With the designer sizes that gives 627 - 204 = 423 and a top of 64.
        /// </summary>
        public override void ShowView() {
            if (nrpPanel.Visible) {
                nrpPanel.Location = new Point(vesselTypePanel.Right - nrpPanel.Width, surveyOriginPanel.Top);
            }
            base.ShowView();
        }
        #endregion

        #region Properties

        #region Shape

        /// <summary>
        /// The getter parses the text boxes on every read, so it reflects the current text rather
        /// than a stored value. The setter writes silently so that no validation or data-changed
        /// handling runs.
        /// </summary>
        protected override SizeF3D VesselSize {
            get {
                return new SizeF3D(Convert.ToSingle(_vesselLength.Text.ParseDistance(DistancePrecision)),
                                   Convert.ToSingle(_vesselWidth.Text.ParseDistance(DistancePrecision)),
                                   Convert.ToSingle(_vesselDepth.Text.ParseDistance(DistancePrecision)));
            }
            set {
                SuspendEvents();
                _vesselLength.Text = value.Length.FormatDistance(DistanceFormat);
                _vesselWidth.Text  = value.Width.FormatDistance(DistanceFormat);
                _vesselDepth.Text  = value.Height.FormatDistance(DistanceFormat);
                ResumeEvents();
            }
        }

        public override PointF3D NavReferencePoint {
            protected get {
                return new PointF3D(Convert.ToSingle(nrpX.Text.ParseDistance(DistancePrecision)),
                                    Convert.ToSingle(nrpY.Text.ParseDistance(DistancePrecision)),
                                    Convert.ToSingle(nrpZ.Text.ParseDistance(DistancePrecision)));
            }
            // Also records the value as the validated NRP, so UpdateVessselDetails sees no
            // difference until the user edits a field.
            set {
                SuspendEvents();
                nrpX.Text = value.X.FormatDistance(DistanceFormat);
                nrpY.Text = value.Y.FormatDistance(DistanceFormat);
                nrpZ.Text = value.Z.FormatDistance(DistanceFormat);
                ValidatedNavigationReferencePoint = value;
                ResumeEvents();
            }
        }

        public override PointF3D SurveyOrigin {
            get {
                return new PointF3D(Convert.ToSingle(surveyOriginX.Text.ParseDistance(DistancePrecision)),
                                    Convert.ToSingle(surveyOriginY.Text.ParseDistance(DistancePrecision)),
                                    Convert.ToSingle(surveyOriginZ.Text.ParseDistance(DistancePrecision)));
            }
            // The value is passed to the base first; the text boxes are then updated silently.
            set {
                base.SurveyOrigin = value;

                SuspendEvents();
                surveyOriginX.Text = value.X.FormatDistance(DistanceFormat);
                surveyOriginY.Text = value.Y.FormatDistance(DistanceFormat);
                surveyOriginZ.Text = value.Z.FormatDistance(DistanceFormat);
                ResumeEvents();
            }
        }

        /// <summary>
        /// Only Aar or Radar equipment affects the NRP. Its location becomes the new NRP and a
        /// recalculation is requested; any other item stops after the base handling.
        /// </summary>
        protected override void OnScreenObjectChanged(VerifiableConfigurationItemEventArgs<IConfigurationViewObject> e) {
            base.OnScreenObjectChanged(e);

            //if a radar was moved we need to update the NRP accordingly (since the vessel model is moved relative to the radar).
            var change = e.Item as IEquipmentViewObject;
            if (change == null) {
                return;
            }
            if (change.EquipmentType != EquipmentType.Aar && change.EquipmentType != EquipmentType.Radar) { 
                return;
            }
            NavReferencePoint = e.Item.Location;
            RequestVesselDefinitionRecalculation();
        }

        /// <summary>
        /// After the base update the checkbox is resynced, and the specification's symbol shape is
        /// selected silently.
        /// </summary>
        public override void UpdateVesselSpecification(float loa, float beam, float depth,
            ref IVesselShapeSpecification vesselShape) {

            base.UpdateVesselSpecification(loa, beam, depth, ref vesselShape);

            UpdateShapeUsage();
            VesselShape = vesselShape.VesselShape;
        }

        /// <summary>
        /// Besides the NRP fields, the first Aar or Radar entry in VesselPointDictionary is moved
        /// to the same location, and the view is repainted only if such an entry exists.
        /// </summary>
        public override void UpdateNavigationReferencePoint(int id, string name, EquipmentType type, PointF3D location,
            SizeF3D size) {
            NavReferencePoint = location;

            //Changes to the radar set update will not be transmitted when continue is clicked. This seems to add some robustness.
            var nrp = VesselPointDictionary.Values.Cast<IEquipmentViewObject>()
                .FirstOrDefault(candidate => candidate.EquipmentType == EquipmentType.Aar ||
                                             candidate.EquipmentType == EquipmentType.Radar);
            if (nrp != null) {
                nrp.Location = location;
                Refresh();
            }
        }

        /// <summary>
        /// All nine unit labels show the current distance unit, replacing the designer's "m".
        /// </summary>
        protected override void ChangeUnits() {
            base.ChangeUnits();
            loaUnitLabel.Text  = UnitConversion.UnitDistance;
            beamUnitLabel.Text = UnitConversion.UnitDistance;
            depthUnitLabel.Text = UnitConversion.UnitDistance;

            surveyOriginXUnitLabel.Text = UnitConversion.UnitDistance;
            surveyOriginYUnitLabel.Text = UnitConversion.UnitDistance;
            surveyOriginZUnitLabel.Text = UnitConversion.UnitDistance;

            nrpXUnitLabel.Text = UnitConversion.UnitDistance;
            nrpYUnitLabel.Text = UnitConversion.UnitDistance;
            nrpZUnitLabel.Text = UnitConversion.UnitDistance;
        }

        /// <summary>
        /// The getter falls back to Rectangle when nothing is selected. In the setter, if the value
        /// is not in the list, SelectedValue stays null and Rectangle is selected with events live,
        /// so that selection goes through the normal selection handler.
        /// </summary>
        protected SymbolShape VesselShape {
            private get {
                return shapeSelector.SelectedValue == null ? SymbolShape.Rectangle : (SymbolShape)shapeSelector.SelectedValue;
            }
            set {
                SuspendEvents();
                shapeSelector.SelectedValue = value;
                ResumeEvents();

                //A manual update of the selected value will bypass the SelectedIndexChanged callback function
                //when setting the value to null. We check for this, so that a new selected value can be set.
                if (shapeSelector.SelectedValue == null) {
                    shapeSelector.SelectedValue = SymbolShape.Rectangle;
                }
            }
        }
        /// <summary>
        /// The last built-in shape chosen; ResetShapeUsage restores it when a custom shape is
        /// abandoned.
        /// </summary>
        SymbolShape _previousShape;

        /// <summary>
        /// The getter reads only the length box; the setter sets all three dimension boxes
        /// together.
        /// </summary>
        bool DimensionsEnabled {
            get { return _vesselLength.Enabled; }
            set {
                _vesselLength.Enabled = value;
                _vesselWidth.Enabled  = value;
                _vesselDepth.Enabled  = value;
            }
        }
        
        #endregion

        #region Custom vessel shape
        private void OnBtnImageBrowseClick(object sender, EventArgs e) {
            DisplayCustomShapeSelectionBox();
        }

        /// <summary>
        /// Set by DisableInputFields; while it is true, shape changes keep the dimension boxes
        /// disabled.
        /// </summary>
        bool _usingGnssLink;
        /// <summary>
        /// Checking the box disables the shape list and starts the custom-model flow. Unchecking it
        /// reapplies the currently selected built-in shape.
        /// </summary>
        private void OnChkUseVesselModelCheckedChanged(object sender, EventArgs e) {
            //If the checkbox was checked and loading fails, silent data update is disabled. 
            //So we must check for this.
            if (EventsSuspended) {
                return;
            }
            shapeSelector.Enabled = !chkUseVesselModel.Checked;
            if (chkUseVesselModel.Checked) {
                CustomShapeSelected();
            }
            else {
                DefaultShapeSelected(VesselShape);
            }
        }


        /// <summary>
        /// The filter is replaced on every call. The method returns true only when a file with an
        /// .svm, .svi or .txt extension loaded without a VesselSpecificationException. Cancel, any
        /// other extension or a format error ends in ResetShapeUsage and false.
        /// </summary>
        private bool DisplayCustomShapeSelectionBox() {
            var handled = false;
            openImageDialog.Title = "Load vessel image";
            openImageDialog.Filter = "Vessel models (*.svm)|*.svm|Vessel vector images (*.svi)|*.svi|Old vessel images (*.txt)|*.txt";
            openImageDialog.SupportMultiDottedExtensions = true;
            if (openImageDialog.ShowDialog() == DialogResult.OK) {
                try {
                    if (IsTextBasedFile(Path.GetExtension(openImageDialog.FileName))) {
                        CreateTextBasedSpecifcation(openImageDialog.FileName);
                        handled = true;
                    } else {
                        ResetShapeUsage();
                    }
                }
                catch (VesselSpecificationException) {
                    StxMessageBox.Show(
                        string.Format(ENFormat.FrameworkCulture, "Vessel definition in file \"{0}\" has incorrect format.",
                            Path.GetFileName(openImageDialog.FileName)),
                        "Wrong vessel file format", MessageButtons.Ok, MessageIcons.Warning);
                    ResetShapeUsage();
                }
            }
            else {
                ResetShapeUsage();
            }
            return handled;
        }

        /// <summary>
        /// Compares the extension without regard to case. Path.GetExtension returns only the last
        /// dot-prefixed part, e.g. "hull.SVM" gives ".SVM" (true) and "hull.svm.bak" gives ".bak"
        /// (false).
        /// </summary>
        static private bool IsTextBasedFile(string fileExtension) { 
            var handled = string.Equals(fileExtension, ".svm", StringComparison.OrdinalIgnoreCase);

            if (!handled) {
                handled = string.Equals(fileExtension, ".svi", StringComparison.OrdinalIgnoreCase);
            }

            if (!handled) {
                handled = string.Equals(fileExtension, ".txt", StringComparison.OrdinalIgnoreCase);
            }

            return handled;
        }

        /// <summary>
        /// If the installed shape is image- or text-based the checkbox is set to checked; otherwise
        /// the dimensions are re-enabled and the previous built-in shape is reselected. Events are
        /// not suspended here, so a change of Checked runs the checkbox handler unless a caller has
        /// suspended events.
        /// </summary>
        private void ResetShapeUsage() {
            if (VesselShapeView.VesselShape as ImageBasedVesselShapeImplementation != null ||
                VesselShapeView.VesselShape as TextBasedVesselShapeImplementation != null) {
                chkUseVesselModel.Checked = true;
            } else {
                chkUseVesselModel.Checked = false;
                DimensionsEnabled = true;
                shapeSelector.SelectedValue = _previousShape;
            }
        }

        /// <summary>
        /// The browse button and dimension boxes are set from the checkbox even while events are
        /// suspended, and only that part runs in that case. Otherwise a VesselShapeTypeChanged
        /// subscriber may load the shape itself and report it through Result. If it does, the size
        /// is taken from the loaded shape and VesselShapeChanged is raised. If there is no
        /// subscriber or the shape was not loaded, the file dialog is shown.
        /// </summary>
        private void CustomShapeSelected() {
            btnImageBrowse.Enabled  = chkUseVesselModel.Checked;
            DimensionsEnabled = !chkUseVesselModel.Checked && !_usingGnssLink;
            //If the checkbox was checked and loading fails, silent data update is disabled. 
            //So we must check for this.
            if (EventsSuspended) {
                return;
            }

            var handled = false;
            if (VesselShapeTypeChanged != null) {
                var ea = new VesselShapeTypeChangedEventArgs(VesselShape, true, handled);

                VesselShapeTypeChanged(this, ea);
                handled = ea.Result;

                if (handled) {
                    // We simply assume that the loaded vessel is of the required size. If not,
                    // the user is prompted to change the size, and then the shape gets adjusted
                    // on OK.
                    VesselSize = VesselShapeView.VesselShape.VesselWorldSize;
                    var vesselShapeChanged = new VesselShapeChangedEventArgs(
                        VesselShapeView.VesselShape.Specification, VesselSize.Length, VesselSize.Width, VesselSize.Height,
                        VesselShapeView.VesselShape.CheckSum);
                    OnVesselShapeChanged(vesselShapeChanged);
                }
            }

            if (!handled) {
                // If handled by 3d window script, then do not perform any further actions.
                if (DisplayCustomShapeSelectionBox()) {
                    UpdateShapeUsage();
                }
            } else {
                UpdateShapeUsage();
            }
        }

        /// <summary>
        /// VesselShapeTypeChanged is raised only when events are not suspended, but _previousShape
        /// and the checkbox are updated either way.
        /// </summary>
        private void DefaultShapeSelected(SymbolShape newShape) {
            btnImageBrowse.Enabled = chkUseVesselModel.Checked;
            DimensionsEnabled = !chkUseVesselModel.Checked && !_usingGnssLink;

            if (!EventsSuspended) {
                VesselShapeTypeChanged?.Invoke(
                    this, new VesselShapeTypeChangedEventArgs(newShape, chkUseVesselModel.Checked));
            }

            _previousShape = newShape;
            UpdateShapeUsage();
        }

        /// <summary>
        /// The checkbox is checked only when a shape is installed and its specification uses a
        /// custom model; a null shape unchecks it. The change is made silently so the checkbox
        /// handler ignores it.
        /// </summary>
        private void UpdateShapeUsage() {
            SuspendEvents();
            if (VesselShapeView.VesselShape != null && VesselShapeView.VesselShape.Specification.UsesCustomVesselModel) {
                chkUseVesselModel.Checked = true;
            } else {
                chkUseVesselModel.Checked = false;
            }
            ResumeEvents();
        }
        #endregion

        #region Update vessel
        /// <summary>
        /// Runs when a dimension or NRP box loses focus. An invalid value is replaced by the
        /// event's OriginalValue and the error is cleared. A valid one is normalised, e.g. "12.5"
        /// becomes "12.500", and a recalculation follows if the size or NRP changed. e.Cancel is
        /// never set, so focus can always leave.
        /// </summary>
        private void OnValidateVesselDetails(object sender, CancelEventArgs e) {
            if (EventsSuspended) {
                return;
            }
            var tbx = sender as TextBox;
            if (tbx == null) {
                return;
            }
            var parsed = Convert.ToSingle(tbx.Text.ParseDistance(DistancePrecision));

            var ea = new VesselValidationEventArgs(ValidationTypeFromControl(tbx), parsed);
            OnVesselValidating(ea);

            if (!ea.Valid) {
                SuspendEvents();
                tbx.Text = ea.OriginalValue.FormatDistance(DistanceFormat);
                ResumeEvents();

                SetError(tbx, string.Empty);
            }
            else {
                SuspendEvents();
                tbx.Text = parsed.FormatDistance(DistanceFormat);
                ResumeEvents();
                UpdateVessselDetails();
            }
        }

        /// <summary>
        /// Matches the control by reference; any other control maps to None.
        /// </summary>
        private VesselValidationType ValidationTypeFromControl(Control control) {
            if (control == _vesselLength) {
                return VesselValidationType.Loa;
            }
            if (control == _vesselWidth) {
                return VesselValidationType.Beam;
            }
            if (control == _vesselDepth) {
                return VesselValidationType.Height;
            }
            if (control == nrpX) {
                return VesselValidationType.NrpX;
            }
            if (control == nrpY) {
                return VesselValidationType.NrpY;
            }
            if (control == nrpZ) {
                return VesselValidationType.NrpZ;
            }
            if (control == surveyOriginX) {
                return VesselValidationType.SurveyOriginX;
            }
            if (control == surveyOriginY) {
                return VesselValidationType.SurveyOriginY;
            }
            if (control == surveyOriginZ) {
                return VesselValidationType.SurveyOriginZ;
            }
            return VesselValidationType.None;
        }

        /// <summary>
        /// Runs on every keystroke. The text is not rewritten here, so typing is not disturbed;
        /// only the error icon changes, and data-changed is raised only for valid values.
        /// </summary>
        private void OnVesselDetailsChanged(object sender, EventArgs e) {
            if (EventsSuspended) {
                return;
            }

            var tbx = sender as TextBox;
            if (tbx == null) {
                return;
            }
           
            var parsed = Convert.ToSingle(tbx.Text.ParseDistance(DistancePrecision));

            string error;
            double originalValue;
            if (ValidateVesselValue(parsed, ValidationTypeFromControl(tbx),
                out error, out originalValue)) {

                SetError(tbx, string.Empty);

                RaiseDataChangedEvent();
            }
            else {
                SetError(tbx, error);
            }
        }

        /// <summary>
        /// Wraps OnVesselValidating. On success originalValue is NaN, because there is no earlier
        /// value to revert to.
        /// </summary>
        private bool ValidateVesselValue(float newValue, VesselValidationType type, out string errorMessage,
            out double originalValue) {
            var ea = new VesselValidationEventArgs(type, newValue);
            OnVesselValidating(ea);

            if (ea.Valid) {
                errorMessage = string.Empty;
                originalValue = double.NaN;
                return true;
            }
            errorMessage = ea.ErrorMessage;
            originalValue = ea.OriginalValue;

            return false;
        }

        /// <summary>
        /// Compares the validated snapshots with the values parsed from the text; a recalculation
        /// is requested only when the size or the NRP differs.
        /// </summary>
        private void UpdateVessselDetails() {
            if (EventsSuspended) {
                return;
            }

            // When new vessel size has been set, recalculate:
            if (ValidatedVesselSize != VesselSize
                || ValidatedNavigationReferencePoint != NavReferencePoint) {

                RequestVesselDefinitionRecalculation();
            }
        }
        #endregion

        /// <summary>
        /// If the installed shape uses a custom model, the controls are set silently to the
        /// custom-model state. The NRP panel and its label are always retitled, replacing the
        /// designer texts.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            ShowToolBar = false;
            
            if (VesselShapeView.VesselShape.Specification.UsesCustomVesselModel) {
                //Updating these controls will call OnChkUseVesselModelCheckedChanged, but since EventsSuspended
                //is still true it will return, so the logic within is executed at this point.
                SuspendEvents();
                DimensionsEnabled = false;
                chkUseVesselModel.Checked = true;
                btnImageBrowse.Enabled = true;
                ResumeEvents();
            }

            nrpPanel.Text          = "Center of gravity";
            lblOriginToRefPoint.Text = "Origin to CG";
        }


        #region Validating Methods

        /// <summary>
        /// The icon sits left of the control; an empty message clears it.
        /// </summary>
        protected void SetError(Control control, string message) {
            errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
            errorProvider.SetError(control, message);
        }

        protected void ResetError(Control control) {
            errorProvider.SetError(control, string.Empty);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The size is parsed once, and VesselDefinitionChanged is raised only when ValidateSize
        /// accepts it, passing the NRP parsed from its boxes.
        /// </summary>
        private void RequestVesselDefinitionRecalculation() {
                // Update vessel
                var vesselSize = VesselSize;
                if (ValidateSize(vesselSize)) {
                    OnVesselDefinitionChanged(new VesselDefinitionEventArgs(vesselSize.Length,
                        vesselSize.Width,
                        vesselSize.Height,
                        NavReferencePoint));
                }
            }

        /// <summary>
        /// Every dimension must be positive, e.g. (50, 12, 0) fails on height.
        /// </summary>
        private static bool ValidateSize(SizeF3D size) {
            return !size.IsEmpty
                   && size.Length   > 0
                   && size.Width    > 0
                   && size.Height   > 0;
        }
        
        /// <summary>
        /// Builds a specification for the selected shape and file, seeded with the current size,
        /// and installs its implementation. The size that implementation reports is written back
        /// silently, then VesselShapeChanged is raised with the specification, size and checksum. A
        /// VesselSpecificationException propagates to DisplayCustomShapeSelectionBox.
        /// </summary>
        private void CreateTextBasedSpecifcation(string filePath) {
            var vesselType = new TextBasedVesselShapeSpecification(VesselShape, filePath) {
                VesselWorldSize = VesselSize
            };

            VesselShapeView.VesselShape = vesselType.CreateImplementation();
            VesselSize = VesselShapeView.VesselShape.VesselWorldSize;

            //force update
            var vesselShapeChanged = new VesselShapeChangedEventArgs(
                VesselShapeView.VesselShape.Specification, VesselSize.Length, VesselSize.Width, VesselSize.Height,
                VesselShapeView.VesselShape.CheckSum);
            OnVesselShapeChanged(vesselShapeChanged);
            UpdateShapeUsage();
            RequestVesselDefinitionRecalculation();
            Refresh();
        }

        /// <summary>
        /// A null SelectedValue, as while the list is being cleared or rebound, is ignored.
        /// DefaultShapeSelected decides whether to raise the shape event.
        /// </summary>
        private void OnShapeSelectedIndexChanged(object sender, EventArgs e) {
            if (shapeSelector.SelectedValue != null) {
                var newShape = (SymbolShape)shapeSelector.SelectedValue;
                DefaultShapeSelected(newShape);
            }
        }

        #endregion

        /// <summary>
        /// The value is validated and the error shown even while events are suspended.
        /// SurveyOriginChanged and the on-screen recalculation run only when there is a subscriber
        /// and events are not suspended.
        /// </summary>
        private void OnSurveyOriginChanged(object sender, EventArgs e) {
            var tbx = sender as TextBox;
            if (tbx == null) {
                return;
            }

            var parsed = Convert.ToSingle(tbx.Text.ParseDistance(DistancePrecision));

            string error;
            double originalValue;
            if (ValidateVesselValue(parsed, ValidationTypeFromControl(tbx), out error, out originalValue)) {
                SetError(tbx, string.Empty);
                if (SurveyOriginChanged != null && !EventsSuspended) {
                    SurveyOriginChanged(this, e);
                    RecalculateVesselOnScreen();
                }
            }
            else {
                SetError(tbx, error);
            }
        }

        /// <summary>
        /// Reverts or normalises the text like OnValidateVesselDetails, but requests no
        /// recalculation afterwards.
        /// </summary>
        private void OnSurveyOriginValidating(object sender, CancelEventArgs e) {
            if (EventsSuspended) {
                return;
            }

            var tbx = sender as TextBox;
            if (tbx == null) {
                return;
            }
            var parsed = Convert.ToSingle(tbx.Text.ParseDistance(DistancePrecision));

            var ea = new VesselValidationEventArgs(ValidationTypeFromControl(tbx), parsed);
            OnVesselValidating(ea);

            if (!ea.Valid) {
                SuspendEvents();
                tbx.Text = ea.OriginalValue.FormatDistance(DistanceFormat);
                ResumeEvents();

                SetError(tbx, string.Empty);
            }
            else {
                SuspendEvents();
                tbx.Text = parsed.FormatDistance(DistanceFormat);
                ResumeEvents();
            }
        }
        #endregion

        /// <summary>
        /// Disabling turns off the survey origin and dimension boxes. Re-enabling turns the
        /// dimensions back on only while the custom-model box is unchecked. The NRP boxes are not
        /// touched.
        /// </summary>
        public void DisableInputFields(bool disabled) {
            _usingGnssLink = disabled;

            surveyOriginX.Enabled = !disabled;
            surveyOriginY.Enabled = !disabled;
            surveyOriginZ.Enabled = !disabled;

            _vesselLength.Enabled = !disabled && !chkUseVesselModel.Checked;
            _vesselDepth.Enabled  = !disabled && !chkUseVesselModel.Checked;
            _vesselWidth.Enabled  = !disabled && !chkUseVesselModel.Checked;
        }
    }
}
