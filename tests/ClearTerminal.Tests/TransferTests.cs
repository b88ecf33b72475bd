using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ClearTerminal.Tests
{
    /// <summary>
    /// File transfers run as the program runs them (ExecuteFileTransferCommand, or the Send File
    /// menu through SendFileForm) over a TCP server connection, against lrzsz's rx or small peers.
    /// </summary>
    public class TransferTests : IDisposable
    {
        private static MainForm Form { get { return UiHost.Form; } }

        private TransferMonitorForm monitor;
        private volatile bool done;

        public TransferTests()
        {
            // Starts the program, which also creates Scratch.
            Assert.NotNull(Form);
            MainForm.ConfirmOnConnectionClosed = false;
            UiHost.TakeDialogs();
            UiHost.OnDialog = f =>
            {
                if (!(f is TransferMonitorForm)) return false;
                monitor = (TransferMonitorForm)f;
                return true;
            };
        }

        public void Dispose()
        {
            // A monitor left open (a failed test) is closed, which aborts its transfer.
            if (!done && monitor != null) UiHost.Ui(() => { if (!monitor.IsDisposed) monitor.Close(); });
            UiHost.WaitFor(() => done, 3000);
            UiHost.OnDialog = null;
            UiHost.Ui(() => { if (Form.Connection != null && Form.Connection.Connected) Form.Connection.Disconnect(); });
        }

        private static int OpenServer()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList("action=open, type=tcpServer, port=" + port)); });
            Assert.True(Form.Connected);
            return port;
        }

        private static TcpClient Connect(int port)
        {
            TcpClient client = new TcpClient("127.0.0.1", port);
            client.GetStream().ReadTimeout = 5000;
            // The server accepts on its own thread; data written before then is dropped.
            Thread.Sleep(300);
            return client;
        }

        /// <summary>A tcpClient connection to a local peer, whose close ends the connection.</summary>
        private static TcpClient OpenClient()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            try
            {
                UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList("action=open, type=tcpClient, host=127.0.0.1, port=" + ((IPEndPoint)l.LocalEndpoint).Port)); });
                TcpClient peer = l.AcceptTcpClient();
                peer.GetStream().ReadTimeout = 5000;
                return peer;
            }
            finally
            {
                l.Stop();
            }
        }

        /// <summary>Runs the program's call on the UI thread without waiting: it ends with a modal dialog.</summary>
        private void Start(Action action)
        {
            Form.BeginInvoke(new Action(() => { try { action(); } finally { done = true; } }));
        }

        private void StartCommand(string parameters)
        {
            Start(() => UiHost.Call(Form, "ExecuteFileTransferCommand", new ParameterList(parameters)));
        }

        /// <summary>The Send File menu, filling SendFileForm with the file and the named radio.</summary>
        private void StartMenu(string file, string radio)
        {
            Func<Form, bool> showMonitor = UiHost.OnDialog;
            UiHost.OnDialog = f =>
            {
                if (!(f is SendFileForm)) return showMonitor(f);
                UiHost.Get<TextBox>(f, "fileNameBox").Text = file;
                UiHost.Get<RadioButton>(f, radio).Checked = true;
                UiHost.Get<Button>(f, "okButton").PerformClick();
                return true;
            };
            Start(() => UiHost.Call(Form, "On_Transfer_SendFile", null, EventArgs.Empty));
        }

        private BaseTransfer Transfer()
        {
            Assert.True(UiHost.WaitFor(() => monitor != null));
            return UiHost.Get<BaseTransfer>(monitor, "transfer");
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buf = new byte[count];
            for (int got = 0; got < count; )
            {
                int n = stream.Read(buf, got, count - got);
                if (n == 0) throw new EndOfStreamException();
                got += n;
            }
            return buf;
        }

        private static string WriteSource(string name, byte[] data)
        {
            string path = Path.Combine(UiHost.Scratch, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        private static byte[] RandomData(int length)
        {
            byte[] data = new byte[length];
            new Random(length).NextBytes(data);
            return data;
        }

        /// <summary>
        /// rx without -c asks for checksums (NAK), with -c for CRC-16 ('C'). rx keeps the 0x1A
        /// padding of the last block, so the file it writes is the source followed by padding.
        /// </summary>
        [Theory]
        [InlineData("", "-X", 128)]
        [InlineData(", type=1k", "-X -c", 1024)]
        public void XModemSendsFileToRx(string type, string rxFlags, int blockLength)
        {
            byte[] data = RandomData(2000);
            string source = WriteSource("xmodem_source.bin", data);
            // rx refuses paths with a folder in its default restricted mode, so it runs in Scratch.
            string received = "xmodem_received_" + blockLength + ".bin";
            File.Delete(Path.Combine(UiHost.Scratch, received));
            int port = OpenServer();

            // The transfer empties the receive buffer when it starts, so rx starts after it.
            StartCommand("file=" + source + ", protocol=xmodem" + type);
            Thread.Sleep(300);
            Process rx = Process.Start(new ProcessStartInfo("socat",
                "TCP:127.0.0.1:" + port + " \"EXEC:rx -q " + rxFlags + " " + received + "\"") { UseShellExecute = false, WorkingDirectory = UiHost.Scratch });
            try
            {
                Assert.True(UiHost.WaitFor(() => done, 10000), "the monitor did not close itself");
                Assert.True(rx.WaitForExit(5000));
                byte[] got = File.ReadAllBytes(Path.Combine(UiHost.Scratch, received));
                Assert.Equal(data, got.Take(data.Length).ToArray());
                Assert.Equal((data.Length + blockLength - 1) / blockLength * blockLength, got.Length);
                Assert.All(got.Skip(data.Length), b => Assert.Equal(0x1A, b));
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                if (!rx.HasExited) rx.Kill();
            }
        }

        /// <summary>
        /// A block rejected once is sent again and counted; a receiver that closes right after its
        /// last ACK still ends the transfer well. The dialog opened from the menu has no AutoClose,
        /// so it stays after success until its button closes it.
        /// </summary>
        [Fact]
        public void XModemResendsRejectedBlock()
        {
            byte[] data = RandomData(300);
            string source = WriteSource("xmodem_nak.bin", data);
            TcpClient peer = OpenClient();
            StartMenu(source, "XModemRadio");
            BaseTransfer transfer = Transfer();

            NetworkStream stream = peer.GetStream();
            List<byte> received = new List<byte>();
            stream.WriteByte(0x15);
            for (int block = 1; block <= 3; block++)
            {
                byte[] frame = ReadExactly(stream, 132);
                Assert.Equal(new byte[] { 0x01, (byte)block, (byte)(255 - block) }, frame.Take(3).ToArray());
                Assert.Equal((byte)frame.Skip(3).Take(128).Sum(b => b), frame[131]);
                if (block == 2)
                {
                    stream.WriteByte(0x15);
                    Assert.Equal(frame, ReadExactly(stream, 132));
                }
                received.AddRange(frame.Skip(3).Take(128));
                stream.WriteByte(0x06);
            }
            Assert.Equal(0x04, ReadExactly(stream, 1)[0]);
            stream.WriteByte(0x06);
            peer.Close();

            Assert.True(UiHost.WaitFor(() => transfer.Complete));
            Assert.Equal(BaseTransfer.TransferStatusEnum.CompletedOK, transfer.Status);
            Assert.Equal("Checksum", transfer.ErrorChecking);
            Assert.Equal(1, transfer.TotalErrorCount);
            Assert.Equal(0, transfer.ConsecutiveErrorCount);
            Assert.Equal(data, received.Take(data.Length).ToArray());

            Thread.Sleep(300);
            Assert.False(done);
            UiHost.Ui(() => UiHost.Get<Button>(monitor, "actionButton").PerformClick());
            Assert.True(UiHost.WaitFor(() => done));
            Assert.Empty(UiHost.TakeDialogs());
        }

        /// <summary>
        /// The monitor's button stops a transfer whose receiver never answers; the receiver gets
        /// CANs, the error stays on screen, and the button then closes the dialog.
        /// </summary>
        [Fact]
        public void AbortStopsXModemWaitingForReceiver()
        {
            string source = WriteSource("xmodem_abort.bin", RandomData(500));
            TcpClient peer = Connect(OpenServer());
            StartCommand("file=" + source + ", protocol=xmodem");
            BaseTransfer transfer = Transfer();

            Thread.Sleep(300);
            Assert.Equal(BaseTransfer.TransferStatusEnum.InProgress, transfer.Status);
            UiHost.Ui(() => UiHost.Get<Button>(monitor, "actionButton").PerformClick());

            Assert.Equal(BaseTransfer.TransferStatusEnum.CompletedWithError, transfer.Status);
            Assert.Equal("Transfer aborted", transfer.LastErrorDescription);
            Assert.Equal(new byte[] { 0x18, 0x18 }, ReadExactly(peer.GetStream(), 2));
            Thread.Sleep(300);
            Assert.False(done);
            UiHost.Ui(() => UiHost.Get<Button>(monitor, "actionButton").PerformClick());
            Assert.True(UiHost.WaitFor(() => done));
        }

        [Fact]
        public void RawBinarySendsFileUnchanged()
        {
            byte[] data = RandomData(10000);
            string source = WriteSource("raw.bin", data);
            TcpClient peer = Connect(OpenServer());
            StartCommand("file=" + source + ", protocol=raw");

            Assert.Equal(data, ReadExactly(peer.GetStream(), data.Length));
            Assert.True(UiHost.WaitFor(() => done));

            // An empty file is sent as a completed transfer.
            done = false;
            StartCommand("file=" + WriteSource("empty.bin", new byte[0]) + ", protocol=raw");
            Assert.True(UiHost.WaitFor(() => done), "the monitor did not close itself");
            Assert.Empty(UiHost.TakeDialogs());
        }

        [Fact]
        public void PasteToHostSendsTheClipboardText()
        {
            TcpClient peer = Connect(OpenServer());
            UiHost.Ui(() => Clipboard.SetDataObject("pasted line\r"));
            Start(() => UiHost.Call(Form, "On_Edit_PasteToHost", null, EventArgs.Empty));

            Assert.Equal("pasted line\r", Encoding.ASCII.GetString(ReadExactly(peer.GetStream(), 12)));
            Assert.True(UiHost.WaitFor(() => done));
        }

        /// <summary>
        /// Only lines starting with "at" are sent, each after the OK to the one before; with
        /// CloseTransferDialogOnSuccess the menu's dialog closes itself.
        /// </summary>
        [Fact]
        public void AtCommandFileWaitsForOkAfterEachLine()
        {
            string source = WriteSource("commands.txt", Encoding.ASCII.GetBytes("AT\r\nnot a command\r\n  atI3\r\n"));
            TcpClient peer = Connect(OpenServer());
            MainForm.CloseTransferDialogOnSuccess = true;
            try
            {
                StartMenu(source, "AtCommandsRadio");
                NetworkStream stream = peer.GetStream();

                Assert.Equal("AT\r", Encoding.ASCII.GetString(ReadExactly(stream, 3)));
                Thread.Sleep(200);
                Assert.False(stream.DataAvailable);
                stream.Write(Encoding.ASCII.GetBytes("OK\r\n"), 0, 4);
                Assert.Equal("  atI3\r", Encoding.ASCII.GetString(ReadExactly(stream, 7)));
                stream.Write(Encoding.ASCII.GetBytes("OK\r\n"), 0, 4);

                Assert.True(UiHost.WaitFor(() => done));
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                MainForm.CloseTransferDialogOnSuccess = false;
            }
        }

        [Fact]
        public void SendFileFormReportsMissingFileAndStays()
        {
            Form sendForm = null;
            UiHost.OnDialog = f =>
            {
                if (!(f is SendFileForm)) return false;
                sendForm = f;
                UiHost.Get<TextBox>(f, "fileNameBox").Text = Path.Combine(UiHost.Scratch, "missing.bin");
                // Clicked later, so that the message box it shows is seen by the dialog handler.
                f.BeginInvoke(new Action(() => UiHost.Get<Button>(f, "okButton").PerformClick()));
                return true;
            };
            Start(() => UiHost.Call(Form, "On_Transfer_SendFile", null, EventArgs.Empty));

            Assert.True(UiHost.WaitFor(() => UiHost.Dialogs.Count > 0));
            Assert.Contains("missing.bin", UiHost.TakeDialogs().Single());
            Thread.Sleep(200);
            Assert.True(UiHost.Ui(() => sendForm.Visible && ((SendFileForm)sendForm).dataStream == null));
            UiHost.Ui(() => UiHost.Get<Button>(sendForm, "cancelButton").PerformClick());
            Assert.True(UiHost.WaitFor(() => done));
        }
    }
}
