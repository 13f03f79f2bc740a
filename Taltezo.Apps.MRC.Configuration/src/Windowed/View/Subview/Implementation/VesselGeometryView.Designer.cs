using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation {
    partial class VesselGeometryView {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.openImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.vesselTypePanel = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.chkUseVesselModel = new Taltezo.UI.WinForms.Controls.StxCheckBox();
            this.shapeSelector = new Taltezo.UI.WinForms.Controls.StxComboBox();
            this.btnImageBrowse = new Taltezo.UI.WinForms.Controls.StxButton();
            this._vesselDepth = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this._vesselWidth = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this._vesselLength = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.stxLabel4 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel3 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.depthUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.beamUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.loaUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel2 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.nrpPanel = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.stxLabel6 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.nrpZ = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.nrpY = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.nrpX = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.stxLabel7 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel8 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.nrpZUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.nrpYUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.nrpXUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblOriginToRefPoint = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.surveyOriginPanel = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.surveyOriginZ = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.surveyOriginY = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.surveyOriginX = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.surveyOriginZUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.surveyOriginYUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.surveyOriginXUnitLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel1 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel5 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel9 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.vesselDimensionPanel = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.vesselTypePanel.SuspendLayout();
            this.nrpPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.surveyOriginPanel.SuspendLayout();
            this.vesselDimensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Panel2.Controls.Add(this.vesselDimensionPanel);
            this.splitContainer.Panel2.Controls.Add(this.surveyOriginPanel);
            this.splitContainer.Panel2.Controls.Add(this.nrpPanel);
            this.splitContainer.Panel2.Controls.Add(this.vesselTypePanel);
            this.splitContainer.Size = new System.Drawing.Size(718, 490);
            this.splitContainer.SplitterDistance = 302;
            // 
            // openImageDialog
            // 
            this.openImageDialog.Filter = "Old vessel images (*.stx;*.svi;*.txt)|*.stx;*.svi;*.txt|Vessel bitmap and model images (*.sbi;*.svm)|*.sbi;*.svm";
            this.openImageDialog.RestoreDirectory = true;
            // 
            // vesselTypePanel
            // 
            this.vesselTypePanel.Controls.Add(this.chkUseVesselModel);
            this.vesselTypePanel.Controls.Add(this.shapeSelector);
            this.vesselTypePanel.Controls.Add(this.btnImageBrowse);
            this.vesselTypePanel.FontType = StxFontTypes.Normal;
            this.vesselTypePanel.Location = new System.Drawing.Point(3, 8);
            this.vesselTypePanel.Name = "vesselTypePanel";
            this.vesselTypePanel.Size = new System.Drawing.Size(624, 50);
            this.vesselTypePanel.TabIndex = 0;
            this.vesselTypePanel.TabStop = false;
            this.vesselTypePanel.Text = "Shape type";
            // 
            // chkUseVesselModel
            // 
            this.chkUseVesselModel.AutoSize = true;
            this.chkUseVesselModel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkUseVesselModel.FontType = StxFontTypes.Normal;
            this.chkUseVesselModel.Location = new System.Drawing.Point(389, 21);
            this.chkUseVesselModel.Name = "chkUseVesselModel";
            this.chkUseVesselModel.Size = new System.Drawing.Size(131, 15);
            this.chkUseVesselModel.TabIndex = 1;
            this.chkUseVesselModel.Text = "Use vessel drawing";
            this.chkUseVesselModel.UseVisualStyleBackColor = true;
            this.chkUseVesselModel.CheckedChanged += new System.EventHandler(this.OnChkUseVesselModelCheckedChanged);
            // 
            // shapeSelector
            // 
            this.shapeSelector.BackColor = System.Drawing.Color.White;
            this.shapeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shapeSelector.Font = new System.Drawing.Font("Arial", 9F);
            this.shapeSelector.ForeColor = System.Drawing.Color.Black;
            this.shapeSelector.FormattingEnabled = true;
            this.shapeSelector.Location = new System.Drawing.Point(13, 17);
            this.shapeSelector.Name = "shapeSelector";
            this.shapeSelector.Size = new System.Drawing.Size(153, 23);
            this.shapeSelector.TabIndex = 0;
            this.shapeSelector.SelectedIndexChanged += new System.EventHandler(this.OnShapeSelectedIndexChanged);
            // 
            // btnImageBrowse
            // 
            this.btnImageBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnImageBrowse.Enabled = false;
            this.btnImageBrowse.FontColour = StxColourTypes.Text;
            this.btnImageBrowse.FontType = StxFontTypes.Normal;
            this.btnImageBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnImageBrowse.Location = new System.Drawing.Point(526, 16);
            this.btnImageBrowse.Name = "btnImageBrowse";
            this.btnImageBrowse.Pushed = false;
            this.btnImageBrowse.Size = new System.Drawing.Size(92, 23);
            this.btnImageBrowse.TabIndex = 2;
            this.btnImageBrowse.Text = "Browse...";
            this.btnImageBrowse.ToggleButton = false;
            this.btnImageBrowse.UseVisualStyleBackColor = true;
            this.btnImageBrowse.Click += new System.EventHandler(this.OnBtnImageBrowseClick);
            // 
            // _vesselDepth
            // 
            this._vesselDepth.BackColor = System.Drawing.Color.White;
            this._vesselDepth.BackgroundColour = StxColourTypes.TextBoxBackground;
            this._vesselDepth.EnterAsTab = true;
            this._vesselDepth.Font = new System.Drawing.Font("Arial", 9F);
            this._vesselDepth.FontType = StxFontTypes.Normal;
            this._vesselDepth.ForeColor = System.Drawing.Color.Black;
            this._vesselDepth.Location = new System.Drawing.Point(93, 71);
            this._vesselDepth.MaxLength = 20;
            this._vesselDepth.Name = "_vesselDepth";
            this._vesselDepth.RegexPattern = "^[\\.\\d]$";
            this._vesselDepth.Size = new System.Drawing.Size(72, 21);
            this._vesselDepth.TabIndex = 2;
            this._vesselDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._vesselDepth.TextChanged += new System.EventHandler(this.OnVesselDetailsChanged);
            this._vesselDepth.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVesselDetails);
            // 
            // _vesselWidth
            // 
            this._vesselWidth.BackColor = System.Drawing.Color.White;
            this._vesselWidth.BackgroundColour = StxColourTypes.TextBoxBackground;
            this._vesselWidth.EnterAsTab = true;
            this._vesselWidth.Font = new System.Drawing.Font("Arial", 9F);
            this._vesselWidth.FontType = StxFontTypes.Normal;
            this._vesselWidth.ForeColor = System.Drawing.Color.Black;
            this._vesselWidth.Location = new System.Drawing.Point(93, 44);
            this._vesselWidth.MaxLength = 20;
            this._vesselWidth.Name = "_vesselWidth";
            this._vesselWidth.RegexPattern = "^[\\.\\d]$";
            this._vesselWidth.Size = new System.Drawing.Size(72, 21);
            this._vesselWidth.TabIndex = 1;
            this._vesselWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._vesselWidth.TextChanged += new System.EventHandler(this.OnVesselDetailsChanged);
            this._vesselWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVesselDetails);
            // 
            // _vesselLength
            // 
            this._vesselLength.BackColor = System.Drawing.Color.White;
            this._vesselLength.BackgroundColour = StxColourTypes.TextBoxBackground;
            this._vesselLength.EnterAsTab = true;
            this._vesselLength.Font = new System.Drawing.Font("Arial", 9F);
            this._vesselLength.FontType = StxFontTypes.Normal;
            this._vesselLength.ForeColor = System.Drawing.Color.Black;
            this._vesselLength.Location = new System.Drawing.Point(93, 17);
            this._vesselLength.MaxLength = 20;
            this._vesselLength.Name = "_vesselLength";
            this._vesselLength.RegexPattern = "^[\\.\\d]$";
            this._vesselLength.Size = new System.Drawing.Size(72, 21);
            this._vesselLength.TabIndex = 0;
            this._vesselLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._vesselLength.TextChanged += new System.EventHandler(this.OnVesselDetailsChanged);
            this._vesselLength.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVesselDetails);
            // 
            // stxLabel4
            // 
            this.stxLabel4.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel4.FontColour = StxColourTypes.Text;
            this.stxLabel4.FontType = StxFontTypes.Normal;
            this.stxLabel4.ForeColor = System.Drawing.Color.Black;
            this.stxLabel4.Location = new System.Drawing.Point(10, 69);
            this.stxLabel4.Name = "stxLabel4";
            this.stxLabel4.Size = new System.Drawing.Size(84, 23);
            this.stxLabel4.TabIndex = 0;
            this.stxLabel4.Text = "Overall height";
            this.stxLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel3
            // 
            this.stxLabel3.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel3.FontColour = StxColourTypes.Text;
            this.stxLabel3.FontType = StxFontTypes.Normal;
            this.stxLabel3.ForeColor = System.Drawing.Color.Black;
            this.stxLabel3.Location = new System.Drawing.Point(10, 42);
            this.stxLabel3.Name = "stxLabel3";
            this.stxLabel3.Size = new System.Drawing.Size(84, 23);
            this.stxLabel3.TabIndex = 0;
            this.stxLabel3.Text = "Overall width";
            this.stxLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // depthUnitLabel
            // 
            this.depthUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.depthUnitLabel.FontColour = StxColourTypes.UnitText;
            this.depthUnitLabel.FontType = StxFontTypes.Normal;
            this.depthUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.depthUnitLabel.Location = new System.Drawing.Point(170, 70);
            this.depthUnitLabel.Name = "depthUnitLabel";
            this.depthUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.depthUnitLabel.TabIndex = 0;
            this.depthUnitLabel.Text = "m";
            this.depthUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // beamUnitLabel
            // 
            this.beamUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.beamUnitLabel.FontColour = StxColourTypes.UnitText;
            this.beamUnitLabel.FontType = StxFontTypes.Normal;
            this.beamUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.beamUnitLabel.Location = new System.Drawing.Point(170, 43);
            this.beamUnitLabel.Name = "beamUnitLabel";
            this.beamUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.beamUnitLabel.TabIndex = 0;
            this.beamUnitLabel.Text = "m";
            this.beamUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // loaUnitLabel
            // 
            this.loaUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.loaUnitLabel.FontColour = StxColourTypes.UnitText;
            this.loaUnitLabel.FontType = StxFontTypes.Normal;
            this.loaUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.loaUnitLabel.Location = new System.Drawing.Point(170, 18);
            this.loaUnitLabel.Name = "loaUnitLabel";
            this.loaUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.loaUnitLabel.TabIndex = 0;
            this.loaUnitLabel.Text = "m";
            this.loaUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel2
            // 
            this.stxLabel2.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel2.FontColour = StxColourTypes.Text;
            this.stxLabel2.FontType = StxFontTypes.Normal;
            this.stxLabel2.ForeColor = System.Drawing.Color.Black;
            this.stxLabel2.Location = new System.Drawing.Point(11, 17);
            this.stxLabel2.Name = "stxLabel2";
            this.stxLabel2.Size = new System.Drawing.Size(83, 23);
            this.stxLabel2.TabIndex = 0;
            this.stxLabel2.Text = "Overall length";
            this.stxLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nrpPanel
            // 
            this.nrpPanel.Controls.Add(this.stxLabel6);
            this.nrpPanel.Controls.Add(this.nrpZ);
            this.nrpPanel.Controls.Add(this.nrpY);
            this.nrpPanel.Controls.Add(this.nrpX);
            this.nrpPanel.Controls.Add(this.stxLabel7);
            this.nrpPanel.Controls.Add(this.stxLabel8);
            this.nrpPanel.Controls.Add(this.nrpZUnitLabel);
            this.nrpPanel.Controls.Add(this.nrpYUnitLabel);
            this.nrpPanel.Controls.Add(this.nrpXUnitLabel);
            this.nrpPanel.Controls.Add(this.lblOriginToRefPoint);
            this.nrpPanel.FontType = StxFontTypes.Normal;
            this.nrpPanel.Location = new System.Drawing.Point(423, 64);
            this.nrpPanel.Name = "nrpPanel";
            this.nrpPanel.Size = new System.Drawing.Size(204, 105);
            this.nrpPanel.TabIndex = 3;
            this.nrpPanel.TabStop = false;
            this.nrpPanel.Text = "Navigation reference point (NRP)";
            // 
            // stxLabel6
            // 
            this.stxLabel6.AutoSize = true;
            this.stxLabel6.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel6.FontColour = StxColourTypes.Text;
            this.stxLabel6.FontType = StxFontTypes.Normal;
            this.stxLabel6.ForeColor = System.Drawing.Color.Black;
            this.stxLabel6.Location = new System.Drawing.Point(90, 73);
            this.stxLabel6.Name = "stxLabel6";
            this.stxLabel6.Size = new System.Drawing.Size(14, 15);
            this.stxLabel6.TabIndex = 2;
            this.stxLabel6.Text = "Z";
            this.stxLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nrpZ
            // 
            this.nrpZ.BackColor = System.Drawing.Color.White;
            this.nrpZ.BackgroundColour = StxColourTypes.TextBoxBackground;
            this.nrpZ.EnterAsTab = true;
            this.nrpZ.Font = new System.Drawing.Font("Arial", 9F);
            this.nrpZ.FontType = StxFontTypes.Normal;
            this.nrpZ.ForeColor = System.Drawing.Color.Black;
            this.nrpZ.Location = new System.Drawing.Point(110, 70);
            this.nrpZ.MaxLength = 20;
            this.nrpZ.Name = "nrpZ";
            this.nrpZ.RegexPattern = "^[-\\.\\d]$";
            this.nrpZ.Size = new System.Drawing.Size(55, 21);
            this.nrpZ.TabIndex = 12;
            this.nrpZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrpZ.TextChanged += new System.EventHandler(this.OnVesselDetailsChanged);
            this.nrpZ.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVesselDetails);
            // 
            // nrpY
            // 
            this.nrpY.BackColor = System.Drawing.Color.White;
            this.nrpY.BackgroundColour = StxColourTypes.TextBoxBackground;
            this.nrpY.EnterAsTab = true;
            this.nrpY.Font = new System.Drawing.Font("Arial", 9F);
            this.nrpY.FontType = StxFontTypes.Normal;
            this.nrpY.ForeColor = System.Drawing.Color.Black;
            this.nrpY.Location = new System.Drawing.Point(110, 43);
            this.nrpY.MaxLength = 20;
            this.nrpY.Name = "nrpY";
            this.nrpY.RegexPattern = "^[-\\.\\d]$";
            this.nrpY.Size = new System.Drawing.Size(55, 21);
            this.nrpY.TabIndex = 11;
            this.nrpY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrpY.TextChanged += new System.EventHandler(this.OnVesselDetailsChanged);
            this.nrpY.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVesselDetails);
            // 
            // nrpX
            // 
            this.nrpX.BackColor = System.Drawing.Color.White;
            this.nrpX.BackgroundColour = StxColourTypes.TextBoxBackground;
            this.nrpX.EnterAsTab = true;
            this.nrpX.Font = new System.Drawing.Font("Arial", 9F);
            this.nrpX.FontType = StxFontTypes.Normal;
            this.nrpX.ForeColor = System.Drawing.Color.Black;
            this.nrpX.Location = new System.Drawing.Point(110, 18);
            this.nrpX.MaxLength = 20;
            this.nrpX.Name = "nrpX";
            this.nrpX.RegexPattern = "^[-\\.\\d]$";
            this.nrpX.Size = new System.Drawing.Size(55, 21);
            this.nrpX.TabIndex = 10;
            this.nrpX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrpX.TextChanged += new System.EventHandler(this.OnVesselDetailsChanged);
            this.nrpX.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVesselDetails);
            // 
            // stxLabel7
            // 
            this.stxLabel7.AutoSize = true;
            this.stxLabel7.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel7.FontColour = StxColourTypes.Text;
            this.stxLabel7.FontType = StxFontTypes.Normal;
            this.stxLabel7.ForeColor = System.Drawing.Color.Black;
            this.stxLabel7.Location = new System.Drawing.Point(91, 46);
            this.stxLabel7.Name = "stxLabel7";
            this.stxLabel7.Size = new System.Drawing.Size(14, 15);
            this.stxLabel7.TabIndex = 1;
            this.stxLabel7.Text = "Y";
            this.stxLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // stxLabel8
            // 
            this.stxLabel8.AutoSize = true;
            this.stxLabel8.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel8.FontColour = StxColourTypes.Text;
            this.stxLabel8.FontType = StxFontTypes.Normal;
            this.stxLabel8.ForeColor = System.Drawing.Color.Black;
            this.stxLabel8.Location = new System.Drawing.Point(90, 21);
            this.stxLabel8.Name = "stxLabel8";
            this.stxLabel8.Size = new System.Drawing.Size(14, 15);
            this.stxLabel8.TabIndex = 0;
            this.stxLabel8.Text = "X";
            this.stxLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nrpZUnitLabel
            // 
            this.nrpZUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.nrpZUnitLabel.FontColour = StxColourTypes.UnitText;
            this.nrpZUnitLabel.FontType = StxFontTypes.Normal;
            this.nrpZUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.nrpZUnitLabel.Location = new System.Drawing.Point(169, 69);
            this.nrpZUnitLabel.Name = "nrpZUnitLabel";
            this.nrpZUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.nrpZUnitLabel.TabIndex = 0;
            this.nrpZUnitLabel.Text = "m";
            this.nrpZUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nrpYUnitLabel
            // 
            this.nrpYUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.nrpYUnitLabel.FontColour = StxColourTypes.UnitText;
            this.nrpYUnitLabel.FontType = StxFontTypes.Normal;
            this.nrpYUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.nrpYUnitLabel.Location = new System.Drawing.Point(169, 42);
            this.nrpYUnitLabel.Name = "nrpYUnitLabel";
            this.nrpYUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.nrpYUnitLabel.TabIndex = 0;
            this.nrpYUnitLabel.Text = "m";
            this.nrpYUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nrpXUnitLabel
            // 
            this.nrpXUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.nrpXUnitLabel.FontColour = StxColourTypes.UnitText;
            this.nrpXUnitLabel.FontType = StxFontTypes.Normal;
            this.nrpXUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.nrpXUnitLabel.Location = new System.Drawing.Point(169, 19);
            this.nrpXUnitLabel.Name = "nrpXUnitLabel";
            this.nrpXUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.nrpXUnitLabel.TabIndex = 0;
            this.nrpXUnitLabel.Text = "m";
            this.nrpXUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOriginToRefPoint
            // 
            this.lblOriginToRefPoint.AutoSize = true;
            this.lblOriginToRefPoint.BackColor = System.Drawing.Color.Transparent;
            this.lblOriginToRefPoint.FontColour = StxColourTypes.Text;
            this.lblOriginToRefPoint.FontType = StxFontTypes.Normal;
            this.lblOriginToRefPoint.ForeColor = System.Drawing.Color.Black;
            this.lblOriginToRefPoint.Location = new System.Drawing.Point(6, 21);
            this.lblOriginToRefPoint.Name = "lblOriginToRefPoint";
            this.lblOriginToRefPoint.Size = new System.Drawing.Size(82, 15);
            this.lblOriginToRefPoint.TabIndex = 0;
            this.lblOriginToRefPoint.Text = "Origin to NRP";
            this.lblOriginToRefPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // surveyOriginPanel
            // 
            this.surveyOriginPanel.Controls.Add(this.surveyOriginZ);
            this.surveyOriginPanel.Controls.Add(this.surveyOriginY);
            this.surveyOriginPanel.Controls.Add(this.surveyOriginX);
            this.surveyOriginPanel.Controls.Add(this.surveyOriginZUnitLabel);
            this.surveyOriginPanel.Controls.Add(this.surveyOriginYUnitLabel);
            this.surveyOriginPanel.Controls.Add(this.surveyOriginXUnitLabel);
            this.surveyOriginPanel.Controls.Add(this.stxLabel1);
            this.surveyOriginPanel.Controls.Add(this.stxLabel5);
            this.surveyOriginPanel.Controls.Add(this.stxLabel9);
            this.surveyOriginPanel.FontType = StxFontTypes.Normal;
            this.surveyOriginPanel.Location = new System.Drawing.Point(213, 64);
            this.surveyOriginPanel.Name = "surveyOriginPanel";
            this.surveyOriginPanel.Size = new System.Drawing.Size(204, 105);
            this.surveyOriginPanel.TabIndex = 13;
            this.surveyOriginPanel.TabStop = false;
            this.surveyOriginPanel.Text = "Survey origin";
            // 
            // surveyOriginZ
            // 
            this.surveyOriginZ.BackColor = System.Drawing.Color.White;
            this.surveyOriginZ.BackgroundColour = StxColourTypes.TextBoxBackground;
            this.surveyOriginZ.EnterAsTab = true;
            this.surveyOriginZ.Font = new System.Drawing.Font("Arial", 9F);
            this.surveyOriginZ.FontType = StxFontTypes.Normal;
            this.surveyOriginZ.ForeColor = System.Drawing.Color.Black;
            this.surveyOriginZ.Location = new System.Drawing.Point(84, 71);
            this.surveyOriginZ.MaxLength = 20;
            this.surveyOriginZ.Name = "surveyOriginZ";
            this.surveyOriginZ.RegexPattern = "^[-\\.\\d]$";
            this.surveyOriginZ.Size = new System.Drawing.Size(55, 21);
            this.surveyOriginZ.TabIndex = 2;
            this.surveyOriginZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.surveyOriginZ.TextChanged += new System.EventHandler(this.OnSurveyOriginChanged);
            this.surveyOriginZ.Validating += new System.ComponentModel.CancelEventHandler(this.OnSurveyOriginValidating);
            // 
            // surveyOriginY
            // 
            this.surveyOriginY.BackColor = System.Drawing.Color.White;
            this.surveyOriginY.BackgroundColour = StxColourTypes.TextBoxBackground;
            this.surveyOriginY.EnterAsTab = true;
            this.surveyOriginY.Font = new System.Drawing.Font("Arial", 9F);
            this.surveyOriginY.FontType = StxFontTypes.Normal;
            this.surveyOriginY.ForeColor = System.Drawing.Color.Black;
            this.surveyOriginY.Location = new System.Drawing.Point(84, 45);
            this.surveyOriginY.MaxLength = 20;
            this.surveyOriginY.Name = "surveyOriginY";
            this.surveyOriginY.RegexPattern = "^[-\\.\\d]$";
            this.surveyOriginY.Size = new System.Drawing.Size(55, 21);
            this.surveyOriginY.TabIndex = 1;
            this.surveyOriginY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.surveyOriginY.TextChanged += new System.EventHandler(this.OnSurveyOriginChanged);
            this.surveyOriginY.Validating += new System.ComponentModel.CancelEventHandler(this.OnSurveyOriginValidating);
            // 
            // surveyOriginX
            // 
            this.surveyOriginX.BackColor = System.Drawing.Color.White;
            this.surveyOriginX.BackgroundColour = StxColourTypes.TextBoxBackground;
            this.surveyOriginX.EnterAsTab = true;
            this.surveyOriginX.Font = new System.Drawing.Font("Arial", 9F);
            this.surveyOriginX.FontType = StxFontTypes.Normal;
            this.surveyOriginX.ForeColor = System.Drawing.Color.Black;
            this.surveyOriginX.Location = new System.Drawing.Point(84, 18);
            this.surveyOriginX.MaxLength = 20;
            this.surveyOriginX.Name = "surveyOriginX";
            this.surveyOriginX.RegexPattern = "^[-\\.\\d]$";
            this.surveyOriginX.Size = new System.Drawing.Size(55, 21);
            this.surveyOriginX.TabIndex = 0;
            this.surveyOriginX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.surveyOriginX.TextChanged += new System.EventHandler(this.OnSurveyOriginChanged);
            this.surveyOriginX.Validating += new System.ComponentModel.CancelEventHandler(this.OnSurveyOriginValidating);
            // 
            // surveyOriginZUnitLabel
            // 
            this.surveyOriginZUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.surveyOriginZUnitLabel.FontColour = StxColourTypes.UnitText;
            this.surveyOriginZUnitLabel.FontType = StxFontTypes.Normal;
            this.surveyOriginZUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.surveyOriginZUnitLabel.Location = new System.Drawing.Point(143, 70);
            this.surveyOriginZUnitLabel.Name = "surveyOriginZUnitLabel";
            this.surveyOriginZUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.surveyOriginZUnitLabel.TabIndex = 0;
            this.surveyOriginZUnitLabel.Text = "m";
            this.surveyOriginZUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // surveyOriginYUnitLabel
            // 
            this.surveyOriginYUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.surveyOriginYUnitLabel.FontColour = StxColourTypes.UnitText;
            this.surveyOriginYUnitLabel.FontType = StxFontTypes.Normal;
            this.surveyOriginYUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.surveyOriginYUnitLabel.Location = new System.Drawing.Point(143, 44);
            this.surveyOriginYUnitLabel.Name = "surveyOriginYUnitLabel";
            this.surveyOriginYUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.surveyOriginYUnitLabel.TabIndex = 0;
            this.surveyOriginYUnitLabel.Text = "m";
            this.surveyOriginYUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // surveyOriginXUnitLabel
            // 
            this.surveyOriginXUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.surveyOriginXUnitLabel.FontColour = StxColourTypes.UnitText;
            this.surveyOriginXUnitLabel.FontType = StxFontTypes.Normal;
            this.surveyOriginXUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.surveyOriginXUnitLabel.Location = new System.Drawing.Point(143, 19);
            this.surveyOriginXUnitLabel.Name = "surveyOriginXUnitLabel";
            this.surveyOriginXUnitLabel.Size = new System.Drawing.Size(12, 23);
            this.surveyOriginXUnitLabel.TabIndex = 0;
            this.surveyOriginXUnitLabel.Text = "m";
            this.surveyOriginXUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel1
            // 
            this.stxLabel1.AutoSize = true;
            this.stxLabel1.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel1.FontColour = StxColourTypes.Text;
            this.stxLabel1.FontType = StxFontTypes.Normal;
            this.stxLabel1.ForeColor = System.Drawing.Color.Black;
            this.stxLabel1.Location = new System.Drawing.Point(17, 74);
            this.stxLabel1.Name = "stxLabel1";
            this.stxLabel1.Size = new System.Drawing.Size(62, 15);
            this.stxLabel1.TabIndex = 8;
            this.stxLabel1.Text = "From keel";
            this.stxLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel5
            // 
            this.stxLabel5.AutoSize = true;
            this.stxLabel5.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel5.FontColour = StxColourTypes.Text;
            this.stxLabel5.FontType = StxFontTypes.Normal;
            this.stxLabel5.ForeColor = System.Drawing.Color.Black;
            this.stxLabel5.Location = new System.Drawing.Point(18, 47);
            this.stxLabel5.Name = "stxLabel5";
            this.stxLabel5.Size = new System.Drawing.Size(55, 15);
            this.stxLabel5.TabIndex = 0;
            this.stxLabel5.Text = "From CL";
            this.stxLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel9
            // 
            this.stxLabel9.AutoSize = true;
            this.stxLabel9.BackColor = System.Drawing.Color.Transparent;
            this.stxLabel9.FontColour = StxColourTypes.Text;
            this.stxLabel9.FontType = StxFontTypes.Normal;
            this.stxLabel9.ForeColor = System.Drawing.Color.Black;
            this.stxLabel9.Location = new System.Drawing.Point(17, 21);
            this.stxLabel9.Name = "stxLabel9";
            this.stxLabel9.Size = new System.Drawing.Size(67, 15);
            this.stxLabel9.TabIndex = 0;
            this.stxLabel9.Text = "From stern";
            this.stxLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vesselDimensionPanel
            // 
            this.vesselDimensionPanel.Controls.Add(this._vesselDepth);
            this.vesselDimensionPanel.Controls.Add(this._vesselWidth);
            this.vesselDimensionPanel.Controls.Add(this._vesselLength);
            this.vesselDimensionPanel.Controls.Add(this.stxLabel2);
            this.vesselDimensionPanel.Controls.Add(this.loaUnitLabel);
            this.vesselDimensionPanel.Controls.Add(this.beamUnitLabel);
            this.vesselDimensionPanel.Controls.Add(this.depthUnitLabel);
            this.vesselDimensionPanel.Controls.Add(this.stxLabel3);
            this.vesselDimensionPanel.Controls.Add(this.stxLabel4);
            this.vesselDimensionPanel.FontType = StxFontTypes.Normal;
            this.vesselDimensionPanel.Location = new System.Drawing.Point(3, 64);
            this.vesselDimensionPanel.Name = "vesselDimensionPanel";
            this.vesselDimensionPanel.Size = new System.Drawing.Size(204, 105);
            this.vesselDimensionPanel.TabIndex = 14;
            this.vesselDimensionPanel.TabStop = false;
            this.vesselDimensionPanel.Text = "Shape dimension";
            // 
            // VesselGeometryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VesselGeometryView";
            this.ShowEquipmentVisible = true;
            this.ShowMonitoringPointsVisible = true;
            this.ShowSensorsVisible = true;
            this.Size = new System.Drawing.Size(675, 490);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.vesselTypePanel.ResumeLayout(false);
            this.vesselTypePanel.PerformLayout();
            this.nrpPanel.ResumeLayout(false);
            this.nrpPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.surveyOriginPanel.ResumeLayout(false);
            this.surveyOriginPanel.PerformLayout();
            this.vesselDimensionPanel.ResumeLayout(false);
            this.vesselDimensionPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openImageDialog;
        private Taltezo.UI.WinForms.Controls.StxGroupBox vesselTypePanel;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox _vesselDepth;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox _vesselWidth;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox _vesselLength;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel4;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel3;
        private Taltezo.UI.WinForms.Controls.StxLabel depthUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel beamUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel loaUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel2;
        private Taltezo.UI.WinForms.Controls.StxButton btnImageBrowse;
        private Taltezo.UI.WinForms.Controls.StxGroupBox nrpPanel;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel6;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox nrpZ;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox nrpY;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox nrpX;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel7;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel8;
        private Taltezo.UI.WinForms.Controls.StxLabel nrpZUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel nrpYUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel nrpXUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel lblOriginToRefPoint;
        private Taltezo.UI.WinForms.Controls.StxComboBox shapeSelector;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Taltezo.UI.WinForms.Controls.StxGroupBox surveyOriginPanel;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel1;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox surveyOriginZ;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox surveyOriginY;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox surveyOriginX;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel5;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel9;
        private Taltezo.UI.WinForms.Controls.StxLabel surveyOriginZUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel surveyOriginYUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxLabel surveyOriginXUnitLabel;
        private Taltezo.UI.WinForms.Controls.StxGroupBox vesselDimensionPanel;
        private Taltezo.UI.WinForms.Controls.StxCheckBox chkUseVesselModel;
    }
}
