// Stand-in for the RibbonLib property sets: plain value holders for gallery items, gallery
// commands and recent items.
using System.Drawing;
using RibbonLib.Interop;

namespace RibbonLib
{
    public class GalleryItemPropertySet
    {
        public string Label { get; set; }
        public uint CategoryID { get; set; }
        public Bitmap ItemImage { get; set; }
    }

    // A gallery item that stands for a registered RibbonButton: shown with its label and image,
    // a click raises that button's ExecuteEvent.
    public class GalleryCommandPropertySet
    {
        public uint CommandID { get; set; }
        public uint CategoryID { get; set; }
    }

    public class RecentItemsPropertySet : IUISimplePropertySet
    {
        public string Label { get; set; }
        public bool Pinned { get; set; }

        public HRESULT GetValue(ref PropertyKey key, out PropVariant value)
        {
            value = new PropVariant(key == RibbonProperties.Label ? (object)Label : key == RibbonProperties.Pinned ? (object)Pinned : null);
            return value.Value == null ? HRESULT.E_FAIL : HRESULT.S_OK;
        }
    }
}
