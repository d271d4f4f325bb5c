// Stand-in for the RibbonLib Ribbon: instead of the Windows ribbon, a Control docked at the top
// that reads the ribbon markup (a plain XML manifest resource of the form's assembly, named by
// ResourceName) when its form loads and draws it with WinForms: a TabControl (one page per tab,
// contextual tabs only while their group is available), a GroupBox per group, Buttons,
// CheckBoxes and ContextMenuStrip drop-downs. Each widget is named "cmd" + command id. None of
// them but the font boxes takes the keyboard focus: the document keeps it through a click.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RibbonLib.Controls;

namespace RibbonLib
{
    public class Ribbon : Control
    {
        private readonly Dictionary<uint, BaseRibbonControl> _controls = new Dictionary<uint, BaseRibbonControl>();
        private readonly Dictionary<uint, List<object>> _widgets = new Dictionary<uint, List<object>>();
        private readonly Dictionary<string, uint> _ids = new Dictionary<string, uint>();
        private readonly Dictionary<uint, string> _labels = new Dictionary<uint, string>();
        private readonly TabControl _tabs = new TabsWidget { Dock = DockStyle.Fill };
        private Form _form;

        public Ribbon()
        {
            Dock = DockStyle.Top;
            Controls.Add(_tabs);
        }

        public bool Minimized { get; set; }
        public string ResourceName { get; set; }
        public string ShortcutTableResourceName { get; set; }

        public Bitmap ConvertToUIImage(Bitmap bitmap)
        {
            return bitmap;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (_form == null && Parent is Form)
            {
                _form = (Form)Parent;
                _form.Load += Form_Load;
            }
        }

        internal void Register(BaseRibbonControl control)
        {
            _controls[control.CommandID] = control;
            control.RefreshWidgets();
        }

        internal BaseRibbonControl ControlOf(uint id)
        {
            BaseRibbonControl control;
            return _controls.TryGetValue(id, out control) ? control : null;
        }

        internal string LabelOf(uint id)
        {
            string label;
            return _labels.TryGetValue(id, out label) ? label : null;
        }

        internal IEnumerable<object> WidgetsOf(uint id)
        {
            List<object> list;
            return _widgets.TryGetValue(id, out list) ? list : Enumerable.Empty<object>();
        }

        internal void Clicked(uint id, object widget)
        {
            ControlOf(id)?.Click(widget);
        }

        internal ToolStripDropDown MenuOf(object widget)
        {
            Control c = widget as Control;
            return c != null ? c.ContextMenuStrip : ((ToolStripDropDownItem)widget).DropDown;
        }

        internal void ShowTab(TabPage page, bool show)
        {
            if (show && !_tabs.TabPages.Contains(page))
                _tabs.TabPages.Add(page);
            else if (!show)
                _tabs.TabPages.Remove(page);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            XElement root;
            using (Stream stream = _form.GetType().Assembly.GetManifestResourceStream(ResourceName))
                root = XDocument.Load(stream).Root;
            foreach (XElement command in root.Descendants("Command"))
            {
                uint id = (uint)command.Attribute("Id");
                _ids[(string)command.Attribute("Name")] = id;
                _labels[id] = (string)command.Attribute("Label");
            }
            XElement view = root.Element("Views").Element("Ribbon");
            SuspendLayout();
            Height = 136;
            // File (the application menu), the quick access toolbar and help sit in a column
            // left of the tabs.
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 58, FlowDirection = FlowDirection.TopDown };
            foreach (XElement item in view.Elements("ApplicationMenu").Concat(view.Elements("QuickAccessToolbar").Elements()).Concat(view.Elements("HelpButton")))
            {
                Control widget = Widget(item);
                widget.Width = 54;
                bar.Controls.Add(widget);
            }
            Controls.Add(bar);
            foreach (XElement tab in view.Elements("Tabs").Elements("Tab"))
                _tabs.TabPages.Add(Tab(tab));
            foreach (XElement group in view.Elements("ContextualTabs").Elements("TabGroup"))
            {
                foreach (XElement tab in group.Elements("Tab"))
                    Track(IdOf(group), Tab(tab));
            }
            ResumeLayout();
            _form.BeginInvoke((MethodInvoker)delegate
            {
                foreach (BaseRibbonGallery gallery in _controls.Values.OfType<BaseRibbonGallery>().ToList())
                    gallery.EnsureReady();
                foreach (RibbonRecentItems recent in _controls.Values.OfType<RibbonRecentItems>())
                    recent.RefreshWidgets();
            });
        }

        private uint IdOf(XElement e)
        {
            string name = (string)e.Attribute("CommandName");
            return name == null ? 0 : _ids[name];
        }

        private string LabelOf(XElement e)
        {
            return e.Attribute("CommandName") == null ? (string)e.Attribute("Label") : LabelOf(IdOf(e));
        }

        // Names the widget after its command and lets the command's control show on it.
        private T Bind<T>(XElement e, T widget)
        {
            uint id = IdOf(e);
            if (id == 0)
                return widget;
            if (widget is Control)
                (widget as Control).Name = "cmd" + id;
            else if (widget is ToolStripItem)
                (widget as ToolStripItem).Name = "cmd" + id;
            return Track(id, widget);
        }

