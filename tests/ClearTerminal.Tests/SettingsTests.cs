/*
 * Checks how MainForm saves and loads its settings: through the save dialog to an XML file, by
 * single group, through XMLSettings values directly, on bad files, and through the preference and
 * style dialogs. Snapshot writes everything but the connection into an XMLSettings that is never
 * saved to disk, and each test's finally block passes it to Restore to load it back, because the
 * form, its terminal and MainForm's static flags are shared by all tests. UiHost.OnDialog handlers
 * answer the dialogs the form opens, each returning false for forms it does not expect. LoadFile
 * goes through MainForm.LoadSettingsFromFile, which reports failures as ErrorForm dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ClearTerminal.Tests
{
    public class SettingsTests
    {
        private static MainForm Form { get { return UiHost.Form; } }
        /// <summary>
        /// Private controls and the hotkey list are read by field name on every access from the
        /// shared form.
        /// </summary>
        private static TerminalControl Term { get { return UiHost.Get<TerminalControl>(Form, "term"); } }
        private static ComboBox CommandBox { get { return UiHost.Get<ComboBox>(Form, "CommandBox"); } }
        private static HotKeyCollection HotKeys { get { return UiHost.Get<HotKeyCollection>(Form, "hotKeys"); } }

        // The saved files must not pick up a connection that an earlier test left behind.
        public SettingsTests()
        {
            UiHost.DropConnection();
        }

        /// <summary>
        /// Keeps the form's settings in an unsaved document, so that Restore can put them back.
        /// </summary>
        private static XMLSettings Snapshot()
        {
            // The path is only where Save would write; Save is never called on a snapshot, so it
            // lives in memory.
            XMLSettings saved = new XMLSettings(Path.Combine(UiHost.Scratch, "unused.cts"));
            UiHost.Ui(() => { UiHost.Call(Form, "WriteSettingsToStorage", saved, Settings.SAVE_ALL_BUT_CONNECTION); });
            return saved;
        }

        private static void Restore(XMLSettings saved)
        {
            UiHost.OnDialog = null;
            // OnDialog is cleared before loading so a test's handler cannot answer dialogs raised
            // while restoring; leftover dialogs are drained after.
            UiHost.Ui(() => { UiHost.Call(Form, "LoadSettingsFromStorage", saved); });
            UiHost.TakeDialogs();
        }

        private static string[] History()
        {
            return UiHost.Ui(() => CommandBox.Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        private static void SetHistory(params string[] entries)
        {
            // Clear then AddRange replaces the history in the given order; the trim test shows the
            // first entries are the ones dropped.
            UiHost.Ui(() => { CommandBox.Items.Clear(); CommandBox.Items.AddRange(entries); });
        }

        private static void LoadFile(string file)
        {
            UiHost.Ui(() => { Form.LoadSettingsFromFile(file); });
        }

        [Fact]
        public void SaveDialogWritesTheCheckedGroupsAndLoadingTheFileAppliesThem()
        {
            XMLSettings before = Snapshot();
            string file = Path.Combine(UiHost.Scratch, "groups.cts");
            Font font = new Font(FontFamily.GenericMonospace, 9, FontStyle.Bold);
            try
            {
                UiHost.Ui(() =>
                {
                    // Every group the dialog saves is changed here, so loading the file after
                    // Restore must bring each change back.
                    Term.SetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX, new Style(Color.Yellow, Color.Navy));
                    Term.SetStylePaletteEntry(MainForm.ECHOED_STYLE_INDEX, new Style(Color.Lime, Color.Navy));
                    Term.SelectionStyle = new Style(Color.Black, Color.Orange);
                    Term.Font = font;
                    Term.LineWrap = false;
                    Term.MaxBufferLines = 5000;
                    Term.MinDimensions = new Size(90, 30);
                    MainForm.ConvertCrToCrLf = true;
                    HotKeys.items.Add(new HotKeyItem(HotKeyItem.HotKey.F3, "Dial", "AT/0D"));
                });
                SetHistory("kept");

                bool stayedOpen = false;
                UiHost.OnDialog = f =>
                {
                    SaveSettingsForm s = f as SaveSettingsForm;
                    if (s == null) return false;
                    Button ok = UiHost.Get<Button>(s, "OKButton");
                    // Posted, so that the host, outside this handler, can close the message box.
                    s.BeginInvoke(new Action(() =>
                    {
                        // The first OK has an empty file name: it raises "No File Name" and the
                        // dialog stays open with no result, which stayedOpen records; the second
                        // OK saves with history unchecked.
                        ok.PerformClick();
                        stayedOpen = s.Visible && s.DialogResult == DialogResult.None;
                        UiHost.Get<TextBox>(s, "FileNameBox").Text = file;
                        UiHost.Get<CheckBox>(s, "HistoryCheck").Checked = false;
                        ok.PerformClick();
                    }));
                    return true;
                };
                UiHost.Ui(() => { UiHost.Call(Form, "On_File_SaveSettingsToFile", Form, EventArgs.Empty); });

                Assert.True(stayedOpen, "OK without a file name closed the dialog");
                string[] shown = UiHost.TakeDialogs().ToArray();
                Assert.Contains(shown, d => d.Contains("No File Name"));
                Assert.Contains(shown, d => d.Contains("Save Complete"));

                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                Assert.Equal("ClearTerminalSettings", doc.DocumentElement.Name);
                // Each setting is a child element whose name attribute holds the key; the four
                // names must all appear, and neither history entries nor the connection type may.
                string[] names = doc.DocumentElement.ChildNodes.OfType<XmlElement>().Select(e => e.GetAttribute("name")).ToArray();
                Assert.Subset(new HashSet<string>(names), new HashSet<string> { "ForegroundColor", "FontName", "LineWrapping", "NumberOfHotkeys" });
                Assert.DoesNotContain(names, n => n.StartsWith("CommandHistory_") || n == "ConnectionType");

                // Restoring the snapshot first undoes every change, so what the terminal shows
                // afterwards can only come from the file.
                Restore(before);
                SetHistory("other");
                LoadFile(file);

                // A good file loads without any dialog.
                Assert.Empty(UiHost.TakeDialogs());
                UiHost.Ui(() =>
                {
                    // Colors are compared by ARGB value since a Color read back from a file does
                    // not carry the name a named Color has, and Color equality compares names.
                    Assert.Equal(Color.Yellow.ToArgb(), Term.GetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX).ForeColor.ToArgb());
                    Assert.Equal(Color.Navy.ToArgb(), Term.GetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX).BackColor.ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), Term.GetStylePaletteEntry(MainForm.ECHOED_STYLE_INDEX).ForeColor.ToArgb());
                    Assert.Equal(Color.Orange.ToArgb(), Term.SelectionStyle.BackColor.ToArgb());
                    Assert.Equal(font.Name, Term.Font.Name);
                    Assert.Equal(font.Size, Term.Font.Size);
                    Assert.Equal(FontStyle.Bold, Term.Font.Style);
                    Assert.False(Term.LineWrap);
                    Assert.Equal(5000, Term.MaxBufferLines);
                    Assert.Equal(new Size(90, 30), Term.MinDimensions);
                    Assert.True(MainForm.ConvertCrToCrLf);
                    Assert.Equal(new[] { "F3: Dial" }, HotKeys.items.Select(i => i.ToString()).ToArray());
                });
                // The history was not saved, so loading the file keeps the current one.
                Assert.Equal(new[] { "other" }, History());
            }
            finally { Restore(before); }
        }

        [Fact]
        public void HistoryOnlyFileRestoresTheHistoryAndNothingElse()
        {
            XMLSettings before = Snapshot();
            string file = Path.Combine(UiHost.Scratch, "history.cts");
            try
            {
                SetHistory("first", "second", "third");
                XMLSettings xml = new XMLSettings(file);
                // Only the CommandHistory group is written, and nothing reaches the file until
                // Save.
                UiHost.Ui(() => { UiHost.Call(Form, "WriteSettingsToStorage", xml, (uint)SaveMask.CommandHistory); });
                xml.Save();

                SetHistory("other");
                HotKeyItem dial = new HotKeyItem(HotKeyItem.HotKey.F3, "Dial", "AT/0D");
                UiHost.Ui(() => { Term.SetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX, new Style(Color.Red, Color.Green)); HotKeys.items.Add(dial); });
                // Loading a file that holds just history replaces the history and leaves the
                // hotkey and palette changes alone.
                LoadFile(file);

                Assert.Equal(new[] { "first", "second", "third" }, History());
                Assert.Contains(dial, HotKeys.items);
                Assert.Equal(Color.Red.ToArgb(), UiHost.Ui(() => Term.GetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX).ForeColor.ToArgb()));
            }
            finally { Restore(before); }
        }

        [Fact]
        public void ValuesAreReplacedAndOnlyIntegersReadAsNumbers()
        {
            string file = Path.Combine(UiHost.Scratch, "values.cts");
            XMLSettings xml = new XMLSettings(file);
            // Setting a key twice keeps one entry with the last value.
            xml.SetKeyValue("Color", Color.Navy.ToArgb());
            xml.SetKeyValue("Color", Color.Orange.ToArgb());
            xml.SetKeyValue("Name", "a b");
            xml.Save();
            xml.Load();

            bool colorError, nameError, missingError;
            Assert.Equal(Color.Orange.ToArgb(), xml.ReadInt("Color", out colorError));
            // A value stored as text does not read as an int, and a missing key reads with error
            // set as well.
            xml.ReadInt("Name", out nameError);
            xml.ReadInt("Missing", out missingError);
            Assert.Equal(new[] { false, true, true }, new[] { colorError, nameError, missingError });
            Assert.Null(xml.ReadString("Missing"));
            // Splitting on quotes isolates attribute values, so exactly one "Color" means the
            // second set replaced the first rather than adding a second element.
            Assert.Single(File.ReadAllText(file).Split('"'), x => x == "Color");
        }

        [Fact]
        public void BadFilesAreReportedAndChangeNothing()
        {
            string notXml = Path.Combine(UiHost.Scratch, "bad.cts");
            File.WriteAllText(notXml, "this is not a settings file");
            string otherRoot = Path.Combine(UiHost.Scratch, "other.cts");
            // Well-formed XML with the wrong root; its MaxCommandHistory of 3 must not be applied.
            File.WriteAllText(otherRoot, "<Other><Setting name=\"MaxCommandHistory\">3</Setting></Other>");
            int max = Form.maxCommandHistoryCount;
            int errors = 0;
            UiHost.OnDialog = f =>
            {
                // Each ErrorForm is counted and closed here, so TakeDialogs then finds nothing
                // left.
                if (!(f is ErrorForm)) return false;
                errors++;
                f.Close();
                return true;
            };
            try
            {
                // Not XML, wrong root, and a missing file: each gives one error and changes
                // nothing.
                foreach (string file in new[] { notXml, otherRoot, Path.Combine(UiHost.Scratch, "missing.cts") })
                    LoadFile(file);

                Assert.Equal(3, errors);
                Assert.Empty(UiHost.TakeDialogs());
                Assert.Equal(max, Form.maxCommandHistoryCount);
            }
            finally { UiHost.OnDialog = null; }
        }

        [Fact]
        public void OtherPreferencesDialogAppliesItsValuesOnlyOnOk()
        {
            XMLSettings before = Snapshot();
            try
            {
                SetHistory("a", "b", "c");
                UiHost.Ui(() => { Term.LineWrap = true; });
                MainForm.ConfirmOnConnectionClosed = true;
                MainForm.CloseTransferDialogOnSuccess = false;
                MainForm.ConvertCrToCrLf = false;
                int shownBufferLines = 0;
                // The same handler serves both runs: it changes every field, then presses Cancel
                // on the first and OK on the second.
                bool pressOk = false;
                UiHost.OnDialog = f =>
                {
                    if (!(f is OtherPreferencesForm)) return false;
                    shownBufferLines = (int)UiHost.Get<NumericUpDown>(f, "BufferLinesUpDown").Value;
                    UiHost.Get<NumericUpDown>(f, "HistorySizeUpDown").Value = 2;
                    UiHost.Get<NumericUpDown>(f, "BufferLinesUpDown").Value = 3000;
                    UiHost.Get<NumericUpDown>(f, "MinRowsUpDown").Value = 40;
                    UiHost.Get<NumericUpDown>(f, "MinColsUpDown").Value = 100;
                    // Each check box is flipped from the state set just above: line wrap and
                    // confirm-on-close go off, the other two on.
                    foreach (string check in new[] { "LineWrapCheck", "ConfirmOnCloseCheck", "CloseTransferDialogCheck", "ConvertCrCheck" })
                        UiHost.Get<CheckBox>(f, check).Checked = !UiHost.Get<CheckBox>(f, check).Checked;
                    UiHost.Get<Button>(f, pressOk ? "OKButton" : "CancelDialogButton").PerformClick();
                    return true;
                };

                int bufferLines = UiHost.Ui(() => Term.MaxBufferLines);
                UiHost.Ui(() => { UiHost.Call(Form, "On_View_Change_Other_Preferences", Form, EventArgs.Empty); });
                // After Cancel the dialog had shown the current buffer size and nothing changed.
                Assert.Equal(bufferLines, shownBufferLines);
                Assert.Equal(bufferLines, UiHost.Ui(() => Term.MaxBufferLines));
                Assert.True(MainForm.ConfirmOnConnectionClosed);
                Assert.Equal(3, History().Length);

                pressOk = true;
                UiHost.Ui(() => { UiHost.Call(Form, "On_View_Change_Other_Preferences", Form, EventArgs.Empty); });
                Assert.Equal(2, Form.maxCommandHistoryCount);
                // Lowering the history size to 2 trims "a", "b", "c" to the last two.
                Assert.Equal(new[] { "b", "c" }, History());
                Assert.Equal(3000, UiHost.Ui(() => Term.MaxBufferLines));
                // Size is columns by rows, so 100 columns and 40 rows give Size(100, 40).
                Assert.Equal(new Size(100, 40), UiHost.Ui(() => Term.MinDimensions));
                Assert.False(UiHost.Ui(() => Term.LineWrap));
                Assert.Equal(new[] { false, true, true }, new[] { MainForm.ConfirmOnConnectionClosed, MainForm.CloseTransferDialogOnSuccess, MainForm.ConvertCrToCrLf });
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally { Restore(before); }
        }

        [Fact]
        public void StyleDialogShowsTheTerminalStyleAndOkAppliesTheChoice()
        {
            XMLSettings before = Snapshot();
            Font font = new Font(FontFamily.GenericMonospace, 10, FontStyle.Italic);
            try
            {
                UiHost.Ui(() => { Term.SetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX, new Style(Color.White, Color.Black)); });
                Color shownOnButton = Color.Empty;
                UiHost.OnDialog = f =>
                {
                    TerminalStyleForm s = f as TerminalStyleForm;
                    if (s == null) return false;
                    // The background button shows the current RX background, black.
                    shownOnButton = UiHost.Get<Button>(s, "BGColorButton").BackColor;
                    s.fgColor = Color.Gold;
                    s.bgColor = Color.DarkBlue;
                    s.commandColor = Color.Pink;
                    s.selectionFGColor = Color.Blue;
                    s.selectionBGColor = Color.Silver;
                    s.terminalFont = font;
                    UiHost.Get<Button>(s, "OKButton").PerformClick();
                    return true;
                };
                UiHost.Ui(() => { UiHost.Call(Form, "On_View_ChangeColorsAndFonts", Form, EventArgs.Empty); });

                Assert.Equal(Color.Black.ToArgb(), shownOnButton.ToArgb());
                UiHost.Ui(() =>
                {
                    // fgColor sets the RX foreground, bgColor also the echoed background,
                    // commandColor the echoed foreground, and selectionBGColor the selection
                    // background.
                    Assert.Equal(Color.Gold, Term.GetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX).ForeColor);
                    Assert.Equal(Color.DarkBlue, Term.GetStylePaletteEntry(MainForm.ECHOED_STYLE_INDEX).BackColor);
                    Assert.Equal(Color.Pink, Term.GetStylePaletteEntry(MainForm.ECHOED_STYLE_INDEX).ForeColor);
                    Assert.Equal(Color.Silver, Term.SelectionStyle.BackColor);
                    Assert.Equal(FontStyle.Italic, Term.Font.Style);
                });
            }
            finally { Restore(before); }
        }
    }
}
