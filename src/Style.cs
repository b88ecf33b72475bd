using System;
using System.Drawing;

namespace ClearTerminal
{
    /// <summary>
    /// A foreground and background colour pair for terminal cells. The background brush is kept
    /// in step with BackColor, so painting code can fill with it directly.
    /// </summary>
    public class Style : IDisposable
    {
        private Color foreColor;
        private Color backColor;
        private SolidBrush backBrush;

        public Style(Color foreColor, Color backColor)
        {
            this.foreColor = foreColor;
            this.backColor = backColor;
            backBrush = new SolidBrush(backColor);
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                backBrush.Color = value;
            }
        }

        public Brush BackBrush
        {
            get { return backBrush; }
        }

        public void Dispose()
        {
            backBrush.Dispose();
        }
    }
}
