// Stand-in for the TXTextControl engine: the TextControl. It is a RichTextBox, so typing, selection,
// clipboard, find, zoom and character and paragraph formatting are the RichTextBox's own (RTF is pasted
// through InsertRtf). Objects anchored at character positions (see Objects.cs) and per-paragraph settings
// that a RichTextBox under Mono does not keep (line spacing, frame lines, lists, styles, indents, tab
// positions) are held here and moved along on every edit: the old and new text are compared (common prefix
// and suffix) and anchors after the edit point are shifted or dropped. Undo is kept here too (Mono's own
// undo corrupts the text): the document as it was before each edit group, see Record.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TXTextControl.DataVisualization;

namespace TXTextControl
{
    internal class ParaInfo
    {
        public int LineSpacing = 100;
        public int Frame;
        public int List;
        public char Bullet = '\u00B7';
        public NumberFormat Format = NumberFormat.ARABIC;
        public string Style = "[Normal]";
        public int Indent;
        public int[] Tabs = new int[0];
        public bool Justify;

        public ParaInfo Clone() => (ParaInfo)MemberwiseClone();
    }

    // A run of subscript or superscript text (RichTextBox under Mono does not keep a character offset).
    internal class ScriptRun : TextAnchor
    {
        public bool Super;

        internal override bool Inclusive => true;
    }

    // The document at one point of the undo history: its RTF, selection, paragraph settings and copies of
    // its anchored objects (restored into the objects themselves, see TextAnchor.Revert).
    internal class UndoState
    {
        public string Rtf;
        public int Start, Length;
        public List<ParaInfo> Paras;
        public List<TextAnchor> Anchors;
    }

    public partial class TextControl : RichTextBox, IFormattedText
    {
        internal const char Marker = '\u25A3';
        internal const int Twips = 15;

        private readonly List<TextAnchor> _anchors = new List<TextAnchor>();
        internal List<ParaInfo> Paras = new List<ParaInfo>();
        private string _text = "";
        private int _busy;
        private FrameBase _lastFrame;
        private Font _pendingFont;
        private Color? _pendingColor;
        private int _pendingAt = -1, _pendingFrom;
        private StatusBar _statusBar;
        internal HeaderFooter ActiveHeaderFooter;
        private readonly Stack<UndoState> _undo = new Stack<UndoState>(), _redo = new Stack<UndoState>();
        private UndoState _state;
        private bool _open = true, _ending;
        private char _typed;
        private int _wordAt = -1;

        public TextControl()
        {
            AcceptsTab = true;
            InputFormat = new InputFormat(this);
            ApplicationFields = new ApplicationFieldCollection(this);
            Charts = new ChartCollection(this);
            Images = new ImageCollection(this);
            TextFrames = new TextFrameCollection(this);
            Frames = new FrameCollection(this);
            DocumentTargets = new DocumentTargetCollection(this);
            HypertextLinks = new HypertextLinkCollection(this);
            DocumentLinks = new DocumentLinkCollection(this);
            Tables = new TableCollection(this);
            Sections = new SectionCollection(this);
            ResetDocument();
        }

        public event EventHandler Changed;
        public event EventHandler FormattingStyleListChanged;
        public event EventHandler InputPositionChanged;
        public event HypertextLinkEventHandler HypertextLinkClicked;
        public event DocumentLinkEventHandler DocumentLinkClicked;
        public event ImageEventHandler ImageClicked;
        public event ImageEventHandler ImageDeleted;
        public event ImageEventHandler ImageRightClicked;
        public event TextFrameEventHandler TextFrameClicked;
        public event TextFrameEventHandler TextFrameDeleted;
        public event TextFrameEventHandler TextFrameRightClicked;
        public event TextFrameEventHandler TextFrameDeactivated;
        public event ChartEventHandler ChartClicked;
        public event ChartEventHandler ChartDeleted;
        public event ChartEventHandler ChartRightClicked;
        public event HeaderFooterEventHandler HeaderFooterActivated;
        public event HeaderFooterEventHandler HeaderFooterDeactivated;

