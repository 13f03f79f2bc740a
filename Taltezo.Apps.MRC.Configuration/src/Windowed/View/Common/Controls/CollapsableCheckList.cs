/*
 * Shows a selection of keys as text in a read-only text box, and lets the user change it from a
 * checked list box that pops up in a borderless floating form above the control.
 * SelectionDataSource fills the list box and a parallel key list, so list index i maps to key i.
 * Checking an item runs OnSelectionItemCheck, which updates a sorted index-to-key map, rebuilds
 * the text through StringConverter and raises AddedToSelection or RemovedFromSelection. The
 * Selection setter rebuilds the checks from keys with events suspended, and makes the control
 * read-only with a tooltip when a key is not in the data source.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Taltezo.Apps.MRC.Configuration.Properties;
    using Taltezo.UI.WinForms.Controls;
    using Taltezo.UI.WinForms.Forms;
    using SolteTor.Ui.Drawing;
    /// <summary>
    /// A custom control for displaying a check list.
    /// </summary>
    public partial class CollapsableCheckList : StxUserControl
    {
        /// <summary>
        /// Delegate for getting a user specified string from any type of object.
        /// </summary>
        /// <param name="candidate">Object to translate</param>
        /// <returns>String decsription of the object</returns>
        public delegate string ObjectToString(object candidate);

        /// <summary>
        /// The checked list box is never added to this control's Controls; it only appears inside
        /// the floating form while expanded, and its item positions are the integer keys used
        /// throughout.
        /// </summary>
        readonly StxCheckedListBox _selection = new StxCheckedListBox();
        StxToolTip toolTip;
        StxToolTipLabelItem toolTipLabelItem;
        
        /// <summary>
        /// The popup currently shown, or null; a new one is created on each expand and disposed on
        /// collapse.
        /// </summary>
        FloatingForm _floatingForm;
        /// <summary>
        /// Maps list-box index to data-source key for each checked item; because it is sorted by
        /// index, the text lists items in list order, e.g. checking index 3 and then index 1 shows
        /// item 1 first.
        /// </summary>
        readonly SortedList<int, object> _checkedSelection;
        /// <summary>
        /// Keys in the same order as the list-box items, so position i here holds the key of list
        /// item i.
        /// </summary>
        readonly List<object> _selectionDataSource;

        /// <summary>
        /// Nesting depth of SuspendEvents calls; the selection events fire only while it is zero.
        /// </summary>
        int _disableEventCounter;
        /// <summary>
        /// Records whether the button has opened the popup, so the next click closes it instead.
        /// </summary>
        bool _isExpanded;
        bool _isMultiLine;
        bool _isReadOnly;

        public CollapsableCheckList()
        {
            InitializeComponent();

            // CheckOnClick toggles an item with a single click; the Leave handler collapses the
            // popup when focus moves off the list.
            this._selection.AutoSize = true;
            this._selection.CheckOnClick = true;
            this._selection.Leave += this.OnSelectionLeave;
            this._selection.ItemCheck += this.OnSelectionItemCheck;
            this.cmdShowSelection.BackgroundImage = Resources.down;
            this.txtSelection.ForeColor = StxColours.Value;
            this.txtSelection.BackColor = StxColours.WindowBackground;

            this._selectionDataSource = new List<object>();
            this._checkedSelection = new SortedList<int, object>();

            // Removed again in Dispose, so the type-level event does not keep this control alive.
            StxColours.SystemColoursChanged += this.OnSystemColoursChanged;
        }

        /// <summary>
        /// Both are raised from OnSelectionItemCheck with the list index as Key, and are held back
        /// while events are suspended.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> AddedToSelection;
        public event EventHandler<SelectionChangedEventArgs> RemovedFromSelection;

        /// <summary>
        /// Gets or sets the string translation of an object. 
        /// </summary>
        public ObjectToString StringConverter
        {
            // Write-only from outside; UpdateTextBox and the Selection setter call it for every
            // shown key, so it must be set before items are checked or Selection is assigned.
            private get;
            set;
        }

        /// <summary>
        /// Gets or sets the current selection. If the selection consists of some invalid values
        /// the entire control is set to read-only mode and showing the invalid selection.
        /// </summary>
        public ICollection<object> Selection
        {
            get
            {
                // Returns a copy in list-index order, so callers cannot change the internal map
                // through it.
                return new List<object>(this._checkedSelection.Values);
            }
            set
            {
                // Suspended because the SetItemCheckState calls below raise ItemCheck, which
                // updates the map and text but must not raise AddedToSelection or
                // RemovedFromSelection for a programmatic load.
                this.SuspendEvents();

                bool isInvalid = false;
                object firstInvalidValue = null;
                var selectedString = new StringBuilder();

                // Unchecks every item first; with events suspended this raises no
                // RemovedFromSelection.
                this.Clear();

                foreach (object item in value)
                {
                    // Text is built for every key, found or not, so an invalid selection can still
                    // be shown in full.
                    string itemText = this.StringConverter(item);
                    if (selectedString.Length > 0)
                    {
                        selectedString.Append(" ");
                    }

                    selectedString.Append(itemText);

                    // Contains and IndexOf use object equality to match keys; when several keys
                    // are missing, the variable ends up holding the last one.
                    if (!this._selectionDataSource.Contains(item))
                    {
                        isInvalid = true;
                        firstInvalidValue = item;
                    }
                    else
                    {   // check the item if it's in the current data source.
                        int index = this._selectionDataSource.IndexOf(item);
                        // Raises OnSelectionItemCheck, which adds the key to the map and refreshes
                        // the text.
                        this._selection.SetItemCheckState(index, CheckState.Checked);
                    }
                }

                if (isInvalid)
                {
                    // An unknown key makes the control read-only and disables the list; the
                    // previous tooltip is disposed before a new one naming the key is attached, so
                    // only one exists.
                    this.SelectionHasInvalidValue = true;
                    this.ReadOnly = true;
                    this._selection.Enabled = false;
                    // Overwrites the text built by the item-check handler, which only covers the
                    // keys that were found.
                    this.txtSelection.Text = selectedString.ToString();
                    this.toolTip?.Dispose();
                    this.toolTip = new StxToolTip(this.txtSelection);
                    this.toolTipLabelItem = new StxToolTipLabelItem("ToolTip", FormatLabel, string.Empty, string.Empty, 1d);
                    this.toolTip.AddToolTipItem(this.toolTipLabelItem);
                    this.toolTipLabelItem.LabelText = string.Format("Value {0} is not valid.", firstInvalidValue);
                    this.toolTip.SetToolTip(0, 1000);
                    this.toolTip.UpdateScale();
                }
                else
                {
                    // A fully valid selection clears the read-only state and removes any tooltip
                    // left from an earlier invalid one.
                    this.SelectionHasInvalidValue = false;
                    this.ReadOnly = false;
                    this._selection.Enabled = true;
                    this.toolTip?.Dispose();
                    this.toolTip = null;
                }
                this._selection.Refresh();

                // Lowers the counter by one only, so a caller that had already suspended events
                // still has them suspended.
                this.ResumeEvents();
            }
        }

        /// <summary>
        /// Sets the data source of the control. The key can be any type and will be kept internal.
        /// Any object can be stored as keys to any text.
        /// </summary>
        public IDictionary<object, string> SelectionDataSource
        {
            set
            {
                // Replacing the data source drops all checks, since the old indexes would point at
                // different keys.
                this._selectionDataSource.Clear();
                this._checkedSelection.Clear();
                this._selection.Items.Clear();

                int height = 0;
                foreach (var item in value)
                {
                    // Add returns the position the item ended up at; inserting the key at that
                    // same position keeps the key list aligned with the items even when an item is
                    // not appended at the end.
                    int index = this._selection.Items.Add(item.Value);
                    if (index < this._selectionDataSource.Count)
                    {
                        this._selectionDataSource.Insert(index, item.Key);
                    }
                    else
                    {
                        this._selectionDataSource.Add(item.Key);
                    }

                    // Height is the sum of the row heights, e.g. three rows of 16 pixels give 48;
                    // an empty source falls back to 20.
                    height += this._selection.GetItemHeight(index);
                }

                this._selection.Height = height > 0 ? height : 20;
            }
        }

        /// <summary>
        /// Gets whether the last updated selection had any invalid values.
        /// </summary>
        public bool SelectionHasInvalidValue { get; private set; }

        /// <summary>
        /// Gets or sets the text box to show selection on multiple lines
        /// </summary>
        [Description("Gets or sets the text box to show selection on multiple lines")]
        [DefaultValue(false)]
        public bool MultiLine
        {
            get { return this._isMultiLine; }
            set
            {
                // Only a real change is applied; the text is rebuilt because single-line and
                // multi-line modes format the selection differently.
                if (value != this._isMultiLine)
                {
                    this._isMultiLine = value;
                    this.txtSelection.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
                    this.UpdateTextBox();
                }
            }
        }

        /// <summary>
        /// Gets or sets the text box to read only
        /// </summary>
        [Description("Gets or sets the text box to read only")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return this._isReadOnly; }
            set
            {
                // Guarding on a change keeps the width adjustments balanced: the text box grows by
                // the button width when the button is hidden and shrinks by the same amount when
                // it returns, e.g. 485 plus 17 gives the full 502.
                if (value != this._isReadOnly)
                {
                    this._isReadOnly = value;
                    this.cmdShowSelection.Visible = !value;
                    if (value)
                    {
                        this.txtSelection.Width += this.cmdShowSelection.Width;
                    }
                    else
                    {
                        this.txtSelection.Width -= this.cmdShowSelection.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Gets any value from the selection using an index.
        /// </summary>
        /// <param name="key">Valid key</param>
        /// <returns>Value connected to the key</returns>
        public object SelectionItemWithKey(int key)
        {
            // The key is a list-box index; an unchecked or out-of-range index gives null.
            return this._checkedSelection.ContainsKey(key) ? this._checkedSelection[key] : null;
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void Clear()
        {
            // The map is cleared before unchecking, so the item-check handler finds nothing to
            // remove; it still rebuilds the text and raises RemovedFromSelection for each checked
            // item unless events are suspended.
            this.txtSelection.Text = string.Empty;
            this._checkedSelection.Clear();
            UncheckListBox(this._selection);
        }

        /// <summary>
        /// Translates a specific data source to a general IDictionary type since .NET 2.0 does not support co-variance.
        /// </summary>
        /// <typeparam name="T">Type to translate from</typeparam>
        /// <param name="dataSource">Data source to translate</param>
        /// <returns>Translated data source</returns>
        public static IDictionary<object, string> TranslateDataSource<T>(IDictionary<T, string> dataSource)
        {
            // Pre-sized to the source count; each key is stored as object and keeps its text.
            IDictionary<object, string> translatedDataSource = new Dictionary<object, string>(dataSource.Count);
            foreach (var item in dataSource)
            {
                translatedDataSource.Add(item.Key, item.Value);
            }

            return translatedDataSource;
        }

        /// <summary>
        /// Translates a ICollection to another ICollection since .NET 2.0 does not support co-variance.
        /// </summary>
        /// <typeparam name="T">Type to translate to</typeparam>
        /// <param name="candidate">Collection to translate</param>
        /// <returns>Translated collection</returns>
        public static ICollection<object> TranslateTo<T>(ICollection<T> candidate)
        {
            if (candidate != null)
            {
                // A null collection yields an empty list rather than null.
                ICollection<object> translatedSelection = new List<object>(candidate.Count);
                foreach (T item in candidate)
                {
                    translatedSelection.Add(item);
                }

                return translatedSelection;
            }
            
            return new List<object>();
        }

        /// <summary>
        /// Translates a ICollection to another ICollection since .NET 2.0 does not support co-variance.
        /// </summary>
        /// <typeparam name="T">Type to translate from</typeparam>
        /// <param name="candidate">Collection to translate</param>
        /// <returns>Translated collection</returns>
        public static ICollection<T> TranslateFrom<T>(ICollection<object> candidate)
        {
            if (candidate != null)
            {
                ICollection<T> translatedSelection = new List<T>(candidate.Count);
                foreach (object item in candidate)
                {
                    // The cast throws InvalidCastException when an element is not a T.
                    translatedSelection.Add((T)item);
                }

                return translatedSelection;
            }

            return new List<T>(0);
        }

        private static void UncheckListBox(CheckedListBox listBox)
        {
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                // Only checked items are changed, so unchecked items raise no ItemCheck.
                if (listBox.GetItemCheckState(i) == CheckState.Checked)
                {
                    listBox.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }

        /// <summary>
        /// Performs the <see cref="E:VisibleChanged"/> event.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the control also closes and disposes any open popup.
            if (!this.Visible)
            {
                this.HideFloatingForm();
            }
        }

        /// <summary>
        /// Text source for the tooltip label; null becomes an empty string.
        /// </summary>
        private static string FormatLabel(object value)
        {
            return value != null ? value.ToString() : string.Empty;
        }

        private void ShowFloatingForm(Point location, Control control)
        {
            // At most one popup exists at a time; a request while one is open does nothing.
            if (this._floatingForm != null)
            {
                return;
            }

            // The parent form becomes the owner, which the popup uses to follow the parent when it
            // moves.
            this._floatingForm = new FloatingForm(this.ParentForm);
            this._floatingForm.Show(location, control);
        }

        private void HideFloatingForm()
        {
            if (this._floatingForm != null)
            {
                this._floatingForm.Hide();
                this._floatingForm.Dispose();
                this._floatingForm = null;
            }
        }

        private void OnShowSelectionClick(object sender, EventArgs e)
        {
            if (!this._isExpanded)
            {
                // width is the text width and height is all rows in listbox 
                this._selection.Size = new Size(this.txtSelection.Width, this._selection.Height);
                // The text box sits at the control's origin, so this is its top-left corner on
                // screen; the popup's lower-left corner is pinned there, making the list open
                // upward above the control.
                Point lowerLeft = this.PointToScreen(this.txtSelection.Location);
                this.ShowFloatingForm(lowerLeft, this._selection);
                this._isExpanded = true;
            }
            else
            {
                this.HideFloatingForm();
                this._isExpanded = false;
            }
        }

        private void OnSelectionMouseHover(object sender, EventArgs e)
        {
            // A tooltip exists only after an invalid selection, so hovering over a valid selection
            // does nothing.
            if (this.toolTip != null)
            {
                this.toolTip.ManualShowToolTip();
            }
        }

        private void OnSelectionMouseLeave(object sender, EventArgs e)
        {
            if (this.toolTip != null)
            {
                this.toolTip.ManualHideToolTip();
            }
        }

        private void OnSelectionItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the list box stores the new state, so e.NewValue, not the
            // list's current state, decides whether to add or remove.
            if (e.NewValue == CheckState.Checked)
            {
                this._checkedSelection.Add(e.Index, this._selectionDataSource[e.Index]);
            }
            else
            {
                this._checkedSelection.Remove(e.Index);
            }

            // The map and text are updated before the events are raised, so handlers that read
            // Selection see the new state.
            this.UpdateTextBox();

            if (e.NewValue == CheckState.Checked)
            {
                this.OnAddedToSelection(new SelectionChangedEventArgs(e.Index));
            }
            else
            {
                this.OnRemovedFromSelection(new SelectionChangedEventArgs(e.Index));
            }
        }

        private void UpdateTextBox()
        {
            if (this.MultiLine)
            {
                // One line per checked item, in index order.
                string[] items = new string[this._checkedSelection.Values.Count];
                int idx = 0;
                foreach (var item in this._checkedSelection)
                {
                    items[idx++] = this.StringConverter(item.Value);
                }

                this.txtSelection.Lines = items;
            }
            else
            {
                // Single-line mode joins the converted texts with single spaces, e.g. "A B C".
                var selectedString = new StringBuilder();
                foreach (var item in this._checkedSelection)
                {
                    if (selectedString.Length > 0)
                    {
                        selectedString.Append(" ");
                    }

                    selectedString.Append(this.StringConverter(item.Value));
                }

                this.txtSelection.Text = selectedString.ToString();
            }
        }

        private void OnShowSelectionLeave(object sender, EventArgs e)
        {
            // Focus leaving the button collapses the popup and resets the toggle, so the next
            // click opens it again.
            this.HideFloatingForm();
            this._isExpanded = false;
        }

        private void OnSelectionLeave(object sender, EventArgs e)
        {
            this.HideFloatingForm();
            this._isExpanded = false;
        }

        private void OnAddedToSelection(SelectionChangedEventArgs e)
        {
            // No call while events are suspended or when nobody has subscribed.
            if (!this.EventsSuspended && this.AddedToSelection != null)
            {
                this.AddedToSelection(this, e);
            }
        }

        private void OnRemovedFromSelection(SelectionChangedEventArgs e)
        {
            if (this.EventsSuspended || this.RemovedFromSelection == null)
            {
                return;
            }

            this.RemovedFromSelection(this, e);
        }

        private bool EventsSuspended
        {
            get
            {
                return this._disableEventCounter > 0;
            }
        }

        /// <summary>
        /// Supspends all events related to updating the <see cref="Selection"/> property.
        /// This is especially useful when performing updates from outside using the property. 
        /// </summary>
        public void SuspendEvents()
        {
            // Calls nest; each needs a matching ResumeEvents.
            this._disableEventCounter++;
        }

        /// <summary>
        /// Resumes all events related to updating the <see cref="Selection"/> property. It will
        /// only resume when all <see cref="SuspendEvents"/> calls are balanced with a <see cref="ResumeEvents"/>.
        /// </summary>
        public void ResumeEvents()
        {
            // The counter never drops below zero, so an extra ResumeEvents has no effect.
            if (this._disableEventCounter > 0)
            {
                this._disableEventCounter--;
            }
        }

        private void OnSystemColoursChanged(object sender, EventArgs e)
        {
            // Only the text colour follows the palette change; the background keeps the value set
            // in the constructor.
            this.txtSelection.ForeColor = StxColours.Value;
        }

        /// <summary>
        /// Borderless owned window that hosts the shared list box and keeps its lower-left corner
        /// pinned to a screen point.
        /// </summary>
        private class FloatingForm : Form
        {
            /// <summary>
            /// _location is the pinned lower-left point in screen coordinates; _parentLocation is
            /// the owner position last seen, used to measure how far the owner moved.
            /// </summary>
            private Point _location;
            private Point _parentLocation;

            public FloatingForm(Form ownerForm)
            {
                this.BackColor = StxColours.WindowBackground;
                this.ControlBox = false;
                this.FormBorderStyle = FormBorderStyle.None;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Owner = ownerForm;
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.Manual;

                // Subscribing to the owner's moves requires a non-null owner; the handler is
                // removed in Dispose.
                this._parentLocation = this.Owner.Location;
                this.Owner.LocationChanged += this.OnParentLocationChanged;
            }

            private void OnParentLocationChanged(object sender, EventArgs e)
            {
                if (this.Owner != null)
                {
                    // Shifts the anchor by the owner's movement, e.g. an owner moving from
                    // (100,100) to (130,90) moves the anchor by (30,-10); the top edge then goes
                    // one form height above the anchor.
                    Point difference = new Point(this.Owner.Left - this._parentLocation.X, this.Owner.Top - this._parentLocation.Y);
                    this._parentLocation = this.Owner.Location;
                    this._location = new Point(this._location.X + difference.X, this._location.Y + difference.Y);

                    this.Location = new Point(this._location.X, this._location.Y - this.Height);
                }
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                // Size changes keep the bottom edge pinned, so the form grows or shrinks upward.
                this.Location = new Point(this._location.X, this._location.Y - this.Height);
            }

            /// <summary>
            /// Shows the form on a lower left location.
            /// </summary>
            /// <param name="lowerLeftLocation">Location of lower left corner of the form</param>
            /// <param name="childControl">Child control to place on the form</param>
            public void Show(Point lowerLeftLocation, Control childControl)
            {
                if (!this.Visible)
                {
                    // A visible form ignores repeat calls; the child is moved to the form's origin
                    // and added before the form is shown.
                    this._location = lowerLeftLocation;
                    childControl.Location = new Point(0, 0);
                    this.Controls.Add(childControl);
                    this.Location = new Point(lowerLeftLocation.X, lowerLeftLocation.Y - this.Height);
                    base.Show(this.Owner);
                    // Sizing after Show raises OnResize, which moves the form so its bottom edge
                    // sits on the anchor.
                    this.Size = childControl.Size;
                    this.BringToFront();
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (this.Owner != null)
                {
                    this.Owner.LocationChanged -= this.OnParentLocationChanged;
                }

                // Removing the child first keeps the form's disposal from disposing the list box,
                // which the check list reuses for the next popup.
                this.Controls.Clear();
                base.Dispose(disposing);
            }

            protected override void OnLostFocus(EventArgs e)
            {
                base.OnLostFocus(e);
                // Only hides; the check list still holds the instance and disposes it in
                // HideFloatingForm.
                this.Hide();
            }
        }
    }
}
