// Stand-in for the TXTextControl engine: what is drawn over the text after the RichTextBox paints. While
// switched on: a box around each table cell (Tables.GridLines), a mark at each bookmark
// (DocumentTargetMarkers), a mark at each paragraph end and tab (ControlChars), a shade over each field
// shown activated (ApplicationField.ShowActivated) and a line around each text frame (TextFrameMarkerLines).
// Each image's picture, chart and text frame is drawn at its marker character, in its size and in z-order,
// and a right click there is the object's. The text makes room for it as a RichTextBox can: the marker's
// font is big enough for its glyph to be as tall and as wide as the object at least, so its line is as tall
// and the text beside it starts after it. Unlike a real engine's, the line of an object wider than about
// 4/5 of its height is taller than the object; a text frame's box is the glyph's place (its line,
// TextFrameMarkerLines, goes around the frame's size).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TXTextControl.DataVisualization;

namespace TXTextControl
{
    public partial class TextControl
    {
        private bool _targetMarkers, _frameLines = true, _controlChars, _topPending;

        // The part of the control that Mono paints (it starts each paint with the background there; the paint's
        // clip region, of which its ClipRectangle is only the bounding box): a field's half-transparent shade is drawn
        // there only, so that it lies once over the text.
        private Region _painted = new Region();

        // Once a line has mixed font sizes, Mono's RichTextBox measures each character from the line's start in
        // its own run's font (fonts listed in Line.kerning_fonts), which puts the text after a tall marker far
        // off and a second marker over the first: here it always measures character by character. A line that
        // Mono makes empty (the last one, after a line break at the end) has room for no character, and deleting
        // a selection that ends there reads the width after its first one when the line is right-aligned: each
        // line gets room for one character at least (Line.DEFAULT_TEXT_LEN).
        static TextControl()
        {
            Type line = typeof(RichTextBox).Assembly.GetType("System.Windows.Forms.Line");
            line?.GetField("kerning_fonts", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, new NoKerning());
            line?.GetField("DEFAULT_TEXT_LEN", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, 1);
        }

        private class NoKerning : Hashtable
        {
            public override bool ContainsKey(object key) => false;

            public override void Add(object key, object value)
            {
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            _painted.Dispose();
            _painted = e.Graphics.Clip;
            base.OnPaintBackground(e);
        }

        internal void SetShown(ref bool setting, bool value)
        {
            setting = value;
            Invalidate();
        }

        // Where an object is drawn: at its marker, in its size.
        private Rectangle FrameBounds(FrameBase f) => new Rectangle(GetPositionFromCharIndex(f.Pos), new Size(f.Size.Width / Twips, f.Size.Height / Twips));

        // Gives an object's marker its font (MarkerFont), keeping the font it had for the text put in after it
        // (FrameBefore); right after another object's marker, whose font Mono gave it, that is the other one's.
        internal void SizeMarker(FrameBase f)
        {
            if (!_anchors.Contains(f))
                return;
            Batch(() =>
            {
                Select(f.Pos, 1);
                f.TextFont = f.TextFont ?? FrameBefore(f.Pos)?.TextFont ?? SelectionFontOrDefault;
                SelectionFont = MarkerFont(f);
            });
        }

        // The font of an object's marker: as tall as the object (Mono's RichTextBox makes a line as tall as its
        // biggest font), or bigger where the glyph, measured as Mono measures it, is narrower than the object.
        private Font MarkerFont(FrameBase f)
        {
            FontFamily family = Font.FontFamily;
            float points = f.Size.Height / 20f * family.GetEmHeight(FontStyle.Regular) / family.GetLineSpacing(FontStyle.Regular);
            using (Graphics g = CreateGraphics())
            using (Font font = new Font(family, points))
                points *= Math.Max(1, f.Size.Width / Twips / g.MeasureString(Marker.ToString(), font, 10000, StringFormat.GenericTypographic).Width);
            return new Font(family, (float)Math.Ceiling(points * 2) / 2);
        }

        // The object whose marker text put in at a position follows: the one just before it or, where there is none
        // and at a paragraph's end, the one before that character (there Mono puts new text in the run of the last
        // character but one).
        internal FrameBase FrameBefore(int pos)
        {
            List<FrameBase> frames = Of<FrameBase>();
            return frames.FirstOrDefault(f => f.Pos == pos - 1)
                ?? frames.FirstOrDefault(f => f.Pos == pos - 2 && (pos == _text.Length || _text[pos] == '\n'));
        }

