// Stand-in for the ribbon font control: family and size boxes, bold, italic, underline,
// strikethrough, subscript and superscript toggles and two colour buttons with a small palette.
// While the family or size list is open, the highlighted item (not the one under the pointer)
// raises PreviewEvent, and the list closing without a choice raises CancelPreviewEvent; a choice
// or any other change raises ExecuteEvent at once.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;

namespace RibbonLib.Controls
{
    public class RibbonFontControl : BaseRibbonControl
    {
        private static readonly string[] Sizes = { "8", "9", "10", "11", "12", "14", "16", "18", "20", "24", "28", "36", "48", "72" };
        private static readonly Color[] Palette = { Color.Black, Color.White, Color.Gray, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple };
        private string _family = string.Empty;
        private decimal _size;
        private FontProperties _bold, _italic, _strikethrough;
        private FontUnderline _underline;
        private FontVerticalPosition _vertical;
        private Color _fore = SystemColors.WindowText, _back = SystemColors.Window;
        private bool _updating, _previewing;

        public RibbonFontControl(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public string Family { get { return _family; } set { _family = value; RefreshWidgets(); } }
        public decimal Size { get { return _size; } set { _size = value; RefreshWidgets(); } }
        public FontProperties Bold { get { return _bold; } set { _bold = value; RefreshWidgets(); } }
        public FontProperties Italic { get { return _italic; } set { _italic = value; RefreshWidgets(); } }
        public FontProperties Strikethrough { get { return _strikethrough; } set { _strikethrough = value; RefreshWidgets(); } }
        public FontUnderline Underline { get { return _underline; } set { _underline = value; RefreshWidgets(); } }
        public FontVerticalPosition VerticalPositioning { get { return _vertical; } set { _vertical = value; RefreshWidgets(); } }
        public Color ForegroundColor { get { return _fore; } set { _fore = value; RefreshWidgets(); } }
        public Color BackgroundColor { get { return _back; } set { _back = value; RefreshWidgets(); } }

        public event EventHandler<ExecuteEventArgs> PreviewEvent;
        public event EventHandler<ExecuteEventArgs> CancelPreviewEvent;

        internal override void Refresh(object widget)
        {
            Control panel = (Control)widget;
            string n = "cmd" + CommandID + "_";
            panel.Enabled = Enabled;
            _updating = true;
            panel.Controls[n + "family"].Text = _family;
            panel.Controls[n + "size"].Text = _size == 0 ? string.Empty : _size.ToString("0.##", CultureInfo.CurrentCulture);
            ((CheckBox)panel.Controls[n + "bold"]).Checked = _bold == FontProperties.Set;
            ((CheckBox)panel.Controls[n + "italic"]).Checked = _italic == FontProperties.Set;
            ((CheckBox)panel.Controls[n + "underline"]).Checked = _underline == FontUnderline.Set;
            ((CheckBox)panel.Controls[n + "strikethrough"]).Checked = _strikethrough == FontProperties.Set;
            ((CheckBox)panel.Controls[n + "subscript"]).Checked = _vertical == FontVerticalPosition.SubScript;
            ((CheckBox)panel.Controls[n + "superscript"]).Checked = _vertical == FontVerticalPosition.SuperScript;
            panel.Controls[n + "forecolor"].ForeColor = _fore;
            panel.Controls[n + "backcolor"].BackColor = _back;
            _updating = false;
        }

        // Sets the new value on the control, then raises ExecuteEvent with the changed
        // properties (ChangedProperties) and the whole font store (CurrentValue). A preview
        // raises PreviewEvent with the same shape and leaves the control's value as it is.
        private void Change(Action set, PropertyKey key, object value, bool preview = false)
        {
            if (_updating)
                return;
            _previewing = preview;
            if (preview)
            {
                PreviewEvent?.Invoke(this, new ExecuteEventArgs(null, Current(), Properties(key, value)));
                return;
            }
            set();
            Execute(null, Current(), Properties(key, value));
        }

        /// <summary>
        /// Toggles and colour buttons pass a null key, so their ChangedProperties set is empty. The
        /// framework's font control names the changed property there.
        /// </summary>
        private static PropertySet Properties(PropertyKey key, object value)
        {
            PropertySet changed = new PropertySet();
            if (key != null)
                changed.Values[key] = value;
            PropertySet properties = new PropertySet();
            properties.Values[RibbonProperties.FontProperties_ChangedProperties] = changed;
            return properties;
        }

        /// <summary>
        /// Holds only family and size. The framework's font property store also carries bold,
        /// italic, underline, strikethrough, vertical position and both colours.
        /// </summary>
        private PropertySet Current()
        {
            PropertySet current = new PropertySet();
            current.Values[RibbonProperties.FontProperties_Family] = _family;
            current.Values[RibbonProperties.FontProperties_Size] = _size;
            return current;
        }

        // The list closed without a choice: CancelPreviewEvent carries the values from before the
        // preview (CurrentValue), and the boxes show them again.
        private void EndPreview()
        {
            if (!_previewing)
                return;
            _previewing = false;
            CancelPreviewEvent?.Invoke(this, new ExecuteEventArgs(null, Current(), Properties(null, null)));
            RefreshWidgets();
        }

        private void SetFamily(string family, bool preview)
        {
            if (family != _family || preview)
                Change(() => Family = family, RibbonProperties.FontProperties_Family, family, preview);
        }

        private void SetSize(string text, bool preview)
        {
            decimal size;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out size) && size > 0 && (size != _size || preview))
                Change(() => Size = size, RibbonProperties.FontProperties_Size, size, preview);
        }

