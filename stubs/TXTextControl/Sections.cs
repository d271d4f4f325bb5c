// Stand-in for the TXTextControl engine: sections with headers and footers, pages, lines, paragraphs,
// characters and text parts. A section starts at a paragraph; its page size and margins are in 1/96 inch,
// while positions and bounds (Location, Bounds, TextBounds, ScrollLocation) are in twips. Pages come from
// the RichTextBox's line layout: a page ends at a page break ("\x0C"), before a section that begins at a
// new page, or when its lines fill the section's page height. A header or footer keeps its own text, which
// typing edits while it is active; the caret's section's header and footer are shown in strips above and
// below the control (added to its parent). A section's page frame is drawn only on printed and exported
// pages (see Printing.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TXTextControl
{
    public class PageMargins
    {
        public float Top { get; set; } = 96;

        public float Bottom { get; set; } = 96;

        public float Left { get; set; } = 96;

        public float Right { get; set; } = 96;

        public override string ToString() => Top + "; " + Bottom + "; " + Left + "; " + Right;
    }

    // The lines drawn around each page of a section, a quarter of the margins in from the page's edges.
    public class PageFrame
    {
        public bool Top { get; set; }

        public bool Bottom { get; set; }

        public bool Left { get; set; }

        public bool Right { get; set; }

        [Description("In 1/96 inch.")]
        public float LineWidth { get; set; } = 1;

        public Color Color { get; set; } = Color.Black;

        public override string ToString() => Top + "; " + Bottom + "; " + Left + "; " + Right;

        internal PageFrame Clone() => (PageFrame)MemberwiseClone();
    }

    public class SectionFormat
    {
        private int _columns = 1;

        public Size PageSize { get; set; } = new Size(816, 1056);

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PageMargins PageMargins { get; set; } = new PageMargins();

        public bool Landscape
        {
            get { return PageSize.Width > PageSize.Height; }
            set
            {
                if (value != Landscape)
                    PageSize = new Size(PageSize.Height, PageSize.Width);
            }
        }

        public int Columns { get => _columns; set => _columns = Math.Max(1, value); }

        public bool EqualColumnWidth { get; set; } = true;

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PageFrame PageFrame { get; set; } = new PageFrame();

        internal SectionFormat Clone()
        {
            SectionFormat copy = (SectionFormat)MemberwiseClone();
            copy.PageMargins = new PageMargins { Top = PageMargins.Top, Bottom = PageMargins.Bottom, Left = PageMargins.Left, Right = PageMargins.Right };
            copy.PageFrame = PageFrame.Clone();
            return copy;
        }
    }

    public class Section : TextAnchor
    {
        internal bool NewPage;
        internal readonly List<HeaderFooter> Parts = new List<HeaderFooter>();

        // 1-based character position of the section's first character.
        public int Start => Pos + 1;

        public SectionFormat Format { get; internal set; }

        public HeaderFooterCollection HeadersAndFooters => new HeaderFooterCollection(this);
    }

    public class HeaderFooter : IFormattedText
    {
        private readonly Section _section;
        private string _text = "";

        internal HeaderFooter(Section section, HeaderFooterType type)
        {
            _section = section;
            Type = type;
        }

        public HeaderFooterType Type { get; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                _section.Owner?.NotifyChanged();
            }
        }

        public Selection Selection => new PartSelection(_section.Owner, this);

        public void Activate() => _section.Owner?.RaiseHeaderFooterActivated(this);

        // The selection of a header or footer: text set on it is added at the end of the part's text.
        private class PartSelection : Selection
        {
            private readonly HeaderFooter _part;

            internal PartSelection(TextControl tc, HeaderFooter part) : base(tc)
            {
                _part = part;
            }

            public override int Start
            {
                get { return _part.Text.Length; }
                set { }
            }

            public override int Length => 0;

            public override string Text { get => ""; set => _part.Text += value; }
        }
    }

    public class HeaderFooterCollection : ObjectCollection<HeaderFooter>
    {
        private readonly Section _section;

        internal HeaderFooterCollection(Section section) => _section = section;

        internal override List<HeaderFooter> Items => _section.Parts.ToList();

        public HeaderFooter GetItem(HeaderFooterType type) => _section.Parts.FirstOrDefault(p => p.Type == type);

        public bool Add(HeaderFooterType type)
        {
            if (GetItem(type) != null)
                return false;
            _section.Parts.Add(new HeaderFooter(_section, type));
            _section.Owner?.NotifyChanged();
            return true;
        }

        public bool Remove(HeaderFooterType type)
        {
            HeaderFooter part = GetItem(type);
            if (part == null)
                return false;
            _section.Parts.Remove(part);
            if (_section.Owner != null && _section.Owner.ActiveHeaderFooter == part)
                _section.Owner.ActiveHeaderFooter = null;
            _section.Owner?.NotifyChanged();
            return true;
        }
    }

    public class SectionCollection : AnchorCollection<Section>
    {
        internal SectionCollection(TextControl tc) : base(tc) { }

        // 1-based.
        public Section this[int number] => Items[number - 1];

        public Section GetItem()
        {
            int c = Tc.SelectionStart;
            return Items.LastOrDefault(s => s.Pos <= c) ?? Items[0];
        }

        // Starts a new section at the caret's paragraph (the paragraph is split first when needed).
        public bool Add(SectionBreakKind kind)
        {
            int pos = Tc.SelectionStart;
            if (pos > 0 && Tc.DocText[pos - 1] != '\n')
            {
                Tc.ReplaceRange(pos, 0, "\n");
                pos++;
            }
            Section current = GetItem();
            if (current.Pos == pos)
                current.NewPage = kind == SectionBreakKind.BeginAtNewPage;
            else
                Tc.AddAnchor(new Section { Pos = pos, Format = current.Format.Clone(), NewPage = kind == SectionBreakKind.BeginAtNewPage });
            return true;
        }
    }

    public class Page
    {
        internal Page(int start, Rectangle bounds)
        {
            Start = start;
            Bounds = bounds;
        }

        // 1-based character position of the page's first character.
        public int Start { get; }

        public Rectangle Bounds { get; }
    }

    public class PageCollection : ObjectCollection<Page>
    {
        private readonly TextControl _tc;

        internal PageCollection(TextControl tc) => _tc = tc;

        internal override List<Page> Items
        {
            get
            {
                List<int> starts = _tc.PageStarts();
                return starts.Select(s =>
                {
                    SectionFormat format = _tc.SectionAt(s).Format;
                    Rectangle r = _tc.CharBounds(s);
                    return new Page(s + 1, new Rectangle(0, r.Top, format.PageSize.Width * TextControl.Twips, format.PageSize.Height * TextControl.Twips));
                }).ToList();
            }
        }

        // 1-based.
        public Page this[int number] => Items[number - 1];

        public Page GetItem() => Items[_tc.PageOf(_tc.SelectionStart) - 1];
    }

    public class Line
    {
        internal Line(Rectangle textBounds) => TextBounds = textBounds;

        public Rectangle TextBounds { get; }
    }

    public class LineCollection : ObjectCollection<Line>
    {
        private readonly TextControl _tc;

        internal LineCollection(TextControl tc) => _tc = tc;

        internal override List<Line> Items => _tc.LineStarts().Select(l => new Line(
            new Rectangle(0, l.Y * TextControl.Twips, _tc.ClientSize.Width * TextControl.Twips, _tc.Font.Height * TextControl.Twips))).ToList();

        // 1-based.
        public Line this[int number] => Items[number - 1];
    }

    public class TextChar
    {
        private readonly TextControl _tc;
        private readonly int _pos;

        internal TextChar(TextControl tc, int pos)
        {
            _tc = tc;
            _pos = pos;
        }

        public Rectangle Bounds => _tc.CharBounds(_pos);
    }

    public class TextCharCollection : ObjectCollection<TextChar>
    {
        private readonly TextControl _tc;

        internal TextCharCollection(TextControl tc) => _tc = tc;

        internal override List<TextChar> Items => Enumerable.Range(0, _tc.TextLength).Select(i => new TextChar(_tc, i)).ToList();

        public new int Count => _tc.TextLength;

        // 1-based; null outside the text.
        public TextChar this[int number] => number >= 1 && number <= _tc.TextLength ? new TextChar(_tc, number - 1) : null;
    }

    public class Paragraph
    {
        internal Paragraph(int start) => Start = start;

        // 1-based character position of the paragraph's first character.
        public int Start { get; }
    }

    public class ParagraphCollection : ObjectCollection<Paragraph>
    {
        private readonly TextControl _tc;

        internal ParagraphCollection(TextControl tc) => _tc = tc;

        internal override List<Paragraph> Items => Enumerable.Range(0, _tc.Paras.Count).Select(k => new Paragraph(_tc.ParaStart(k) + 1)).ToList();

        // The paragraph holding a 0-based text position, or null outside the text.
        public Paragraph GetItem(int textPosition)
        {
            if (textPosition < 0 || textPosition > _tc.TextLength)
                return null;
            _tc.ParaRange(textPosition, out int start, out int end);
            return new Paragraph(start + 1);
        }
    }

    public class TextPartCollection : ObjectCollection<IFormattedText>
    {
        private readonly TextControl _tc;

        internal TextPartCollection(TextControl tc) => _tc = tc;

        internal override List<IFormattedText> Items =>
            new IFormattedText[] { _tc }.Concat(_tc.Sections.SelectMany(s => s.Parts)).ToList();

        // The header or footer being edited, else the main text.
        public IFormattedText GetItem() => (IFormattedText)_tc.ActiveHeaderFooter ?? _tc;
    }

    public partial class TextControl
    {
        private readonly Label[] _strips = { Strip(DockStyle.Top), Strip(DockStyle.Bottom) };

        internal bool IsBusy => _busy > 0;

        public PageCollection GetPages() => new PageCollection(this);

        public int Pages => PageStarts().Count;

        internal Section SectionAt(int pos) => Of<Section>().LastOrDefault(s => s.Pos <= pos) ?? Of<Section>()[0];

        internal int ParaStart(int k)
        {
            int pos = 0;
            for (int n = 0; n < k; n++)
                pos = _text.IndexOf('\n', pos) + 1;
            return pos;
        }

        internal void ChangeIndent(int delta)
        {
            List<int> paras = SelectedParas().ToList();
            Batch(() =>
            {
                foreach (int k in paras)
                {
                    Paras[k].Indent = Math.Max(0, Paras[k].Indent + delta);
                    Select(ParaStart(k), 0);
                    SelectionIndent = Paras[k].Indent / Twips;
                }
            });
        }

        // The first character and the top (in pixels from the top of the document) of each line: from the
        // RichTextBox's layout once the control has a window, else one line per paragraph.
        internal List<Point> LineStarts()
        {
            List<Point> lines = new List<Point>();
            if (!IsHandleCreated)
            {
                for (int k = 0, pos = 0; k < Paras.Count; k++, pos = _text.IndexOf('\n', pos) + 1)
                    lines.Add(new Point(pos, k * Font.Height));
                return lines;
            }
            int count = GetLineFromCharIndex(TextLength) + 1, y0 = GetPositionFromCharIndex(0).Y;
            for (int i = 0; i < count; i++)
            {
                int c = GetFirstCharIndexFromLine(i);
                if (c < 0)
                    break;
                lines.Add(new Point(c, GetPositionFromCharIndex(c).Y - y0));
            }
            return lines;
        }

        // The height in pixels of a line of the layout: Mono's RichTextBox keeps it in its Document's lines (LayoutLine).
        private int LineHeight(int line)
        {
            if (!IsHandleCreated)
                return Font.Height;
            return (int)Inside(LayoutLine(line), "Height");
        }

        // A line begins a new page when its bottom (the next line's top) is below the page's height.
        internal List<int> PageStarts()
        {
            List<int> starts = new List<int> { 0 };
            List<Point> lines = LineStarts();
            List<Section> sections = Of<Section>();
            lines.Add(new Point(TextLength + 1, lines[lines.Count - 1].Y + LineHeight(lines.Count - 1)));
            int top = 0;
            for (int i = 1; i < lines.Count; i++)
            {
                int c = lines[i].X, prev = lines[i - 1].X;
                for (int f = prev; f < Math.Min(c, _text.Length); f++)
                {
                    if (_text[f] == '\f')
                    {
                        starts.Add(f + 1);
                        top = lines[i - 1].Y;
                    }
                }
                if (c > TextLength)
                    break;
                SectionFormat format = sections.Last(s => s.Pos <= c || s == sections[0]).Format;
                float height = format.PageSize.Height - format.PageMargins.Top - format.PageMargins.Bottom;
                bool newPage = sections.Any(s => s.Pos == c && s.Pos > 0 && s.NewPage);
                if (newPage || lines[i + 1].Y - top > height)
                {
                    if (starts[starts.Count - 1] != c)
                        starts.Add(c);
                    top = lines[i].Y;
                }
            }
            return starts;
        }

        internal int PageOf(int pos) => Math.Max(1, PageStarts().Count(s => s <= pos));

        // In twips, in document coordinates.
        internal Rectangle CharBounds(int pos)
        {
            pos = Math.Max(0, Math.Min(pos, TextLength));
            Point origin = GetPositionFromCharIndex(0), p = GetPositionFromCharIndex(pos);
            int width = pos < TextLength ? TextRenderer.MeasureText(_text[pos].ToString(), Font).Width : 0;
            return new Rectangle((p.X - origin.X) * Twips, (p.Y - origin.Y) * Twips, width * Twips, Font.Height * Twips);
        }

        internal void UpdateStatusBar()
        {
            if (_statusBar == null)
                return;
            int pos = SelectionStart, line = GetLineFromCharIndex(pos);
            int column = pos - (IsHandleCreated ? GetFirstCharIndexFromLine(line) : ParaStart(ParaIndex(pos))) + 1;
            _statusBar.Display(PageOf(pos), line + 1, column, Of<Section>().Count(s => s.Pos <= pos), ZoomFactor);
        }

        private static Label Strip(DockStyle dock) => new Label { Dock = dock, Visible = false, UseMnemonic = false,
            Padding = new Padding(4), BackColor = SystemColors.Window, ForeColor = SystemColors.GrayText };

        // The header and footer of the caret's section are shown in strips above and below the control, in its
        // parent (_strips is indexed by HeaderFooterType).
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null)
                return;
            Parent.Controls.AddRange(_strips);
            Changed += ShowParts;
            InputPositionChanged += ShowParts;
        }

        private void ShowParts(object sender, EventArgs e)
        {
            for (int i = 0; i < _strips.Length; i++)
            {
                HeaderFooter part = Sections.GetItem().HeadersAndFooters.GetItem((HeaderFooterType)i);
                _strips[i].Visible = part != null;
                _strips[i].Text = part?.Text;
                _strips[i].Height = _strips[i].GetPreferredSize(Size.Empty).Height;
            }
        }
    }
}
