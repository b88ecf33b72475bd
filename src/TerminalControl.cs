/*
 * Renders a text terminal inside a scrollable WinForms control. Incoming bytes go into a ring of
 * per-line cell arrays that holds up to maxBufferLines rows, and each cell carries a palette style
 * index. Write splits input into printable runs and control bytes. Runs go through WriteRaw, which
 * overwrites cells at the cursor and wraps with CursorCRLF. Control bytes move the cursor, and
 * CursorLF appends lines, dropping the oldest when the ring is full. Physical ring indices are
 * turned into screen rows by subtracting lineOrigin. OnPaint, selection, search and invalidation
 * all share that mapping, so lineOrigin, lastLineIndex, numLines and cursorPhysY must change
 * together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.ComponentModel;

namespace ClearTerminal
{
    /// <summary>
    /// Terminal surface. Rows live in buff as a circular buffer, and the scroll range covers every
    /// stored line, not just the visible screen.
    /// </summary>
    public class TerminalControl : System.Windows.Forms.ScrollableControl
    {
        /// <summary>
        /// Raised with the new flag whenever AutoScrollOnNewData is assigned, including by the
        /// control itself when the user scrolls to or away from the bottom.
        /// </summary>
        public delegate void AutoScrollChangedDelegate(bool enabled);
        /// <summary>
        /// Raised by CheckTimestamp before the first printable data that follows a line feed.
        /// </summary>
        public delegate void AddTimestampDelegate();
        /// <summary>
        /// Receives an echo of what is written: the whole printable run first, then CR, LF and the
        /// spaces a tab skips, as those cursor moves happen.
        /// </summary>
        public delegate void WriteRawDataDelegate(byte[] data, int index, int count);

#region PROTECTED MEMBERS

        /// <summary>
        /// Palette slot for selected text. Callers can't reach it through Get/SetStylePaletteEntry
        /// (limit 255), only through SelectionStyle. The loops that build the char map and the
        /// palette also use it as the count 256.
        /// </summary>
        public const int SELECTED_STYLE_INDEX = 256;

        /// <summary>
        /// Used for both measuring and drawing, so the measured cell width matches what is drawn.
        /// NoPrefix shows '&amp;' literally instead of treating it as a mnemonic marker.
        /// </summary>
        protected TextFormatFlags formatFlags =
            TextFormatFlags.NoClipping |
            TextFormatFlags.NoPrefix |
            TextFormatFlags.NoPadding;

        /// <summary>
        /// Lower bounds for the virtual screen. The virtual size is the larger of these and the
        /// whole cells that fit the client area.
        /// </summary>
        protected int minRows = 1;
        protected int minCols = 1;
        protected int virtRows = 1;
        protected int virtCols = 1;
        protected bool autoScrollEnabled = true;
        protected bool clearTypeEnabled;
        protected int fontWidth;
        protected int fontHeight;
        /// <summary>
        /// 256 settable styles plus the selection style at index 256.
        /// </summary>
        protected Style[] stylePallete = new Style[257];
        /// <summary>
        /// Palette index 15 is foreground entry 15 on background entry 0, which is white on black
        /// in CreateANSIColorPalette.
        /// </summary>
        protected int currentStyleIndex = 15;
        /// <summary>
        /// Ring of lines with capacity maxBufferLines. Slots past numLines may be null.
        /// </summary>
        protected TerminalLineEntry[] buff;

        /// <summary>
        /// numLines counts stored lines. lineOrigin is the physical index of the oldest (top) line,
        /// and lastLineIndex is the index of the newest. lineOrigin moves only when a line feed
        /// lands on a full ring, and the MaxBufferLines setter resets it to 0.
        /// </summary>
        internal int numLines;
        internal int lineOrigin;
        internal int lastLineIndex;
        internal int maxBufferLines;

        protected int physRows;
        protected int physCols;
        /// <summary>
        /// cursorPhyX is a column. cursorPhysY is a physical index into buff, not a screen row;
        /// CursorPos converts it to a screen row.
        /// </summary>
        internal int cursorPhyX;
        internal int cursorPhysY;
        /// <summary>
        /// Reused by Write(byte) so a single byte needs no new array.
        /// </summary>
        protected byte[] singleByteArray = new byte[1];
        protected bool updatesSuspended;
        /// <summary>
        /// Set when an auto-scroll was asked for while updates were suspended, so resuming can
        /// catch up.
        /// </summary>
        protected bool autoScrollOnUpdatesResumed;
        /// <summary>
        /// Starts true so the very first printable data also gets a timestamp.
        /// </summary>
        protected bool lastDataWasLF = true;

        public event AutoScrollChangedDelegate OnAutoScrollChanged;
        /// <summary>
        /// Background style for rows that have no data, and for new lines created while the cursor
        /// is not at the bottom of the screen. ClearBuffer captures the current style here.
        /// </summary>
        protected int screenClearStyle;
        public bool LineWrap = true;
        public event AddTimestampDelegate OnAddTimestamp;
        public event WriteRawDataDelegate OnWriteRawData;

        /// <summary>
        /// DrawCursor draws nothing unless this is true.
        /// </summary>
        protected bool connected;
        protected int tabSize = 8;

        //begin selection...
        protected SelectionInfo selection;
        /// <summary>
        /// Kept between Search and SearchNext so repeated calls continue from the last match.
        /// </summary>
        protected SearchInfo searchInfo;
        protected bool mouseTracking;
        /// <summary>
        /// Start cell of a mouse drag, as a scroll-relative row (0 = top of the stored text), not a
        /// physical index.
        /// </summary>
        protected int mouseStartRow;
        protected int mouseStartCol;

        protected char[] wordDelimiters;
        //end selection...
#endregion

#region CONSTRUCTOR
        public TerminalControl()
            : base()
        {
            // The palette comes first: measuring the font creates the handle, and under Mono
            // that adds the scroll bars, which read ForeColor from the current style.
            CreateANSIColorPalette();
            // Setting the font measures the cell size. It also runs the MaxBufferLines setter,
            // which does nothing yet because numLines is still 0.
            this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace,
                12, FontStyle.Regular, GraphicsUnit.Point);
            
            CreateCharMap();

            SelectionStyle = new Style(Color.White, Color.DodgerBlue);
            // numLines must be nonzero before MaxBufferLines is set: the setter returns early when
            // numLines is 0 and would leave buff null, and buff[0] on the next lines needs the
            // array.
            numLines = 1;
            MaxBufferLines = 1000000;
            buff[0] = new TerminalLineEntry(currentStyleIndex);
            screenClearStyle = currentStyleIndex;
            CreateWordDelimiters();
            this.Cursor = Cursors.IBeam;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the static byte-to-display table that every line shares. Raw bytes stay in the
        /// line data; the map is applied only when text is turned into strings for painting, search
        /// or copying.
        /// </summary>
        protected void CreateCharMap()
        {
            int i;

            for (i = 0; i < SELECTED_STYLE_INDEX; i++)
            {
                // Bytes 32–127 show as themselves. Every other byte, including the zero bytes that
                // fill gaps in a line, shows as a space.
                if (i >= 32 && i < 128)
                    TerminalLineEntry.charMap[i] = (byte)i;
                else
                    TerminalLineEntry.charMap[i] = (byte)' ';
            }

            //0x15 acts as a dash on some systems
            TerminalLineEntry.charMap[(byte)0x15] = (byte)'-';
        }

        /// <summary>
        /// Builds the separator set used by double-click word selection: codes 0 through 32
        /// (control characters and space), '=' and DEL, 35 entries in all.
        /// </summary>
        protected void CreateWordDelimiters()
        {
            int index = 0;
            int i;

            wordDelimiters = new char[32+3];

            // The inclusive bound writes 33 entries (0..32), which is why the array has 32+3
            // slots.
            for (i = 0; i <= 32; i++)
            {
                wordDelimiters[index] = (char)i;
                index++;
            }

            //equals
            wordDelimiters[index] = (char)'=';
            index++;

            //delete
            wordDelimiters[index] = '\x7F';
            index++;
        }

        /// <summary>
        /// Wires the mouse handlers that drive drag selection and double-click word selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DoubleClick += new EventHandler(this.TerminalControl_DoubleClick);
            this.MouseMove += new MouseEventHandler(this.TerminalControl_MouseMove);
            this.MouseDown += new MouseEventHandler(this.TerminalControl_MouseDown);
            this.MouseUp += new MouseEventHandler(this.TerminalControl_MouseUp);
            this.ResumeLayout(false);
        }
#endregion
#region SEARCH
        /// <summary>
        /// Begins a new search, discarding any previous position, and returns whether a match was
        /// found and selected. Empty or null text returns false without changing state.
        /// </summary>
        public bool Search(string str, SearchInfo.SearchType type,
            SearchInfo.SearchDirection direction)
        {
            if (str == null || str.Length == 0)
                return false;

            Point startOfVirtualScreen;
            int cursorRow;
            int cursorCol;
            int startSearchRow;
            Size sz;

            searchInfo=new SearchInfo();
            searchInfo.type=type;
            searchInfo.direction = direction;
            searchInfo.searchStr = str;
            int startRowOfScreen;
            int startColOfScreen;
            // The client's top-left and bottom-right corners give the first and last visible rows
            // as scroll-relative rows. Adding lineOrigin modulo the capacity turns them into
            // physical buff indices.
            ClientPointToBuffer(0, 0, out startRowOfScreen, out startColOfScreen);
            startOfVirtualScreen = new Point(startColOfScreen, startRowOfScreen);
            
            sz = this.ClientSize;

            ClientPointToBuffer(sz.Width,sz.Height, out cursorRow, out cursorCol);
            startOfVirtualScreen.Y = (startOfVirtualScreen.Y + lineOrigin) % maxBufferLines;

            // The bottom-right corner can lie past the stored text, so the row is held inside the
            // ring before conversion.
            if (cursorRow >= maxBufferLines)
                cursorRow = maxBufferLines - 1;

            cursorRow = (cursorRow + lineOrigin) % maxBufferLines;
            switch (direction)
            {
                // Forward starts at the top-left visible cell, so a match starting exactly there
                // is found first.
                case SearchInfo.SearchDirection.Forward:
                    searchInfo.startRow = startOfVirtualScreen.Y;
                    searchInfo.startCol = startOfVirtualScreen.X;
                    break;
                // Backward starts from the last character of the lowest visible line.
                case SearchInfo.SearchDirection.Backward:
                    if (cursorRow >= numLines)
                        cursorRow = numLines - 1;
                    searchInfo.startRow = cursorRow;
                    searchInfo.startCol = buff[searchInfo.startRow].Length - 1;
                    if (searchInfo.startCol < 0)
                        searchInfo.startCol = 0;
                    break;
                case SearchInfo.SearchDirection.BackwardFromEnd:
                    // Starts from the newest line; with lineOrigin 0 and 5 lines this gives index
                    // 4. The search then continues as an ordinary Backward search.
                    searchInfo.startRow = (lineOrigin + numLines - 1) % numLines;
                    searchInfo.startCol = buff[searchInfo.startRow].Length - 1;
                    if (searchInfo.startCol < 0)
                        searchInfo.startCol = 0;
                    searchInfo.direction = SearchInfo.SearchDirection.Backward;
                    break;
                // ForwardFromBeginning starts at the oldest line and continues as Forward.
                default:
                    startSearchRow=lineOrigin;
                    searchInfo.startRow=startSearchRow;
                    searchInfo.startCol = 0;
                    searchInfo.direction=SearchInfo.SearchDirection.Forward;
                    break;
            }

            // The clamps below keep the start inside stored data whatever the scroll position. A
            // null line means there is nothing to search.
            if (searchInfo.startRow >= numLines)
                searchInfo.startRow = numLines - 1;

            if (buff[searchInfo.startRow] == null)
                return false;

            if (searchInfo.startCol >= buff[searchInfo.startRow].Length)
                searchInfo.startCol = buff[searchInfo.startRow].Length - 1;

            if (searchInfo.startCol < 0)
                searchInfo.startCol = 0;

            searchInfo.cursorCol = searchInfo.startCol;
            searchInfo.cursorRow = searchInfo.startRow;
            return SearchNext();
        }

        /// <summary>
        /// Relies on the AutoScrollPosition setter clamping the huge value to the bottom, then
        /// turns on following new data.
        /// </summary>
        public void ScrollToEnd()
        {
            AutoScrollPosition = new Point(0, Int32.MaxValue);
            AutoScrollOnNewData = true;
        }

        public void ScrollToBeginning()
        {
            AutoScrollPosition = new Point(0, 0);
            AutoScrollOnNewData = false;
        }

        /// <summary>
        /// Moves by one client height; true means down. The AutoScrollPosition getter returns
        /// negative offsets while the setter takes positive ones, hence the negation: scrolled 300
        /// px with a 200 px page gives 500 going down.
        /// </summary>
        public void ScrollByPage(bool direction)
        {
            //true == down
            int NewScrollPosition;

            Point pt = AutoScrollPosition;

            NewScrollPosition = -pt.Y;

            if (direction)
                NewScrollPosition += ClientRectangle.Height;
            else
                NewScrollPosition -= ClientRectangle.Height;

            AutoScrollPosition = new Point(AutoScrollPosition.X, NewScrollPosition);

            // Any manual paging stops the view from jumping to new data.
            AutoScrollOnNewData = false;
        }

        /// <summary>
        /// Scrolls so the current selection is centred, unless its middle cell is already strictly
        /// inside the visible rows and columns. Because the bounds are strict, a match on the edge
        /// row is re-centred too.
        /// </summary>
        protected void AutoScrollToSelection()
        {
            if (selection == null)
                return;

            int col = (selection.startCol + selection.endCol) / 2;
            // The selection stores physical rows; subtracting lineOrigin, wrapped by numLines,
            // gives the scroll-relative row that the pixel offsets use.
            int row = selection.startRow - lineOrigin;

            if (row < 0)
                row += numLines;


            int startRow;
            int startCol;
            int endRow;
            int endCol;

            ClientPointToBuffer(0, 0, out startRow, out startCol);
            ClientPointToBuffer(ClientRectangle.Width - 1, ClientRectangle.Height - 1, out endRow, out endCol);

            if (row > startRow && row < endRow && col > startCol && col < endCol)
                return;

            int x = col * fontWidth;
            int y = row * fontHeight;

            AutoScrollPosition = new Point(x - ClientRectangle.Width / 2,
                y - ClientRectangle.Height / 2);
            // Disabled so incoming data doesn't scroll the found text away.
            AutoScrollOnNewData = false;
        }

        /// <summary>
        /// Continues from searchInfo's cursor until a match is selected, scrolled into view and
        /// painted (true), or the scan reaches the end of the stored text (false). Ordinal or
        /// ordinal case-insensitive comparison is used; there is no culture-aware matching.
        /// </summary>
        public bool SearchNext()
        {
            if (searchInfo == null)
                return false;

            // The row under the search cursor can be null after the buffer is cleared; the
            // position is reset and the search fails.
            if (buff[searchInfo.cursorRow] == null)
            {
                searchInfo.cursorRow = 0;
                searchInfo.cursorCol = 0;
                return false;
            }

            StringComparison searchCaseSense;
            string startBuff;
            int foundPos;
            int i = 0;
            ElapsedTimer progressTimer = new ElapsedTimer();

            switch (searchInfo.type)
            {
                case SearchInfo.SearchType.CaseSensitive:
                    searchCaseSense = StringComparison.Ordinal;
                    break;
                default:
                    searchCaseSense = StringComparison.OrdinalIgnoreCase;
                    break;
            }
            
            // Each pass examines one line. On a miss the cursor steps to the next or previous
            // line, and the loop stops at the ring boundary instead of wrapping around.
            while (true)
            {
                startBuff = buff[searchInfo.cursorRow].ToString();

                switch (searchInfo.direction)
                {
                    case SearchInfo.SearchDirection.Forward:
                        //forward
                        if (searchInfo.cursorCol < startBuff.Length)
                            foundPos = startBuff.IndexOf(searchInfo.searchStr,
                                    searchInfo.cursorCol, searchCaseSense);
                        else
                            foundPos = -1;

                        if (foundPos >= 0)
                        {
                            this.selection = new SelectionInfo(searchInfo.cursorRow,
                                foundPos, searchInfo.cursorRow,foundPos + searchInfo.searchStr.Length - 1);
                            // Resuming one column after the match start allows overlapping hits:
                            // "aa" in "aaa" is found at 0, then at 1.
                            searchInfo.cursorCol = foundPos + 1;
                            AutoScrollToSelection();
                            this.Invalidate();
                            return true;
                        }

                        //move to next row in buff
                        int nextRow = (searchInfo.cursorRow + 1) % numLines;
                        if (nextRow != lineOrigin)
                        {
                            searchInfo.cursorRow = nextRow;
                            searchInfo.cursorCol = 0;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case SearchInfo.SearchDirection.Backward:
                        // LastIndexOf scans leftward from cursorCol. After a match at column 0 the
                        // column becomes -1, which skips straight to the previous line.
                        if (startBuff.Length > 0 && searchInfo.cursorCol >= 0)
                            foundPos = startBuff.LastIndexOf(searchInfo.searchStr,
                                searchInfo.cursorCol, searchCaseSense);
                        else
                            foundPos = -1; //nope

                        if (foundPos >= 0)
                        {
                            this.selection = new SelectionInfo(searchInfo.cursorRow,
                                foundPos,searchInfo.cursorRow,foundPos + searchInfo.searchStr.Length - 1);
                            // The next backward search continues to the left of this match.
                            searchInfo.cursorCol = foundPos - 1;
                            AutoScrollToSelection();
                            this.Invalidate();
                            return true;
                        }

                        //move to prev row in buff
                        if (searchInfo.cursorRow == lineOrigin)
                            return false;

                        searchInfo.cursorRow--;

                        if (searchInfo.cursorRow < 0)
                            searchInfo.cursorRow += numLines;

                        searchInfo.cursorCol = buff[searchInfo.cursorRow].Length - 1;

                        if (searchInfo.startCol < 0)
                            searchInfo.startCol = 0;
                        break;
                    default:
                        return false;
                }
                // Every 10000 lines the timer is checked. progressTimer is created at entry and
                // not reset here, so once 5 s have passed the question is asked again at each
                // later check until the user declines or the search ends.
                i++;
                if (i > 10000)
                {
                    if (progressTimer.ElapsedMilliseconds > 5000)
                    {
                        if (MessageBox.Show("The search is taking a long time. Would you like to continue searching?",
                            "Lengthy Search...", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            ==DialogResult.No)
                            return false;
                    }

                    i = 0;
                }
            }
        }

        /// <summary>
        /// Repaints the cursor cell so it changes from the unfocused outline to the filled block.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            InvalidateCursor();
            base.OnGotFocus(e);
        }
#endregion
#region PUBLIC PROPERTIES
        /// <summary>
        /// Width is columns and Height is rows. Values below 1 become 1, and the virtual screen and
        /// buffer capacity grow to fit the new minimum.
        /// </summary>
        [Category("Values")]
        [Description("Minimum dimensions in rows and cols.")]
        [Browsable(true)]
        public Size MinDimensions
        {
            get
            {
                return new Size(minCols, minRows);
            }
            set
            {
                if (value.Width < 1)
                    value.Width = 1;

                if (value.Height < 1)
                    value.Height = 1;

                minRows = value.Height;
                minCols = value.Width;

                if (virtRows < minRows)
                    virtRows = minRows;

                if (virtCols < minCols)
                    virtCols = minCols;

                // The MaxBufferLines setter also raises any value below virtRows, so the buffer
                // always holds at least one virtual screen.
                if (MaxBufferLines < minRows)
                    MaxBufferLines = minRows;

                AdjustScrollBars();
            }
        }

        /// <summary>
        /// Values below 1 become 1, which keeps the modulo in CursorTab from dividing by zero.
        /// </summary>
        [Category("Values")]
        [DefaultValue(true)]
        [Description("Sets the tab size for the terminal.")]
        [Browsable(true)]
        public int TabSize
        {
            get
            {
                return tabSize;
            }
            set
            {
                tabSize = value;

                if (tabSize < 1)
                    tabSize = 1;
            }
        }

        [Category("Values")]
        [DefaultValue(true)]
        [Description("Enables or disables Cleartype font rendering")]
        [Browsable(true)]
        public bool ClearType
        {
            get
            {
                return clearTypeEnabled;
            }
            set
            {
                clearTypeEnabled = value;
            }
        }

        /// <summary>
        /// Changing capacity copies the ring into a new array with the oldest kept line at index 0,
        /// resets lineOrigin to 0 and clears the selection, because physical row numbers change.
        /// </summary>
        [Category("Values")]
        [DefaultValue(1000000)]
        [Description("Maximum number of lines in the backbuffer")]
        [Browsable(true)]
        public int MaxBufferLines
        {
            get
            {
                return maxBufferLines;
            }
            set
            {
                TerminalLineEntry[] newBuffer;
                int index;
                int lastIndex;
                int newMaxBufferLines;

                if (value < virtRows)
                    value = virtRows;

                // The scroll height is lines × fontHeight in an int. With fontHeight 20, asking
                // for 200,000,000 lines becomes 2,147,483,647 / 20 = 107,374,182.
                newMaxBufferLines= clipBufferToInt32(value);

                if (newMaxBufferLines < virtRows)
                    throw new InvalidOperationException("The font is too large for the number of virtual rows requested.");

                if (newMaxBufferLines == maxBufferLines)
                    return;

                // numLines is 0 only during construction; see the constructor.
                if (numLines == 0)
                    return;

                newBuffer = new TerminalLineEntry[newMaxBufferLines];
                this.selection = null;

                lastIndex = this.lastLineIndex;
                // Growing, or shrinking while all lines still fit, keeps every line. The cursor's
                // physical row is rebased against the old origin, and maxBufferLines still holds
                // the old capacity here because it is only replaced after the copy.
                if (numLines <= newMaxBufferLines)
                {
                    index = numLines;
                    this.lastLineIndex = this.numLines - 1;
                    if (cursorPhysY < lineOrigin)
                        cursorPhysY = maxBufferLines -
                            ((lineOrigin) - cursorPhysY);
                    else
                        cursorPhysY -= lineOrigin;
                }
                else
                {
                    index = newMaxBufferLines;
                    this.numLines = index;
                    this.lastLineIndex = newMaxBufferLines - 1;
                    cursorPhysY = newMaxBufferLines - 1;
                }

                // Walks backward from the newest line, filling the new array from its top slot
                // down, so lines keep their order. lastIndex wraps with the old capacity.
                while ((buff != null) && (index > 0))
                {
                    index--;
                    newBuffer[index] = buff[lastIndex];
                    lastIndex--;
                    if (lastIndex < 0)
                        lastIndex = maxBufferLines - 1;
                }
                lineOrigin = 0;
                buff = newBuffer;
                maxBufferLines = newMaxBufferLines;
                AdjustScrollBars();
                this.Invalidate();
            }
        }

        public Size PhysSize
        {
            get
            {
                return new Size(physCols, physRows);
            }
        }

        public Size VirtualSize
        {
            get
            {
                return new Size(virtCols, virtRows);
            }
        }

        /// <summary>
        /// Cursor position on the virtual screen, with Y counted from the top of the bottom
        /// virtRows lines. With virtRows 24, lastLineIndex 99 and cursorPhysY 97, the cursor is 2
        /// rows above the bottom, so Y = 21. Y is negative when the cursor is above that screen.
        /// </summary>
        public Point CursorPos
        {
            get
            {
                int cessorRecord = physRowOfBottomOfVirtualScreen() - cursorPhysY;
                if (cessorRecord < 0)
                    cessorRecord += maxBufferLines;
                return new Point(cursorPhyX, virtRows - cessorRecord - 1);
            }
        }

        /// <summary>
        /// Empties the buffer while keeping its capacity. One line in the current style remains,
        /// the cursor goes home, and the current style becomes the blank-area background.
        /// </summary>
        public void ClearBuffer()
        {
            int i;

            for (i = 0; i < numLines; i++)
                buff[i] = null;

            numLines = 1;

            buff[0] = new TerminalLineEntry(currentStyleIndex);

            screenClearStyle = currentStyleIndex;

            //home cursor
            cursorPhysY = cursorPhyX = 0;

            lineOrigin = 0;
            lastLineIndex = 0;

            selection = null;

            AdjustScrollBars();
            AutoScrollToEndOfData();
            Invalidate();
        }

        /// <summary>
        /// While true, AdjustScrollBars, InvalidateCursor and ScrollVirtualScreenDown return at
        /// once, and AutoScrollToEndOfData only records a pending request. Setting false does one
        /// scrollbar update, any pending scroll and a full repaint.
        /// </summary>
        public bool UiUpdatesSuspended
        {
            set
            {
                if (value)
                {
                    updatesSuspended = true;
                    autoScrollOnUpdatesResumed = false;
                }
                else
                {
                    updatesSuspended = false;

                    AdjustScrollBars();

                    if (autoScrollOnUpdatesResumed)
                        AutoScrollToEndOfData();

                    this.Invalidate();
                }
            }
            get
            {
                return updatesSuspended;
            }
        }
#endregion
#region ANSI OPERATIONS
        /// <summary>
        /// Stops at the top row of the virtual screen. The physical row wraps backward through the
        /// ring, from 0 to maxBufferLines - 1.
        /// </summary>
        public void CursorUp()
        {
            if (CursorPos.Y <= 0)
                return;

            InvalidateCursor();

            cursorPhysY--;

            if (cursorPhysY < 0)
                cursorPhysY = maxBufferLines - 1;

            InvalidateCursor();
        }

        /// <summary>
        /// Fires OnAddTimestamp once for the first output after a line feed, moving to column 0
        /// first. The flag is cleared before the handler runs, so text the handler writes through
        /// Write doesn't trigger it again. Returns true only when the handler was called.
        /// </summary>
        protected bool CheckTimestamp()
        {
            if (lastDataWasLF)
            {
                lastDataWasLF = false;
                if (OnAddTimestamp != null)
                {
                    if (cursorPhyX != 0)
                        CursorCR();

                    OnAddTimestamp();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the cursor down one line. Below the newest line it appends a line, dropping the
        /// oldest line when the ring is full, and then follows the end of the data if auto-scroll
        /// is on.
        /// </summary>
        public void CursorLF()
        {
            bool wasAtEndOfScreen;
            int newOrigin;

            InvalidateCursor();
            // A line feed straight after another one fires the timestamp here, for an empty line,
            // followed by a CR so the next text starts at column 0.
            if (CheckTimestamp())
                CursorCR();
            //for cr issues
            lastDataWasLF = true;
            if (OnWriteRawData != null)
                OnWriteRawData(new byte[] { (byte)'\n' }, 0, 1);

            // Above the newest line the cursor just moves down within existing data, and nothing
            // is appended.
            if (cursorPhysY != lastLineIndex)
            {
                cursorPhysY++;

                if (cursorPhysY == maxBufferLines)
                    cursorPhysY = 0;

                InvalidateCursor();
                return;
            }

            wasAtEndOfScreen = CursorPos.Y == (virtRows - 1);

            // Newest index wraps around the ring. Meeting lineOrigin means the ring is full.
            lastLineIndex++;
            if (lastLineIndex == maxBufferLines)
                lastLineIndex = 0;

            if (lastLineIndex == lineOrigin)
            {
                // Dropping the oldest line: the origin advances. A selection ending on the dropped
                // line is removed, and one starting there is trimmed to begin at the new top. The
                // search cursor is moved off the dropped line too.
                newOrigin = lineOrigin;
                lineOrigin = (lineOrigin + 1) % maxBufferLines;

                if (selection != null)
                {
                    if (selection.endRow == newOrigin)
                    {
                        this.selection = null;
                    }
                    else if (selection.startRow == newOrigin)
                    {
                        selection.startRow = lineOrigin;
                        selection.startCol = 0;
                    }
                }

                if ((searchInfo != null) && (searchInfo.cursorRow == newOrigin))
                {
                    searchInfo.cursorRow = lineOrigin;
                    searchInfo.cursorCol = 0;
                }

                // Reuses the dropped slot for the new line.
                buff[lastLineIndex] = new TerminalLineEntry(currentStyleIndex);
            }

            cursorPhysY++;

            if (cursorPhysY == maxBufferLines)
                cursorPhysY = 0;

            // Until the ring is full each line feed adds a line. The new slot may be null after
            // ClearBuffer or a capacity change, so an entry is created with the current style when
            // the cursor was on the bottom screen row, otherwise with the blank-screen style.
            if (numLines < maxBufferLines)
            {
                numLines++;

                if (buff[cursorPhysY] == null)
                {
                    if (wasAtEndOfScreen)
                        buff[cursorPhysY] = new TerminalLineEntry(currentStyleIndex);
                    else
                        buff[cursorPhysY] = new TerminalLineEntry(screenClearStyle);
                }

                AdjustScrollBars();
            }

            ScrollVirtualScreenDown();

            InvalidateCursor();
            AutoScrollToEndOfData();
        }

        /// <summary>
        /// Stops at the last virtual column, virtCols - 1.
        /// </summary>
        public void CursorForward()
        {
            if (cursorPhyX >= (virtCols - 1))
                return;

            InvalidateCursor();
            cursorPhyX++;
            InvalidateCursor();
        }

        public void CursorBack()
        {
            if (cursorPhyX == 0)
                return;

            InvalidateCursor();
            cursorPhyX--;
            InvalidateCursor();
        }

        public void CursorCR()
        {
            if (OnWriteRawData != null)
                OnWriteRawData(new byte[] { (byte)'\r' }, 0, 1);

            InvalidateCursor();
            cursorPhyX = 0;
            InvalidateCursor();
        }

        /// <summary>
        /// Echoes only '\r' here, because CursorLF echoes the '\n', so the listener sees exactly
        /// one CR LF pair.
        /// </summary>
        public void CursorCRLF()
        {
            if (OnWriteRawData != null)
                OnWriteRawData(new byte[] { (byte)'\r' }, 0, 1);

            InvalidateCursor();
            cursorPhyX = 0;
            CursorLF();
        }

        /// <summary>
        /// Jumps to the next multiple of tabSize strictly past the cursor. With tabSize 8, column 5
        /// goes to 8 and column 8 goes to 16. No cells are written; a later write past the gap
        /// fills it with blanks.
        /// </summary>
        public void CursorTab()
        {
            int newTabCursorPos = cursorPhyX + tabSize - cursorPhyX % tabSize;

            InvalidateCursor();

            // A stop beyond the last column becomes a new line instead.
            if (newTabCursorPos > (virtCols-1))
            {
                CursorCRLF();
                InvalidateCursor();
                return;
            }

            if (OnWriteRawData != null)
            {
                // The listener receives the skipped columns as spaces.
                for (int i = 0; i < (newTabCursorPos - cursorPhyX); i++)
                    OnWriteRawData(new byte[] { (byte)' ' }, 0, 1);
            }

            cursorPhyX = newTabCursorPos;
            InvalidateCursor();
        }
#endregion
#region WRITE FUNCTIONS
        /// <summary>
        /// Takes a physical row. Both the old and new cursor cells are repainted so the cursor
        /// moves cleanly.
        /// </summary>
        protected void MoveCursorToPhysicalPosition(int x, int y)
        {
            InvalidateCursor();
            cursorPhyX = x;
            cursorPhysY = y;
            InvalidateCursor();
        }

        /// <summary>
        /// Caps a line count so count × fontHeight fits in an int. The product is computed in ulong
        /// so the check itself cannot overflow.
        /// </summary>
        protected int clipBufferToInt32(int proposed)
        {
            ulong accum = (ulong)fontHeight * (ulong)proposed;
            if (accum <= Int32.MaxValue)
                return proposed;

            return Int32.MaxValue / fontHeight;
        }

        /// <summary>
        /// Scrolls so the last physRows lines fill the view: 100 lines, 25 visible rows and
        /// fontHeight 16 give Y = 1200. Does nothing while auto-scroll is off, and only records the
        /// request while updates are suspended.
        /// </summary>
        protected void AutoScrollToEndOfData()
        {
            if (!autoScrollEnabled)
                return;

            if (updatesSuspended)
            {
                autoScrollOnUpdatesResumed = true;
                return;
            }

            if (numLines < physRows)
                AutoScrollPosition = new Point(0, 0);
            else
                AutoScrollPosition = new Point(0, (numLines - physRows) * fontHeight);
        }

        /// <summary>
        /// Physical index of the bottom virtual-screen row. Before a screenful of lines exists the
        /// screen starts at index 0, so the bottom is virtRows - 1, possibly below the stored data;
        /// otherwise it is the newest line.
        /// </summary>
        internal int physRowOfBottomOfVirtualScreen()
        {
            if (numLines < virtRows)
                return virtRows - 1;
            else
                return lastLineIndex;
        }
#endregion
#region STYLE PALLETTE CONTROL
        /// <summary>
        /// Only 0–255 are accepted; the selection style is reached through SelectionStyle.
        /// </summary>
        public Style GetStylePaletteEntry(int paletteIndex)
        {
            if (paletteIndex < 0 || paletteIndex > 255)
                throw new ArgumentOutOfRangeException("paletteIndex");

            return stylePallete[paletteIndex];
        }

        public void SetStylePaletteEntry(int paletteIndex, Style newStyle)
        {
            if (paletteIndex < 0 || paletteIndex > 255)
                throw new ArgumentOutOfRangeException("paletteIndex");

            SetStylePalleteEntryInternal(paletteIndex, newStyle);
        }

        /// <summary>
        /// Disposes the Style being replaced, so the control owns each style it holds; a caller
        /// must not keep using a style after replacing it.
        /// </summary>
        protected void SetStylePalleteEntryInternal(int paletteIndex, Style newStyle)
        {
            if (newStyle == null)
                throw new ArgumentNullException("newStyle");

            if (stylePallete[paletteIndex] != null)
                stylePallete[paletteIndex].Dispose();

            stylePallete[paletteIndex] = newStyle;
            Invalidate();
        }

        public Style SelectionStyle
        {
            get
            {
                return stylePallete[SELECTED_STYLE_INDEX];
            }
            set
            {
                SetStylePalleteEntryInternal(SELECTED_STYLE_INDEX, value);
            }
        }

        /// <summary>
        /// Affects text written from now on, plus the default style of newly created lines.
        /// Repeating the current index returns before the range check.
        /// </summary>
        public void SetStyle(int paletteIndex)
        {
            if (currentStyleIndex == paletteIndex)
                return;

            if (paletteIndex < 0 || paletteIndex > 255)
                throw new ArgumentOutOfRangeException("paletteIndex");

            currentStyleIndex = paletteIndex;
        }
#endregion
#region WRITE
        /// <summary>
        /// Overwrites cells from the cursor on, wrapping early when LineWrap is on. With virtCols
        /// 80, cursor at 78 and 5 bytes: 2 go to columns 78–79, then CRLF, then 3 go to columns 0–2
        /// of the next line. The whole run is echoed to OnWriteRawData before any wrap CR/LF is
        /// echoed.
        /// </summary>
        protected void WriteRaw(byte[] data, int startIndex, int length)
        {
            int wrote = 0;

            if (OnWriteRawData != null)
                OnWriteRawData(data, startIndex, length);

            do
            {
                int cntToWrite = length - wrote;
                int cntToWriteOnSingleLine;

                // With wrapping off the run stays on one line and may extend past virtCols.
                if (LineWrap)
                    cntToWriteOnSingleLine = virtCols - cursorPhyX;
                else
                    cntToWriteOnSingleLine = int.MaxValue;

                if (cntToWrite > cntToWriteOnSingleLine)
                    cntToWrite = cntToWriteOnSingleLine;

                //assert(cntToWrite>=1)!!
                buff[cursorPhysY].InsertData(currentStyleIndex, cursorPhyX,
                    data, wrote + startIndex, cntToWrite);
                InvalidateCells(cursorPhysY, cursorPhyX, cntToWrite);

                // Filling the line to the edge wraps at once, so the cursor never rests past the
                // last column. The full line's trailing area takes the current background, and
                // clearing lastDataWasLF stops a wrapped continuation from getting a timestamp.
                if (cntToWrite == cntToWriteOnSingleLine)
                {
                    buff[cursorPhysY].defaultStyle = currentStyleIndex;
                    CursorCRLF();
                    lastDataWasLF = false;
                }
                else
                    MoveCursorToPhysicalPosition(cursorPhyX + cntToWrite, cursorPhysY);

                wrote += cntToWrite;
            }
            while (wrote < length);
        }

        public void WriteRaw(byte[] data)
        {
            WriteRaw(data, 0, data.Length);
        }

        /// <summary>
        /// ASCII encoding turns characters outside 0–127 into '?'.
        /// </summary>
        public void WriteRaw(string data)
        {
            WriteRaw(System.Text.Encoding.ASCII.GetBytes(data));
        }

        /// <summary>
        /// BS, CR, TAB and LF move the cursor; VT and FF are ignored. Other control bytes, such as
        /// ESC, BEL and DEL, are dropped without effect.
        /// </summary>
        protected void ProcessControlCharacter(byte b)
        {
            switch (b)
            {
                case 0x08://BS
                    CursorBack();
                    break;
                case 0x0D://CR
                    CursorCR();
                    break;
                case 0x0B://V TAB
                case 0x0C://FF
                    break;
                case 0x09://TAB
                    CursorTab();
                    break;
                case 0x0A://LF
                    CursorLF();
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Decides which bytes Write removes from a printable run and hands to
        /// ProcessControlCharacter.
        /// </summary>
        protected bool IsControlCharacter(byte b)
        {
            //0x15 acts as a dash on some systems,
            //so we want to pipe it through to character substitution mechanism
            if (b == 0x15)
                return false;

            //we need to trap these characters in the data stream, so we can process them,
            //otherwise things like "Press any key" from a BBS would cause characters in the
            //data to blast away as we typed.

            if (b < 32)
                return true;

            //delete    
            if (b == 127)
                return true;

            return false;
        }

        public void Write(byte[] data)
        {
            Write(data, data.Length);
        }

        public void Write(byte[] data, int count)
        {
            Write(data, 0, count);
        }

        /// <summary>
        /// Splits the bytes into printable runs and control bytes and handles them in stream order.
        /// For "ab\r\ncd", "ab" is written, then CR and LF are processed, then "cd" is written
        /// after the loop. Each run is preceded by a timestamp check.
        /// </summary>
        public void Write(byte[] data, int offset, int count)
        {
            int i, startOfDataRun;

            if (count <= 0)
                return;

            // offset + count must lie within data.
            if ((count + offset) > data.Length)
                throw new ArgumentException();

            startOfDataRun = offset;

            i = offset;
            do
            {
                if (IsControlCharacter(data[i]))
                {
                    //end of current run..
                    if (i != startOfDataRun)
                    {
                        CheckTimestamp();
                        WriteRaw(data, startOfDataRun, i - startOfDataRun);
                    }

                    ProcessControlCharacter(data[i]);
                    startOfDataRun = i + 1;
                }

                i++;
            }
            while (i < (count + offset));

            if (startOfDataRun < i)
            {
                CheckTimestamp();
                WriteRaw(data, startOfDataRun, i - startOfDataRun);
            }
        }

        /// <summary>
        /// Same handling as the array overload for a single byte, without allocating.
        /// </summary>
        public void Write(byte data)
        {
            if (IsControlCharacter(data))
            {
                ProcessControlCharacter(data);
                return;
            }

            CheckTimestamp();

            //less memory consumption
            singleByteArray[0] = data;
            WriteRaw(singleByteArray, 0, 1);
        }

        public void Write(string data)
        {
            Write(System.Text.Encoding.ASCII.GetBytes(data));
        }

        /// <summary>
        /// Ends with CR LF, so the next text starts a fresh line at column 0.
        /// </summary>
        public void WriteLine(string data)
        {
            Write(System.Text.Encoding.ASCII.GetBytes(data));
            CursorCRLF();
        }
#endregion
#region PAINT
        /// <summary>
        /// Converts client pixels to a cell, where row 0 is the line at lineOrigin and not a
        /// physical index. AutoScrollPosition is negative, so subtracting it adds the scroll
        /// offset: 320 px scrolled, fontHeight 16 and clientY 40 give row 360 / 16 = 22.
        /// </summary>
        protected void ClientPointToBuffer(int clientX, int clientY, out int row, out int col)
        {
            clientX -= AutoScrollPosition.X;
            clientY -= AutoScrollPosition.Y;
            col = clientX / fontWidth;
            row = clientY / fontHeight;
        }

        /// <summary>
        /// Repaints only the rows and columns touched by the clip rectangle. Each stored line is
        /// drawn as runs of same-style text, its unused right side gets the line's default
        /// background, and rows without a line get the blank-screen background. The cursor is drawn
        /// last so it covers the cell.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g=pe.Graphics;
            Point drawPoint;
            int startRow;
            int endRow;
            int startCol;
            int endCol;
            int lineIndex;
            int finalCol;
            int[] datesInts;
            string[] dataStrings;
            int numStrings;
            int currentCol;
            Style currentStyle;
            int i;
            int row;

            //for point reuse
            drawPoint=new Point();

            if (clearTypeEnabled)
                g.TextRenderingHint=System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            else
                g.TextRenderingHint=System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;

            ClientPointToBuffer(pe.ClipRectangle.Left, pe.ClipRectangle.Top,
                out startRow, out startCol);

            ClientPointToBuffer(pe.ClipRectangle.Right, pe.ClipRectangle.Bottom,
                out endRow, out endCol);

            for (row = startRow; row <= endRow; row++)
            {
                drawPoint.Y = (fontHeight * row) + AutoScrollPosition.Y;
                // Screen row to physical buff index.
                lineIndex = (row + lineOrigin) % maxBufferLines;

                if (lineIndex<numLines && row<maxBufferLines && buff[lineIndex] != null)
                {
                    currentStyle = stylePallete[buff[lineIndex].defaultStyle];

                    if (startCol<buff[lineIndex].dataLength)
                    {
                        // The end column is clamped to the line's data; GetStringDataWithStyle
                        // returns nothing if the end lies past it.
                        if (endCol<(buff[lineIndex].dataLength-1))
                            finalCol=endCol;
                        else
                            finalCol=buff[lineIndex].dataLength-1;

                        numStrings = buff[lineIndex].GetStringDataWithStyle(startCol,
                            finalCol,
                            selection,
                            GetLineSelectionStatus(lineIndex),
                            out datesInts,
                            out dataStrings);

                        currentCol = startCol;
                        for (i = 0; i < numStrings; i++)
                        {
                            drawPoint.X = (fontWidth * currentCol) + AutoScrollPosition.X;
                            // The cells are filled first: Mono's TextRenderer draws only the glyphs.
                            g.FillRectangle(stylePallete[datesInts[i]].BackBrush, drawPoint.X, drawPoint.Y,
                                fontWidth * dataStrings[i].Length, fontHeight);
                            TextRenderer.DrawText(g, dataStrings[i], this.Font,
                                drawPoint, stylePallete[datesInts[i]].ForeColor,
                                stylePallete[datesInts[i]].BackColor, formatFlags);
                            currentCol += dataStrings[i].Length;
                        }
                    }//end if startCol....

                    //fill to the right edge of control
                    drawPoint.X = (fontWidth * buff[lineIndex].dataLength)
                        + AutoScrollPosition.X;

                    // Paints from the end of the line's data to the right edge, so this background
                    // is drawn even when the clip started past the data.
                    if (drawPoint.X < ClientSize.Width)
                    {
                        g.FillRectangle(currentStyle.BackBrush,
                            drawPoint.X, drawPoint.Y,
                            ClientSize.Width - drawPoint.X, fontHeight);
                    }
                }
                else
                {
                    //entire line is empty
                    g.FillRectangle(stylePallete[this.screenClearStyle].BackBrush,
                        0, drawPoint.Y,
                        ClientSize.Width, fontHeight);
                }

                // The cursor is drawn only if its physical row is on this screen row and its
                // column is inside the clip.
                if (Enabled && lineIndex == cursorPhysY &&
                    startCol <= cursorPhyX && cursorPhyX <= endCol &&
                    row < maxBufferLines)
                {
                    //draw cursor
                    drawPoint.X = (fontWidth * cursorPhyX) + AutoScrollPosition.X;
                    DrawCursor(g, buff[lineIndex].StyleAt(cursorPhyX),
                        buff[lineIndex].CharAt(cursorPhyX),
                        drawPoint.X, drawPoint.Y);
                }
            }
        }

        /// <summary>
        /// Draws nothing unless Connected. Colours are the cell's style with each RGB channel
        /// inverted (XOR 255), so white text on black becomes black on white. With focus it is a
        /// filled block showing the character; without focus it is an outline.
        /// </summary>
        protected void DrawCursor(Graphics g, int charStyle, char c, int x, int y)
        {
            Color foreColorCursor;
            Color backColorCursor;
            Pen p;

            if (!connected)
                return;

            Style currentStyle = stylePallete[charStyle];

            foreColorCursor = Color.FromArgb(
                currentStyle.ForeColor.R ^ 255,
                currentStyle.ForeColor.G ^ 255,
                currentStyle.ForeColor.B ^ 255);

            backColorCursor = Color.FromArgb(
                currentStyle.BackColor.R ^ 255,
                currentStyle.BackColor.G ^ 255,
                currentStyle.BackColor.B ^ 255);

            if (this.Focused)
            {
                //this routine does unnecessary work on the GDI by creating new objects per
                // paint, but it'll work for now
                using (SolidBrush b = new SolidBrush(backColorCursor))
                    g.FillRectangle(b, x, y, fontWidth, fontHeight);
                TextRenderer.DrawText(g, c.ToString(), this.Font, new Point(x, y),
                    foreColorCursor, backColorCursor, formatFlags);
            }
            else
            {
                //a box.. draw cc box
                p = new Pen(backColorCursor);
                using (p)
                {
                    // Away from column 0 the outline starts one pixel to the left; InvalidateCells
                    // widens its rectangle by one pixel on each side to cover this.
                    if (x == 0)
                        g.DrawRectangle(p, x, y, fontWidth, fontHeight - 1);
                    else
                        g.DrawRectangle(p, x - 1, y, fontWidth + 1, fontHeight - 1);
                }
            }
        }

        /// <summary>
        /// OnPaint fills every row it repaints, so skipping the background erase avoids painting
        /// twice.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //don't paint background... it kills performance
        }

        /// <summary>
        /// Both colour properties read and write the current palette entry in place, so changing
        /// them recolours all text already drawn in that style, not only later text.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                //when we silently ask for the bg color we need to return
                //the background for the current font attribute set, otherwise we
                //end up with a main first color not matching the terminal
                return stylePallete[currentStyleIndex].BackColor;
            }
            set
            {
                //see note in get.  this sets the bg color for the terminal
                //in whatever the current font attributes are
                //also, declaring set important forces a full redraw.  otherwise
                //the control might not display the bg color properly where there
                //is no data displayed.
                stylePallete[currentStyleIndex].BackColor = value;
                base.BackColor = value;
                Invalidate();
            }
        }

        public override Color ForeColor
        {
            set
            {
                stylePallete[currentStyleIndex].ForeColor = value;
                base.ForeColor = value;
                Invalidate();
            }
            get
            {
                return stylePallete[currentStyleIndex].ForeColor;
            }
        }

        /// <summary>
        /// Accepts a font only when printable ASCII 33–126 each measure the same as a space;
        /// otherwise the assignment is ignored without error. The measured size becomes the cell
        /// size.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                Size fontSize1 = new Size(Int32.MaxValue, Int32.MaxValue);
                Size sizeRef;

                if (value.Equals(Font))
                    return;


                using (Graphics g = CreateGraphics())
                {
                    sizeRef = TextRenderer.MeasureText(g,
                        " ", value, fontSize1, formatFlags);

                    for (int i = 33; i < 127; i++)
                    {
                        Size fontSize2 = TextRenderer.MeasureText(g,
                            Convert.ToChar(i).ToString(), value, fontSize1, formatFlags);

                        if (sizeRef != fontSize2)
                        {
                            //font is not monospace...
                            return;
                        }
                    }

                    fontWidth = sizeRef.Width;
                    fontHeight = sizeRef.Height;

                    base.Font = value;
                    // Re-applying the capacity re-checks it against the int scroll limit for the
                    // new line height. Resizing then recomputes the rows and columns that fit.
                    this.MaxBufferLines = maxBufferLines;
                    AdjustScrollBars();
                    OnSizeChanged(null);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Sixteen ANSI colours with red, green and blue on bits 1, 2 and 4 of the index. Entries
        /// 0–7 use 187 for lit channels. Entries 8–15 use 255 for lit channels and 85 for unlit
        /// ones. Other indexes throw.
        /// </summary>
        protected Color GetANSIColorEntry(int i)
        {
            int zero = 0;
            int six = 85;
            int eight = 187;
            int ff = 255;

            switch (i)
            {
                case 0: return Color.FromArgb(zero, zero, zero);
                case 1: return Color.FromArgb(eight, zero, zero);
                case 2: return Color.FromArgb(zero, eight, zero);
                case 3: return Color.FromArgb(eight, eight, zero);
                case 4: return Color.FromArgb(zero, zero, eight);
                case 5: return Color.FromArgb(eight, zero, eight);
                case 6: return Color.FromArgb(zero, eight, eight);
                case 7: return Color.FromArgb(eight, eight, eight);
                case 8: return Color.FromArgb(six, six, six);
                case 9: return Color.FromArgb(ff, six, six);
                case 10: return Color.FromArgb(six, ff, six);
                case 11: return Color.FromArgb(ff, ff, six);
                case 12: return Color.FromArgb(six, six, ff);
                case 13: return Color.FromArgb(ff, six, ff);
                case 14: return Color.FromArgb(six, ff, ff);
                case 15: return Color.FromArgb(ff, ff, ff);
            }

            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Entry i uses colour i % 16 as foreground and i / 16 as background, so entry 31 is colour
        /// 15 on colour 1.
        /// </summary>
        public void CreateANSIColorPalette()
        {
            int i;

            for (i=0;i<SELECTED_STYLE_INDEX;i++)
            {
                stylePallete[i]=new Style(GetANSIColorEntry(i%16),GetANSIColorEntry(i/16));
            }
        }

        /// <summary>
        /// Recomputes the whole cells that fit (physical size) and the virtual size (at least the
        /// minimums). The buffer grows if the window shows more rows than it holds. The cursor is
        /// then brought back onto the virtual screen, and the view follows the end of the data.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // A zero-size client (for example while minimised) would give 0 rows and columns, so
            // the layout is kept. So it is before the first font is measured: under Mono the
            // handle, created while measuring, reports its size first.
            if ((this.ClientSize.Width == 0 && this.ClientSize.Height == 0) || fontWidth == 0)
                return;

            physCols = (ClientSize.Width / fontWidth);
            physRows = (ClientSize.Height / fontHeight);

            if (physCols < minCols)
                virtCols = minCols;
            else
                virtCols = physCols;

            if (physRows < minRows)
                virtRows = minRows;
            else
                virtRows = physRows;

            if (physRows > maxBufferLines)
                MaxBufferLines = physRows;

            // A smaller screen can leave the cursor above it. Each step goes through CursorLF,
            // including its echo to OnWriteRawData and its timestamp check.
            while (CursorPos.Y < 0)
                CursorLF();

            while (CursorPos.X >= virtCols)
                CursorBack();

            AutoScrollToEndOfData();

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// The setter raises OnAutoScrollChanged even when the value is unchanged. Turning it on
        /// jumps to the end of the data at once.
        /// </summary>
        public bool AutoScrollOnNewData
        {
            set
            {
                if (OnAutoScrollChanged != null)
                {
                    OnAutoScrollChanged(value);
                }

                this.autoScrollEnabled = value;

                if (this.autoScrollEnabled)
                    AutoScrollToEndOfData();
            }
            get
            {
                return this.autoScrollEnabled;
            }
        }

        /// <summary>
        /// The scroll area is minCols columns wide and as tall as the stored lines, but at least
        /// minRows, so horizontal scrolling appears only when the window is narrower than the
        /// minimum width.
        /// </summary>
        protected void AdjustScrollBars()
        {
            if (updatesSuspended)
                return;

            int actualRows;

            if (numLines >= minRows)
                actualRows = numLines;
            else
                actualRows = minRows;

            Size scrollableSize = new Size(minCols * fontWidth, actualRows * fontHeight);
            AutoScrollMinSize = scrollableSize;
        }

        protected void InvalidateCursor()
        {
            if (updatesSuspended)
                return;

            InvalidateCells(cursorPhysY, cursorPhyX, 1);
        }

        /// <summary>
        /// Takes a physical row and converts it to a screen row using lineOrigin and the ring
        /// capacity. The rectangle is one pixel wider on each side to cover the unfocused cursor
        /// outline.
        /// </summary>
        protected void InvalidateCells(int row, int col, int numCells)
        {
            int actualRow;

            actualRow = (row - lineOrigin);
            if (actualRow < 0)
                actualRow += maxBufferLines;

            this.Invalidate(new Rectangle(
                (col * fontWidth) + AutoScrollPosition.X - 1, //take some extra
                (actualRow * fontHeight) + AutoScrollPosition.Y, //at edges for cursor
                (numCells * fontWidth) + 2, fontHeight));
        }

        /// <summary>
        /// When auto-scroll is off and the ring is full, each new line shifts every stored line up
        /// by one. Scrolling one line less down keeps the same text in view: a getter Y of -800
        /// with fontHeight 16 becomes 784. Everything is repainted because all rows moved.
        /// </summary>
        protected void ScrollVirtualScreenDown()
        {
            if (updatesSuspended)
                return;

            if (!autoScrollEnabled && numLines == maxBufferLines)
            {
                Point pt;

                pt = AutoScrollPosition;
                // Applies only when the view is more than one line from the top.
                if (pt.Y + fontHeight < 0)
                {
                    pt.Y = -fontHeight - pt.Y;
                    AutoScrollPosition = pt;
                }
            }

            this.Invalidate();
        }
#endregion
#region LOSE FOCUS EVENT
        /// <summary>
        /// Repaints the cursor cell so it changes from the filled block to the outline.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            InvalidateCursor();
            base.OnLostFocus(e);
        }
#endregion
#region DEBUG UTILITES
        /// <summary>
        /// Builds a new TerminalControlDebugData from this control on every read.
        /// </summary>
        public TerminalControlDebugData DebugData
        {
            get
            {
                return new TerminalControlDebugData(this);
            }
        }
#endregion
#region CONNECTED
        /// <summary>
        /// Turns the cursor on or off; DrawCursor checks this flag.
        /// </summary>
        public bool Connected
        {
            get
            {
                return connected;
            }
            set
            {
                if (connected == value)
                    return;

                connected = value;
                Invalidate(); //cursor will appear or disappear
            }
        }
#endregion
#region GET SELECTED TEXT
        /// <summary>
        /// Returns the selected text with lines joined by CR LF, or null when there is no selection
        /// or its end comes before its start. The row order is checked in scroll-relative terms, so
        /// a selection crossing the end of the ring array still counts correctly.
        /// </summary>
        public string GetSelectedText()
        {
            if (selection == null)
                return null;

            int actualStartRow = (selection.startRow - lineOrigin);

            if (actualStartRow < 0)
                actualStartRow += numLines;

            int actualEndRow = (selection.endRow - lineOrigin);
            if (actualEndRow < 0)
                actualEndRow += numLines;

            int numLinesSpanned = actualEndRow - actualStartRow + 1;

            if (numLinesSpanned <= 0)
                return null;

            StringBuilder returnValue = new StringBuilder();

            // On a multi-line selection the first line runs from startCol to its end, middle lines
            // are copied whole, and the last line runs from column 0 to endCol.
            if (selection.startRow != selection.endRow)
            {
                returnValue.Append(buff[selection.startRow].ToString(selection.startCol,
                    buff[selection.startRow].Length - 1));

                for (int i = 1; i < numLinesSpanned - 1; i++)
                {
                    returnValue.Append("\r\n");
                    returnValue.Append(buff[(selection.startRow + i) % maxBufferLines].ToString());
                }

                returnValue.Append("\r\n");
                returnValue.Append(buff[selection.endRow].ToString(0, selection.endCol));
            }
            else
            {
                returnValue.Append(buff[selection.startRow].ToString(selection.startCol, selection.endCol));
            }

            return returnValue.ToString();
        }
#endregion
#region SCREEN ALIAS
        public int NumLines
        {
            get
            {
                return numLines;
            }
        }

        /// <summary>
        /// index 0 is the oldest stored line. A line slot that is still null reads as an empty
        /// string.
        /// </summary>
        public string GetLineDataAt(int index)
        {
            int physDataIndex;

            if (index < 0 || index >= numLines)
                throw new IndexOutOfRangeException();

            physDataIndex = (lineOrigin + index) % maxBufferLines;

            if (buff[physDataIndex] == null)
                return string.Empty;

            return buff[physDataIndex].ToString();
        }
#endregion
#region ON SCROLL
        /// <summary>
        /// Scrolling to the bottom turns auto-scroll on, and scrolling away turns it off.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            CheckScrollSettingsForNewAutoScroll();
        }
#endregion
#region SELECTION
        /// <summary>
        /// Classifies a physical row against the selection. The end rows are found by comparing
        /// indices directly. Rows between them are found after conversion to scroll-relative order,
        /// so wrap-around works: with lineOrigin 990 in a full 1000-line ring, start 995 and end 3
        /// become 5 and 13, and row 0 becomes 10, so it is Full.
        /// </summary>
        protected SelectionInfo.LineSelectedStatus GetLineSelectionStatus(int whichPhysRow)
        {
            if (this.selection == null)
                return SelectionInfo.LineSelectedStatus.None;

            if (whichPhysRow == selection.startRow && whichPhysRow == selection.endRow)
                return SelectionInfo.LineSelectedStatus.PartialBoth;

            if (whichPhysRow == selection.startRow)
                return SelectionInfo.LineSelectedStatus.PartialStart;

            if (whichPhysRow == selection.endRow)
                return SelectionInfo.LineSelectedStatus.PartialEnd;

            int actualStartRow = (selection.startRow - lineOrigin);

            if (actualStartRow < 0)
                actualStartRow += numLines;

            int actualEndRow = (selection.endRow - lineOrigin);
            if (actualEndRow < 0)
                actualEndRow += numLines;

            int which = whichPhysRow - lineOrigin;
            if (which < 0)
                which += numLines;

            if (which > actualStartRow && which < actualEndRow)
                return SelectionInfo.LineSelectedStatus.Full;

            return SelectionInfo.LineSelectedStatus.None;
        }

        /// <summary>
        /// Assigned selections are not clipped, only repainted.
        /// </summary>
        public SelectionInfo Selection
        {
            get
            {
                return this.selection;
            }
            set
            {
                this.selection = value;
                Invalidate();
            }
        }

        /// <summary>
        /// endCol starts at int.MaxValue, and ClipSelection trims it to the last character of the
        /// newest line.
        /// </summary>
        public void SelectAll()
        {
            selection = new SelectionInfo
                (((lineOrigin) % maxBufferLines), 0, ((lineOrigin + numLines - 1) % maxBufferLines), int.MaxValue);
            ClipSelection();
            Invalidate();
        }
#endregion
#region MOUSE EVENTS
        /// <summary>
        /// A left press clears any selection, takes focus and records the start cell, in
        /// scroll-relative rows, for the drag that follows.
        /// </summary>
        private void TerminalControl_MouseDown(object sender, MouseEventArgs e)
        {
            int row;
            int col;

            if (e.Button != MouseButtons.Left)
                return;

            this.Focus();

            if (this.selection != null)
                this.selection = null;

            ClientPointToBuffer(e.X, e.Y, out row, out col);
            mouseTracking = true;
            mouseStartCol = col;
            mouseStartRow = row;
            Invalidate();
        }

        /// <summary>
        /// Builds the selection from the drag start to the pointer, ordered so the start comes
        /// first, and converts both ends to physical rows. A pointer above the control snaps to the
        /// top-left cell, and other out-of-range positions are clamped to the edge.
        /// </summary>
        private void TerminalControl_MouseMove(object sender, MouseEventArgs e)
        {
            Rectangle rect;
            int row;
            int col;
            int startPhys;
            int x = e.X;
            int y = e.Y;

            if (!mouseTracking)
                return;

            if (y > this.ClientRectangle.Height)
            {
                rect = this.ClientRectangle;
                y = rect.Height - 1;
            }
            else if (y < 0)
            {
                y = 0;
                x = 0;
            }

            if (x > this.ClientRectangle.Width)
                x = this.ClientRectangle.Width - 1;
            else if (x < 0)
                x = 0;

            ClientPointToBuffer(x, y, out row, out col);

            if (row >= maxBufferLines)
                row = maxBufferLines - 1;

            // Rows are compared before conversion because physical indices don't keep screen order
            // once the ring has wrapped.
            if (mouseStartRow == row)
            {
                startPhys = (row + lineOrigin) % maxBufferLines;

                //same line
                if (mouseStartCol < col)
                    selection = new SelectionInfo(startPhys, mouseStartCol, startPhys, col);
                else
                    selection = new SelectionInfo(startPhys, col, startPhys, mouseStartCol);
            }
            else if (mouseStartRow < row)
            {
                //forward
                selection = new SelectionInfo((mouseStartRow + lineOrigin) % maxBufferLines, mouseStartCol,
                    (row + lineOrigin) % maxBufferLines, col);
            }
            else
            {
                //backward
                selection = new SelectionInfo((row + lineOrigin) % maxBufferLines, col,
                    (mouseStartRow + lineOrigin) % maxBufferLines, mouseStartCol);
            }

            Invalidate();
        }

        /// <summary>
        /// Trims a selection to stored data. It is removed if it starts on a missing line or past
        /// the end of a single line. A start past the end of its line moves to column 0 of the next
        /// line. The end row and end column are clamped to the data.
        /// </summary>
        protected void ClipSelection()
        {
            if (selection == null)
                return;

            if (selection.startRow >= numLines || buff[selection.startRow] == null)
            {
                selection = null;
                return;
            }

            if (selection.startCol >= buff[selection.startRow].Length)
            {
                if (selection.startRow >= numLines || selection.startRow == selection.endRow)
                {
                    selection = null;
                    return;
                }

                selection.startCol = 0;
                selection.startRow = (selection.startRow + 1) % numLines;
            }

            if (selection.endRow >= numLines)
                selection.endRow = numLines - 1;

            if (buff[selection.endRow] == null)
            {
                selection = null;
                return;
            }

            if (selection.endCol >= buff[selection.endRow].Length)
                selection.endCol = buff[selection.endRow].Length - 1;

            return;
        }

        /// <summary>
        /// Ends the drag and trims the selection to real text.
        /// </summary>
        private void TerminalControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            mouseTracking = false;
            ClipSelection();
            Invalidate();
        }

        /// <summary>
        /// Selects the word under the pointer, bounded by wordDelimiters. In "foo=bar", a click on
        /// column 5 finds no delimiter to the right, so the end is column 6; the '=' at column 3 is
        /// the nearest on the left, so the start is 4, giving "bar".
        /// </summary>
        private void TerminalControl_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Point mouse = this.PointToClient(MousePosition);
                int row;
                int col;
                string strBuff;
                int offset;

                // The scroll-relative row is shifted by lineOrigin to get the buff index.
                ClientPointToBuffer(mouse.X, mouse.Y, out row, out col);
                // The row is converted to a physical index only when it lies within the stored
                // lines. Other rows fail the check below.
                if (row < numLines)
                    row = (row + lineOrigin) % maxBufferLines;

                if (row >= numLines || buff[row] == null)
                    return;

                if (col >= buff[row].Length)
                    return;

                selection = new SelectionInfo(row, col, row, col);
                strBuff = buff[row].ToString();

                offset = strBuff.IndexOfAny(wordDelimiters, col);
                if (offset == -1)
                    selection.endCol = buff[row].Length - 1;
                else
                    selection.endCol = offset - 1;

                if (selection.endCol < 0)
                    selection.endCol = 0;

                offset = strBuff.LastIndexOfAny(wordDelimiters, col);
                if (offset == -1)
                    selection.startCol = 0;
                else
                    selection.startCol = offset + 1;

                if (selection.startCol >= buff[row].Length)
                    selection.startCol = buff[row].Length - 1;

                Invalidate();
                return;
            }
            catch
            {
            }
        }
#endregion
#region PRIVATE HELPER ROUTINES
        /// <summary>
        /// Treats the view as at the end when the content's bottom edge meets the client bottom
        /// exactly, or when there is no vertical scrollbar. AutoScrollOnNewData is assigned only
        /// when that differs from the current setting.
        /// </summary>
        protected void CheckScrollSettingsForNewAutoScroll()
        {
            bool atEnd = false;
            if (VerticalScroll.Visible)
            {
                if (AutoScrollMinSize.Height + AutoScrollPosition.Y - this.ClientSize.Height == 0)
                    atEnd = true;
            }
            else
            {
                atEnd = true;
            }

            if (this.autoScrollEnabled != atEnd)
                AutoScrollOnNewData = atEnd;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            CheckScrollSettingsForNewAutoScroll();
        }

        /// <summary>
        /// Lets other code pass mouse-wheel input to this control, with the same auto-scroll
        /// update.
        /// </summary>
        public void ScrollWithMouse(MouseEventArgs e)
        {
            OnMouseWheel(e);
        }   
#endregion
#region PROTECTED INTERNAL STRUCTURES
        /// <summary>
        /// One terminal line: raw bytes plus one palette index per cell, stored as a byte, so line
        /// cells hold only indexes 0–255. Cells past dataLength, and gaps left before a write, show
        /// as spaces in the line's defaultStyle.
        /// </summary>
        protected class TerminalLineEntry
        {
            public static int dataGrowIncrement = 10;
            /// <summary>
            /// Scratch buffer shared by every line in the process; it grows to the longest range
            /// converted. Each call builds new strings from it, so no string refers to it.
            /// </summary>
            protected static byte[] tempBuffer = new byte[dataGrowIncrement];
            public static byte[] charMap = new byte[256];

            protected byte[] data;
            protected byte[] styleData;
            /// <summary>
            /// dataLength is the number of cells in use. The arrays can be longer because they grow
            /// with slack.
            /// </summary>
            public int dataLength;
            public int defaultStyle;

            public TerminalLineEntry(int defaultStyle)
            {
                this.defaultStyle = defaultStyle;
            }

            public int Length
            {
                get
                {
                    if (data == null)
                        return 0;
                    else
                        return dataLength;
                }
            }

            /// <summary>
            /// Overwrites count cells from destIndex; it does not shift existing cells. Columns
            /// skipped before destIndex hold zero bytes in the default style. On an empty line, 3
            /// bytes at column 5 give arrays of 8 and dataLength 8. Writing 5 more at column 6
            /// needs 11 cells, so the arrays grow to 21 and dataLength becomes 11.
            /// </summary>
            public void InsertData(int style, int destIndex,
                byte[] newData, int bStart, int count)
            {
                int i;
                int finalDataLength = destIndex + count;

                if (finalDataLength < dataLength)
                    finalDataLength = dataLength;

                if (data == null)
                {
                    data = new byte[finalDataLength];
                    styleData = new byte[finalDataLength];

                    for (i = 0; i < destIndex; i++)
                        styleData[i] = (byte)defaultStyle;

                    dataLength = data.Length;
                }

                if (data.Length < finalDataLength)
                {
                    byte[] oldData;
                    byte[] oldStyle;

                    oldData = data;
                    oldStyle = styleData;
                    // Growth leaves dataGrowIncrement spare cells, and the new style cells take
                    // the line's default style.
                    data = new byte[finalDataLength + dataGrowIncrement];
                    styleData = new byte[finalDataLength + dataGrowIncrement];
                    Buffer.BlockCopy(oldData, 0, data, 0, oldData.Length);
                    Buffer.BlockCopy(oldStyle, 0, styleData, 0, oldStyle.Length);

                    for (i=oldStyle.Length; i < styleData.Length; i++)
                        styleData[i] = (byte)defaultStyle;
                }

                dataLength = finalDataLength;

                Buffer.BlockCopy(newData, bStart, data, destIndex, count);

                for (i = 0; i < count; i++)
                    styleData[destIndex + i] = (byte)style;
            }

            /// <summary>
            /// Positions past the data give a space and the default style, so the cursor can be
            /// drawn past the end of the line.
            /// </summary>
            public char CharAt(int col)
            {
                if (data == null || col >= dataLength)
                   return ' ';

                return (char)data[col];
            }

            public int StyleAt(int col)
            {
                if (data == null || col >= dataLength)
                    return defaultStyle;

                return styleData[col];
            }

            /// <summary>
            /// Splits cells startIndex..endIndex into runs of equal effective style (stored style
            /// or selection) and returns the run count. For styles 7,7,256,256,7 the result is 3
            /// runs. An empty range, or an end past dataLength, returns 0 with null arrays.
            /// </summary>
            public int GetStringDataWithStyle(int startIndex, int endIndex,
                SelectionInfo selection,
                SelectionInfo.LineSelectedStatus selectionStatus,
                out int[] outStyleData,
                out string[] outStrData)
            {
                int strLen = endIndex - startIndex + 1;
                int i;
                int currentStyle;
                int runCount = 1;
                int startOfRun;
                int newStyle;

                if (data == null || strLen <= 0 || endIndex >= dataLength)
                {
                    outStyleData = null;
                    outStrData = null;
                    return 0;
                }

                currentStyle = GetStyleOfChar(startIndex, selection, selectionStatus);
                // First pass only counts runs so the output arrays can be sized exactly.
                for (i = startIndex + 1; i <= endIndex; i++)
                {
                    newStyle = GetStyleOfChar(i, selection, selectionStatus);

                    if (newStyle != currentStyle)
                    {
                        runCount++;
                        currentStyle = newStyle;
                    }
                }

                outStyleData = new int[runCount];
                outStrData = new string[runCount];

                //get max
                if (tempBuffer.Length <= endIndex)
                    tempBuffer = new byte[endIndex + 1];

                currentStyle = GetStyleOfChar(startIndex, selection, selectionStatus);
                startOfRun = startIndex;
                runCount = 0;

                //fill
                for (i = startIndex; i <= endIndex; i++)
                {
                    newStyle = GetStyleOfChar(i, selection, selectionStatus);

                    // The finished run covers startOfRun..i-1, which the map has already filled,
                    // because the current cell is copied into tempBuffer only after this check.
                    if (newStyle != currentStyle)
                    {
                        outStyleData[runCount] = currentStyle;
                        outStrData[runCount] = System.Text.Encoding.ASCII.GetString(tempBuffer, startOfRun, i - startOfRun);
                        currentStyle = newStyle;
                        runCount++;
                        startOfRun = i;
                    }

                    tempBuffer[i] = charMap[data[i]];
                }

                if (startOfRun <= endIndex)
                {
                    outStyleData[runCount] = currentStyle;
                    outStrData[runCount] = System.Text.Encoding.ASCII.GetString(tempBuffer, startOfRun, endIndex - startOfRun + 1);
                    runCount++;
                }

                return runCount;
            }

            /// <summary>
            /// Returns the selection style for cells inside the selection. PartialStart covers
            /// startCol to the end of the line, PartialEnd covers column 0 to endCol, and
            /// PartialBoth covers only startCol..endCol.
            /// </summary>
            protected int GetStyleOfChar(int index,
                SelectionInfo selection, SelectionInfo.LineSelectedStatus selStatus)
            {
                switch (selStatus)
                {
                    case SelectionInfo.LineSelectedStatus.None:
                        return styleData[index];
                    case SelectionInfo.LineSelectedStatus.PartialStart:
                        if (index < selection.startCol)
                            return styleData[index];
                        else
                            return SELECTED_STYLE_INDEX;
                    case SelectionInfo.LineSelectedStatus.PartialEnd:
                        if (index > selection.endCol)
                            return styleData[index];
                        else
                            return SELECTED_STYLE_INDEX;
                    case SelectionInfo.LineSelectedStatus.PartialBoth:
                        if ((index >= selection.startCol) && (index <= selection.endCol))
                            return SELECTED_STYLE_INDEX;
                        else
                            return styleData[index];
                    case SelectionInfo.LineSelectedStatus.Full:
                        return SELECTED_STYLE_INDEX;
                }

                //can't ever get here
                return styleData[index];
            }

            /// <summary>
            /// Maps the cells through charMap into an ASCII string. Columns past the allocated
            /// array become spaces, and a null line or reversed range gives an empty string.
            /// </summary>
            public string ToString(int startIndex, int endIndex)
            {
                int len = (endIndex - startIndex) + 1;
                int bufIndex;
                int i;

                if (data == null || len <= 0)
                    return string.Empty;

                if (tempBuffer.Length<len)
                    tempBuffer=new byte[len];

                bufIndex=0;
                for (i=startIndex;i<=endIndex;i++)
                {
                    if (i<data.Length)
                        tempBuffer[bufIndex]=charMap[data[i]];
                    else
                        tempBuffer[bufIndex]=(byte)' ';

                    bufIndex++;
                }

                return System.Text.Encoding.ASCII.GetString(tempBuffer,0,len);
            }

            public string ToString(int startIndex)
            {
                return ToString(startIndex, dataLength - 1);
            }

            public override string ToString()
            {
                return ToString(0, dataLength - 1);
            }
        }

    /// <summary>
    /// State shared by Search and SearchNext. cursorRow and cursorCol give the physical row and
    /// column where the next attempt starts, and startRow and startCol record where the search
    /// began.
    /// </summary>
    public class SearchInfo
        {
            public enum SearchDirection
            {
                Forward,
                Backward,
                ForwardFromBeginning,
                BackwardFromEnd
            }

            public enum SearchType
            {
                CaseSensitive,
                IgnoreCase
            }

            public string searchStr;
            public int cursorCol;
            public int cursorRow;
            public int startCol;
            public int startRow;
            
            public SearchDirection direction;
            public SearchType type;
        }
#endregion
    }
}
