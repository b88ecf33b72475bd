using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Tells the user that a newer version exists and asks when to be reminded again. The caller
    /// reads Reminder after the dialog closes and stores the next reminder date.
    /// </summary>
    partial class NewVersionAvailableForm : Form
    {
        public enum ReminderEnum
        {
            NextTime,
            Tomorrow,
            OneWeek,
            NotAgain
        }

        public NewVersionAvailableForm(string currentVersion, string newVersion)
        {
            InitializeComponent();

            currentVersionLabel.Text = "Your version: " + currentVersion;
            newVersionLabel.Text = "New version: " + newVersion;
            webPageLabel.Text = "Download it from " + Program.GARBEREX_Webpage;
        }

        /// <summary>
        /// The reminder choice; setting it checks the matching option.
        /// </summary>
        public ReminderEnum Reminder
        {
            get
            {
                if (tomorrowRadio.Checked) return ReminderEnum.Tomorrow;
                if (oneWeekRadio.Checked) return ReminderEnum.OneWeek;
                if (notAgainRadio.Checked) return ReminderEnum.NotAgain;
                return ReminderEnum.NextTime;
            }
            set
            {
                nextTimeRadio.Checked = (value == ReminderEnum.NextTime);
                tomorrowRadio.Checked = (value == ReminderEnum.Tomorrow);
                oneWeekRadio.Checked = (value == ReminderEnum.OneWeek);
                notAgainRadio.Checked = (value == ReminderEnum.NotAgain);
            }
        }
    }
}