        private static FontProperties Flip(FontProperties p)
        {
            return p == FontProperties.Set ? FontProperties.NotSet : FontProperties.Set;
        }

        // The widget: named parts "cmd<id>_family", "_size", "_bold", "_italic", "_underline",
        // "_strikethrough", "_subscript", "_superscript", "_forecolor", "_backcolor".
        internal static Control CreateWidget(Ribbon ribbon, uint id)
        {
            Func<RibbonFontControl> font = () => ribbon.ControlOf(id) as RibbonFontControl;
            string n = "cmd" + id + "_";
            FlowLayoutPanel panel = new FlowLayoutPanel { Size = new Size(220, 50), Margin = new Padding(1) };
            ComboBox family = new ComboBox { Name = n + "family", Width = 160, Margin = new Padding(1) };
            foreach (FontFamily f in FontFamily.Families)
                family.Items.Add(f.Name);
            ComboBox size = new ComboBox { Name = n + "size", Width = 50, Margin = new Padding(1) };
            size.Items.AddRange(Sizes);
            Action endPreview = () => font()?.EndPreview();
            Wire(family, (text, preview) => font()?.SetFamily(text, preview), endPreview);
            Wire(size, (text, preview) => font()?.SetSize(text, preview), endPreview);
            panel.Controls.Add(family);
            panel.Controls.Add(size);
            panel.SetFlowBreak(size, true);
            Toggle(panel, n + "bold", "B", font, c => c.Bold = Flip(c.Bold));
            Toggle(panel, n + "italic", "I", font, c => c.Italic = Flip(c.Italic));
            Toggle(panel, n + "underline", "U", font, c => c.Underline = c.Underline == FontUnderline.Set ? FontUnderline.NotSet : FontUnderline.Set);
            Toggle(panel, n + "strikethrough", "S", font, c => c.Strikethrough = Flip(c.Strikethrough));
            Toggle(panel, n + "subscript", "x\u2082", font, c => c.VerticalPositioning = c.VerticalPositioning == FontVerticalPosition.SubScript ? FontVerticalPosition.NotSet : FontVerticalPosition.SubScript);
            Toggle(panel, n + "superscript", "x\u00b2", font, c => c.VerticalPositioning = c.VerticalPositioning == FontVerticalPosition.SuperScript ? FontVerticalPosition.NotSet : FontVerticalPosition.SuperScript);
            ColorButton(panel, n + "forecolor", "A", font, (c, color) => c.ForegroundColor = color);
            ColorButton(panel, n + "backcolor", "ab", font, (c, color) => c.BackgroundColor = color);
            return panel;
        }

        // In the open list the highlighted item is previewed and a click on an item (or Enter) is
        // the choice. The list closes before Enter reaches the box, so the end of a preview waits
        // until a choice had its turn. Enter in the box gives the keyboard back to the form's first
        // control, the document (as TabsWidget does while the form loads).
        private static void Wire(ComboBox box, Action<string, bool> commit, Action endPreview)
        {
            box.SelectedIndexChanged += (s, e) => commit(box.SelectedItem as string ?? box.Text, box.DroppedDown);
            box.SelectionChangeCommitted += (s, e) => commit(box.SelectedItem as string ?? box.Text, false);
            box.DropDownClosed += (s, e) => box.BeginInvoke(endPreview);
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    commit(box.Text, false);
                    box.FindForm()?.SelectNextControl(null, true, true, true, true);
                }
            };
            box.Leave += (s, e) => commit(box.Text, false);
        }

        private static void Toggle(Control panel, string name, string text, Func<RibbonFontControl> font, Action<RibbonFontControl> flip)
        {
            CheckBox box = new ToggleWidget { Name = name, Text = text, Appearance = Appearance.Button, Size = new Size(24, 22), Margin = new Padding(1) };
            box.Click += (s, e) =>
            {
                RibbonFontControl c = font();
                if (c != null)
                    c.Change(() => flip(c), null, null);
            };
            panel.Controls.Add(box);
        }

        private static void ColorButton(Control panel, string name, string text, Func<RibbonFontControl> font, Action<RibbonFontControl, Color> set)
        {
            Button button = new ButtonWidget { Name = name, Text = text, Size = new Size(28, 22), Margin = new Padding(1), ContextMenuStrip = new ContextMenuStrip() };
            foreach (Color color in Palette)
            {
                Bitmap swatch = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(swatch))
                    g.Clear(color);
                ToolStripMenuItem item = new ToolStripMenuItem(color.Name, swatch) { Name = color.Name };
                item.Click += (s, e) =>
                {
                    RibbonFontControl c = font();
                    if (c != null)
                        c.Change(() => set(c, color), null, null);
                };
                button.ContextMenuStrip.Items.Add(item);
            }
            button.Click += (s, e) => button.ContextMenuStrip.Show(button, 0, button.Height);
            panel.Controls.Add(button);
        }
    }
}
