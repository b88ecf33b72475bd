using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Asks a yes/no question. Result is true only when Yes was pressed; closing the window any
    /// other way answers No. The caller reads DoNotAskAgainCheck whatever the answer.
    /// </summary>
    public partial class ConfirmationForm : Form
    {
        public bool Result;

        public ConfirmationForm(string message)
        {
            InitializeComponent();
            MessageLabel.Text = message;
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            Result = true;
            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            Result = false;
            Close();
        }
    }
}
