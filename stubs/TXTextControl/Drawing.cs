// Stand-in for the TXTextControl engine: what is drawn over the text after the RichTextBox paints. While
// switched on: a box around each table cell (Tables.GridLines), a mark at each bookmark
// (DocumentTargetMarkers), a mark at each paragraph end and tab (ControlChars), a shade over each field
// shown activated (ApplicationField.ShowActivated) and a line around each text frame (TextFrameMarkerLines).
// Unlike a real engine, the text does not make room for objects: each image's picture, chart and text frame
// (a box of its size) is drawn over the text at its marker character, in z-order, and a right click there is
// the object's.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TXTextControl.DataVisualization;

namespace TXTextControl
{
    public partial class TextControl
    {
        private bool _targetMarkers, _frameLines = true, _controlChars;

        internal void SetShown(ref bool setting, bool value)
        {
            setting = value;
            Invalidate();
        }

        // Where an object is drawn: at its marker, in its size.
        private Rectangle FrameBounds(FrameBase f) => new Rectangle(GetPositionFromCharIndex(f.Pos), new Size(f.Size.Width / Twips, f.Size.Height / Twips));

        // The topmost object drawn at a point of the control, or null.
        internal FrameBase FrameAt(Point p) => Of<FrameBase>().OrderBy(f => f.ZIndex).LastOrDefault(f => FrameBounds(f).Contains(p));

        private void DrawMarksAndObjects()
        {
            int first = GetCharIndexFromPosition(Point.Empty), last = GetCharIndexFromPosition(new Point(ClientSize.Width, ClientSize.Height));
            using (Graphics g = CreateGraphics())
            using (Pen dotted = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
            using (Brush back = new SolidBrush(BackColor), shade = new SolidBrush(Color.FromArgb(64, Color.Gray)))
            {
                if (Tables.GridLines)
                    foreach (Table t in Of<Table>())
                        for (int s = t.Pos, e = s; s <= t.Pos + t.Len; s = ++e)
                        {
                            while (e < t.Pos + t.Len && _text[e] != '\t' && _text[e] != '\n')
                                e++;
                            Point a = GetPositionFromCharIndex(s);
                            int right = e < t.Pos + t.Len && _text[e] == '\t' ? GetPositionFromCharIndex(e + 1).X : GetPositionFromCharIndex(e).X + 8;
                            g.DrawRectangle(Pens.Silver, a.X - 2, a.Y, right - a.X, Font.Height);
                        }
                if (_targetMarkers)
                    foreach (DocumentTarget t in Of<DocumentTarget>())
                    {
                        Point p = GetPositionFromCharIndex(t.Pos);
                        g.DrawLines(Pens.Gray, new[] { new Point(p.X + 3, p.Y), p, new Point(p.X, p.Y + Font.Height), new Point(p.X + 3, p.Y + Font.Height) });
                    }
                for (int i = first; _controlChars && i <= last && i < _text.Length; i++)
                    if (_text[i] == '\n' || _text[i] == '\t')
                        g.DrawString(_text[i] == '\n' ? "\u00B6" : "\u2192", Font, Brushes.Gray, GetPositionFromCharIndex(i));
                foreach (ApplicationField f in Of<ApplicationField>().Where(f => f.ShowActivated))
                {
                    Point a = GetPositionFromCharIndex(f.Pos), b = GetPositionFromCharIndex(f.Pos + f.Len);
                    g.FillRectangle(shade, a.X, a.Y, (b.Y == a.Y ? b.X : ClientSize.Width) - a.X, Font.Height);
                }
                foreach (FrameBase f in Of<FrameBase>().OrderBy(f => f.ZIndex))
                {
                    Rectangle r = FrameBounds(f);
                    if (f is Image)
                        g.DrawImage(((Image)f).Picture, r);
                    else if (f is ChartFrame)
                        using (Bitmap b = new Bitmap(r.Width, r.Height))
                        {
                            Control chart = (Control)((ChartFrame)f).Chart;
                            chart.Size = r.Size;
                            chart.DrawToBitmap(b, new Rectangle(Point.Empty, r.Size));
                            g.DrawImage(b, r.Location);
                        }
                    else
                    {
                        g.FillRectangle(back, r);
                        if (_frameLines)
                            g.DrawRectangle(dotted, r);
                    }
                }
            }
        }
    }
}