        public bool AllowDrag { get; set; }

        public new BorderStyle BorderStyle { get => (BorderStyle)(int)base.BorderStyle; set => base.BorderStyle = (System.Windows.Forms.BorderStyle)(int)value; }

        public DisplayColors DisplayColors { get; } = new DisplayColors();

        public bool DocumentTargetMarkers { get => _targetMarkers; set => SetShown(ref _targetMarkers, value); }

        public bool TextFrameMarkerLines { get => _frameLines; set => SetShown(ref _frameLines, value); }

        public bool ControlChars { get => _controlChars; set => SetShown(ref _controlChars, value); }

        public ViewMode ViewMode { get; set; }

        public InsertionMode InsertionMode { get; set; }

        public new int ZoomFactor
        {
            get { return (int)Math.Round(base.ZoomFactor * 100); }
            set
            {
                base.ZoomFactor = value / 100f;
                UpdateStatusBar();
            }
        }

        public RulerBar RulerBar { get; set; }

        public RulerBar VerticalRulerBar { get; set; }

        public StatusBar StatusBar
        {
            get { return _statusBar; }
            set
            {
                _statusBar = value;
                UpdateStatusBar();
            }
        }

        public InputFormat InputFormat { get; }

        public Selection Selection => new Selection(this);

        public InputPosition InputPosition
        {
            get
            {
                int pos = SelectionStart;
                return new InputPosition(pos) { Location = CharBounds(pos).Location, Page = PageOf(pos) };
            }
            set { Select(value.TextPosition, 0); }
        }

        // In twips: the scroll offset of the view. Setting it scrolls the caret into view.
        public Point ScrollLocation
        {
            get
            {
                Point origin = GetPositionFromCharIndex(0);
                return new Point(-origin.X * Twips, -origin.Y * Twips);
            }
            set
            {
                if (IsHandleCreated)
                    ScrollToCaret();
            }
        }

        public bool CanCopy => SelectionLength > 0;