        private T Track<T>(uint id, T widget)
        {
            List<object> list;
            if (!_widgets.TryGetValue(id, out list))
                _widgets[id] = list = new List<object>();
            list.Add(widget);
            ControlOf(id)?.Refresh(widget);
            return widget;
        }

        private TabPage Tab(XElement tab)
        {
            TabPage page = new TabPage(LabelOf(tab));
            FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
            page.Controls.Add(groups);
            foreach (XElement group in tab.Elements("Group"))
            {
                // Three rows of widgets per group; the width follows the columns they need.
                FlowLayoutPanel items = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Location = new Point(3, 15), Size = new Size(2000, 72) };
                foreach (XElement item in group.Elements())
                    items.Controls.Add(Widget(item));
                items.PerformLayout();
                items.Width = items.Controls.Cast<Control>().Max(c => c.Right + 1);
                GroupBox box = new GroupBox { Text = LabelOf(group), Margin = new Padding(2, 0, 2, 0) };
                box.Size = new Size(Math.Max(items.Width, TextRenderer.MeasureText(box.Text, box.Font).Width + 10) + 6, 91);
                box.Controls.Add(items);
                groups.Controls.Add(Bind(group, box));
            }
            return Bind(tab, page);
        }

        private static bool HasMenu(XElement e)
        {
            string kind = e.Name.LocalName;
            return kind == "ApplicationMenu" || kind == "DropDownButton" || kind == "SplitButton" || kind.EndsWith("Gallery");
        }

        private Control Widget(XElement e)
        {
            uint id = IdOf(e);
            string kind = e.Name.LocalName;
            if (kind == "FontControl")
                return Bind(e, RibbonFontControl.CreateWidget(this, id));
            // Toggles, check boxes and the main part of a split button gallery show their state.
            ButtonBase button = kind == "ToggleButton" || kind == "CheckBox" || kind == "SplitButtonGallery"
                ? new ToggleWidget { Appearance = kind == "CheckBox" ? Appearance.Normal : Appearance.Button }
                : (ButtonBase)new ButtonWidget();
            button.Text = LabelOf(e);
            button.Margin = new Padding(1);
            button.Size = new Size(TextRenderer.MeasureText(button.Text, button.Font).Width + (kind == "CheckBox" ? 24 : 12), 22);
            if (HasMenu(e))
                button.ContextMenuStrip = Menu(e);
            if (HasMenu(e) && kind != "SplitButtonGallery")
                button.Click += (s, a) => button.ContextMenuStrip.Show(button, 0, button.Height);
            else
                button.Click += (s, a) => Clicked(id, button);
            Bind(e, button);
            if (kind != "SplitButtonGallery")
                return button;
            Button arrow = new ButtonWidget { Text = "\u25be", Size = new Size(18, 22), Margin = new Padding(0, 1, 1, 1) };
            arrow.Click += (s, a) => button.ContextMenuStrip.Show(button, 0, button.Height);
            FlowLayoutPanel split = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            split.Controls.Add(button);
            split.Controls.Add(arrow);
            return split;
        }

        private ContextMenuStrip Menu(XElement e)
        {
            uint id = IdOf(e);
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += (s, a) => (ControlOf(id) as BaseRibbonGallery)?.EnsureReady();
            foreach (XElement child in e.Elements())
            {
                if (child.Name.LocalName == "RecentItems")
                {
                    uint recent = IdOf(child);
                    menu.Opening += (s, a) => ControlOf(recent)?.Refresh(menu);
                    Track(recent, menu);
                    continue;
                }
                uint childId = IdOf(child);
                ToolStripMenuItem item = new ToolStripMenuItem(LabelOf(child));
                if (HasMenu(child))
                    item.DropDown = Menu(child);
                if (!HasMenu(child) || child.Name.LocalName == "SplitButtonGallery")
                    item.Click += (s, a) => Clicked(childId, item);
                menu.Items.Add(Bind(child, item));
            }
            return menu;
        }
    }

    // A tab strip that takes no keyboard focus: Mono's TabControl focuses itself when its tab
    // changes, and the control that had the focus gets it back (while the form loads, none had
    // it: the form's first control gets it).
    internal sealed class TabsWidget : TabControl
    {
        private Control _focused;

        public TabsWidget()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            base.OnDeselecting(e);
            _focused = FindForm()?.ActiveControl;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (Focused && _focused != null)
                _focused.Focus();
            else if (Focused)
                FindForm().SelectNextControl(null, true, true, true, true);
        }
    }

    // A Button that takes no keyboard focus and that tests (and the ribbon) can still click:
    // ((IButtonControl)w).PerformClick() (Button's own clicks only a button that can take it).
    internal sealed class ButtonWidget : Button, IButtonControl
    {
        public ButtonWidget()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        public new void PerformClick()
        {
            if (Enabled)
                OnClick(EventArgs.Empty);
        }
    }

    // A CheckBox that takes no keyboard focus and that tests (and the ribbon) can click like a
    // Button: ((IButtonControl)w).PerformClick().
    internal sealed class ToggleWidget : CheckBox, IButtonControl
    {
        public ToggleWidget()
        {
            AutoCheck = false;
            SetStyle(ControlStyles.Selectable, false);
        }

        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            if (Enabled)
                OnClick(EventArgs.Empty);
        }
    }
}
