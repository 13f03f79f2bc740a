/*
 * Lays a label over this combo box in the parent container whenever no item is selected, showing
 * either the advanced item's text or "Advanced". The label is built when the control gets a
 * parent, follows the combo's size and location, and comes to the front when shown. Clicking it
 * asks for confirmation. On yes, it raises AdvancedSettingClick if anyone subscribed, or otherwise
 * reverts to DefaultIndex and commits that selection. A tooltip on the label shows
 * AdvancedToolTipText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Forms;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls {
    /// <summary>
    /// A combo box with support for advanced setting placed together with standard settings.
    /// </summary>
    public class StxAdvancedComboBox : StxComboBox {

        /// <summary>
        /// Stays null until the control has a parent, so every member that touches the label checks
        /// for null first.
        /// </summary>
        private StxLabel _advancedLabel;
        private StxToolTip _advancedToolTip;
        private object _advancedItem;
        private bool _showAdvancedItem;
        private string _advancedToolTipText = string.Empty;

        public StxAdvancedComboBox() {
            AdvancedItem = null;
            // These only store text at this point; CreateAdvancedToolTip reads the tooltip text
            // when the tooltip is built later.
            AdvancedToolTipText = "Format selected in advanced mode. Click to change";
            MessageBoxText = "Are you sure you want to override this advanced setting?";
            MessageBoxTitle = "Advanced setting";
        }

        #region Properties
        /// <summary>
        /// Gets or sets the default index which is used when the selected advanced value are overridden.
        /// </summary>
        public Int32 DefaultIndex {
            // Used only when no AdvancedSettingClick handler is subscribed, and only if it is
            // below Items.Count; it defaults to 0.
            get;
            set;
        }

        /// <summary>
        /// The text used in the confirmation message box.
        /// </summary>
        public String MessageBoxText {
            // The private getters mean these texts are read only by the label click handler.
            private get;
            set;
        }

        /// <summary>
        /// The title used in the confirmation message box.
        /// </summary>
        public String MessageBoxTitle {
            private get;
            set;
        }
        #endregion Properties

        #region Dependency Properties

        /// <summary>
        /// Gets or sets the advanced item that is not part of the standard list (used to handle read-only values).
        /// </summary>
        public Object AdvancedItem {
            get { return _advancedItem; }
            set {
                // Equals is called on the stored value, so while it is null every assignment goes
                // through; re-assigning an equal non-null item returns early.
                if(_advancedItem != null && _advancedItem.Equals(value)) {
                    return;
                }

                _advancedItem = value;

                // The label text changes here only while ShowAdvancedItemValue is true; a null
                // item falls back to "Advanced".
                if(_advancedLabel != null && ShowAdvancedItemValue) {
                    _advancedLabel.Text = _advancedItem?.ToString() ?? "Advanced";
                }
            }
        }

        /// <summary>
        /// Gets or sets the text shown in the tooltip when hovering over the advanced label.
        /// </summary>
        public String AdvancedToolTipText {
            get { return _advancedToolTipText; }
            set {
                // Ordinal comparison, so a change in letter case alone still updates the tooltip.
                if(String.Equals(_advancedToolTipText, value, StringComparison.Ordinal)) {
                    return;
                }

                _advancedToolTipText = value;

                // Looks up the item by the "AdvancedText" key registered in CreateAdvancedToolTip;
                // before the tooltip exists, only the field is updated.
                var item = _advancedToolTip?.GetToolTipItem("AdvancedText") as StxToolTipTextItem;
                if(item != null) {
                    item.Text = _advancedToolTipText;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShowAdvancedItemValue property that defines if to show advanced value.
        /// </summary>
        public Boolean ShowAdvancedItemValue {
            get { return _showAdvancedItem; }
            set {
                if(value == _showAdvancedItem) {
                    return;
                }

                _showAdvancedItem = value;
                if(_advancedLabel != null) {
                    // For example, with item "Custom", true shows "Custom"; false, or no item,
                    // shows "Advanced".
                    _advancedLabel.Text = value && _advancedItem != null ? _advancedItem.ToString() : "Advanced";
                }
            }
        }
        #endregion

        #region Event Definitions
        /// <summary>
        /// Event which is fired when a the advanced setting has been selected.
        /// </summary>
        public event EventHandler AdvancedSettingClick;
        #endregion

        #region Overrides

        [Browsable(false)]
        public Boolean InAdvancedMode {
            // True only once the label exists and is visible, which follows a negative
            // SelectedIndex.
            get { return (_advancedLabel != null && _advancedLabel.Visible); }
        }

        public override Int32 SelectedIndex {
            get { return base.SelectedIndex; }
            set {
                // Assigning -1 shows the label (advanced mode); any index of 0 or more hides it.
                base.SelectedIndex = value;
                if(_advancedLabel != null) {
                    _advancedLabel.Visible = value < 0;
                }
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            if(_advancedLabel != null) {
                // The label shares the combo's parent, so copying Size and Location makes it cover
                // the combo exactly.
                _advancedLabel.Size = Size;
            }
        }

        protected override void OnLocationChanged(EventArgs e) {
            base.OnLocationChanged(e);

            if(_advancedLabel != null) {
                _advancedLabel.Location = Location;
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);

            if(!disposing) {
                return;
            }
            // The label lives in the parent's Controls but is owned and disposed here.
            _advancedLabel?.Dispose();
            _advancedToolTip?.Dispose();
        }

        protected override void OnParentChanged(EventArgs e) {
            base.OnParentChanged(e);

            // The label is created first because the tooltip is attached to it.
            CreateAdvancedLabel(Parent);
            CreateAdvancedToolTip(Parent, _advancedLabel);
        }

        #endregion

        private void OnAdvancedLabelClick(object sender, EventArgs e) {
            if(StxMessageBox.Show(MessageBoxText, MessageBoxTitle, MessageButtons.YesNo, MessageIcons.Question) != DialogResult.Yes) {
                return;
            }

            // A subscribed handler takes over fully; without one, the combo reverts itself, and
            // setting SelectedIndex also hides the label.
            if(!OnAdvancedSettingClick(EventArgs.Empty)) {
                // For example, DefaultIndex 0 with no items skips the revert and leaves the label
                // shown.
                if(DefaultIndex < Items.Count) {
                    SelectedIndex = DefaultIndex;
                    OnSelectionChangeCommitted(e);
                }
            }
        }

        private void OnAdvancedLabelVisibleChanged(object sender, EventArgs e) {
            // Keeps the label above the combo, which sits in the same parent.
            if(_advancedLabel.Visible) {
                _advancedLabel.BringToFront();
            }
        }

        /// <summary>
        /// Returns whether a handler was invoked, which decides if the default-index fallback runs.
        /// </summary>
        private Boolean OnAdvancedSettingClick(EventArgs e) {
            if(AdvancedSettingClick != null) {
                AdvancedSettingClick(this, e);
                return true;
            }

            return false;
        }

        private void CreateAdvancedLabel(Control parent) {
            if(parent == null) {
                return;
            }

            if(_advancedLabel == null) {
                // The first text comes from AdvancedItem regardless of ShowAdvancedItemValue; the
                // label starts visible only if nothing is selected.
                _advancedLabel = new StxLabel {
                    Text = AdvancedItem?.ToString() ?? "Advanced",
                    TextAlign = ContentAlignment.MiddleCenter,
                    BorderStyle = BorderStyle.Fixed3D,

                    Location = Location,
                    Size = Size,
                    Visible = SelectedIndex < 0
                };

                _advancedLabel.Click += OnAdvancedLabelClick;
                _advancedLabel.VisibleChanged += OnAdvancedLabelVisibleChanged;
            } else {
                // On a later parent change, the existing label is detached from its old parent
                // before being added to the new one.
                _advancedLabel.Parent.Controls.Remove(_advancedLabel);
            }

            parent.Controls.Add(_advancedLabel);
        }

        private void CreateAdvancedToolTip(Control parent, StxLabel label) {
            if(parent == null || label == null) {
                return;
            }

            if(_advancedToolTip == null) {
                _advancedToolTip = new StxToolTip(label);
                // Registers the text item under the key that the AdvancedToolTipText setter looks
                // up.
                var toolTip = new StxToolTipTextItem("AdvancedText", AdvancedToolTipText);
                _advancedToolTip.AddToolTipItem(toolTip);

                _advancedToolTip.SetToolTip(label, 3000, 1000);
                _advancedToolTip.UpdateScale();
            } else {
                // An existing tooltip is only removed from its parent here and not added again.
                _advancedToolTip.Parent?.Controls.Remove(_advancedToolTip);
            }
        }
    }
}
