// Stand-in for the TXTextControl engine: the dialogs and proofing. Unlike a real engine, each dialog is one
// plain form with a PropertyGrid on the object it edits (changes show at once; Cancel puts the old values
// back; the control reports a change only after OK), OK and Cancel. Find and Replace open a small modeless
// form over RichTextBox.Find. Spell checking asks the spell checker component set as SpellChecker (its
// public bool IsWordKnown(string), called by reflection) and draws a red line under unknown words after the
// control paints.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TXTextControl.DataVisualization;

namespace TXTextControl
{
    internal class TabSettings
    {
        private readonly TextControl _tc;

        internal TabSettings(TextControl tc) => _tc = tc;

        // Kept per paragraph: Mono's RichTextBox ignores SelectionTabs.
        [Description("Tab positions of the selected paragraphs, in pixels.")]
        public int[] TabPositions
        {
            get { return _tc.InputFormat.Para.Tabs; }
            set
            {
                foreach (int k in _tc.SelectedParas())
                    _tc.Paras[k].Tabs = value ?? new int[0];
                _tc.NotifyChanged();
            }
        }
    }

    internal class StyleSettings
    {
        [Description("A new name adds a style.")]
        public string Name { get; set; }

        public string FontFamily { get; set; }

        [Description("In points.")]
        public float FontSize { get; set; }

        public bool Bold { get; set; }
    }

    public partial class TextControl
    {
        private static readonly Regex WordPattern = new Regex(@"\p{L}[\p{L}']*");
        private Component _spellChecker;
        private MethodInfo _isWordKnown;
        private bool _spellCheck;

        public Component SpellChecker
        {
            get { return _spellChecker; }
            set
            {
                _spellChecker = value;
                _isWordKnown = value?.GetType().GetMethod("IsWordKnown", new[] { typeof(string) });
                Invalidate();
            }
        }

        public bool IsSpellCheckingEnabled
        {
            get { return _spellCheck; }
            set
            {
                _spellCheck = value;
                Invalidate();
            }
        }

        public DialogResult ParagraphFormatDialog() => EditDialog(this, "Paragraph", Selection.ParagraphFormat);

        public DialogResult TabDialog() => EditDialog(this, "Tabs", new TabSettings(this));

        public DialogResult ListFormatDialog() => EditDialog(this, "Bullets and Numbering", InputFormat, "List");

        public DialogResult FontDialog() => EditDialog(this, "Font", InputFormat, "Font");

        // Edits the style at the caret; a new name adds a style. OK applies the style to the selection.
        public DialogResult FormattingStylesDialog()
        {
            string name = InputFormat.StyleName;
            StyleDef def = InputFormat.Styles[name];
            // Only a style's font family, size and bold can be edited here, whereas the library's
            // formatting styles also hold the other character and paragraph attributes.
            StyleSettings settings = new StyleSettings
            {
                Name = name,
                FontFamily = def.Family ?? Font.FontFamily.Name,
                FontSize = def.Size > 0 ? def.Size : Font.SizeInPoints,
                Bold = def.Bold
            };
            DialogResult result = EditDialog(this, "Formatting Styles", settings);
            if (result != DialogResult.OK || string.IsNullOrEmpty(settings.Name))
                return result;
            if (!InputFormat.Styles.TryGetValue(settings.Name, out def))
            {
                InputFormat.Styles[settings.Name] = def = new StyleDef();
                InputFormat.StyleList.Add(settings.Name);
                RaiseStyleListChanged();
            }
            def.Family = settings.FontFamily;
            def.Size = settings.FontSize;
            def.Bold = settings.Bold;
            InputFormat.StyleName = settings.Name;
            return result;
        }

        // Page 3 of a real engine's dialog is the page frame, shown on its own grid; on the other pages all the
        // section's settings are on one grid.
        public DialogResult SectionFormatDialog(int page) =>
            page == 3 ? EditDialog(this, "Page Frame", Sections.GetItem().Format.PageFrame) : EditDialog(this, "Section Format", Sections.GetItem().Format);

        public DialogResult TableFormatDialog()
        {
            Table table = Tables.GetItem();
            return table == null ? DialogResult.Cancel : EditDialog(this, "Table Cell", table.Cells.GetItem().CellFormat);
        }

        public DialogResult ImageAttributesDialog()
        {
            Image image = Images.GetItem();
            return image == null ? DialogResult.Cancel : EditDialog(this, "Image", image);
        }