        public new bool CanPaste
        {
            get
            {
                try
                {
                    return Clipboard.ContainsText() || Clipboard.ContainsImage();
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public new bool CanUndo => _undo.Count > 0;

        public new bool CanRedo => _redo.Count > 0;

        public new void Undo() => Restore(_undo, _redo);

        public new void Redo() => Restore(_redo, _undo);

        public new void ClearUndo()
        {
            _undo.Clear();
            _redo.Clear();
            Keep();
        }

        public ApplicationFieldCollection ApplicationFields { get; }
        public ChartCollection Charts { get; }
        public ImageCollection Images { get; }
        public TextFrameCollection TextFrames { get; }
        public FrameCollection Frames { get; }
        public DocumentTargetCollection DocumentTargets { get; }
        public HypertextLinkCollection HypertextLinks { get; }
        public DocumentLinkCollection DocumentLinks { get; }
        public TableCollection Tables { get; }
        public SectionCollection Sections { get; }
        public TextCharCollection TextChars => new TextCharCollection(this);
        public ParagraphCollection Paragraphs => new ParagraphCollection(this);
        public new LineCollection Lines => new LineCollection(this);
        public TextPartCollection TextParts => new TextPartCollection(this);

        // The selection goes first, as in Restore.
        public void ResetContents()
        {
            _busy++;
            Select(0, 0);
            Text = "";
            ClearUndo();
            _busy--;
            ResetDocument();
            NotifyChanged();
        }

        // Mono's RichTextBox ignores a selection that starts where the previous one ended and ends at a line
        // break; starting again from an empty selection there makes it take.
        public new void Select(int start, int length)
        {
            base.Select(start, length);
            if (length > 0 && base.SelectionLength == 0 && start < TextLength)
            {
                base.Select(start, 0);
                base.Select(start, length);
            }
        }

        // RTF is pasted through InsertRtf: Mono's own paste keeps the extra paragraph mark that Mono's copy
        // writes at the end of the RTF.
        public new void Paste()
        {
            if (PasteObjects())
                return;
            if (Clipboard.ContainsData(DataFormats.Rtf))
                InsertRtf((string)Clipboard.GetData(DataFormats.Rtf));
            else
                base.Paste();
        }

        public void Paste(ClipboardFormat format)
        {
            switch (format)
            {
                case ClipboardFormat.RichTextFormat:
                    if (Clipboard.ContainsData(DataFormats.Rtf))
                        InsertRtf((string)Clipboard.GetData(DataFormats.Rtf));
                    break;
                case ClipboardFormat.PlainText:
                    ReplaceRange(SelectionStart, SelectionLength, Clipboard.GetText());
                    break;
                case ClipboardFormat.HTMLFormat:
                    ReplaceRange(SelectionStart, SelectionLength, HtmlToText(Clipboard.GetText(TextDataFormat.Html)));
                    break;
                case ClipboardFormat.Image:
                    if (Clipboard.ContainsImage())
                        Images.Add(new Image { Picture = Clipboard.GetImage() }, HorizontalAlignment.Left, -1, ImageInsertionMode.DisplaceText);
                    break;
            }
        }

        internal string DocText => _text;

        // Mono's RichTextBox can fail to give the selection's font right after an edit, and gives the previous
        // paragraph's (or the default) font at a paragraph's first position: there the font of the character after
        // it is read (up to the text's end: while Mono moves the caret, the copy of the text can still be the one before
        // the edit).
        internal Font SelectionFontOrDefault
        {
            get
            {
                int c = SelectionStart;
                if (SelectionLength == 0 && c < TextLength && (c == 0 || c <= _text.Length && _text[c - 1] == '\n'))
                {
                    _busy++;
                    Select(c, 1);
                    Font f = SelectionFontOrDefault;
                    Select(c, 0);
                    _busy--;
                    return f;
                }
                try
                {
                    return SelectionFont ?? Font;
                }
                catch (NullReferenceException)
                {
                    return Font;
                }
            }
        }

        // A font or text colour chosen with no selection, which Mono's RichTextBox forgets once the caret is placed
        // again: it is given to the run of characters typed from that caret on, once each has gone in (see
        // OnKeyPress), and stays pending at the end of the run; moving the caret elsewhere drops it. Right after
        // an object's marker, the font is the text's, not the marker's.
        internal Font PendingFont
        {
            get { return SelectionLength > 0 ? null : (SelectionStart == _pendingAt ? _pendingFont : null) ?? FrameBefore(SelectionStart)?.TextFont; }
            set
            {
                _pendingFont = value;
                _pendingAt = _pendingFrom = SelectionStart;
            }
        }

        internal Color? PendingColor
        {
            get { return SelectionStart == _pendingAt && SelectionLength == 0 ? _pendingColor : null; }
            set
            {
                _pendingColor = value;
                _pendingAt = _pendingFrom = SelectionStart;
            }
        }

        internal List<T> Of<T>() => _anchors.OfType<T>().OrderBy(a => (a as TextAnchor).Pos).ToList();

        internal void AddAnchor(TextAnchor anchor)
        {
            anchor.Owner = this;
            _anchors.Add(anchor);
            if (anchor is FrameBase)
                SizeMarker((FrameBase)anchor);
            Invalidate();
            NotifyChanged();
        }

        internal void RemoveAnchor(TextAnchor anchor) => _anchors.Remove(anchor);

        internal void InsertAnchored(TextAnchor anchor, int pos, string text) => ReplaceRange(pos, 0, text, anchor);

        // The frame whose marker is at the caret or just before it.
        internal T FrameNear<T>() where T : FrameBase
        {
            int c = SelectionStart;
            List<T> frames = Of<T>();
            return frames.FirstOrDefault(f => f.Pos == c) ?? frames.FirstOrDefault(f => f.Pos == c - 1);
        }

        // Replaces a range of the text; "keep" is the anchor that the new text becomes the range of. Text put in after
        // an object's marker (FrameBefore) or in front of it (FrameAfter) takes the text's font, not the marker's, and
        // the marker keeps its own (at a line's end, Mono moves the last character's font onto the text put in); the
        // empty runs in the marker's font that Mono leaves on the line are dropped (Streamline).
        internal void ReplaceRange(int pos, int len, string text, TextAnchor keep = null)
        {
            if (keep != null)
                _anchors.Remove(keep);
            _busy++;
            FrameBase before = len == 0 ? FrameBefore(pos) ?? FrameAfter(pos) : null;
            Select(pos, len);
            SelectedText = text;
            if (before?.TextFont != null)
            {
                int from = Math.Min(before.Pos + 1, pos);
                Select(from, pos + text.Length - from);
                SelectionFont = before.TextFont;
                Streamline(pos);
                if (before.Pos < pos)
                    SizeMarker(before);
            }
            Select(pos + text.Length, 0);
            Sync(pos, len, text.Length);
            if (keep != null)
            {
                keep.Pos = pos;
                keep.Len = text.Length;
                AddAnchor(keep);
            }
            _busy--;
            NotifyChanged();
            CaretMoved();
        }

        // Runs formatting work on temporary selections; the user's selection comes back afterwards.
        internal void Batch(Action action)
        {
            int start = SelectionStart, length = SelectionLength;
            _busy++;
            try
            {
                action();
            }
            finally
            {
                Select(start, length);
                _busy--;
            }
            NotifyChanged();
        }

        internal void NotifyChanged()
        {
            if (_busy > 0)
                return;
            Record();
            InputFormat.Refresh();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseStyleListChanged() => FormattingStyleListChanged?.Invoke(this, EventArgs.Empty);

        internal void RaiseHeaderFooterActivated(HeaderFooter headerFooter)
        {
            ActiveHeaderFooter = headerFooter;
            HeaderFooterActivated?.Invoke(this, new HeaderFooterEventArgs());
        }

        // Loading or clearing a document drops all anchored objects (each raising its Deleted event), paragraph
        // settings and a pending format.
        internal void ResetDocument()
        {
            List<TextAnchor> gone = _anchors.ToList();
            _anchors.Clear();
            _pendingFont = null;
            _pendingColor = null;
            _pendingAt = -1;
            _text = Text;
            Paras = Enumerable.Range(0, _text.Count(c => c == '\n') + 1).Select(i => new ParaInfo()).ToList();
            AddAnchor(new Section { Format = new SectionFormat() });
            ActiveHeaderFooter = null;
            _lastFrame = null;
            gone.ForEach(Deleted);
        }

        // Paragraph index of a position, and the range of a paragraph (without its closing '\n').
        internal int ParaIndex(int pos)
        {
            int n = 0;
            for (int i = 0; i < pos && i < _text.Length; i++)
                if (_text[i] == '\n')
                    n++;
            return n;
        }

        internal void ParaRange(int pos, out int start, out int end)
        {
            pos = Math.Max(0, Math.Min(pos, _text.Length));
            start = pos == 0 ? 0 : _text.LastIndexOf('\n', pos - 1) + 1;
            end = _text.IndexOf('\n', pos);
            if (end < 0)
                end = _text.Length;
        }

        // The paragraph indexes the selection touches (Mono's SelectionLength counts one more per line break).
        internal IEnumerable<int> SelectedParas()
        {
            int first = ParaIndex(SelectionStart);
            int last = ParaIndex(SelectionStart + SelectedText.Length);
            return Enumerable.Range(first, last - first + 1);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_busy == 0)
                Sync(-1, 0, 0);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (IsHandleCreated && !_topPending)
                _topPending = BeginInvoke((Action)ShowLineTop) != null;
            if (_busy == 0)
                CaretMoved();
        }

        // Mono's RichTextBox raises SelectionChanged when the start moves (Select sets the start, then the
        // length), not when the length changes, so the selection is reported here once it is complete.
        public override int SelectionLength
        {
            get { return base.SelectionLength; }
            set
            {
                bool changed = value != base.SelectionLength;
                base.SelectionLength = value;
                if (changed && _busy == 0)
                    CaretMoved();
            }
        }

        private void CaretMoved()
        {
            int c = SelectionStart;
            _anchors.RemoveAll(a => a is ScriptRun && a.Len == 0 && a.Pos != c);
            if (c != _pendingAt)
            {
                _pendingFont = null;
                _pendingColor = null;
                _pendingAt = -1;
            }
            InputFormat.Refresh();
            UpdateStatusBar();
            InputPositionChanged?.Invoke(this, EventArgs.Empty);
        }

        // A right click in the text outside the selection puts the caret there, as a left click does.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int at = GetCharIndexFromPosition(e.Location);
            if (e.Button == MouseButtons.Right && FrameAt(e.Location) == null && (at < SelectionStart || at > SelectionStart + SelectionLength))
                Select(at, 0);
        }

        // A click on an object (where it is drawn), or next to its marker, raises its Clicked event, a right click
        // on an object its RightClicked event, a click in a link's range raises the link's event, and a click
        // in the main text ends header/footer editing. A click on an object selects it (its marker), so that it
        // can be cut or copied. A click at the height of a line puts the caret on that line (Mono puts a click low
        // on an object's tall line on the next line).
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ActiveHeaderFooter != null)
            {
                ActiveHeaderFooter = null;
                HeaderFooterDeactivated?.Invoke(this, new HeaderFooterEventArgs());
            }
            int at = SelectionStart;
            if (SelectionLength == 0 && at > 0 && GetCharIndexFromPosition(e.Location) == at && GetPositionFromCharIndex(at).Y > e.Y)
                Select(Math.Min(at - 1, GetCharIndexFromPosition(new Point(e.X, GetPositionFromCharIndex(at - 1).Y))), 0);
            bool right = e.Button == MouseButtons.Right;
            FrameBase frame = FrameAt(e.Location);
            if (frame != null)
                Select(frame.Pos, 1);
            else if (!right)
                frame = FrameNear<FrameBase>();
            if (_lastFrame is TextFrame && frame != _lastFrame)
                TextFrameDeactivated?.Invoke(this, new TextFrameEventArgs());
            _lastFrame = frame;
            if (frame is Image)
                (right ? ImageRightClicked : ImageClicked)?.Invoke(this, new ImageEventArgs());
            else if (frame is TextFrame)
                (right ? TextFrameRightClicked : TextFrameClicked)?.Invoke(this, new TextFrameEventArgs());
            else if (frame is ChartFrame)
                (right ? ChartRightClicked : ChartClicked)?.Invoke(this, new ChartEventArgs());
            else if (right || SelectionLength > 0)
                return;
            int c = SelectionStart;
            HypertextLink link = Of<HypertextLink>().FirstOrDefault(l => l.Pos <= c && c < l.Pos + l.Len);
            DocumentLink docLink = Of<DocumentLink>().FirstOrDefault(l => l.Pos <= c && c < l.Pos + l.Len);
            if (link != null)
                HypertextLinkClicked?.Invoke(this, new HypertextLinkEventArgs(link));
            else if (docLink != null)
                DocumentLinkClicked?.Invoke(this, new DocumentLinkEventArgs(docLink));
        }

