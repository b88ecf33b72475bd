/*
 * Fills the About dialog with the version and build details read from BuildInfo, once the designer
 * code has created its controls.
 */
using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Shows the program name, its version and the details of the build.
    /// </summary>
    partial class AboutBox : Form
    {
        public AboutBox()
        {
            // Must run first: it creates versionLabel and buildInfoBox, which are null until then.
            InitializeComponent();

            versionLabel.Text = "Version " + BuildInfo.tag_name;

            // Each array element becomes one line of the read-only box.
            buildInfoBox.Lines = new string[]
            {
                "Build date: " + BuildInfo.build_date + " " + BuildInfo.build_time,
                "Built by: " + BuildInfo.user_name + " on " + BuildInfo.machine_name,
                "Build OS: " + BuildInfo.OS_version,
                "Commit: " + BuildInfo.commit_SHA1,
                "Commit date: " + BuildInfo.commit_date,
                "Configuration: " + BuildInfo.configuration + " (" + BuildInfo.platform + ")"
            };
        }
    }
}
