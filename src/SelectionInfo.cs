namespace ClearTerminal
{
    /// <summary>
    /// A selected range of the terminal. Rows are physical ring-buffer indices with start placed
    /// before end; end columns are inclusive.
    /// </summary>
    public class SelectionInfo
    {
        public enum LineSelectedStatus { None, PartialBoth, PartialStart, PartialEnd, Full };

        public int startRow;
        public int startCol;
        public int endRow;
        public int endCol;

        public SelectionInfo(int startRow, int startCol, int endRow, int endCol)
        {
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
        }
    }
}
