/*
 * Drives MainForm's hotkeys end to end: each test runs hotkey data or "!word" commands, then
 * checks the bytes a local TCP peer receives, the error dialogs UiHost collected, or the hotkey
 * list and its tool strip. Listen starts a loopback listener and clears leftover dialogs, Open
 * connects the form to it, Read gathers the peer's bytes, and Cleanup in each finally block drops
 * the connection, empties the hotkeys and drains dialogs. Invoke goes through
 * MainForm.InvokeHotKey, which reports a failed command as an ErrorForm dialog, while Execute
 * calls HotKeyItem.ExecuteCommand directly, so its exceptions reach the test. The form, hotkey
 * list and static flags are shared, so each test must undo what it changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace ClearTerminal.Tests
{
    public class HotKeyTests
    {
        /// <summary>
        /// A settings store in memory, kept by type as RegistryIO keeps values.
        /// </summary>
        private static MainForm Form { get { return UiHost.Form; } }
        /// <summary>
        /// The form's private hotKeys field, fetched by name on each access; tests add to and clear
        /// its items list directly.
        /// </summary>
        private static HotKeyCollection HotKeys { get { return UiHost.Get<HotKeyCollection>(Form, "hotKeys"); } }

        private static void Invoke(string data)
        {
            // No key is bound, since only the data is run; the name "t" is not checked by any
            // test.
            HotKeyItem item = new HotKeyItem(HotKeyItem.HotKey.NONE, "t", data);
            UiHost.Ui(() => { UiHost.Call(Form, "InvokeHotKey", item); });
        }

        private static void Execute(string data)
        {
            UiHost.Ui(() => { new HotKeyItem(HotKeyItem.HotKey.NONE, "t", data).ExecuteCommand(); });
        }

        /// <summary>
        /// Opens a tcpClient connection from MainForm to a local listener, through the
        /// "connection" command word when asked, and returns the accepted socket.
        /// </summary>
        private static TcpClient Open(TcpListener listener, bool throughHotkey)
        {
            string options = "action=open, type=tcpClient, host=127.0.0.1, port=" + ((IPEndPoint)listener.LocalEndpoint).Port;
            // Accepting starts before the command is issued so the form's connect finds a pending
            // accept; the 5000 ms wait bounds a connect that never arrives.
            var accept = listener.AcceptTcpClientAsync();
            // throughHotkey sends the same options as a "!connection" hotkey command, so the
            // command word path is covered as well as the direct handler.
            if (throughHotkey) Execute("!connection " + options);
            else UiHost.Ui(() => { UiHost.Call(Form, "ExecuteConnectionCommand", new ParameterList(options)); });
            Assert.True(accept.Wait(5000), "no connection arrived");
            Assert.True(Form.Connected);
            return accept.Result;
        }

        private static string Read(TcpClient client, int count)
        {
            NetworkStream stream = client.GetStream();
            // A read that waits past 5000 ms throws IOException, which ends the loop and returns
            // what arrived so far, letting the assertion show the partial text.
            stream.ReadTimeout = 5000;
            byte[] buf = new byte[count];
            int got = 0;
            try
            {
                while (got < count)
                {
                    int n = stream.Read(buf, got, count - got);
                    // Zero means the form closed the connection; the bytes gathered so far are
                    // returned.
                    if (n == 0) break;
                    got += n;
                }
            }
            catch (IOException) { }
            // Each byte becomes the char with the same code, so only single-byte text compares as
            // written.
            return new string(buf.Take(got).Select(b => (char)b).ToArray());
        }

        private static void Cleanup(TcpListener listener)
        {
            // Cleared first, so a handler set by one test does not answer dialogs in later ones.
            UiHost.OnDialog = null;
            UiHost.DropConnection();
            UiHost.Ui(() =>
            {
                HotKeys.items.Clear();
                // UpdateHotkeys runs after the clear so the form's hotkey display follows the
                // emptied list.
                UiHost.Call(Form, "UpdateHotkeys");
            });
            if (listener != null) listener.Stop();
            // Draining last leaves no dialog for the next test's TakeDialogs to find.
            UiHost.TakeDialogs();
        }

        private static TcpListener Listen()
        {
            // ConfirmOnConnectionClosed is static, so switching it off here holds for every later
            // test in the run.
            MainForm.ConfirmOnConnectionClosed = false;
            UiHost.TakeDialogs();
            // Port 0 lets the system pick a free loopback port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        [Fact]
        public void DataHotkeysSendTheirBytesWithEscapes()
        {
            TcpListener listener = Listen();
            try
            {
                using (TcpClient peer = Open(listener, false))
                {
                    // "/0D" stands for the byte 0x0D and "//" for one slash: "AT/0D" gives A, T,
                    // CR and "a//b" gives a, /, b, six bytes in all, arriving in order.
                    Invoke("AT/0D");
                    Invoke("a//b");
                    Assert.Equal("AT\ra/b", Read(peer, 6));
                }
            }
            finally { Cleanup(listener); }
        }

        [Fact]
        public void UnknownCommandWordShowsAnErrorAndSendsNothing()
        {
            TcpListener listener = Listen();
            try
            {
                using (TcpClient peer = Open(listener, false))
                {
                    // InvokeHotKey turns the unknown word into an ErrorForm dialog naming it
                    // rather than throwing.
                    Invoke("!bogus a=1");
                    List<string> shown = UiHost.TakeDialogs();
                    Assert.Contains(shown, d => d.StartsWith("ErrorForm|") && d.Contains("Unknown hotkey command") && d.Contains("bogus"));

                    // The first byte to arrive is the one sent after the failed command.
                    Invoke("Z");
                    Assert.Equal("Z", Read(peer, 1));
                }
            }
            finally { Cleanup(listener); }
        }

        [Fact]
        public void CommandWordsReachTheHandlersMainFormRegistered()
        {
            TcpListener listener = Listen();
            string file = Path.Combine(UiHost.Scratch, "hotkey_record.txt");
            FileRecorder recorder = UiHost.Get<FileRecorder>(Form, "fileRecorder");
            try
            {
                // The file exists as soon as recording starts, before any data is written.
                Execute("!record action=start, file=" + file + ", mode=cooked");
                Assert.True(recorder.Active);
                Assert.True(File.Exists(file));
                // Upper case "!RECORD" reaches the same handler, so command words match without
                // regard to case.
                Execute("!RECORD action=stop");
                Assert.False(recorder.Active);

                // A word without parameters gets an empty list, which the handler rejects.
                Exception e = Assert.ThrowsAny<Exception>(() => Execute("!record"));
                Assert.Contains("Specify an action", e.ToString());

                using (TcpClient peer = Open(listener, true))
                {
                    // The connection opened through the "!connection" hotkey is closed by the same
                    // word.
                    Execute("!connection action=close");
                    Assert.False(Form.Connected);
                }

                // Both go through Invoke, so their failures arrive as error dialogs: fileTransfer
                // without a file and plugin with no parameters.
                Invoke("!fileTransfer protocol=raw");
                Invoke("!plugin");
                List<string> shown = UiHost.TakeDialogs();
                Assert.Contains(shown, d => d.StartsWith("ErrorForm|") && d.Contains("No file was specified"));
                Assert.Contains(shown, d => d.StartsWith("ErrorForm|") && d.Contains("Failed to load the plugin"));
            }
            finally { Cleanup(listener); }
        }

        [Fact]
        public void HotkeysRoundTripThroughSettingsAndRunFromFunctionKeys()
        {
            TcpListener listener = Listen();
            try
            {
                MemoryStorage storage = new MemoryStorage();
                UiHost.Ui(() =>
                {
                    // One hotkey bound to F5 and one with no key, whose data is a command word
                    // rather than bytes.
                    HotKeys.items.Add(new HotKeyItem(HotKeyItem.HotKey.F5, "Dial", "AT/0D"));
                    HotKeys.items.Add(new HotKeyItem(HotKeyItem.HotKey.NONE, "Stop", "!record action=stop"));
                    // Only the Hotkeys group is written; clearing the list before loading proves
                    // the items come back from storage.
                    UiHost.Call(Form, "WriteSettingsToStorage", storage, (uint)SaveMask.Hotkeys);
                    HotKeys.items.Clear();
                    UiHost.Call(Form, "LoadSettingsFromStorage", storage);
                });

                // ToString prefixes the key name and a colon only when a key is bound, e.g. "F5:
                // Dial" against plain "Stop".
                Assert.Equal(new[] { "F5: Dial|AT/0D", "Stop|!record action=stop" },
                    HotKeys.items.Select(i => i.ToString() + "|" + i.data).ToArray());
                ToolStrip bar = UiHost.Get<ToolStrip>(Form, "HotKeyToolStrip");
                Assert.Equal(new[] { "F5: Dial", "Stop" }, UiHost.Ui(() => bar.Items.Cast<ToolStripItem>().Select(t => t.Text).ToArray()));

                using (TcpClient peer = Open(listener, false))
                {
                    // The key is consumed, so the command box does not preview it a second time.
                    KeyEventArgs f5 = new KeyEventArgs(Keys.F5);
                    // The key handler is called directly with F5, so its bound data "AT/0D" must
                    // arrive as "AT\r".
                    UiHost.Ui(() => { UiHost.Call(Form, "MainForm_KeyDown", Form, f5); });
                    Assert.Equal("AT\r", Read(peer, 3));
                    Assert.True(f5.Handled);
                }

                // Storage without a hotkey count, such as a partial settings file, keeps them.
                UiHost.Ui(() => { UiHost.Call(Form, "LoadSettingsFromStorage", new MemoryStorage()); });
                Assert.Equal(2, HotKeys.items.Count);
                Assert.Equal(2, UiHost.Ui(() => bar.Items.Count));
            }
            finally { Cleanup(listener); }
        }

        [Fact]
        public void EditHotkeysDialogAddsChangesAndDeletes()
        {
            // The handler acts only on ManageHotKeysForm, returning false for any other form, and
            // drives it through its controls fetched by field name.
            UiHost.OnDialog = f =>
            {
                ManageHotKeysForm dlg = f as ManageHotKeysForm;
                if (dlg == null) return false;
                ListBox list = UiHost.Get<ListBox>(dlg, "hotKeyList");
                ComboBox key = UiHost.Get<ComboBox>(dlg, "keyCombo");
                TextBox name = UiHost.Get<TextBox>(dlg, "nameText");
                TextBox data = UiHost.Get<TextBox>(dlg, "dataText");
                Button add = UiHost.Get<Button>(dlg, "addButton");

                key.SelectedItem = HotKeyItem.HotKey.F2;
                name.Text = "Hello";
                data.Text = "hi/0D";
                add.PerformClick();
                key.SelectedItem = HotKeyItem.HotKey.NONE;
                name.Text = "Two";
                data.Text = "x";
                add.PerformClick();

                // Changing the first entry sets key F3 and name "Hi" but keeps its data "hi/0D";
                // deleting the second leaves one item.
                list.SelectedIndex = 0;
                key.SelectedItem = HotKeyItem.HotKey.F3;
                name.Text = "Hi";
                UiHost.Get<Button>(dlg, "changeButton").PerformClick();
                list.SelectedIndex = 1;
                UiHost.Get<Button>(dlg, "deleteButton").PerformClick();

                UiHost.Get<Button>(dlg, "closeButton").PerformClick();
                return true;
            };
            try
            {
                // After the dialog closes, both the form's list and its tool strip show only the
                // edited item.
                UiHost.Ui(() => { UiHost.Call(Form, "OnSettings_EditHotkeys", Form, EventArgs.Empty); });

                Assert.Equal(new[] { "F3: Hi|hi/0D" }, HotKeys.items.Select(i => i.ToString() + "|" + i.data).ToArray());
                ToolStrip bar = UiHost.Get<ToolStrip>(Form, "HotKeyToolStrip");
                Assert.Equal(new[] { "F3: Hi" }, UiHost.Ui(() => bar.Items.Cast<ToolStripItem>().Select(t => t.Text).ToArray()));
            }
            finally { Cleanup(null); }
        }
    }
}
