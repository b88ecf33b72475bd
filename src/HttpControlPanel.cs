using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Shows the HTTP server's request counters in the main window's status area.
    /// </summary>
    public partial class HttpControlPanel : UserControl
    {
        private HttpServerConnection connection;

        public HttpControlPanel(HttpServerConnection connection)
        {
            this.connection = connection;
            InitializeComponent();
            UpdatePanel();
        }

        /// <summary>
        /// Shows the current counts. Called on the HttpListener's thread after each request as
        /// well as on the UI thread, so other threads hand the update to the UI thread. Before
        /// the panel has a window there is nothing to marshal to, and the next update catches up.
        /// </summary>
        public void UpdatePanel()
        {
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(UpdatePanel));
                return;
            }
            CountsLabel.Text = String.Format("GET {0}  POST {1}  PUT {2}  Other {3}",
                connection.numGets, connection.numPosts, connection.numPuts, connection.numOther);
        }
    }
}
