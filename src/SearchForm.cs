using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Asks for the text to find, whether case matters and which way to search. The same instance
    /// is shown again after a failed search, so the choices are kept between showings.
    /// </summary>
    public partial class SearchForm : Form
    {
        public SearchForm()
        {
            InitializeComponent();
            DirectionCombo.Items.Add("Forward");
            DirectionCombo.Items.Add("Backward");
            DirectionCombo.Items.Add("Forward from beginning");
            DirectionCombo.Items.Add("Backward from end");
            // The combo box index follows the order of SearchInfo.SearchDirection.
            DirectionCombo.SelectedIndex = (int)TerminalControl.SearchInfo.SearchDirection.Forward;
        }

        public string SearchStr
        {
            get { return SearchTextBox.Text; }
            set { SearchTextBox.Text = value; }
        }

        public TerminalControl.SearchInfo.SearchType SearchType
        {
            get
            {
                return MatchCaseCheck.Checked ? TerminalControl.SearchInfo.SearchType.CaseSensitive
                                              : TerminalControl.SearchInfo.SearchType.IgnoreCase;
            }
        }

        public TerminalControl.SearchInfo.SearchDirection SearchDirection
        {
            get { return (TerminalControl.SearchInfo.SearchDirection)DirectionCombo.SelectedIndex; }
        }

        /// <summary>
        /// Shown fires only on the first showing, so each showing is caught here to select the
        /// text for retyping.
        /// </summary>
        private void SearchForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            SearchTextBox.SelectAll();
            SearchTextBox.Focus();
        }
    }
}
