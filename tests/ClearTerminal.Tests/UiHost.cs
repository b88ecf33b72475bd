/*
 * Hosts the program's main window for the tests. The first read of Form starts a background STA
 * thread that writes and loads a settings file, runs MainForm, and waits until the form is shown
 * and the startup prompts have been recorded. A WinForms timer on that thread polls every 100 ms
 * for newly visible forms: each is offered once to OnDialog, and any the handler declines is
 * recorded in Dialogs and closed with Cancel. TakeDialogs drains those records. Ui, Call and Get
 * let test threads run code on the UI thread and reach non-public members by reflection, and
 * WaitFor polls a condition until a timeout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClearTerminal.Tests
{
    /// <summary>
    /// Starts the program's MainForm once, as Program.Main does, on its own UI thread, and closes
    /// or hands to OnDialog every other form that is shown. The registry lives under HOME, which
    /// the test command sets to a scratch folder.
    /// </summary>
    static class UiHost
    {
        /// <summary>
        /// A new folder for each run, named with a GUID, so separate runs never share files.
        /// </summary>
        public static readonly string Scratch = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ClearTerminalTests_" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>The settings file given as the start argument, as Program.Main takes args[0].</summary>
        public static readonly string StartupSettingsFile = Path.Combine(Scratch, "startup.cts");
        /// <summary>
        /// Called on the UI thread for each new form; returning true means the handler has taken
        /// the form, and false means the form is recorded and closed.
        /// </summary>
        public static Func<Form, bool> OnDialog;
        /// <summary>
        /// Filled from the UI thread's timer and drained from test threads, so every access goes
        /// through a lock on the list itself.
        /// </summary>
        public static readonly List<string> Dialogs = new List<string>();
        /// <summary>The dialogs the program showed while it started.</summary>
        public static List<string> StartupDialogs;
        /// <summary>The status line and command box state once the program had started.</summary>
        public static string StartupScreen;

        static MainForm form;
        /// <summary>
        /// Forms already handled, so a dialog that stays open is offered only once. It is touched
        /// only on the UI thread.
        /// </summary>
        static HashSet<Form> seen = new HashSet<Form>();

        static readonly object startLock = new object();

        /// <summary>
        /// Started on first use rather than in a static constructor, whose lock the UI thread
        /// would wait on.
        /// </summary>
        static void Start()
        {
            lock (startLock)
            {
                // Later callers return here. The lock makes concurrent first uses wait for a
                // single start.
                if (form != null) return;

                File.WriteAllText(StartupSettingsFile,
                    "<ClearTerminalSettings><Setting name=\"MaxCommandHistory\">25</Setting>" +
                    "<Setting name=\"CommandHistory_0\">startup command</Setting>" +
                    "<Setting name=\"CommandHistory_1\"></Setting></ClearTerminalSettings>");

                ManualResetEvent ready = new ManualResetEvent(false);
                Exception failure = null;
                Thread ui = new Thread(() =>
                {
                    try
                    {
                        // Unhandled exceptions on the UI thread are stored as dialog records, so a
                        // test that asserts TakeDialogs is empty also catches them.
                        Application.ThreadException += (s, e) => Record("EXCEPTION|" + e.Exception);
                        // Started before MainForm is built, so dialogs shown while it loads are
                        // handled once the message loop runs.
                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                        timer.Interval = 100;
                        timer.Tick += (s, e) => HandleDialogs();
                        timer.Start();

                        Program.GARBEREXReg = new RegistryIO("ClearConnex", "ClearTerminal");
                        form = new MainForm();
                        Program.mainForm = form;
                        form.LoadSettingsFromFile(StartupSettingsFile);
                        // ready is set only at Shown, after settings have loaded, so Start does
                        // not return a form that is still being built.
                        form.Shown += (s, e) => ready.Set();
                        Application.Run(form);
                    }
                    catch (Exception e)
                    {
                        // The waiting thread reads failure only after ready is set.
                        failure = e;
                        ready.Set();
                    }
                });
                // WinForms and the clipboard need an STA thread. Making it a background thread
                // lets the test process exit while the form is still open.
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Name = "Test_UI_Thread";
                ui.Start();
                ready.WaitOne(60000);
                if (failure != null) throw new Exception("MainForm failed to start", failure);
                // Lets OnFormLoaded's first-start prompts (the .cts association question and its
                // answer) pass before the tests begin.
                WaitFor(() => Dialogs.Count >= 2);
                StartupDialogs = TakeDialogs();
                // Ui reads Form, which calls Start again on the UI thread. The lock is re-entrant
                // and form is already set, so that call returns at once instead of deadlocking.
                StartupScreen = Ui(() => Get<Label>(form, "StatusLabel").Text + "|command box enabled: " + Get<ComboBox>(form, "CommandBox").Enabled);
            }
        }

        public static MainForm Form { get { Start(); return form; } }

        static void Record(string s)
        {
            lock (Dialogs) Dialogs.Add(s);
        }

        public static List<string> TakeDialogs()
        {
            lock (Dialogs)
            {
                List<string> copy = new List<string>(Dialogs);
                Dialogs.Clear();
                return copy;
            }
        }

        /// <summary>All texts of a form: its title, its controls, and a message box's message.</summary>
        public static string Describe(Form f)
        {
            // For example, a message box gives its type name and title, then msgbox_text when the
            // type has that field, then its visible non-empty control texts, all joined with "|".
            List<string> texts = new List<string> { f.GetType().Name, f.Text };
            FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (msg != null) texts.Add(Convert.ToString(msg.GetValue(f)));
            Collect(f, texts);
            return string.Join("|", texts);
        }

        static void Collect(Control c, List<string> texts)
        {
            foreach (Control child in c.Controls)
            {
                if (child.Visible && !string.IsNullOrEmpty(child.Text)) texts.Add(child.Text);
                Collect(child, texts);
            }
        }

        static void HandleDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Skips the main window, hidden forms and forms already offered.
                if (f == form || !f.Visible || seen.Contains(f)) continue;
                seen.Add(f);
                Func<Form, bool> handler = OnDialog;
                bool handled = false;
                try
                {
                    // OnDialog is read once into a local because tests replace it from other
                    // threads. A handler that throws counts as not handling the form.
                    handled = handler != null && handler(f);
                }
                catch (Exception e)
                {
                    Record("HANDLER FAILED|" + e);
                }
                if (!handled)
                {
                    Record(Describe(f));
                    // Setting the result to Cancel makes a caller waiting in ShowDialog get Cancel
                    // back.
                    f.DialogResult = DialogResult.Cancel;
                    f.Close();
                }
            }
        }

        public static void Ui(Action a)
        {
            Form.Invoke(a);
        }

        public static T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // A Type target selects static methods and leaves instance null.
            Type t = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            for (; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Overloads are matched by name and argument count only. When the argument
                    // types don't fit, Invoke throws ArgumentException and the search tries the
                    // next candidate, moving up through the base classes.
                    if (m.Name != method || m.GetParameters().Length != args.Length) continue;
                    try
                    {
                        return m.Invoke(instance, args);
                    }
                    catch (ArgumentException)
                    {
                        continue;
                    }
                    catch (TargetInvocationException e)
                    {
                        // Rethrows the called method's own exception with its stack trace, instead
                        // of the reflection wrapper.
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// Closes the main window's connection and forgets it, so the next test starts with none.
        /// </summary>
        public static void DropConnection()
        {
            Ui(() =>
            {
                if (form.Connection != null && form.Connection.Connected) form.Connection.Disconnect();
                // Clearing the private field makes Connection read null. UpdateScreen then redraws
                // the window with no connection.
                typeof(MainForm).GetField("connection", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, null);
                form.UpdateScreen();
            });
        }

        public static T Get<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                // Walking the base types is needed because a derived type's GetField does not
                // return private fields declared in a base class.
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public static bool WaitFor(Func<bool> cond, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                // Checks one last time after the deadline, so a condition met during the final
                // sleep still counts. With the default 5000 ms this polls about 100 times.
                if (DateTime.Now > end) return cond();
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
