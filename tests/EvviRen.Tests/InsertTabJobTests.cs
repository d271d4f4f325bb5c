using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

namespace EvviRen.Tests
{
    /// <summary>
    /// The jobs of the Insert and Page Layout tabs, the ruler and the links in the text.
    /// </summary>
    public class InsertTabJobTests
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A document holding text, the caret at a position, and not dirty; the tab
        /// (Insert 2000, Page Layout 3000) chosen, so that its buttons can be clicked.</summary>
        private static App Start(string text, int caret, uint tab = 2000)
        {
            App app = new App();
            Tab(app, tab);
            app.Tx.Text = text;
            app.Tx.Select(caret, 0);
            App.Pump();
            app.Dirty = false;
            return app;
        }

        private static void Tab(App app, uint tab)
        {
            TabPage page = (TabPage)app.Widget("cmd" + tab);
            ((TabControl)page.Parent).SelectedTab = page;
            App.Pump();
        }

        /// <summary>The text of the last message box that Fill closed (Mono's message box draws it).</summary>
        private static string _message;

        /// <summary>Types into the named fields of the program's dialog and presses its OK button
        /// (other windows, such as a message box, are closed with OK).</summary>
        private static ModalCloser Fill(params string[] nameAndValue)
        {
            return new ModalCloser(f =>
            {
                if (f.Controls.Find("_btnOK", true).Length == 0)
                {
                    _message = (string)f.GetType().GetField("msgbox_text", Hidden)?.GetValue(f);
                    return true;
                }
                for (int i = 0; i < nameAndValue.Length; i += 2)
                {
                    Control c = ModalCloser.Named<Control>(f, nameAndValue[i]);
                    if (c is NumericUpDown)
                        ((NumericUpDown)c).Value = decimal.Parse(nameAndValue[i + 1]);
                    else
                        c.Text = nameAndValue[i + 1];
                }
                ModalCloser.Named<Button>(f, "_btnOK").PerformClick();
                return false;
            }, DialogResult.OK);
        }

        /// <summary>Sets a property in the stand-in's property-grid dialog, as a user does in the grid.</summary>
        private static ModalCloser Grid(string property, object value, DialogResult result)
        {
            return new ModalCloser(f =>
            {
                object shown = ModalCloser.Find<PropertyGrid>(f).Single().SelectedObject;
                TypeDescriptor.GetProperties(shown)[property].SetValue(shown, value);
                return true;
            }, result);
        }

        private static void Raise(Control c, string onEvent, EventArgs e)
        {
            c.GetType().GetMethod(onEvent, Hidden).Invoke(c, new object[] { e });
            App.Pump();
        }

