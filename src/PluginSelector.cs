using System;
using System.Windows.Forms;
using ClearTerminal.Plugin;

namespace ClearTerminal
{
    /// <summary>
    /// Lists the loaded plugins. OK returns the selected one in plugin; with EnableOkButton set to
    /// false the dialog only shows the list.
    /// </summary>
    partial class PluginSelector : Form
    {
        /// <summary>
        /// The chosen plugin, set when the dialog closes with OK.
        /// </summary>
        public IPlugin plugin;

        private bool enableOkButton = true;

        public PluginSelector()
        {
            InitializeComponent();

            foreach (PluginListEntry entry in PluginManager.PluginList)
            {
                ListViewItem item = new ListViewItem(entry.plugin.GetType().FullName);
                item.SubItems.Add(entry.plugin.Version);
                item.Tag = entry.plugin;
                pluginListView.Items.Add(item);
            }

            if (pluginListView.Items.Count > 0)
                pluginListView.Items[0].Selected = true;

            UpdateOkButton();
        }

        /// <summary>
        /// False turns the dialog into a view: the OK button is hidden and only Close remains.
        /// </summary>
        public bool EnableOkButton
        {
            get { return enableOkButton; }
            set
            {
                enableOkButton = value;
                okButton.Visible = value;
                AcceptButton = value ? okButton : null;
            }
        }

        private void UpdateOkButton()
        {
            okButton.Enabled = (pluginListView.SelectedItems.Count > 0);
        }

        private void pluginListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOkButton();
        }

        private void pluginListView_DoubleClick(object sender, EventArgs e)
        {
            if (enableOkButton && okButton.Enabled) okButton.PerformClick();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            plugin = (IPlugin)pluginListView.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
