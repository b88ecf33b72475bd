/*
 * Exercises MainForm's shell features end to end: the update check against a local HTTP stub,
 * plugin loading, listing and unloading, and the buttons of the error dialog. Each test calls form
 * handlers by name through UiHost, answers modal windows through the UiHost.OnDialog hook, and
 * then checks the registry, the plugin list, the log and the dialog texts that UiHost.TakeDialogs
 * hands back. The update tests share the current user's ClearTerminal registry key, so they clear
 * its update values before and after they run. The plugin test unloads every plugin in its finally
 * block so later tests find an empty plugin list.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClearTerminal.Plugin;
using Microsoft.Win32;
using Xunit;
using Reminder = ClearTerminal.NewVersionAvailableForm.ReminderEnum;

namespace ClearTerminal.Tests
{
    /// <summary>
    /// Abstract IPlugin implementation that the plugin loader must skip; the loading test feeds
    /// this very test assembly to the plugin command and expects only DerivedPlugin to load.
    /// </summary>
    public abstract class PluginBase : IPlugin
    {
        public bool Initialize(PluginLibrary lib) { return true; }
        public void Uninitialize() { }
        public string Version { get { return "1.0"; } }
    }

    /// <summary>
    /// Concrete subclass that adds nothing, so it is the one class from this assembly that the
    /// loader should instantiate.
    /// </summary>
    public class DerivedPlugin : PluginBase { }

    public class ShellTests
    {
        /// <summary>
        /// Serves body as latest_version.txt on a loopback port, and 404 for any other path.
        /// </summary>
        sealed class VersionServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free loopback port, and the constructor reads the
            /// chosen port back to build Url.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly string Url;

            public VersionServer(string body)
            {
                listener.Start();
                // Url has no trailing slash; the second test appends one and still expects a
                // request line this server recognises.
                Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                // Background thread that serves one connection at a time until Dispose stops the
                // listener; IsBackground keeps it from holding the test process open.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            using (TcpClient client = listener.AcceptTcpClient())
                            using (NetworkStream stream = client.GetStream())
                            {
                                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                                // Only the request line decides the answer, and the trailing space
                                // in the prefix keeps a longer path from matching.
                                bool known = reader.ReadLine().StartsWith("GET /latest_version.txt ");
                                // Drains the header lines up to the blank line that ends them, so
                                // the response is written only after the whole request has been
                                // read.
                                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                                byte[] bytes = Encoding.ASCII.GetBytes(known
                                    ? "HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n" + body
                                    : "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n\r\n");
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                    catch (Exception) { /* the listener was stopped */ }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                // Stopping the listener makes the pending AcceptTcpClient throw, and the thread's
                // catch turns that into a quiet exit.
                listener.Stop();
            }
        }

        /// <summary>
        /// Creates the key if it is absent and deletes the four update values; the false argument
        /// makes a missing value no error, so this can run before and after a test whatever state
        /// it left.
        /// </summary>
        static void RemoveUpdateKeys()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ClearConnex\ClearTerminal"))
            {
                foreach (string name in new[] { "ClearTerminalURL", "LatestVersion", "LastRemindedVersion", "LastRemindedDate" })
                    key.DeleteValue(name, false);
            }
        }

        /// <summary>
        /// Runs the On_Help_CheckForUpdates handler with a null sender, as if its menu item had
        /// been clicked.
        /// </summary>
        static void CheckForUpdates()
        {
            UiHost.Ui(() => UiHost.Call(UiHost.Form, "On_Help_CheckForUpdates", null, EventArgs.Empty));
        }

        /// <summary>
        /// Counts log entries from module whose message contains text; the logger stays locked
        /// while the entries are enumerated and is unlocked in finally even when the query throws.
        /// </summary>
        static int Logged(string module, string text)
        {
            Logger.Lock();
            try
            {
                return Logger.LogEntries(Logger.LogIteratorType.NewestFirst).Cast<LogEntry>()
                    .Count(e => e.moduleName == module && e.message != null && e.message.Contains(text));
            }
            finally
            {
                Logger.Unlock();
            }
        }

        /// <summary>
        /// For each ReminderEnum value, answers the new-version dialog with that choice and OK,
        /// then checks that LatestVersion and LastRemindedVersion hold the served version and that
        /// LastRemindedDate is now plus 1 day for Tomorrow, 7 for OneWeek, 0 otherwise, or
        /// DateTime.MaxValue for NotAgain.
        /// </summary>
        [Fact]
        public void CheckForUpdatesShowsANewerVersionAndStoresEachReminderChoice()
        {
            RegistryIO reg = UiHost.Ui(() => Program.GARBEREXReg);
            // Discards dialog texts left by earlier tests, so the Assert.Empty below sees only
            // this test's dialogs.
            UiHost.TakeDialogs();
            using (VersionServer server = new VersionServer("2.0.0.16\n"))
            {
                try
                {
                    RemoveUpdateKeys();
                    reg.SetKeyValue("ClearTerminalURL", server.Url);

                    foreach (Reminder choice in Enum.GetValues(typeof(Reminder)))
                    {
                        string shown = null;
                        // Handles only the version dialog: it records the dialog's text, sets the
                        // reminder and clicks OK; any other form gets false and is not answered
                        // here.
                        UiHost.OnDialog = f =>
                        {
                            if (!(f is NewVersionAvailableForm)) return false;
                            shown = UiHost.Describe(f);
                            ((NewVersionAvailableForm)f).Reminder = choice;
                            UiHost.Get<Button>(f, "okButton").PerformClick();
                            return true;
                        };
                        // before and after bracket the call so the stored date can be checked
                        // against a window; OneWeek, for example, must fall between before + 7
                        // days and after + 7 days.
                        DateTime before = DateTime.Now;
                        CheckForUpdates();
                        DateTime after = DateTime.Now;

                        Assert.Empty(UiHost.TakeDialogs());
                        Assert.Contains("2.0.0.15", shown);
                        Assert.Contains("2.0.0.16", shown);
                        Assert.Equal("2.0.0.16", reg.ReadString("LatestVersion"));
                        Assert.Equal("2.0.0.16", reg.ReadString("LastRemindedVersion"));
                        // The date is stored as the text of a DateTime.ToBinary value, so it is
                        // parsed as a long and turned back with FromBinary.
                        DateTime remind = DateTime.FromBinary(long.Parse(reg.ReadString("LastRemindedDate")));
                        int days = choice == Reminder.Tomorrow ? 1 : choice == Reminder.OneWeek ? 7 : 0;
                        if (choice == Reminder.NotAgain)
                            Assert.Equal(DateTime.MaxValue, remind);
                        else
                            Assert.InRange(remind, before.AddDays(days), after.AddDays(days));
                    }
                }
                finally
                {
                    // Clears the hook and the update values even when an assert failed, so later
                    // tests see neither.
                    UiHost.OnDialog = null;
                    RemoveUpdateKeys();
                }
            }
        }

        [Fact]
        public void CheckForUpdatesReportsNoUpdatesWhenCurrentOrUnreachable()
        {
            RegistryIO reg = UiHost.Ui(() => Program.GARBEREXReg);
            UiHost.TakeDialogs();
            try
            {
                RemoveUpdateKeys();
                using (VersionServer server = new VersionServer("2.0.0.15"))
                {
                    reg.SetKeyValue("ClearTerminalURL", server.Url + "/");
                    CheckForUpdates();
                }
                // The server is disposed by now, so the value must have been stored during the
                // CheckForUpdates call.
                Assert.Equal("2.0.0.15", reg.ReadString("LatestVersion"));
                Assert.Contains(UiHost.TakeDialogs(), d => d.Contains("There are no new updates available."));

                // A port nobody listens on: the refused request ends the wait at once (well within
                // MainForm's 2 s limit), logs the failure and stores nothing.
                RemoveUpdateKeys();
                // Binding port 0 and stopping at once yields a port number that nothing listens
                // on.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                string url = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                reg.SetKeyValue("ClearTerminalURL", url);

                DateTime start = DateTime.Now;
                CheckForUpdates();
                // The 1.8 s bound lies below the 2 s limit, so a check that waited the limit out
                // instead of failing fast would fail here.
                Assert.InRange(DateTime.Now - start, TimeSpan.Zero, TimeSpan.FromSeconds(1.8));
                Assert.Null(reg.ReadString("LatestVersion"));
                Assert.Contains(UiHost.TakeDialogs(), d => d.Contains("There are no new updates available."));
                // The log entry may arrive after the call returns, so it is polled with WaitFor;
                // the logged text is the stored URL with /latest_version.txt appended.
                Assert.True(UiHost.WaitFor(() => Logged("ClearTerminal", url + "/latest_version.txt") > 0));
            }
            finally
            {
                RemoveUpdateKeys();
            }
        }

        /// <summary>The example's build output, found above the (possibly shadow-copied) test assembly.</summary>
        static string ExamplePluginPath()
        {
            // Relative location of the example's build output, tried under each ancestor
            // directory.
            string dll = Path.Combine("examples", "ExamplePlugin", "bin", "Debug", "net48", "ExamplePlugin.dll");
            // CodeBase is used rather than Location so a shadow-copied assembly still starts the
            // walk from its own build folder; the loop climbs until GetDirectoryName returns null
            // past the root.
            for (string dir = new Uri(typeof(ShellTests).Assembly.CodeBase).LocalPath; dir != null; dir = Path.GetDirectoryName(dir))
            {
                if (File.Exists(Path.Combine(dir, dll))) return Path.Combine(dir, dll);
            }
            throw new Exception("Build the example first: dotnet build examples/ExamplePlugin");
        }

        /// <summary>
        /// Loads the example plugin through the plugin command, feeds it a data block, lists it in
        /// the view dialog, unloads it, and then loads this test assembly to check that abstract
        /// IPlugin types are skipped.
        /// </summary>
        [Fact]
        public void ExamplePluginLoadsReceivesDataIsListedAndUnloads()
        {
            string path = ExamplePluginPath();
            const string module = "ClearTerminal.Examples.ExamplePlugin";
            MainForm form = UiHost.Form;
            UiHost.TakeDialogs();
            try
            {
                UiHost.Ui(() => UiHost.Call(form, "ExecutePluginCommand", new ParameterList("file=" + path)));
                Assert.Empty(UiHost.TakeDialogs());
                // Single() also requires the list to have been empty before the load, which
                // depends on earlier tests having unloaded their plugins.
                Assert.Equal(module, PluginManager.PluginList.Single().plugin.GetType().FullName);
                // The plugin's load message is read back from the terminal by selecting all of its
                // text.
                Assert.Contains("Example plugin loaded.", UiHost.Ui(() => { form.Terminal.SelectAll(); return form.Terminal.GetSelectedText(); }));

                byte[] block = Encoding.ASCII.GetBytes("plugin sees this\r\n");
                UiHost.Ui(() => UiHost.Call(form, "OnDataReceived", block, block.Length));
                // 18 is the 16 characters of "plugin sees this" plus the CR and LF.
                Assert.Equal(1, Logged(module, "Received 18 bytes: plugin sees this"));

                // The view lists the plugin without OK; Unload picks it and unloads it.
                string view = null;
                // Runs for both the view, which has no OK button, and the unload picker, which
                // enables OK; each time row 0 must show the plugin's full type name and version
                // 1.0, and only the view's text is kept.
                UiHost.OnDialog = f =>
                {
                    PluginSelector sel = f as PluginSelector;
                    if (sel == null) return false;
                    ListView list = UiHost.Get<ListView>(f, "pluginListView");
                    Assert.Equal(module + "|1.0", list.Items[0].Text + "|" + list.Items[0].SubItems[1].Text);
                    if (!sel.EnableOkButton) view = UiHost.Describe(sel);
                    UiHost.Get<Button>(sel, sel.EnableOkButton ? "okButton" : "closeButton").PerformClick();
                    return true;
                };
                UiHost.Ui(() => UiHost.Call(form, "On_Plugin_View", null, EventArgs.Empty));
                Assert.NotNull(view);
                Assert.DoesNotContain("|OK", view);
                Assert.Single(PluginManager.PluginList);

                // Unload shows the same selector with OK enabled, and the hook clicks OK, which
                // picks the one listed plugin.
                UiHost.Ui(() => UiHost.Call(form, "On_Plugin_Unload", null, EventArgs.Empty));
                Assert.Empty(UiHost.TakeDialogs());
                Assert.Empty(PluginManager.PluginList);
                Assert.Equal(1, Logged(module, "Example plugin unloaded."));

                // An abstract base that implements IPlugin is skipped; the class built on it loads.
                UiHost.Ui(() => UiHost.Call(form, "ExecutePluginCommand", new ParameterList("file=" + typeof(ShellTests).Assembly.Location)));
                Assert.Empty(UiHost.TakeDialogs());
                Assert.IsType<DerivedPlugin>(PluginManager.PluginList.Single().plugin);
            }
            finally
            {
                UiHost.OnDialog = null;
                // Unloads whatever is still loaded, DerivedPlugin included, so later tests start
                // with an empty plugin list.
                PluginManager.UnloadAllPlugins();
            }
        }

        /// <summary>The visible buttons of an ErrorForm and their captions.</summary>
        static string Buttons(Form f)
        {
            // Builds name=caption pairs for the visible buttons only, in the fixed order ignore,
            // exit, close; a failed plugin load gives "ignoreButton=Ok".
            return string.Join(",", new[] { "ignoreButton", "exitButton", "closeButton" }
                .Select(name => UiHost.Get<Button>(f, name)).Where(b => b.Visible).Select(b => b.Name + "=" + b.Text));
        }

        /// <summary>
        /// Drives three callers of ErrorForm and checks which buttons each leaves visible: the UI
        /// exception handler, a fatal error built by hand, and a failed plugin load.
        /// </summary>
        [Fact]
        public void ErrorFormButtonsFollowTheCallers()
        {
            MainForm form = UiHost.Form;
            UiHost.TakeDialogs();
            string buttons = null, texts = null;
            // Records the visible buttons and the form's text, then dismisses the form with
            // Ignore, else Close, else by closing it directly.
            UiHost.OnDialog = f =>
            {
                if (!(f is ErrorForm)) return false;
                buttons = Buttons(f);
                texts = UiHost.Describe(f);
                // Never Exit: that ends the test process.
                if (buttons.Contains("ignoreButton")) UiHost.Get<Button>(f, "ignoreButton").PerformClick();
                else if (buttons.Contains("closeButton")) UiHost.Get<Button>(f, "closeButton").PerformClick();
                else f.Close();
                return true;
            };
            try
            {
                // The UI-thread exception handler, as Application.ThreadException calls it.
                UiHost.Ui(() => UiHost.Call(typeof(Program), "UIThreadException", null,
                    new ThreadExceptionEventArgs(new InvalidOperationException("ui failure"))));
                Assert.Equal("ignoreButton=Continue (risky),exitButton=Exit ClearTerminal", buttons);
                Assert.Contains("ui failure", texts);

                // The fatal path: no ignore, no exit, only a Close; the failing thread is shown.
                buttons = null;
                UiHost.Ui(() =>
                {
                    using (ErrorForm err = new ErrorForm("Fatal Error! ClearTerminal will crash when you close this window.", new Exception("fatal failure")))
                    {
                        err.DisallowIgnore();
                        // The current thread is the one UiHost.Ui runs on, and the assert below
                        // expects its name, Test_UI_Thread, in the form's text.
                        err.myThread = Thread.CurrentThread;
                        err.stackTrace = "at Some.Failing.Frame()";
                        // ShowDialog goes through the same OnDialog hook, which records the
                        // buttons and clicks Close.
                        err.ShowDialog(null);
                    }
                });
                Assert.Equal("closeButton=Close", buttons);
                Assert.Contains("Some.Failing.Frame", texts);
                Assert.Contains("Test_UI_Thread", texts);

                // A plugin load failure, with the caller's "Ok" caption; the error is logged.
                string path = Path.Combine(UiHost.Scratch, "notaplugin.dll");
                // A text file with a .dll name is not an assembly, so loading it fails and brings
                // up the error form with the caller's caption.
                File.WriteAllText(path, "not an assembly");
                UiHost.Ui(() => UiHost.Call(form, "ExecutePluginCommand", new ParameterList("file=" + path)));
                Assert.Equal("ignoreButton=Ok", buttons);
                Assert.Contains("Failed to load the plugin.", texts);
                Assert.Empty(PluginManager.PluginList);
                Assert.True(Logged("ClearTerminal", "Failed to load the plugin.") > 0);
                // The error form was answered by the hook, so no dialog text is left to collect.
                Assert.Empty(UiHost.TakeDialogs());
            }
            finally
            {
                UiHost.OnDialog = null;
            }
        }
    }
}