        private static void ClickInText(App app, int pos)
        {
            app.Tx.Select(pos, 0);
            Raise(app.Tx, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>Types into the text control as the keyboard does: a key down, then its character
        /// ('\x7F' stands for the Delete key, which has none).</summary>
        private static void Type(App app, string keys)
        {
            MethodInfo wndProc = typeof(RichTextBox).GetMethod("WndProc", Hidden);
            foreach (char c in keys)
            {
                wndProc.Invoke(app.Tx, new object[] { Message.Create(app.Tx.Handle, 0x100, (IntPtr)(c == '\x7F' ? 0x2E : char.ToUpper(c)), IntPtr.Zero) });
                if (c != '\x7F')
                    wndProc.Invoke(app.Tx, new object[] { Message.Create(app.Tx.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });
            }
            App.Pump();
        }

        /// <summary>Saves the document through Save As PDF and returns what its pages draw.</summary>
        private static string Pdf(App app)
        {
            string path = Path.Combine(Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N") + ".pdf");
            using (ModalCloser.FileName(path))
                app.Click(10043u);
            string drawn = App.Drawn(path);
            File.Delete(path);
            return drawn;
        }

        private static bool Enabled(App app, uint id) => ((ToolStripItem)app.Widget("cmd" + id)).Enabled;

        [Fact]
        public void Insert_table_adds_a_table_of_the_size_typed_in_its_dialog()
        {
            using (App app = Start("Text", 4))
            {
                using (Fill("_numRows", "3", "_numColumns", "4"))
                    app.Click(2022u);
                Table table = app.Tx.Tables.Single();
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal(4, table.Columns.Count);
                Assert.True(app.Dirty);
                // A picture at the start of a cell: beside it only the cell's text is drawn, in its own size.
                Type(app, "c21");
                app.Tx.Select(5, 0);
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                Point p = app.Tx.GetPositionFromCharIndex(6);
                Assert.All(app.Seen(new Rectangle(p.X, p.Y + app.Tx.Font.Height + 1, 30, 12)), c => Assert.Equal(Color.White.ToArgb(), c));
                // Text pasted at the start of a cell's text is drawn as the same text typed there.
                app.Tx.Select(app.Tx.GetFirstCharIndexFromLine(2), 0);
                Type(app, "Alpha one");
                app.Tx.Select(app.Tx.GetFirstCharIndexFromLine(3), 0);
                Type(app, "twoAlpha one");
                app.Tx.Select(app.Tx.GetFirstCharIndexFromLine(3), 3);
                HomeTabJobTests.Key(app, Keys.Control | Keys.C);
                app.Tx.Select(app.Tx.GetFirstCharIndexFromLine(2), 0);
                HomeTabJobTests.Key(app, Keys.Control | Keys.V);
                Point pasted = app.Tx.GetPositionFromCharIndex(app.Tx.GetFirstCharIndexFromLine(2)), typed = app.Tx.GetPositionFromCharIndex(app.Tx.GetFirstCharIndexFromLine(3));
                Assert.Equal(app.Seen(new Rectangle(typed, new Size(60, 14))), app.Seen(new Rectangle(pasted, new Size(60, 14))));
            }
        }

        [Fact]
        public void Symbol_gallery_types_the_symbol_of_the_item_into_the_active_text_part()
        {
            using (App app = Start("ab", 1))
            {
                app.Click("cmd10060");
                app.Click("cmd10079");
                Assert.Equal("a™☺b", app.Tx.Text);

                app.Click(2032u);   // Edit header: the header is now the active text part
                app.Click("cmd10062");
                Assert.Equal("€", app.Tx.Sections.GetItem().HeadersAndFooters.GetItem(HeaderFooterType.Header).Text);
                Assert.Equal("a™☺b", app.Tx.Text);
            }
        }

        [Fact]
        public void Blank_page_adds_one_page_break_at_the_end_of_the_text_and_two_inside_it()
        {
            using (App app = Start("abc", 1))
            {
                app.Click(2020u);
                Assert.Equal("a\f\fbc", app.Tx.Text);
                Assert.Equal(3, app.Tx.Pages);

                app.Tx.Select(app.Tx.TextLength, 0);
                app.Click(2020u);
                Assert.Equal("a\f\fbc\f", app.Tx.Text);
                Assert.Equal(4, app.Tx.Pages);
            }
        }

        [Fact]
        public void Page_break_button_and_breaks_gallery_insert_their_breaks()
        {
            using (App app = Start("one two", 3))
            {
                app.Click(2021u);                   // Insert ▸ Page Break
                app.Click("cmd10030");              // Breaks ▸ Page
                app.Click("cmd10031");              // Column
                app.Click("cmd10032");              // Text Wrapping
                Assert.Equal("one\f\f\x0E\x0B two", app.Tx.Text);
                Assert.Equal(3, app.Tx.Pages);

                app.Click("cmd10033");              // Next Page: a section on a new page
                Assert.Equal(2, app.Tx.Sections.Count);
                Assert.Equal(4, app.Tx.Pages);
                app.Tx.Select(app.Tx.TextLength, 0);
                app.Click("cmd10034");              // Continuous: a section on the same page
                Assert.Equal(3, app.Tx.Sections.Count);
                Assert.Equal(4, app.Tx.Pages);
                app.Tx.Select(0, 0);
                app.Click("cmd10034");              // Continuous at the start: that is where the first section begins
                Assert.Equal(3, app.Tx.Sections.Count);
                Assert.True(app.Dirty);
            }
        }

        // The picture is asked for: Cancel adds nothing, a file that is no picture is refused with an error box.
        [Fact]
        public void Insert_image_places_the_chosen_picture_at_the_caret_also_at_the_end_of_the_text()
        {
            using (App app = Start("Hello", 2))
            {
                using (new ModalCloser())
                    app.Click(2023u);
                using (ModalCloser closer = ModalCloser.FileName(App.Png(true)))
                {
                    app.Click(2023u);
                    Assert.Equal("Error loading image", closer.Seen.Last());
                }
                Assert.Equal(0, app.Tx.Images.Count);
                using (ModalCloser closer = ModalCloser.FileName(App.Png()))
                {
                    app.Click(2023u);
                    app.Tx.Select(app.Tx.TextLength, 0);
                    app.Click(2023u);
                    Assert.Equal(2, closer.Seen.Count);
                }
                Assert.Equal("He\u25A3llo\u25A3", app.Tx.Text);
                Assert.All(app.Tx.Images, i => Assert.Equal(new Size(600, 450), i.Size));
                Point p = app.Tx.GetPositionFromCharIndex(2);
                Assert.All(app.Seen(new Rectangle(p.X + 10, p.Y + 10, 20, 10)), c => Assert.Equal(Color.Red.ToArgb(), c));
                // The pictures take room: the text after one starts beside it, the next line below them; text typed
                // after one is in the text's font.
                Assert.True(app.Tx.GetPositionFromCharIndex(3).X >= p.X + 40);
                Type(app, "Xy\rz");
                Assert.True(app.Tx.GetPositionFromCharIndex(10).Y >= p.Y + 30);
                app.Tx.Select(7, 2);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                // Deleting the pictures draws the text below where it now stands.
                Point old = app.Tx.GetPositionFromCharIndex(10);
                app.Tx.Select(0, 9);
                HomeTabJobTests.Key(app, Keys.Delete);
                Assert.True(app.Tx.GetPositionFromCharIndex(1).Y < old.Y);
                Assert.All(app.Seen(new Rectangle(old.X, old.Y + 2, 10, 10)), c => Assert.Equal(Color.White.ToArgb(), c));
                HomeTabJobTests.Key(app, Keys.Control | Keys.Z);
                app.Click(5010u); // undo: the pictures still take room
                Assert.Equal("He\u25A3llo\u25A3Xy\n", app.Tx.Text);
                Assert.True(app.Tx.GetPositionFromCharIndex(10).Y >= p.Y + 30);
                // A pictures' line that starts on page 1 but ends below it is on page 2, also as the last line.
                SectionFormat f = app.Tx.Sections.GetItem().Format;
                app.Tx.Select(0, 0);
                Type(app, new string('\r', (int)(f.PageSize.Height - f.PageMargins.Top - f.PageMargins.Bottom) / app.Tx.Font.Height - 1));
                Assert.Equal(2, app.Tx.Pages);
                app.Tx.Select(app.Tx.TextLength, 0);
                Type(app, "\b");
                Assert.Equal(2, app.Tx.InputPosition.Page);
                // Ctrl+X and Ctrl+C, then Ctrl+V, take the pictures along.
                HomeTabJobTests.Key(app, Keys.Shift | Keys.Home);
                HomeTabJobTests.Key(app, Keys.Control | Keys.X);
                Assert.Equal(0, app.Tx.Images.Count);
                HomeTabJobTests.Key(app, Keys.Control | Keys.V);
                HomeTabJobTests.Key(app, Keys.Shift | Keys.Home);
                HomeTabJobTests.Key(app, Keys.Control | Keys.C);
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                HomeTabJobTests.Key(app, Keys.Control | Keys.V);
                Assert.Equal(4, app.Tx.Images.Count);
                Assert.EndsWith("He\u25A3llo\u25A3XyHe\u25A3llo\u25A3Xy", app.Tx.Text);
                // A picture's line keeps its height when Enter and pasted text go in front of it, and the text below is
                // drawn where it now stands. Removed, at a line's end or alone on it after Undo, the picture leaves a line
                // of the text's height, where typed text is in the text's font.
                HomeTabJobTests.Key(app, Keys.Control | Keys.A);
                Type(app, "Top\r\rBelow");
                app.Tx.Select(4, 0);
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                HomeTabJobTests.Key(app, Keys.Home);
                Type(app, "\r");
                Point below = app.Tx.GetPositionFromCharIndex(7);
                Assert.Contains(app.Seen(new Rectangle(below.X, below.Y + 2, 30, 10)), c => c != Color.White.ToArgb());
                app.Tx.Select(0, 3);
                HomeTabJobTests.Key(app, Keys.Control | Keys.C);
                app.Tx.Select(5, 0);
                HomeTabJobTests.Key(app, Keys.Control | Keys.V);
                Assert.Equal("Top\n\nTop\u25A3\nBelow", app.Tx.Text);
                int Height(int line) => app.Tx.GetPositionFromCharIndex(app.Tx.GetFirstCharIndexFromLine(line + 1)).Y - app.Tx.GetPositionFromCharIndex(app.Tx.GetFirstCharIndexFromLine(line)).Y;
                Assert.True(Height(2) >= 30);
                app.Tx.Select(3, 0);
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                app.Tx.Select(3, 1);
                HomeTabJobTests.Key(app, Keys.Delete);
                Assert.True(Height(0) < 30);
                for (int i = 0; i < 3; i++)
                    HomeTabJobTests.Key(app, Keys.Control | Keys.Z);
                Assert.Equal("Top\n\n\u25A3\nBelow", app.Tx.Text);
                app.Tx.Select(5, 1);
                HomeTabJobTests.Key(app, Keys.Delete);
                Assert.True(Height(2) < 30);
                Type(app, "x");
                app.Tx.Select(5, 1);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                // A line typed at the text's end and taken back with Backspace leaves the program running.
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, "\ra\b");
                Assert.Equal("Top\n\nx\nBelow\n", app.Tx.Text);
                // Text typed after two pictures at the end is in the text's font; with it and the second picture taken
                // back with Backspace, the first stays drawn. Backspace after a picture between words leaves a caret of
                // one text line.
                using (ModalCloser.FileName(App.Png()))
                {
                    app.Click(2023u);
                    app.Click(2023u);
                }
                Type(app, " tail");
                app.Tx.Select(app.Tx.TextLength - 5, 5);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, "\b\b\b\b\b\b");
                Point first = app.Tx.GetPositionFromCharIndex(app.Tx.TextLength - 1);
                Assert.All(app.Seen(new Rectangle(first.X + 10, first.Y + 10, 20, 10)), c => Assert.Equal(Color.Red.ToArgb(), c));
                Type(app, "\rone ");
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                app.Tx.Focus();
                Type(app, "two");
                Point after = app.Tx.GetPositionFromCharIndex(app.Tx.TextLength - 3);
                App.MouseClick(app.Tx, after + new Size(1, 5));
                Type(app, "\b");
                Assert.EndsWith("one two", app.Tx.Text);
                object caret = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Caret", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.InRange((int)caret.GetType().GetField("Height", Hidden).GetValue(caret), 1, 30);
                // A second picture put in between the first at the end and text after it: with the text and then the
                // second picture taken back with Backspace, the first stays drawn and text typed after it is in the
                // text's font.
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, "\rTwo at the end.\r");
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                Type(app, " tail");
                for (int i = 0; i < 5; i++)
                    HomeTabJobTests.Key(app, Keys.Left);
                using (ModalCloser.FileName(App.Png(false, 60, 45)))
                    app.Click(2023u);
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, "\b\b\b\b\b\b");
                first = app.Tx.GetPositionFromCharIndex(app.Tx.TextLength - 1);
                Assert.All(app.Seen(new Rectangle(first.X + 10, first.Y + 10, 20, 10)), c => Assert.Equal(Color.Red.ToArgb(), c));
                Type(app, "Zed");
                app.Tx.Select(app.Tx.TextLength - 3, 3);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
            }
        }

