// Stand-in for the TXTextControl engine: objects anchored at character positions of the document (frames,
// charts, document targets, links, application fields) and their collections. Unlike a real engine, an
// image, text frame or chart is one marker character (U+25A3) in the text, at least as tall and as wide as
// the object, over which its picture, box or chart is drawn (Drawing.cs); a field's or link's text is an
// ordinary range of the document. Anchors move with the text as the user edits. Cut and Copy remember the
// objects in the selection; Paste puts copies of them in while the clipboard still holds that text (a copied
// chart gets a chart object of its own).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TXTextControl
{
    // Base of everything that sits at a character position: Pos is 0-based, Len the number of characters.
    public abstract class TextAnchor
    {
        internal TextControl Owner;
        internal int Pos;
        internal int Len;

        // An inclusive range takes in text typed at either of its ends (tables, sub/superscript runs).
        internal virtual bool Inclusive => false;

        // The object that this one is a copy of (see Clone).
        internal TextAnchor Original;

        // For a pasted object and for the undo history.
        internal virtual TextAnchor Clone()
        {
            TextAnchor copy = (TextAnchor)MemberwiseClone();
            copy.Original = this;
            return copy;
        }

        // Undo and Redo put a copy's values back into its original (the object that the program may hold).
        internal virtual TextAnchor Revert()
        {
            CopyFields(this, Original, typeof(object));
            return Original;
        }

        // Copies the fields of "from" that its type and base types up to "stop" declare.
        internal static void CopyFields(object from, object to, Type stop)
        {
            for (Type t = from.GetType(); t != stop; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, f.GetValue(from));
        }
    }

    public abstract class FrameBase : TextAnchor
    {
        internal Point Location;
        internal int ZIndex;
        private Size _size = new Size(2880, 2880);

        // The font of the text where the object went in, for text put in right after its marker.
        internal Font TextFont;

        public HorizontalAlignment Alignment { get; set; }

        public FrameInsertionMode InsertionMode { get; set; }

        // In twips. The line that holds the object's marker is at least as tall as the object (Drawing.cs).
        public Size Size { get => _size; set { _size = value; Owner?.SizeMarker(this); } }

        public void ChangeZOrder(ZOrder zOrder)
        {
            List<FrameBase> frames = Owner == null ? new List<FrameBase>() : Owner.Of<FrameBase>();
            int max = frames.Count == 0 ? 0 : frames.Max(f => f.ZIndex);
            int min = frames.Count == 0 ? 0 : frames.Min(f => f.ZIndex);
            switch (zOrder)
            {
                case ZOrder.BringToFront: ZIndex = max + 1; break;
                case ZOrder.SendToBack: ZIndex = min - 1; break;
                case ZOrder.BringForward: ZIndex++; break;
                case ZOrder.SendBackward: ZIndex--; break;
            }
            Owner?.Invalidate();
        }

        internal void Place(TextControl tc, int textPosition, FrameInsertionMode mode)
        {
            if (mode != FrameInsertionMode.Inline && (mode & (FrameInsertionMode.MoveWithText | FrameInsertionMode.FixedOnPage)) == 0)
                mode |= FrameInsertionMode.MoveWithText;
            InsertionMode = mode;
            int pos = textPosition < 0 ? tc.SelectionStart : Math.Min(textPosition, tc.TextLength);
            tc.InsertAnchored(this, pos, TextControl.Marker.ToString());
        }
    }

    public class Image : FrameBase
    {
        internal System.Drawing.Image Picture;
    }

    public class TextFrame : FrameBase
    {
        public TextFrame(Size size) => Size = size;
    }

    public class DocumentTarget : TextAnchor
    {
        public DocumentTarget(string targetName) => TargetName = targetName;

        public string TargetName { get; set; }

        public int Start => Owner == null ? 0 : Pos + 1;

        public void ScrollTo()
        {
            if (Owner == null)
                return;
            Owner.Select(Pos, 0);
            Owner.ScrollToCaret();
        }
    }

    // A link: its text is a range of the document, shown blue and underlined.
    public abstract class LinkBase : TextAnchor
    {
        private string _text;

        internal LinkBase(string text) => _text = text ?? "";

        public string Text
        {
            get { return Owner == null ? _text : Owner.DocText.Substring(Pos, Len); }
            set
            {
                _text = value ?? "";
                if (Owner != null)
                {
                    Owner.ReplaceRange(Pos, Len, _text, this);
                    Show();
                }
            }
        }

        // Shows the link's text blue and underlined; the caret goes after it, where the format before the link
        // is pending for the text typed next.
        internal void Show()
        {
            Owner.Select(Pos, 0);
            Font font = Owner.SelectionFontOrDefault;
            Color color = Owner.SelectionColor;
            Owner.Select(Pos, Len);
            Owner.SelectionColor = Color.Blue;
            Owner.SelectionFont = new Font(Owner.SelectionFontOrDefault, Owner.SelectionFontOrDefault.Style | FontStyle.Underline);
            Owner.Select(Pos + Len, 0);
            Owner.PendingFont = font;
            Owner.PendingColor = color;
        }
    }

    public class HypertextLink : LinkBase
    {
        public HypertextLink(string text, string target) : base(text) => Target = target;

        public string Target { get; set; }
    }

    public class DocumentLink : LinkBase
    {
        public DocumentLink(string text, DocumentTarget target) : base(text) => DocumentTarget = target;

        public DocumentTarget DocumentTarget { get; set; }
    }

    public class ApplicationField : TextAnchor
    {
        private string _text;
        private bool _shown;
        internal Font _font;
        internal Color _color;

        internal ApplicationField(string typeName, string[] parameters, string text)
        {
            TypeName = typeName;
            Parameters = parameters;
            _text = text ?? "";
        }

        public string TypeName { get; }

        public string[] Parameters { get; set; }

        public bool Editable { get; set; } = true;

        public bool DoubledInputPosition { get; set; }

        public bool ShowActivated { get => _shown; set { _shown = value; Owner?.Invalidate(); } }

        public int Start => Owner == null ? 0 : Pos + 1;

        public int Length => Owner == null ? _text.Length : Len;

        // Once the field is in a document, setting the text replaces the field's range there. The new text keeps the
        // format of the field's text, also after the field was empty (Mono gives it the format of the character
        // before it).
        public string Text
        {
            get { return Owner == null ? _text : Owner.DocText.Substring(Pos, Len); }
            set
            {
                _text = value ?? "";
                if (Owner == null)
                    return;
                TextControl tc = Owner;
                if (Len > 0)
                    tc.Batch(() =>
                    {
                        tc.Select(Pos, 1);
                        _font = tc.SelectionFont;
                        _color = tc.SelectionColor;
                    });
                tc.ReplaceRange(Pos, Len, _text, this);
                if (_font != null && Len > 0)
                    tc.Batch(() =>
                    {
                        tc.Select(Pos, Len);
                        tc.SelectionFont = _font;
                        tc.SelectionColor = _color;
                    });
            }
        }
    }

    public partial class TextControl
    {
        private static string _clipText = "";
        private static List<FrameBase> _clipFrames = new List<FrameBase>();

        public new void Copy()
        {
            if (Remember())
                base.Copy();
        }

        public new void Cut()
        {
            if (Remember())
                base.Cut();
        }

        // The selected text and its objects, with positions counted from the start of the selection (Mono's
        // SelectionLength counts one more per line break). With nothing selected the clipboard stays as it is
        // (Mono's would put empty RTF there, which fails when pasted): false.
        private bool Remember()
        {
            int start = SelectionStart, end = start + SelectedText.Length;
            if (end == start)
                return false;
            _clipText = DocText.Substring(start, end - start);
            _clipFrames = Of<FrameBase>().Where(f => f.Pos >= start && f.Pos < end).Select(f => (FrameBase)f.Clone()).ToList();
            _clipFrames.ForEach(f => f.Pos -= start);
            return true;
        }

        // While the clipboard holds the text last cut or copied here, pasting puts that text in with copies
        // of its objects; false otherwise.
        private bool PasteObjects()
        {
            if (_clipFrames.Count == 0 || System.Windows.Forms.Clipboard.GetText() != _clipText)
                return false;
            int at = SelectionStart;
            ReplaceRange(at, SelectionLength, _clipText);
            foreach (FrameBase f in _clipFrames)
            {
                TextAnchor copy = f.Clone();
                copy.Pos += at;
                AddAnchor(copy);
            }
            return true;
        }
    }

    // Base of the stand-in's collections: each has Count and can be enumerated.
    public abstract class ObjectCollection<T> : IEnumerable<T>
    {
        internal abstract List<T> Items { get; }

        public int Count => Items.Count;

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class AnchorCollection<T> : ObjectCollection<T> where T : TextAnchor
    {
        internal readonly TextControl Tc;

        internal AnchorCollection(TextControl tc) => Tc = tc;

        internal override List<T> Items => Tc.Of<T>();

        // The object whose range holds the caret (ends included), or null.
        internal T AtCaret()
        {
            int c = Tc.SelectionStart;
            return Items.FirstOrDefault(a => a.Pos <= c && c <= a.Pos + a.Len);
        }
    }

    public class ImageCollection : AnchorCollection<Image>
    {
        internal ImageCollection(TextControl tc) : base(tc) { }

        public Image GetItem() => Tc.FrameNear<Image>();

        public bool Add(Image image, Point location, int textPosition, ImageInsertionMode insertionMode)
        {
            if (!Load(image))
                return false;
            image.Location = location;
            image.Place(Tc, textPosition, (FrameInsertionMode)insertionMode);
            return true;
        }

        public bool Add(Image image, HorizontalAlignment alignment, int textPosition, ImageInsertionMode insertionMode)
        {
            if (!Load(image))
                return false;
            image.Alignment = alignment;
            image.Place(Tc, textPosition, (FrameInsertionMode)insertionMode);
            return true;
        }

        // An image without a picture asks for its file: Cancel adds nothing, a file that cannot be read as a
        // picture is refused with an error. The image takes the picture's size.
        private bool Load(Image image)
        {
            if (image.Picture == null)
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*" })
                {
                    if (dialog.ShowDialog(Tc.FindForm()) != DialogResult.OK)
                        return false;
                    try
                    {
                        image.Picture = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(dialog.FileName)));
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(Tc.FindForm(), e.Message, "Error loading image", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            image.Size = new Size(image.Picture.Width * TextControl.Twips, image.Picture.Height * TextControl.Twips);
            return true;
        }
    }

    public class TextFrameCollection : AnchorCollection<TextFrame>
    {
        internal TextFrameCollection(TextControl tc) : base(tc) { }

        public TextFrame GetItem() => Tc.FrameNear<TextFrame>();

        public bool Add(TextFrame textFrame, Point location, int textPosition, TextFrameInsertionMode insertionMode)
        {
            textFrame.Location = location;
            textFrame.Place(Tc, textPosition, (FrameInsertionMode)insertionMode);
            return true;
        }

        public bool Add(TextFrame textFrame, HorizontalAlignment alignment, int textPosition, TextFrameInsertionMode insertionMode)
        {
            textFrame.Alignment = alignment;
            textFrame.Place(Tc, textPosition, (FrameInsertionMode)insertionMode);
            return true;
        }
    }

    public class FrameCollection : AnchorCollection<FrameBase>
    {
        internal FrameCollection(TextControl tc) : base(tc) { }

        public FrameBase GetItem() => Tc.FrameNear<FrameBase>();
    }

    public class DocumentTargetCollection : AnchorCollection<DocumentTarget>
    {
        internal DocumentTargetCollection(TextControl tc) : base(tc) { }

        public DocumentTarget GetItem()
        {
            int c = Tc.SelectionStart;
            return Items.FirstOrDefault(t => t.Pos == c);
        }

        // A target without a name, or with a name already in the document, is rejected.
        public bool Add(DocumentTarget target)
        {
            if (string.IsNullOrEmpty(target.TargetName) || Items.Any(t => t.TargetName == target.TargetName))
                return false;
            target.Pos = Tc.SelectionStart;
            target.Len = 0;
            Tc.AddAnchor(target);
            return true;
        }
    }

    public class HypertextLinkCollection : AnchorCollection<HypertextLink>
    {
        internal HypertextLinkCollection(TextControl tc) : base(tc) { }

        public HypertextLink GetItem() => AtCaret();

        // The link's text goes in at the caret, shown blue and underlined.
        public bool Add(HypertextLink link)
        {
            Tc.InsertAnchored(link, Tc.SelectionStart, link.Text);
            link.Show();
            return true;
        }
    }

    public class DocumentLinkCollection : AnchorCollection<DocumentLink>
    {
        internal DocumentLinkCollection(TextControl tc) : base(tc) { }

        public DocumentLink GetItem() => AtCaret();

        // The link's text goes in at the caret, shown blue and underlined.
        public bool Add(DocumentLink link)
        {
            Tc.InsertAnchored(link, Tc.SelectionStart, link.Text);
            link.Show();
            return true;
        }
    }

    public class ApplicationFieldCollection : AnchorCollection<ApplicationField>
    {
        internal ApplicationFieldCollection(TextControl tc) : base(tc) { }

        public ApplicationField GetItem() => AtCaret();

        // The field's text goes in at the caret, replacing the selection, in a font or colour chosen with no selection;
        // an empty field keeps them for the text it is given later.
        public bool Add(ApplicationField field)
        {
            Font font = Tc.PendingFont;
            Color? color = Tc.PendingColor;
            if (font != null || color != null)
            {
                field._font = font ?? Tc.SelectionFontOrDefault;
                field._color = color ?? Tc.SelectionColor;
            }
            Tc.ReplaceRange(Tc.SelectionStart, Tc.SelectionLength, field.Text, field);
            if (font != null || color != null)
                Tc.Batch(() =>
                {
                    Tc.Select(field.Pos, field.Len);
                    if (font != null)
                        Tc.SelectionFont = font;
                    if (color != null)
                        Tc.SelectionColor = color.Value;
                });
            return true;
        }

        // Removes the field together with its text.
        public bool Remove(ApplicationField field)
        {
            if (field.Owner != Tc)
                return false;
            Tc.RemoveAnchor(field);
            Tc.ReplaceRange(field.Pos, field.Len, "");
            return true;
        }
    }
}

namespace TXTextControl.DataVisualization
{
    public delegate void ChartEventHandler(object sender, ChartEventArgs e);

    public class ChartEventArgs : EventArgs
    {
    }

    // A chart in the text: the chart control that the program hands over, drawn at its marker character.
    // A copy (pasted, or kept in the undo history) has a copy of the chart; Undo and Redo put the copy's
    // series, areas, legends and titles back into the program's chart.
    public class ChartFrame : FrameBase
    {
        public ChartFrame(object chart)
        {
            Chart = chart;
            Size = new Size(7500, 6000);
        }

        [Browsable(false)]
        public object Chart { get; private set; }

        // A change shown while no dialog is open adds no undo unit: the undo history's current state takes it.
        // In a dialog it is a preview, which the dialog's OK records with AddUndoUnit.
        public void Refresh()
        {
            Owner?.Invalidate();
            if (!Application.OpenForms.OfType<Form>().Any(f => f.Modal))
                Owner?.KeepChange(this);
        }

        // The chart as it was before is kept in the undo history, as for an edit of the text.
        public void AddUndoUnit() => Owner?.NotifyChanged();

        internal override TextAnchor Clone()
        {
            ChartFrame copy = (ChartFrame)base.Clone();
            copy.Chart = ((ICloneable)Chart).Clone();
            return copy;
        }

        // The program's chart object stays; the copy's chart elements go into it.
        internal override TextAnchor Revert()
        {
            object chart = ((ChartFrame)Original).Chart;
            CopyFields(Chart, chart, chart.GetType().BaseType);
            Chart = chart;
            return base.Revert();
        }
    }

    public class ChartCollection : AnchorCollection<ChartFrame>
    {
        internal ChartCollection(TextControl tc) : base(tc) { }

        public ChartFrame GetItem() => Tc.FrameNear<ChartFrame>();

        public bool Add(ChartFrame chart, HorizontalAlignment alignment, int textPosition, FrameInsertionMode insertionMode)
        {
            chart.Alignment = alignment;
            chart.Place(Tc, textPosition, insertionMode);
            return true;
        }
    }
}