        // The object whose marker is at a position (text put in there goes in front of it).
        private FrameBase FrameAfter(int pos) => Of<FrameBase>().FirstOrDefault(f => f.Pos == pos);

        private static readonly Font TinyFont = new Font(FontFamily.GenericSansSerif, 1);
        private const BindingFlags Inner = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        // Mono's layout of the text (its lines and their runs), and a property of one of its parts.
        private object TextLayout => typeof(TextBoxBase).GetField("document", Inner).GetValue(this);

        private static object Inside(object part, string property) => part.GetType().GetProperty(property, Inner).GetValue(part);

        // A line of Mono's layout (it counts them from 1).
        private object LayoutLine(int line)
        {
            object layout = TextLayout;
            return layout.GetType().GetMethod("GetLine", Inner).Invoke(layout, new object[] { line + 1 });
        }

        // Mono's own tidying of the runs of a position's line (Line.Streamline): it drops empty runs and joins runs of
        // one format, once the runs past the line's text are moved back (RunsBack).
        private void Streamline(int pos)
        {
            object line = LayoutLine(GetLineFromCharIndex(pos));
            RunsBack(line);
            line.GetType().GetMethod("Streamline", Inner).Invoke(line, new[] { Inside(TextLayout, "Lines") });
        }

        // A run that starts past its line's text (a removed marker's, which Mono leaves when an edit removes the text's
        // end) is moved back to the text's end: Mono fails drawing it, also when it paints inside the edit's own handling.
        private static void RunsBack(object line)
        {
            int end = ((string)Inside(line, "Text")).Length + 1;
            for (object tag = line.GetType().GetField("tags", Inner).GetValue(line); tag != null; tag = Inside(tag, "Next"))
                if ((int)Inside(tag, "Start") > end)
                    tag.GetType().GetProperty("Start", Inner).SetValue(tag, end);
        }

        // Mono keeps the bottom of the caret's line in view (it raises SelectionChanged, then scrolls), so the top
        // of a line taller than the view, where the text beside an object is, went out of view: after each caret
        // move such a line's top is scrolled to the view's top.
        private void ShowLineTop()
        {
            _topPending = false;
            object line = Inside(TextLayout, "CaretLine");
            ScrollBar bar = VScroll;
            if ((int)Inside(line, "Height") > ClientSize.Height && (int)Inside(line, "Y") < bar.Value)
                bar.Value = (int)Inside(line, "Y");
        }

        private ScrollBar VScroll => (ScrollBar)typeof(TextBoxBase).GetField("vscroll", Inner).GetValue(this);

        // Mono pages to the top of the line at the view's bottom (Page Down) or a view's height above its top (Page
        // Up), and on Page Up keeps the caret as far from the view's top as its line's bottom was. That fails where a
        // line taller than the view starts no lower than the view already is (down) or more than a view away (up),
        // where the caret's line is taller than the view (the caret goes out of view), with less than a view above (up:
        // the caret moves a line at most) and once the last line is in view (down: the view stops short of the end and
        // the caret stays). There the view moves on by its height instead (up to the top with less than a view above,
        // where the caret's line keeps its bottom's place in the view unless the view already shows the first line), and
        // the caret goes to the first line whose top is in view, once the last line is in view to the last line (from the
        // last line to the text's end); where none is, it stays (down) or goes to the line that fills the view (up). The
        // caret is the selection's moving end; with Shift the selection goes from where it began to the caret
        // (CaretPaged). False where Mono's own paging is left to work.
        private bool Page(bool down, bool select)
        {
            Func<int, int> top = n => GetPositionFromCharIndex(GetFirstCharIndexFromLine(n)).Y;
            int h = ClientSize.Height, line = GetLineFromCharIndex(GetCharIndexFromPosition(new Point(0, down ? h : 0)));
            while (!down && line > 0 && top(line) > -h)
                line--;
            ScrollBar bar = VScroll;
            object layout = TextLayout;
            int caret = GetFirstCharIndexFromLine((int)Inside(Inside(layout, "CaretLine"), "LineNo") - 1) + (int)Inside(layout, "CaretPosition");
            int caretLine = GetLineFromCharIndex(caret), tall = LineHeight(caretLine);
            Point place = GetPositionFromCharIndex(caret);
            bool end = down && line == GetLineFromCharIndex(TextLength), few = !down && top(0) > -h, atTop = top(0) > -LineHeight(0);
            if (!end && tall <= h && (down ? top(line) > 0 : (LineHeight(line) <= h || top(line) >= -h) && !few))
                return false;
            bar.Value = Math.Max(bar.Value + top(0), Math.Min(bar.Value + (down ? h : -h), bar.Maximum - h));
            line = GetLineFromCharIndex(end ? TextLength : GetCharIndexFromPosition(Point.Empty));
            if (!end && top(line) < 0 && GetFirstCharIndexFromLine(line + 1) >= 0 && top(line + 1) < h)
                line++;
            else if (!end && top(line) < 0 && down)
                return true;
            int y = few && tall <= h && !atTop ? place.Y + tall - 1 : top(line);
            object[] at = { end && caretLine == line ? TextLength : GetCharIndexFromPosition(new Point(place.X, Math.Max(0, y))), null, null, 0 };
            layout.GetType().GetMethod("CharIndexToLineTag", Inner).Invoke(layout, at);
            layout.GetType().GetMethod("PositionCaret", Inner, null, new[] { at[1].GetType(), typeof(int) }, null).Invoke(layout, new[] { at[1], at[3] });
            CaretPaged(select);
            return true;
        }