        // While a header or footer is active, typed characters, Enter and Backspace edit its text instead of the main
        // text. A character or line break typed after an object's marker (FrameBefore) or in front of it (FrameAfter)
        // is put in here, in the text's font (Mono would give it the marker's). A typed character or line break takes
        // the place of the selection, which is removed here first (Mono's own removal of a selected line break left a
        // blank line on screen), in the same undo step as the typing. A pending font or colour is given to the run
        // typed since it was chosen once each key has been handled (Mono formats a character typed at the end of a
        // paragraph wrongly while its key is being handled, and there gives the next one the format of the one before
        // it and puts that one back); after Enter the run starts again after the new paragraph mark, so that the text
        // after it keeps its format. Mono draws again only the part of the line from the caret on, which cuts the
        // glyphs while it measures character by character (see Drawing.cs): the caret's whole line is drawn again.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            bool inserts = !char.IsControl(e.KeyChar) || e.KeyChar == '\r';
            if (ActiveHeaderFooter != null && (inserts || e.KeyChar == '\b'))
            {
                string text = ActiveHeaderFooter.Text;
                ActiveHeaderFooter.Text = e.KeyChar == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + (e.KeyChar == '\r' ? '\n' : e.KeyChar);
                e.Handled = true;
                return;
            }
            if (_ending)
                End();
            _open = _wordAt == SelectionStart && SelectionLength == 0;
            if (InsertionMode == InsertionMode.Overwrite && !char.IsControl(e.KeyChar) && SelectionLength == 0
                && SelectionStart < TextLength && _text[SelectionStart] != '\n')
                SelectionLength = 1;
            if (inserts && SelectionLength > 0)
                ReplaceRange(SelectionStart, SelectedText.Length, "");
            _typed = e.KeyChar;
            Font font = PendingFont;
            Color? color = PendingColor;
            int from = SelectionStart == _pendingAt ? _pendingFrom : SelectionStart;
            base.OnKeyPress(e);
            if (!e.Handled && inserts && SelectionLength == 0 && (FrameBefore(SelectionStart) ?? FrameAfter(SelectionStart))?.TextFont != null)
            {
                ReplaceRange(SelectionStart, 0, e.KeyChar == '\r' ? "\n" : e.KeyChar.ToString());
                e.Handled = true;
            }
            Point at = GetPositionFromCharIndex(SelectionStart);
            Invalidate(new Rectangle(0, at.Y, ClientSize.Width, LineHeight(GetLineFromCharIndex(SelectionStart))));
            if (e.Handled || !inserts || font == null && color == null)
                return;
            if (SelectionStart == _pendingAt)
                _pendingAt++;
            if (e.KeyChar == '\r')
            {
                _pendingFrom = _pendingAt;
                return;
            }
            BeginInvoke(new Action(() =>
            {
                int end = SelectionStart;
                if (end <= from)
                    return;
                _busy++;
                Select(from, end - from);
                if (font != null)
                    SelectionFont = font;
                if (color != null)
                    SelectionColor = color.Value;
                Select(end, 0);
                _busy--;
                InputFormat.Refresh();
            }));
        }

