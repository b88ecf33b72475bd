/*
 * Exercises the TCP client, TCP server and UDP connections through the main form, and
 * BaseConnection's queued writes and blocking reads directly. Each test works over loopback, with
 * ports from FreePort or port 0, exchanges ASCII text with a peer socket, and checks terminal
 * lines, the status label or the values the connection calls return. The constructor turns off the
 * closing confirmation and empties the dialog record. Dispose disconnects any connection the form
 * still holds, so a test that fails midway does not leave a live connection for the next one.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ClearTerminal.Tests
{
    public class ConnectionTests : IDisposable
    {
        private static MainForm Form { get { return UiHost.Form; } }

        public ConnectionTests()
        {
            MainForm.ConfirmOnConnectionClosed = false;
            UiHost.TakeDialogs();
        }

        public void Dispose()
        {
            UiHost.Ui(() => { if (Form.Connection != null && Form.Connection.Connected) Form.Connection.Disconnect(); });
        }

        private static void Open(string options)
        {
            UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList("action=open, " + options)); });
            // Open fails the test on the spot if any dialog appeared or the form is not connected
            // afterwards.
            Assert.Empty(UiHost.TakeDialogs());
            Assert.True(Form.Connected);
        }

        private static void Send(string text)
        {
            // Sends through txBytes, the same path that text typed into the terminal takes.
            UiHost.Ui(() => Form.txBytes(Encoding.ASCII.GetBytes(text)));
        }

        private static string Status()
        {
            return UiHost.Ui(() => UiHost.Get<Label>(Form, "StatusLabel").Text);
        }

        private static bool TerminalShows(string text)
        {
            return UiHost.Ui(() =>
            {
                // Returns true as soon as any terminal line contains the text.
                for (int i = 0; i < Form.Terminal.NumLines; i++)
                    if (Form.Terminal.GetLineDataAt(i).Contains(text)) return true;
                return false;
            });
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string Read(TcpClient client, int count)
        {
            NetworkStream stream = client.GetStream();
            // With a 5 s timeout, a missing byte makes Read throw instead of hanging the test.
            stream.ReadTimeout = 5000;
            byte[] buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = stream.Read(buf, got, count - got);
                // Read returning 0 means the peer closed, so whatever has arrived is returned,
                // possibly shorter than count.
                if (n == 0) break;
                got += n;
            }
            return Encoding.ASCII.GetString(buf, 0, got);
        }

        private static void Write(TcpClient client, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            client.GetStream().Write(data, 0, data.Length);
        }

        /// <summary>
        /// The first open finds no listener: the error is shown and the connection is kept, wired,
        /// for the Open menu item.
        /// </summary>
        [Fact]
        public void TcpClientExchangesDataAndPeerCloseTerminatesIt()
        {
            int port = FreePort();
            // Nothing listens on this port yet, so this open fails.
            UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList("action=open, type=tcpClient, host=127.0.0.1, port=" + port)); });
            Assert.Contains(UiHost.TakeDialogs(), d => d.Contains("Unable to open the new connection."));
            Assert.Equal("TCP client to 127.0.0.1:" + port + ", inactive", Status());
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            try
            {
                // The form kept the failed connection, so the Open/Close menu handler can open it
                // once the listener exists.
                UiHost.Ui(() => { UiHost.Call(Form, "On_Connection_OpenClose", null, EventArgs.Empty); });
                Assert.True(Form.Connected);
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    Assert.Equal("TCP client to 127.0.0.1:" + port + ", active", Status());
                    Send("tcp out\r");
                    // 8 is the length of "tcp out\r".
                    Assert.Equal("tcp out\r", Read(peer, 8));
                    Write(peer, "tcp in\r\n");
                    Assert.True(UiHost.WaitFor(() => TerminalShows("tcp in")));
                }

                // Disposing the peer closes its socket; the form must notice and report the
                // connection as terminated.
                Assert.True(UiHost.WaitFor(() => !Form.Connected));
                Assert.True(UiHost.WaitFor(() => Status().Contains("Connection has been terminated.")));

                // The Open menu item reopens the same connection.
                UiHost.Ui(() => { UiHost.Call(Form, "On_Connection_OpenClose", null, EventArgs.Empty); });
                Assert.True(Form.Connected);
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    Send("again\r");
                    // 6 is the length of "again\r".
                    Assert.Equal("again\r", Read(peer, 6));
                    // Closed before the peer goes, so no late fatal error reaches the next test.
                    UiHost.Ui(() => Form.Connection.Disconnect());
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void TcpServerServesOneClientAfterAnother()
        {
            int port = FreePort();
            Open("type=tcpServer, port=" + port);
            Assert.Equal("TCP server on port " + port + ", active", Status());
            // With no client attached, WriteDataSync still reports success and the bytes are
            // dropped; the abort event is never set.
            Assert.True(Form.Connection.WriteDataSync(Encoding.ASCII.GetBytes("dropped\r"), new ManualResetEvent(false)));

            using (TcpClient first = new TcpClient())
            {
                first.Connect(IPAddress.Loopback, port);
                // The status names the client by its endpoint address and port.
                string name = first.Client.LocalEndPoint.ToString();
                Assert.True(UiHost.WaitFor(() => Status() == "TCP server on port " + port + ", client " + name + ", active"));
                Send("to first\r");
                Assert.Equal("to first\r", Read(first, 9));
                Write(first, "from first\r\n");
                Assert.True(UiHost.WaitFor(() => TerminalShows("from first")));
            }

            using (TcpClient second = new TcpClient())
            {
                // After the first client leaves, the server accepts a second one without being
                // reopened.
                second.Connect(IPAddress.Loopback, port);
                Write(second, "from second\r\n");
                Assert.True(UiHost.WaitFor(() => TerminalShows("from second")));
                Assert.True(Form.Connected);
            }
        }

        [Fact]
        public void UdpSendsToRemotePortAndShowsDatagramsOnLocalPort()
        {
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int peerPort = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
                int localPort;
                using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    localPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
                Open("type=udp, host=127.0.0.1, port=" + peerPort + ", localPort=" + localPort);

                Send("udp out\r");
                peer.Client.ReceiveTimeout = 5000;
                IPEndPoint from = null;
                Assert.Equal("udp out\r", Encoding.ASCII.GetString(peer.Receive(ref from)));
                // Datagrams must come from localPort, so the connection sends from the port it
                // listens on.
                Assert.Equal(localPort, from.Port);

                byte[] data = Encoding.ASCII.GetBytes("udp in\r\n");
                peer.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, localPort));
                Assert.True(UiHost.WaitFor(() => TerminalShows("udp in")));
            }
        }

        /// <summary>
        /// The peer never reads, so the TX thread ends up blocked in a write and the queue fills.
        /// </summary>
        [Fact]
        public void BlockedTxRefusesAsyncWritesAndAbortEndsSyncCalls()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseConnection conn = new TCPClientConnection(new ParameterList("host=127.0.0.1, port=" + ((IPEndPoint)listener.LocalEndpoint).Port));
            conn.Connect();
            try
            {
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    // A single write of 65537 bytes, one byte over 64 KiB, is refused at once.
                    Assert.False(conn.WriteDataAsync(new byte[64 * 1024 + 1]));
                    // Keep the queue topped up until it has refused data for 300 ms on end.
                    byte[] chunk = new byte[16 * 1024];
                    int lastAccepted = Environment.TickCount;
                    // 16 KiB chunks keep going in until none has been accepted for 300 ms, so that
                    // both the socket buffers and the queue are full.
                    while (Environment.TickCount - lastAccepted < 300)
                    {
                        if (conn.WriteDataAsync(chunk)) lastAccepted = Environment.TickCount;
                        else Thread.Sleep(1);
                    }

                    ManualResetEvent abort = new ManualResetEvent(false);
                    // The timer sets the abort event after 300 ms, and WriteDataSync must then
                    // return false instead of blocking forever.
                    using (new System.Threading.Timer(_ => abort.Set(), null, 300, Timeout.Infinite))
                        Assert.False(conn.WriteDataSync(new byte[10], abort));

                    // A read with nothing received returns 0 when the connection closes.
                    int read = -1;
                    // read starts at -1, so it still being -1 after 300 ms shows that the call
                    // blocks.
                    Thread reader = new Thread(() => { read = conn.ReadDataSync(new byte[16], new ManualResetEvent(false)); });
                    reader.Start();
                    Thread.Sleep(300);
                    Assert.Equal(-1, read);
                    // Disconnecting must wake the blocked reader, which then returns 0.
                    conn.Disconnect();
                    Assert.True(reader.Join(5000));
                    Assert.Equal(0, read);
                    Assert.False(conn.Connected);
                }
            }
            finally
            {
                conn.Disconnect();
                listener.Stop();
            }
        }

        [Fact]
        public void ReceivedDataFeedsReadDataSyncWhileAsyncRxIsInhibited()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseConnection conn = new TCPClientConnection(new ParameterList("host=127.0.0.1, port=" + ((IPEndPoint)listener.LocalEndpoint).Port));
            int raised = 0;
            // raised adds up the bytes delivered through the OnDataReceived event.
            conn.OnDataReceived += (data, count) => Interlocked.Add(ref raised, count);
            conn.Connect();
            try
            {
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    Write(peer, "old");
                    Assert.True(UiHost.WaitFor(() => raised == 3));
                    // The 3 bytes of "old" arrived through the event; clearing the buffer keeps
                    // them out of the blocking read below.
                    conn.ClearRXBuffer();

                    // While async delivery is inhibited, "OK\r" must reach ReadDataSync only, so
                    // raised stays at 3.
                    conn.InhibitAsyncRX = true;
                    Write(peer, "OK\r");
                    ManualResetEvent timeout = new ManualResetEvent(false);
                    // The timer sets the timeout event after 5 s, which bounds each ReadDataSync
                    // call.
                    using (new System.Threading.Timer(_ => timeout.Set(), null, 5000, Timeout.Infinite))
                    {
                        byte[] buf = new byte[16];
                        string got = "";
                        int n;
                        // The loop ends once 3 characters are collected or ReadDataSync returns 0
                        // or less.
                        while (got.Length < 3 && (n = conn.ReadDataSync(buf, timeout)) > 0)
                            got += Encoding.ASCII.GetString(buf, 0, n);
                        Assert.Equal("OK\r", got);
                    }
                    Assert.Equal(3, raised);

                    // A byte received before the peer closed is still read after the close, as
                    // XMODEM reads a receiver's last ACK.
                    peer.GetStream().WriteByte(0x06);
                    peer.Close();
                    Assert.True(UiHost.WaitFor(() => !conn.Connected));
                    // args holds a deadline 1000 ms ahead and a byte slot that receives the byte
                    // read, so the result text plus args[1] must read "Byte 6".
                    object[] args = { Environment.TickCount + 1000, (byte)0 };
                    Assert.Equal("Byte 6", UiHost.Call(new XModemTransfer(conn, System.IO.Stream.Null, 0, "ack"), "ReadByte", args) + " " + args[1]);
                }
            }
            finally
            {
                conn.Disconnect();
                listener.Stop();
            }
        }
    }
}