        public DialogResult TextFrameAttributesDialog()
        {
            TextFrame frame = TextFrames.GetItem();
            return frame == null ? DialogResult.Cancel : EditDialog(this, "Text Frame", frame);
        }

        public DialogResult ChartLayoutDialog()
        {
            ChartFrame chart = Charts.GetItem();
            return chart == null ? DialogResult.Cancel : EditDialog(this, "Chart Layout", chart);
        }

        public void Find() => ShowFindForm(false);

        public void Replace() => ShowFindForm(true);

        // Goes through the unknown words from the caret on, one at a time: Change, Ignore or Close.
        public DialogResult SpellCheckDialog()
        {
            using (Form form = new Form { Text = "Spelling", ClientSize = new Size(380, 110), FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent })
            {
                Label label = new Label { Location = new Point(10, 10), Size = new Size(360, 20) };
                // The box starts with the unknown word itself and no suggestions are offered,
                // unlike the library's spelling dialog, which lists suggestions from the spell
                // checker.
                TextBox box = new TextBox { Location = new Point(10, 36), Width = 360 };
                Button change = new Button { Text = "Change", Location = new Point(130, 74) };
                Button ignore = new Button { Text = "Ignore", Location = new Point(210, 74) };
                Button close = new Button { Text = "Close", Location = new Point(290, 74), DialogResult = DialogResult.OK };
                form.Controls.AddRange(new Control[] { label, box, change, ignore, close });
                form.CancelButton = close;
                int from = SelectionStart;
                Match word = null;
                Action next = () =>
                {
                    word = WordPattern.Matches(_text).Cast<Match>().FirstOrDefault(w => w.Index >= from && !IsWordKnown(w.Value));
                    change.Enabled = ignore.Enabled = box.Enabled = word != null;
                    label.Text = word == null ? "The spelling check is complete." : "Not in the dictionary: " + word.Value;
                    box.Text = word?.Value ?? "";
                    if (word != null)
                        Select(word.Index, word.Length);
                };
                change.Click += (s, e) =>
                {
                    ReplaceRange(word.Index, word.Length, box.Text);
                    from = word.Index + box.Text.Length;
                    next();
                };
                ignore.Click += (s, e) =>
                {
                    from = word.Index + word.Length;
                    next();
                };
                next();
                return form.ShowDialog(FindForm());
            }
        }

        internal bool IsWordKnown(string word)
        {
            return _isWordKnown == null || (bool)_isWordKnown.Invoke(_spellChecker, new object[] { word });
        }

