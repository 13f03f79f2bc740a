using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls {
    /// <summary>
    /// A heading drawn above a set of adjacent columns of a grouped grid.
    /// </summary>
    public class Group : StxLabel {

        private readonly GroupedDataGridView _grid;
        private readonly List<DataGridViewColumn> _columns = new List<DataGridViewColumn>();

        public Group(GroupedDataGridView grid) {
            _grid = grid;
            TextAlign = ContentAlignment.MiddleCenter;
            BorderStyle = BorderStyle.FixedSingle;
            Height = 21;
        }

        public string Heading {
            get { return Text; }
            set { Text = value; }
        }

        public void Add(DataGridViewColumn column) {
            _columns.Add(column);
            // Left is the total width of visible grid columns displayed before the group's first
            // column. For example, visible columns of width 60 and 80 before it give Left = 140.
            var first = _columns.Min(c => c.DisplayIndex);
            Left = _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.DisplayIndex < first).Sum(c => c.Width);
            // Hidden member columns add no width. The heading lines up only when member columns
            // are adjacent.
            Width = _columns.Where(c => c.Visible).Sum(c => c.Width);
        }
    }
}
