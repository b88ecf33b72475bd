using System;
using System.Globalization;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Sends byte values typed as hex (such as "0D 0A") or as decimal numbers through the main
    /// window's connection. The window is modeless and shared through Program.sendBytesForm.
    /// </summary>
    public partial class SendByteForm : Form
    {
        private MainForm mainForm;

        public SendByteForm(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
        }

        /// <summary>
        /// Values are separated by spaces or commas. All of them are parsed before anything is
        /// sent, so one bad value sends nothing.
        /// </summary>
        private void SendButton_Click(object sender, EventArgs e)
        {
            string[] tokens = BytesTextBox.Text.Split(new char[] { ' ', ',', '\t', '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);
            NumberStyles style = HexRadio.Checked ? NumberStyles.AllowHexSpecifier : NumberStyles.None;

            if (tokens.Length == 0)
            {
                MessageBox.Show("Enter the byte values to send.", "Send Bytes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            byte[] data = new byte[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                if (!byte.TryParse(tokens[i], style, CultureInfo.InvariantCulture, out data[i]))
                {
                    MessageBox.Show("\"" + tokens[i] + "\" is not a " + (HexRadio.Checked ? "hex" : "decimal") +
                        " byte value (" + (HexRadio.Checked ? "00 to FF" : "0 to 255") + "). Nothing was sent.",
                        "Send Bytes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            mainForm.txBytes(data);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SendByteForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainForm.UnregisterModelessForm(this);
        }
    }
}
