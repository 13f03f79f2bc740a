/*
 * Keeps a grid of monitoring points and a vessel drawing in step through a dictionary of view
 * objects (_vesselPoint) keyed by id, where each grid row's Tag holds that id. Points arrive from
 * the drawing through OnScreenObjectAdded or from callers through CreateNewMonitoringPoint, and
 * both register the object and add a row. A grid edit passes OnCellValidating, then OnCellEndEdit,
 * then UpdateMonitoringPoint, which lets MonitoringPointValidating listeners veto the move before
 * the drawing is rebuilt and MonitoringPointChanged is raised. Selection is mirrored both ways,
 * with events suspended during programmatic selection so the grid handler does not re-enter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Common.Control;
using Taltezo.Apps.MRC.Configuration.Common.Utility;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Properties;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.Screen;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    public class MonitoringPointView : BaseVesselView, IMonitoringPointView, ISubView
	{
		#region Fields
		/// <summary>
		/// Distances show with three decimals, so 12.3456 displays as 12.346.
		/// </summary>
		private const string DistanceFormat = "0.000";

        /// <summary>
        /// Toolbar button that switches between passive and active images on hover and arms point
        /// placement in the drawing on click.
        /// </summary>
        private ToolStripButton _addBtn;
        private System.ComponentModel.IContainer components;
		private DataGridViewTextBoxColumn _mpNumberColumn;
        private DataGridViewTextBoxColumn _mpNameColumn;
        private DataGridViewLimitedTextBoxColumn _mpPositionXColumn;
        private DataGridViewLimitedTextBoxColumn _mpPositionYColumn;
        private DataGridViewLimitedTextBoxColumn _mpPositionZColumn;
        /// <summary>
        /// Every row's Tag must hold a boxed int id, because FindRowByIdentifier calls Tag.Equals
        /// on each row.
        /// </summary>
        private GroupedDataGridView monitoringPointDataGrid;
        /// <summary>
        /// Placed by PerformResizing so it stays at the bottom of the lower split panel.
        /// </summary>
        private StxLabel lblHelp;
        private OpenFileDialog openImportFileDialog;
        #endregion

		#region Constructors

		public MonitoringPointView(TaltezoProduct p) : base(p) 
		{
			// Must run first because it creates monitoringPointDataGrid, which InitializeDataGrid
			// configures.
			InitializeComponent();
            VesselPointDisplayName = "monitoring point";
            // Passed straight through to vesselShapeView.MaxItems.
            MaxMonitoringPoints    = 2;

            // These run after InitializeComponent and so override the designer's
            // ShowMonitoringPointsVisible = true.
            ShowMonitoringPointsVisible = false;
		    ShowMonitoringPoints = false;

		    InitializeDataGrid();   
        }

	    #endregion
        
        /// <summary>
        /// Only arms the drawing for placement; the point is registered later, when a screen object
        /// is reported as added.
        /// </summary>
        protected override void InitializeEquipmentAdditionButtons()
        {
            _addBtn = new ToolStripButton
                          {
                              DisplayStyle = ToolStripItemDisplayStyle.Image,
                              Image = Resources.mp_passive,
                              ImageScaling = ToolStripItemImageScaling.None,
                              ImageTransparentColor = Color.Magenta,
                              Name = "_addMP",
                              Size = new Size(28, 28),
                              ToolTipText = "Add monitoring point",
                              Text = "_addMP"
                          };
            _addBtn.MouseLeave += OnAddMonitoringPointMouseLeave;
            _addBtn.MouseEnter += OnAddMonitoringPointMouseEnter;
            _addBtn.Click += OnAddMonitoringPointClick;
            vesselShapeView.AddEquipmentAdditionButton(_addBtn);
        }

        private void OnAddMonitoringPointMouseEnter(object sender, EventArgs e)
        {
            _addBtn.Image = StxImages.GetImage(Resources.mp_active);
        }

        private void OnAddMonitoringPointMouseLeave(object sender, EventArgs e)
        {
            _addBtn.Image = StxImages.GetImage(Resources.mp_passive);
        }

        private void OnAddMonitoringPointClick(object sender, EventArgs e)
        { 
            vesselShapeView.ActivateAddMonitoringPoint(MonitoringPointType.MonitoringPoint);
        }

        /// <summary>
        /// The help label is positioned by hand, so it is repositioned after every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformResizing();
        }

        private void PerformResizing()
        {
            // This method ensures that the message is always anchored at the bottom in the view, 
            // and perserves a fixed height.

            // guard against calls before the control is created
            if (lblHelp == null)
            {
                return;
            }

            // Example: a panel client height of 164 and a label height of 15 give a height of 149,
            // so the label's top sits at 149 and its bottom meets the panel edge.
            Rectangle client = splitContainer.Panel2.ClientRectangle;
            
            client.Height -= lblHelp.Height;
            lblHelp.Location = new Point ( client.Left, client.Bottom );
        }

		#region ResizeColumns
		// Percentage defining width of columns
		private void ResizeDataGridColumns(StxDataGridView dataGrid)
		{
            // Column fields are null until InitializeDataGrid creates them, and the scrollbar
            // handler is attached before that happens.
            if (_mpNumberColumn == null)
            {
                return;
            }
			dataGrid.SuspendLayout ();

			const double autoScrollBarWidth = 0;

			var vertScrollWidth = 0 ;
			if ( dataGrid.VerticalScrollBarVisible )
				vertScrollWidth = SystemInformation.VerticalScrollBarWidth;

			// Example: with a client width of 676, the width is 671 without a scrollbar and 654
			// with a 17-pixel scrollbar.
			var width = System.Convert.ToInt32(dataGrid.ClientSize.Width - autoScrollBarWidth) - 5 - vertScrollWidth;

			// The shares for ID, Name, X, Y and Z sum to 1.0. With a width of 671 they give 34,
			// 235, 134, 134 and 134, which also total 671.
			var percentage = new[]
			{
				0.050,
				0.350,
				0.20,
                0.20,
                0.20
			};

            _mpNumberColumn.Width = (int)Math.Round(width * percentage[0]);
			_mpNameColumn.Width = (int)Math.Round(width * percentage[1]);
			_mpPositionXColumn.Width = (int)Math.Round(width * percentage[2]);
            _mpPositionYColumn.Width = (int)Math.Round(width * percentage[3]);
            _mpPositionZColumn.Width = (int)Math.Round(width * percentage[4]);
			dataGrid.ResumeLayout ();
		}

		#endregion

		#region InitializeListView

	    /// <summary>
	    /// Sets up grid behaviour, handlers, columns and the position header group.
	    /// ResizeDataGridColumns needs the columns created here, and ChangeUnits needs the group
	    /// added here.
	    /// </summary>
	    protected void InitializeDataGrid()
		{
            monitoringPointDataGrid.SuspendLayout();

	        var stxDataGridMpView = (StxDataGridView) monitoringPointDataGrid;

            stxDataGridMpView.AllowUserToAddRows = false;
            stxDataGridMpView.AllowUserToDeleteRows = false;
            stxDataGridMpView.AllowUserToResizeColumns = false;
            stxDataGridMpView.AllowUserToResizeRows = false;
            stxDataGridMpView.AutoSize = false;
            stxDataGridMpView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            stxDataGridMpView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            stxDataGridMpView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            stxDataGridMpView.MultiSelect = false;
            stxDataGridMpView.RowHeadersVisible = false;
            stxDataGridMpView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Edits flow through validating (parse check), end-edit (apply to model), and
            // data-error (recovery).
            stxDataGridMpView.CellValidating  += OnCellValidating;
            stxDataGridMpView.CellEndEdit += OnCellEndEdit;
            stxDataGridMpView.DataError += OnDataError;
            stxDataGridMpView.SelectionChanged += OnMonitoringPointSelected;
		    // Showing or hiding the scrollbar changes the usable width, so the columns are resized
		    // again.
		    stxDataGridMpView.VerticalScrollBarVisibleChanged += OnVerticalScrollBarVisibleChanged;

		    // Read-only, because the id is the dictionary key and row Tag and must not be edited.
		    _mpNumberColumn = new DataGridViewTextBoxColumn
		   			 {
		   				 HeaderText = "ID",
		   				 Name = "mpNumberColumn",
		   				 ReadOnly = true,
                         DefaultCellStyle = {FormatProvider = ENFormat.FrameworkCulture}
		   			 };

		    _mpNameColumn = new DataGridViewTextBoxColumn
		   			 {
		   				 HeaderText = "Name",
		   				 MaxInputLength = 40,
		   				 Name = "mpNameColumn",
                         DefaultCellStyle = { FormatProvider = ENFormat.FrameworkCulture }
		   			 };

		    // ValueType float lets OnCellEndEdit cast the cell values directly to float. The
		    // limits here (X ±1000, Y ±200, Z ±100) and the pattern are applied by
		    // DataGridViewLimitedTextBoxColumn to the displayed values.
		    _mpPositionXColumn = new DataGridViewLimitedTextBoxColumn
		   			 {
		   				 HeaderText = "X",
		   				 RegexPattern = @"[-\d\.]",
		   				 Minimum = -1000f,
		   				 Maximum = 1000f,
		   				 Name = "mpPositionXColumn",
		   				 ReadOnly = false,
		   				 SortMode = DataGridViewColumnSortMode.NotSortable,
		   				 ValueType = typeof (float),
                            DefaultCellStyle = { FormatProvider = ENFormat.FrameworkCulture, Format = DistanceFormat, Alignment = DataGridViewContentAlignment.MiddleRight }
		   			 };

		    _mpPositionYColumn = new DataGridViewLimitedTextBoxColumn
		   			 {
		   				 HeaderText = "Y",
		   				 RegexPattern = @"[-\d\.]",
		   				 Minimum = -200f,
		   				 Maximum = 200f,
		   				 Name = "mpPositionYColumn",
		   				 ReadOnly = false,
		   				 SortMode = DataGridViewColumnSortMode.NotSortable,
		   				 ValueType = typeof (float),
                            DefaultCellStyle = { FormatProvider = ENFormat.FrameworkCulture, Format = DistanceFormat, Alignment = DataGridViewContentAlignment.MiddleRight }
		   			 };

		    _mpPositionZColumn = new DataGridViewLimitedTextBoxColumn
		   			 {
		   				 HeaderText = "Z",
		   				 RegexPattern = @"[-\d\.]",
		   				 Minimum = -100f,
		   				 Maximum = 100f,
		   				 Name = "mpPositionZColumn",
		   				 ReadOnly = false,
		   				 SortMode = DataGridViewColumnSortMode.NotSortable,
		   				 ValueType = typeof (float),
                            DefaultCellStyle = { FormatProvider = ENFormat.FrameworkCulture, Format = DistanceFormat, Alignment = DataGridViewContentAlignment.MiddleRight }
		   			 };

			// Column order fixes indexes 0 to 4, and OnDataError's switch uses 2, 3 and 4 for X, Y
			// and Z.
			monitoringPointDataGrid.Columns.AddRange(_mpNumberColumn, _mpNameColumn, _mpPositionXColumn, _mpPositionYColumn, _mpPositionZColumn);

            ResizeDataGridColumns(monitoringPointDataGrid);
		    // This must stay the first group, because ChangeUnits rewrites the heading of
		    // Groups[0].
		    var positionGroup = new Group(monitoringPointDataGrid) {Heading = "Position [" + UnitConversion.UnitDistance + "]"};
            positionGroup.Add(_mpPositionXColumn);
            positionGroup.Add(_mpPositionYColumn);
            positionGroup.Add(_mpPositionZColumn);
            monitoringPointDataGrid.Groups.Add(positionGroup);
            ChangeUnits();
            
            // Ensures no row starts selected.
            monitoringPointDataGrid.ClearSelection();
            monitoringPointDataGrid.ResumeLayout(false);
		}

		#endregion

        #region EventHandlers

		public event EventHandler<ConfigurationItemEventArgs<IMonitoringPointViewObject>> MonitoringPointChanged;
        public event EventHandler<ConfigurationItemEventArgs<IMonitoringPointViewObject>> MonitoringPointAdded;
        public event EventHandler<ItemIdEventArgs> MonitoringPointDeleted;
        public event EventHandler<ItemValidationEventArgs<IMonitoringPointViewObject>> MonitoringPointValidating;
        #endregion

        #region Methods

        /// <summary>
        /// An id not in the dictionary, such as -1, clears the selection.
        /// </summary>
        public int SelectedMonitoringPointId
        {
            set
            {
                if (_vesselPoint.ContainsKey(value))
                {
                    SelectedVesselPoint = (IMonitoringPointViewObject) _vesselPoint[value];
                }
                else
                {
                    SelectedVesselPoint = null;
                }
            }
        }

        public override void ShowView()
        {
            base.ShowView();
            PerformResizing();
        }

        /// <summary>
        /// Registers the point in the dictionary and grid and adds its drawing object. Unlike
        /// OnScreenObjectAdded, it raises no MonitoringPointAdded.
        /// </summary>
        public virtual IMonitoringPointViewObject CreateNewMonitoringPoint(MonitoringPointType type, int id, string name, PointF3D location, SizeF3D size)
        {
			var mp = MonitoringPointViewObjectFactory.Instance.CreateMonitoringPoint(type, id, name, location, size);
            AddMainViewMonitoringPoint(mp);
            var screenMp = MonitoringPointScreenObjectFactory.CreateMonitoringPoint(mp, true);
            vesselShapeView.AddEquipmentObject(screenMp);
            Refresh();
            return mp;
		}

	    /// <summary>
	    /// An unknown id returns silently. Otherwise this validates and applies the change to the
	    /// view object and row, rebuilds the screen object from it, raises MonitoringPointChanged
	    /// (which also recalculates the vessel), then refreshes.
	    /// </summary>
	    public void UpdateMonitoringPoint(int id, string name, PointF3D location, SizeF3D size)
		{
            IConfigurationViewObject v;
            if ( !_vesselPoint.TryGetValue(id, out v) )
            {
                return;
            }
            var mp = v as IMonitoringPointViewObject;

            UpdateMainViewMonitoringPoint(mp, name, location);
            var screenMp = MonitoringPointScreenObjectFactory.CreateMonitoringPoint(mp, true);
            vesselShapeView.UpdateEquipmentObject(screenMp);
            OnMonitoringPointChanged(new ConfigurationItemEventArgs<IMonitoringPointViewObject>(mp));
            Refresh();
		}

	    public void DeleteMonitoringPoint(int id)
	    {
            // Clears the selection first if it points at this entry, so the selection setter never
            // looks up a row being removed.
            if ( _vesselPoint.ContainsKey(id) ) 
	        {
	            if ( SelectedVesselPoint == _vesselPoint[id] )
	            {
	                SelectedVesselPoint = null;
	            }
	            _vesselPoint.Remove(id);
	            // Unlike OnScreenObjectDeleted, this raises no MonitoringPointDeleted.
	            DeleteMonitoringPointFromGrid(id);
	            Refresh();
	        }
	    }

	    private void DeleteMonitoringPointFromGrid(int id)
	    {
	        DataGridViewRow item = FindRowByIdentifier(id);
	        if ( item != null )
	        {
	            monitoringPointDataGrid.Rows.Remove(item);
	            // Stops the grid from leaving a neighbouring row selected after the removal.
	            monitoringPointDataGrid.ClearSelection();
	        }
	    }

	    public override void Clear()
        {
            base.Clear();
            // Runs while the dictionary is still populated. Because -1 is not a key, the selection
            // becomes null and every row is deselected.
            SelectedMonitoringPointId = -1;
            _vesselPoint.Clear();
            monitoringPointDataGrid.Rows.Clear();
        }

        protected override IConfigurationViewObject SelectedVesselPoint
        {
            get { return base.SelectedVesselPoint; }
            // Selecting a row fires SelectionChanged, which would call back into this setter
            // through OnMonitoringPointSelected. Suspending events prevents that loop.
            set
            {
                SuspendEvents();
                base.SelectedVesselPoint = value;
                // Checks the base field after the base setter has run. The row is refreshed from
                // the object before it is selected.
                if (_selectedVesselPoint != null)
                {
                    DataGridViewRow item = FindRowByIdentifier(value.Id);
                    if (item != null)
                    {
                        UpdateListViewItem(item, value);
                        item.Selected = true;
                    }
                }
                else
                {
                    DeselectAllItems();
                }
                ResumeEvents();
            }
        }

        private void AddMainViewMonitoringPoint(IMonitoringPointViewObject monitoringPoint)
        {
            // The Tag is set before any further lookup, because FindRowByIdentifier finds rows
            // through it.
            _vesselPoint.Add(monitoringPoint.Id, monitoringPoint);
			var index = monitoringPointDataGrid.Rows.Add();
			var item = monitoringPointDataGrid.Rows[index];
            item.Tag = monitoringPoint.Id;
            UpdateListViewItem(item, monitoringPoint);
		}

		protected void UpdateListViewItem(IMonitoringPointViewObject monitoringPoint)
		{
            DataGridViewRow item = FindRowByIdentifier(monitoringPoint.Id);

			if(item != null)
				UpdateListViewItem(item, monitoringPoint);
		}

		/// <summary>
		/// Writes model values into the row. Positions are converted from the model unit to the
		/// current display unit and cast to float to match the columns' ValueType.
		/// </summary>
		protected virtual void UpdateListViewItem(DataGridViewRow item, IConfigurationViewObject monitoringPoint)
		{
			item.Cells[_mpNumberColumn.Name].Value = monitoringPoint.Id;
			item.Cells[_mpNameColumn.Name].Value = monitoringPoint.Name;
			item.Cells[_mpPositionXColumn.Name].Value  = Convert.ToSingle(UnitConversion.DistanceToCurrentUnit(monitoringPoint.Location.X));
			item.Cells[_mpPositionYColumn.Name].Value  = Convert.ToSingle(UnitConversion.DistanceToCurrentUnit(monitoringPoint.Location.Y));
			item.Cells[_mpPositionZColumn.Name].Value  = Convert.ToSingle(UnitConversion.DistanceToCurrentUnit(monitoringPoint.Location.Z));
		}

        private void UpdateMainViewMonitoringPoint(IMonitoringPointViewObject monitoringPoint, string name, PointF3D location)
        {
            monitoringPoint.Location = location;
            monitoringPoint.Name = name;
            // ItemChangeType.Position marks this as a move. A listener may set Cancel and supply
            // ValidItem and ErrorMessage.
            var validationArgs = new ItemValidationEventArgs<IMonitoringPointViewObject>(monitoringPoint, ItemChangeType.Position, false);
            OnMonitoringPointValidating(validationArgs);
            if (validationArgs.Cancel)
            {
                // Only the location is rolled back; the new name stays applied.
                monitoringPoint.Location = validationArgs.ValidItem.Location;
                UpdateListViewItem(monitoringPoint);
                vesselShapeView.Refresh();
                StxMessageBox.Show(validationArgs.ErrorMessage, "Cannot move to location", MessageButtons.Ok, MessageIcons.Warning);
            } else
            {
                UpdateListViewItem(monitoringPoint);
            }
		}

        protected override void OnScreenObjectAdded(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            // Screen objects that are not monitoring points are ignored.
            var mp = e.Item.ViewObject as IMonitoringPointViewObject;
            if (mp == null)
            {
                return;
            }
            AddMainViewMonitoringPoint(mp);
            OnMonitoringPointAdded(new ConfigurationItemEventArgs<IMonitoringPointViewObject>(mp));
        }

        protected override void OnScreenObjectDeleted(object sender, ItemIdEventArgs e)
        {
            // Removes the point locally first, then tells listeners.
            DeleteMonitoringPoint(e.Id);
            OnMonitoringPointDeleted(e);
        }

		/// <summary>
		/// Recovers from values the grid cannot store in a cell. ThrowException = false suppresses
		/// the grid's default error handling.
		/// </summary>
		private void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (e.RowIndex >=  monitoringPointDataGrid.Rows.Count)
			{
                StxMessageBox.Show(String.Format("Row {0} is outside bounds", e.RowIndex), "Illegal input",
                                MessageButtons.Ok, MessageIcons.Error);
                return;
            }
            DataGridViewRow item = monitoringPointDataGrid.Rows[e.RowIndex];
            if (_vesselPoint.ContainsKey((int)item.Tag))
            {
                IConfigurationViewObject mp = _vesselPoint[((int)item.Tag)];
                StxMessageBox.Show("The value is not a valid coordinate", "Illegal input", MessageButtons.Ok,
                                   MessageIcons.Warning);
			    e.ThrowException = false;
			    // For a known row, the cell is rewritten from the model, and Cancel = false lets
			    // the edit end.
			    e.Cancel = false;

			    switch (e.ColumnIndex)
			    {
			        case 2:
                        item.Cells[e.ColumnIndex].Value = mp.Location.X;
			            break;
			        case 3:
			            item.Cells[e.ColumnIndex].Value = mp.Location.Y;
			            break;
			        case 4:
                        item.Cells[e.ColumnIndex].Value = mp.Location.Z;
			            break;
			    }
            } else
            {
                StxMessageBox.Show("The value is not a valid coordinate", "Illegal input", MessageButtons.Ok,
                                   MessageIcons.Warning);
                e.ThrowException = false;
                // For a row whose Tag is not in the dictionary, Cancel = true keeps the editor
                // open.
                e.Cancel = true;
            }
		}

        private void OnVerticalScrollBarVisibleChanged(object sender, EventArgs e)
        {
            ResizeDataGridColumns(monitoringPointDataGrid);
        }

        protected void OnMonitoringPointSelected(object sender, EventArgs e)
        {
            // True while SelectedVesselPoint is being set in code, so that selection does not echo
            // back.
            if ( EventsSuspended )
            {
                return;
            }

            DataGridView grid = sender as DataGridView;
            if ( grid != null && grid.SelectedRows.Count > 0 )
            {
                DataGridViewRow item = grid.SelectedRows[0];
                if ( item.Tag != null )
                {
                    var monitoringPointIndex = (int) item.Tag;
                    if ( _vesselPoint.ContainsKey(monitoringPointIndex) )
                    {
                        SelectedMonitoringPointId = monitoringPointIndex;
                        vesselShapeView.ChangeCurrentEquipment(monitoringPointIndex);
                    }
                }
                else
                {
                    // A row without a Tag cannot be mapped to a point, so the selection is
                    // dropped.
                    grid.ClearSelection();
                }
            }
            else
            {
                // With no row selected, both this view and the drawing clear their current item.
                SelectedMonitoringPointId = -1;
                vesselShapeView.ChangeCurrentEquipment(-1);
            }
        }

		/// <summary>
		/// Applies a finished cell edit to the view object. An empty name is reverted with a
		/// warning, and a position edit rebuilds the whole location from all three cells.
		/// </summary>
		protected virtual void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
            if (e.RowIndex >=  monitoringPointDataGrid.Rows.Count)
			{
			    StxMessageBox.Show(String.Format("Row {0} is outside bounds", e.RowIndex), "Illegal input",
			                       MessageButtons.Ok, MessageIcons.Error);
			    return;
			}
            DataGridViewRow item = monitoringPointDataGrid.Rows[e.RowIndex];
            if (!_vesselPoint.ContainsKey((int)item.Tag))
            {
                return;
            }
            IConfigurationViewObject mp = _vesselPoint[(int)item.Tag];

            if ( e.ColumnIndex == _mpNameColumn.Index )
            {
                var newName = item.Cells[e.ColumnIndex].Value as string;

                if (!string.IsNullOrEmpty(newName))
                {
                    mp.Name = newName;
                    UpdateMonitoringPoint(mp.Id, mp.Name, mp.Location, mp.Size);
                }
                else
                {
                    item.Cells[e.ColumnIndex].Value = mp.Name;
                    StxMessageBox.Show("A name must be specified", "Invalid name", MessageButtons.Ok, MessageIcons.Warning);
                }
            }
            else if ( (e.ColumnIndex == _mpPositionXColumn.Index )
                || (e.ColumnIndex == _mpPositionYColumn.Index)
                || (e.ColumnIndex == _mpPositionZColumn.Index ))
            {

                // The casts rely on ValueType float and on OnCellValidating having rejected text
                // that does not parse.
                var positionXField = (float) item.Cells[_mpPositionXColumn.Index].Value;
                var positionYField = (float) item.Cells[_mpPositionYColumn.Index].Value;
				var positionZField = (float)item.Cells[_mpPositionZColumn.Index].Value;
                // Cells hold display-unit values, which are converted back to the model unit
                // before storing.
                var position = new PointF3D(Convert.ToSingle(UnitConversion.DistanceFromCurrentUnit(positionXField)),
                                          Convert.ToSingle(UnitConversion.DistanceFromCurrentUnit(positionYField)),
                                          Convert.ToSingle(UnitConversion.DistanceFromCurrentUnit(positionZField)));
                mp.Location = position;
                UpdateMonitoringPoint(mp.Id,mp.Name, mp.Location, mp.Size);
			}
		}

        /// <summary>
        /// Only the position columns are checked, and only for parsing; the range is not checked
        /// here. Text such as "abc" fails, so Cancel keeps the editor open.
        /// </summary>
        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if ((e.ColumnIndex == _mpPositionXColumn.Index)
                || (e.ColumnIndex == _mpPositionYColumn.Index)
				|| (e.ColumnIndex == _mpPositionZColumn.Index))
            {
                float p;
                e.Cancel = !float.TryParse(Convert.ToString(e.FormattedValue, ENFormat.FrameworkCulture), NumberStyles.Float, ENFormat.FrameworkCulture,
                                           out p);
                return;
            }
            e.Cancel = false;
        }

		private void DeselectAllItems()
		{
            monitoringPointDataGrid.ClearSelection();
		}

		/// <summary>
		/// Linear scan that returns the first row whose Tag equals the id, or null. Equals on the
		/// boxed int compares values, not references.
		/// </summary>
		protected DataGridViewRow FindRowByIdentifier(int identifier)
		{
			DataGridViewRow found = null;
			int index = 0;

            while (found == null && index < monitoringPointDataGrid.Rows.Count)
			{
				DataGridViewRow row = monitoringPointDataGrid.Rows[index++];
			    if (row.Tag.Equals(identifier))
			    {
			        found = row;
			    }
			}
			return found;
		}

        /// <summary>
        /// Only the unit in the heading changes; existing cell values are not reconverted here. The
        /// count check covers calls made before InitializeDataGrid adds the group.
        /// </summary>
        protected override void ChangeUnits()
        {
            if (monitoringPointDataGrid.Groups.Count > 0)
                monitoringPointDataGrid.Groups[0].Heading = "Position [" + UnitConversion.UnitDistance + "]";
        }

        /// <summary>
        /// Changed, Added and Deleted each notify listeners and then recalculate the vessel on
        /// screen; Validating does not.
        /// </summary>
        protected virtual void OnMonitoringPointChanged(ConfigurationItemEventArgs<IMonitoringPointViewObject> e)
        {
            MonitoringPointChanged?.Invoke(this, e);
            RecalculateVesselOnScreen();
        }

        protected virtual void OnMonitoringPointValidating(ItemValidationEventArgs<IMonitoringPointViewObject> e)
        {
            MonitoringPointValidating?.Invoke(this, e);
        }

        protected virtual void OnMonitoringPointAdded(ConfigurationItemEventArgs<IMonitoringPointViewObject> e)
        {
            MonitoringPointAdded?.Invoke(this, e);
            RecalculateVesselOnScreen();
        }

        protected virtual void OnMonitoringPointDeleted(ItemIdEventArgs e)
        {
            MonitoringPointDeleted?.Invoke(this, e);
            RecalculateVesselOnScreen();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes vesselShapeView.MaxItems, so it holds no state of its own.
        /// </summary>
        public int MaxMonitoringPoints {
            get { return vesselShapeView.MaxItems; } 
            set
            {
                vesselShapeView.MaxItems = value;
            } 
        }

        public bool IsStatisticsDisabled { get; set; }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.monitoringPointDataGrid = new GroupedDataGridView();
            this.lblHelp = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.openImportFileDialog = new OpenFileDialog();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();

            // 
            // vesselShapeView
            // 
            this.vesselShapeView.ShowToolBar = true;
            this.vesselShapeView.Size = new Size(718, 340);
            // 
            // splitContainer
            // 
            this.splitContainer.FixedPanel = FixedPanel.Panel2;
            this.splitContainer.Panel2.Controls.Add(this.monitoringPointDataGrid);
            this.splitContainer.Panel2.Controls.Add(this.lblHelp);
            this.splitContainer.Size = new Size(718, 489);
            this.splitContainer.SplitterDistance = 325;
		    // 
		    // monitoringPointDataGrid
		    // 
            this.monitoringPointDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.monitoringPointDataGrid.BackColor = Color.FromArgb(239, 239, 239);
            this.monitoringPointDataGrid.Name = "monitoringPointDataGrid";
            this.monitoringPointDataGrid.Size = new Size(676, 140);
            this.monitoringPointDataGrid.TabIndex = 1;
            // 
            // lblHelp
            // 
            this.lblHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblHelp.AutoSize = true;
            this.lblHelp.BackColor = Color.FromArgb(239, 239, 239);
            this.lblHelp.FontColour = StxColourTypes.Black;
            this.lblHelp.FontType = StxFontTypes.Normal;
            this.lblHelp.ForeColor = Color.Black;
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new Size(258, 15);
            this.lblHelp.TabIndex = 25;
            this.lblHelp.Text = "Monitoring points are entered relative to Origin";
            this.lblHelp.TextAlign = ContentAlignment.MiddleCenter;
            this.openImportFileDialog.Filter = "CSV files|*.csv|All files|*.*";
            this.openImportFileDialog.RestoreDirectory = true;
            this.openImportFileDialog.Title = "Open import file";
		    // 
		    // MonitoringPointView
		    // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MonitoringPointView";
            this.ShowEquipmentVisible = true;
            this.ShowMonitoringPointsVisible = true;
            this.ShowSensorsVisible = true;
            this.Size = new Size(718, 489);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
