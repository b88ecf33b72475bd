/*
 * Drives MainForm's terminal features through their handlers and checks what can be seen
 * afterwards: the text on screen, the style of single cells, the bytes a local TCP peer receives,
 * the files written and the dialogs shown. Helpers call handlers by name, feed bytes as if they
 * had been received, read the screen as newline-joined lines and open a real tcpClient connection
 * to a loopback listener. Dispose closes any connection and recording and puts back ASCII display,
 * timestamps off, CR conversion off and the saved confirmation flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using Dir = ClearTerminal.TerminalControl.SearchInfo.SearchDirection;
using Kind = ClearTerminal.TerminalControl.SearchInfo.SearchType;

namespace ClearTerminal.Tests
{
    /// <summary>
    /// Commands, display modes, search, recording and the tool windows, as MainForm joins them.
    /// Each test starts from a cleared screen and restores what it changed.
    /// </summary>
    public class TerminalTests : IDisposable
    {
        private static MainForm Form { get { return UiHost.Form; } }
        /// <summary>
        /// Looked up on every use, so each test works on the live control.
        /// </summary>
        private static TerminalControl Term { get { return UiHost.Get<TerminalControl>(Form, "term"); } }
        private static FileRecorder Recorder { get { return UiHost.Get<FileRecorder>(Form, "fileRecorder"); } }
        /// <summary>
        /// Captured when the instance is built, before the constructor turns the flag off, so
        /// Dispose can put the original value back.
        /// </summary>
        private readonly bool confirmOnClose = MainForm.ConfirmOnConnectionClosed;

        public TerminalTests()
        {
            // Off so that closing a connection in Dispose raises no question.
            MainForm.ConfirmOnConnectionClosed = false;
            UiHost.Ui(() => Term.ClearBuffer());
            // Drops dialog texts left by earlier tests.
            UiHost.TakeDialogs();
        }

        public void Dispose()
        {
            UiHost.OnDialog = null;
            UiHost.Ui(() =>
            {
                // Closes any connection a test opened; with the confirmation off this shows no
                // prompt.
                UiHost.Call(Form, "ConfirmAndCloseConnection");
                if (Recorder.Active) Recorder.EndRecording();
            });
            Menu("aSCIIToolStripMenuItem");
            Menu("TimestampMenuItem_Off", "On_View_Timestamp_Menu_Item");
            MainForm.ConvertCrToCrLf = false;
            MainForm.ConfirmOnConnectionClosed = confirmOnClose;
            UiHost.TakeDialogs();
        }

        /// <summary>
        /// One handler serves all the display mode items, so the item passed as sender selects the
        /// mode.
        /// </summary>
        private static void Menu(string item, string handler = "On_Display_Mode_Change")
        {
            UiHost.Ui(() => { UiHost.Call(Form, handler, UiHost.Get<ToolStripMenuItem>(Form, item), EventArgs.Empty); });
        }

        private static void Click(string handler) { UiHost.Ui(() => { UiHost.Call(Form, handler, Form, EventArgs.Empty); }); }

        private static void Feed(string text) { Feed(Encoding.ASCII.GetBytes(text)); }

        /// <summary>
        /// ProcessIncomingData receives the bytes and their count as if they had arrived on a
        /// connection; the third argument is null.
        /// </summary>
        private static void Feed(params byte[] data) { UiHost.Ui(() => { UiHost.Call(Form, "ProcessIncomingData", data, data.Length, null); }); }

        /// <summary>
        /// Joins the buffer's lines with \n and adds no trailing separator, as the exact-match
        /// asserts expect.
        /// </summary>
        private static string Screen() { return UiHost.Ui(() => string.Join("\n", Enumerable.Range(0, Term.NumLines).Select(Term.GetLineDataAt))); }

        /// <summary>The palette slot the terminal stored for one cell.</summary>
        private static int StyleAt(int line, int col)
        {
            // Reads the terminal's private line array at lineOrigin + line, because the buffer is
            // a ring whose first line moves once it wraps, and asks that line for the style slot
            // of column col.
            return UiHost.Ui(() => (int)UiHost.Call(UiHost.Get<Array>(Term, "buff").GetValue(Term.lineOrigin + line), "StyleAt", col));
        }

        /// <summary>Opens a tcpClient connection to a local listener as the hotkey command does.</summary>
        private static void WithPeer(Action<TcpClient> body)
        {
            // Port 0 picks a free port, and the accept is started before the connect command so
            // the incoming connection is caught.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                string options = "action=open, type=tcpClient, host=127.0.0.1, port=" + ((IPEndPoint)listener.LocalEndpoint).Port;
                UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList(options)); });
                // Fails after 5 s if the command never connected; reads from the peer give up
                // after 3 s instead of hanging.
                Assert.True(accept.Wait(5000), "no connection arrived");
                using (TcpClient peer = accept.Result)
                {
                    peer.GetStream().ReadTimeout = 3000;
                    body(peer);
                }
            }
            finally { listener.Stop(); }
        }

        private static string Read(TcpClient peer, int count)
        {
            byte[] buf = new byte[count];
            int got = 0, n = 1;
            while (got < count && n > 0) got += n = peer.GetStream().Read(buf, got, count - got);
            return Encoding.ASCII.GetString(buf, 0, got);
        }

        /// <summary>
        /// Searches the whole control tree and takes the first match, throwing if there is none.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Sends commands to a TCP peer and checks the CR terminator, the styles of echoed and
        /// received text, that keystrokes go out one by one, and the history limit and reordering.
        /// </summary>
        [Fact]
        public void CommandGoesOutWithCrEntersTheHistoryAndItsEchoIsDrawnInTheCommandColour()
        {
            ComboBox box = UiHost.Get<ComboBox>(Form, "CommandBox");
            object[] saved = UiHost.Ui(() => box.Items.Cast<object>().ToArray());
            int savedMax = Form.maxCommandHistoryCount;
            Action<string> command = c => UiHost.Ui(() => { box.Text = c; UiHost.Call(Form, "DoCommand"); });
            try
            {
                WithPeer(peer =>
                {
                    command("AT");
                    Assert.Equal("AT\r", Read(peer, 3));
                    // The peer echoes the command and answers OK; column 1 of row 0 is the T of
                    // the echo, which must carry the echo style, and row 1 the received-data
                    // style.
                    peer.GetStream().Write(Encoding.ASCII.GetBytes("AT\r\nOK\r\n"), 0, 8);
                    Assert.True(UiHost.WaitFor(() => Screen().StartsWith("AT\nOK")), Screen());
                    Assert.Equal(MainForm.ECHOED_STYLE_INDEX, StyleAt(0, 1));
                    Assert.Equal(MainForm.RX_DATA_STYLE_INDEX, StyleAt(1, 0));

                    // Keys typed in the terminal go out one byte each.
                    UiHost.Ui(() => { UiHost.Call(Form, "term_KeyPress", Term, new KeyPressEventArgs('x')); });
                    Assert.Equal("x", Read(peer, 1));
                });

                // The history keeps its size and moves a repeat (any case) to the end.
                UiHost.Ui(() => box.Items.Clear());
                // With a limit of 3: one; one,two; ONE matches one ignoring case and moves it last
                // as two,one, keeping its text; three gives two,one,three; four pushes out the
                // oldest, two, leaving one,three,four.
                Form.maxCommandHistoryCount = 3;
                foreach (string c in new[] { "one", "two", "ONE", "three", "four" }) command(c);
                Assert.Equal(new object[] { "one", "three", "four" }, UiHost.Ui(() => box.Items.Cast<object>().ToArray()));
            }
            finally
            {
                Form.maxCommandHistoryCount = savedMax;
                UiHost.Ui(() => { box.Items.Clear(); box.Items.AddRange(saved); });
            }
        }

        [Fact]
        public void DisplayModesCrToCrLfAndTimestampsFormatTheReceivedBytes()
        {
            // Hex shows A CR LF as 41 0D 0A and decimal pads to three digits as 200 and 007; every
            // byte is followed by a space and neither mode breaks the line.
            Menu("hexToolStripMenuItem");
            Feed("A\r\n");
            Menu("decimalToolStripMenuItem");
            Feed(200, 7);
            Assert.Equal("41 0D 0A 200 007 ", Screen());

            UiHost.Ui(() => Term.ClearBuffer());
            Menu("mixedToolStripMenuItem");
            // Mixed mode shows printable characters as they are and control bytes as hex in
            // braces, and the LF also ends the line, hence the trailing \n.
            Feed("x\r\ty\n");
            Assert.Equal("x{0D}{09}y{0A}\n", Screen());

            UiHost.Ui(() => Term.ClearBuffer());
            Menu("aSCIIToolStripMenuItem");
            // Choosing the current mode again from the menu keeps it the one checked.
            string[] modes = { "aSCIIToolStripMenuItem", "hexToolStripMenuItem", "decimalToolStripMenuItem", "mixedToolStripMenuItem" };
            // Clicking the checked item twice must not uncheck it.
            UiHost.Ui(() => { UiHost.Get<ToolStripMenuItem>(Form, modes[0]).PerformClick(); UiHost.Get<ToolStripMenuItem>(Form, modes[0]).PerformClick(); });
            Assert.Equal(new[] { true, false, false, false }, UiHost.Ui(() => modes.Select(m => UiHost.Get<ToolStripMenuItem>(Form, m).Checked).ToArray()));
            // A lone CR returns to column 0, so "ab\rc" overwrites a and leaves "cb"; once
            // ConvertCrToCrLf is on, "d\re" puts e on a line of its own.
            Feed("ab\rc\r\n");
            MainForm.ConvertCrToCrLf = true;
            Feed("d\re");
            Assert.Equal("cb\nd\ne", Screen());

            // A timestamp is due after the line feed, so the first line gets one too.
            Feed("\n");
            UiHost.Ui(() => Term.ClearBuffer());
            // Style3 prints in brackets two-digit fields and a three-digit field separated by
            // non-word characters, then a space; with conversion still on, the CR in "one\rtwo"
            // starts a second stamped line.
            Menu("TimestampMenuItem_Style3", "On_View_Timestamp_Menu_Item");
            Feed("one\rtwo");
            Assert.Matches(new Regex(@"^\[\d\d\W\d\d\W\d\d\W\d{3}\] one\n\[\d\d\W\d\d\W\d\d\W\d{3}\] two$"), Screen());
        }

        [Fact]
        public void SearchFindsEachDirectionAndCaseAndSelectAllCopies()
        {
            Feed("alpha Beta\r\ngamma beta\r\nend");
            TerminalControl t = Term;
            // Gives "row:col:text" of the selection after a successful search, or "none".
            Func<Func<bool>, string> sel = search => UiHost.Ui(() =>
                search() ? t.Selection.startRow + ":" + t.Selection.startCol + ":" + t.GetSelectedText() : "none");

            // IgnoreCase from the beginning finds Beta at row 0 column 6, SearchNext then finds
            // beta on row 1, and a third search finds nothing; a case-sensitive backward search
            // for Beta later lands back on row 0.
            Assert.Equal("0:6:Beta", sel(() => t.Search("beta", Kind.IgnoreCase, Dir.ForwardFromBeginning)));
            Assert.Equal("1:6:beta", sel(t.SearchNext));
            Assert.Equal("none", sel(t.SearchNext));
            Assert.Equal("1:6:beta", sel(() => t.Search("beta", Kind.CaseSensitive, Dir.Forward)));
            Assert.Equal("1:6:beta", sel(() => t.Search("beta", Kind.IgnoreCase, Dir.BackwardFromEnd)));
            Assert.Equal("0:6:Beta", sel(() => t.Search("Beta", Kind.CaseSensitive, Dir.Backward)));
            Assert.Equal("none", sel(() => t.Search("zzz", Kind.IgnoreCase, Dir.ForwardFromBeginning)));

            Click("On_Edit_SelectAll");
            Assert.Equal("alpha Beta\r\ngamma beta\r\nend", UiHost.Ui(() => t.GetSelectedText()));
            // Row 0 column 5 is the space between alpha and Beta, a cell with no glyph, so its
            // background must show the selection colour.
            Assert.Equal(t.SelectionStyle.BackColor.ToArgb(), UiHost.Ui(() => CellBackground(t, 0, 5)));
            Click("On_Edit_Copy");
            Assert.Equal("alpha Beta\r\ngamma beta\r\nend", UiHost.Ui(() => Clipboard.GetText()));

            // A double-click selects the word under the pointer, also once the ring has wrapped.
            int maxLines = UiHost.Ui(() => t.MaxBufferLines);
            try
            {
                // The line count fed is read back after the assignment and 10 more lines are
                // written, so the ring must wrap and lineOrigin moves off 0.
                UiHost.Ui(() => t.MaxBufferLines = 1);
                Feed(string.Concat(Enumerable.Range(0, UiHost.Ui(() => t.MaxBufferLines) + 10).Select(i => "w" + i + " x\r\n")));
                Assert.NotEqual(0, t.lineOrigin);
                string clicked = UiHost.Ui(() =>
                {
                    int fontHeight = UiHost.Get<int>(t, "fontHeight");
                    // The pointer goes 2 px in and half a row down in the first visible row,
                    // because the double-click handler works from the pointer's current position.
                    Cursor.Position = t.PointToScreen(new System.Drawing.Point(2, fontHeight / 2));
                    UiHost.Call(t, "TerminalControl_DoubleClick", t, EventArgs.Empty);
                    // The expected word is the first token of the line at the top of the scrolled
                    // view; -AutoScrollPosition.Y / fontHeight gives that row.
                    return t.GetLineDataAt(-t.AutoScrollPosition.Y / fontHeight).Split(' ')[0];
                });
                Assert.Equal(clicked, UiHost.Ui(() => t.GetSelectedText()));
            }
            finally
            {
                UiHost.Ui(() => t.MaxBufferLines = maxLines);
            }
        }

        /// <summary>
        /// Paints the control over magenta and returns the colour at the top left of a cell, which
        /// holds no glyph: the cell's background, or magenta when it was left unpainted.
        /// </summary>
        private static int CellBackground(TerminalControl t, int row, int col)
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(t.ClientSize.Width, t.ClientSize.Height))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.Magenta);
                UiHost.Call(t, "OnPaint", new PaintEventArgs(g, t.ClientRectangle));
                // AutoScrollPosition.Y is zero or negative, so adding it moves the row to where it
                // is drawn in the scrolled client area.
                return bmp.GetPixel(UiHost.Get<int>(t, "fontWidth") * col, UiHost.Get<int>(t, "fontHeight") * row + t.AutoScrollPosition.Y).ToArgb();
            }
        }

        /// <summary>
        /// The dialog opens with the current selection, a failed search for zzz is reported and the
        /// same dialog shows again, and BETA searched backward from the end then selects the
        /// lower-case beta on row 1, so the dialog's default search ignores case.
        /// </summary>
        [Fact]
        public void FindDialogIsPrefilledAndReopensAfterAFailedSearch()
        {
            Feed("alpha Beta\r\ngamma beta");
            UiHost.Ui(() => Term.Search("Beta", Kind.CaseSensitive, Dir.ForwardFromBeginning));
            string[] seen = new string[2];
            int shows = 0;
            UiHost.OnDialog = f =>
            {
                if (!(f is SearchForm)) return false;
                // The first answer records the prefilled text and tries zzz; the second records
                // the text shown on reopening and searches BETA.
                Action answer = () =>
                {
                    TextBox text = Find<TextBox>(f, "SearchTextBox");
                    seen[shows++] = text.Text;
                    text.Text = shows == 1 ? "zzz" : "BETA";
                    Find<ComboBox>(f, "DirectionCombo").SelectedIndex = (int)Dir.BackwardFromEnd;
                    Find<Button>(f, "FindButton").PerformClick();
                };
                // The same instance is shown again after the failed search.
                f.VisibleChanged += (s, e) => { if (f.Visible) f.BeginInvoke(answer); };
                // BeginInvoke runs the answer once the dialog's message loop is running rather
                // than inside the hook.
                f.BeginInvoke(answer);
                return true;
            };
            Click("On_Edit_Find");

            Assert.Equal(new[] { "Beta", "zzz" }, seen);
            Assert.Contains(UiHost.TakeDialogs(), d => d.Contains("Cannot find \"zzz\""));
            Assert.Equal("1:beta", UiHost.Ui(() => Term.Selection.startRow + ":" + Term.GetSelectedText()));
        }

        [Fact]
        public void RecordingWritesRawBytesOrDisplayedTextAndAppendsOrOverwrites()
        {
            string raw = Path.Combine(UiHost.Scratch, "raw.bin"), cooked = Path.Combine(UiHost.Scratch, "cooked.txt");
            File.WriteAllText(raw, "old");
            File.WriteAllText(cooked, "old");
            Menu("hexToolStripMenuItem");

            // Raw, overwriting, through the record command.
            UiHost.Ui(() => Recorder.ExecuteRecordCommand(new ParameterList("action=start, file=" + raw + ", mode=raw")));
            Feed("AB\r\n");
            UiHost.Ui(() => Recorder.EndRecording());
            Assert.Equal("AB\r\n", File.ReadAllText(raw));

            // Cooked, appending, through the dialog; OK with no file name keeps it open.
            bool stayedOpen = false;
            // The first OK has no file name and must leave the form open with a "Choose the file"
            // message; the second starts a cooked, appending recording to cooked.txt.
            UiHost.OnDialog = f =>
            {
                if (!(f is RecordToFileForm)) return false;
                f.BeginInvoke((Action)(() =>
                {
                    Find<Button>(f, "OkButton").PerformClick();
                    stayedOpen = f.Visible;
                    Find<TextBox>(f, "FileTextBox").Text = cooked;
                    Find<RadioButton>(f, "CookedRadio").Checked = true;
                    Find<CheckBox>(f, "AppendCheck").Checked = true;
                    Find<Button>(f, "OkButton").PerformClick();
                }));
                return true;
            };
            Click("On_File_Record_To_File");
            Assert.True(stayedOpen);
            Assert.Contains(UiHost.TakeDialogs(), d => d.Contains("Choose the file"));
            Assert.True(Recorder.Active);
            Feed("AB");
            Click("On_File_Stop_Recording_To_File");
            // Cooked recording keeps the displayed hex text, "41 42 ", after the old content.
            Assert.Equal("old41 42 ", File.ReadAllText(cooked));
        }

        [Fact]
        public void SaveBackBufferWritesEveryLine()
        {
            Feed("first\r\nsecond");
            string file = Path.Combine(UiHost.Scratch, "buffer.txt");
            UiHost.OnDialog = f =>
            {
                // Recognises the save dialog by its title.
                if (f.Text != "Save Back Buffer to File...") return false;
                // Mono's file dialog: the plain editable combo box holds the file name.
                AllControls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                f.BeginInvoke((Action)(() => AllControls(f).OfType<Button>().First(b => b.Text == "Save").PerformClick()));
                return true;
            };
            Click("On_File_SaveBufferToFile");
            // Every line, the last one too, ends with Environment.NewLine.
            Assert.Equal("first" + Environment.NewLine + "second" + Environment.NewLine, File.ReadAllText(file));
        }

        /// <summary>
        /// Flattens the control tree depth first, each control before its children.
        /// </summary>
        private static Control[] AllControls(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x))).ToArray(); }

        [Fact]
        public void SystemLogListsTheLogAndNewEntries()
        {
            SystemLogForm log = null;
            UiHost.OnDialog = f => { log = f as SystemLogForm; return log != null; };
            Click("On_Tools_SystemLog");
            // The form may appear after Click returns, so the test waits until the hook has seen
            // it.
            Assert.True(UiHost.WaitFor(() => log != null));
            ListView list = UiHost.Ui(() => Find<ListView>(log, "LogListView"));
            string oldest;
            Logger.Lock();
            try { oldest = Logger.LogEntries(Logger.LogIteratorType.OldestFirst).Cast<LogEntry>().First().message; }
            finally { Logger.Unlock(); }
            // Row 0 column 3 must hold the message of the oldest entry, so the list runs oldest
            // first.
            Assert.Equal(oldest, UiHost.Ui(() => list.Items[0].SubItems[3].Text));

            string marker = "marker " + Guid.NewGuid();
            // Logged from a pool thread, so the new entry has to reach the list through the
            // logger's notification rather than from the UI thread.
            System.Threading.Tasks.Task.Run(() => Logger.sysLog.LogInfo(marker)).Wait();
            Assert.True(UiHost.WaitFor(() => UiHost.Ui(() => list.Items[list.Items.Count - 1].SubItems[3].Text) == marker));

            UiHost.Ui(() => log.Close());
            // Reads the logger's private event field to check that the closed form removed its
            // handler; null means no handlers remain at all.
            Delegate handlers = (Delegate)typeof(Logger).GetField("newLoggerItemHandler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(handlers == null || handlers.GetInvocationList().All(h => h.Target != log));
        }

        [Fact]
        public void SendBytesSendsHexAndDecimalAndRejectsBadValues()
        {
            // "GG 0D" is rejected whole and sends nothing; "0D 0A" sends CR LF; in decimal "65
            // 300" is rejected because 300 is too large; "65 66" sends AB, so the peer gets
            // exactly the 4 bytes "\r\nAB".
            WithPeer(peer =>
            {
                Form sender = null;
                // Keeps the first SendByteForm it sees and returns true only for that form.
                UiHost.OnDialog = f => { if (f is SendByteForm) sender = f; return sender == f; };
                Click("On_Tools_SendBytes_Click");
                Assert.True(UiHost.WaitFor(() => sender != null));
                Action<string> send = text => UiHost.Ui(() => { Find<TextBox>(sender, "BytesTextBox").Text = text; Find<Button>(sender, "SendButton").PerformClick(); });

                send("GG 0D");
                send("0D 0A");
                UiHost.Ui(() => Find<RadioButton>(sender, "DecimalRadio").Checked = true);
                send("65 300");
                send("65 66");
                Assert.Equal("\r\nAB", Read(peer, 4));
                string[] shown = UiHost.TakeDialogs().ToArray();
                Assert.Contains(shown, d => d.Contains("\"GG\" is not a hex"));
                Assert.Contains(shown, d => d.Contains("\"300\" is not a decimal"));

                UiHost.Ui(() => sender.Close());
                // Closing the window must remove it from the form's list of open modeless windows.
                Assert.DoesNotContain(sender, UiHost.Get<List<Form>>(Form, "modelessForms"));
            });
        }
    }
}
