using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Shows the system log, oldest entry first, and adds new entries as they are logged. The
    /// window is modeless; MainForm keeps one instance and rebuilds it once it has been closed.
    /// </summary>
    public partial class SystemLogForm : Form
    {
        private delegate void AddEntryDelegate(string[] fields);

        public SystemLogForm()
        {
            InitializeComponent();
        }

        private static string[] CopyFields(LogEntry entry)
        {
            return new string[] { entry.GetStringTime(), entry.severity.ToString(), entry.moduleName, entry.message };
        }

        private void AddEntry(string[] fields)
        {
            LogListView.Items.Add(new ListViewItem(fields));
        }

        private void SystemLogForm_Load(object sender, EventArgs e)
        {
            // The existing entries are read and the event subscribed under the log's lock, so no
            // entry is missed or listed twice. The handle exists by now, so BeginInvoke works.
            LogListView.BeginUpdate();
            Logger.Lock();
            try
            {
                foreach (LogEntry entry in Logger.LogEntries(Logger.LogIteratorType.OldestFirst))
                {
                    AddEntry(CopyFields(entry));
                }
                Logger.NewLoggerItem_Event += new Logger.NewLoggerItemEventHandler(Logger_NewLoggerItem);
            }
            finally
            {
                Logger.Unlock();
            }
            LogListView.EndUpdate();
        }

        private void SystemLogForm_Shown(object sender, EventArgs e)
        {
            // Scrolling waits until the list has its final size on screen.
            ScrollToNewest();
        }

        /// <summary>
        /// Called on the logging thread with the log's lock held. Entries are reused objects, so
        /// the fields are copied now; the list is updated later on the UI thread, because waiting
        /// for it here could deadlock against a UI thread that is logging.
        /// </summary>
        private void Logger_NewLoggerItem(LogEntry entry)
        {
            string[] fields = CopyFields(entry);
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                BeginInvoke(new AddEntryDelegate(AddNewEntry), new object[] { fields });
            }
            catch (InvalidOperationException)
            {
                // The window was closed between the check and the call.
            }
        }

        private void AddNewEntry(string[] fields)
        {
            if (IsDisposed) return;
            AddEntry(fields);
            ScrollToNewest();
        }

        private void ScrollToNewest()
        {
            if (LogListView.Items.Count > 0)
                LogListView.EnsureVisible(LogListView.Items.Count - 1);
        }

        private void SystemLogForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.NewLoggerItem_Event -= new Logger.NewLoggerItemEventHandler(Logger_NewLoggerItem);
            Program.mainForm.UnregisterModelessForm(this);
        }
    }
}
