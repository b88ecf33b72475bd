using System;
using System.IO;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Asks for the file to send and the protocol. OK opens the file into dataStream, which the
    /// transfer closes when it ends; a file that cannot be opened is reported and the dialog stays.
    /// Cancel leaves dataStream null.
    /// </summary>
    partial class SendFileForm : Form
    {
        public FileStream dataStream;

        public SendFileForm()
        {
            InitializeComponent();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Title = "Select the file to send";
                fileDialog.Filter = "All files (*.*)|*.*";
                fileDialog.FileName = fileNameBox.Text;

                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                    fileNameBox.Text = fileDialog.FileName;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                dataStream = new FileStream(fileNameBox.Text, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unable to open \"" + fileNameBox.Text + "\": " + ex.Message,
                    "Send File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
