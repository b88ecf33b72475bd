using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Edits the terminal's font and colours. The caller sets the public fields before showing
    /// the dialog and reads them back when it returns OK. Only fixed-pitch fonts are offered,
    /// because the terminal ignores any other font.
    /// </summary>
    partial class TerminalStyleForm : Form
    {
        public Font terminalFont;
        public Color fgColor;
        public Color bgColor;
        public Color commandColor;
        public Color selectionFGColor;
        public Color selectionBGColor;

        public TerminalStyleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are set after construction, so the buttons show them only once the dialog
        /// loads.
        /// </summary>
        private void On_Load(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            ShowColor(FGColorButton, fgColor);
            ShowColor(BGColorButton, bgColor);
            ShowColor(CommandColorButton, commandColor);
            ShowColor(SelectionFGColorButton, selectionFGColor);
            ShowColor(SelectionBGColorButton, selectionBGColor);

            if (terminalFont != null)
                FontButton.Text = string.Format("{0}, {1}pt", terminalFont.Name, terminalFont.SizeInPoints);
        }

        /// <summary>
        /// The button is painted in the colour, with its text in black or white, whichever reads
        /// better.
        /// </summary>
        private static void ShowColor(Button button, Color color)
        {
            button.BackColor = color;
            button.ForeColor = (color.GetBrightness() > 0.5f) ? Color.Black : Color.White;
        }

        /// <summary>
        /// Lets the user pick a colour starting from current; returns current when cancelled.
        /// </summary>
        private Color PickColor(Color current)
        {
            using (ColorDialog colorDlg = new ColorDialog())
            {
                colorDlg.Color = current;
                colorDlg.FullOpen = true;

                if (colorDlg.ShowDialog(this) != DialogResult.OK) return current;

                return colorDlg.Color;
            }
        }

        private void On_FGColor_Click(object sender, EventArgs e)
        {
            fgColor = PickColor(fgColor);
            UpdateButtons();
        }

        private void On_BGColor_Click(object sender, EventArgs e)
        {
            bgColor = PickColor(bgColor);
            UpdateButtons();
        }

        private void On_CommandColor_Click(object sender, EventArgs e)
        {
            commandColor = PickColor(commandColor);
            UpdateButtons();
        }

        private void On_SelectionFGColor_Click(object sender, EventArgs e)
        {
            selectionFGColor = PickColor(selectionFGColor);
            UpdateButtons();
        }

        private void On_SelectionBGColor_Click(object sender, EventArgs e)
        {
            selectionBGColor = PickColor(selectionBGColor);
            UpdateButtons();
        }

        private void On_Font_Click(object sender, EventArgs e)
        {
            using (FontDialog fontDlg = new FontDialog())
            {
                fontDlg.FixedPitchOnly = true;
                fontDlg.ShowEffects = false;
                if (terminalFont != null) fontDlg.Font = terminalFont;

                if (fontDlg.ShowDialog(this) != DialogResult.OK) return;

                terminalFont = fontDlg.Font;
                UpdateButtons();
            }
        }
    }
}
