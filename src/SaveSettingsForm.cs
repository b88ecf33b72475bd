using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Asks for the file to save settings to and which groups of settings it should hold. On OK,
    /// filename and saveMask (built from the Settings.SAVE_* constants) are set.
    /// </summary>
    partial class SaveSettingsForm : Form
    {
        public string filename;
        public uint saveMask;

        public SaveSettingsForm()
        {
            InitializeComponent();
        }

        private void On_Browse(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDlg = new SaveFileDialog())
            {
                saveFileDlg.AddExtension = true;
                saveFileDlg.DefaultExt = "cts";
                saveFileDlg.Filter = "ClearTerminal Settings|*.cts|All files|*.*";
                saveFileDlg.Title = "Save Settings to...";
                saveFileDlg.FileName = FileNameBox.Text;

                if (saveFileDlg.ShowDialog(this) != DialogResult.OK) return;

                FileNameBox.Text = saveFileDlg.FileName;
            }
        }

        /// <summary>
        /// Without a file name the user is told and the dialog stays open.
        /// </summary>
        private void On_OK(object sender, EventArgs e)
        {
            if (FileNameBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter the name of the file to save the settings to.", "No File Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            filename = FileNameBox.Text.Trim();

            saveMask = 0;
            if (HistoryCheck.Checked) saveMask |= Settings.SAVE_HISTORY;
            if (ConnectionCheck.Checked) saveMask |= Settings.SAVE_CONNECTION;
            if (FontCheck.Checked) saveMask |= Settings.SAVE_FONT;
            if (ColorsCheck.Checked) saveMask |= Settings.SAVE_COLORS;
            if (OthersCheck.Checked) saveMask |= Settings.SAVE_OTHERS;
            if (HotkeysCheck.Checked) saveMask |= Settings.SAVE_HOTKEYS;

            DialogResult = DialogResult.OK;
        }
    }
}
