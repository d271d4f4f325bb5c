// Stand-in for RibbonLib.Controls: each control registers with its Ribbon under its command id,
// keeps its state and shows it on the WinForms widgets the Ribbon drew for that id.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;

namespace RibbonLib.Controls.Events
{
    public class ExecuteEventArgs : EventArgs
    {
        internal ExecuteEventArgs(PropertyKey key, object currentValue, IUISimplePropertySet properties)
        {
            Key = key == null ? null : new PropertyKeyRef(key);
            CurrentValue = new PropVariantRef(new PropVariant(currentValue));
            CommandExecutionProperties = properties;
        }

        public PropertyKeyRef Key { get; private set; }
        public PropVariantRef CurrentValue { get; private set; }
        public IUISimplePropertySet CommandExecutionProperties { get; private set; }
    }

    public sealed class PropertyKeyRef
    {
        internal PropertyKeyRef(PropertyKey key)
        {
            PropertyKey = key;
        }

        public PropertyKey PropertyKey { get; private set; }
    }

    public sealed class PropVariantRef
    {
        internal PropVariantRef(PropVariant value)
        {
            PropVariant = value;
        }

        public PropVariant PropVariant { get; private set; }
    }
}

namespace RibbonLib.Controls
{
    public abstract class BaseRibbonControl
    {
        private bool _enabled = true;
        private string _label;
        internal bool BoolValue;

        protected BaseRibbonControl(Ribbon ribbon, uint commandId)
        {
            Ribbon = ribbon;
            CommandID = commandId;
            ribbon.Register(this);
        }

        internal Ribbon Ribbon { get; private set; }
        public uint CommandID { get; private set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; RefreshWidgets(); }
        }

        public string Label
        {
            get { return _label ?? Ribbon.LabelOf(CommandID); }
            set { _label = value; RefreshWidgets(); }
        }

        public event EventHandler<ExecuteEventArgs> ExecuteEvent;

        internal void SetBool(bool value)
        {
            BoolValue = value;
            RefreshWidgets();
        }

        internal void RefreshWidgets()
        {
            foreach (object w in Ribbon.WidgetsOf(CommandID))
                Refresh(w);
        }

        internal virtual void Refresh(object widget)
        {
            Control c = widget as Control;
            if (c != null)
            {
                c.Enabled = _enabled;
                c.Text = Label;
                if (c is CheckBox)
                    ((CheckBox)c).Checked = BoolValue;
            }
            ToolStripMenuItem t = widget as ToolStripMenuItem;
            if (t != null)
            {
                t.Enabled = _enabled;
                t.Text = Label;
                t.Checked = BoolValue;
            }
        }

        internal virtual void Click(object widget)
        {
            Execute(null, null, null);
        }