        // Over an object, the text's context menu does not open: the right click opens the object's. Before a paint, the
        // runs of the text's last line are moved back to its text (RunsBack).
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x007B && FrameAt(PointToClient(new Point((short)(long)m.LParam, (short)((long)m.LParam >> 16)))) != null)
                return;
            if (m.Msg == 0x000F)
                RunsBack(LayoutLine((int)Inside(TextLayout, "Lines") - 1));
            Action markersBack = m.Msg == 0x000F ? HideMarkers() : null;
            base.WndProc(ref m);
            markersBack?.Invoke();
            if (m.Msg == 0x000F)
                DrawMarksAndObjects();
            if (m.Msg == 0x000F && _spellCheck && _isWordKnown != null && TextLength > 0)
                DrawSpellingMarks();
        }

        private void DrawSpellingMarks()
        {
            int first = GetCharIndexFromPosition(Point.Empty), last = GetCharIndexFromPosition(new Point(ClientSize.Width, ClientSize.Height));
            using (Graphics g = CreateGraphics())
            {
                foreach (Match w in WordPattern.Matches(_text))
                {
                    if (w.Index + w.Length < first || w.Index > last || IsWordKnown(w.Value))
                        continue;
                    Point a = GetPositionFromCharIndex(w.Index), b = GetPositionFromCharIndex(w.Index + w.Length);
                    int y = a.Y + Font.Height - 1;
                    g.DrawLine(Pens.Red, a.X, y, b.Y == a.Y ? b.X : ClientSize.Width, y);
                }
            }
        }

        private void ShowFindForm(bool replace)
        {
            Form form = new Form { Text = replace ? "Replace" : "Find", ClientSize = new Size(360, replace ? 104 : 44), FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent };
            TextBox what = new TextBox { Location = new Point(90, 10), Width = 160, Text = SelectedText };
            TextBox with = new TextBox { Location = new Point(90, 40), Width = 160, Visible = replace };
            Button findNext = new Button { Text = "Find Next", Location = new Point(264, 8), Width = 88 };
            Button replaceOne = new Button { Text = "Replace", Location = new Point(264, 38), Width = 88, Visible = replace };
            Button replaceAll = new Button { Text = "Replace All", Location = new Point(264, 68), Width = 88, Visible = replace };
            form.Controls.AddRange(new Control[]
            {
                new Label { Text = "Find what:", Location = new Point(8, 13), AutoSize = true },
                new Label { Text = "Replace with:", Location = new Point(8, 43), AutoSize = true, Visible = replace },
                what, with, findNext, replaceOne, replaceAll
            });
            form.AcceptButton = findNext;
            findNext.Click += (s, e) => FindNext(what.Text);
            replaceOne.Click += (s, e) =>
            {
                if (what.Text.Length > 0 && string.Equals(SelectedText, what.Text, StringComparison.OrdinalIgnoreCase))
                    ReplaceRange(SelectionStart, SelectionLength, with.Text);
                FindNext(what.Text);
            };
            replaceAll.Click += (s, e) => ReplaceAll(what.Text, with.Text);
            form.Show(FindForm());
        }

        internal bool FindNext(string what)
        {
            if (what.Length == 0)
                return false;
            // The search never matches case or whole words, and the form has no options for
            // either, whereas the library's Find and Replace dialogs offer them.
            int at = Find(what, Math.Min(SelectionStart + SelectionLength, TextLength), RichTextBoxFinds.None);
            if (at < 0)
                at = Find(what, 0, RichTextBoxFinds.None);
            if (at < 0)
                return false;
            Select(at, what.Length);
            if (IsHandleCreated)
                ScrollToCaret();
            return true;
        }

        internal int ReplaceAll(string what, string with)
        {
            int count = 0;
            for (int at = what.Length == 0 ? -1 : Find(what, 0, RichTextBoxFinds.None); at >= 0;
                at = at + with.Length > TextLength ? -1 : Find(what, at + with.Length, RichTextBoxFinds.None))
            {
                ReplaceRange(at, what.Length, with);
                count++;
            }
            return count;
        }

        // A PropertyGrid on the object (only the properties of one category when one is given). When the owner is a
        // TextControl, its Changed and ...Changed events wait while the dialog is open and come once, after OK.
        internal static DialogResult EditDialog(IWin32Window owner, string title, object target, string category = null)
        {
            List<Action> undo = new List<Action>();
            CategoryView view = new CategoryView(target, category);
            Snapshot(target, view.GetProperties(), undo, true);
            TextControl tc = owner as TextControl;
            if (tc != null)
                tc._busy++;
            DialogResult result;
            using (Form form = new Form { Text = title, ClientSize = new Size(380, 420), MinimizeBox = false, MaximizeBox = false,
                ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent })
            {
                PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = view };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(grid);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                try
                {
                    result = form.ShowDialog(tc?.FindForm() ?? owner);
                    if (result != DialogResult.OK)
                        for (int i = undo.Count - 1; i >= 0; i--)
                            undo[i]();
                }
                finally
                {
                    if (tc != null)
                        tc._busy--;
                }
            }
            if (tc != null && result == DialogResult.OK)
                tc.NotifyChanged();
            return result;
        }

        private static void Snapshot(object target, PropertyDescriptorCollection properties, List<Action> undo, bool top)
        {
            foreach (PropertyDescriptor pd in properties)
            {
                object value = pd.GetValue(target);
                if (top && value != null && pd.Converter is ExpandableObjectConverter)
                    Snapshot(value, TypeDescriptor.GetProperties(value), undo, false);
                else if (!pd.IsReadOnly)
                    undo.Add(() =>
                    {
                        if (!Equals(pd.GetValue(target), value))
                            pd.SetValue(target, value);
                    });
            }
        }

        // The browsable properties of an object, or those of one category (Mono's PropertyGrid does not filter).
        private class CategoryView : CustomTypeDescriptor
        {
            private readonly object _target;
            private readonly string _category;

            public CategoryView(object target, string category) : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target))
            {
                _target = target;
                _category = category;
            }

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) => new PropertyDescriptorCollection(
                base.GetProperties(new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>().Where(p => _category == null || p.Category == _category).ToArray());

            public override object GetPropertyOwner(PropertyDescriptor pd) => _target;
        }
    }
}
