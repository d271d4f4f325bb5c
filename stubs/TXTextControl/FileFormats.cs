// Stand-in for the TXTextControl engine: loading and saving. RTF and plain text go through the RichTextBox;
// HTML is written from the paragraphs (text with bold, italic, underline and alignment) and read back as its
// text paragraphs; DOCX is written and read with DocumentFormat.OpenXml (paragraph text, bold, italic and
// underline runs, alignment); PDF is written with PDFsharp (the text lines of each page, in one font, with
// the header, footer and page frame as in printing) and cannot be loaded. Unlike a real engine, MSWord
// (.doc) and InternalUnicodeFormat files hold RTF. Loading a document drops the anchored objects (tables,
// frames, fields, links, targets, sections).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace TXTextControl
{
    public partial class TextControl
    {
        private static readonly StreamType[] SaveTypes =
        {
            StreamType.RichTextFormat, StreamType.WordprocessingML, StreamType.MSWord, StreamType.AdobePDF,
            StreamType.HTMLFormat, StreamType.PlainText, StreamType.InternalUnicodeFormat
        };

        public void Save()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Rich Text Format (*.rtf)|*.rtf|Word Document (*.docx)|*.docx|Word 97-2003 Document (*.doc)|*.doc|"
                    + "Adobe PDF (*.pdf)|*.pdf|HTML (*.htm;*.html)|*.htm;*.html|Plain Text (*.txt)|*.txt|Internal Format (*.tx)|*.tx";
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Save(dialog.FileName, SaveTypes[Math.Max(0, dialog.FilterIndex - 1)]);
            }
        }

        public void Save(string fileName, StreamType type)
        {
            switch (type)
            {
                case StreamType.WordprocessingML:
                    WriteDocx(fileName);
                    break;
                case StreamType.AdobePDF:
                    WritePdf(fileName);
                    break;
                case StreamType.HTMLFormat:
                    File.WriteAllText(fileName, ToHtml(0, TextLength));
                    break;
                case StreamType.PlainText:
                    File.WriteAllText(fileName, Text.Replace("\n", Environment.NewLine));
                    break;
                default:
                    File.WriteAllText(fileName, NoMarkers(RtfOf(0, TextLength)));
                    break;
            }
        }

        public void Save(out string data, StringStreamType type)
        {
            data = type == StringStreamType.RichTextFormat ? RtfOf(0, TextLength) : type == StringStreamType.PlainText ? Text : ToHtml(0, TextLength);
        }

        public void Load(string fileName, StreamType type)
        {
            switch (type)
            {
                case StreamType.WordprocessingML:
                    ReadDocx(fileName);
                    return;
                case StreamType.AdobePDF:
                    throw new NotSupportedException("PDF documents cannot be loaded.");
                case StreamType.HTMLFormat:
                    LoadText(HtmlToText(File.ReadAllText(fileName)), false);
                    return;
                case StreamType.PlainText:
                    LoadText(File.ReadAllText(fileName), false);
                    return;
                default:
                    LoadText(File.ReadAllText(fileName), true);
                    return;
            }
        }

        public void Load(string data, StringStreamType type)
        {
            LoadText(type == StringStreamType.HTMLFormat ? HtmlToText(data) : data, type == StringStreamType.RichTextFormat);
        }

        // The selection goes first, as in Restore.
        private void LoadText(string data, bool rtf)
        {
            List<int> justified = new List<int>();
            _busy++;
            Select(0, 0);
            if (rtf)
                Rtf = PageBreaks(Unjustify(NoMarkers(data), justified));
            else
                Text = data.Replace("\r\n", "\n");
            ClearUndo();
            _busy--;
            ResetDocument();
            foreach (int k in justified.Where(k => k < Paras.Count))
                Paras[k].Justify = true;
            NotifyChanged();
        }

        // RTF without the objects' markers, each in its own size: a saved or loaded document holds none (the undo
        // history keeps them, with their objects).
        private static string NoMarkers(string rtf) => Regex.Replace(rtf, @"(\\fs\d+ ?)?\\u" + (short)Marker + @"\?", "");

        // The extra paragraph mark that Mono's RichTextBox may write at the end of RTF: straight after the
        // text or after the previous mark. A real line break is written as a raw newline, then \par.
        private static readonly Regex EndMark = new Regex(@"(?<!(?<!\\par)\n)\\par\s*}\s*$");

        // A raw newline of the text (not the one written after a \par) that no \par follows.
        private static readonly Regex BareBreak = new Regex(@"(?<!\\par)\n(?!\\par(?![a-z]))");

        // Mono's RichTextBox reads \page as a paragraph mark; it reads a raw 0x0C as the page break character.
        private static string PageBreaks(string rtf) => Regex.Replace(rtf, @"(?<!\\)\\page(?![a-z])\s?", "\f");

        // Mono's RichTextBox reads \qj as centred: it gets \ql, and the indexes of the paragraphs that the RTF
        // justifies (counted from its first) are added to "justified".
        private static string Unjustify(string rtf, List<int> justified)
        {
            int para = 0, depth = 0, skip = int.MaxValue;
            bool justify = false;
            foreach (Match m in Regex.Matches(rtf, @"\\[a-z]+|\\.|[{}]"))
            {
                if (m.Value == "{")
                    depth++;
                else if (m.Value == "}" && --depth < skip)
                    skip = int.MaxValue;
                else if (depth >= skip)
                    continue;
                else if (Regex.IsMatch(m.Value, @"^\\(\*|fonttbl|colortbl|stylesheet|info)$"))
                    skip = depth;
                else if (Regex.IsMatch(m.Value, @"^\\(pard|q[lcrj])$"))
                    justify = m.Value == "\\qj";
                else if (m.Value == "\\par" && justify)
                    justified.Add(para++);
                else if (m.Value == "\\par")
                    para++;
            }
            if (justify)
                justified.Add(para);
            return Regex.Replace(rtf, @"(?<!\\)\\qj(?![a-z])", "\\ql");
        }

        // Inserts RTF at the selection, replacing it (an extra closing paragraph mark is left out), and puts the
        // caret after it. Mono's RichTextBox puts the second and later paragraphs of RTF on new lines below the
        // caret's line, the rest of which stays on the first: where text follows, RTF of several paragraphs goes
        // in at a line break put in at the caret, which Mono joins to the last paragraph. Mono leaves the RTF's text as
        // runs of its own, so that text after it starts a run in mid-line, which Mono draws twice where a tab follows (in
        // a table cell): the runs of the lines where it begins and ends are tidied (Streamline).
        internal void InsertRtf(string rtf)
        {
            int start = SelectionStart, length = SelectedText.Length, before = TextLength, k = ParaIndex(start);
            List<int> justified = new List<int>();
            _busy++;
            rtf = PageBreaks(Unjustify(EndMark.Replace(rtf, "}"), justified));
            if (start + length < before && Regex.IsMatch(rtf, @"\\par(?![a-z])"))
            {
                SelectedText = "\n";
                Select(start, 0);
            }
            SelectedRtf = rtf;
            _busy--;
            Sync(start, length, TextLength - before + length);
            Select(start + TextLength - before + length, 0);
            Streamline(start);
            Streamline(SelectionStart);
            foreach (int i in justified.Where(i => k + i < Paras.Count))
                Paras[k + i].Justify = true;
            InputFormat.Refresh();
        }

        // The RTF of a range. Mono's RichTextBox writes no paragraph alignment, writes a character above U+00FF
        // as \' with its whole code and closes with an extra paragraph mark, so there the alignments are added
        // wherever they change, such characters are written as \uN? and the last mark is dropped.
        internal string RtfOf(int s, int e)
        {
            string rtf = s == 0 && e == TextLength ? Rtf : SelectedRtf;
            if (Type.GetType("Mono.Runtime") == null)
                return rtf;
            rtf = EndMark.Replace(rtf, "}");
            // A line break before RTF that was inserted at a line start comes out as a bare raw newline;
            // its \par is put back, and a page break, written as a raw 0x0C, becomes \page (the body starts
            // after the generator group and ends at the last brace).
            int body = rtf.IndexOf("{\\*\\generator", StringComparison.Ordinal), end = rtf.LastIndexOf('}');
            body = body < 0 ? 0 : rtf.IndexOf('}', body) + 1;
            if (body > 0 && end > body)
                rtf = rtf.Substring(0, body) + BareBreak.Replace(rtf.Substring(body, end - body), "\n\\par\n").Replace("\f", "\\page ") + rtf.Substring(end);
            foreach (char c in _text.Where(c => c > '\u00FF').Distinct().OrderByDescending(c => c))
                rtf = rtf.Replace("\\'" + ((int)c).ToString("X"), "\\u" + (short)c + "?");
            int first = ParaIndex(s);
            List<Match> marks = Regex.Matches(rtf, @"\\par(?![a-z])").Cast<Match>().ToList();
            HorizontalAlignment[] aligns = Enumerable.Range(first, marks.Count + 1)
                .Select(k => k < Paras.Count ? ParaAlignment(ParaStart(k)) : HorizontalAlignment.Left).ToArray();
            for (int i = marks.Count - 1; i >= -1; i--)
            {
                HorizontalAlignment a = aligns[i + 1];
                if (a != (i >= 0 ? aligns[i] : HorizontalAlignment.Left))
                {
                    int at = i >= 0 ? marks[i].Index + 4 : rtf.IndexOf("\\pard", StringComparison.Ordinal) + 5;
                    if (at >= 5)
                        rtf = rtf.Insert(at, (i >= 0 ? "\\pard" : "") + new[] { "\\ql ", "\\qc ", "\\qr ", "\\qj " }[(int)a]);
                }
            }
            return rtf;
        }

        internal static string HtmlToText(string html)
        {
            int start = html.IndexOf("<html", StringComparison.OrdinalIgnoreCase);
            if (start > 0)
                html = html.Substring(start);
            html = Regex.Replace(html, @"(?is)<(head|script|style)\b.*?</\1\s*>", "");
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"(?i)<br\s*/?>|</(p|div|h[1-6]|li|tr|table)\s*>", "\n");
            html = Regex.Replace(html, @"(?i)</t[dh]\s*>", "\t");
            html = Regex.Replace(html, "<[^>]*>", "");
            string text = WebUtility.HtmlDecode(html).Replace('\u2003', '\t');
            return Regex.Replace(text, "\n ", "\n").Trim(' ').TrimEnd('\n');
        }

        // The paragraphs of a range as HTML, with b, i and u elements and the paragraphs' alignment.
        internal string ToHtml(int s, int e)
        {
            FontStyle[] styles = CharStyles(s, e);
            StringBuilder sb = new StringBuilder("<html>\n<head><meta charset=\"utf-8\"><title></title></head>\n<body>\n");
            FontStyle current = FontStyle.Regular;
            sb.Append(ParaTag(s));
            for (int i = s; i < e; i++)
            {
                char ch = _text[i];
                FontStyle style = ch == '\n' ? FontStyle.Regular : styles[i - s];
                if (style != current)
                {
                    sb.Append(Tags(current, true)).Append(Tags(style, false));
                    current = style;
                }
                if (ch == '\n')
                    sb.Append("</p>\n").Append(ParaTag(i + 1));
                else if (ch != Marker)
                    sb.Append(ch == '\t' ? "&emsp;" : ch == '\f' || ch == '\x0B' || ch == '\x0E' ? "<br>" : WebUtility.HtmlEncode(ch.ToString()));
            }
            return sb.Append(Tags(current, true)).Append("</p>\n</body>\n</html>\n").ToString();
        }

        private string ParaTag(int pos)
        {
            HorizontalAlignment a = ParaAlignment(pos);
            return a == HorizontalAlignment.Left ? "<p>" : "<p style=\"text-align:" + (a == HorizontalAlignment.Justify ? "justify" : a.ToString().ToLowerInvariant()) + "\">";
        }

        private static string Tags(FontStyle style, bool close)
        {
            string[] tags = new[] { (style & FontStyle.Bold) != 0 ? "b" : null, (style & FontStyle.Italic) != 0 ? "i" : null, (style & FontStyle.Underline) != 0 ? "u" : null }
                .Where(t => t != null).ToArray();
            return string.Concat((close ? Enumerable.Reverse(tags) : tags).Select(t => close ? "</" + t + ">" : "<" + t + ">"));
        }

        // The bold, italic and underline flags of each character of a range.
        internal FontStyle[] CharStyles(int s, int e)
        {
            FontStyle[] styles = new FontStyle[e - s];
            int start = SelectionStart, length = SelectionLength;
            _busy++;
            for (int i = s; i < e; i++)
            {
                Select(i, 1);
                styles[i - s] = SelectionFontOrDefault.Style & (FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }
            Select(start, length);
            _busy--;
            return styles;
        }

        internal HorizontalAlignment ParaAlignment(int pos)
        {
            int start = SelectionStart, length = SelectionLength;
            _busy++;
            Select(pos, 0);
            HorizontalAlignment a = InputFormat.Alignment;
            Select(start, length);
            _busy--;
            return a;
        }

        private void WriteDocx(string fileName)
        {
            FontStyle[] styles = CharStyles(0, TextLength);
            W.Body body = new W.Body();
            int pos = 0;
            foreach (string para in _text.Split('\n'))
            {
                W.Paragraph p = new W.Paragraph();
                HorizontalAlignment a = ParaAlignment(pos);
                if (a != HorizontalAlignment.Left)
                    p.Append(new W.ParagraphProperties(new W.Justification
                    {
                        Val = a == HorizontalAlignment.Center ? W.JustificationValues.Center : a == HorizontalAlignment.Right ? W.JustificationValues.Right : W.JustificationValues.Both
                    }));
                for (int i = 0, j; i < para.Length; i = j)
                {
                    for (j = i + 1; j < para.Length && styles[pos + j] == styles[pos + i]; j++)
                    {
                    }
                    FontStyle style = styles[pos + i];
                    W.RunProperties props = new W.RunProperties();
                    if ((style & FontStyle.Bold) != 0)
                        props.Append(new W.Bold());
                    if ((style & FontStyle.Italic) != 0)
                        props.Append(new W.Italic());
                    if ((style & FontStyle.Underline) != 0)
                        props.Append(new W.Underline { Val = W.UnderlineValues.Single });
                    W.Run run = new W.Run(props);
                    foreach (string piece in Regex.Split(para.Substring(i, j - i).Replace(Marker.ToString(), ""), "([\t\f\x0B\x0E])"))
                    {
                        if (piece == "\t")
                            run.Append(new W.TabChar());
                        else if (piece == "\f")
                            run.Append(new W.Break { Type = W.BreakValues.Page });
                        else if (piece.Length == 1 && (piece[0] == '\x0B' || piece[0] == '\x0E'))
                            run.Append(new W.Break());
                        else if (piece.Length > 0)
                            run.Append(new W.Text(piece) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve });
                    }
                    p.Append(run);
                }
                body.Append(p);
                pos += para.Length + 1;
            }
            using (WordprocessingDocument doc = WordprocessingDocument.Create(fileName, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                main.Document = new W.Document(body);
                main.Document.Save();
            }
        }

        private void ReadDocx(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            List<Tuple<int, int, FontStyle>> runs = new List<Tuple<int, int, FontStyle>>();
            List<HorizontalAlignment> alignments = new List<HorizontalAlignment>();
            using (WordprocessingDocument doc = WordprocessingDocument.Open(fileName, false))
            {
                foreach (W.Paragraph p in doc.MainDocumentPart.Document.Body.Descendants<W.Paragraph>())
                {
                    if (alignments.Count > 0)
                        sb.Append('\n');
                    W.JustificationValues? jc = p.ParagraphProperties?.Justification?.Val?.Value;
                    alignments.Add(jc == W.JustificationValues.Center ? HorizontalAlignment.Center : jc == W.JustificationValues.Right
                        ? HorizontalAlignment.Right : jc == W.JustificationValues.Both ? HorizontalAlignment.Justify : HorizontalAlignment.Left);
                    foreach (W.Run run in p.Descendants<W.Run>())
                    {
                        int start = sb.Length;
                        foreach (DocumentFormat.OpenXml.OpenXmlElement child in run.ChildElements)
                        {
                            if (child is W.Text t)
                                sb.Append(t.Text);
                            else if (child is W.TabChar)
                                sb.Append('\t');
                            else if (child is W.Break b)
                                sb.Append(b.Type != null && b.Type.Value == W.BreakValues.Page ? '\f' : '\x0B');
                        }
                        W.RunProperties rp = run.RunProperties;
                        FontStyle style = (rp?.Bold != null && (rp.Bold.Val == null || rp.Bold.Val.Value) ? FontStyle.Bold : 0)
                            | (rp?.Italic != null && (rp.Italic.Val == null || rp.Italic.Val.Value) ? FontStyle.Italic : 0)
                            | (rp?.Underline != null && rp.Underline.Val?.Value != W.UnderlineValues.None ? FontStyle.Underline : 0);
                        if (style != FontStyle.Regular && sb.Length > start)
                            runs.Add(Tuple.Create(start, sb.Length - start, style));
                    }
                }
            }
            LoadText(sb.ToString(), false);
            Batch(() =>
            {
                foreach (Tuple<int, int, FontStyle> run in runs)
                {
                    Select(run.Item1, run.Item2);
                    SelectionFont = new Font(Font, run.Item3);
                }
                for (int k = 0; k < alignments.Count && k < Paras.Count; k++)
                {
                    Select(ParaStart(k), 0);
                    InputFormat.SetAlignment(alignments[k]);
                }
            });
            ClearUndo();
        }

        private void WritePdf(string fileName)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new PdfFontResolver();
            XFont font = new XFont("DejaVu Sans", Font.SizeInPoints);
            using (PdfDocument pdf = new PdfDocument())
            {
                XGraphics measure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                double lineHeight = font.GetHeight();
                foreach (OutputPage page in Paginate(s => measure.MeasureString(s, font).Width * 96 / 72, lineHeight * 96 / 72))
                {
                    PdfPage pdfPage = pdf.AddPage();
                    pdfPage.Width = XUnit.FromPoint(page.Format.PageSize.Width * 0.75);
                    pdfPage.Height = XUnit.FromPoint(page.Format.PageSize.Height * 0.75);
                    using (XGraphics g = XGraphics.FromPdfPage(pdfPage))
                    {
                        double x = page.Format.PageMargins.Left * 0.75;
                        foreach (var (line, y) in page.Place(lineHeight * 96 / 72))
                            g.DrawString(line, font, XBrushes.Black, new XRect(x, y * 0.75, pdfPage.Width.Point - x, lineHeight), XStringFormats.TopLeft);
                        XPen pen = new XPen(XColor.FromArgb(page.Format.PageFrame.Color.ToArgb()), page.Format.PageFrame.LineWidth * 0.75);
                        foreach (float[] l in page.FrameLines())
                            g.DrawLine(pen, l[0] * 0.75, l[1] * 0.75, l[2] * 0.75, l[3] * 0.75);
                    }
                }
                pdf.Save(fileName);
            }
        }

        // PDFsharp needs the font files: DejaVu Sans (Debian's fonts-dejavu-core).
        private class PdfFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
                new FontResolverInfo("DejaVuSans" + (isBold || isItalic ? "-" : "") + (isBold ? "Bold" : "") + (isItalic ? "Oblique" : ""));

            public byte[] GetFont(string faceName) => File.ReadAllBytes(Path.Combine("/usr/share/fonts/truetype/dejavu", faceName + ".ttf"));
        }
    }
}
