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
        // Each ...Changed event with the property it follows and the event's backing field.
        private static readonly EventInfo[] Events = typeof(InputFormat).GetEvents();
        private static readonly PropertyInfo[] Props = Events.Select(e => typeof(InputFormat).GetProperty(e.Name.Substring(0, e.Name.Length - 7))).ToArray();
        private static readonly FieldInfo[] Handlers = Events.Select(e => typeof(InputFormat).GetField(e.Name, BindingFlags.NonPublic | BindingFlags.Instance)).ToArray();

        private readonly TextControl _tc;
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

        internal InputFormat(TextControl tc) => _tc = tc;

#pragma warning disable CS0067 // raised through the backing fields in Refresh
        public event EventHandler BoldChanged;
        public event EventHandler FontFamilyChanged;
        public event EventHandler FontSizeChanged;
        public event EventHandler ItalicChanged;
        public event EventHandler StrikeoutChanged;
        public event EventHandler SubscriptChanged;
        public event EventHandler SuperscriptChanged;
        public event EventHandler TextBackColorChanged;
        public event EventHandler TextColorChanged;
        public event EventHandler UnderlineChanged;
        public event EventHandler AllFrameLinesChanged;
        public event EventHandler BottomFrameLineChanged;
        public event EventHandler BoxFrameChanged;
        public event EventHandler BulletCharacterChanged;
        public event EventHandler BulletedListChanged;
        public event EventHandler CenteredChanged;
        public event EventHandler InnerHorizontalFrameLinesChanged;
        public event EventHandler InnerVerticalFrameLinesChanged;
        public event EventHandler JustifiedChanged;
        public event EventHandler LeftAlignedChanged;
        public event EventHandler LeftFrameLineChanged;
        public event EventHandler LineSpacingChanged;
        public event EventHandler NumberedListChanged;
        public event EventHandler NumberedListFormatChanged;
        public event EventHandler RightAlignedChanged;
        public event EventHandler RightFrameLineChanged;
        public event EventHandler StructuredListChanged;
        public event EventHandler StructuredListFormatChanged;
        public event EventHandler TopFrameLineChanged;
        public event EventHandler StyleNameChanged;
