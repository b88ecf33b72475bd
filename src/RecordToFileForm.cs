using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Asks for the file to record into, raw or cooked recording, and whether to append to the
    /// file or overwrite it.
    /// </summary>
    public partial class RecordToFileForm : Form
    {
        public RecordToFileForm()
        {
            InitializeComponent();
        }

        public string FileName
        {
            get { return FileTextBox.Text.Trim(); }
        }

        public bool AppendFile
        {
            get { return AppendCheck.Checked; }
        }

        public FileRecorder.RecordingMode RecordingMode
        {
            get { return RawRadio.Checked ? FileRecorder.RecordingMode.Raw : FileRecorder.RecordingMode.Cooked; }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                dlg.Title = "Record to File...";
                // Appending to an existing file is the usual reason to pick one, so no overwrite
                // question is asked here.
                dlg.OverwritePrompt = false;
                dlg.FileName = FileTextBox.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    FileTextBox.Text = dlg.FileName;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (FileName.Length == 0)
            {
                MessageBox.Show("Choose the file to record into.", "Record to File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
