// Stand-in for the TXTextControl engine: printing. The document's text is broken into lines and pages
// (page breaks, sections that begin at a new page, the section's page size and margins) and drawn line by
// line in the control's font through a PrintDocument, on paper of the section's size and orientation, with the
// section's header in the top margin, its footer in the bottom margin and its page frame; character
// formatting and objects are not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    internal class OutputPage
    {
        public Section Section;
        public List<string> Lines = new List<string>();

        public SectionFormat Format => Section.Format;

        // Each line of the page with its top, in 1/96 inch: the header from halfway into the top margin, the
        // text, and the footer ending halfway into the bottom margin.
        public IEnumerable<(string Line, double Y)> Place(double lineHeight)
        {
            string[] header = Part(HeaderFooterType.Header), footer = Part(HeaderFooterType.Footer);
            double top = Format.PageMargins.Top, bottom = Format.PageSize.Height - Format.PageMargins.Bottom / 2 - footer.Length * lineHeight;
            return header.Select((l, i) => (l, top / 2 + i * lineHeight)).Concat(Lines.Select((l, i) => (l, top + i * lineHeight)))
                .Concat(footer.Select((l, i) => (l, bottom + i * lineHeight)));
        }

        // The page frame's lines (x1, y1, x2, y2), in 1/96 inch.
        public IEnumerable<float[]> FrameLines()
        {
            PageFrame f = Format.PageFrame;
            float l = Format.PageMargins.Left / 4, t = Format.PageMargins.Top / 4;
            float r = Format.PageSize.Width - Format.PageMargins.Right / 4, b = Format.PageSize.Height - Format.PageMargins.Bottom / 4;
            bool[] sides = { f.Top, f.Bottom, f.Left, f.Right };
            return new[] { new[] { l, t, r, t }, new[] { l, b, r, b }, new[] { l, t, l, b }, new[] { r, t, r, b } }.Where((line, i) => sides[i]);
        }

        private string[] Part(HeaderFooterType type) => Section.HeadersAndFooters.GetItem(type)?.Text.Split('\n') ?? new string[0];
    }

    public partial class TextControl
    {
        public void Print(string docName)
        {
            using (PrintDocument document = new PrintDocument { DocumentName = docName })
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                Attach(document);
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    document.Print();
            }
        }

        public void Print(PrintDocument document)
        {
            Attach(document);
            document.Print();
        }

        public void PrintPreview(string docName)
        {
            using (PrintDocument document = new PrintDocument { DocumentName = docName })
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
            {
                Attach(document);
                dialog.ShowDialog(FindForm());
            }
        }

        private void Attach(PrintDocument document)
        {
            List<OutputPage> pages = null;
            int index = 0;
            // The first page's paper comes before its lines are laid out for printing: from the screen's pages.
            document.BeginPrint += (s, e) =>
            {
                pages = null;
                List<int> starts = PageStarts();
                int first = document.PrinterSettings.PrintRange == PrintRange.SomePages ? document.PrinterSettings.FromPage - 1 : 0;
                SetPaper(document.DefaultPageSettings, SectionAt(starts[Math.Max(0, Math.Min(first, starts.Count - 1))]).Format);
            };
            document.QueryPageSettings += (s, e) =>
            {
                if (pages != null)
                    SetPaper(e.PageSettings, pages[Math.Min(index, pages.Count - 1)].Format);
            };
            document.PrintPage += (s, e) =>
            {
                Graphics g = e.Graphics;
                // A line is as tall as on the screen (in pixels, 1/96 inch), whatever the device, as the status bar's
                // pages count it.
                if (pages == null)
                {
                    pages = Paginate(t => g.MeasureString(t, Font).Width * 0.96, Font.Height);
                    PrinterSettings settings = document.PrinterSettings;
                    index = settings.PrintRange == PrintRange.SomePages ? Math.Max(0, settings.FromPage - 1) : 0;
                }
                OutputPage page = pages[Math.Min(index, pages.Count - 1)];
                // Mono places and sizes a printer's strings in 1/72 inch (its lines in 1/100 inch), so they are scaled.
                if (!document.PrintController.IsPreview)
                    g.ScaleTransform(0.72f, 0.72f);
                foreach (var (line, y) in page.Place(Font.Height))
                    g.DrawString(line, Font, Brushes.Black, page.Format.PageMargins.Left / 0.96f, (float)(y / 0.96));
                g.ResetTransform();
                using (Pen pen = new Pen(page.Format.PageFrame.Color, page.Format.PageFrame.LineWidth / 0.96f))
                    foreach (float[] l in page.FrameLines())
                        g.DrawLine(pen, l[0] / 0.96f, l[1] / 0.96f, l[2] / 0.96f, l[3] / 0.96f);
                index++;
                int last = document.PrinterSettings.PrintRange == PrintRange.SomePages ? document.PrinterSettings.ToPage : pages.Count;
                e.HasMorePages = index < Math.Min(last, pages.Count);
            };
        }

        // A printed page's paper: its section's size, turned as the section is (PaperSize is in 1/100 inch). Mono
        // sizes its preview's pages by PaperSize alone, whatever Landscape says, and prints the whole job on the
        // paper of DefaultPageSettings as it is after BeginPrint: there each page has the first printed page's.
        private static void SetPaper(PageSettings settings, SectionFormat f)
        {
            settings.Landscape = false;
            settings.PaperSize = new PaperSize("Custom", f.PageSize.Width * 100 / 96, f.PageSize.Height * 100 / 96);
        }

        // Lines and pages for output; widths and heights are in 1/96 inch, like the section's page size.
        internal List<OutputPage> Paginate(Func<string, double> measure, double lineHeight)
        {
            List<OutputPage> pages = new List<OutputPage>();
            OutputPage page = null;
            double y = 0;
            Action<Section> newPage = section =>
            {
                page = new OutputPage { Section = section };
                pages.Add(page);
                y = 0;
            };
            newPage(SectionAt(0));
            int pos = 0;
            foreach (string para in _text.Split('\n'))
            {
                Section section = SectionAt(pos);
                if (section.Pos == pos && pos > 0 && section.NewPage)
                    newPage(section);
                SectionFormat f = section.Format;
                double width = f.PageSize.Width - f.PageMargins.Left - f.PageMargins.Right;
                double height = f.PageSize.Height - f.PageMargins.Top - f.PageMargins.Bottom;
                string[] parts = para.Replace(Marker.ToString(), "").Replace("\t", "    ").Split('\f');
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i > 0)
                        newPage(section);
                    foreach (string line in Wrap(parts[i], measure, width))
                    {
                        if (y + lineHeight > height && page.Lines.Count > 0)
                            newPage(section);
                        page.Lines.Add(line);
                        y += lineHeight;
                    }
                }
                pos += para.Length + 1;
            }
            return pages;
        }

        private static IEnumerable<string> Wrap(string text, Func<string, double> measure, double width)
        {
            foreach (string part in text.Split('\x0B', '\x0E'))
            {
                string line = "";
                foreach (string word in Regex.Split(part, "(?<= )").Where(w => w.Length > 0))
                {
                    if (line.Length > 0 && measure((line + word).TrimEnd()) > width)
                    {
                        yield return line.TrimEnd();
                        line = "";
                    }
                    line += word;
                }
                yield return line.TrimEnd();
            }
        }
    }
}
