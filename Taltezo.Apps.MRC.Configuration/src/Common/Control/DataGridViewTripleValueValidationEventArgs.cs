/*
 * Validation arguments for a triple value that also carry the grid row index, which the cell fills
 * from its RowIndex.
 */
namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    public class DataGridViewTripleValueValidationEventArgs : DataGridViewEditorValidationEventArgs
    {
        public DataGridViewTripleValueValidationEventArgs(DataGridViewTripleValue newValue, int row)
            : base(newValue)
        {
            RowIndex = row;
        }

        public int RowIndex { get; }
    }
}
