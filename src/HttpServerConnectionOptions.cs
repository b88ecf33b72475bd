using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Edits the HTTP server's options in place when OK is pressed. The HTTPS choice takes effect
    /// the next time the server is opened.
    /// </summary>
    public partial class HttpServerConnectionOptions : Form
    {
        private HttpServerConnection connection;

        public HttpServerConnectionOptions(HttpServerConnection connection)
        {
            this.connection = connection;
            InitializeComponent();
            ShowDebugCheck.Checked = connection.showDebug;
            HttpsCheck.Checked = connection.https;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            connection.showDebug = ShowDebugCheck.Checked;
            connection.https = HttpsCheck.Checked;
        }
    }
}