        // Mono's own paging moves the caret but not the selection, and raises no SelectionChanged: once it is done, the
        // selection is put at the caret, or with Shift goes from where it began to the caret, and the move reported.
        private void CaretPaged(bool select)
        {
            TextLayout.GetType().GetMethod("SetSelectionToCaret", Inner).Invoke(TextLayout, new object[] { !select });
            CaretMoved();
        }

        // Mono's RichTextBox draws each run of a line up to the line's next tab, also past the run's end
        // (LineTag.Draw), so with a tab after the text beside an object (in a table) that text was drawn again in
        // the marker's size (white on the selection's colour when selected): while the control paints, each
        // marker's run has a tiny font, drawn where the object is drawn afterwards. Returns what puts the fonts back.
        private Action HideMarkers()
        {
            Action back = null;
            object layout = TextLayout;
            MethodInfo tagAt = layout.GetType().GetMethod("CharIndexToLineTag", Inner);
            foreach (FrameBase f in Of<FrameBase>())
            {
                object[] at = { f.Pos, null, null, 0 };
                tagAt.Invoke(layout, at);
                object tag = at[2];
                while (tag != null && (int)Inside(tag, "Length") == 0)
                    tag = Inside(tag, "Next");
                if (tag == null)
                    continue;
                FieldInfo field = tag.GetType().GetField("font", Inner);
                object font = field.GetValue(tag);
                field.SetValue(tag, TinyFont);
                back = (Action)(() => field.SetValue(tag, font)) + back;
            }
            return back;
        }

        // The topmost object drawn at a point of the control, or null.
        internal FrameBase FrameAt(Point p) => Of<FrameBase>().OrderBy(f => f.ZIndex).LastOrDefault(f => FrameBounds(f).Contains(p));

        private void DrawMarksAndObjects()
        {
            int first = GetCharIndexFromPosition(Point.Empty), last = GetCharIndexFromPosition(new Point(ClientSize.Width, ClientSize.Height));
            using (Graphics g = CreateGraphics())
            using (Pen dotted = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
            using (Brush back = new SolidBrush(BackColor), shade = new SolidBrush(Color.FromArgb(64, Color.Gray)))
            {
                // Inside the border (an object's line can end below the view).
                g.SetClip(Rectangle.Inflate(ClientRectangle, -(int)BorderStyle, -(int)BorderStyle));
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
                    using (Region r = _painted.Clone())
                    {
                        r.Intersect(new Rectangle(a.X, a.Y, (b.Y == a.Y ? b.X : ClientSize.Width) - a.X, LineHeight(GetLineFromCharIndex(f.Pos))));
                        g.FillRegion(shade, r);
                    }
                }
                // Each object hides its marker's glyph first (a text frame's box is only that).
                foreach (FrameBase f in Of<FrameBase>().OrderBy(f => f.ZIndex))
                {
                    Rectangle r = FrameBounds(f);
                    Point next = GetPositionFromCharIndex(f.Pos + 1);
                    g.FillRectangle(back, r.X, r.Y, next.Y == r.Y ? next.X - r.X : r.Width, Math.Max(r.Height, LineHeight(GetLineFromCharIndex(f.Pos))));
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
                    else if (_frameLines)
                        g.DrawRectangle(dotted, r);
                }
            }
        }
    }
}
