/*
 * Reads a TerminalControl's fields and one of its methods into plain integer fields in the
 * constructor, and formats them as one labelled line of text.
 */
namespace ClearTerminal
{
    /// <summary>
    /// A snapshot of the terminal's internal buffer counters and cursor, taken when constructed.
    /// </summary>
    public class TerminalControlDebugData
    {
        public int numLines;
        public int lineOrigin;
        public int lastLineIndex;
        public int maxBufferLines;
        public int cursorPhyX;
        public int cursorPhysY;
        public int physRowOfBottomOfVirtualScreen;

        public TerminalControlDebugData(TerminalControl term)
        {
            numLines = term.numLines;
            lineOrigin = term.lineOrigin;
            lastLineIndex = term.lastLineIndex;
            maxBufferLines = term.maxBufferLines;
            cursorPhyX = term.cursorPhyX;
            cursorPhysY = term.cursorPhysY;
            // Unlike the fields above, this value comes from a method call, and it is stored once,
            // so later changes to the terminal never alter it.
            physRowOfBottomOfVirtualScreen = term.physRowOfBottomOfVirtualScreen();
        }

        public override string ToString()
        {
            // The labels follow the field order, with both cursor values in one parenthesised
            // pair.
            return string.Format("lines {0}, origin {1}, last {2}, max {3}, cursor ({4}, {5}), bottom {6}",
                numLines, lineOrigin, lastLineIndex, maxBufferLines, cursorPhyX, cursorPhysY, physRowOfBottomOfVirtualScreen);
        }
    }
}
