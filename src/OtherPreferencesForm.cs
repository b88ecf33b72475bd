using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Edits the "other" settings that no menu sets: history size, buffer lines, minimum rows and
    /// columns, line wrap, confirm on close, closing the transfer dialog on success and CR to
    /// CR/LF. Nothing changes unless OK is pressed; OK applies the values itself.
    /// </summary>
    partial class OtherPreferencesForm : Form
    {
        /// <summary>
        /// The terminal takes any buffer size and caps it, but every line costs a slot in its
        /// ring, so the dialog offers up to this many unless more are already in use.
        /// </summary>
        private const int MAX_OFFERED_BUFFER_LINES = 10000000;

        private TerminalControl term;
        private MainForm mainForm;

        public OtherPreferencesForm(TerminalControl term, MainForm mainForm)
        {
            this.term = term;
            this.mainForm = mainForm;

            InitializeComponent();

            BufferLinesUpDown.Maximum = Math.Max(MAX_OFFERED_BUFFER_LINES, term.MaxBufferLines);

            HistorySizeUpDown.Value = Math.Min(Math.Max(mainForm.maxCommandHistoryCount, 0), (int)HistorySizeUpDown.Maximum);
            BufferLinesUpDown.Value = term.MaxBufferLines;
            MinRowsUpDown.Value = Math.Min(term.MinDimensions.Height, (int)MinRowsUpDown.Maximum);
            MinColsUpDown.Value = Math.Min(term.MinDimensions.Width, (int)MinColsUpDown.Maximum);
            LineWrapCheck.Checked = term.LineWrap;
            ConfirmOnCloseCheck.Checked = MainForm.ConfirmOnConnectionClosed;
            CloseTransferDialogCheck.Checked = MainForm.CloseTransferDialogOnSuccess;
            ConvertCrCheck.Checked = MainForm.ConvertCrToCrLf;
        }

        /// <summary>
        /// The minimum size is set before the buffer size, because the terminal raises the buffer
        /// to at least the minimum rows.
        /// </summary>
        private void On_OK(object sender, EventArgs e)
        {
            mainForm.maxCommandHistoryCount = (int)HistorySizeUpDown.Value;
            term.MinDimensions = new Size((int)MinColsUpDown.Value, (int)MinRowsUpDown.Value);
            term.MaxBufferLines = (int)BufferLinesUpDown.Value;
            term.LineWrap = LineWrapCheck.Checked;
            MainForm.ConfirmOnConnectionClosed = ConfirmOnCloseCheck.Checked;
            MainForm.CloseTransferDialogOnSuccess = CloseTransferDialogCheck.Checked;
            MainForm.ConvertCrToCrLf = ConvertCrCheck.Checked;
        }
    }
}
