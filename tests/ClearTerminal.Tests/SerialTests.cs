/*
 * Tests SerialConnection and MainForm's serial handling: the first test runs socat to make a
 * linked pair of pseudo-terminals, opens one as the form's serial port and plays the device on the
 * other, checking data both ways, modify, close, reopen and the device vanishing; the second
 * checks parameter validation and saving to storage without opening any port. Command sends
 * connection options to the form's handler, Screen joins the terminal's lines, and Status reads
 * the status label. The finally block kills socat, closes the connection, dismisses errors and
 * drains dialogs, since the form is shared with other tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ClearTerminal.Tests
{
    /// <summary>
    /// The serial connection on a pty pair from socat: the program opens ttyA, the test uses ttyB.
    /// </summary>
    public class SerialTests
    {
        private static MainForm Form { get { return UiHost.Form; } }

        private static void Command(string options)
        {
            UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList(options)); });
        }

        private static string Screen()
        {
            return UiHost.Ui(() =>
            {
                StringBuilder sb = new StringBuilder();
                // The whole buffer is joined and searched, so the checks do not depend on which
                // line the text lands on.
                for (int i = 0; i < Form.Terminal.NumLines; i++)
                    sb.Append(Form.Terminal.GetLineDataAt(i)).Append('\n');
                return sb.ToString();
            });
        }

        private static string Status()
        {
            return UiHost.Ui(() => UiHost.Get<Label>(Form, "StatusLabel").Text);
        }

        [Fact]
        public void SerialPortCarriesDataBothWaysTakesModifyAndEndsWhenTheDeviceGoes()
        {
            string dir = Path.Combine(UiHost.Scratch, "serial");
            Directory.CreateDirectory(dir);
            string ttyA = Path.Combine(dir, "ttyA"), ttyB = Path.Combine(dir, "ttyB");
            Process socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + ttyA + " pty,raw,echo=0,link=" + ttyB) { UseShellExecute = false });
            FileStream peer = null;
            MainForm.ConfirmOnConnectionClosed = false;
            UiHost.TakeDialogs();
            try
            {
                // socat creates the links only once it is running, so the test waits for both
                // before opening.
                Assert.True(UiHost.WaitFor(() => File.Exists(ttyA) && File.Exists(ttyB)), "socat made no ptys");
                // A buffer size of 1 makes writes reach the pty at once instead of sitting in the
                // stream's buffer.
                peer = new FileStream(ttyB, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);

                Command("action=open, type=serial, port=" + ttyA);
                Assert.Empty(UiHost.TakeDialogs());
                Assert.True(Form.Connected);
                // With no other options the port opens at 9600 baud, 8 data bits, no parity and 1
                // stop bit, with DTR and RTS low.
                Assert.Equal("Serial port " + ttyA + ", 9600 8N1, DTR low, RTS low, active", Status());

                byte[] hello = Encoding.ASCII.GetBytes("hello from the device\r\n");
                peer.Write(hello, 0, hello.Length);
                Assert.True(UiHost.WaitFor(() => Screen().Contains("hello from the device")), Screen());

                UiHost.Ui(() => Form.txBytes(Encoding.ASCII.GetBytes("ping")));
                byte[] buf = new byte[16];
                StringBuilder got = new StringBuilder();
                // The pty may hand over "ping" in pieces, so reads repeat until four chars have
                // arrived, each bounded by five seconds.
                while (got.Length < 4)
                {
                    Task<int> read = peer.ReadAsync(buf, 0, buf.Length);
                    Assert.True(read.Wait(5000), "nothing arrived at the device");
                    got.Append(Encoding.ASCII.GetString(buf, 0, read.Result));
                }
                Assert.Equal("ping", got.ToString());

                // modify changes baud and DTR on the open port; the rest of the description stays,
                // and both the connection and the status label report the change.
                Command("action=modify, baud=115200, dtr=high");
                string expected = "Serial port " + ttyA + ", 115200 8N1, DTR high, RTS low, active";
                Assert.Equal(expected, Form.Connection.ToString());
                Assert.Equal(expected, Status());

                // Closing ends the port's reading thread, so a reopened port gets all the data.
                Command("action=close");
                Assert.False(Form.Connected);
                Command("action=open, type=serial, port=" + ttyA);
                Assert.True(Form.Connected);
                byte[] again = Encoding.ASCII.GetBytes("after reopen\r\n");
                peer.Write(again, 0, again.Length);
                Assert.True(UiHost.WaitFor(() => Screen().Contains("after reopen")), Screen());

                // Closing also ends a write that the device does not take, since the test reads
                // nothing.
                Task<bool> stuck = Task.Run(() => Form.Connection.WriteDataSync(new byte[1 << 20], new System.Threading.ManualResetEvent(false)));
                Assert.False(stuck.Wait(1000), "the device took 1 MiB unread");
                Command("action=close");
                Assert.True(stuck.Wait(5000) && !stuck.Result, "the write did not end on close");
                // Reopened so that killing socat ends a connection that is open.
                Command("action=open, type=serial, port=" + ttyA);

                // Killing socat removes the device under the open port; the form must notice on
                // its own, show the numbered error in red in the status label, and raise no
                // dialog.
                socat.Kill();
                Assert.True(UiHost.WaitFor(() => !Form.Connected), "the connection stayed open");
                Assert.True(UiHost.WaitFor(() => Status() == "1: Connection has been terminated. (click to dismiss)"), Status());
                Assert.Equal(System.Drawing.Color.Red, UiHost.Ui(() => UiHost.Get<Label>(Form, "StatusLabel").ForeColor));
                Assert.EndsWith(", inactive", Form.Connection.ToString());
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                if (!socat.HasExited) socat.Kill();
                if (peer != null) peer.Dispose();
                UiHost.Ui(() =>
                {
                    // Closes whatever connection remains and clears the error list so the status
                    // line does not carry over to later tests.
                    UiHost.Call(Form, "ConfirmAndCloseConnection");
                    UiHost.Get<ErrorList>(Form, "myErrorList").DismissAllErrors();
                    UiHost.Call(Form, "UpdateScreen");
                });
                UiHost.TakeDialogs();
            }
        }

        [Fact]
        public void BadSerialParametersAreRejectedAndSettingsRoundTrip()
        {
            // Each bad or missing option is rejected in the constructor with a message naming that
            // option.
            Assert.Contains("port=", Assert.ThrowsAny<Exception>(() => new SerialConnection(new ParameterList("baud=9600"))).Message);
            Assert.Contains("parity=", Assert.ThrowsAny<Exception>(() => new SerialConnection(new ParameterList("port=/dev/null, parity=high"))).Message);
            Assert.Contains("stopBits=", Assert.ThrowsAny<Exception>(() => new SerialConnection(new ParameterList("port=/dev/null, stopBits=3"))).Message);
            Assert.Contains("flow=", Assert.ThrowsAny<Exception>(() => new SerialConnection(new ParameterList("port=/dev/null, flow=dsrdtr"))).Message);
            Assert.Contains("baud=", Assert.ThrowsAny<Exception>(() => new SerialConnection(new ParameterList("port=/dev/null, baud=fast"))).Message);

            // Construction succeeds with a path that does not exist; only Connect fails, and the
            // connection stays closed.
            SerialConnection missing = new SerialConnection(new ParameterList("port=" + Path.Combine(UiHost.Scratch, "no-such-tty")));
            Assert.ThrowsAny<Exception>(() => missing.Connect());
            Assert.False(missing.Connected);

            SerialConnection conn = new SerialConnection(new ParameterList("port=/dev/ttyS9, baud=19200, dataBits=7, parity=Even, stopBits=2, flow=rtscts"));
            MemoryStorage storage = new MemoryStorage();
            // Baud rate is saved as an int and flow control as its text.
            conn.SaveSettingsToStorage(storage);
            Assert.Equal(19200, storage.values["Serial_BaudRate"]);
            Assert.Equal("rtscts", storage.values["Serial_FlowControl"]);
            SerialConnection restored = new SerialConnection(storage);
            // The restored description reads "7E2" from 7 data bits, Even parity and 2 stop bits,
            // and "inactive" since it was never connected.
            Assert.Equal("Serial port /dev/ttyS9, 19200 7E2, DTR low, RTS low, inactive", restored.ToString());
        }
    }
}
