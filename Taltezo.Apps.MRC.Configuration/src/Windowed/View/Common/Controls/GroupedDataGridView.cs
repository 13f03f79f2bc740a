using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls {
    /// <summary>
    /// Defines a data grid view with navigation panel above when required.
    /// </summary>
    public class GroupedDataGridView : StxUserControl {

        private readonly StxDataGridView _dataGrid;

        /// <summary>
        /// Defines a grid view where each column can be associated to a group.
        /// </summary>
        public GroupedDataGridView() {
            // Double-buffered user painting keeps the group headers and the grid from flickering
            // while the control is resized.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Groups = new GroupCollection();
            Groups.GroupAdded += OnGroupAdded;
            Groups.GroupRemoved += OnGroupRemoved;

            _dataGrid = new StxDataGridView {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                BorderStyle = BorderStyle.None,
                ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single,
                ColumnHeadersHeight = 21,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                Dock = DockStyle.Fill,
                Location = new Point(0, 0),
                MultiSelect = false,
                Name = "gridControl",
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                ShowEditingIcon = false,
                ScrollBars = ScrollBars.Vertical,
            };

            Controls.Add(_dataGrid);
        }

        /// <summary>
        /// Gets the groups defined on this grid.
        /// </summary>
        public GroupCollection Groups { get; }

        /// <summary>
        /// Event raised when a cell has been clicked in the grid.
        /// </summary>
        public event DataGridViewCellEventHandler CellClick {
            add { _dataGrid.CellClick += value; }
            remove { _dataGrid.CellClick -= value; }
        }

        /// <summary>
        /// Gets the column collection of the grid.
        /// </summary>
        public DataGridViewColumnCollection Columns {
            get { return _dataGrid.Columns; }
        }

        /// <summary>
        /// Gets the row collection of the grid.
        /// </summary>
        public DataGridViewRowCollection Rows {
            get { return _dataGrid.Rows; }
        }

        /// <summary>
        /// Gets the selected rows of the grid.
        /// </summary>
        public DataGridViewSelectedRowCollection SelectedRows {
            get { return _dataGrid.SelectedRows; }
        }

        /// <summary>
        /// Implicit convertion to data grid.
        /// </summary>
        /// <param name="dataGrid">Data grid</param>
        public static implicit operator StxDataGridView(GroupedDataGridView dataGrid) {
            return dataGrid._dataGrid;
        }

        /// <summary>
        /// Clears the selection;
        /// </summary>
        public void ClearSelection() {
            _dataGrid.ClearSelection();
        }

        private void OnGroupRemoved(object sender, ObjectInstanceEventArgs<Group> e) {
            Controls.Remove(e.Item);
            // Once the last group is gone, ResizeGrid gives the grid the full client area and
            // docking takes over layout again.
            if (Groups.Count == 0) {
                ResizeGrid();
                _dataGrid.Dock = DockStyle.Fill;
            }
        }

        private void OnGroupAdded(object sender, ObjectInstanceEventArgs<Group> e) {
            var c = (Control)e.Item;
            // Headers sit on the top edge, keeping their horizontal position, so columns can be
            // lined up under them.
            c.Location = new Point(c.Left, 0);
            Controls.Add(c);

            // Only the first group switches the grid from docking to manual layout. ResizeGrid is
            // not called again when more groups are added.
            if (Groups.Count == 1) {
                _dataGrid.Dock = DockStyle.None;
                ResizeGrid();
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            ResizeGrid();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                _dataGrid.Dispose();
                Groups.Dispose();
            }
        }

        /// <summary>
        /// The grid is placed below the first group, using that group's Bottom. For example, Bottom
        /// 21 in a 200 pixel high client area puts the grid at y 21 with height 179.
        /// </summary>
        private void ResizeGrid() {
            int groupHeight = 0;
            if (Groups.Count > 0) {
                groupHeight = Groups[0].Bottom;
            }

            _dataGrid.Location = new Point(ClientRectangle.Left, ClientRectangle.Top + groupHeight);
            _dataGrid.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - groupHeight);
        }
    }
}
