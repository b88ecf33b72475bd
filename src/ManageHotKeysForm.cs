/*
 * Keeps the hotkey list, the edit fields and the button states in step. Each edit handler changes
 * hotKeys.items and then calls FillList with the index to reselect. Selecting an entry copies its
 * key, name and data into the fields for the next Change.
 */
using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Adds, changes and deletes hotkeys. Edits go straight into the collection it was given;
    /// the caller rebuilds the toolbar when the dialog closes.
    /// </summary>
    public partial class ManageHotKeysForm : Form
    {
        private HotKeyCollection hotKeys;

        public ManageHotKeysForm(HotKeyCollection hotKeys)
        {
            InitializeComponent();

            this.hotKeys = hotKeys;
            foreach (HotKeyItem.HotKey k in Enum.GetValues(typeof(HotKeyItem.HotKey)))
            {
                keyCombo.Items.Add(k);
            }
            // Starting on the first enum value means OnAdd and OnChange always find an item in
            // keyCombo to cast.
            keyCombo.SelectedIndex = 0;

            // An empty collection gets -1, meaning no selection, because index 0 would be out of
            // range for an empty ListBox.
            FillList(hotKeys.items.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// The list shows each item's ToString, so it is refilled after every edit.
        /// </summary>
        private void FillList(int selectIndex)
        {
            hotKeyList.Items.Clear();
            foreach (HotKeyItem item in hotKeys.items)
            {
                hotKeyList.Items.Add(item);
            }
            hotKeyList.SelectedIndex = selectIndex;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // A name of only spaces counts as empty, which matches the Trim applied when the name
            // is saved.
            bool hasName = nameText.Text.Trim() != "";
            bool selected = hotKeyList.SelectedIndex >= 0;

            addButton.Enabled = hasName;
            changeButton.Enabled = hasName && selected;
            deleteButton.Enabled = selected;
        }

        private void OnListSelectionChanged(object sender, EventArgs e)
        {
            HotKeyItem item = hotKeyList.SelectedItem as HotKeyItem;
            if (item != null)
            {
                keyCombo.SelectedItem = item.key;
                nameText.Text = item.name;
                dataText.Text = item.data;
            }
            UpdateButtons();
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnAdd(object sender, EventArgs e)
        {
            hotKeys.items.Add(new HotKeyItem((HotKeyItem.HotKey)keyCombo.SelectedItem, nameText.Text.Trim(), dataText.Text));
            FillList(hotKeys.items.Count - 1);
        }

        private void OnChange(object sender, EventArgs e)
        {
            int index = hotKeyList.SelectedIndex;
            // The ListBox is refilled from items in the same order, so its index points at the
            // same HotKeyItem. Change is only enabled while something is selected.
            HotKeyItem item = hotKeys.items[index];

            item.key = (HotKeyItem.HotKey)keyCombo.SelectedItem;
            item.name = nameText.Text.Trim();
            item.data = dataText.Text;
            FillList(index);
        }

        private void OnDelete(object sender, EventArgs e)
        {
            int index = hotKeyList.SelectedIndex;

            hotKeys.items.RemoveAt(index);
            // Deleting index 2 of 3 items leaves 2 and selects index 1. Deleting the only item
            // gives -1, which clears the selection.
            FillList(Math.Min(index, hotKeys.items.Count - 1));
        }
    }
}
