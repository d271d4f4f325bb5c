// Stand-in for the TXTextControl engine: the ruler bar and the status bar. Both are plain drawn controls:
// the ruler shows inch marks (no tab or indent handles); the status bar shows the page, line, column,
// section and zoom that the TextControl reports to it.
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>
    /// Marks are a fixed 12 pixels apart, with a number every 8 marks (96 pixels), whatever the
    /// TextControl's zoom, unlike the library's ruler bar, which scales with the view.
    /// </summary>
    public class RulerBar : Control
    {
        public RulerBar() => DoubleBuffered = true;

        public RulerBarAlignment Alignment { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool vertical = Alignment == RulerBarAlignment.Left;
            int length = vertical ? Height : Width, depth = vertical ? Width : Height;
            for (int i = 0, x = 0; x < length; i++, x = i * 12)
            {
                int tick = i % 8 == 0 ? depth / 2 : i % 4 == 0 ? depth / 3 : depth / 6;
                if (vertical)
                    e.Graphics.DrawLine(SystemPens.ControlDark, depth - tick, x, depth, x);
                else
                    e.Graphics.DrawLine(SystemPens.ControlDark, x, depth - tick, x, depth);
                if (i % 8 == 0 && i > 0)
                    e.Graphics.DrawString((i / 8).ToString(), Font, SystemBrushes.ControlText, vertical ? 1 : x + 1, vertical ? x + 1 : 1);
            }
        }
    }

    public class StatusBar : Control
    {
        private string _values = "";

        public StatusBar() => DoubleBuffered = true;

        public string PageText { get; set; } = "Page";

        public string LineText { get; set; } = "Line";

        public string ColumnText { get; set; } = "Column";

        public string SectionText { get; set; } = "Section";

        public bool ShowZoom { get; set; } = true;

        public StatusBarDisplayColors DisplayColors { get; } = new StatusBarDisplayColors();

        internal void Display(int page, int line, int column, int section, int zoom)
        {
            _values = PageText + " " + page + "    " + SectionText + " " + section + "    " + LineText + " " + line + "    "
                + ColumnText + " " + column + (ShowZoom ? "    " + zoom + "%" : "");
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(DisplayColors.FrameColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, _values, Font, new Rectangle(4, 0, Width - 8, Height), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}
