/*
 * Checks what MainForm shows at startup and what it keeps in the registry between starts: the
 * startup dialogs and screen, the command history size and its startup entry, the colour palette
 * saved on close and read back, and the keys of the .cts file association. Each test works on the
 * shared UiHost.Form and puts back any colour it changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ClearTerminal.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowStartsWithoutConnectionAndAppliesTheSettingsArgument()
        {
            MainForm form = UiHost.Form;
            Assert.Contains(UiHost.StartupDialogs, d => d.Contains("Create ClearTerminal File Associations?"));
            Assert.Equal("No connection|command box enabled: False", UiHost.StartupScreen);
            Assert.Equal(25, form.maxCommandHistoryCount);
            Assert.Contains("startup command", UiHost.Ui(() => UiHost.Get<ComboBox>(form, "CommandBox").Items.Cast<object>().Select(o => o.ToString()).ToList()));
        }

        [Fact]
        public void ClosingWritesTheSettingsToTheRegistryForTheNextStart()
        {
            MainForm form = UiHost.Form;
            TerminalControl term = form.Terminal;
            Color before = UiHost.Ui(() => term.GetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX).ForeColor);
            try
            {
                UiHost.Ui(() => term.SetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX, new Style(Color.Lime, Color.Black)));
                // The close handler writes the settings; the colour is then set to white, so
                // reading Lime back can only come from the registry.
                UiHost.Ui(() => UiHost.Call(form, "On_Form_Closing", form, new FormClosingEventArgs(CloseReason.UserClosing, false)));
                UiHost.Ui(() => term.SetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX, new Style(Color.White, Color.Black)));

                // The next start reads the same registry.
                UiHost.Ui(() => UiHost.Call(form, "LoadSettingsFromStorage", new RegistryIO("ClearConnex", "ClearTerminal")));
                Assert.Equal(Color.Lime.ToArgb(), UiHost.Ui(() => term.GetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX).ForeColor.ToArgb()));
            }
            finally
            {
                // Restores the original foreground on black whatever the asserts did.
                UiHost.Ui(() => term.SetStylePaletteEntry(MainForm.RX_DATA_STYLE_INDEX, new Style(before, Color.Black)));
            }
        }

        [Fact]
        public void SetFileAssociationWritesTheCtsKeys()
        {
            MainForm form = UiHost.Form;
            // Answers the confirmation with Yes; the "Association Complete" message that follows
            // is left for TakeDialogs to collect.
            UiHost.OnDialog = f =>
            {
                if (!UiHost.Describe(f).Contains("Create ClearTerminal File Associations?")) return false;
                f.DialogResult = DialogResult.Yes;
                f.Close();
                return true;
            };
            try
            {
                UiHost.Ui(() => UiHost.Call(form, "On_Tools_SetClearTerminalFileAssociation", form, EventArgs.Empty));
            }
            finally
            {
                UiHost.OnDialog = null;
            }
            Assert.Contains(UiHost.TakeDialogs(), d => d.Contains("Association Complete"));
            using (RegistryKey ext = Registry.CurrentUser.OpenSubKey(@"Software\Classes\.cts"))
                Assert.Equal("ClearTerminal_settings_file", ext.GetValue(null));
            using (RegistryKey open = Registry.CurrentUser.OpenSubKey(@"Software\Classes\ClearTerminal_settings_file\shell\open\command"))
                Assert.EndsWith("\" \"%1\"", (string)open.GetValue(null));
        }
    }
}
