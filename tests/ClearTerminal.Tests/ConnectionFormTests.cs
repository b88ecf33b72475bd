/*
 * Drives the main window's HTTP server and new-connection dialog end to end. Each test opens a
 * connection through the form's ExecuteConnectionCommand and talks to it over loopback with
 * WebClient or a raw TcpClient. It then checks what the terminal screen, the connection control
 * panel and the connection object show. Dialogs are answered by a UiHost.OnDialog handler that
 * each test installs and that returns true for the forms it handles. Every test clears that
 * handler and sends action=close in a finally block, so the next test starts with no open
 * connection and no leftover handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ClearTerminal.Tests
{
    /// <summary>
    /// The HTTP server as the main window runs it, its panel and options, replacing a connection,
    /// and the new-connection dialog.
    /// </summary>
    public class ConnectionFormTests
    {
        /// <summary>
        /// Binding to port 0 lets the system choose an unused loopback port; the port is read back
        /// and the listener stopped so the test can bind it itself.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Starts the program first, so its settings cannot turn the confirmation back on.
        /// </summary>
        static void NoConfirmation()
        {
            UiHost.Ui(() => { });
            MainForm.ConfirmOnConnectionClosed = false;
        }

        static void Command(string parameters)
        {
            // The command is a comma-separated parameter list such as "action=open,
            // type=httpServer, port=5000, debug", passed to the form's handler, which is called by
            // name.
            UiHost.Ui(() => UiHost.Call(UiHost.Form, "ExecuteConnectionCommand", new ParameterList(parameters)));
        }

        static void OpenHttp(int port)
        {
            // The bare debug option goes with request lines like "HTTP/1.1 POST url" appearing on
            // screen, which the first test checks and later turns off.
            Command("action=open, type=httpServer, port=" + port + ", debug");
        }

        static WebClient Client()
        {
            WebClient wc = new WebClient();
            wc.Proxy = null;
            return wc;
        }

        static string Screen()
        {
            return UiHost.Ui(() =>
            {
                TerminalControl term = UiHost.Get<TerminalControl>(UiHost.Form, "term");
                StringBuilder sb = new StringBuilder();
                // Every terminal line is joined with line breaks, so one Contains call can search
                // the whole buffer.
                for (int i = 0; i < term.NumLines; i++) sb.AppendLine(term.GetLineDataAt(i));
                return sb.ToString();
            });
        }

        static Control[] PanelControls()
        {
            // An array lets Assert.Equal compare the panel's children one by one against the
            // single expected panel.
            return UiHost.Ui(() => UiHost.Get<Panel>(UiHost.Form, "ConnectionControlPanel").Controls.Cast<Control>().ToArray());
        }

        [Fact]
        public void HttpServerShowsRequestsAnswersGetsWithTypedDataAndCountsThem()
        {
            NoConfirmation();
            int port = FreePort();
            string url = "http://127.0.0.1:" + port + "/";
            // Clearing first means output from earlier tests cannot satisfy the Contains checks
            // below.
            UiHost.Ui(() => UiHost.Get<TerminalControl>(UiHost.Form, "term").ClearBuffer());
            OpenHttp(port);
            try
            {
                HttpServerConnection conn = (HttpServerConnection)UiHost.Form.Connection;
                Assert.True(conn.Connected);
                Assert.Equal(new Control[] { conn.ControlPanel }, PanelControls());

                // "posted-body-123" is 15 ASCII bytes, hence the "Content-Length: 15" expected on
                // screen.
                using (WebClient wc = Client()) wc.UploadString(url, "posted-body-123");
                Assert.True(UiHost.WaitFor(() => Screen().Contains("posted-body-123")), Screen());
                string screen = Screen();
                Assert.Contains("HTTP/1.1 POST " + url, screen);
                Assert.Contains("Content-Length: 15", screen);

                // Bytes sent from the terminal become the answer to later GETs, wrapped in the
                // HTML checked below.
                UiHost.Ui(() => UiHost.Form.txBytes(Encoding.ASCII.GetBytes("typed-reply")));
                string got = "";
                int gets = 0;
                Assert.True(UiHost.WaitFor(() =>
                {
                    // Each attempt is one GET, and all of them are counted, because GETs made
                    // before the typed text is served still count; the label must show exactly
                    // that many.
                    gets++;
                    using (WebClient wc = Client()) got += wc.DownloadString(url);
                    return got.Contains("typed-reply");
                }), got);
                Assert.Contains("<HTML><BODY>typed-reply</BODY></HTML>", got);

                Label counts = UiHost.Get<Label>(conn.ControlPanel, "CountsLabel");
                // Pairs are separated by two spaces; with gets = 2 the label must read "GET 2
                // POST 1  PUT 0  Other 0", the single POST being the upload above.
                string expected = "GET " + gets + "  POST 1  PUT 0  Other 0";
                Assert.True(UiHost.WaitFor(() => UiHost.Ui(() => counts.Text) == expected), UiHost.Ui(() => counts.Text));

                // Clients that reset while their GET is handled, once it is shown or at once, leave
                // the server answering.
                UiHost.Ui(() => UiHost.Get<TerminalControl>(UiHost.Form, "term").ClearBuffer());
                for (int n = 0; n < 6; n++)
                {
                    using (TcpClient tc = new TcpClient("127.0.0.1", port))
                    {
                        // The header promises a 9-byte body that is never sent.
                        byte[] get = Encoding.ASCII.GetBytes("GET /reset HTTP/1.1\r\nHost: x\r\nContent-Length: 9\r\n\r\n");
                        tc.GetStream().Write(get, 0, get.Length);
                        // Only the first client waits until the server has shown its body marker;
                        // the other five reset straight away.
                        if (n == 0) Assert.True(UiHost.WaitFor(() => Screen().Contains("[BEGIN_MESSAGE_BODY]")), Screen());
                        // Linger on with a zero timeout makes disposing the client reset the
                        // connection instead of closing it normally.
                        tc.LingerState = new LingerOption(true, 0);
                    }
                    System.Threading.Thread.Sleep(100);
                }
                // A normal GET after the resets still gets an HTML answer.
                using (WebClient wc = Client()) Assert.StartsWith("<HTML><BODY>", wc.DownloadString(url));
                Assert.True(conn.Connected);

                // The options dialog turns the request details off; the body is still shown.
                UiHost.OnDialog = f =>
                {
                    // Returning false leaves any other form to the host's own handling.
                    if (!(f is HttpServerConnectionOptions)) return false;
                    UiHost.Get<CheckBox>(f, "ShowDebugCheck").Checked = false;
                    UiHost.Get<Button>(f, "OkButton").PerformClick();
                    return true;
                };
                // The options menu handler is invoked directly, with a null sender.
                UiHost.Ui(() => UiHost.Call(UiHost.Form, "On_Connection_ConnectionOptions", null, EventArgs.Empty));
                Assert.False(conn.showDebug);
                UiHost.Ui(() => UiHost.Get<TerminalControl>(UiHost.Form, "term").ClearBuffer());
                using (WebClient wc = Client()) wc.UploadString(url, "quiet-body");
                Assert.True(UiHost.WaitFor(() => Screen().Contains("quiet-body")), Screen());
                // With the details off, the request line naming the method no longer appears,
                // although the body does.
                Assert.DoesNotContain("POST", Screen());
                // No other dialog, such as an error form, may have been recorded during the test.
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                UiHost.OnDialog = null;
                Command("action=close");
            }
        }

        [Fact]
        public void ReplacingAnHttpServerAsksFirstThenSwapsThePanel()
        {
            int portA = FreePort();
            int portB = FreePort();
            NoConfirmation();
            OpenHttp(portA);
            BaseConnection a = UiHost.Form.Connection;
            // Confirmation is switched on only after the first server is open, so only the
            // replacement asks.
            MainForm.ConfirmOnConnectionClosed = true;
            int asked = 0;
            UiHost.OnDialog = f =>
            {
                ConfirmationForm cf = f as ConfirmationForm;
                if (cf == null) return false;
                asked++;
                // Ticking "do not ask again" and then answering No refuses this replacement and
                // turns the confirmation flag off.
                cf.DoNotAskAgainCheck.Checked = true;
                UiHost.Get<Button>(cf, "NoButton").PerformClick();
                return true;
            };
            try
            {
                // Declined: the first server stays, and the choice not to ask again is kept.
                OpenHttp(portB);
                Assert.Equal(1, asked);
                Assert.Same(a, UiHost.Form.Connection);
                Assert.True(a.Connected);
                Assert.False(MainForm.ConfirmOnConnectionClosed);

                // With the flag now off, the second attempt replaces the server without asking, so
                // asked stays at 1.
                OpenHttp(portB);
                Assert.Equal(1, asked);
                BaseConnection b = UiHost.Form.Connection;
                Assert.NotSame(a, b);
                Assert.True(b.Connected);
                Assert.False(a.Connected);
                // The old server is disconnected and its panel disposed, leaving only the new
                // panel in the container.
                Assert.True(a.ControlPanel.IsDisposed);
                Assert.Equal(new Control[] { b.ControlPanel }, PanelControls());
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                UiHost.OnDialog = null;
                MainForm.ConfirmOnConnectionClosed = false;
                Command("action=close");
            }
        }

        [Fact]
        public void NewConnectionFormReportsAFailureAndStaysOpenThenConnects()
        {
            NoConfirmation();
            int port = FreePort();
            NewConnectionForm dlg = null;
            List<string> errors = new List<string>();
            UiHost.OnDialog = f =>
            {
                // The dialog is captured but left open, so the test can drive its controls.
                if (f is NewConnectionForm) { dlg = (NewConnectionForm)f; return true; }
                if (!(f is ErrorForm)) return false;
                // The list is locked because the wait below reads it under the same lock.
                lock (errors) errors.Add(UiHost.Describe(f));
                f.Close();
                return true;
            };
            try
            {
                // The call is queued with BeginInvoke rather than waited on, so the test keeps
                // running while the dialog is up.
                UiHost.Form.BeginInvoke(new Action(() => UiHost.Call(UiHost.Form, "On_Connection_NewConnection", null, EventArgs.Empty)));
                Assert.True(UiHost.WaitFor(() => dlg != null));

                // Serial is the first choice, and its port is left blank.
                UiHost.Form.BeginInvoke(new Action(() => UiHost.Get<Button>(dlg, "ConnectButton").PerformClick()));
                Assert.True(UiHost.WaitFor(() => { lock (errors) return errors.Count == 1; }));
                Assert.Contains("Unable to open the connection.", errors[0]);
                // The error text lists the parameters, including the empty port value of the
                // serial choice.
                Assert.Contains("port=", errors[0]);
                Assert.True(UiHost.Ui(() => dlg.Visible));
                // A failed connect leaves the dialog open with no connection built.
                Assert.Null(dlg.connection);

                UiHost.Ui(() =>
                {
                    // Index 3 is the HTTP server type, as the HttpServerConnection checked below
                    // shows.
                    UiHost.Get<ComboBox>(dlg, "TypeCombo").SelectedIndex = 3;
                    UiHost.Get<TextBox>(dlg, "HttpPortBox").Text = port.ToString();
                    UiHost.Get<Button>(dlg, "ConnectButton").PerformClick();
                });
                Assert.True(UiHost.WaitFor(() => UiHost.Form.Connection is HttpServerConnection && !UiHost.Ui(() => dlg.Visible)));
                HttpServerConnection conn = (HttpServerConnection)UiHost.Form.Connection;
                Assert.True(conn.Connected);
                // No debug option was passed here, yet request details are on when the server is
                // opened from the dialog.
                Assert.True(conn.showDebug);
                Assert.Equal("HTTP server on port " + port + ", active", conn.ToString());
                Assert.Equal(new Control[] { conn.ControlPanel }, PanelControls());
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                UiHost.OnDialog = null;
                Command("action=close");
            }
        }
    }
}