        internal void Execute(PropertyKey key, object value, IUISimplePropertySet properties)
        {
            ExecuteEvent?.Invoke(this, new ExecuteEventArgs(key, value, properties));
        }
    }

    public class RibbonButton : BaseRibbonControl
    {
        public RibbonButton(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public Bitmap LargeImage { get; set; }
    }

    public class RibbonHelpButton : BaseRibbonControl
    {
        public RibbonHelpButton(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }
    }

    public class RibbonDropDownButton : BaseRibbonControl
    {
        public RibbonDropDownButton(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }
    }

    public class RibbonTab : BaseRibbonControl
    {
        public RibbonTab(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }
    }

    public class RibbonGroup : BaseRibbonControl
    {
        public RibbonGroup(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }
    }

    public class RibbonToggleButton : BaseRibbonControl
    {
        public RibbonToggleButton(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public bool BooleanValue
        {
            get { return BoolValue; }
            set { SetBool(value); }
        }

        /// <summary>
        /// Flips the state and then raises ExecuteEvent with Key null and a CurrentValue whose
        /// value is null. The Windows Ribbon framework instead passes the BooleanValue key and the
        /// new state, so handlers here have to read BooleanValue.
        /// </summary>
        internal override void Click(object widget)
        {
            SetBool(!BoolValue);
            base.Click(widget);
        }
    }

    public class RibbonCheckBox : BaseRibbonControl
    {
        public RibbonCheckBox(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public bool BooleanValue
        {
            get { return BoolValue; }
            set { SetBool(value); }
        }

        /// <summary>
        /// As in RibbonToggleButton, ExecuteEvent comes with no key and a null value. The framework
        /// passes the BooleanValue key and the new state.
        /// </summary>
        internal override void Click(object widget)
        {
            SetBool(!BoolValue);
            base.Click(widget);
        }
    }

    // The tab pages of a contextual tab group are in the ribbon's TabControl only while Available.
    public class RibbonTabGroup : BaseRibbonControl
    {
        private ContextAvailability _available;

        public RibbonTabGroup(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public ContextAvailability ContextAvailable
        {
            get { return _available; }
            set { _available = value; RefreshWidgets(); }
        }

        internal override void Refresh(object widget)
        {
            Ribbon.ShowTab((TabPage)widget, _available == ContextAvailability.Available);
        }
    }

    // A gallery's drop-down lists its ItemsSource (under the Categories as headings) and is
    // rebuilt whenever either collection changes.
    public abstract class BaseRibbonGallery : BaseRibbonControl
    {
        private readonly UICollection _items = new UICollection();
        private readonly UICollection _categories = new UICollection();
        private uint _selected = uint.MaxValue;
        private int _version;
        private bool _ready;

        protected BaseRibbonGallery(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
            _items.Changed = _categories.Changed = () => { _version++; RefreshWidgets(); };
        }

        public IUICollection ItemsSource
        {
            get { return _items; }
        }

        public IUICollection Categories
        {
            get { return _categories; }
        }

        public uint SelectedItem
        {
            get { return _selected; }
            set { _selected = value; RefreshWidgets(); }
        }

        public event EventHandler<EventArgs> ItemsSourceReady;
        public event EventHandler<EventArgs> CategoriesReady;

        internal void EnsureReady()
        {
            if (_ready)
                return;
            _ready = true;
            CategoriesReady?.Invoke(this, EventArgs.Empty);
            ItemsSourceReady?.Invoke(this, EventArgs.Empty);
        }

        internal override void Refresh(object widget)
        {
            base.Refresh(widget);
            ToolStripDropDown menu = Ribbon.MenuOf(widget);
            if (!(menu.Tag is int) || (int)menu.Tag != _version)
            {
                Fill(menu);
                menu.Tag = _version;
            }
            foreach (ToolStripMenuItem item in menu.Items.OfType<ToolStripMenuItem>().Where(i => i.Tag is int))
                item.Checked = (uint)(int)item.Tag == _selected;
        }

        private void Fill(ToolStripDropDown dropDown)
        {
            ToolStripItemCollection menu = dropDown.Items;
            menu.Clear();
            List<object> items = _items.Items;
            bool[] shown = new bool[items.Count];
            foreach (GalleryItemPropertySet category in _categories.Items.OfType<GalleryItemPropertySet>())
            {
                menu.Add(new ToolStripLabel(category.Label) { Font = new Font(dropDown.Font, FontStyle.Bold) });
                for (int i = 0; i < items.Count; i++)
                {
                    if (!shown[i] && CategoryOf(items[i]) == category.CategoryID)
                    {
                        shown[i] = true;
                        menu.Add(ItemFor(i, items[i]));
                    }
                }
            }
            for (int i = 0; i < items.Count; i++)
            {
                if (!shown[i])
                    menu.Add(ItemFor(i, items[i]));
            }
        }

        private static uint CategoryOf(object item)
        {
            GalleryCommandPropertySet command = item as GalleryCommandPropertySet;
            return command != null ? command.CategoryID : ((GalleryItemPropertySet)item).CategoryID;
        }

        private ToolStripItem ItemFor(int index, object item)
        {
            GalleryCommandPropertySet command = item as GalleryCommandPropertySet;
            if (command != null)
            {
                RibbonButton button = Ribbon.ControlOf(command.CommandID) as RibbonButton;
                ToolStripMenuItem commandItem = new ToolStripMenuItem(button != null ? button.Label : Ribbon.LabelOf(command.CommandID),
                    button != null ? button.LargeImage : null) { Name = "cmd" + command.CommandID, Enabled = button == null || button.Enabled };
                commandItem.Click += (s, e) => Ribbon.Clicked(command.CommandID, commandItem);
                return commandItem;
            }
            GalleryItemPropertySet p = (GalleryItemPropertySet)item;
            ToolStripMenuItem t = new ToolStripMenuItem(p.Label ?? (index + 1).ToString(), p.ItemImage) { Name = "cmd" + CommandID + "_" + index, Tag = index };
            t.Click += (s, e) =>
            {
                SelectedItem = (uint)index;
                Execute(RibbonProperties.SelectedItem, (uint)index, null);
            };
            return t;
        }
    }

    public class RibbonDropDownGallery : BaseRibbonGallery
    {
        public RibbonDropDownGallery(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }
    }

    // The main part raises ExecuteEvent with Key null; the arrow opens the gallery.
    public class RibbonSplitButtonGallery : BaseRibbonGallery
    {
        public RibbonSplitButtonGallery(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public bool BooleanValue
        {
            get { return BoolValue; }
            set { SetBool(value); }
        }
    }

    // Shown at the end of the application menu: one item per entry (click opens it) with a
    // "Pinned" sub-item that toggles the pin.
    public class RibbonRecentItems : BaseRibbonControl
    {
        private IList<RecentItemsPropertySet> _items = new List<RecentItemsPropertySet>();

        public RibbonRecentItems(Ribbon ribbon, uint commandId) : base(ribbon, commandId)
        {
        }

        public IList<RecentItemsPropertySet> RecentItems
        {
            get { return _items; }
            set { _items = value; RefreshWidgets(); }
        }

        internal override void Refresh(object widget)
        {
            ToolStripItemCollection menu = ((ToolStripDropDown)widget).Items;
            for (int i = menu.Count - 1; i >= 0; i--)
            {
                if (menu[i].Tag == this)
                    menu.RemoveAt(i);
            }
            menu.Add(new ToolStripSeparator { Tag = this });
            menu.Add(new ToolStripLabel(Label) { Tag = this });
            for (int i = 0; i < _items.Count; i++)
            {
                int index = i;
                ToolStripMenuItem item = new ToolStripMenuItem(_items[i].Label) { Name = "cmd" + CommandID + "_" + i, Checked = _items[i].Pinned, Tag = this };
                item.Click += (s, e) => Execute(RibbonProperties.SelectedItem, (uint)index, null);
                ToolStripMenuItem pin = new ToolStripMenuItem("Pinned") { Name = item.Name + "_pin", Checked = _items[i].Pinned };
                pin.Click += (s, e) => TogglePin(index);
                item.DropDownItems.Add(pin);
                menu.Add(item);
            }
        }

        private void TogglePin(int index)
        {
            object[] sets = new object[_items.Count];
            for (int i = 0; i < sets.Length; i++)
                sets[i] = new RecentItemsPropertySet { Label = _items[i].Label, Pinned = _items[i].Pinned != (i == index) };
            Execute(RibbonProperties.RecentItems, sets, null);
            RefreshWidgets();
        }
    }
}