        [Fact]
        public void Insert_text_frame_places_it_at_the_caret_also_at_the_end_of_the_text_without_an_error_box()
        {
            using (App app = Start("Hello", 2))
            using (ModalCloser closer = new ModalCloser())
            {
                app.Click(2038u);
                app.Tx.Select(app.Tx.TextLength, 0);
                app.Click(2038u);
                Assert.Equal(2, app.Tx.TextFrames.Count);
                Assert.Equal("He\u25A3llo\u25A3", app.Tx.Text);
                Assert.Empty(closer.Seen);
                // The frames take room: "llo" shows beside one, outside its box, the other follows it, the line
                // typed next is below them.
                Point p = app.Tx.GetPositionFromCharIndex(3);
                Assert.True(p.X >= app.Tx.GetPositionFromCharIndex(2).X + 151);
                Assert.Contains(app.Seen(new Rectangle(p.X, p.Y + 2, 10, 10)), c => c != Color.White.ToArgb());
                Assert.True(app.Tx.GetPositionFromCharIndex(6).X > p.X);
                Type(app, "\rX");
                Assert.True(app.Tx.GetPositionFromCharIndex(8).Y >= p.Y + 151);
                // Text from another program pasted in front of a frame at a line's start is in the text's font, and the
                // frame keeps its line's height.
                Type(app, "\r");
                app.Click(2038u);
                HomeTabJobTests.Key(app, Keys.Home);
                Clipboard.SetText("plain");
                HomeTabJobTests.Key(app, Keys.Control | Keys.V);
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, "\rY");
                Assert.True(app.Tx.GetPositionFromCharIndex(app.Tx.TextLength - 1).Y >= app.Tx.GetPositionFromCharIndex(10).Y + 151);
                app.Tx.Select(10, 5);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
            }
        }

        [Fact]
        public void Marker_toggles_show_or_hide_bookmark_markers_and_text_frame_lines()
        {
            using (App app = Start("x", 1))
            {
                using (new ModalCloser())
                    app.Click(2038u);
                app.Tx.Select(0, 0);
                using (Fill("_txtValue", "Intro"))
                    app.Click(2028u);
                Rectangle view = new Rectangle(0, 0, 200, 200);
                int[] both = app.Seen(view);
                // Both are shown at the start.
                app.Click(2030u);
                Assert.False(app.Tx.DocumentTargetMarkers);
                int[] lines = app.Seen(view);
                app.Click(2039u);
                Assert.False(app.Tx.TextFrameMarkerLines);
                Assert.NotEqual(lines, app.Seen(view));
                Assert.NotEqual(both, lines);
                app.Click(2030u);
                app.Click(2039u);
                Assert.True(app.Tx.DocumentTargetMarkers);
                Assert.True(app.Tx.TextFrameMarkerLines);
                Assert.Equal(both, app.Seen(view));
            }
        }

        [Fact]
        public void Insert_hyperlink_makes_the_selection_a_link_and_edit_hyperlink_changes_it()
        {
            using (App app = Start("see EvviRen here", 0))
            {
                app.Tx.Select(4, 7);
                using (Fill("_txtTarget", "example.org"))
                    app.Click(2025u);
                HypertextLink link = app.Tx.HypertextLinks.Single();
                Assert.Equal("EvviRen", link.Text);
                Assert.Equal("example.org", link.Target);
                Assert.Equal("see EvviRen here", app.Tx.Text);

                app.Tx.Select(6, 0);
                App.Pump();
                Assert.True(Enabled(app, 2026u));
                app.Dirty = false;
                using (Fill("_txtText", "the site", "_txtTarget", "evviren.example"))
                    app.Click(2026u);
                Type(app, "n");
                Assert.Equal("evviren.example", link.Target);
                Assert.Equal("see the siten here", app.Tx.Text);
                app.Tx.Select(4, 8);
                Assert.Equal(System.Drawing.Color.Blue.ToArgb() + " True", app.Tx.SelectionColor.ToArgb() + " " + app.Tx.SelectionFont.Underline);
                Assert.True(app.Dirty);
                app.Tx.Select(12, 1);
                Assert.Equal("n False", app.Tx.SelectedText + " " + app.Tx.SelectionFont.Underline);
                // At the end of the text too, key by key.
                app.Tx.Select(app.Tx.TextLength, 0);
                using (Fill("_txtText", "end site", "_txtTarget", "evviren.example"))
                    app.Click(2025u);
                foreach (char c in " now")
                    Type(app, c.ToString());
                app.Tx.Select(app.Tx.TextLength - 4, 4);
                Assert.Equal(" now False", app.Tx.SelectedText + " " + app.Tx.SelectionFont.Underline);
            }
        }

        [Fact]
        public void Insert_bookmark_adds_the_named_target_and_edit_bookmark_renames_it()
        {
            using (App app = Start("Intro text", 6))
            {
                Assert.False(Enabled(app, 2029u));
                using (Fill("_txtValue", "Intro"))
                    app.Click(2028u);
                DocumentTarget target = app.Tx.DocumentTargets.Single();
                Assert.Equal("Intro", target.TargetName);
                Assert.True(app.Dirty);

                Assert.True(Enabled(app, 2029u));
                app.Dirty = false;
                using (Fill("_txtValue", "Start"))
                    app.Click(2029u);
                Assert.Equal("Start", target.TargetName);
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void A_rejected_bookmark_name_shows_the_warning_and_leaves_the_document_clean()
        {
            using (App app = Start("Intro text", 0))
            {
                using (Fill("_txtValue", "Intro"))
                    app.Click(2028u);
                app.Tx.Select(6, 0);
                foreach (string name in new[] { "Intro", "" })   // a name in use, no name
                {
                    app.Dirty = false;
                    _message = null;
                    using (Fill("_txtValue", name))
                        app.Click(2028u);
                    Assert.Equal("Bookmark could not be added.", _message);
                    Assert.Single(app.Tx.DocumentTargets);
                    Assert.False(app.Dirty);
                }
            }
        }

        [Fact]
        public void Edit_and_remove_header_and_footer()
        {
            using (App app = Start("Body", 0, 3000))
            {
                HeaderFooterCollection parts = app.Tx.Sections.GetItem().HeadersAndFooters;
                // With none there, Remove is not offered.
                Assert.False(Enabled(app, 2033u));
                Assert.False(Enabled(app, 2036u));

                // The user clicks the ribbon's Insert tab and Header button, then Edit Header: the keyboard goes to the header.
                app.Tx.Focus();
                Tab(app, 2000);
                app.MouseClick("cmd2031");
                app.Click(2032u);
                Assert.True(app.Tx.Focused);
                Assert.Same(parts.GetItem(HeaderFooterType.Header), app.Tx.TextParts.GetItem());
                Type(app, "Hi\rxy\b\x7F");
                app.Click(2035u);
                Assert.Same(parts.GetItem(HeaderFooterType.Footer), app.Tx.TextParts.GetItem());
                Type(app, "Foot");
                // Typing went into them; a click in the text ends their editing.
                ClickInText(app, 4);
                Type(app, " ok");
                Assert.Equal("Body ok", app.Tx.Text);
                Assert.Equal("Hi\nx", parts.GetItem(HeaderFooterType.Header).Text);
                Assert.Equal("Foot", parts.GetItem(HeaderFooterType.Footer).Text);
                // They are shown, and drawn on the page.
                Assert.Equal(2, app.Widgets().OfType<Label>().Count(l => l.Visible && (l.Text == "Hi\nx" || l.Text == "Foot")));
                string pdf = Pdf(app);
                Assert.All(new[] { "(Hi) Tj", "(x) Tj", "(Foot) Tj" }, t => Assert.Contains(t, pdf));
                Assert.True(Enabled(app, 2033u));
                Assert.True(Enabled(app, 2036u));

                app.Click(2033u);
                Assert.Null(parts.GetItem(HeaderFooterType.Header));
                Assert.NotNull(parts.GetItem(HeaderFooterType.Footer));
                Assert.False(Enabled(app, 2033u));
                app.Click(2036u);
                Assert.Empty(parts);
                Assert.False(Enabled(app, 2036u));
            }
        }

        [Fact]
        public void Insert_file_puts_the_chosen_file_in_at_the_caret()
        {
            string path = Path.Combine(Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N") + ".rtf");
            File.WriteAllText(path, "{\\rtf1 A1\\par \\qj\\b B2\\b0}");
            using (App app = Start("One.\nTwo.", 2))
            using (ModalCloser.FileName(path))
            {
                app.Click(2040u);
                Assert.Equal("OnA1\nB2e.\nTwo.", app.Tx.Text);
                Assert.True(app.Dirty);
                app.Tx.Select(5, 2);
                Assert.True(app.Tx.SelectionFont.Bold);
                app.Tx.Select(7, 1);
                Assert.False(app.Tx.SelectionFont.Bold);
                Assert.True(app.Tx.InputFormat.Justified);
                app.Tx.Select(0, 0);
                Assert.False(app.Tx.InputFormat.Justified);
            }
            File.Delete(path);
        }

        [Fact]
        public void Insert_chart_adds_a_chart_with_sample_data_and_opens_its_data_editor()
        {
            using (App app = Start("Intro ", 6))
            using (ModalCloser closer = new ModalCloser())
            {
                app.Click(2042u);
                Assert.Equal(new[] { "Chart Data" }, closer.Seen);
                MSChartProxy chart = new MSChartProxy(app.Tx.Charts.Single());
                Assert.NotEmpty(chart.Series);
                Assert.All(chart.Series, s => Assert.NotEqual(0, s.Points.Count));
                Assert.True(chart.Is3D);
                Assert.True(app.Tx.GetPositionFromCharIndex(6).Y >= 0);   // its line's top, with "Intro", is in view
                // The chart takes room: the line typed after it starts below it, in the text's font.
                Type(app, "\rClosing");
                Assert.Equal("Intro \u25A3\nClosing", app.Tx.Text);
                Assert.True(app.Tx.GetPositionFromCharIndex(8).Y >= app.Tx.GetPositionFromCharIndex(6).Y + 400);
                app.Tx.Select(8, 7);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                // A click right of the chart, low on its line, puts the caret after it.
                Point chartAt = app.Tx.GetPositionFromCharIndex(6);
                App.MouseClick(app.Tx, chartAt + new Size(chart.TXChartFrame.Size.Width / 15 + 20, app.Tx.GetPositionFromCharIndex(8).Y - chartAt.Y - 4));
                Assert.Equal(7, app.Tx.SelectionStart);
                // The line is taller than the view: the text typed beside the chart is seen.
                Type(app, " Q1");
                Point q = app.Tx.GetPositionFromCharIndex(8);
                Assert.True(q.Y >= 0);
                Assert.Contains(app.Seen(new Rectangle(q.X, q.Y + 2, 20, 10)), c => c != Color.White.ToArgb());
                // Page Down goes on past the chart's line to the lines below it, with the caret in view and in the
                // status bar, and Page Up back to the chart's top.
                Type(app, string.Concat(Enumerable.Repeat("\rline", 60)));
                app.Tx.Select(0, 0);
                App.Pump();
                void StatusBarLine(int line) => Assert.Matches(@"Line\W+" + (line + 1) + @"\W+Column", app.StatusBarText);
                int[] lines = new int[3];
                for (int i = 0; i < 3; i++)
                {
                    HomeTabJobTests.Key(app, Keys.PageDown);
                    lines[i] = app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart);
                    Assert.InRange(app.Tx.GetPositionFromCharIndex(app.Tx.SelectionStart).Y, 0, app.Tx.ClientSize.Height);
                }
                Assert.True(lines[0] > 0 && lines[1] > lines[0]);
                StatusBarLine(lines[2]);
                HomeTabJobTests.Key(app, Keys.PageUp);
                Assert.True(app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart) > 0); // a view up, not the chart's whole line
                HomeTabJobTests.Key(app, Keys.PageUp);
                HomeTabJobTests.Key(app, Keys.PageUp);
                Assert.Equal(0, app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart));
                Assert.Equal(0, app.Tx.GetPositionFromCharIndex(0).Y);
                // Below it, Page Up keeps the caret's place in the view, Page Down on the last view goes to the last
                // line, and with Shift they select from where the selection began.
                app.Tx.Select(app.Tx.TextLength, 0);
                app.Tx.Selection.Text = string.Concat(Enumerable.Repeat("\nline", 60));
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                int y = app.Tx.GetPositionFromCharIndex(app.Tx.SelectionStart).Y, last = app.Tx.GetLineFromCharIndex(app.Tx.TextLength);
                HomeTabJobTests.Key(app, Keys.Up);
                HomeTabJobTests.Key(app, Keys.PageDown);
                Assert.Equal(last, app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart));
                HomeTabJobTests.Key(app, Keys.PageUp);
                Assert.True(app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart) < last);
                Assert.InRange(app.Tx.GetPositionFromCharIndex(app.Tx.SelectionStart).Y, y - 20, y + 20);
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                HomeTabJobTests.Key(app, Keys.Shift | Keys.PageUp);
                Assert.Equal(app.Tx.TextLength, app.Tx.SelectionStart + app.Tx.SelectedText.Length);
                StatusBarLine(app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart));
                // Text typed in front of a chart, and then at its line's start, is in the text's font; a word typed in
                // front of it with a Backspace in it is one undo step; with the chart cut, text typed on its emptied
                // line is in the text's font too.
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, "\r");
                app.Click(2042u);
                HomeTabJobTests.Key(app, Keys.Home);
                Type(app, "Fig");
                HomeTabJobTests.Key(app, Keys.Home);
                Type(app, "A");
                app.Tx.Select(app.Tx.TextLength - 5, 4);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                string figure = app.Tx.Text;
                app.Tx.Select(app.Tx.TextLength - 1, 0);
                Type(app, "Ab\bcd");
                HomeTabJobTests.Key(app, Keys.Control | Keys.Z);
                Assert.Equal(figure, app.Tx.Text);
                app.Tx.Select(app.Tx.TextLength - 5, 5);
                HomeTabJobTests.Key(app, Keys.Control | Keys.X);
                Type(app, "x");
                app.Tx.Select(app.Tx.TextLength - 1, 1);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                // Shift+Page Down on a chart's line below a line of text selects from the caret to the line below it.
                // With the chart as the last line, Page Down goes from in front of it to the text's end, and Shift+Page
                // Down selects the chart.
                HomeTabJobTests.Key(app, Keys.Control | Keys.A);
                Type(app, "Report two\r\rEnd");
                app.Tx.Select(11, 0);
                app.Click(2042u);
                HomeTabJobTests.Key(app, Keys.Control | Keys.Home);
                App.MouseClick(app.Tx, app.Tx.GetPositionFromCharIndex(11) + new Size(chart.TXChartFrame.Size.Width / 15 + 20, 20));
                Assert.Equal(12, app.Tx.SelectionStart);
                HomeTabJobTests.Key(app, Keys.Shift | Keys.PageDown);
                Assert.Equal(12, app.Tx.SelectionStart);
                Assert.Equal("\nEnd", app.Tx.SelectedText);
                HomeTabJobTests.Key(app, Keys.Delete);
                Assert.Equal("Report two\n\u25A3", app.Tx.Text);
                HomeTabJobTests.Key(app, Keys.Home);
                HomeTabJobTests.Key(app, Keys.PageDown);
                Assert.Equal(12, app.Tx.SelectionStart);
                HomeTabJobTests.Key(app, Keys.Home);
                HomeTabJobTests.Key(app, Keys.Shift | Keys.PageDown);
                Assert.Equal("\u25A3", app.Tx.SelectedText);
                // A chart at the text's end, with text typed behind it taken back and then the chart with Backspace (or
                // with a click on it and Ctrl+X): the text is drawn, text typed at its end is in the text's font, and
                // Undo brings the chart back.
                HomeTabJobTests.Key(app, Keys.Control | Keys.A);
                Type(app, "Closing\rFig. 9 ");
                app.Click(2042u);
                App.MouseClick(app.Tx, app.Tx.GetPositionFromCharIndex(9) + new Size(1, 5));
                HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                Type(app, " tail\b\b\b\b\b");
                Type(app, "\b");
                Assert.Equal("Closing\nFig. 9 ", app.Tx.Text);
                Point fig = app.Tx.GetPositionFromCharIndex(8);
                Assert.Contains(app.Seen(new Rectangle(fig.X, fig.Y + 2, 20, 10)), c => c != Color.White.ToArgb());
                Type(app, "Zed");
                app.Tx.Select(app.Tx.TextLength - 3, 3);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
                HomeTabJobTests.Key(app, Keys.Control | Keys.Z);
                HomeTabJobTests.Key(app, Keys.Control | Keys.Z);
                Assert.StartsWith("Closing\nFig. 9 \u25A3", app.Tx.Text);
                app.Tx.Select(16, app.Tx.TextLength - 16);
                Type(app, "\x7F");
                App.MouseClick(app.Tx, app.Tx.GetPositionFromCharIndex(15) + new Size(40, 40));
                HomeTabJobTests.Key(app, Keys.Control | Keys.X);
                Assert.Equal("Closing\nFig. 9 ", app.Tx.Text);
                Assert.Contains(app.Seen(new Rectangle(fig.X, fig.Y + 2, 20, 10)), c => c != Color.White.ToArgb());
                // Two charts one after the other at the text's end: text typed after the second is in the text's font.
                HomeTabJobTests.Key(app, Keys.Control | Keys.A);
                Type(app, "Two\rPair ");
                for (int i = 0; i < 2; i++)
                {
                    app.Click(2042u);
                    App.MouseClick(app.Tx, app.Tx.GetPositionFromCharIndex(4) + new Size(1, 5));
                    HomeTabJobTests.Key(app, Keys.Control | Keys.End);
                }
                Type(app, " tail");
                app.Tx.Select(app.Tx.TextLength - 5, 5);
                Assert.Equal(app.Tx.Font, app.Tx.SelectionFont);
            }
        }

        [Fact]
        public void Page_setup_more_columns_and_page_frame_dialogs_change_the_section_on_ok()
        {
            using (App app = Start("Text", 0, 3000))
            {
                SectionFormat format = app.Tx.Sections.GetItem().Format;
                foreach (var (id, property, value) in new[] { (3020u, "Landscape", (object)true), (3028u, "Columns", 2), (3035u, "Left", true) })
                {
                    app.Dirty = false;
                    using (Grid(property, value, DialogResult.OK))
                        app.Click(id);
                    object target = id == 3035u ? (object)format.PageFrame : format;
                    Assert.Equal(value, TypeDescriptor.GetProperties(target)[property].GetValue(target));
                    Assert.True(app.Dirty);
                }
                // The page border is drawn: one line down the page's left side.
                Assert.Matches(@"\n(\S+) \S+ m\n\1 \S+ l\nS", Pdf(app));
            }
        }

        [Fact]
        public void Dialog_cancel_leaves_the_document_clean()
        {
            using (App app = Start("Text", 4, 3000))
            {
                SectionFormat format = app.Tx.Sections.GetItem().Format;
                using (Grid("Columns", 3, DialogResult.Cancel))
                    app.Click(3020u);
                Tab(app, 2000);
                using (new ModalCloser(f => { ModalCloser.Named<TextBox>(f, "_txtTarget").Text = "x"; return true; }))
                    app.Click(2025u);
                using (new ModalCloser())
                {
                    app.Click(2022u);
                    app.Click(2028u);
                }
                Assert.Equal(1, format.Columns);
                Assert.Empty(app.Tx.HypertextLinks);
                Assert.Empty(app.Tx.Tables);
                Assert.Empty(app.Tx.DocumentTargets);
                Assert.Equal("Text", app.Tx.Text);
                Assert.False(app.Dirty);
            }
        }

        [Fact]
        public void Portrait_and_landscape_turn_the_page()
        {
            using (App app = Start("Text", 0, 3000))
            {
                SectionFormat format = app.Tx.Sections.GetItem().Format;
                app.Click(3023u);
                Assert.True(format.Landscape);
                app.Click(3022u);
                Assert.False(format.Landscape);
            }
        }

        [Fact]
        public void Column_buttons_set_the_column_count_of_the_section()
        {
            using (App app = Start("Text", 0, 3000))
            {
                SectionFormat format = app.Tx.Sections.GetItem().Format;
                app.Click(3027u);
                Assert.Equal(3, format.Columns);
                app.Click(3026u);
                Assert.Equal(2, format.Columns);
                app.Click(3025u);
                Assert.Equal(1, format.Columns);
            }
        }

        [Fact]
        public void Double_click_on_the_horizontal_ruler_opens_the_tab_dialog()
        {
            using (App app = Start("Text", 0))
            using (ModalCloser closer = new ModalCloser())
            {
                Raise(app.Field<RulerBar>("_rulerBarHor"), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(new[] { "Tabs" }, closer.Seen);
            }
        }

        [Fact]
        public void Click_on_a_hyperlink_starts_its_target_with_http_added()
        {
            // "http://probe" is the program "probe" in the folder "http:" of the working folder,
            // which leaves a mark when it runs: no browser is started.
            string dir = Path.Combine(Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N"));
            string mark = Path.Combine(dir, "ran");
            Directory.CreateDirectory(Path.Combine(dir, "http:"));
            File.WriteAllText(Path.Combine(dir, "http:", "probe"), "#!/bin/sh\ntouch '" + mark + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + Path.Combine(dir, "http:", "probe") + "'").WaitForExit();
            string cwd = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                using (App app = Start("see here", 4))
                using (ModalCloser closer = new ModalCloser())
                {
                    app.Tx.HypertextLinks.Add(new HypertextLink("probe", "probe"));
                    ClickInText(app, 6);
                    for (int i = 0; i < 50 && !File.Exists(mark); i++)
                        Thread.Sleep(100);
                    Assert.True(File.Exists(mark));
                    Assert.Empty(closer.Seen);
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Insert_hyperlink_links_to_a_bookmark_and_a_click_on_the_link_moves_there()
        {
            using (App app = Start("go to one and two", 6))
            {
                using (Fill("_txtValue", "one"))
                    app.Click(2028u);
                app.Tx.Select(14, 0);
                using (Fill("_txtValue", "two"))
                    app.Click(2028u);
                app.Tx.Select(0, 2);
                using (Fill("_cmbBookmark", "two"))
                    app.Click(2025u);
                Assert.Equal("go", app.Tx.DocumentLinks.Single().Text);
                ClickInText(app, 1);
                Assert.Equal(14, app.Tx.SelectionStart);

                // Edit Hyperlink on the link changes its text and bookmark.
                app.Tx.Select(1, 0);
                App.Pump();
                using (Fill("_txtText", "back", "_cmbBookmark", "one"))
                    app.Click(2026u);
                Assert.Equal("back to one and two", app.Tx.Text);
                ClickInText(app, 1);
                Assert.Equal(8, app.Tx.SelectionStart);
            }
        }
    }
}
