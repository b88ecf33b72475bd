namespace ClearTerminal
{
    public partial class MainForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopRecordingToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.saveBufferToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.displaymodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aSCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decimalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mixedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timestampingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimestampMenuItem_Off = new System.Windows.Forms.ToolStripMenuItem();
            this.TimestampMenuItem_Style1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TimestampMenuItem_Style2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TimestampMenuItem_Style3 = new System.Windows.Forms.ToolStripMenuItem();
            this.TimestampMenuItem_Style4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HotKeysToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearWindowAndBackbufferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCommandHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editHotkeysToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PluginLoadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.PluginUnloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PluginUnloadAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.PluginViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendByteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.setClearTerminalFileAssociatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutClearTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Invisible_Menu_Items = new System.Windows.Forms.ToolStripMenuItem();
            this.scrollToBeginningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scrollToEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.garbageCollectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.RecordButton = new System.Windows.Forms.Button();
            this.LogoPicture = new System.Windows.Forms.PictureBox();
            this.AutoScrollButton = new System.Windows.Forms.Button();
            this.ConnectionControlPanel = new System.Windows.Forms.Panel();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.HotKeyToolStrip = new System.Windows.Forms.ToolStrip();
            this.HotKeyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EditHotkeysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.term = new ClearTerminal.TerminalControl();
            this.TerminalContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyContext = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteContext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandBox = new ClearTerminal.CommandEntryComboBox();
            this.menuStrip1.SuspendLayout();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.HotKeyContextMenu.SuspendLayout();
            this.TerminalContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem1,
            this.viewToolStripMenuItem,
            this.connectionToolStripMenuItem,
            this.pluginsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.transferToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.Invisible_Menu_Items});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(660, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recordToFileToolStripMenuItem,
            this.stopRecordingToFileToolStripMenuItem,
            this.toolStripSeparator14,
            this.saveBufferToFileToolStripMenuItem,
            this.toolStripSeparator5,
            this.saveSettingsToolStripMenuItem,
            this.loadSettingsToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpened += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpened);
            // 
            // recordToFileToolStripMenuItem
            // 
            this.recordToFileToolStripMenuItem.Name = "recordToFileToolStripMenuItem";
            this.recordToFileToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.recordToFileToolStripMenuItem.Text = "&Record to File...";
            this.recordToFileToolStripMenuItem.ToolTipText = "Records incoming data into a file.";
            this.recordToFileToolStripMenuItem.Click += new System.EventHandler(this.On_File_Record_To_File);
            // 
            // stopRecordingToFileToolStripMenuItem
            // 
            this.stopRecordingToFileToolStripMenuItem.Name = "stopRecordingToFileToolStripMenuItem";
            this.stopRecordingToFileToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.stopRecordingToFileToolStripMenuItem.Text = "&Stop Recording to File";
            this.stopRecordingToFileToolStripMenuItem.ToolTipText = "Stops recording to a file.";
            this.stopRecordingToFileToolStripMenuItem.Click += new System.EventHandler(this.On_File_Stop_Recording_To_File);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(201, 6);
            // 
            // saveBufferToFileToolStripMenuItem
            // 
            this.saveBufferToFileToolStripMenuItem.Name = "saveBufferToFileToolStripMenuItem";
            this.saveBufferToFileToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.saveBufferToFileToolStripMenuItem.Text = "Save &Buffer to File...";
            this.saveBufferToFileToolStripMenuItem.ToolTipText = "Saves the terminal buffer into a file.";
            this.saveBufferToFileToolStripMenuItem.Click += new System.EventHandler(this.On_File_SaveBufferToFile);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(201, 6);
            // 
            // saveSettingsToolStripMenuItem
            // 
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.saveSettingsToolStripMenuItem.Text = "&Save Settings to File...";
            this.saveSettingsToolStripMenuItem.ToolTipText = "Saves various ClearTerminal settings into a file, which can be restored later.";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.On_File_SaveSettingsToFile);
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.loadSettingsToolStripMenuItem.Text = "&Load Settings from File...";
            this.loadSettingsToolStripMenuItem.ToolTipText = "Loads and restores settings from a file.";
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.On_File_LoadSettingsFromFile);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(201, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F4";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.ToolTipText = "Exits ClearTerminal.";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.On_File_Exit);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToHostToolStripMenuItem,
            this.toolStripSeparator7,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator6,
            this.findToolStripMenuItem,
            this.findNextToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.ToolTipText = "Copies the selected text.";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.On_Edit_Copy);
            // 
            // pasteToHostToolStripMenuItem
            // 
            this.pasteToHostToolStripMenuItem.Name = "pasteToHostToolStripMenuItem";
            this.pasteToHostToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteToHostToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.pasteToHostToolStripMenuItem.Text = "&Paste";
            this.pasteToHostToolStripMenuItem.ToolTipText = "Writes the selected text out through the connection.";
            this.pasteToHostToolStripMenuItem.Click += new System.EventHandler(this.On_Edit_PasteToHost);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(164, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.selectAllToolStripMenuItem.ToolTipText = "Selects all text in the terminal buffer.";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.On_Edit_SelectAll);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(164, 6);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.findToolStripMenuItem.Text = "&Find...";
            this.findToolStripMenuItem.ToolTipText = "Finds text in the terminal buffer.";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.On_Edit_Find);
            // 
            // findNextToolStripMenuItem
            // 
            this.findNextToolStripMenuItem.Name = "findNextToolStripMenuItem";
            this.findNextToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.findNextToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.findNextToolStripMenuItem.Text = "Find &Next";
            this.findNextToolStripMenuItem.ToolTipText = "Finds the next matching term in the terminal buffer.";
            this.findNextToolStripMenuItem.Click += new System.EventHandler(this.On_Edit_FindNext);
            // 
            // viewToolStripMenuItem1
            // 
            this.viewToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displaymodeToolStripMenuItem,
            this.timestampingToolStripMenuItem,
            this.toolStripSeparator3,
            this.toolbarsToolStripMenuItem,
            this.toolStripSeparator2,
            this.clearWindowAndBackbufferToolStripMenuItem,
            this.clearCommandHistoryToolStripMenuItem});
            this.viewToolStripMenuItem1.Name = "viewToolStripMenuItem1";
            this.viewToolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem1.Text = "&View";
            // 
            // displaymodeToolStripMenuItem
            // 
            this.displaymodeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aSCIIToolStripMenuItem,
            this.hexToolStripMenuItem,
            this.decimalToolStripMenuItem,
            this.mixedToolStripMenuItem});
            this.displaymodeToolStripMenuItem.Name = "displaymodeToolStripMenuItem";
            this.displaymodeToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.displaymodeToolStripMenuItem.Text = "Display &mode";
            this.displaymodeToolStripMenuItem.ToolTipText = "Determines how incoming data is displayed in the terminal window.";
            // 
            // aSCIIToolStripMenuItem
            // 
            this.aSCIIToolStripMenuItem.Checked = true;
            this.aSCIIToolStripMenuItem.CheckOnClick = true;
            this.aSCIIToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aSCIIToolStripMenuItem.Name = "aSCIIToolStripMenuItem";
            this.aSCIIToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.aSCIIToolStripMenuItem.Tag = ClearTerminal.MainForm.DisplayModeEnum.ASCII;
            this.aSCIIToolStripMenuItem.Text = "&ASCII";
            this.aSCIIToolStripMenuItem.ToolTipText = "Displays all incoming data as ASCII characters.";
            this.aSCIIToolStripMenuItem.Click += new System.EventHandler(this.On_Display_Mode_Change);
            // 
            // hexToolStripMenuItem
            // 
            this.hexToolStripMenuItem.CheckOnClick = true;
            this.hexToolStripMenuItem.Name = "hexToolStripMenuItem";
            this.hexToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.hexToolStripMenuItem.Tag = ClearTerminal.MainForm.DisplayModeEnum.Hex;
            this.hexToolStripMenuItem.Text = "&Hex";
            this.hexToolStripMenuItem.ToolTipText = "Displays all incoming data as hexadecimal values.";
            this.hexToolStripMenuItem.Click += new System.EventHandler(this.On_Display_Mode_Change);
            // 
            // decimalToolStripMenuItem
            // 
            this.decimalToolStripMenuItem.CheckOnClick = true;
            this.decimalToolStripMenuItem.Name = "decimalToolStripMenuItem";
            this.decimalToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.decimalToolStripMenuItem.Tag = ClearTerminal.MainForm.DisplayModeEnum.Decimal;
            this.decimalToolStripMenuItem.Text = "&Decimal";
            this.decimalToolStripMenuItem.ToolTipText = "Displays all incoming data as decimal values.";
            this.decimalToolStripMenuItem.Click += new System.EventHandler(this.On_Display_Mode_Change);
            // 
            // mixedToolStripMenuItem
            // 
            this.mixedToolStripMenuItem.CheckOnClick = true;
            this.mixedToolStripMenuItem.Name = "mixedToolStripMenuItem";
            this.mixedToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.mixedToolStripMenuItem.Tag = ClearTerminal.MainForm.DisplayModeEnum.Mixed;
            this.mixedToolStripMenuItem.Text = "&Mixed";
            this.mixedToolStripMenuItem.ToolTipText = "Printable characters are displayed in ASCII and non-printable characters are disp" +
                "layed in hexadecimal.";
            this.mixedToolStripMenuItem.Click += new System.EventHandler(this.On_Display_Mode_Change);
            // 
            // timestampingToolStripMenuItem
            // 
            this.timestampingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TimestampMenuItem_Off,
            this.TimestampMenuItem_Style1,
            this.TimestampMenuItem_Style2,
            this.TimestampMenuItem_Style3,
            this.TimestampMenuItem_Style4});
            this.timestampingToolStripMenuItem.Name = "timestampingToolStripMenuItem";
            this.timestampingToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.timestampingToolStripMenuItem.Text = "&Timestamping";
            this.timestampingToolStripMenuItem.ToolTipText = "Controls whether timestamps are displayed and how they appear.";
            this.timestampingToolStripMenuItem.DropDownOpening += new System.EventHandler(this.On_View_Timestamp_Menu_Opening);
            // 
            // TimestampMenuItem_Off
            // 
            this.TimestampMenuItem_Off.Name = "TimestampMenuItem_Off";
            this.TimestampMenuItem_Off.Size = new System.Drawing.Size(108, 22);
            this.TimestampMenuItem_Off.Text = "&Off";
            this.TimestampMenuItem_Off.Click += new System.EventHandler(this.On_View_Timestamp_Menu_Item);
            // 
            // TimestampMenuItem_Style1
            // 
            this.TimestampMenuItem_Style1.Name = "TimestampMenuItem_Style1";
            this.TimestampMenuItem_Style1.Size = new System.Drawing.Size(108, 22);
            this.TimestampMenuItem_Style1.Text = "Style 1";
            this.TimestampMenuItem_Style1.Click += new System.EventHandler(this.On_View_Timestamp_Menu_Item);
            // 
            // TimestampMenuItem_Style2
            // 
            this.TimestampMenuItem_Style2.Name = "TimestampMenuItem_Style2";
            this.TimestampMenuItem_Style2.Size = new System.Drawing.Size(108, 22);
            this.TimestampMenuItem_Style2.Text = "Style 2";
            this.TimestampMenuItem_Style2.Click += new System.EventHandler(this.On_View_Timestamp_Menu_Item);
            // 
            // TimestampMenuItem_Style3
            // 
            this.TimestampMenuItem_Style3.Name = "TimestampMenuItem_Style3";
            this.TimestampMenuItem_Style3.Size = new System.Drawing.Size(108, 22);
            this.TimestampMenuItem_Style3.Text = "Style 3";
            this.TimestampMenuItem_Style3.Click += new System.EventHandler(this.On_View_Timestamp_Menu_Item);
            // 
            // TimestampMenuItem_Style4
            // 
            this.TimestampMenuItem_Style4.Name = "TimestampMenuItem_Style4";
            this.TimestampMenuItem_Style4.Size = new System.Drawing.Size(108, 22);
            this.TimestampMenuItem_Style4.Text = "Style 4";
            this.TimestampMenuItem_Style4.Click += new System.EventHandler(this.On_View_Timestamp_Menu_Item);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(227, 6);
            // 
            // toolbarsToolStripMenuItem
            // 
            this.toolbarsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HotKeysToolbarMenuItem});
            this.toolbarsToolStripMenuItem.Name = "toolbarsToolStripMenuItem";
            this.toolbarsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.toolbarsToolStripMenuItem.Text = "&Toolbars";
            this.toolbarsToolStripMenuItem.ToolTipText = "Enables/disables toolbar windows.";
            // 
            // HotKeysToolbarMenuItem
            // 
            this.HotKeysToolbarMenuItem.Checked = true;
            this.HotKeysToolbarMenuItem.CheckOnClick = true;
            this.HotKeysToolbarMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HotKeysToolbarMenuItem.Name = "HotKeysToolbarMenuItem";
            this.HotKeysToolbarMenuItem.Size = new System.Drawing.Size(117, 22);
            this.HotKeysToolbarMenuItem.Text = "&Hotkeys";
            this.HotKeysToolbarMenuItem.ToolTipText = "Toggles the hotkey toolbar.";
            this.HotKeysToolbarMenuItem.Click += new System.EventHandler(this.On_View_Toolbars_Hotkeys_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(227, 6);
            // 
            // clearWindowAndBackbufferToolStripMenuItem
            // 
            this.clearWindowAndBackbufferToolStripMenuItem.Name = "clearWindowAndBackbufferToolStripMenuItem";
            this.clearWindowAndBackbufferToolStripMenuItem.ShortcutKeyDisplayString = "Shift+Del";
            this.clearWindowAndBackbufferToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete)));
            this.clearWindowAndBackbufferToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.clearWindowAndBackbufferToolStripMenuItem.Text = "&Clear Screen Buffer";
            this.clearWindowAndBackbufferToolStripMenuItem.ToolTipText = "Removes all text from the terminal window.";
            this.clearWindowAndBackbufferToolStripMenuItem.Click += new System.EventHandler(this.On_View_ClearWindowAndBackbuffer);
            // 
            // clearCommandHistoryToolStripMenuItem
            // 
            this.clearCommandHistoryToolStripMenuItem.Name = "clearCommandHistoryToolStripMenuItem";
            this.clearCommandHistoryToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.clearCommandHistoryToolStripMenuItem.Text = "Clear Command &History";
            this.clearCommandHistoryToolStripMenuItem.ToolTipText = "Removes all entries from the command history.";
            this.clearCommandHistoryToolStripMenuItem.Click += new System.EventHandler(this.On_View_ClearCommandHistory);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setStyleToolStripMenuItem,
            this.otherPreferencesToolStripMenuItem,
            this.editHotkeysToolStripMenuItem1});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.viewToolStripMenuItem.Text = "&Settings";
            // 
            // setStyleToolStripMenuItem
            // 
            this.setStyleToolStripMenuItem.Name = "setStyleToolStripMenuItem";
            this.setStyleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.setStyleToolStripMenuItem.Text = "Colors and &Fonts...";
            this.setStyleToolStripMenuItem.ToolTipText = "Changes the colors and fonts.";
            this.setStyleToolStripMenuItem.Click += new System.EventHandler(this.On_View_ChangeColorsAndFonts);
            // 
            // otherPreferencesToolStripMenuItem
            // 
            this.otherPreferencesToolStripMenuItem.Name = "otherPreferencesToolStripMenuItem";
            this.otherPreferencesToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.otherPreferencesToolStripMenuItem.Text = "Other &Preferences...";
            this.otherPreferencesToolStripMenuItem.ToolTipText = "Allows you to change other ClearTerminal settings.";
            this.otherPreferencesToolStripMenuItem.Click += new System.EventHandler(this.On_View_Change_Other_Preferences);
            // 
            // editHotkeysToolStripMenuItem1
            // 
            this.editHotkeysToolStripMenuItem1.Name = "editHotkeysToolStripMenuItem1";
            this.editHotkeysToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.editHotkeysToolStripMenuItem1.Text = "Edit &Hotkeys";
            this.editHotkeysToolStripMenuItem1.ToolTipText = "Create/modify/delete hotkey buttons.";
            this.editHotkeysToolStripMenuItem1.Click += new System.EventHandler(this.OnSettings_EditHotkeys);
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newConnectionToolStripMenuItem,
            this.openCloseToolStripMenuItem,
            this.connectionOptionsToolStripMenuItem});
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.connectionToolStripMenuItem.Text = "&Connection";
            // 
            // newConnectionToolStripMenuItem
            // 
            this.newConnectionToolStripMenuItem.Name = "newConnectionToolStripMenuItem";
            this.newConnectionToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.newConnectionToolStripMenuItem.Text = "&New Connection...";
            this.newConnectionToolStripMenuItem.ToolTipText = "Opens a new connection.";
            this.newConnectionToolStripMenuItem.Click += new System.EventHandler(this.On_Connection_NewConnection);
            // 
            // openCloseToolStripMenuItem
            // 
            this.openCloseToolStripMenuItem.Enabled = false;
            this.openCloseToolStripMenuItem.Name = "openCloseToolStripMenuItem";
            this.openCloseToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.openCloseToolStripMenuItem.Text = "&Close";
            this.openCloseToolStripMenuItem.ToolTipText = "Closes the existing connection.";
            this.openCloseToolStripMenuItem.Click += new System.EventHandler(this.On_Connection_OpenClose);
            // 
            // connectionOptionsToolStripMenuItem
            // 
            this.connectionOptionsToolStripMenuItem.Name = "connectionOptionsToolStripMenuItem";
            this.connectionOptionsToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.connectionOptionsToolStripMenuItem.Text = "(Connection Options)";
            this.connectionOptionsToolStripMenuItem.ToolTipText = "Configures the connection while it is open";
            this.connectionOptionsToolStripMenuItem.Click += new System.EventHandler(this.On_Connection_ConnectionOptions);
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PluginLoadMenuItem,
            this.toolStripSeparator11,
            this.PluginUnloadMenuItem,
            this.PluginUnloadAllMenuItem,
            this.toolStripSeparator10,
            this.PluginViewMenuItem});
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.pluginsToolStripMenuItem.Text = "&Plugins";
            this.pluginsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.On_Plugin_Menu_Opening);
            // 
            // PluginLoadMenuItem
            // 
            this.PluginLoadMenuItem.Name = "PluginLoadMenuItem";
            this.PluginLoadMenuItem.Size = new System.Drawing.Size(198, 22);
            this.PluginLoadMenuItem.Text = "&Load Plugin...";
            this.PluginLoadMenuItem.ToolTipText = "Loads and enables a new ClearTerminal plugin.";
            this.PluginLoadMenuItem.Click += new System.EventHandler(this.On_Plugin_Load);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(195, 6);
            // 
            // PluginUnloadMenuItem
            // 
            this.PluginUnloadMenuItem.Name = "PluginUnloadMenuItem";
            this.PluginUnloadMenuItem.Size = new System.Drawing.Size(198, 22);
            this.PluginUnloadMenuItem.Text = "&Unload Plugin...";
            this.PluginUnloadMenuItem.ToolTipText = "Unloads and disables a ClearTerminal plugin.";
            this.PluginUnloadMenuItem.Click += new System.EventHandler(this.On_Plugin_Unload);
            // 
            // PluginUnloadAllMenuItem
            // 
            this.PluginUnloadAllMenuItem.Name = "PluginUnloadAllMenuItem";
            this.PluginUnloadAllMenuItem.Size = new System.Drawing.Size(198, 22);
            this.PluginUnloadAllMenuItem.Text = "Unload &All Plugins";
            this.PluginUnloadAllMenuItem.ToolTipText = "Unoads and disables all ClearTerminal plugins.";
            this.PluginUnloadAllMenuItem.Click += new System.EventHandler(this.On_Plugin_UnloadAll);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(195, 6);
            // 
            // PluginViewMenuItem
            // 
            this.PluginViewMenuItem.Name = "PluginViewMenuItem";
            this.PluginViewMenuItem.Size = new System.Drawing.Size(198, 22);
            this.PluginViewMenuItem.Text = "&View Running Plugins...";
            this.PluginViewMenuItem.ToolTipText = "Displays a list of all loaded plugins.";
            this.PluginViewMenuItem.Click += new System.EventHandler(this.On_Plugin_View);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemLogToolStripMenuItem,
            this.sendByteToolStripMenuItem,
            this.toolStripSeparator1,
            this.setClearTerminalFileAssociatesToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // systemLogToolStripMenuItem
            // 
            this.systemLogToolStripMenuItem.Name = "systemLogToolStripMenuItem";
            this.systemLogToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.systemLogToolStripMenuItem.Text = "&System Log...";
            this.systemLogToolStripMenuItem.ToolTipText = "Shows the system log window.";
            this.systemLogToolStripMenuItem.Click += new System.EventHandler(this.On_Tools_SystemLog);
            // 
            // sendByteToolStripMenuItem
            // 
            this.sendByteToolStripMenuItem.Name = "sendByteToolStripMenuItem";
            this.sendByteToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.sendByteToolStripMenuItem.Text = "Send ASCII/Binary &Bytes...";
            this.sendByteToolStripMenuItem.ToolTipText = "Shows a dialog allowing you to send arbitrary ASCII or binary values.";
            this.sendByteToolStripMenuItem.Click += new System.EventHandler(this.On_Tools_SendBytes_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(248, 6);
            // 
            // setClearTerminalFileAssociatesToolStripMenuItem
            // 
            this.setClearTerminalFileAssociatesToolStripMenuItem.Name = "setClearTerminalFileAssociatesToolStripMenuItem";
            this.setClearTerminalFileAssociatesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.setClearTerminalFileAssociatesToolStripMenuItem.Text = "Set &ClearTerminal File Association";
            this.setClearTerminalFileAssociatesToolStripMenuItem.ToolTipText = "Associates ClearTerminal with .CTS files so that ClearTerminal is launched when " +
                "a CTS file is double-clicked";
            this.setClearTerminalFileAssociatesToolStripMenuItem.Click += new System.EventHandler(this.On_Tools_SetClearTerminalFileAssociation);
            // 
            // transferToolStripMenuItem
            // 
            this.transferToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendFileToolStripMenuItem});
            this.transferToolStripMenuItem.Name = "transferToolStripMenuItem";
            this.transferToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.transferToolStripMenuItem.Text = "T&ransfer";
            // 
            // sendFileToolStripMenuItem
            // 
            this.sendFileToolStripMenuItem.Name = "sendFileToolStripMenuItem";
            this.sendFileToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.sendFileToolStripMenuItem.Text = "&Send File...";
            this.sendFileToolStripMenuItem.ToolTipText = "Sends data from a text file via a variety of protocols.";
            this.sendFileToolStripMenuItem.Click += new System.EventHandler(this.On_Transfer_SendFile);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator8,
            this.helpToolStripMenuItem1,
            this.toolStripSeparator13,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparator12,
            this.aboutClearTerminalToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(189, 6);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.helpToolStripMenuItem1.Text = "&Help...";
            this.helpToolStripMenuItem1.ToolTipText = "Displays the ClearTerminal help page.";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.On_Help_Help);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(189, 6);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Chec&k for Updates...";
            this.checkForUpdatesToolStripMenuItem.ToolTipText = "Checks for available ClearTerminal updates.";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.On_Help_CheckForUpdates);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(189, 6);
            // 
            // aboutClearTerminalToolStripMenuItem
            // 
            this.aboutClearTerminalToolStripMenuItem.Name = "aboutClearTerminalToolStripMenuItem";
            this.aboutClearTerminalToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.aboutClearTerminalToolStripMenuItem.Text = "&About ClearTerminal...";
            this.aboutClearTerminalToolStripMenuItem.ToolTipText = "Displays version information about ClearTerminal.";
            this.aboutClearTerminalToolStripMenuItem.Click += new System.EventHandler(this.On_Help_About);
            // 
            // Invisible_Menu_Items
            // 
            this.Invisible_Menu_Items.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scrollToBeginningToolStripMenuItem,
            this.scrollToEndToolStripMenuItem,
            this.garbageCollectToolStripMenuItem});
            this.Invisible_Menu_Items.Name = "Invisible_Menu_Items";
            this.Invisible_Menu_Items.Size = new System.Drawing.Size(115, 20);
            this.Invisible_Menu_Items.Text = "These are Invisible";
            // 
            // scrollToBeginningToolStripMenuItem
            // 
            this.scrollToBeginningToolStripMenuItem.Name = "scrollToBeginningToolStripMenuItem";
            this.scrollToBeginningToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Home)));
            this.scrollToBeginningToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.scrollToBeginningToolStripMenuItem.Text = "Scroll to Beginning";
            this.scrollToBeginningToolStripMenuItem.Click += new System.EventHandler(this.On_Hotkey_ScrollToHome);
            // 
            // scrollToEndToolStripMenuItem
            // 
            this.scrollToEndToolStripMenuItem.Name = "scrollToEndToolStripMenuItem";
            this.scrollToEndToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.End)));
            this.scrollToEndToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.scrollToEndToolStripMenuItem.Text = "Scroll to End";
            this.scrollToEndToolStripMenuItem.Click += new System.EventHandler(this.On_Hotkey_ScrollToEnd);
            // 
            // garbageCollectToolStripMenuItem
            // 
            this.garbageCollectToolStripMenuItem.Name = "garbageCollectToolStripMenuItem";
            this.garbageCollectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.G)));
            this.garbageCollectToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.garbageCollectToolStripMenuItem.Text = "Garbage Collect";
            this.garbageCollectToolStripMenuItem.Click += new System.EventHandler(this.On_Hotkey_ForceGarbageCollection);
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusLabel.AutoEllipsis = true;
            this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLabel.Location = new System.Drawing.Point(4, 489);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(333, 19);
            this.StatusLabel.TabIndex = 9;
            this.StatusLabel.Text = "Status Goes Here";
            this.StatusLabel.Click += new System.EventHandler(this.StatusLabel_Click);
            // 
            // Tooltip
            // 
            this.Tooltip.Popup += new System.Windows.Forms.PopupEventHandler(this.Tooltip_Popup);
            // 
            // RecordButton
            // 
            this.RecordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RecordButton.Image = global::ClearTerminal.Properties.Resources.record_inactive_image;
            this.RecordButton.Location = new System.Drawing.Point(607, 487);
            this.RecordButton.Name = "RecordButton";
            this.RecordButton.Size = new System.Drawing.Size(20, 20);
            this.RecordButton.TabIndex = 15;
            this.RecordButton.TabStop = false;
            this.Tooltip.SetToolTip(this.RecordButton, "Initial value doesn't matter.");
            this.RecordButton.UseVisualStyleBackColor = true;
            this.RecordButton.Click += new System.EventHandler(this.RecordButton_Click);
            // 
            // LogoPicture
            // 
            this.LogoPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LogoPicture.Image = global::ClearTerminal.Properties.Resources.Jalvemex;
            this.LogoPicture.Location = new System.Drawing.Point(340, 487);
            this.LogoPicture.Name = "LogoPicture";
            this.LogoPicture.Size = new System.Drawing.Size(20, 20);
            this.LogoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoPicture.TabStop = false;
            this.LogoPicture.Click += new System.EventHandler(this.On_GARBEREX_Logo_Click);
            // 
            // AutoScrollButton
            // 
            this.AutoScrollButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoScrollButton.Image = ((System.Drawing.Image)(resources.GetObject("AutoScrollButton.Image")));
            this.AutoScrollButton.Location = new System.Drawing.Point(628, 487);
            this.AutoScrollButton.Name = "AutoScrollButton";
            this.AutoScrollButton.Size = new System.Drawing.Size(20, 20);
            this.AutoScrollButton.TabIndex = 12;
            this.AutoScrollButton.TabStop = false;
            this.AutoScrollButton.UseVisualStyleBackColor = true;
            this.AutoScrollButton.Click += new System.EventHandler(this.AutoScrollButton_Click);
            // 
            // ConnectionControlPanel
            // 
            this.ConnectionControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ConnectionControlPanel.AutoScroll = true;
            this.ConnectionControlPanel.Location = new System.Drawing.Point(363, 485);
            this.ConnectionControlPanel.Name = "ConnectionControlPanel";
            this.ConnectionControlPanel.Size = new System.Drawing.Size(244, 25);
            this.ConnectionControlPanel.TabIndex = 13;
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.HotKeyToolStrip);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.term);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(660, 381);
            this.toolStripContainer.Location = new System.Drawing.Point(0, 25);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(660, 431);
            this.toolStripContainer.TabIndex = 14;
            this.toolStripContainer.Text = "toolStripContainer1";
            // 
            // HotKeyToolStrip
            // 
            this.HotKeyToolStrip.ContextMenuStrip = this.HotKeyContextMenu;
            this.HotKeyToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.HotKeyToolStrip.Location = new System.Drawing.Point(0, 0);
            this.HotKeyToolStrip.Name = "HotKeyToolStrip";
            this.HotKeyToolStrip.Size = new System.Drawing.Size(660, 25);
            this.HotKeyToolStrip.Stretch = true;
            this.HotKeyToolStrip.TabIndex = 0;
            // 
            // HotKeyContextMenu
            // 
            this.HotKeyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditHotkeysToolStripMenuItem});
            this.HotKeyContextMenu.Name = "contextMenuStrip1";
            this.HotKeyContextMenu.Size = new System.Drawing.Size(141, 26);
            // 
            // EditHotkeysToolStripMenuItem
            // 
            this.EditHotkeysToolStripMenuItem.Name = "EditHotkeysToolStripMenuItem";
            this.EditHotkeysToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.EditHotkeysToolStripMenuItem.Text = "&Edit Hotkeys";
            this.EditHotkeysToolStripMenuItem.Click += new System.EventHandler(this.OnSettings_EditHotkeys);
            // 
            // term
            // 
            this.term.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.term.AutoScroll = true;
            this.term.AutoScrollMinSize = new System.Drawing.Size(10, 18);
            this.term.AutoScrollOnNewData = true;
            this.term.BackColor = System.Drawing.Color.White;
            this.term.ClearType = false;
            this.term.Connected = false;
            this.term.ContextMenuStrip = this.TerminalContextMenu;
            this.term.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.term.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.term.ForeColor = System.Drawing.Color.Black;
            this.term.Location = new System.Drawing.Point(0, 0);
            this.term.Margin = new System.Windows.Forms.Padding(0);
            this.term.MinDimensions = new System.Drawing.Size(1, 1);
            this.term.Name = "term";
            this.term.Selection = null;
            this.term.Size = new System.Drawing.Size(660, 381);
            this.term.TabIndex = 0;
            this.term.TabSize = 8;
            this.term.TabStop = false;
            this.term.Text = "terminalControl1";
            this.term.UiUpdatesSuspended = false;
            this.term.OnAddTimestamp += new ClearTerminal.TerminalControl.AddTimestampDelegate(this.term_OnAddTimestamp);
            this.term.OnWriteRawData += new ClearTerminal.TerminalControl.WriteRawDataDelegate(this.term_OnWriteRawData);
            this.term.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.term_KeyPress);
            this.term.Enter += new System.EventHandler(this.UI_Item_Entered);
            this.term.OnAutoScrollChanged += new ClearTerminal.TerminalControl.AutoScrollChangedDelegate(this.term_OnAutoScrollChanged);
            this.term.KeyDown += new System.Windows.Forms.KeyEventHandler(this.term_KeyDown);
            // 
            // TerminalContextMenu
            // 
            this.TerminalContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyContext,
            this.PasteContext,
            this.toolStripSeparator9,
            this.toolStripMenuItem3});
            this.TerminalContextMenu.Name = "TerminalContextMenu";
            this.TerminalContextMenu.Size = new System.Drawing.Size(165, 76);
            this.TerminalContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.TerminalContextMenu_Opening);
            // 
            // CopyContext
            // 
            this.CopyContext.Name = "CopyContext";
            this.CopyContext.ShortcutKeyDisplayString = "Ctrl+C";
            this.CopyContext.Size = new System.Drawing.Size(164, 22);
            this.CopyContext.Text = "&Copy";
            this.CopyContext.Click += new System.EventHandler(this.On_Edit_Copy);
            // 
            // PasteContext
            // 
            this.PasteContext.Name = "PasteContext";
            this.PasteContext.ShortcutKeyDisplayString = "Ctrl+V";
            this.PasteContext.Size = new System.Drawing.Size(164, 22);
            this.PasteContext.Text = "&Paste";
            this.PasteContext.Click += new System.EventHandler(this.On_Edit_PasteToHost);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(161, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem3.Text = "Select &All";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.On_Edit_SelectAll);
            // 
            // CommandBox
            // 
            this.CommandBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.CommandBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CommandBox.Location = new System.Drawing.Point(0, 457);
            this.CommandBox.Margin = new System.Windows.Forms.Padding(0);
            this.CommandBox.Name = "CommandBox";
            this.CommandBox.Size = new System.Drawing.Size(660, 28);
            this.CommandBox.TabIndex = 1;
            this.CommandBox.TabStop = false;
            this.CommandBox.Enter += new System.EventHandler(this.UI_Item_Entered);
            this.CommandBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CommandBox_KeyPress);
            this.CommandBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CommandBox_KeyDown);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 510);
            this.Controls.Add(this.RecordButton);
            this.Controls.Add(this.LogoPicture);
            this.Controls.Add(this.AutoScrollButton);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.ConnectionControlPanel);
            this.Controls.Add(this.CommandBox);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStripContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ClearTerminal";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.On_Form_Closing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.HotKeyContextMenu.ResumeLayout(false);
            this.TerminalContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TerminalControl term;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutClearTerminalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openCloseToolStripMenuItem;
        private CommandEntryComboBox CommandBox;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.ToolTip Tooltip;
        // Designer should never EVER change this. keep it at private.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setStyleToolStripMenuItem;
        private System.Windows.Forms.Button AutoScrollButton;
        private System.Windows.Forms.ToolStripMenuItem transferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToHostToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherPreferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveBufferToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findNextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Invisible_Menu_Items;
        private System.Windows.Forms.ToolStripMenuItem scrollToBeginningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scrollToEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem garbageCollectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionOptionsToolStripMenuItem;
        private System.Windows.Forms.Panel ConnectionControlPanel;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setClearTerminalFileAssociatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendByteToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.ToolStrip HotKeyToolStrip;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolbarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HotKeysToolbarMenuItem;
        private System.Windows.Forms.ContextMenuStrip HotKeyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem EditHotkeysToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip TerminalContextMenu;
        private System.Windows.Forms.ToolStripMenuItem CopyContext;
        private System.Windows.Forms.ToolStripMenuItem PasteContext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem editHotkeysToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem displaymodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aSCIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decimalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mixedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timestampingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TimestampMenuItem_Off;
        private System.Windows.Forms.ToolStripMenuItem TimestampMenuItem_Style1;
        private System.Windows.Forms.ToolStripMenuItem TimestampMenuItem_Style2;
        private System.Windows.Forms.ToolStripMenuItem TimestampMenuItem_Style3;
        private System.Windows.Forms.ToolStripMenuItem TimestampMenuItem_Style4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem clearWindowAndBackbufferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCommandHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PluginLoadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PluginUnloadMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem PluginViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PluginUnloadAllMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem recordToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopRecordingToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button RecordButton;
        private System.Windows.Forms.PictureBox LogoPicture;
    }
}
