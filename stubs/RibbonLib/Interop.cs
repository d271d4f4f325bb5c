// Stand-in for RibbonLib.Interop: property keys, values, collections and the font enums the
// program uses. Everything is a plain managed object; nothing here talks to COM.
using System.Collections.Generic;

namespace RibbonLib.Interop
{
    /// <summary>
    /// Has no fields and compares by reference, so a key matches, for example in PropertySet's
    /// dictionary, only when it is the same RibbonProperties instance. The library's PropertyKey is
    /// a struct of format id and property id and compares by value.
    /// </summary>
    public sealed class PropertyKey
    {
        internal PropertyKey()
        {
        }
    }

    public struct PropVariant
    {
        private readonly object _value;

        internal PropVariant(object value)
        {
            _value = value;
        }

        public object Value
        {
            get { return _value; }
        }
    }

    public enum HRESULT
    {
        S_OK = 0,
        E_FAIL = -2147467259
    }

    public enum ContextAvailability
    {
        NotAvailable,
        Available
    }

    public enum FontProperties
    {
        NotAvailable,
        NotSet,
        Set
    }

    public enum FontUnderline
    {
        NotAvailable,
        NotSet,
        Set
    }

    public enum FontVerticalPosition
    {
        NotAvailable,
        NotSet,
        SuperScript,
        SubScript
    }

    /// <summary>
    /// Has only Clear, Add and GetItem. The framework's IUICollection also has GetCount, Insert,
    /// RemoveAt and Replace.
    /// </summary>
    public interface IUICollection
    {
        void Clear();
        void Add(object item);
        void GetItem(uint index, out object item);
    }

    public interface IUISimplePropertySet
    {
        HRESULT GetValue(ref PropertyKey key, out PropVariant value);
    }

    public interface IPropertyStore
    {
        HRESULT GetValue(ref PropertyKey key, ref PropVariant pv);
    }

    // Fields, not properties: the program passes them by ref.
    public static class RibbonProperties
    {
        public static PropertyKey SelectedItem = new PropertyKey();
        public static PropertyKey RecentItems = new PropertyKey();
        public static PropertyKey Label = new PropertyKey();
        public static PropertyKey Pinned = new PropertyKey();
        public static PropertyKey FontProperties_ChangedProperties = new PropertyKey();
        public static PropertyKey FontProperties_Family = new PropertyKey();
        public static PropertyKey FontProperties_Size = new PropertyKey();
    }

    public class FontPropertyStore
    {
        private readonly IPropertyStore _store;

        public FontPropertyStore(IPropertyStore store)
        {
            _store = store;
        }

        public string Family
        {
            get { return Get(RibbonProperties.FontProperties_Family) as string; }
        }

        public decimal Size
        {
            get { return (decimal)(Get(RibbonProperties.FontProperties_Size) ?? 0m); }
        }

        private object Get(PropertyKey key)
        {
            PropVariant pv = new PropVariant();
            _store.GetValue(ref key, ref pv);
            return pv.Value;
        }
    }

    internal sealed class PropertySet : IUISimplePropertySet, IPropertyStore
    {
        internal readonly Dictionary<PropertyKey, object> Values = new Dictionary<PropertyKey, object>();

        public HRESULT GetValue(ref PropertyKey key, out PropVariant value)
        {
            object v;
            bool found = Values.TryGetValue(key, out v);
            value = new PropVariant(v);
            return found ? HRESULT.S_OK : HRESULT.E_FAIL;
        }

        HRESULT IPropertyStore.GetValue(ref PropertyKey key, ref PropVariant pv)
        {
            return GetValue(ref key, out pv);
        }
    }

    internal sealed class UICollection : IUICollection
    {
        internal readonly List<object> Items = new List<object>();
        internal System.Action Changed;

        public void Clear()
        {
            Items.Clear();
            Changed?.Invoke();
        }

        public void Add(object item)
        {
            Items.Add(item);
            Changed?.Invoke();
        }

        public void GetItem(uint index, out object item)
        {
            item = index < Items.Count ? Items[(int)index] : null;
        }
    }
}
