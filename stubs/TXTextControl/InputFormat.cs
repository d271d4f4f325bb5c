// Stand-in for the TXTextControl engine: InputFormat (the formatting at the caret or of the selection),
// Selection, ParagraphFormat and InputPosition. Character formatting goes through the RichTextBox selection;
// sub/superscript, lists, line spacing, frame lines, indents and styles are kept per paragraph or range by
// the stand-in (a plain RichTextBox does not hold them) and are not drawn. Each ...Changed event is raised
// when its value at the caret changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace TXTextControl
{
    internal class StyleDef
    {
        public string Family;
        public float Size;
        public bool Bold;
    }

    public class InputFormat
    {
        private static readonly string[] Names =
        {
            "Bold", "FontFamily", "FontSize", "Italic", "Strikeout", "Subscript", "Superscript", "TextBackColor",
            "TextColor", "Underline", "AllFrameLines", "BottomFrameLine", "BoxFrame", "BulletCharacter",
            "BulletedList", "Centered", "InnerHorizontalFrameLines", "InnerVerticalFrameLines", "Justified",
            "LeftAligned", "LeftFrameLine", "LineSpacing", "NumberedList", "NumberedListFormat", "RightAligned",
            "RightFrameLine", "StructuredList", "StructuredListFormat", "TopFrameLine", "StyleName"
        };
        private static readonly PropertyInfo[] Props = Names.Select(n => typeof(InputFormat).GetProperty(n)).ToArray();

        private readonly TextControl _tc;
        private readonly Dictionary<string, EventHandler> _handlers = new Dictionary<string, EventHandler>();
        private object[] _last;
        internal readonly List<string> StyleList = new List<string> { "[Normal]", "Heading 1", "Heading 2", "Heading 3", "Title" };
        internal readonly Dictionary<string, StyleDef> Styles = new Dictionary<string, StyleDef>
        {
            { "[Normal]", new StyleDef() },
            { "Heading 1", new StyleDef { Family = "Arial", Size = 16, Bold = true } },
            { "Heading 2", new StyleDef { Family = "Arial", Size = 14, Bold = true } },
            { "Heading 3", new StyleDef { Family = "Arial", Size = 12, Bold = true } },
            { "Title", new StyleDef { Family = "Arial", Size = 26 } }
        };

        internal InputFormat(TextControl tc)
        {
            _tc = tc;
        }

        public event EventHandler BoldChanged { add { On("Bold", value); } remove { Off("Bold", value); } }
        public event EventHandler FontFamilyChanged { add { On("FontFamily", value); } remove { Off("FontFamily", value); } }
        public event EventHandler FontSizeChanged { add { On("FontSize", value); } remove { Off("FontSize", value); } }
        public event EventHandler ItalicChanged { add { On("Italic", value); } remove { Off("Italic", value); } }
        public event EventHandler StrikeoutChanged { add { On("Strikeout", value); } remove { Off("Strikeout", value); } }
        public event EventHandler SubscriptChanged { add { On("Subscript", value); } remove { Off("Subscript", value); } }
        public event EventHandler SuperscriptChanged { add { On("Superscript", value); } remove { Off("Superscript", value); } }
        public event EventHandler TextBackColorChanged { add { On("TextBackColor", value); } remove { Off("TextBackColor", value); } }
        public event EventHandler TextColorChanged { add { On("TextColor", value); } remove { Off("TextColor", value); } }
        public event EventHandler UnderlineChanged { add { On("Underline", value); } remove { Off("Underline", value); } }
        public event EventHandler AllFrameLinesChanged { add { On("AllFrameLines", value); } remove { Off("AllFrameLines", value); } }
        public event EventHandler BottomFrameLineChanged { add { On("BottomFrameLine", value); } remove { Off("BottomFrameLine", value); } }
        public event EventHandler BoxFrameChanged { add { On("BoxFrame", value); } remove { Off("BoxFrame", value); } }
        public event EventHandler BulletCharacterChanged { add { On("BulletCharacter", value); } remove { Off("BulletCharacter", value); } }
        public event EventHandler BulletedListChanged { add { On("BulletedList", value); } remove { Off("BulletedList", value); } }
        public event EventHandler CenteredChanged { add { On("Centered", value); } remove { Off("Centered", value); } }
        public event EventHandler InnerHorizontalFrameLinesChanged { add { On("InnerHorizontalFrameLines", value); } remove { Off("InnerHorizontalFrameLines", value); } }
        public event EventHandler InnerVerticalFrameLinesChanged { add { On("InnerVerticalFrameLines", value); } remove { Off("InnerVerticalFrameLines", value); } }
        public event EventHandler JustifiedChanged { add { On("Justified", value); } remove { Off("Justified", value); } }
        public event EventHandler LeftAlignedChanged { add { On("LeftAligned", value); } remove { Off("LeftAligned", value); } }
        public event EventHandler LeftFrameLineChanged { add { On("LeftFrameLine", value); } remove { Off("LeftFrameLine", value); } }
        public event EventHandler LineSpacingChanged { add { On("LineSpacing", value); } remove { Off("LineSpacing", value); } }
        public event EventHandler NumberedListChanged { add { On("NumberedList", value); } remove { Off("NumberedList", value); } }
        public event EventHandler NumberedListFormatChanged { add { On("NumberedListFormat", value); } remove { Off("NumberedListFormat", value); } }
        public event EventHandler RightAlignedChanged { add { On("RightAligned", value); } remove { Off("RightAligned", value); } }
        public event EventHandler RightFrameLineChanged { add { On("RightFrameLine", value); } remove { Off("RightFrameLine", value); } }
        public event EventHandler StructuredListChanged { add { On("StructuredList", value); } remove { Off("StructuredList", value); } }
        public event EventHandler StructuredListFormatChanged { add { On("StructuredListFormat", value); } remove { Off("StructuredListFormat", value); } }
        public event EventHandler TopFrameLineChanged { add { On("TopFrameLine", value); } remove { Off("TopFrameLine", value); } }
        public event EventHandler StyleNameChanged { add { On("StyleName", value); } remove { Off("StyleName", value); } }

        [Category("Font")]
        public string FontFamily
        {
            get { return CurrentFont.FontFamily.Name; }
            set { ApplyFont(f => new Font(value, f.SizeInPoints, f.Style)); }
        }

        // In twips (twenty per point).
        [Category("Font")]
        public int? FontSize
        {
            get { return (int)Math.Round(CurrentFont.SizeInPoints * 20); }
            set
            {
                if (value > 0)
                    ApplyFont(f => new Font(f.FontFamily, value.Value / 20f, f.Style));
            }
        }

        [Category("Font")]
        public bool? Bold { get { return CurrentFont.Bold; } set { SetStyle(FontStyle.Bold, value); } }

        [Category("Font")]
        public bool? Italic { get { return CurrentFont.Italic; } set { SetStyle(FontStyle.Italic, value); } }

        [Category("Font")]
        public bool? Underline { get { return CurrentFont.Underline; } set { SetStyle(FontStyle.Underline, value); } }

        [Category("Font")]
        public bool? Strikeout { get { return CurrentFont.Strikeout; } set { SetStyle(FontStyle.Strikeout, value); } }

        [Category("Font")]
        public bool? Superscript { get { return ScriptAt(true); } set { SetScript(true, value); } }

        [Category("Font")]
        public bool? Subscript { get { return ScriptAt(false); } set { SetScript(false, value); } }

        [Category("Font")]
        public Color? TextColor
        {
            get { return _tc.SelectionColor.IsEmpty ? _tc.ForeColor : _tc.SelectionColor; }
            set
            {
                if (value == null)
                    return;
                _tc.SelectionColor = value.Value;
                Changed();
            }
        }

        [Category("Font")]
        public Color? TextBackColor
        {
            get { return _tc.SelectionBackColor.IsEmpty ? _tc.BackColor : _tc.SelectionBackColor; }
            set
            {
                if (value == null)
                    return;
                _tc.SelectionBackColor = value.Value;
                Changed();
            }
        }

        [Category("Paragraph")]
        public bool? LeftAligned { get { return Alignment == HorizontalAlignment.Left; } set { SetAlignment(HorizontalAlignment.Left, value); } }

        [Category("Paragraph")]
        public bool? Centered { get { return Alignment == HorizontalAlignment.Center; } set { SetAlignment(HorizontalAlignment.Center, value); } }

        [Category("Paragraph")]
        public bool? RightAligned { get { return Alignment == HorizontalAlignment.Right; } set { SetAlignment(HorizontalAlignment.Right, value); } }

        [Category("Paragraph")]
        public bool? Justified { get { return Alignment == HorizontalAlignment.Justify; } set { SetAlignment(HorizontalAlignment.Justify, value); } }

        // In percent of single spacing; null when the selected paragraphs differ.
        [Category("Paragraph")]
        public int? LineSpacing
        {
            get { return Common(p => p.LineSpacing); }
            set
            {
                if (value > 0)
                    SetParas(p => p.LineSpacing = value.Value);
            }
        }

        [Category("List")]
        public bool? BulletedList { get { return Common(p => p.List == 1); } set { SetList(1, value, null); } }

        [Category("List")]
        public bool? NumberedList { get { return Common(p => p.List == 2); } set { SetList(2, value, null); } }

        [Category("List")]
        public bool? StructuredList { get { return Common(p => p.List == 3); } set { SetList(3, value, null); } }

        // Setting a bullet character makes the paragraphs a bulleted list.
        [Category("List")]
        public char? BulletCharacter
        {
            get
            {
                ParaInfo p = Para;
                return p.List == 1 ? p.Bullet : (char?)null;
            }
            set
            {
                if (value != null)
                    SetList(1, true, p => p.Bullet = value.Value);
            }
        }

        // NONE outside a numbered list; any other format makes the paragraphs one.
        [Category("List")]
        public NumberFormat NumberedListFormat
        {
            get { return Para.List == 2 ? Para.Format : NumberFormat.NONE; }
            set { SetList(2, value != NumberFormat.NONE, p => p.Format = value); }
        }

        [Category("List")]
        public NumberFormat StructuredListFormat
        {
            get { return Para.List == 3 ? Para.Format : NumberFormat.NONE; }
            set { SetList(3, value != NumberFormat.NONE, p => p.Format = value); }
        }

        [Category("Frame")]
        public bool TopFrameLine { get { return HasFrame(1); } set { SetFrame(1, value); } }

        [Category("Frame")]
        public bool BottomFrameLine { get { return HasFrame(2); } set { SetFrame(2, value); } }

        [Category("Frame")]
        public bool LeftFrameLine { get { return HasFrame(4); } set { SetFrame(4, value); } }

        [Category("Frame")]
        public bool RightFrameLine { get { return HasFrame(8); } set { SetFrame(8, value); } }

        [Category("Frame")]
        public bool BoxFrame { get { return HasFrame(15); } set { SetFrame(15, value); } }

        [Category("Frame")]
        public bool AllFrameLines { get { return HasFrame(63); } set { SetFrame(63, value); } }

        [Category("Frame")]
        public bool InnerHorizontalFrameLines { get { return HasFrame(16); } set { SetFrame(16, value); } }

        [Category("Frame")]
        public bool InnerVerticalFrameLines { get { return HasFrame(32); } set { SetFrame(32, value); } }

        [Browsable(false)]
        public string[] StyleNames => StyleList.ToArray();

        // Applying a style sets the font family, size and weight of the selected paragraphs.
        [Category("Style")]
        public string StyleName
        {
            get { return Para.Style; }
            set
            {
                if (value == null || !Styles.TryGetValue(value, out StyleDef def))
                    return;
                _tc.Batch(() =>
                {
                    foreach (int k in _tc.SelectedParas().ToList())
                    {
                        _tc.Paras[k].Style = value;
                        int pos = _tc.ParaStart(k);
                        _tc.ParaRange(pos, out int start, out int end);
                        _tc.Select(start, end - start);
                        ApplyFont(f => new Font(def.Family ?? _tc.Font.FontFamily.Name, def.Size > 0 ? def.Size : _tc.Font.SizeInPoints,
                            def.Bold ? f.Style | FontStyle.Bold : f.Style & ~FontStyle.Bold));
                    }
                });
            }
        }

        internal Font CurrentFont => _tc.SelectionFontOrDefault;

        internal ParaInfo Para => _tc.Paras[Math.Min(_tc.ParaIndex(_tc.SelectionStart), _tc.Paras.Count - 1)];

        internal HorizontalAlignment Alignment
        {
            get
            {
                switch (_tc.SelectionAlignment)
                {
                    case System.Windows.Forms.HorizontalAlignment.Center: return HorizontalAlignment.Center;
                    case System.Windows.Forms.HorizontalAlignment.Right: return HorizontalAlignment.Right;
                    default: return Para.Justify ? HorizontalAlignment.Justify : HorizontalAlignment.Left;
                }
            }
        }

        internal void SetAlignment(HorizontalAlignment alignment, bool? value = true)
        {
            if (value != true)
                return;
            foreach (int k in _tc.SelectedParas())
                _tc.Paras[k].Justify = alignment == HorizontalAlignment.Justify;
            _tc.SelectionAlignment = alignment == HorizontalAlignment.Center ? System.Windows.Forms.HorizontalAlignment.Center
                : alignment == HorizontalAlignment.Right ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left;
            _tc.NotifyChanged();
        }

        // Compares every value with the one seen last and raises the events of those that changed.
        internal void Refresh()
        {
            if (_tc.IsBusy)
                return;
            object[] now = Props.Select(p => p.GetValue(this)).ToArray();
            object[] last = _last;
            _last = now;
            if (last == null)
                return;
            for (int i = 0; i < now.Length; i++)
                if (!Equals(last[i], now[i]) && _handlers.TryGetValue(Names[i], out EventHandler handler) && handler != null)
                    handler(this, EventArgs.Empty);
        }

        private void On(string name, EventHandler handler)
        {
            _handlers.TryGetValue(name, out EventHandler h);
            _handlers[name] = h + handler;
        }

        private void Off(string name, EventHandler handler)
        {
            _handlers.TryGetValue(name, out EventHandler h);
            _handlers[name] = h - handler;
        }

        private void Changed()
        {
            if (_tc.SelectionLength > 0)
                _tc.NotifyChanged();
            else
                Refresh();
        }

        // Changes the font run by run, so that the other attributes of each run stay as they are.
        private void ApplyFont(Func<Font, Font> change)
        {
            if (_tc.SelectionLength == 0)
            {
                _tc.SelectionFont = change(CurrentFont);
                Refresh();
                return;
            }
            int s = _tc.SelectionStart, e = s + _tc.SelectionLength;
            _tc.Batch(() =>
            {
                for (int i = s, j; i < e; i = j)
                {
                    _tc.Select(i, 1);
                    Font f = CurrentFont;
                    for (j = i + 1; j < e; j++)
                    {
                        _tc.Select(j, 1);
                        if (!f.Equals(CurrentFont))
                            break;
                    }
                    _tc.Select(i, j - i);
                    _tc.SelectionFont = change(f);
                }
            });
        }

        private void SetStyle(FontStyle style, bool? value)
        {
            if (value != null)
                ApplyFont(f => new Font(f, value.Value ? f.Style | style : f.Style & ~style));
        }

        private bool? ScriptAt(bool super)
        {
            int s = _tc.SelectionStart, q = _tc.SelectionLength > 0 ? s : s - 1;
            return _tc.Of<ScriptRun>().Any(r => r.Super == super && (r.Len == 0 ? r.Pos == s : r.Pos <= q && q < r.Pos + r.Len));
        }

        // Cuts the selection out of the runs of that kind, then adds it as a run when the value is true.
        private void SetScript(bool super, bool? value)
        {
            if (value == null)
                return;
            int s = _tc.SelectionStart, e = s + _tc.SelectionLength;
            foreach (ScriptRun r in _tc.Of<ScriptRun>().Where(r => r.Super == super && r.Pos < e && r.Pos + r.Len > s || r.Len == 0 && r.Pos == s))
            {
                _tc.RemoveAnchor(r);
                if (r.Pos < s)
                    _tc.AddAnchor(new ScriptRun { Super = super, Pos = r.Pos, Len = s - r.Pos });
                if (r.Pos + r.Len > e)
                    _tc.AddAnchor(new ScriptRun { Super = super, Pos = e, Len = r.Pos + r.Len - e });
            }
            if (value == true)
                _tc.AddAnchor(new ScriptRun { Super = super, Pos = s, Len = e - s });
            _tc.SelectionCharOffset = value == true ? (super ? 4 : -4) : 0;
            Changed();
        }

        private T? Common<T>(Func<ParaInfo, T> get) where T : struct
        {
            List<T> values = _tc.SelectedParas().Select(k => get(_tc.Paras[Math.Min(k, _tc.Paras.Count - 1)])).Distinct().ToList();
            return values.Count == 1 ? values[0] : (T?)null;
        }

        private void SetParas(Action<ParaInfo> change)
        {
            foreach (int k in _tc.SelectedParas())
                change(_tc.Paras[k]);
            _tc.NotifyChanged();
        }

        private bool HasFrame(int bits)
        {
            return _tc.SelectedParas().All(k => (_tc.Paras[k].Frame & bits) == bits);
        }

        private void SetFrame(int bits, bool value)
        {
            SetParas(p => p.Frame = value ? p.Frame | bits : p.Frame & ~bits);
        }

        // Kind 1 is a bulleted, 2 a numbered and 3 a structured list; the bullet shows on the RichTextBox.
        private void SetList(int kind, bool? value, Action<ParaInfo> change)
        {
            if (value == null)
                return;
            foreach (int k in _tc.SelectedParas())
            {
                ParaInfo p = _tc.Paras[k];
                change?.Invoke(p);
                if (value == true)
                {
                    p.List = kind;
                    if (p.Format == NumberFormat.NONE)
                        p.Format = NumberFormat.ARABIC;
                }
                else if (p.List == kind)
                    p.List = 0;
            }
            _tc.SelectionBullet = Para.List == 1;
            _tc.NotifyChanged();
        }
    }

    public class Selection
    {
        internal readonly TextControl Tc;

        internal Selection(TextControl tc)
        {
            Tc = tc;
        }

        // 0-based.
        public virtual int Start
        {
            get { return Tc.SelectionStart; }
            set { Tc.Select(value, 0); }
        }

        public virtual int Length => Tc.SelectionLength;

        // Setting the text replaces the selection; "\x0B", "\x0E" and "\x0C" are line, column and page breaks.
        public virtual string Text
        {
            get { return Tc.SelectedText; }
            set { Tc.ReplaceRange(Tc.SelectionStart, Tc.SelectionLength, value ?? ""); }
        }

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(Tc);

        public SectionFormat SectionFormat => Tc.Sections.GetItem().Format;

        public void IncreaseIndent()
        {
            Tc.ChangeIndent(360);
        }

        public void DecreaseIndent()
        {
            Tc.ChangeIndent(-360);
        }

        // Inserts a file at the selection.
        public void Load(string fileName, StreamType type)
        {
            TextControl scratch = new TextControl();
            scratch.Load(fileName, type);
            Tc.InsertRtf(scratch.Rtf);
        }

        // Replaces the selection with the data.
        public void Load(string data, StringStreamType type)
        {
            if (type == StringStreamType.RichTextFormat)
                Tc.InsertRtf(data);
            else
                Text = type == StringStreamType.HTMLFormat ? TextControl.HtmlToText(data) : data;
        }

        public void Save(out string data, StringStreamType type)
        {
            int s = Tc.SelectionStart, e = s + Tc.SelectionLength;
            data = type == StringStreamType.RichTextFormat ? Tc.RtfOf(s, e)
                : type == StringStreamType.PlainText ? Tc.SelectedText : Tc.ToHtml(s, e);
        }
    }

    public class ParagraphFormat
    {
        private readonly TextControl _tc;

        internal ParagraphFormat(TextControl tc)
        {
            _tc = tc;
        }

        public HorizontalAlignment Alignment
        {
            get { return _tc.InputFormat.Alignment; }
            set { _tc.InputFormat.SetAlignment(value); }
        }

        // In twips.
        public int LeftIndent
        {
            get { return _tc.InputFormat.Para.Indent; }
            set { _tc.ChangeIndent(value - LeftIndent); }
        }

        // In percent of single spacing.
        public int LineSpacing
        {
            get { return _tc.InputFormat.LineSpacing ?? 100; }
            set { _tc.InputFormat.LineSpacing = value; }
        }
    }

    public class InputPosition
    {
        public InputPosition(int textPosition)
        {
            TextPosition = textPosition;
        }

        // 0-based.
        public int TextPosition { get; }

        // In twips, in document coordinates.
        public Point Location { get; internal set; }

        public int Page { get; internal set; }
    }
}