#pragma warning restore CS0067

        [Category("Font")] public string FontFamily { get => CurrentFont.FontFamily.Name; set => ApplyFont(f => new Font(value, f.SizeInPoints, f.Style)); }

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

        [Category("Font")] public bool? Bold { get => CurrentFont.Bold; set => SetStyle(FontStyle.Bold, value); }

        [Category("Font")] public bool? Italic { get => CurrentFont.Italic; set => SetStyle(FontStyle.Italic, value); }

        [Category("Font")] public bool? Underline { get => CurrentFont.Underline; set => SetStyle(FontStyle.Underline, value); }

        [Category("Font")] public bool? Strikeout { get => CurrentFont.Strikeout; set => SetStyle(FontStyle.Strikeout, value); }

        [Category("Font")] public bool? Superscript { get => ScriptAt(true); set => SetScript(true, value); }

        [Category("Font")] public bool? Subscript { get => ScriptAt(false); set => SetScript(false, value); }

        [Category("Font")]
        public Color? TextColor
        {
            get { return _tc.PendingColor ?? ColorOr(() => _tc.SelectionColor, _tc.ForeColor); }
            set
            {
                if (value == null)
                    return;
                if (_tc.SelectionLength == 0)
                    _tc.PendingColor = value.Value;
                else
                    _tc.SelectionColor = value.Value;
                Changed();
            }
        }

        [Category("Font")]
        public Color? TextBackColor
        {
            get { return ColorOr(() => _tc.SelectionBackColor, _tc.BackColor); }
            set
            {
                if (value == null)
                    return;
                _tc.SelectionBackColor = value.Value;
                Changed();
            }
        }

        [Category("Paragraph")] public bool? LeftAligned { get => Alignment == HorizontalAlignment.Left; set => SetAlignment(HorizontalAlignment.Left, value); }

        [Category("Paragraph")] public bool? Centered { get => Alignment == HorizontalAlignment.Center; set => SetAlignment(HorizontalAlignment.Center, value); }

        [Category("Paragraph")] public bool? RightAligned { get => Alignment == HorizontalAlignment.Right; set => SetAlignment(HorizontalAlignment.Right, value); }

        [Category("Paragraph")] public bool? Justified { get => Alignment == HorizontalAlignment.Justify; set => SetAlignment(HorizontalAlignment.Justify, value); }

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

        [Category("List")] public bool? BulletedList { get => Common(p => p.List == 1); set => SetList(1, value, null); }

        [Category("List")] public bool? NumberedList { get => Common(p => p.List == 2); set => SetList(2, value, null); }

        [Category("List")] public bool? StructuredList { get => Common(p => p.List == 3); set => SetList(3, value, null); }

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

        [Category("Frame")] public bool TopFrameLine { get => HasFrame(1); set => SetFrame(1, value); }

        [Category("Frame")] public bool BottomFrameLine { get => HasFrame(2); set => SetFrame(2, value); }

        [Category("Frame")] public bool LeftFrameLine { get => HasFrame(4); set => SetFrame(4, value); }

        [Category("Frame")] public bool RightFrameLine { get => HasFrame(8); set => SetFrame(8, value); }

        [Category("Frame")] public bool BoxFrame { get => HasFrame(15); set => SetFrame(15, value); }

        [Category("Frame")] public bool AllFrameLines { get => HasFrame(63); set => SetFrame(63, value); }

        [Category("Frame")] public bool InnerHorizontalFrameLines { get => HasFrame(16); set => SetFrame(16, value); }

        [Category("Frame")] public bool InnerVerticalFrameLines { get => HasFrame(32); set => SetFrame(32, value); }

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

        internal Font CurrentFont => _tc.PendingFont ?? _tc.SelectionFontOrDefault;

        internal ParaInfo Para => _tc.Paras[Math.Min(_tc.ParaIndex(_tc.SelectionStart), _tc.Paras.Count - 1)];

        internal HorizontalAlignment Alignment
        {
            get
            {
                System.Windows.Forms.HorizontalAlignment a;
                try
                {
                    a = _tc.SelectionAlignment;
                }
                catch (NullReferenceException)
                {
                    // Mono's RichTextBox fails to find the start of the first paragraph when it wraps and the
                    // caret is past its first line; the alignment is read at the paragraph's start, and where it
                    // fails there too, the paragraph is taken as not aligned.
                    if (_tc.SelectionStart > 0)
                        return _tc.ParaAlignment(0);
                    a = System.Windows.Forms.HorizontalAlignment.Left;
                }
                switch (a)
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
            // A justified paragraph is shown left-aligned, because WinForms' HorizontalAlignment
            // has no justify value and only the paragraph's Justify flag keeps it, whereas the
            // library justifies the lines.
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
                if (!Equals(last[i], now[i]))
                    (Handlers[i].GetValue(this) as EventHandler)?.Invoke(this, EventArgs.Empty);
        }

        // Mono's RichTextBox fails to give the selection's colours on an empty last paragraph.
        private static Color ColorOr(Func<Color> selection, Color other)
        {
            try
            {
                Color c = selection();
                return c.IsEmpty ? other : c;
            }
            catch (NullReferenceException)
            {
                return other;
            }
        }

        private void Changed()
        {
            if (_tc.SelectionLength > 0)
                _tc.NotifyChanged();
            else
                Refresh();
        }

        // Changes the font run by run, so that the other attributes of each run stay as they are; an object's
        // marker stays as tall as the object.
        private void ApplyFont(Func<Font, Font> change)
        {
            if (_tc.SelectionLength == 0)
            {
                _tc.PendingFont = change(CurrentFont);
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
                _tc.Of<FrameBase>().Where(f => f.Pos >= s && f.Pos < e).ToList().ForEach(_tc.SizeMarker);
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

        private bool HasFrame(int bits) => _tc.SelectedParas().All(k => (_tc.Paras[k].Frame & bits) == bits);

        private void SetFrame(int bits, bool value) => SetParas(p => p.Frame = value ? p.Frame | bits : p.Frame & ~bits);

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

        internal Selection(TextControl tc) => Tc = tc;

        // 0-based.
        public virtual int Start { get => Tc.SelectionStart; set => Tc.Select(value, 0); }

        // Mono's SelectionLength counts one more per line break in the selection; the selected text does not.
        public virtual int Length => Tc.SelectedText.Length;

        // Setting the text replaces the selection; "\x0B", "\x0E" and "\x0C" are line, column and page breaks.
        public virtual string Text { get => Tc.SelectedText; set => Tc.ReplaceRange(Tc.SelectionStart, Tc.SelectionLength, value ?? ""); }

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(Tc);

        public SectionFormat SectionFormat => Tc.Sections.GetItem().Format;

        public void IncreaseIndent() => Tc.ChangeIndent(360);

        public void DecreaseIndent() => Tc.ChangeIndent(-360);

        // Inserts a file at the selection: its text, then its paragraphs' alignment and settings and its bold,
        // italic and underline runs (Mono's RichTextBox scrambles the RTF of several paragraphs inserted inside a
        // paragraph).
        public void Load(string fileName, StreamType type)
        {
            TextControl scratch = new TextControl();
            scratch.Load(fileName, type);
            FontStyle[] styles = scratch.CharStyles(0, scratch.TextLength);
            int at = Tc.SelectionStart, k = Tc.ParaIndex(at);
            Text = scratch.Text;
            Tc.Batch(() =>
            {
                for (int i = 0; i < scratch.Paras.Count; i++)
                {
                    Tc.Paras[k + i] = scratch.Paras[i].Clone();
                    Tc.Select(Tc.ParaStart(k + i), 0);
                    Tc.InputFormat.SetAlignment(scratch.ParaAlignment(scratch.ParaStart(i)));
                }
                for (int i = 0, j; i < styles.Length; i = j)
                {
                    for (j = i + 1; j < styles.Length && styles[j] == styles[i]; j++)
                    {
                    }
                    Tc.Select(at + i, j - i);
                    Tc.SelectionFont = new Font(Tc.SelectionFontOrDefault, styles[i]);
                }
            });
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

    /// <summary>
    /// Only alignment, left indent and line spacing are offered, so ParagraphFormatDialog shows
    /// just these, whereas the library's ParagraphFormat also has the other indents, spacing and
    /// frame settings.
    /// </summary>
    public class ParagraphFormat
    {
        private readonly TextControl _tc;

        internal ParagraphFormat(TextControl tc) => _tc = tc;

        public HorizontalAlignment Alignment { get => _tc.InputFormat.Alignment; set => _tc.InputFormat.SetAlignment(value); }

        // In twips.
        public int LeftIndent { get => _tc.InputFormat.Para.Indent; set => _tc.ChangeIndent(value - LeftIndent); }

        // In percent of single spacing.
        public int LineSpacing { get => _tc.InputFormat.LineSpacing ?? 100; set => _tc.InputFormat.LineSpacing = value; }
    }

    /// <summary>
    /// Holds only the text position, location and page, whereas the library's InputPosition also
    /// reports the line, column and section.
    /// </summary>
    public class InputPosition
    {
        public InputPosition(int textPosition) => TextPosition = textPosition;

        // 0-based.
        public int TextPosition { get; }

        // In twips, in document coordinates.
        public Point Location { get; internal set; }

        public int Page { get; internal set; }
    }
}