        // Ctrl+Z undoes through the history kept here, not Mono's, and Ctrl+C, Ctrl+X and Ctrl+V go through Copy,
        // Cut and Paste (with the objects); on Ctrl+A the selection that the KeyDown handlers made stands (Mono's
        // text box selects all once more, and that collapses a selection of the whole text when it ends at a line
        // break). Page Down and Page Up (with Shift too) page where Mono's paging fails (Page), else they are Mono's,
        // and the selection follows the caret (CaretPaged). While a header or footer is active, Delete (at the end of
        // its text) does nothing.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyData == (Keys.Control | Keys.Z))
                Undo();
            else if (e.KeyData == (Keys.Control | Keys.C))
                Copy();
            else if (e.KeyData == (Keys.Control | Keys.X))
                Cut();
            else if (e.KeyData == (Keys.Control | Keys.V))
                Paste();
            else if ((e.KeyData & ~Keys.Shift) == Keys.PageDown || (e.KeyData & ~Keys.Shift) == Keys.PageUp)
            {
                if (!(e.Handled = Page(e.KeyCode == Keys.PageDown, e.Shift)))
                    BeginInvoke((Action)(() => CaretPaged(e.Shift)));
            }
            e.Handled |= e.KeyData == (Keys.Control | Keys.Z) || e.KeyData == (Keys.Control | Keys.C) || e.KeyData == (Keys.Control | Keys.X)
                || e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Control | Keys.A) || (ActiveHeaderFooter != null && e.KeyCode == Keys.Delete);
        }

        // Called after each change. The first change of an edit group puts the document as it was before it
        // (the state taken when the last group ended) on the undo history. A group is what one command, one
        // message, changes; characters typed one after the other at the caret stay one group up to a space
        // or a line break.
        private void Record()
        {
            if (!_open)
            {
                _undo.Push(_state);
                _redo.Clear();
            }
            _wordAt = _typed > ' ' || _typed == '\b' ? SelectionStart : -1;
            _typed = '\0';
            Keep();
        }

        // Keeps the group open until the current message has been handled; then its state is taken.
        private void Keep()
        {
            _open = true;
            if (_ending)
                return;
            _ending = true;
            if (IsHandleCreated)
                BeginInvoke(new Action(End));
            else
                End();
        }

        // RtfOf moves the selection, and so the view, to read the alignments, and Mono's SelectionLength can
        // count more than is selected: the line at the top of the view (scrolled to from below) and the
        // selection (from its text) are put back. Mono makes the caret shown as tall as the line it was on before
        // each move (it keeps the right height only in its own count): it is made again, as on getting the focus. Mono
        // does not always report the caret's move after an edit (Backspace of the only character): the status bar
        // shows where the group left it.
        private void End()
        {
            _ending = false;
            _open = false;
            int start = SelectionStart, length = SelectedText.Length, top = GetCharIndexFromPosition(Point.Empty);
            _busy++;
            _state = new UndoState
            {
                Rtf = RtfOf(0, TextLength), Start = start, Length = length,
                Paras = Paras.Select(p => p.Clone()).ToList(), Anchors = _anchors.Select(a => a.Clone()).ToList()
            };
            Select(TextLength, 0);
            Select(top, 0);
            Select(start, length);
            if (Focused && length == 0)
                TextLayout.GetType().GetMethod("CaretHasFocus", Inner).Invoke(TextLayout, null);
            _busy--;
            UpdateStatusBar();
        }

        // An object changed outside an edit group: the current state keeps a copy of it as it is now. It is a new
        // step, so a redo history ends there, as in Record, and the program is told (its Redo button follows).
        internal void KeepChange(TextAnchor anchor)
        {
            int i = _open ? -1 : _state.Anchors.FindIndex(a => a.Original == anchor);
            if (i < 0)
                return;
            _state.Anchors[i] = anchor.Clone();
            if (_redo.Count == 0)
                return;
            _redo.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        // The objects' markers are sized again: Mono reads their RTF back in the text's size.
        private void Restore(Stack<UndoState> from, Stack<UndoState> to)
        {
            if (from.Count == 0)
                return;
            if (_ending)
                End();
            to.Push(_state);
            UndoState s = from.Pop();
            _busy++;
            // Mono may paint while it loads the text (when it scrolls to a line taller than the view), and it
            // fails painting a selection that lies beyond the text loaded so far: the selection goes first.
            Select(0, 0);
            Rtf = PageBreaks(Unjustify(s.Rtf, new List<int>()));
            _text = Text;
            Paras = s.Paras;
            _anchors.Clear();
            _anchors.AddRange(s.Anchors.Select(a => a.Revert()));
            Of<FrameBase>().ForEach(SizeMarker);
            Select(s.Start, s.Length);
            _busy--;
            Keep();
            NotifyChanged();
            CaretMoved();
        }

        // Brings the anchors and paragraph settings in line with the text. A known edit (p, rem, ins) is
        // used as it is; otherwise (p < 0) the edit is found from the common prefix and suffix, the suffix
        // ending at the caret, which stands after the inserted text. Where objects went, the text is drawn again
        // (Mono draws only the edited line), and the line break that an object's marker stood before gets the text's
        // font back (Mono gives it the marker's, as tall as the object, when it deletes the marker or reads it from
        // RTF); Mono's own tidying of a line's runs (Streamline) drops the empty runs in the marker's font that are left
        // at the line's start, where text typed later would go in. An object's marker that the edit ends in front of is
        // sized again, in the edit's own undo step (Mono gives it the font of the text put in or joined to it; the lines
        // below it are drawn again), and text that Mono put in there (its paste) gets the text's font, not the marker's.
        // Each object gone raises its Deleted event (Deleted).
        private void Sync(int p, int rem, int ins)
        {
            string now = Text;
            bool mono = p < 0;
            if (p < 0 || now.Length != _text.Length - rem + ins)
            {
                if (now == _text)
                    return;
                int max = Math.Min(_text.Length, now.Length);
                int s = 0, sMax = Math.Min(max, now.Length - Math.Min(SelectionStart, now.Length));
                while (s < sMax && _text[_text.Length - 1 - s] == now[now.Length - 1 - s])
                    s++;
                p = 0;
                while (p < max - s && _text[p] == now[p])
                    p++;
                rem = _text.Length - s - p;
                ins = now.Length - s - p;
            }
            List<TextAnchor> gone = ApplyEdit(p, rem, ins, now);
            _text = now;
            if (gone.Count > 0)
                Invalidate();
            FrameBase next = FrameAfter(p + ins);
            if (next?.TextFont != null)
            {
                _busy++;
                Batch(() =>
                {
                    if (mono)
                    {
                        Select(p, ins);
                        SelectionFont = next.TextFont;
                    }
                    SizeMarker(next);
                    Invalidate();
                });
                _busy--;
            }
            foreach (TextAnchor a in gone)
            {
                Font font = (a as FrameBase)?.TextFont;
                if (font != null && (p == now.Length || now[p] == '\n'))
                    Batch(() =>
                    {
                        Select(p, p < now.Length ? 1 : 0);
                        SelectionFont = font;
                        Streamline(p);
                    });
                Deleted(a);
            }
            NotifyChanged();
        }

        // The program is told of an object that went (it clears its object selection then).
        private void Deleted(TextAnchor a)
        {
            if (a is Image)
                ImageDeleted?.Invoke(this, new ImageEventArgs());
            else if (a is TextFrame)
                TextFrameDeleted?.Invoke(this, new TextFrameEventArgs());
            else if (a is ChartFrame)
                ChartDeleted?.Invoke(this, new ChartEventArgs());
        }

        private List<TextAnchor> ApplyEdit(int p, int rem, int ins, string now)
        {
            int k = ParaIndex(p);
            int removed = _text.Substring(p, rem).Count(c => c == '\n');
            int added = now.Substring(p, ins).Count(c => c == '\n');
            ParaInfo basis = Paras[Math.Min(k, Paras.Count - 1)];
            Paras.RemoveRange(k + 1, Math.Min(removed, Paras.Count - k - 1));
            for (int n = 0; n < added; n++)
                Paras.Insert(k + 1, basis.Clone());
            int paraCount = now.Count(c => c == '\n') + 1;
            while (Paras.Count < paraCount)
                Paras.Add(new ParaInfo());
            Paras.RemoveRange(paraCount, Paras.Count - paraCount);

            List<TextAnchor> gone = new List<TextAnchor>();
            foreach (TextAnchor a in _anchors)
            {
                if (a.Len == 0 && !a.Inclusive)
                {
                    a.Pos = MapEnd(a.Pos, p, rem, ins, false);
                    continue;
                }
                int start = MapStart(a.Pos, p, rem, ins, a.Inclusive), end = MapEnd(a.Pos + a.Len, p, rem, ins, a.Inclusive);
                if (a.Len > 0 && end <= start)
                    gone.Add(a);
                a.Pos = start;
                a.Len = Math.Max(0, end - start);
            }
            List<Section> sections = Of<Section>();
            for (int i = 1; i < sections.Count; i++)
                if (sections[i].Pos == sections[i - 1].Pos)
                    gone.Add(sections[i]);
            _anchors.RemoveAll(gone.Contains);
            return gone;
        }

        private static int MapStart(int x, int p, int rem, int ins, bool inclusive)
        {
            if (x < p)
                return x;
            if (x >= p + rem && (x > p || !inclusive))
                return x + ins - rem;
            return inclusive ? p : p + ins;
        }

        private static int MapEnd(int x, int p, int rem, int ins, bool inclusive)
        {
            if (x < p || (x == p && (rem > 0 || !inclusive)))
                return x;
            if (x >= p + rem)
                return x + ins - rem;
            return inclusive ? p + ins : p;
        }
    }
}
