// Stand-in for the TXTextControl word-processing engine (which is not available): enums, delegates, event
// arguments and small value holders that the program uses. Written from the program's call sites only.
using System;
using System.Drawing;

namespace TXTextControl
{
    public enum BorderStyle { None, FixedSingle, Fixed3D }

    public enum ViewMode { PrintLayout, Draft }

    public enum RulerBarAlignment { Top, Left }

    public enum HorizontalAlignment { Left, Center, Right, Justify }

    public enum VerticalAlignment { Top, Center, Bottom }

    // Inline must be 0; MoveWithText and FixedOnPage are the anchoring bits, the others the wrap styles.
    [Flags]
    public enum FrameInsertionMode
    {
        Inline = 0,
        AboveTheText = 1,
        BelowTheText = 2,
        DisplaceText = 4,
        DisplaceCompleteLines = 8,
        MoveWithText = 16,
        FixedOnPage = 32
    }

    // Same bit as FrameInsertionMode.DisplaceText.
    public enum ImageInsertionMode { DisplaceText = 4 }

    /// <summary>
    /// Only DisplaceText is defined in this stub, whereas the library's image and text frame
    /// insertion modes also have the other wrap and anchoring values.
    /// </summary>
    public enum TextFrameInsertionMode { DisplaceText = 4 }

    public enum ZOrder { BringToFront, BringForward, SendBackward, SendToBack }

    public enum InsertionMode { InsertText, Overwrite }

    public enum SectionBreakKind { BeginAtNewLine, BeginAtNewPage }

    public enum HeaderFooterType { Header, Footer, HeaderFirst, FooterFirst }

    public enum StreamType { MSWord, RichTextFormat, InternalUnicodeFormat, WordprocessingML, AdobePDF, HTMLFormat, PlainText }

    public enum StringStreamType { RichTextFormat, PlainText, HTMLFormat }

    public enum NumberFormat { NONE, ARABIC, UPPERLETTER, LOWERLETTER, UPPERROMAN, LOWERROMAN }

    public enum TableAddPosition { Before, After }

    public enum ClipboardFormat { RichTextFormat, PlainText, HTMLFormat, Image }

    public delegate void HypertextLinkEventHandler(object sender, HypertextLinkEventArgs e);

    public delegate void DocumentLinkEventHandler(object sender, DocumentLinkEventArgs e);

    public delegate void ImageEventHandler(object sender, ImageEventArgs e);

    public delegate void TextFrameEventHandler(object sender, TextFrameEventArgs e);

    public delegate void HeaderFooterEventHandler(object sender, HeaderFooterEventArgs e);

    public class HypertextLinkEventArgs : EventArgs
    {
        internal HypertextLinkEventArgs(HypertextLink link) { HypertextLink = link; }

        public HypertextLink HypertextLink { get; }
    }

    public class DocumentLinkEventArgs : EventArgs
    {
        internal DocumentLinkEventArgs(DocumentLink link) { DocumentLink = link; }

        public DocumentLink DocumentLink { get; }
    }

    /// <summary>
    /// Carries no data in this stub, whereas the library's ImageEventArgs gives the image the event
    /// concerns.
    /// </summary>
    public class ImageEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Carries no data in this stub, whereas the library's TextFrameEventArgs gives the text frame.
    /// </summary>
    public class TextFrameEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Carries no data in this stub, whereas the library's HeaderFooterEventArgs gives the header
    /// or footer.
    /// </summary>
    public class HeaderFooterEventArgs : EventArgs
    {
    }

    public interface IFormattedText
    {
        Selection Selection { get; }
    }

    public class DisplayColors
    {
        public Color DarkShadowColor { get; set; } = SystemColors.ControlDark;

        public Color DesktopColor { get; set; } = SystemColors.AppWorkspace;

        public Color LightShadowColor { get; set; } = SystemColors.ControlLight;
    }

    public class StatusBarDisplayColors
    {
        public Color FrameColor { get; set; } = SystemColors.ControlDark;
    }
}
