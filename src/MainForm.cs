/*
 * Runs the terminal's main window. It owns the current connection and sends out bytes from the
 * command box, from typing in the terminal, from hotkeys, from paste and from file transfers.
 * Bytes that the connection delivers arrive through OnDataReceived and ProcessIncomingData and are
 * drawn into the terminal control. Every send made through txBytes is queued in unechoedQueue
 * first, so an echo of it coming back is drawn in the echoed style and all other data in the
 * received style, in the chosen display mode. Settings go to and from an ISaveAndRestore store:
 * the program's own store at startup and exit, or an XML file on request, with SaveMask bits
 * choosing the groups. UpdateScreen must run after any change to the connection or to the error
 * list, because it alone brings the status line, the menus and the command box in line with that
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using System.Diagnostics;

using System.Xml.XPath;

using ClearTerminal.Plugin;


namespace ClearTerminal
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed to the ErrorList constructor below; the status line shows that list's count and
        /// its current error.
        /// </summary>
        private const int MAX_NUMBER_OF_ERRORS_TO_SHOW_USER = 10;
        /// <summary>
        /// Starting value of maxCommandHistoryCount, used until a stored MaxCommandHistory value
        /// replaces it.
        /// </summary>
        private const int DEFAULT_MAX_COMMAND_HISTORY = 30;
        
        /// <summary>
        /// Palette slot for received bytes that matched what this program sent; its foreground is
        /// saved as CommandColor and is set by the colors dialog.
        /// </summary>
        public const int ECHOED_STYLE_INDEX = 128;
        /// <summary>
        /// Palette slot for all other received bytes, and the terminal's starting style set in the
        /// constructor; its colours are saved as ForegroundColor and BackgroundColor.
        /// </summary>
        public const int RX_DATA_STYLE_INDEX = 129;

        /// <summary>
        /// Defaults that DoInitialSettings applies to the palette and the selection style on first
        /// run.
        /// </summary>
        public static Color DEFAULT_FG_COLOR = Color.White;
        public static Color DEFAULT_BG_COLOR = Color.Black;
        public static Color DEFAULT_COMMAND_COLOR = Color.Coral;
        public static Color DEFAULT_SELECTION_FG_COLOR = Color.White;
        public static Color DEFAULT_SELECTION_BG_COLOR = Color.DodgerBlue;
        /// <summary>
        /// Set in LoadSettingsFromStorage to the terminal's font before any stored font is applied.
        /// </summary>
        public static Font DEFAULT_FONT;

        /// <summary>
        /// Upper bound on the CommandBox entries. AddCommandToHistory drops the oldest entry at
        /// this size, and a value of 0 or less stops new commands from being recorded.
        /// </summary>
        public int maxCommandHistoryCount = DEFAULT_MAX_COMMAND_HISTORY;
        /// <summary>
        /// True only when the store had no FirstStartup key at launch. In that case defaults are
        /// written to the store and OnFormLoaded offers the file association.
        /// </summary>
        private bool firstRun = false;
        /// <summary>
        /// Static, so one system log window is shared; On_Tools_SystemLog replaces it once it has
        /// been disposed.
        /// </summary>
        protected static SystemLogForm mySystemLogForm;

        /// <summary>
        /// Null until a connection is chosen in the dialog, loaded from settings or opened by a
        /// hotkey command; most handlers test it for null before use.
        /// </summary>
        protected BaseConnection connection;
        private ErrorList myErrorList = new ErrorList(MAX_NUMBER_OF_ERRORS_TO_SHOW_USER);
     
        /// <summary>
        /// These static options are saved and loaded with the OtherSettings group as 1/0 integers.
        /// </summary>
        public static bool CloseTransferDialogOnSuccess = false;
        public static bool ConfirmOnConnectionClosed = true;

        /// <summary>
        /// When set, the ASCII and Mixed display modes move the cursor to a new line at each
        /// received CR.
        /// </summary>
        public static bool ConvertCrToCrLf = false;
        
        /// <summary>
        /// Set from the Tag of the Display mode menu items; WriteDataToTerminalControl reads it for
        /// every block.
        /// </summary>
        private DisplayModeEnum displayMode = DisplayModeEnum.ASCII;

        /// <summary>
        /// Members are saved as integers under TimestampMode, so reordering them would change what
        /// stored values mean.
        /// </summary>
        protected enum TimestampModeEnum
        {
            None,
            Full,
            FullAMPM,
            TimeOnlyAMPM,
            TimeOnly
        }
        /// <summary>
        /// With None, term_OnAddTimestamp writes nothing.
        /// </summary>
        private TimestampModeEnum timestampingMode = TimestampModeEnum.None;

        /// <summary>
        /// Digit characters indexed by a nibble value 0–15; the decimal display reuses the first
        /// ten as '0' to '9'.
        /// </summary>
        static byte[] hexChars = { (byte)'0', (byte)'1', (byte)'2', (byte)'3',
                                   (byte)'4', (byte)'5', (byte)'6', (byte)'7',
                                   (byte)'8', (byte)'9', (byte)'A', (byte)'B',
                                   (byte)'C', (byte)'D', (byte)'E', (byte)'F' };

        /// <summary>
        /// Scratch buffer for one formatted value. Only the first four positions are used, and the
        /// fixed separators (' ', '{', '}') are placed before each formatting loop.
        /// </summary>
        private byte[] conversionBuff = new byte[80];
        /// <summary>
        /// Saved as an integer under DisplayMode, so the member order matters for stored settings.
        /// </summary>
        private enum DisplayModeEnum { ASCII, Hex, Decimal, Mixed};
        /// <summary>
        /// Bytes sent but not yet seen coming back; ProcessIncomingData matches received data
        /// against it.
        /// </summary>
        private UnechoedChars unechoedQueue = new UnechoedChars();
        /// <summary>
        /// Starts signalled. It is reset before each block is posted to the UI thread and set when
        /// ProcessIncomingData finishes, which releases the connection thread waiting in
        /// OnDataReceived.
        /// </summary>
        private System.Threading.ManualResetEvent rxDataHandled = new ManualResetEvent(true);
        /// <summary>
        /// Control that gets focus back after toolbar and button clicks; starts as the terminal and
        /// then follows the Enter events of the terminal and the command box.
        /// </summary>
        private Control lastControlWithFocus;

       
        /// <summary>
        /// Forms that MainForm_Resize hides, shows and restores along with this window.
        /// </summary>
        private List<Form> modelessForms = new List<Form>();
        /// <summary>
        /// Window state last seen by MainForm_Resize, so that it acts only when the state changes.
        /// </summary>
        private FormWindowState lastWindowState = FormWindowState.Normal;

        /// <summary>
        /// Hotkey definitions: shown as toolbar buttons, saved and loaded with the Hotkeys group,
        /// and matched against F1–F12 in MainForm_KeyDown.
        /// </summary>
        private HotKeyCollection hotKeys = new HotKeyCollection();
        /// <summary>
        /// Re-entry guard for Tooltip_Popup.
        /// </summary>
        private bool updatingToolTip;
        /// <summary>
        /// Its state change event swaps the record button image; received data reaches it only
        /// through WriteRecordedData.
        /// </summary>
        private FileRecorder fileRecorder = new FileRecorder();



        public MainForm()
        {
            InitializeComponent();
            lastControlWithFocus = term;

            // Typing is possible only while connected; UpdateScreen enables the box once a
            // connection is open.
            CommandBox.Enabled = false;
            // Hides the menu that holds the scroll and garbage-collect shortcut items from the
            // menu bar.
            Invisible_Menu_Items.Visible = false;

            // Received data is drawn in this style unless ProcessIncomingData switches to the
            // echoed one.
            term.SetStyle(RX_DATA_STYLE_INDEX);
            term.ClearBuffer();

            CommandBox.MouseWheel += new MouseEventHandler(CommandBox_MouseWheel);

            fileRecorder.OnStateChanged += new FileRecorder.StateChangeDelegate(fileRecorder_OnStateChanged);
            Tooltip.SetToolTip(AutoScrollButton, "Pause Auto Scroll");

            // Must follow InitializeComponent because it applies colours, fonts, history and
            // possibly a connection to the controls. UpdateScreen then shows the resulting state.
            DoInitialSettings();
            UpdateScreen();
        }   // END CONSTRUCTOR

        /// <summary>
        /// Forwards wheel turns over the command box to the terminal.
        /// </summary>
        private void CommandBox_MouseWheel(object sender, MouseEventArgs e)
        {
            term.ScrollWithMouse(e);
            // WinForms raises MouseWheel with a HandledMouseEventArgs, which makes this cast
            // valid; setting Handled keeps the combo box from acting on the wheel itself.
            HandledMouseEventArgs h = (HandledMouseEventArgs)e;
            h.Handled = true;   // we want the terminal to handle all mouse wheel scrolling, no matter where it's pointing
        }

        // ================================ SETTINGS ============================================
        #region Settings

        private void WriteSettingsToStorage(ISaveAndRestore storage, uint saveMask)
        {
            // Each bit of saveMask selects a group of keys. Connection settings are written only
            // when a connection exists, so a store can hold every group except that one.
            Logger.sysLog.LogInfo("Saving all settings to " + storage.ToString());

            // History is stored as CommandHistory_0, _1 and so on in list order, followed by one
            // empty entry. With three items, keys _0 to _2 hold the commands and _3 holds "",
            // which LoadSettingsFromStorage reads as the end of the list.
            if ((saveMask & (uint)SaveMask.CommandHistory) != 0)
            {
                for (int i = 0; i < CommandBox.Items.Count; i++)
                {
                    // The cast relies on the history holding only strings, which holds for every
                    // Add in this file.
                    storage.SetKeyValue("CommandHistory_" + i.ToString(), (string)CommandBox.Items[i]);
                }
                // Add a final null entry
                storage.SetKeyValue("CommandHistory_" + CommandBox.Items.Count.ToString(), "");
            }

            if ((saveMask & (uint)SaveMask.StyleSettings) != 0)
            {
                // Colours are stored as ARGB integers; Color.FromArgb in LoadSettingsFromStorage
                // turns them back.
                Color c = term.GetStylePaletteEntry(RX_DATA_STYLE_INDEX).ForeColor;
                storage.SetKeyValue("ForegroundColor", c.ToArgb());

                c = term.GetStylePaletteEntry(RX_DATA_STYLE_INDEX).BackColor;
                storage.SetKeyValue("BackgroundColor", c.ToArgb());

                // Only the echoed foreground is stored; on load, the echoed style is rebuilt with
                // the received background.
                c = term.GetStylePaletteEntry(ECHOED_STYLE_INDEX).ForeColor;
                storage.SetKeyValue("CommandColor", c.ToArgb());
                storage.SetKeyValue("SelectionForegroundColor", term.SelectionStyle.ForeColor.ToArgb());
                storage.SetKeyValue("SelectionBackgroundColor", term.SelectionStyle.BackColor.ToArgb());
            }

            if ((saveMask & (uint)SaveMask.FontSettings) != 0)
            {
                storage.SetKeyValue("FontName", term.Font.Name);
                // The size is stored as text and parsed back with float.Parse; both use the
                // current culture's number format.
                storage.SetKeyValue("FontSize", term.Font.Size.ToString());
                // Style flags are stored as an int and cast back to FontStyle on load.
                storage.SetKeyValue("FontStyle", (int)term.Font.Style);
            }

            if ((saveMask & (uint)SaveMask.OtherSettings) != 0)
            {
                storage.SetKeyValue("TimestampMode", (int)timestampingMode);
                storage.SetKeyValue("DisplayMode", (int)displayMode);
                storage.SetKeyValue("LineWrapping", term.LineWrap ? 1 : 0);
                storage.SetKeyValue("BufferLines", term.MaxBufferLines);
                storage.SetKeyValue("MaxCommandHistory", maxCommandHistoryCount);
                storage.SetKeyValue("MinVirtualRows", term.MinDimensions.Height);
                storage.SetKeyValue("MinVirtualCols", term.MinDimensions.Width);
                storage.SetKeyValue("ConfirmOnConnectionClose", ConfirmOnConnectionClosed  ? 1 : 0);
                storage.SetKeyValue("CloseTransferDialogOnSuccess", CloseTransferDialogOnSuccess ? 1 : 0);
                storage.SetKeyValue("ConvertCrToCrLf",  ConvertCrToCrLf ? 1 : 0);
                storage.SetKeyValue("ShowHotKeyToolbar", HotKeysToolbarMenuItem.Checked ? 1 : 0);

                // Toolbar position codes are 0 top, 1 bottom, 2 left and 3 right, matching the
                // switch in LoadSettingsFromStorage. If the strip sits in none of the panels, 0 is
                // saved.
                int location = 0;
                if (toolStripContainer.TopToolStripPanel.Controls.Contains(HotKeyToolStrip)) location = 0;
                if (toolStripContainer.BottomToolStripPanel.Controls.Contains(HotKeyToolStrip)) location = 1;
                if (toolStripContainer.LeftToolStripPanel.Controls.Contains(HotKeyToolStrip)) location = 2;
                if (toolStripContainer.RightToolStripPanel.Controls.Contains(HotKeyToolStrip)) location = 3;
                storage.SetKeyValue("HotKeyToolbarLocation", location);
            }

            if ((saveMask & (uint)SaveMask.Hotkeys) != 0)
            {
                // The hotkey collection writes its own keys; LoadSettingsFromStorage checks for
                // NumberOfHotkeys to tell whether this group was saved.
                hotKeys.SaveToStorage(storage);
            }

            if ((saveMask & (uint)SaveMask.ConnectionSettings) != 0 && (connection != null))
            {
                // DriverID lets LoadSettingsFromStorage pick the connection class by matching a
                // StaticDriverID before that class reads its own keys.
                storage.SetKeyValue("ConnectionType", connection.DriverID);
                connection.SaveSettingsToStorage(storage);
            }
        }

        private void LoadSettingsFromStorage(ISaveAndRestore storage)
        {
            // Every group is optional. A missing or unreadable key leaves the current value in
            // place, so a file holding only some groups changes only those.
            Logger.sysLog.LogInfo("Loading all settings from " + storage.ToString());

            // Defaults, if the colors can't be loaded
            Color fg_Color = DEFAULT_FG_COLOR;
            Color bg_Color = DEFAULT_BG_COLOR;
            Color cmd_Color = DEFAULT_COMMAND_COLOR;
            Color sel_fg_Color = DEFAULT_SELECTION_FG_COLOR;
            Color sel_bg_Color = DEFAULT_SELECTION_BG_COLOR;

            int value;
            bool error;

            // command history ...
            value = storage.ReadInt("MaxCommandHistory", out error);
            // Read before the history so that the loop below stops at the new limit.
            if (!error) maxCommandHistoryCount = value;

            string entry;
            int n = 0;
            // Reads CommandHistory_0 upward until it meets an empty or missing entry or reaches
            // the limit. The existing history is cleared only once a first entry is found, so a
            // store without history leaves the box as it is.
            do
            {
                entry = storage.ReadString("CommandHistory_" + n.ToString());
                if ((entry == null) || (entry.Length == 0))
                {
                    break; // no more history entries
                }

                if (n == 0)
                {                     // first one? zero out out the command box
                    CommandBox.Items.Clear();
                }

                CommandBox.Items.Add(entry);
                n++;
            } while (n < maxCommandHistoryCount);

            // Color settings ...
            value = storage.ReadInt("BackgroundColor", out error);
            // Both foreground colours are paired with the background in their styles, so a missing
            // BackgroundColor leaves both the received and the echoed style unchanged.
            if (!error)
            {
                bg_Color = Color.FromArgb(value);
                value = storage.ReadInt("ForegroundColor", out error);
                if (!error)
                {
                    fg_Color = Color.FromArgb(value);
                    term.SetStylePaletteEntry(RX_DATA_STYLE_INDEX, new Style(fg_Color, bg_Color));
                }

                value = storage.ReadInt("CommandColor", out error);
                if (!error)
                {
                    cmd_Color = Color.FromArgb(value);
                    term.SetStylePaletteEntry(ECHOED_STYLE_INDEX, new Style(cmd_Color, bg_Color));
                }
            }

            // The selection style changes only when both selection colours are present.
            value = storage.ReadInt("SelectionBackgroundColor", out error);
            if (!error)
            {
                sel_bg_Color = Color.FromArgb(value);
                value = storage.ReadInt("SelectionForegroundColor", out error);
                if (!error)
                {
                    sel_fg_Color = Color.FromArgb(value);
                    term.SelectionStyle = new Style(sel_fg_Color, sel_bg_Color);
                }
            }
            // Font settings ...
            DEFAULT_FONT = term.Font;
            string fontName;
            float fontSize;
            FontStyle fontStyle;
            // A font is built only when name, size and style are all present. A size string that
            // fails to parse, or a failing Font constructor, is swallowed and the current font
            // stays.
            try
            {
                entry = storage.ReadString("FontName");
                if (entry != null)
                {
                    fontName = entry;

                    entry = storage.ReadString("FontSize");
                    if (entry != null)
                    {
                        fontSize = float.Parse(entry);
                        value = storage.ReadInt("FontStyle", out error);
                        if (!error)
                        {
                            fontStyle = (FontStyle)value;
                            term.Font = new Font(fontName, fontSize, fontStyle);
                        }
                    }
                }
            }
            catch { /* Who cares if setting the font fails?*/ }

            // Other TerminalSettings ...
            TimestampModeEnum newTSM = (TimestampModeEnum)storage.ReadInt("TimestampMode", out error);
            // The cast happens before the error check, but the field is assigned only when the
            // read succeeded.
            if (!error) timestampingMode = newTSM;

            DisplayModeEnum newDispMode = (DisplayModeEnum)storage.ReadInt("DisplayMode", out error);
            if (!error) displayMode = newDispMode;

            // The menu checks are set from displayMode whether or not a value was loaded, so they
            // match the current mode either way.
            aSCIIToolStripMenuItem.Checked = displayMode == DisplayModeEnum.ASCII;
            hexToolStripMenuItem.Checked = displayMode == DisplayModeEnum.Hex;
            decimalToolStripMenuItem.Checked = displayMode == DisplayModeEnum.Decimal;
            mixedToolStripMenuItem.Checked = displayMode == DisplayModeEnum.Mixed;

            value = storage.ReadInt("LineWrapping", out error);
            if (!error) term.LineWrap = (value != 0);

            value = storage.ReadInt("BufferLines", out error);
            if (!error) term.MaxBufferLines = value;

            // MinDimensions is a Size value, so it is copied, edited and assigned back as a whole.
            Size mindims = term.MinDimensions;
            value = storage.ReadInt("MinVirtualRows", out error);
            if (!error) mindims.Height = value;

            value = storage.ReadInt("MinVirtualCols", out error);
            if (!error) mindims.Width = value;
            term.MinDimensions = mindims;

            value = storage.ReadInt("ConfirmOnConnectionClose", out error);
            if (!error) ConfirmOnConnectionClosed = (value != 0);

            value = storage.ReadInt("CloseTransferDialogOnSuccess", out error);
            if (!error) CloseTransferDialogOnSuccess = (value != 0);

            value = storage.ReadInt("ConvertCrToCrLf", out error);
            if (!error) ConvertCrToCrLf = (value != 0);

            value = storage.ReadInt("ShowHotKeyToolbar", out error);
            // Goes through SetHotkeyToolbarVisibility so the menu check and the toolbar stay in
            // agreement.
            if (!error) SetHotkeyToolbarVisibility(value != 0);

            value = storage.ReadInt("HotKeyToolbarLocation", out error);
            if (!error)
            {
                // Adding the strip to another panel moves it there, since a WinForms control has
                // only one parent. Unknown codes leave it where it is.
                switch (value)
                {
                    case 0: // top
                        toolStripContainer.TopToolStripPanel.Controls.Add(HotKeyToolStrip);
                        break;
                    case 1: // bottom
                        toolStripContainer.BottomToolStripPanel.Controls.Add(HotKeyToolStrip);
                        break;
                    case 2: // left
                        toolStripContainer.LeftToolStripPanel.Controls.Add(HotKeyToolStrip);
                        break;
                    case 3: // right
                        toolStripContainer.RightToolStripPanel.Controls.Add(HotKeyToolStrip);
                        break;
                }
            }

            // Hotkeys ... (only storage that holds them replaces them)
            if (storage.KeyExists("NumberOfHotkeys"))
            {
                // Cleared first so that loaded hotkeys replace the list instead of adding to it;
                // UpdateHotkeys then rebuilds the buttons.
                hotKeys.items.Clear();
                hotKeys.LoadFromStorage(storage);
                UpdateHotkeys();
            }

            // And all the connection settings ...
            entry = storage.ReadString("ConnectionType");
            if (entry != null)
            {
                // Each driver's StaticDriverID is compared in turn. An unknown type leaves newConn
                // null and the current connection untouched. Constructors read their own settings
                // from storage and may throw; the catch below handles that.
                BaseConnection newConn = null;
                try
                {
                    if (entry.Equals(SerialConnection.StaticDriverID))   { newConn = new SerialConnection(storage); }
                    if (entry.Equals(TCPClientConnection.StaticDriverID)) { newConn = new TCPClientConnection(storage); }
                    if (entry.Equals(TCPServerConnection.StaticDriverID)) { newConn = new TCPServerConnection(storage); }
                    if (entry.Equals(HttpServerConnection.StaticDriverID)) { newConn = new HttpServerConnection(storage); }
                    if (entry.Equals(UDPConnection.StaticDriverID)) { newConn = new UDPConnection(storage); }
                    // The && order means the user is asked about closing the current connection
                    // only after a driver matched. The new connection is taken only when nothing
                    // is open or the open one was closed.
                    if ((newConn != null) && ConfirmAndCloseConnection())
                    {
                        connection = newConn;
                        // Wired before Connect, so a connection whose open fails can be opened later.
                        SetupANewConnection();
                        connection.Connect();
                        UpdateScreen();
                    }
                }
                catch (Exception e)
                {
                    // Errors from building or opening the connection land here; the settings
                    // applied above stay in effect.
                    using(ErrorForm errFrm = new ErrorForm("Unable to open the new connection.", e))
                    {
                        errFrm.SetIgnoreButtonText("Ok");
                        errFrm.ShowDialog(this);
                    }
                }
            }
        }
        #endregion
        // ======================== INIT / EXIT =================================================
        #region  EVENTS - Form control / Menu Commands

        protected void DoInitialSettings()
        {
            //  Misc. Global Settings
            if (Program.GARBEREXReg.KeyExists("FirstStartup"))
            {
                firstRun = false;
            }
            else
            {
                // The marker is written at once, so only the first launch against this store takes
                // the first-run path.
                firstRun = true;
                Program.GARBEREXReg.SetKeyValue("FirstStartup", "no");
            }

            // On first run the default colours are applied and every group except connection
            // settings is written to the store. Later runs load the store instead.
            if (firstRun)
            {
                Color fg_Color = DEFAULT_FG_COLOR;
                Color bg_Color = DEFAULT_BG_COLOR;
                Color cmd_Color = DEFAULT_COMMAND_COLOR;
                Color sel_fg_Color = DEFAULT_SELECTION_FG_COLOR;
                Color sel_bg_Color = DEFAULT_SELECTION_BG_COLOR;

                term.SetStylePaletteEntry(RX_DATA_STYLE_INDEX, new Style(fg_Color, bg_Color));
                term.SetStylePaletteEntry(ECHOED_STYLE_INDEX, new Style(cmd_Color, bg_Color));
                term.SelectionStyle = new Style(sel_fg_Color, sel_bg_Color);
                WriteSettingsToStorage(Program.GARBEREXReg, (uint)(SaveMask.CommandHistory | SaveMask.FontSettings | SaveMask.StyleSettings | SaveMask.OtherSettings | SaveMask.Hotkeys));
            }
            else
            {
                LoadSettingsFromStorage(Program.GARBEREXReg);
            }

            // Registers the handlers that hotkey commands reach by these names; the record command
            // goes straight to the file recorder.
            HotKeyCollection.RegisterCommand("fileTransfer", this.ExecuteFileTransferCommand);
            HotKeyCollection.RegisterCommand("connection", this.ExecuteConnectionCommand);
            HotKeyCollection.RegisterCommand("plugin", this.ExecutePluginCommand);
            HotKeyCollection.RegisterCommand("record", this.fileRecorder.ExecuteRecordCommand);


        }

        internal void DisableMainForm()
        {
            this.Enabled = false;
        }

        private void On_Help_About(object sender, System.EventArgs e)
        {
            Logger.sysLog.LogInfo("Displaying the About box.");
            using (AboutBox adialog = new AboutBox())
            {
                adialog.ShowDialog(this);
            }
        }   //  END On_Help_About()

        private void On_File_Exit(object sender, System.EventArgs e)
        {
            this.Close();
            return;
        }

        private void On_Form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            bool shutdownCancelled = false;

            // Asks only while a connection is open and the question hasn't been turned off. The
            // checkbox updates that choice even when the exit is then cancelled.
            if (Connected && ConfirmOnConnectionClosed)
            {
                using (ConfirmationForm cf = new ConfirmationForm("A connection is open. Do you want to exit?"))
                {
                    cf.ShowDialog(this);
                    ConfirmOnConnectionClosed = !cf.DoNotAskAgainCheck.Checked;
                    if (!cf.Result) shutdownCancelled = true;
                }
            }

            // Program.ShouldCancelShutdown can also veto; when either side cancels, nothing is
            // torn down.
            if (shutdownCancelled || Program.ShouldCancelShutdown())
            {
                Logger.sysLog.LogInfo("Shutdown has been cancelled.");
                e.Cancel = true;
            }
            else
            {
                // Teardown order: plugins are unloaded, the connection is closed, recording ends,
                // and then settings are saved. ConnectionSettings is left out of the mask, so the
                // connection isn't stored in the program's store.
                PluginManager.UnloadAllPlugins();
                if (Connected) connection.Disconnect();

                if (fileRecorder.Active)
                {
                    fileRecorder.EndRecording();
                }

                WriteSettingsToStorage(Program.GARBEREXReg, (uint)(SaveMask.CommandHistory | SaveMask.FontSettings | SaveMask.StyleSettings | SaveMask.OtherSettings | SaveMask.Hotkeys));
                Logger.sysLog.LogInfo("Shutting down ClearTerminal.");
            }
        }   //  END On_Form_Closing()

        private void On_Tools_SystemLog(object sender, System.EventArgs e)
        {
            // A disposed log window is replaced with a new one and registered for minimise
            // handling; a live one is only brought to the front.
            if (mySystemLogForm == null || mySystemLogForm.IsDisposed)
            {
                Logger.sysLog.LogInfo("Creating a new system logger window.");
                mySystemLogForm = new SystemLogForm();
                RegisterModelessForm(mySystemLogForm);
                mySystemLogForm.Show();
            }
            else
            {
                Logger.sysLog.LogInfo("Displaying the existing system logger window.");
                mySystemLogForm.BringToFront();
            }
        }   //  END On_Tools_SystemLog()

        #endregion
        // ======================== GUI UPDATING =================================================
        #region GUI Related


        public void UpdateScreen()
        {
            // Callable from connection threads: it reposts itself to the UI thread with
            // BeginInvoke and returns at once, so the update happens later on that thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateScreen));
            }
            else
            {
                Font oldFont;
                // While errors are queued, the status line shows the count and the current error
                // in bold red with a hand cursor; each click dismisses one through
                // StatusLabel_Click.
                if (myErrorList.NumErrors > 0)
                {
                    if (!StatusLabel.Font.Bold)
                    {
                        // A new Font is built from the old one and the old one is disposed, but
                        // only when the boldness must change, so repeated updates don't create
                        // fonts.
                        oldFont = StatusLabel.Font;
                        StatusLabel.Font = new Font(oldFont, FontStyle.Bold);
                        oldFont.Dispose();
                    }
                    StatusLabel.Text = string.Format("{0}: {1} (click to dismiss)", myErrorList.NumErrors, myErrorList.CurrentError);
                    StatusLabel.ForeColor = Color.Red;
                    StatusLabel.Cursor = Cursors.Hand;
                }
                else
                {
                    if (StatusLabel.Font.Bold)
                    {
                        oldFont = StatusLabel.Font;
                        StatusLabel.Font = new Font(oldFont, FontStyle.Regular);
                        oldFont.Dispose();
                    }
                    StatusLabel.ForeColor = Color.Black;
                    StatusLabel.Cursor = Cursors.Default;
                    if (connection == null)
                        StatusLabel.Text = "No connection";
                    else
                        StatusLabel.Text = connection.ToString();
                }


                if (Connected)
                {
                    openCloseToolStripMenuItem.Enabled = true;
                    openCloseToolStripMenuItem.ToolTipText = "Closes the existing connection.";
                    openCloseToolStripMenuItem.Text = "&Close";
                    // The command box is enabled and focused only on the change from disabled, so
                    // later updates don't steal focus.
                    if (!CommandBox.Enabled)
                    {
                        CommandBox.Enabled = true;
                        CommandBox.Focus();
                    }
                    sendFileToolStripMenuItem.Enabled = true;
                }
                else
                {
                    // With a closed but existing connection, the item offers to reopen it. With no
                    // connection it keeps its last state, which the designer sets to disabled.
                    if (connection != null)
                    {
                        openCloseToolStripMenuItem.Enabled = true;
                        openCloseToolStripMenuItem.ToolTipText = "Opens the existing connection.";
                        openCloseToolStripMenuItem.Text = "&Open";
                    }
                    CommandBox.Enabled = false;
                    sendFileToolStripMenuItem.Enabled = false;
                }

                if (connection == null)
                {
                    connectionOptionsToolStripMenuItem.Visible = false;
                }
                else
                {
                    connectionOptionsToolStripMenuItem.Visible = true;
                    // A null description means the connection offers no options, shown as a
                    // disabled item.
                    string connDescrip = connection.GetConnectionOptionsDescription();
                    if (connDescrip == null)
                    {
                        connectionOptionsToolStripMenuItem.Enabled = false;
                        connectionOptionsToolStripMenuItem.Text = "No Connection Options";
                    }
                    else
                    {
                        connectionOptionsToolStripMenuItem.Enabled = true;
                        connectionOptionsToolStripMenuItem.Text = connDescrip;
                    }
                }

                // Runs last so the terminal gets Connected as it stands after all the changes
                // above.
                term.Connected = Connected;

            }
        }



        private void On_Connection_NewConnection(object sender, System.EventArgs e)
        {
            // Stops when the user chooses to keep the open connection.
            if (!ConfirmAndCloseConnection()) return;

            Logger.sysLog.LogInfo("Showing the NewConnection dialog.");


            using (NewConnectionForm newconnFrm = new NewConnectionForm())
            {
                newconnFrm.ShowDialog(this);
                // The field takes whatever the dialog holds, null included. A null value leaves no
                // connection, and UpdateScreen reports that.
                connection = newconnFrm.connection;
                if (connection != null)
                {
                    // SetupANewConnection calls UpdateScreen itself.
                    SetupANewConnection();
                }
                else
                {
                    UpdateScreen();
                }
            }
        }   //  END On_Connection_NewConnection()


        private void SetupANewConnection()
        {
            // Hooks received data and fatal errors first; callers call Connect afterwards, so the
            // handlers are in place for the first bytes.
            connection.OnDataReceived += new BaseConnection.DataReceivedHandler(OnDataReceived);
            connection.OnFatalError += new BaseConnection.FatalErrorHandler(OnFatalConnectionError);

            // Controls from the previous connection's panel are disposed and removed, then the new
            // connection's panel, if any, is docked to fill the area.
            if (ConnectionControlPanel.Controls.Count > 0)
            {
                foreach (Control ct in ConnectionControlPanel.Controls)
                {
                    ct.Dispose();
                }
                ConnectionControlPanel.Controls.Clear();
            }
            if (connection.ControlPanel != null)
            {
                ConnectionControlPanel.Controls.Add(connection.ControlPanel);
                connection.ControlPanel.Dock = DockStyle.Fill;
            }
            // Errors left over from the previous connection are cleared.
            myErrorList.DismissAllErrors();
            UpdateScreen();
        }

        private void OnFatalConnectionError(Exception e)
        {
            // Switch to GUI thread
            if (this.InvokeRequired)
            {
                // Reposted with BeginInvoke, so the calling connection thread doesn't wait for the
                // UI.
                BaseConnection.FatalErrorHandler d = new BaseConnection.FatalErrorHandler(OnFatalConnectionError);
                this.BeginInvoke(d, e);
            }
            else
            {
                Logger.sysLog.LogError("Fatal connection error: " + e.Message);
                // Only the error list and the status line change here.
                myErrorList.AddError("Connection has been terminated.");
                UpdateScreen();
            }

        }   //  END OnFatalConnectionError()





        /// <summary>
        /// Returns true when no connection is open or the open one has been closed, and false when
        /// the user chose to keep it; callers treat false as "don't replace the connection". The
        /// do-not-ask checkbox turns the question off for later calls and for exit.
        /// </summary>
        protected bool ConfirmAndCloseConnection()
        {
            if (!Connected) return true;

            if (ConfirmOnConnectionClosed)
            {
                using (ConfirmationForm cf = new ConfirmationForm("Close the current connection?"))
                {
                    cf.ShowDialog(this);
                    ConfirmOnConnectionClosed = !cf.DoNotAskAgainCheck.Checked;
                    if (!cf.Result) return false;
                }
            }

            Logger.sysLog.LogInfo("Closing the current connection.");
            connection.Disconnect();
            UpdateScreen();
            return true;
        }

        /// <summary>
        /// Closes an open connection, offers a new one when none exists, or reopens the existing
        /// closed one.
        /// </summary>
        private void On_Connection_OpenClose(object sender, System.EventArgs e)
        {
            if (Connected)
            {
                ConfirmAndCloseConnection();
            }
            else
            {
                if (connection == null)
                {
                    On_Connection_NewConnection(sender, e);
                }
                else
                {
                    try
                    {
                        Logger.sysLog.LogInfo(string.Format("Attempting to open connection '{0}'", connection.ToString()));
                        // A failed Connect is logged and reported in a message box. The error list
                        // is cleared and the screen updated in either case.
                        try
                        {
                            connection.Connect();
                        }
                        catch (System.Exception exp)
                        {
                            Logger.sysLog.LogWarning(exp.ToString());
                            MessageBox.Show("Unable to open the connection.", "Connection Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        myErrorList.DismissAllErrors();
                        UpdateScreen();
                    }
                    catch (System.Exception se)
                    {
                        // Catches exceptions raised outside the inner try, such as from logging or
                        // the screen update.
                        using (ErrorForm errFrm = new ErrorForm(se))
                        {
                            errFrm.ShowDialog(this);
                        }
                    }
                }
            }
        }   //  END On_Connection_OpenClose()


        /// <summary>
        /// Opens Program.GARBEREX_Webpage through Help.ShowHelp; a failure is shown in an error
        /// dialog.
        /// </summary>
        private void On_GARBEREX_Logo_Click(object sender, System.EventArgs e)
        {
            try {
                Logger.sysLog.LogInfo("Launching the default browser to Jalvemex.");

                   Help.ShowHelp(this, Program.GARBEREX_Webpage);


            } catch (System.Exception exp) {
                using(ErrorForm errFrm = new ErrorForm("Unable to launch the web browser.", exp))
                {
                     errFrm.ShowDialog(this);
                }
            }


        }



        /// <summary>
        /// KeyValue codes: 27 is Esc, 33 is Page Up and 34 is Page Down.
        /// </summary>
        private void CommandBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 27:        // esc: clear selection OR resume auto scroll
                    {
                        // While the drop-down list is open, Esc is left to the combo box.
                        if (CommandBox.DroppedDown) return;


                        // Esc clears a selection when there is one; otherwise it resumes auto
                        // scroll.
                        if (term.Selection == null)
                        {
                            term.AutoScrollOnNewData = true;
                        }
                        else
                        {
                            term.Selection = null;
                        }

                        e.SuppressKeyPress = true;   //disable the bell noise
                        break;
                    }
                // Page keys scroll the terminal instead of acting in the combo box, and the key
                // press is suppressed.
                case 33: term.ScrollByPage(false); e.SuppressKeyPress = true; break; //pageup
                case 34: term.ScrollByPage(true); e.SuppressKeyPress = true; break; //pagedown

            }
        }

        private void CommandBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter arrives here as '\r'.
            if (e.KeyChar == '\r')
            {
                DoCommand();
            }
        }

        /// <summary>
        /// A command already present, matched without regard to case, is moved to the end. A new
        /// one is appended after the oldest entry at the front is dropped if the list is full. With
        /// maximum 3 and history a,b,c, adding d gives b,c,d, while adding B gives a,c,b with the
        /// stored case kept.
        /// </summary>
        protected void AddCommandToHistory(string command)
        {
            bool found_in_command_history = false;

            // A maximum of 0 or less records nothing.
            if (maxCommandHistoryCount <= 0) return;

            for (int i = 0; i < CommandBox.Items.Count; i++)
            {
                if (CommandBox.Items[i].ToString().Equals(command, StringComparison.OrdinalIgnoreCase))
                {
                    found_in_command_history = true;
                    object o = CommandBox.Items[i];
                    CommandBox.Items.RemoveAt(i);
                    CommandBox.Items.Add(o); // move most recently used to bottom
                }
            }

            if (!found_in_command_history)
            {
                Logger.sysLog.LogInfo(string.Format("Adding '{0}' to the command history.", command));
                if (CommandBox.Items.Count >= maxCommandHistoryCount)
                {
                    CommandBox.Items.RemoveAt(0);
                }
                CommandBox.Items.Add(command);
            }
        }

        protected void DoCommand()
        {
            string strCommand = CommandBox.Text;
            // An empty box sends nothing, not even a bare CR.
            if (strCommand == "") return; // empty command string

            Logger.sysLog.LogInfo(string.Format("Processing command '{0}'.", strCommand));

            // Recorded in history before the box is cleared.
            AddCommandToHistory(strCommand);
            CommandBox.Text = "";

            // Sent with a trailing CR as ASCII; Encoding.ASCII turns characters outside ASCII into
            // '?'.
            strCommand = strCommand + "\r";
            byte[] data = System.Text.Encoding.ASCII.GetBytes(strCommand);
            txBytes(data);
        }   //  END DoCommand()

        /// <summary>
        /// Sends bytes over an open connection and does nothing when none is open. The bytes are
        /// queued as unechoed before the write, so an echo that arrives quickly can still be
        /// matched in ProcessIncomingData. A false return from WriteDataAsync is reported in the
        /// status line.
        /// </summary>
        internal void txBytes(byte[] data)
        {
            if (connection != null && connection.Connected)
            {
                unechoedQueue.AddData(data);
                if (!connection.WriteDataAsync(data))
                {
                    myErrorList.AddError("TX-buffer overflow. Command not sent.");
                    UpdateScreen();
                }
            }
        }   //  END txBytes()

        /// <summary>
        /// Writes only when recording is active and the recorder's mode matches. Raw data comes
        /// from ProcessIncomingData before any formatting; Cooked data comes from the terminal's
        /// OnWriteRawData.
        /// </summary>
        protected void WriteRecordedData(FileRecorder.RecordingMode mode, byte[] data, int index, int count)
        {
            if (fileRecorder.Active && mode == fileRecorder.Mode)
            {
                try
                {
                    fileRecorder.Write(data, index, count);
                }
                catch (Exception)
                {
                    myErrorList.AddError("Recording error. Recording stopped.");
                    UpdateScreen();
                }
            }
        }

        /// <summary>
        /// Signature used to post ProcessIncomingData through BeginInvoke in OnDataReceived.
        /// </summary>
        public delegate void ProcessIncomingDataHandler(byte[] data, int count, ManualResetEvent processingComplete);
        /// <summary>
        /// Runs on the UI thread. The block is split into a leading run that matched the unechoed
        /// queue and the rest: if CompareData reports 3 of 8 bytes, bytes 0–2 are drawn in the
        /// echoed style and bytes 3–7 in the received style.
        /// </summary>
        protected void ProcessIncomingData(byte[] data, int count, ManualResetEvent processingComplete)
        {
            int eqElements = unechoedQueue.CompareData(data, count);   // compares and  removes the matching unechoed Rx bytes from the buffer
            int unEqElements = count - eqElements;
            // Blocks of 512 bytes or more are written with terminal UI updates suspended, and
            // updates resume after both runs are drawn.
            bool suppressUiUpdates = (count >= 512);

            // Plugins see the whole raw block before it is recorded or drawn.
            PluginManager.OnIncomingData(data, count);

            if (suppressUiUpdates) term.UiUpdatesSuspended = true;

            WriteRecordedData(FileRecorder.RecordingMode.Raw, data, 0, count);

            if (eqElements > 0)
            {
                term.SetStyle(ECHOED_STYLE_INDEX);
                WriteDataToTerminalControl(data, 0, eqElements);
            }
            if (unEqElements > 0)
            {
                term.SetStyle(RX_DATA_STYLE_INDEX);
                WriteDataToTerminalControl(data, eqElements, unEqElements);
            }

            if (suppressUiUpdates) term.UiUpdatesSuspended = false;
            // Releases the connection thread waiting in OnDataReceived; on the direct path nothing
            // waits, and setting it again has no effect.
            rxDataHandled.Set();
        }

        /// <summary>
        /// Called by the connection with each received block, either on its own thread or on the UI
        /// thread.
        /// </summary>
        protected void OnDataReceived(byte[] data, int count)
        {

            if (this.InvokeRequired)
            {
                // Reset before posting, so the wait below can't return on a signal left over from
                // an earlier block.
                rxDataHandled.Reset();
                ProcessIncomingDataHandler d = new ProcessIncomingDataHandler(ProcessIncomingData);
                // Blocking the connection thread here means it delivers no further block until
                // this one is drawn, which paces the connection to the UI.
                this.BeginInvoke(d, data, count, rxDataHandled);
                // Freeze the connection thread until this RX either has been processed, or until connection is aborted
                WaitHandle[] zzz = { rxDataHandled, connection.Abort };
                WaitHandle.WaitAny(zzz);
            }
            else
            {
                ProcessIncomingData(data,count,null);
            }
        }   // END OnDataReceived()

        /// <summary>
        /// Formats data[offset] to data[offset+count-1] according to displayMode and writes the
        /// result to the terminal.
        /// </summary>
        protected void WriteDataToTerminalControl(byte[] data, int offset, int count)
        {

            switch (displayMode)
            {
                case DisplayModeEnum.ASCII:     // raw ascii - copy to box
                    // With conversion on, bytes are written one at a time and each CR becomes
                    // CursorCRLF; without it, the whole run goes in one Write.
                    if (ConvertCrToCrLf)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (data[offset + i] == (byte)'\r')
                            {
                                term.CursorCRLF();
                            }
                            else
                            {
                                term.Write(data[offset + i]);
                            }
                        }
                    }
                    else
                    {
                        term.Write(data, offset, count);
                    }
                    break;

                // Each byte becomes two hex digits and a space, high nibble first: 0x3C gives "3C
                // ".
                case DisplayModeEnum.Hex:       // everything printed in hex
                    conversionBuff[2] = (byte)' ';
                    for (int i = 0; i < count; i++)
                    {
                        conversionBuff[0] = hexChars[(data[offset + i] >> 4)];  // high nybble in ASCII-hex
                        conversionBuff[1] = hexChars[(data[offset + i] & 0xF)]; // low nybble in ASCII-hex
                        term.Write(conversionBuff, 3);
                    }
                    break;

                // Each byte becomes three zero-padded decimal digits and a space, taken from the
                // right with % 10 and / 10: 200 gives "200 " and 7 gives "007 ".
                case DisplayModeEnum.Decimal:   // everything printed in decimal
                    conversionBuff[3] = (byte)' ';
                    for (int i = 0; i < count; i++)
                    {
                        conversionBuff[2] = hexChars[(data[offset + i] % 10)];
                        data[offset + i] /= 10;

                        conversionBuff[1] = hexChars[(data[offset + i] % 10)];
                        data[offset + i] /= 10;

                        conversionBuff[0] = hexChars[(data[offset + i] % 10)];

                        term.Write(conversionBuff, 4);
                    }
                    break;

            // Bytes 32–126 are written as characters; all others become {XX}, so 0x0D gives
            // "{0D}".
            case DisplayModeEnum.Mixed:       // printable chars in ASCII, rest in hex
                    conversionBuff[0] = (byte)'{';
                    conversionBuff[3] = (byte)'}';
                    for (int i = 0; i < count; i++)
                    {
                        if (data[offset + i] > 31 && data[offset + i] < 127)
                        {
                            term.Write(data[offset + i]);
                        }
                        else
                        {
                            conversionBuff[1] = hexChars[(data[offset + i] >> 4)];  // high nybble in ASCII-hex
                            conversionBuff[2] = hexChars[(data[offset + i] & 0xF)];  // low nybble in ASCII-hex
                            term.Write(conversionBuff, 4);
                        }

                        // cope with end of line characters
                        if (ConvertCrToCrLf && data[offset + i] == (byte)'\r')
                        {
                            term.CursorCRLF();
                        }
                        // LF starts a new line in every case; CR does so only when ConvertCrToCrLf
                        // is set.
                        if (data[offset + i] == (byte)'\n')
                        {
                            term.CursorCRLF();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// True only when a connection exists and reports itself open; gates sending, paste, the
        /// command box and the menu states.
        /// </summary>
        public bool Connected
        {
            get
            {
                return ((connection != null) && connection.Connected);
            }
        }

        /// <summary>
        /// Esc works as in the command box, without the drop-down check; page keys scroll, but
        /// unlike the command box the key press isn't suppressed.
        /// </summary>
        private void term_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 27:        // esc: delsect all
                    {
                        if (term.Selection != null)
                        {
                            term.Selection = null;
                            e.SuppressKeyPress = true;   //disable the bell noise
                        }
                        else
                        {
                            term.AutoScrollOnNewData = true;
                            e.SuppressKeyPress = true;   //disable the bell noise
                        }
                        break;
                    }
                case 33: term.ScrollByPage(false); break; //pageup
                case 34: term.ScrollByPage(true); break; //pagedown

            }
        }

        private void term_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Ctrl+C copies when text is selected; without a selection it falls through and is
                // sent as byte 3.
                case (char)3:   // special handling for control-C --in either RX/TX modes
                    if (term.Selection != null)
                    {
                        On_Edit_Copy(this, new EventArgs());
                        return;
                    }
                    break;
                // Ctrl+V always pastes and is never sent as byte 22.
                case (char)22:  // special handling for control-V --in either RX/TX modes
                    On_Edit_PasteToHost(this, new EventArgs());
                    return;
            }

            // Without an open connection, typed keys are discarded.
            if (!Connected) return;

            // The cast keeps only the character's low eight bits.
            byte[] data = { (byte)e.KeyChar };
            txBytes(data);
        }

        /// <summary>
        /// Each click dismisses one error; with none queued, the click does nothing.
        /// </summary>
        private void StatusLabel_Click(object sender, System.EventArgs e)
        {
            if (myErrorList.NumErrors > 0)
            {
                myErrorList.DismissOneError();
                UpdateScreen();
            }
        }
        #endregion
        #region Display Mode and Appearance
        /// <summary>
        /// Makes the four mode items act as a radio group: every item other than the sender is
        /// unchecked.
        /// </summary>
        private void On_Display_Mode_Change(System.Object sender, System.EventArgs e)
        {
            if (!sender.Equals(this.aSCIIToolStripMenuItem))
                this.aSCIIToolStripMenuItem.Checked = false;
            if (!sender.Equals(this.hexToolStripMenuItem))
                this.hexToolStripMenuItem.Checked = false;
            if (!sender.Equals(this.decimalToolStripMenuItem))
                this.decimalToolStripMenuItem.Checked = false;
            if (!sender.Equals(this.mixedToolStripMenuItem))
                this.mixedToolStripMenuItem.Checked = false;
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            // CheckOnClick unchecks the current mode when it is chosen again.
            mi.Checked = true;
            // Tag holds the DisplayModeEnum value set in the designer; the new mode applies to
            // data received from now on.
            displayMode = (DisplayModeEnum)mi.Tag;
        }   //  END On_Display_Mode_Change()

        private void On_View_ClearWindowAndBackbuffer(object sender, System.EventArgs e)
        {
            term.ClearBuffer();
        }   //  END On_View_ClearWindowAndBackbuffer()


        /// <summary>
        /// The dialog is filled from the current palette, selection style and font; changes apply
        /// only when it closes with OK.
        /// </summary>
        private void On_View_ChangeColorsAndFonts(object sender, System.EventArgs e)
        {
            using (TerminalStyleForm styleForm = new TerminalStyleForm())
            {
                styleForm.terminalFont = term.Font;
                styleForm.fgColor = term.GetStylePaletteEntry(RX_DATA_STYLE_INDEX).ForeColor;
                styleForm.bgColor = term.GetStylePaletteEntry(RX_DATA_STYLE_INDEX).BackColor;
                styleForm.commandColor = term.GetStylePaletteEntry(ECHOED_STYLE_INDEX).ForeColor;
                styleForm.selectionFGColor = term.SelectionStyle.ForeColor;
                styleForm.selectionBGColor = term.SelectionStyle.BackColor;

                DialogResult segmentResult;
                segmentResult = styleForm.ShowDialog(this);
                if (segmentResult != DialogResult.OK)
                {
                    return;

                }

                term.SetStylePaletteEntry(RX_DATA_STYLE_INDEX, new Style(styleForm.fgColor, styleForm.bgColor));
                // The echoed style shares the received background, as in LoadSettingsFromStorage.
                term.SetStylePaletteEntry(ECHOED_STYLE_INDEX, new Style(styleForm.commandColor, styleForm.bgColor));
                term.SelectionStyle = new Style(styleForm.selectionFGColor, styleForm.selectionBGColor);

                term.Font = styleForm.terminalFont;

            }
        }   //  END On_View_ChangeColorsAndFonts()

        #endregion
        #region Data Transfer - File and Text

        /// <summary>
        /// Picks the transfer class from the dialog's radio buttons: XModem with 128-byte or 1K
        /// blocks, raw binary, or else the AT command transfer.
        /// </summary>
        private void On_Transfer_SendFile(object sender, System.EventArgs e)
        {
            BaseTransfer transfer;
            using (SendFileForm sendCriteria = new SendFileForm())
            {
                if (sendCriteria.ShowDialog(this) != DialogResult.OK) return;

                string onlyFileName = Path.GetFileName(sendCriteria.dataStream.Name);
                if (sendCriteria.XModemRadio.Checked || sendCriteria.XModem1KRadio.Checked)
                {
                    transfer = new XModemTransfer(connection, sendCriteria.dataStream, (int)sendCriteria.dataStream.Length, onlyFileName);
                    // The 1K block size is set after construction.
                    if (sendCriteria.XModem1KRadio.Checked)
                    {
                        ((XModemTransfer)(transfer)).BlockSize = XModemTransfer.XModemBlockSize.XModem_1K;
                    }
                }
                else if (sendCriteria.RawBinaryRadio.Checked)
                {
                    transfer = new RawBinaryTransfer(connection, sendCriteria.dataStream, (int)sendCriteria.dataStream.Length, onlyFileName);
                }
                else
                {
                    transfer = new AtCommandTransfer(connection, sendCriteria.dataStream, (int)sendCriteria.dataStream.Length, onlyFileName);
                }


                using (TransferMonitorForm transferMonitor = new TransferMonitorForm(transfer))
                {
                    try
                    {
                        // When screen updates are to be disabled, async reception is turned off
                        // for the transfer; the finally turns it back on, whatever happens, as
                        // long as a connection still exists.
                        if (sendCriteria.DisableScreenCheckbox.Checked) connection.InhibitAsyncRX = true;
                        transfer.BeginTransfer();
                        // The transfer starts first, then the monitor dialog stays modal until it
                        // closes.
                        transferMonitor.ShowDialog(this);
                    }
                    finally
                    {
                        if (connection != null) connection.InhibitAsyncRX = false;
                    }
                }
            }
        }   //  END On_Transfer_SendFile()

        /// <summary>
        /// Sends clipboard text as ASCII through a raw binary transfer instead of txBytes, so
        /// pasted data is not put in the unechoed queue.
        /// </summary>
        private void On_Edit_PasteToHost(object sender, EventArgs e)
        {
            string strToSend = null;
            if (!Connected) return;

            try
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null)
                {
                    strToSend = (string)iData.GetData(DataFormats.Text);
                }

                if (strToSend == null) return;

                byte[] data = System.Text.Encoding.ASCII.GetBytes(strToSend);
                MemoryStream stream = new MemoryStream(data);
                RawBinaryTransfer transfer = new RawBinaryTransfer(this.connection, stream, data.Length, "clipboard data");

                using (TransferMonitorForm transferMonitor = new TransferMonitorForm(transfer))
                {
                    transfer.BeginTransfer();

                    // Pastes that finish within 500 ms show no dialog; longer ones show the
                    // monitor, set to close itself when done.
                    if (!transfer.TransferCompleteEvent.WaitOne(500, false))
                    {
                        transferMonitor.AutoClose = true;
                        transferMonitor.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                Logger.sysLog.LogError("Failed to paste data to host: " + ex.ToString());
            }
        }

        #endregion
        #region EDIT

        /// <summary>
        /// Paste is enabled only when connected and the clipboard holds text, and clipboard errors
        /// count as no text; Copy needs a selection.
        /// </summary>
        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            bool pasteIsPossible = false;

            if (!Connected)
            {
                this.pasteToHostToolStripMenuItem.Enabled = false;
            }
            else
            {
                try
                {
                    IDataObject iData = Clipboard.GetDataObject();
                    if (iData != null)
                    {
                        pasteIsPossible = iData.GetDataPresent(DataFormats.Text);
                    }
                }
                catch (Exception) { /* ignore clipboard errors */ }

                this.pasteToHostToolStripMenuItem.Enabled = pasteIsPossible;
            }
            this.copyToolStripMenuItem.Enabled = (term.Selection != null);
        }   //  END editToolStripMenuItem_DropDownOpening()
        #endregion
        // ================================ UPDATE MECHANISM ============================================
        #region Update Stuph


        protected void OnFormLoaded()
        {
            // On first run the file association is offered, then the stored version information is
            // checked without forcing a reminder.
            if (firstRun) On_Tools_SetClearTerminalFileAssociation(this, new EventArgs());
            CheckVersion(false);

            // Focus goes to the command box only if a loaded connection already enabled it.
            if (CommandBox.Enabled) CommandBox.Focus();
        }

        /// <summary>
        /// Compares version strings with 4 dot-delimited fields (further fields are ignored).
        /// If a field can't be converted to an integer, 0 will be used.
        /// If a current version field is greater than the same field of latestversion,
        /// the function returns false. Also if a current version field is less than
        /// the same field of latestversion, the function returns true.
        /// </summary>
        /// <param name="curVer"></param>
        /// <param name="latestVer"></param>
        /// <returns></returns>
        protected bool CompareVersionStrings(string curVer, string latestVer)
        {
            // A missing string on either side counts as "not newer".
            if (latestVer == null || curVer == null) return false;

            string[] curVerArray = curVer.Split('.');
            string[] latestVerArray = latestVer.Split('.');


            int[] curVerInt = new int[4];
            int[] latestVerInt = new int[4];

            for (int n = 0; n < 4; n++)  // convert each entry to an integer
            {
                try
                {
                    latestVerInt[n] = int.Parse(latestVerArray[n]);
                }
                catch { /* default to zero */ }

                try
                {
                    curVerInt[n] = int.Parse(curVerArray[n]);
                }
                catch { /* default to zero */ }
            }

            for (int n = 0; n < 4; n++) // now compare them
            {
                if (latestVerInt[n] > curVerInt[n])
                {
                    return true;
                }
                else if (latestVerInt[n] < curVerInt[n])
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares ClearTerminal version against the latest version info downloaded from the update server
        /// </summary>
        /// <param name="forceRemind">if true, the user will be notified a new version is available (date/version restrictions still apply)</param>
        /// <returns>true, if the software is up to date, false if not</returns>
        protected bool CheckVersion(bool forceRemind)
        {
            string strNewVersion, lastReminded;
            DateTime remindDate;
            bool remind = forceRemind;

            // "LatestVersion" is read from GARBEREX storage and not fetched here. Without it the
            // software is reported as up to date.
            strNewVersion = Program.GARBEREXReg.ReadString("LatestVersion");
            if (strNewVersion == null) return true;

            // Upper-cased and trimmed so it compares alike with the stored LastRemindedVersion.
            strNewVersion = strNewVersion.ToUpper().Trim();

            string strThisVersion = "2.0.0.15".ToUpper().Trim();
            if (strThisVersion == "NONE") strThisVersion = "(unofficial build)";

            if (CompareVersionStrings(strThisVersion, strNewVersion))
            {

                // A reminder is shown when none was given before, when the last one was for a
                // different version, or when the stored reminder date has passed or can't be read.
                lastReminded = Program.GARBEREXReg.ReadString("LastRemindedVersion"); // last version reminded, or null
                if (lastReminded == null)
                {
                    remind = true;
                }
                else
                {
                    lastReminded = lastReminded.ToUpper().Trim();

                    if (lastReminded == strNewVersion)      // if the version IDs are not matching, then it is a new version and we want everyone to know
                    {                                       // if the version ID's DO match, maybe the user needs to be notified again - we should check the reminddate

                        try
                        {
                            string remindDateStr = Program.GARBEREXReg.ReadString("LastRemindedDate");
                            // The date is stored as the text of DateTime.ToBinary.
                            remindDate = DateTime.FromBinary(Int64.Parse(remindDateStr));
                            if (remindDate.CompareTo(DateTime.Now) <= 0)
                            {
                                remind = true;  // if it's time, to remind the user, remind the user.
                            }
                        }
                        catch
                        {
                            remind = true;
                        }
                    }
                    else
                    {
                        remind = true;       // remind them because, the version ID's don't match up
                    }
                }

                if (remind)
                {
                    using (NewVersionAvailableForm versionFrm = new NewVersionAvailableForm(strThisVersion, strNewVersion))
                    {
                        versionFrm.ShowDialog(this);
                        // Tomorrow adds one day and OneWeek adds seven. NotAgain stores
                        // DateTime.MaxValue, which never passes. Any other choice keeps the
                        // present time, so the next check reminds again.
                        remindDate = DateTime.Now;

                        switch (versionFrm.Reminder)
                        {
                            case NewVersionAvailableForm.ReminderEnum.Tomorrow:
                                remindDate = remindDate.AddDays(1);
                                break;
                            case NewVersionAvailableForm.ReminderEnum.OneWeek:
                                remindDate = remindDate.AddDays(7);
                                break;
                            case NewVersionAvailableForm.ReminderEnum.NotAgain:
                                remindDate = DateTime.MaxValue;
                                break;
                            default:
                                break;
                        }

                        // The version and date are saved whatever the user chose.
                        Program.GARBEREXReg.SetKeyValue("LastRemindedVersion", strNewVersion);
                        Program.GARBEREXReg.SetKeyValue("LastRemindedDate", remindDate.ToBinary().ToString());
                    }
                }
                // Returns false when out of date, whether or not a reminder was shown.
                return false;
            }
            else
            {
                Logger.sysLog.LogInfo("ClearTerminal is up to date: " + strNewVersion);
                return true;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Posted so that OnFormLoaded runs after the Load handler has returned.
            this.BeginInvoke(new MethodInvoker(OnFormLoaded));
        }

        private void On_Help_CheckForUpdates(object sender, System.EventArgs e)
        {
            // Waits up to two seconds for the updater, then CheckVersion(true) reads LatestVersion
            // from the store. The up-to-date message shows only when no newer version is found
            // there.
            WebUpdater updater = new WebUpdater();
            updater.BeginUpdate();
            updater.UpdateCompleteEvent.WaitOne(2000, false);

            if (CheckVersion(true))   // unless we're out of date, notify the user
            {
                MessageBox.Show("There are no new updates available.", "ClearTerminal is up to date", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }   //  END On_Help_CheckForUpdates




        #endregion
        // ===================== Timestamping =================================================
        #region Timestamping Stuph

        private void On_View_Timestamp_Menu_Opening(object sender, System.EventArgs e)
        {
            // Each label shows a sample of its style with the current time as the menu opens, and
            // the check marks follow timestampingMode.
            this.TimestampMenuItem_Style1.Text = "Date and Time, 24 hr: " + GenerateTimestamp(TimestampModeEnum.Full);
            this.TimestampMenuItem_Style2.Text = "Date and Time, 12 hr: " + GenerateTimestamp(TimestampModeEnum.FullAMPM);
            this.TimestampMenuItem_Style3.Text = "Time Only, 24 hr: " + GenerateTimestamp(TimestampModeEnum.TimeOnly);
            this.TimestampMenuItem_Style4.Text = "Time Only, 12 hr: " + GenerateTimestamp(TimestampModeEnum.TimeOnlyAMPM);

            this.TimestampMenuItem_Off.Checked = (timestampingMode == TimestampModeEnum.None);
            this.TimestampMenuItem_Style1.Checked = (timestampingMode == TimestampModeEnum.Full);
            this.TimestampMenuItem_Style2.Checked = (timestampingMode == TimestampModeEnum.FullAMPM);
            this.TimestampMenuItem_Style3.Checked = (timestampingMode == TimestampModeEnum.TimeOnly);
            this.TimestampMenuItem_Style4.Checked = (timestampingMode == TimestampModeEnum.TimeOnlyAMPM);
        }   //  END On_View_Timestamp_Menu_Opening()

        protected string GenerateTimestamp(TimestampModeEnum mode)
        {
            /*
             * Examples of each:
             *       Full:          "[11/02/06 18:37:55:123] "
             *       TimeOnly:      "[18:37:55:123] "
             *       TimeOnlyAMPM:  "[06:37:55:123 pm] "
             */

            DateTime now = DateTime.Now;
            switch (mode)
            {
                case TimestampModeEnum.None:        return "";
                // MM is month, HH a 24-hour hour, hh a 12-hour hour, fff milliseconds, and tt the
                // culture's AM/PM designator.
                case TimestampModeEnum.Full:        return now.ToString("[MM/dd/yy HH:mm:ss:fff] ");
                case TimestampModeEnum.FullAMPM:    return now.ToString("[MM/dd/yy hh:mm:ss:fff tt] ");
                case TimestampModeEnum.TimeOnly:    return now.ToString("[HH:mm:ss:fff] ");
                case TimestampModeEnum.TimeOnlyAMPM: return now.ToString("[hh:mm:ss:fff tt] ");

            }
            // Reached only for values outside the enum.
            return "unknown timestamp mode";
        }

        /// <summary>
        /// The sender is compared with each item; any other sender leaves the mode unchanged.
        /// </summary>
        private void On_View_Timestamp_Menu_Item(System.Object sender, System.EventArgs e)
        {
            if (sender.Equals(this.TimestampMenuItem_Off)) timestampingMode = TimestampModeEnum.None;
            if (sender.Equals(this.TimestampMenuItem_Style1)) timestampingMode = TimestampModeEnum.Full;
            if (sender.Equals(this.TimestampMenuItem_Style2)) timestampingMode = TimestampModeEnum.FullAMPM;
            if (sender.Equals(this.TimestampMenuItem_Style3)) timestampingMode = TimestampModeEnum.TimeOnly;
            if (sender.Equals(this.TimestampMenuItem_Style4)) timestampingMode = TimestampModeEnum.TimeOnlyAMPM;
            return;
        }   //  END On_View_Timestamp_Menu_Item()

        /// <summary>
        /// The terminal raises this where a timestamp may go; nothing is written while timestamping
        /// is off.
        /// </summary>
        private void term_OnAddTimestamp()
        {
            if (timestampingMode != TimestampModeEnum.None) term.WriteRaw(GenerateTimestamp(timestampingMode));
        }

        /// <summary>
        /// Cooked recording receives the terminal's formatted output through this event.
        /// </summary>
        private void term_OnWriteRawData(byte[] data, int index, int count)
        {
            WriteRecordedData(FileRecorder.RecordingMode.Cooked, data, index, count);
        }

        #endregion
        #region Other Preferences
        private void On_View_Change_Other_Preferences(object sender, System.EventArgs e)
        {
            using (OtherPreferencesForm otherPrefForm = new OtherPreferencesForm(term, this))
            {
                otherPrefForm.ShowDialog(this);
                // The oldest commands, at the start, are trimmed until the history fits a maximum
                // that may have been lowered in the dialog.
                while (CommandBox.Items.Count > maxCommandHistoryCount)
                {
                    CommandBox.Items.RemoveAt(0);
                }
            }
        }   //  END On_View_Change_Other_Preferences()
        #endregion

        private void On_File_SaveBufferToFile(object sender, System.EventArgs e)
        {
            string fileName;
            using (SaveFileDialog saveBufferFileDlg = new SaveFileDialog())
            {
                saveBufferFileDlg.DefaultExt = "txt";
                // The current date and time in the default name give repeated captures distinct
                // names.
                saveBufferFileDlg.FileName = "ClearTerminal_Capture_" + DateTime.Now.ToString("_MM.dd.yyyy_HH.mm.ss");
                saveBufferFileDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveBufferFileDlg.Title = "Save Back Buffer to File...";
                
                if (saveBufferFileDlg.ShowDialog(this) != DialogResult.OK) return;

                fileName = saveBufferFileDlg.FileName;
                
                try
                {
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        // Writes every buffered line followed by a newline; any failure is shown
                        // in an error dialog.
                        for (int i = 0; i < term.NumLines; i++)
                        {
                            sw.WriteLine(term.GetLineDataAt(i));
                        }
                        sw.Close();
                    }
                }
                catch (Exception ex)
                {
                    using(ErrorForm err = new ErrorForm("Error saving the backbuffer.", ex))
                    {
                         err.SetIgnoreButtonText("Ok");
                         err.ShowDialog(this);
                    }
                }
            }


        }   //  END On_File_SaveBufferToFile()

        /// <summary>
        /// The button shows a pause image while auto scroll is on and a play image while it is
        /// paused.
        /// </summary>
        private void term_OnAutoScrollChanged(bool enabled)
        {
            if (enabled)
            {
                Tooltip.SetToolTip(AutoScrollButton, "Pause Auto Scroll");
                AutoScrollButton.Image = ClearTerminal.Properties.Resources.pause_image;
            }
            else
            {
                Tooltip.SetToolTip(AutoScrollButton, "Resume Auto Scroll");
                AutoScrollButton.Image = ClearTerminal.Properties.Resources.play_image;

            }
        }

        private void AutoScrollButton_Click(object sender, EventArgs e)
        {
            term.AutoScrollOnNewData = !term.AutoScrollOnNewData;
            // Focus returns to whichever of the terminal and command box was entered last, so the
            // click doesn't leave focus on the button.
            lastControlWithFocus.Focus();
        }

        private void UI_Item_Entered(object sender, EventArgs e)
        {
            // Wired to the Enter events of the terminal and the command box only.
            lastControlWithFocus = (Control)sender;
        }

        private void On_View_ClearCommandHistory(object sender, System.EventArgs e)
        {
            // Only No aborts; the dialog offers Yes and No.
            if (MessageBox.Show("Clear all entries from the command history?", "Are You Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
            return;
            
            CommandBox.Items.Clear();

        }   //  END On_View_ClearCommandHistory()

        private void On_File_SaveSettingsToFile(object sender, System.EventArgs e)
        {
            using (SaveSettingsForm saveForm = new SaveSettingsForm())
            {
                try
                {
                    // The dialog's saveMask picks the groups written to the file.
                    if (saveForm.ShowDialog(this) != DialogResult.OK) return;
                    XMLSettings xmlStorage = new XMLSettings(saveForm.filename);
                    // A new document is started, filled through WriteSettingsToStorage and saved
                    // to saveForm.filename.
                    xmlStorage.InitializeNew();
                    WriteSettingsToStorage(xmlStorage, saveForm.saveMask);
                    xmlStorage.Save();
                    MessageBox.Show("Settings saved to " + saveForm.filename, "Save Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }catch (Exception ex)
                {
                    using(ErrorForm err = new ErrorForm("Unable to save the settings.", ex))
                    {
                        err.SetIgnoreButtonText("Ok");
                        err.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Reads an XML settings file and applies it through LoadSettingsFromStorage; any exception
        /// from reading or applying is shown in an error dialog.
        /// </summary>
        public void LoadSettingsFromFile(string fileName)
        {
            try
            {
                XMLSettings xmlStorage = new XMLSettings(fileName);
                xmlStorage.Load();
                LoadSettingsFromStorage(xmlStorage);
            }
            catch (Exception ex)
            {
                using (ErrorForm err = new ErrorForm("Unable to load the settings.", ex))
                {
                    err.SetIgnoreButtonText("Ok");
                    err.ShowDialog(this);
                }
            }
        }
        private void On_File_LoadSettingsFromFile(object sender, System.EventArgs e)
        {
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                openFileDlg.AddExtension = true;
                openFileDlg.DefaultExt = "cts";
                openFileDlg.Filter = "ClearTerminal Settings|*.cts|All files|*.*";
                openFileDlg.Title = "Load Settings from...";

                if (openFileDlg.ShowDialog(this) != DialogResult.OK) return;

                LoadSettingsFromFile(openFileDlg.FileName);
            }
        }
        #region EDIT continued, EDIT FIND

        private void On_Edit_Find(object sender, System.EventArgs e)
        {


            // A selection on a single row pre-fills the search text.
            using (SearchForm sf = new SearchForm())
            {
                SelectionInfo si = term.Selection;
                if (si != null)
                {
                    if (si.startRow == si.endRow)
                    {
                        sf.SearchStr = term.GetSelectedText();
                    }
                }
                bool haveMatch = false;
                // The dialog reopens after each miss, until a match is found or the user cancels.
                do
                {

                    if (sf.ShowDialog(this) != DialogResult.OK) return;
                    if (!term.Search(sf.SearchStr, sf.SearchType, sf.SearchDirection))
                    {
                        MessageBox.Show("Cannot find \"" + sf.SearchStr + "\".", "ClearTerminal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        haveMatch = false;
                    }
                    else
                    {
                        haveMatch = true;
                    }
                } while (!haveMatch);
            }
        }

        private void On_Edit_FindNext(object sender, System.EventArgs e)
        {
            // Continues from the last search made through On_Edit_Find.
            if (!term.SearchNext())
            {
                MessageBox.Show("Cannot find any more matches.", "ClearTerminal", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region EDIT

        private void On_Edit_SelectAll(object sender, System.EventArgs e)
        {
            term.SelectAll();
            return;
        }   //  END On_Edit_SelectAll

        private void On_Edit_Copy(object sender, System.EventArgs e)
        {
            try
            {
                string strSelectedText;

                strSelectedText = term.GetSelectedText();

                // Without a selection the clipboard is left alone; failures are only logged.
                if (strSelectedText == null) return;
                Clipboard.SetDataObject(strSelectedText);
            }
            catch (Exception ex)
            {
                Logger.sysLog.LogError("Failed to copy data: " + ex.ToString());
            }

            return;
        }   //  END On_Edit_Copy

        #endregion


        private void On_Hotkey_ScrollToHome(object sender, EventArgs e)
        {
            term.ScrollToBeginning();
        }

        private void On_Hotkey_ScrollToEnd(object sender, EventArgs e)
        {
            term.ScrollToEnd();
        }

        private void On_Hotkey_ForceGarbageCollection(object sender, EventArgs e)
        {
            Logger.sysLog.LogInfo("Forcing garbage collection...");
            // Reached only through the hidden menu's shortcut.
            GC.Collect();
        }

        private void On_Tools_SetClearTerminalFileAssociation(object sender, EventArgs e)
        {
            // Any answer other than Yes shows a hint and stops.
            if (MessageBox.Show("Would you like to automatically launch ClearTerminal when you click on a ClearTerminal file? This will associate *.CTS files with ClearTerminal.",
                                 "Create ClearTerminal File Associations?",
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Question) != DialogResult.Yes)
            {
                MessageBox.Show("You can perform the association later by using the \"Tools\" menu.", "Later, perhaps",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                string execPath = Application.ExecutablePath;

                // Associates .CTS files with the running executable's path; failures are shown in
                // an error dialog.
                RegistryIO.AssociateClearTerminal(execPath);

                MessageBox.Show("ClearTerminal setting files have been associated with " + execPath,
                                "Association Complete",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                using(ErrorForm err = new ErrorForm("Unable to perform the association.", ex))
                {
                    err.SetIgnoreButtonText("Ok");
                    err.ShowDialog(this);
                }
            }
            return;
        }


        private void On_Tools_SendBytes_Click(object sender, EventArgs e)
        {
            // Keeps one instance in Program.sendBytesForm, recreated after it has been disposed
            // and registered for minimise handling.
            if ((Program.sendBytesForm == null) || Program.sendBytesForm.IsDisposed)
            {
                Program.sendBytesForm = new SendByteForm(this);
                RegisterModelessForm(Program.sendBytesForm);
                Program.sendBytesForm.Show();
            }
            else
            {
                Program.sendBytesForm.BringToFront();
            }
        }

        private void On_Connection_ConnectionOptions(object sender, EventArgs e)
        {
            // With no connection the menu item does nothing.
            if (connection != null) connection.SetConnectionOptions();
        }

        /// <summary>
        /// This code exists because modeless forms seem to lose their modality when they're minimized and then restored.
        /// This code restores modality when the main window restores, which seems to be enough to solve the problem.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Resize also fires for plain size changes, so the work is done only when the window
            // state differs from the last one seen.
            if (lastWindowState != this.WindowState)
            {
                foreach (Form f in modelessForms)
                {
                    if (f != null && !f.IsDisposed)
                    {
                        switch (this.WindowState)
                        {
                            // Minimized hides each form. Normal shows, restores and raises it.
                            // Maximized shows it in the Normal state.
                            case FormWindowState.Minimized:
                                {
                                    f.Visible = false;
                                    f.WindowState = this.WindowState;
                                    break;
                                }
                            case FormWindowState.Normal:
                                {
                                    f.Visible = true;
                                    f.WindowState = FormWindowState.Normal;
                                    f.BringToFront();
                                    break;
                                }
                            case FormWindowState.Maximized:
                                {
                                    f.WindowState = FormWindowState.Normal;
                                    f.Visible = true;
                                    break;
                                }
                        }
                    }
                }
                lastWindowState = this.WindowState;
            }
        }

        /// <summary>
        /// Forms added here follow this window's minimise and restore; disposed ones stay in the
        /// list until unregistered and are skipped by MainForm_Resize.
        /// </summary>
        public void RegisterModelessForm(Form form)
        {
            modelessForms.Add(form);
        }

        public void UnregisterModelessForm(Form form)
        {
            modelessForms.Remove(form);
        }

        private void On_View_Toolbars_Hotkeys_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click arrives, so it holds the
            // wanted state.
            SetHotkeyToolbarVisibility(HotKeysToolbarMenuItem.Checked);
        }

        private void SetHotkeyToolbarVisibility(bool visible)
        {
            // The check is set only when it differs from the wanted state.
            if (HotKeysToolbarMenuItem.Checked != visible) HotKeysToolbarMenuItem.Checked = visible;
            HotKeyToolStrip.Visible = visible;
        }

        /// <summary>
        /// Applies the same rules as the Edit menu: Paste needs a connection and text on the
        /// clipboard, and Copy needs a selection.
        /// </summary>
        private void TerminalContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool pasteIsPossible = false;

            if (!Connected)
            {
                PasteContext.Enabled = false;
            }
            else
            {
                try
                {
                    IDataObject iData = Clipboard.GetDataObject();
                    if (iData != null)
                    {
                        pasteIsPossible = iData.GetDataPresent(DataFormats.Text);
                    }
                }
                catch (Exception) { /* ignore clipboard errors */ }

                PasteContext.Enabled = pasteIsPossible;
            }
            CopyContext.Enabled = (term.Selection != null);
        }

        private void OnSettings_EditHotkeys(object sender, EventArgs e)
        {
            // The dialog is given the hotKeys collection; the buttons are rebuilt after it closes,
            // whatever its result.
            using (ManageHotKeysForm dlg = new ManageHotKeysForm(hotKeys))
            {
                dlg.ShowDialog(this);
                UpdateHotkeys();
            }
        }

        private void UpdateHotkeys()
        {
            // Tooltips of the old buttons are cleared before the items are removed. The cast holds
            // because this method adds only ToolStripControlHost items to the strip.
            foreach (ToolStripItem tool in HotKeyToolStrip.Items)
            {
                ToolStripControlHost conHost = (ToolStripControlHost)tool;
                Tooltip.SetToolTip(conHost.Control, null);
            }
            HotKeyToolStrip.Items.Clear();

            // One auto-sized button per hotkey, in list order. Its tooltip shows the data string
            // and its Tag carries the item for OnHotkey_Click.
            foreach (HotKeyItem item in hotKeys.items)
            {
                string hotKeyStr = item.ToString();
                Button newButton = new Button();
                Tooltip.SetToolTip(newButton, item.DataString);
                newButton.Text = item.ToString();
                newButton.AutoSize = true;
                newButton.Tag = item;
                newButton.Click += new EventHandler(OnHotkey_Click);
                ToolStripControlHost host = new ToolStripControlHost(newButton);
                HotKeyToolStrip.Items.Add(host);
            }
        }

        private void OnHotkey_Click(object sender, EventArgs e)
        {
            Button reply = (Button)sender;
            // Runs the hotkey stored in the button's Tag, then hands focus back.
            InvokeHotKey((HotKeyItem)(reply.Tag));
            lastControlWithFocus.Focus();
        }

        #region Hotkey Commands

        /// <summary>
        /// file= names the plugin. Errors are shown here instead of being thrown.
        /// </summary>
        private void ExecutePluginCommand(ParameterList paramList)
        {
            try
            {
                string fileName = paramList.GetParam("file");
                if (fileName == "") throw new Exception("You must specify the plugin to load with \"file=\".");

                PluginManager.LoadPlugin(fileName);
            }
            catch (Exception ex)
            {
                using (ErrorForm err = new ErrorForm("Failed to load the plugin.", ex))
                {
                    err.SetIgnoreButtonText("Ok");
                    err.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// action= may be close, open or modify, compared without regard to case; a missing or
        /// unknown action throws to the caller.
        /// </summary>
        private void ExecuteConnectionCommand(ParameterList paramList)
        {
            string action = paramList.GetParam("action");
            if (action == "") throw new Exception("Specify an action to perform with \"action=\"");

            if (action.Equals("close", StringComparison.OrdinalIgnoreCase))
            {
                ConfirmAndCloseConnection();
            }
            else if (action.Equals("open", StringComparison.OrdinalIgnoreCase))
            {
                string driver;
                BaseConnection newConn = null;

                // type= may be serial, tcpClient, tcpServer, httpServer or udp, without regard to
                // case; each constructor reads its settings from paramList.
                driver = paramList.GetParam("type");
                if (driver == "") throw new Exception("Specify the connection type with \"type=\"");

                try
                {
                    if (driver.Equals("serial", StringComparison.OrdinalIgnoreCase))
                    {
                        newConn = new SerialConnection(paramList);
                    }
                    else if (driver.Equals("tcpClient", StringComparison.OrdinalIgnoreCase))
                    {
                        newConn = new TCPClientConnection(paramList);
                    }
                    else if (driver.Equals("tcpServer", StringComparison.OrdinalIgnoreCase))
                    {
                        newConn = new TCPServerConnection(paramList);
                    }
                    else if (driver.Equals("httpServer", StringComparison.OrdinalIgnoreCase))
                    {
                        newConn = new HttpServerConnection(paramList);
                    }
                    else if (driver.Equals("udp", StringComparison.OrdinalIgnoreCase))
                    {
                        newConn = new UDPConnection(paramList);
                    }
                    else
                    {
                        throw new Exception("Unsupported connection type.");
                    }

                    // The new connection replaces the old one only when nothing is open or the
                    // user agrees to close it.
                    if (ConfirmAndCloseConnection())
                    {
                        connection = newConn;
                        // Wired before Connect, so a connection whose open fails can be opened later.
                        SetupANewConnection();
                        connection.Connect();
                        UpdateScreen();
                    }
                }
                catch (Exception e)
                {
                    using (ErrorForm errFrm = new ErrorForm("Unable to open the new connection.", e))
                    {
                        errFrm.SetIgnoreButtonText("Ok");
                        errFrm.ShowDialog(this);
                    }
                }
            }
            else if (action.Equals("modify", StringComparison.OrdinalIgnoreCase))
            {
                // modify hands the parameters to the current connection; with no connection only
                // the screen is updated.
                if (connection != null) connection.ModifySettings(paramList);
                UpdateScreen();
            }
            else
            {
                throw new Exception("Unsupported action. You can use \"open\", \"close\", \"modify\"");
            }
        }

        /// <summary>
        /// file= and protocol= are required; protocol may be xmodem, with type=1k for 1K blocks, or
        /// raw, and anything else throws.
        /// </summary>
        private void ExecuteFileTransferCommand(ParameterList paramList)
        {
            string strProtocol;
            string fileName = paramList.GetParam("file");
            if (fileName == "") throw new Exception("No file was specified. Specify a filename with \"file=\"");

            strProtocol = paramList.GetParam("protocol");
            if (strProtocol == "") throw new Exception("No protocol was specified. Specify a filename with \"protocol=\"");

            BaseTransfer transfer;
            // The file is opened before the connection check, so both a missing file and a missing
            // connection throw to the caller; the using closes the stream after the transfer
            // dialog returns.
            using (FileStream fileData = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                string onlyFileName = Path.GetFileName(fileName);
                if (connection == null) throw new Exception("Unable to transfer the file because there is no connection open.");

                if (strProtocol.Equals("xmodem", StringComparison.OrdinalIgnoreCase))
                {
                    transfer = new XModemTransfer(connection, fileData, (int)fileData.Length, onlyFileName);
                    if (paramList.GetParam("type") == "1k") ((XModemTransfer)(transfer)).BlockSize = XModemTransfer.XModemBlockSize.XModem_1K;
                }
                else if (strProtocol.Equals("raw", StringComparison.OrdinalIgnoreCase))
                {
                    transfer = new RawBinaryTransfer(connection, fileData, (int)fileData.Length, onlyFileName);
                }
                else
                {
                    throw new Exception("Unknown protocol " + strProtocol);
                }

                using (TransferMonitorForm transferMonitor = new TransferMonitorForm(transfer))
                {
                    try
                    {
                        // hideIncomingData turns off async reception until the finally turns it
                        // back on.
                        if (paramList.GetBoolParam("hideIncomingData")) connection.InhibitAsyncRX = true;
                        transfer.BeginTransfer();
                        // The monitor closes itself when the transfer ends.
                        transferMonitor.AutoClose = true;
                        transferMonitor.ShowDialog(this);
                    }
                    finally
                    {
                        if (connection != null) connection.InhibitAsyncRX = false;
                    }
                }

            }
        }

        /// <summary>
        /// Command hotkeys run through ExecuteCommand, with any exception shown in a dialog. Data
        /// hotkeys send their string one byte per txBytes call.
        /// </summary>
        private void InvokeHotKey(HotKeyItem hotKey)
        {
            int i;
            char ch;
            bool specialChar = false, hexChar = false;
            char ch1 = ' ', ch2 = ' ';

            if (hotKey.IsCommand())
            {

                try
                {
                    hotKey.ExecuteCommand();
                }
                catch (Exception e)
                {
                    using (ErrorForm errFrm = new ErrorForm("Error executing hotkey.", e))
                    {
                        errFrm.SetIgnoreButtonText("Ok");
                        errFrm.ShowDialog(this);
                    }
                }
            }
            else
            {

                // '/' starts an escape: "//" sends a single '/', and "/XY" sends the byte whose
                // hex value is XY. "AT/0D" sends 'A', 'T' and 0x0D. An escape cut short by the end
                // of the string sends nothing.
                for (i = 0; i < hotKey.data.Length; i++)
                {
                    ch = hotKey.data[i];
                    if (ch == '/')
                    {
                        if (specialChar)
                        {
                            byte[] data = { (byte)ch };
                            txBytes(data);
                            specialChar = false;
                        }
                        else
                        {
                            specialChar = true;
                        }
                    }
                    else if (specialChar)
                    {
                        // First character after '/'; the next character completes the hex pair.
                        specialChar = false;

                        ch1 = ch;
                        hexChar = true;
                    }
                    else if (hexChar)
                    {
                        ch2 = ch;

                        hexChar = false;
                        string ascii = ch1.ToString() + ch2.ToString();

                        try
                        {
                            // Convert.ToByte with base 16 throws on non-hex digits such as "/ZZ";
                            // the pair is then logged and nothing is sent.
                            byte data = Convert.ToByte(ascii, 16); // parse hex
                            byte[] txdata = { data };
                            txBytes(txdata);
                        }
                        catch
                        {
                            Logger.sysLog.LogError("Invalid hex field in hotkey: " + ascii);
                        }
                    }
                    else
                    {
                        // A plain character is sent as its low eight bits.
                        byte[] data = { (byte)ch };
                        txBytes(data);
                    }
                }
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so this handler sees keys before the focused control does.
        /// Only F1–F12 map to a hotkey; other keys return at once.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            HotKeyItem.HotKey hk = HotKeyItem.HotKey.NONE;

            switch (e.KeyCode)
            {
                case Keys.F1: hk = HotKeyItem.HotKey.F1; break;
                case Keys.F2: hk = HotKeyItem.HotKey.F2; break;
                case Keys.F3: hk = HotKeyItem.HotKey.F3; break;
                case Keys.F4: hk = HotKeyItem.HotKey.F4; break;
                case Keys.F5: hk = HotKeyItem.HotKey.F5; break;
                case Keys.F6: hk = HotKeyItem.HotKey.F6; break;
                case Keys.F7: hk = HotKeyItem.HotKey.F7; break;
                case Keys.F8: hk = HotKeyItem.HotKey.F8; break;
                case Keys.F9: hk = HotKeyItem.HotKey.F9; break;
                case Keys.F10: hk = HotKeyItem.HotKey.F10; break;
                case Keys.F11: hk = HotKeyItem.HotKey.F11; break;
                case Keys.F12: hk = HotKeyItem.HotKey.F12; break;
            }

            if (hk == HotKeyItem.HotKey.NONE)
                return;

            // Every hotkey bound to the pressed key runs, in list order. The key is then marked
            // handled: under Mono the command box previews each key twice, which would run the
            // hotkeys twice.
            foreach (HotKeyItem item in hotKeys.items)
            {
                if (item.key == hk)
                {
                    InvokeHotKey(item);
                    e.Handled = true;
                }
            }
        }

        private void On_Plugin_Load(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = "dll";
                ofd.Filter = "ClearTerminal Plugins|*.dll|All files|*.*";
                ofd.Title = "Select Plugin...";

                if (ofd.ShowDialog(this) != DialogResult.OK) return;

                try
                {
                    // Errors from loading the chosen file are shown in a dialog.
                    PluginManager.LoadPlugin(ofd.FileName);
                }
                catch (Exception ex)
                {
                    using (ErrorForm err = new ErrorForm("Failed to load the plugin.", ex))
                    {
                        err.SetIgnoreButtonText("Ok");
                        err.ShowDialog(this);
                    }
                }
            }
        }

        private void On_Plugin_Unload(object sender, EventArgs e)
        {
            using (PluginSelector dlg = new PluginSelector())
            {
                // The selector picks the plugin to unload; cancelling unloads nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                try
                {
                    PluginManager.UnloadPlugin(dlg.plugin);
                }
                catch (Exception ex)
                {
                    using (ErrorForm err = new ErrorForm("Failed to unload the plugin.", ex))
                    {
                        err.SetIgnoreButtonText("Ok");
                        err.ShowDialog(this);
                    }
                }
            }
        }

        private void On_Plugin_Menu_Opening(object sender, EventArgs e)
        {
            // Both unload items are enabled only while some plugin is loaded.
            PluginUnloadMenuItem.Enabled = PluginManager.PluginLoaded;
            PluginUnloadAllMenuItem.Enabled = PluginManager.PluginLoaded;
        }

        /// <summary>
        /// Exposes the current connection, which may be null.
        /// </summary>
        public BaseConnection Connection
        {
            get
            {
                return connection;
            }
        }

        private void On_Plugin_View(object sender, EventArgs e)
        {
            using (PluginSelector dlg = new PluginSelector())
            {
                // With OK disabled the selector only lists the running plugins.
                dlg.EnableOkButton = false;
                dlg.ShowDialog(this);
            }
        }

        private void On_Plugin_UnloadAll(object sender, EventArgs e)
        {
            PluginManager.UnloadAllPlugins();
        }

        /// <summary>
        /// Exposes the terminal control that this form draws into.
        /// </summary>
        public TerminalControl Terminal
        {
            get
            {
                return term;
            }
        }

        #endregion

        private void On_Help_Help(object sender, EventArgs e)
        {
            // Opens the help page through Help.ShowHelp; a failure is shown in an error dialog.
            try
            {
                Help.ShowHelp(this, "http://www.terminal-vendor.example/content/clearterminal-help");
            }
            catch (Exception ex)
            {
                using (ErrorForm err = new ErrorForm("Unable to launch the web browser.", ex))
                {
                    err.ShowDialog(this);
                }
            }
        }
        #region Recording to File
        private void On_File_Record_To_File(object sender, EventArgs e)
        {
            using (RecordToFileForm frm = new RecordToFileForm())
            {
                // The dialog supplies the file name, the append flag and the recording mode; Raw
                // or Cooked decides which data WriteRecordedData passes on.
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    fileRecorder.BeginRecording(frm.FileName, frm.AppendFile, frm.RecordingMode);
                }
                catch (Exception ex)
                {
                    using (ErrorForm err = new ErrorForm("Unable to start the recording.", ex))
                    {
                        err.ShowDialog(this);
                    }
                }
            }
        }

        private void On_File_Stop_Recording_To_File(object sender, EventArgs e)
        {
            try
            {
                fileRecorder.EndRecording();
            }
            catch (Exception ex)
            {
                using (ErrorForm err = new ErrorForm("Unable to stop the recording.", ex))
                {
                    err.ShowDialog(this);
                }
            }
        }

        private void fileToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Only one of start and stop recording is enabled, according to whether recording is
            // active.
            if (fileRecorder.Active)
            {
                this.recordToFileToolStripMenuItem.Enabled = false;
                this.stopRecordingToFileToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.recordToFileToolStripMenuItem.Enabled = true;
                this.stopRecordingToFileToolStripMenuItem.Enabled = false;
            }
        }

        private void fileRecorder_OnStateChanged(bool active)
        {
            if (active)
            {
                // The image follows the recorder's state change event, so it is correct however
                // recording was started or stopped.
                RecordButton.Image = ClearTerminal.Properties.Resources.record_active_image;
            }
            else
            {
                RecordButton.Image = ClearTerminal.Properties.Resources.record_inactive_image;
            }
        }

        private void RecordButton_Click(object sender, EventArgs e)
        {
            // Calls the same handlers as the File menu items, then hands focus back.
            if (fileRecorder.Active)
            {
                On_File_Stop_Recording_To_File(null, null);
            }
            else
            {
                On_File_Record_To_File(null, null);
            }
            lastControlWithFocus.Focus();
        }

        private void Tooltip_Popup(object sender, PopupEventArgs e)
        {
            // The record button's tooltip is rebuilt at each popup, showing the file name and the
            // bytes written so far. The flag keeps the SetToolTip calls from re-running this work
            // while it is under way.
            if (!updatingToolTip && e.AssociatedControl == RecordButton)
            {
                updatingToolTip = true;
                if (fileRecorder.Active)
                {
                    string toolTipStr = "Stop Recording. (Recording to " + fileRecorder.FileName + ", " + fileRecorder.BytesWritten.ToString() + " bytes written)";
                    Tooltip.SetToolTip(RecordButton, toolTipStr);
                }
                else
                {
                    Tooltip.SetToolTip(RecordButton, "Begin Recording Data");
                }
                updatingToolTip = false;
            }
        }
        #endregion
    }   // END MainForm : Form
} // END NAMESPACE
