/*
 * Provides a grid column of DataGridViewTripleCell cells. Its IndicateReadOnly, Precision, Mininum
 * and Maximum are kept on the column, written to the cell template so new cells inherit them, and
 * pushed into each existing row's cell when a grid is attached. Validation flows from a cell to
 * the template it was cloned from, then to this column's Validating event. The column marks
 * IsValidated true when it has subscribers and false otherwise.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    public class DataGridViewTripleColumn : DataGridViewColumn
    {
        private bool _indicateReadOnly;
        
        private DataGridViewTripleValue _minimum;
        
        private DataGridViewTripleValue _maximum;

        /// <summary>
        /// The default constructor uses a fresh triple cell as the template.
        /// </summary>
        public DataGridViewTripleColumn()
            : this(new DataGridViewTripleCell())
        {
        }

        public DataGridViewTripleColumn(DataGridViewTripleCell cellTemplate)
            : base(cellTemplate)
        {
            // Cloned cells forward validation to the template through the handler that Clone adds.
            // Listening to the template therefore gathers validation from every cell made from it.
            cellTemplate.Validating += OnValidating;
        }

        public bool IndicateReadOnly
        {
            get
            {
                return _indicateReadOnly;
            }
            set
            {
                // Unlike the other settings, this one is pushed to the template and cells only
                // when the value actually changes.
                if (_indicateReadOnly != value)
                {
                    _indicateReadOnly = value;

                    TripleCellTemplate.IndicateReadOnly = value;
                    if (DataGridView != null)
                    {
                        DataGridViewRowCollection rows = DataGridView.Rows;
                        int rowCount = rows.Count;
                        for (int index = 0; index < rowCount; index++)
                        {
                            // SharedRow returns a row without unsharing it, so one cell object may
                            // stand for several rows and a single assignment covers them all.
                            // Cells of other types in this column are skipped.
                            DataGridViewTripleCell tripleCell = rows.SharedRow(index).Cells[Index] as DataGridViewTripleCell;
                            if (tripleCell != null)
                            {
                                tripleCell.IndicateReadOnly = value;
                            }
                        }
                    }
                }
            }
        }

        private int _precision = 2;

        public int Precision
        {
            get
            {
                return _precision;
            }
            set
            {
                // Precision is stored and pushed every time, even if unchanged; with no grid
                // attached only the template is updated.
                _precision = value;
                TripleCellTemplate.Precision = value;
                if (DataGridView != null)
                {
                    DataGridViewRowCollection rows = DataGridView.Rows;
                    int rowCount = rows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewTripleCell tripleCell = rows.SharedRow(rowIndex).Cells[Index] as DataGridViewTripleCell;
                        if (tripleCell != null)
                        {
                            tripleCell.Precision = value;
                        }
                    }
                }
            }
        }

        public DataGridViewTripleValue Mininum
        {
            get
            {
                return _minimum;
            }
            set
            {
                // The same limit object is shared by the column, the template and every cell.
                _minimum = value;
                TripleCellTemplate.Mininum = value;
                if (DataGridView != null)
                {
                    DataGridViewRowCollection rows = DataGridView.Rows;
                    int rowCount = rows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewTripleCell tripleCell = rows.SharedRow(rowIndex).Cells[Index] as DataGridViewTripleCell;
                        if (tripleCell != null)
                        {
                            tripleCell.Mininum = value;
                        }
                    }
                }
            }
        }

        public DataGridViewTripleValue Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                _maximum = value;
                TripleCellTemplate.Maximum = value;
                if (DataGridView != null)
                {
                    DataGridViewRowCollection rows = DataGridView.Rows;
                    int rowCount = rows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewTripleCell tripleCell = rows.SharedRow(rowIndex).Cells[Index] as DataGridViewTripleCell;
                        if (tripleCell != null)
                        {
                            tripleCell.Maximum = value;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // Null passes this check; any cell that is not a DataGridViewTripleCell or derived
                // from it throws.
                if( value!=null && !typeof(DataGridViewTripleCell).IsAssignableFrom(value.GetType()) )
                {
                    throw new InvalidCastException("Value provided for CellTemplate must be of type DataGridViewDirectedValueElements.DataGridViewDirectedValueCell or derive from it.");
                }
                base.CellTemplate = value;

                // Hooks the new template so validation from cells cloned from it reaches this
                // column.
                TripleCellTemplate.Validating += OnValidating;
            }
        }

        /// <summary>
        /// Evaluates to null when the base template is not a triple cell; the setter only lets that
        /// happen for null.
        /// </summary>
        protected DataGridViewTripleCell TripleCellTemplate => CellTemplate as DataGridViewTripleCell;

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder(64);
            stringBuilder.Append("DataGridViewDividedColumn { Name=");
            stringBuilder.Append(Name);
            stringBuilder.Append(", Index=");
            stringBuilder.Append(Index.ToString(ENFormat.FrameworkCulture));
            stringBuilder.Append(" }");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// The setters copy the settings into the base clone, where only the template is reached
        /// because the clone has no grid yet. The template is then replaced by a clone of this
        /// column's template, which carries the same settings. The clone's validation is also
        /// relayed to this column's subscribers.
        /// </summary>
        public override object Clone()
        {
            DataGridViewTripleColumn clone = base.Clone() as DataGridViewTripleColumn;
            
            if (clone == null)
            {
                throw new InvalidOperationException("Failed to clone base");
            }

            clone.IndicateReadOnly = IndicateReadOnly;
            clone.Precision = Precision;
            clone.Mininum = Mininum;
            clone.Maximum = Maximum;
            clone.Validating += OnValidating;
            clone.CellTemplate = CellTemplate.Clone() as DataGridViewTripleCell;
            return clone;
        }

        public event EventHandler<DataGridViewTripleValueValidationEventArgs> Validating;

        /// <summary>
        /// IsValidated tells the cell whether any column-level handler saw the value; it stays
        /// false when no one has subscribed.
        /// </summary>
        private void OnValidating(object sender, DataGridViewTripleValueValidationEventArgs e)
        {
            if (Validating != null)
            {
                Validating(sender, e);
                e.IsValidated = true;
            }
            else
            {
                e.IsValidated = false;
            }
        }
    }
}
