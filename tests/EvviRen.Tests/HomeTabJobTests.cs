/*
 * Exercises the ribbon's Home tab against the text control. Each test sets up text and a
 * selection, clicks commands by numeric id or widget name, then checks the text, its formatting,
 * the ribbon's toggle states and the document's dirty flag. Typing and key presses go through the
 * control's window procedure as WM_CHAR and WM_KEYDOWN messages. Shift and Control are faked in
 * the key state table of the Windows Forms X11 driver. Dialogs are answered by ModalCloser
 * callbacks, mostly by setting a property on their PropertyGrid, while Find and Replace stay open
 * and are found among the open forms. App.Pump after each step lets queued work finish before an
 * assertion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TXTextControl;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using Xunit;

namespace EvviRen.Tests
{
    public class HomeTabJobTests
    {
        /// <summary>
        /// A numeric id becomes "cmd" + id, so 1009u is looked up as "cmd1009"; a string is used as
        /// the name. The widget must be a CheckBox or a ToolStripMenuItem, and its Checked is
        /// returned; any other type fails the cast.
        /// </summary>
        private static bool On(App app, object idOrName)
        {
            object w = app.Widget(idOrName is string ? (string)idOrName : "cmd" + idOrName);
            return w is CheckBox ? ((CheckBox)w).Checked : ((ToolStripMenuItem)w).Checked;
        }

        /// <summary>
        /// The dialog must hold exactly one PropertyGrid.
        /// </summary>
        private static object GridObject(Form f) => ModalCloser.Find<PropertyGrid>(f).Single().SelectedObject;

        // Sets a property on the dialog's property grid, as a user types it there.
        private static Func<Form, bool> Grid(string property, object value) => f =>
        {
            // The property is set by name on the grid's object. Grid returns a callback, not a
            // ModalCloser, so tests pair it with the dialog result they need or chain two.
            object target = GridObject(f);
            TypeDescriptor.GetProperties(target)[property].SetValue(target, value);
            return true;
        };

        /// <summary>
        /// The colour button's context menu holds one item per colour, keyed by name such as "Red";
        /// clicking it applies that colour.
        /// </summary>
        private static void Pick(App app, string button, string color)
        {
            ((ToolStripMenuItem)((Control)app.Widget("cmd1052_" + button)).ContextMenuStrip.Items[color]).PerformClick();
            App.Pump();
        }

        // Types as the keyboard does: a WM_CHAR message per character, each handled before the next.
        private static void Type(App app, string text)
        {
            // The pump after each character lets the control finish one key before the next
            // arrives.
            foreach (char c in text)
            {
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Tx, new object[] { Message.Create(app.Tx.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                App.Pump();
            }
        }

        // Presses a key as the keyboard does (WM_KEYDOWN), Ctrl and Shift held down as the keys say.
        internal static void Key(App app, Keys keys)
        {
            // While the message is handled, Shift and Control are held by setting their entries,
            // 0x10 and 0x11, in the driver's key state table to 0x80, the down bit.
            object kb = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] held = (byte[])kb.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kb);
            held[0x10] = (byte)((keys & Keys.Shift) != 0 ? 0x80 : 0);
            held[0x11] = (byte)((keys & Keys.Control) != 0 ? 0x80 : 0);
            // Only the key code goes into wParam; the modifier bits of keys take effect through
            // the table above.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(app.Tx, new object[] { Message.Create(app.Tx.Handle, 0x0100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero) });
            // Both entries are cleared again, so later input does not see Shift or Control held.
            held[0x10] = held[0x11] = 0;
            App.Pump();
        }

        /// <summary>
        /// Modeless dialogs are found among the open forms by title; Single fails if none, or two,
        /// are visible.
        /// </summary>
        private static Form Modeless(string title) => Application.OpenForms.Cast<Form>().Single(f => f.Text == title && f.Visible);

        [Fact]
        public void Cut_copy_and_paste_move_the_selected_text_through_the_clipboard()
        {
            using (var app = new App())
            {
                app.Tx.Text = "alpha beta";
                app.Tx.Select(6, 4);
                // "beta" is made bold so the paste below can show that formatting travels through
                // the clipboard.
                app.Tx.SelectionFont = new Font(app.Tx.Font, FontStyle.Bold);
                app.Tx.Select(0, 6);
                app.Click(1005u); // copy
                Assert.Equal("alpha ", Clipboard.GetText());
                app.Tx.Select(3, 0); // Ctrl+C and Ctrl+X with nothing selected leave the clipboard as it is
                Key(app, Keys.Control | Keys.C);
                Key(app, Keys.Control | Keys.X);
                Assert.Equal("alpha ", Clipboard.GetText());
                app.Tx.Select(6, 4);
                app.Click(1004u); // cut
                // Cutting (6, 4) leaves "alpha " and puts "beta" on the clipboard.
                Assert.Equal("alpha ", app.Tx.Text);
                Assert.Equal("beta", Clipboard.GetText());
                app.Tx.Select(0, 0);
                app.Click(1003u); // paste
                // The clipboard text goes in at the caret with its bold kept.
                Assert.Equal("betaalpha ", app.Tx.Text);
                app.Tx.Select(0, 4);
                Assert.True(app.Tx.SelectionFont.Bold);
                // Typing on the line that a cut emptied.
                app.Tx.Text = "abc\ndef";
                app.Tx.Select(0, 3);
                // Cutting "abc" leaves an empty first paragraph before "def".
                app.Click(1004u);
                App.MouseClick(app.Tx, app.Tx.GetPositionFromCharIndex(0) + new Size(3, 3), 0x0201, 0x0202, 0x0203, 0x0202); // a double click on it
                Type(app, "KL");
                Assert.StartsWith("KL", app.Tx.Text);
                Assert.Equal(0, app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart)); // no blank line stays above it
                Key(app, Keys.Control | Keys.Z); // one undo step takes back the typing and what it replaced
                // The text is back to what the cut left, an empty paragraph and "def".
                Assert.Equal("\ndef", app.Tx.Text);
                // A cut of several lines selected with the keys.
                app.Tx.Text = "abc\ndef\nghi";
                // Ctrl+Home, then Ctrl+Shift+End, selects from start to end with the keys rather
                // than through Select.
                Key(app, Keys.Control | Keys.Home);
                Key(app, Keys.Control | Keys.Shift | Keys.End);
                app.Click(1004u);
                Assert.Equal("", app.Tx.Text);
                // The comparison ignores any carriage returns in the clipboard text.
                Assert.Equal("abc\ndef\nghi", Clipboard.GetText().Replace("\r", ""));
                // Several paragraphs pasted (Ctrl+V, then Paste) in a paragraph, before the empty last one and at the
                // end, then typed after.
                app.Tx.Text = "abc\ndef";
                app.Tx.Select(0, 7);
                app.Click(1005u);
                app.Tx.Text = "xyz\nuvw\n";
                // Pasting the 7 copied characters at 4 and typing "!" gives "xyz\nabc\ndef!uvw\n",
                // where 15 is the end of "uvw" before the empty last paragraph. After the second
                // paste and "!" the text is 24 long, so 24 is its end.
                foreach (int at in new[] { 4, 15, 24 })
                {
                    app.Tx.Select(at, 0);
                    // The first paste goes through Ctrl+V and the others through the Paste
                    // command, so both paths are run.
                    if (at == 4)
                        Key(app, Keys.Control | Keys.V);
                    else
                        app.Click(1003u);
                    Type(app, "!");
                }
                Assert.Equal("xyz\nabc\ndef!uvwabc\ndef!\nabc\ndef!", app.Tx.Text);
            }
        }

        [Fact]
        public void Paste_special_lists_the_clipboard_formats_and_pastes_the_chosen_one()
        {
            using (var app = new App())
            {
                app.Tx.Text = "bold plain";
                app.Tx.Select(0, 4);
                app.Tx.SelectionFont = new Font(app.Tx.Font, FontStyle.Bold);
                app.Click(1005u);
                app.Tx.Select(10, 0);
                // This first time nothing is chosen in the dialog, and the text shows nothing was
                // pasted.
                using (new ModalCloser())
                    app.Click(1006u);
                Assert.Equal("bold plain", app.Tx.Text);
                string[] listed = null;
                using (new ModalCloser(f =>
                {
                    ListBox formats = ModalCloser.Named<ListBox>(f, "_lstFormats");
                    listed = formats.Items.Cast<string>().ToArray();
                    // Choosing unformatted text drops the bold of the copied "bold".
                    formats.SelectedItem = "Unformatted Text";
                    return true;
                }, DialogResult.OK))
                    app.Click(1006u);
                Assert.Contains("Formatted Text (RTF)", listed);
                Assert.Contains("Unformatted Text", listed);
                Assert.Equal("bold plainbold", app.Tx.Text);
                // Position 11 lies inside the pasted "bold" after "bold plain", and it is not
                // bold.
                app.Tx.Select(11, 1);
                Assert.False(app.Tx.SelectionFont.Bold);
            }
        }

        [Fact]
        public void The_font_control_formats_the_selection()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one two three";
                app.Tx.Select(4, 3);
                var family = (ComboBox)app.Widget("cmd1052_family");
                // The family shown before the preview, to compare with after the list closes.
                string before = family.Text;
                // A family highlighted in the open list is previewed, and put back when the list closes without a choice.
                family.DroppedDown = true;
                family.SelectedItem = "DejaVu Serif";
                Assert.Equal("DejaVu Serif", app.Tx.SelectionFont.FontFamily.Name);
                family.DroppedDown = false;
                App.Pump();
                Assert.Equal(before, app.Tx.SelectionFont.FontFamily.Name);
                Assert.Equal(before, family.Text);
                // Picked with the list closed, the family is kept, as the assertions further on
                // show.
                family.SelectedItem = "DejaVu Serif";
                ((ComboBox)app.Widget("cmd1052_size")).SelectedItem = "20";
                // Each toggle is clicked once from off, so all five end up on.
                foreach (string toggle in new[] { "bold", "italic", "underline", "strikethrough", "superscript" })
                    app.Click("cmd1052_" + toggle);
                Pick(app, "forecolor", "Red");
                Pick(app, "backcolor", "Yellow");
                Font f = app.Tx.SelectionFont;
                Assert.Equal("DejaVu Serif", f.FontFamily.Name);
                Assert.Equal(20f, f.SizeInPoints);
                // Superscript is no FontStyle, so it is checked on InputFormat below.
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, f.Style);
                Assert.Equal(Color.Red.ToArgb(), app.Tx.SelectionColor.ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), app.Tx.SelectionBackColor.ToArgb());
                Assert.True(app.Tx.InputFormat.Superscript);
                // Subscript and superscript exclude each other: turning one on turns the other
                // off.
                app.Click("cmd1052_subscript");
                Assert.True(app.Tx.InputFormat.Subscript);
                Assert.False(app.Tx.InputFormat.Superscript);
                // "one", outside the earlier selection (4, 3), keeps its plain format.
                app.Tx.Select(0, 3);
                Assert.False(app.Tx.SelectionFont.Bold);
                Assert.False(app.Tx.InputFormat.Subscript);
                app.Tx.Select(2, 0);
                app.Tx.Focus();
                // A mouse click on the bold button must leave keyboard focus in the text. With no
                // selection, bold is held for what is typed at the caret.
                app.MouseClick("cmd1052_bold");
                Assert.True(app.Tx.Focused);
                var size = (ComboBox)app.Widget("cmd1052_size");
                size.Focus();
                // A WM_KEYDOWN for Enter is sent straight to the size box's window procedure.
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(size, new object[] { Message.Create(size.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero) });
                App.Pump();
                Assert.True(app.Tx.Focused); // Enter in the size box gives the keys back to the text
                // "XY" is typed at 2 with the bold clicked there, giving "onXYe two three".
                Type(app, "XY");
                app.Tx.Select(1, 0);
                Pick(app, "forecolor", "Red");
                app.Tx.Select(1, 0);
                Type(app, "Z");
                // "Z" typed at 1, after red was picked there, gives "oZnXYe ". Below, "XY" at 3
                // and 4 is bold, the "e" at 5 is not, and "Z" at 1 is red.
                Assert.StartsWith("oZnXYe ", app.Tx.Text);
                app.Tx.Select(3, 2);
                Assert.True(app.Tx.SelectionFont.Bold);
                app.Tx.Select(5, 1);
                Assert.False(app.Tx.SelectionFont.Bold);
                app.Tx.Select(1, 1);
                Assert.Equal(Color.Red.ToArgb(), app.Tx.SelectionColor.ToArgb());
                // In the empty paragraph a cut leaves, and at the end of the text, the whole typed run takes the format.
                app.Tx.Text = "abc\ndef";
                app.Tx.Select(0, 3);
                app.Click("cmd1052_bold");
                // The cut leaves "\ndef", with an empty first paragraph.
                app.Click(1004u); // cut
                app.Tx.Select(0, 0);
                // Bold is clicked twice at the caret; whatever state the ribbon then shows is what
                // "KL" must take.
                app.Click("cmd1052_bold");
                app.Click("cmd1052_bold");
                bool bold = On(app, "cmd1052_bold");
                Type(app, "KL");
                app.Tx.Select(app.Tx.TextLength, 0);
                // At the end, bold and red both apply to "CD"; turning bold off again leaves "EF"
                // plain.
                app.Click("cmd1052_bold");
                Pick(app, "forecolor", "Red");
                Type(app, "CD");
                app.Click("cmd1052_bold");
                Type(app, "EF");
                app.Tx.Select(0, 2);
                Assert.Equal(bold, app.Tx.SelectionFont.Bold);
                app.Tx.Select(6, 2);
                Assert.True(app.Tx.SelectionFont.Bold);
                Assert.Equal(Color.Red.ToArgb(), app.Tx.SelectionColor.ToArgb());
                app.Tx.Select(8, 2);
                Assert.False(app.Tx.SelectionFont.Bold);
                // Positions are: "KL" at 0 and 1, the paragraph end at 2, "def" at 3 to 5, "CD" at
                // 6 and 7, and "EF" at 8 and 9.
                Assert.Equal("KL\ndefCDEF", app.Tx.Text);
                // Enter keeps the pending format; a new document starts with none.
                app.Tx.Select(app.Tx.TextLength, 0);
                app.Click("cmd1052_bold");
                // The typed "\r" makes a new paragraph at 10, so "GH" lands at 11 and 12.
                Type(app, "\rGH");
                app.Tx.Select(11, 2);
                Assert.True(app.Tx.SelectionFont.Bold);
                // Enter within a paragraph: only the typed text takes the colour, not the text after it.
                app.Tx.Select(5, 0);
                Pick(app, "forecolor", "Red");
                // Typed at 5, between the "e" and "f" of "def", the break and "XY" put "XY" at 6
                // and 7 and move "f" to 8.
                Type(app, "\rXY");
                app.Tx.Select(6, 2);
                Assert.Equal(Color.Red.ToArgb(), app.Tx.SelectionColor.ToArgb());
                app.Tx.Select(8, 1);
                Assert.NotEqual(Color.Red.ToArgb(), app.Tx.SelectionColor.ToArgb());
                // A line typed after a caret move is drawn whole after each key, as when it is painted again.
                app.Tx.Select(8, 0);
                Type(app, " typed after a caret move");
                Point caret = app.Tx.GetPositionFromCharIndex(app.Tx.SelectionStart);
                // The rectangle covers the typed line from the left edge to 2 pixels before the
                // caret, one font height tall, which leaves the caret out.
                Rectangle line = new Rectangle(0, caret.Y, caret.X - 2, app.Tx.Font.Height);
                // The pixels are read before and after a full repaint; equal pixels mean that
                // drawing key by key matches a fresh paint.
                int[] typed = app.Seen(line, true);
                app.Tx.Invalidate();
                Assert.Equal(typed, app.Seen(line, true));
                app.Tx.Select(13, 0);
                Pick(app, "forecolor", "Blue");
                // Command 5001 starts a new document, and the ModalCloser answers the save
                // question with No.
                using (new ModalCloser(null, DialogResult.No))
                    app.Click(5001u); // new, not saving
                app.Click("cmd1052_bold");
                Type(app, "Bold");
                app.Tx.Select(0, 4);
                Assert.True(app.Tx.SelectionFont.Bold);
                // The blue picked before New must not carry into the new document.
                Assert.NotEqual(Color.Blue.ToArgb(), app.Tx.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void The_font_control_writes_back_only_what_was_changed()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one two";
                app.Tx.Select(4, 3);
                app.Click("cmd1052_bold");
                app.Tx.Select(0, 0);
                // The selection (0, 7) mixes the plain "one" with the bold "two".
                app.Tx.Select(0, 7);
                app.Click("cmd1052_italic");
                app.Tx.Select(0, 3);
                // Only italic is added to each part: the bold of "two" is neither spread over
                // "one" nor lost.
                Assert.Equal(FontStyle.Italic, app.Tx.SelectionFont.Style);
                app.Tx.Select(4, 3);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, app.Tx.SelectionFont.Style);
            }
        }

        [Fact]
        public void The_list_buttons_and_galleries_make_and_end_lists()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one\ntwo\nthree";
                app.Tx.Select(0, 7);
                // Command 1009 turns on a bulleted list for both selected paragraphs, and its
                // toggle shows on.
                app.Click(1009u);
                Assert.True(app.Tx.InputFormat.BulletedList);
                Assert.True(On(app, 1009u));
                // Item 1 of the 1009 gallery sets the bullet character '-' and becomes checked.
                app.Click("cmd1009_1");
                Assert.Equal('-', app.Tx.InputFormat.BulletCharacter);
                Assert.True(On(app, "cmd1009_1"));
                // A numbered gallery item switches the list to numbered: 1009 goes off and 1010
                // comes on.
                app.Click("cmd1010_3");
                Assert.Equal(NumberFormat.UPPERROMAN, app.Tx.InputFormat.NumberedListFormat);
                Assert.False(On(app, 1009u));
                Assert.True(On(app, 1010u));
                // Clicking 1010 while it is on ends the numbered list.
                app.Click(1010u);
                Assert.False(app.Tx.InputFormat.NumberedList);
                app.Click(1011u);
                Assert.True(app.Tx.InputFormat.StructuredList);
                app.Click("cmd1011_2");
                Assert.Equal(NumberFormat.LOWERLETTER, app.Tx.InputFormat.StructuredListFormat);
                Assert.True(On(app, "cmd1011_2"));
                // Position 8 is in "three", outside the selection (0, 7), so it has no list.
                app.Tx.Select(8, 0);
                Assert.False(app.Tx.InputFormat.StructuredList);
            }
        }

        [Fact]
        public void The_list_format_dialog_sets_the_list_on_OK_only()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one";
                app.Dirty = false;
                // Both 1018 and 1017 open a dialog with NumberedListFormat in its grid; Cancel
                // must leave no list and a clean document.
                using (new ModalCloser(Grid("NumberedListFormat", NumberFormat.LOWERROMAN), DialogResult.Cancel))
                    app.Click(1018u);
                Assert.False(app.Tx.InputFormat.NumberedList);
                Assert.False(app.Dirty);
                using (new ModalCloser(Grid("NumberedListFormat", NumberFormat.LOWERROMAN), DialogResult.OK))
                    app.Click(1017u);
                Assert.Equal(NumberFormat.LOWERROMAN, app.Tx.InputFormat.NumberedListFormat);
                // The gallery item for lower roman, cmd1010_4, becomes checked.
                Assert.True(On(app, "cmd1010_4"));
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void Indent_buttons_move_the_paragraph_by_a_quarter_inch_and_not_below_zero()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one";
                // Each step is 360, a quarter of the 1440 twips in an inch: two increases give
                // 720, and one decrease gives 360.
                app.Click(1021u);
                app.Click(1021u);
                Assert.Equal(720, app.Tx.Selection.ParagraphFormat.LeftIndent);
                app.Click(1020u);
                Assert.Equal(360, app.Tx.Selection.ParagraphFormat.LeftIndent);
                app.Click(1020u);
                // Two decreases from 360 stop at 0 rather than going negative.
                app.Click(1020u);
                Assert.Equal(0, app.Tx.Selection.ParagraphFormat.LeftIndent);
            }
        }

        [Fact]
        public void The_tab_dialog_sets_the_tab_positions_of_the_paragraph()
        {
            using (var app = new App())
            {
                app.Tx.Text = "a\tb\nc";
                app.Tx.Select(0, 0);
                app.Dirty = false;
                // Tab positions 50 and 150 are set for the paragraph at the caret, "a\tb".
                using (new ModalCloser(Grid("TabPositions", new[] { 50, 150 }), DialogResult.OK))
                    app.Click(1022u);
                Assert.True(app.Dirty);
                int[] tabs = null;
                // read copies the grid's TabPositions, to show what the dialog holds for the
                // paragraph at the caret.
                Func<Form, bool> read = f =>
                {
                    object target = GridObject(f);
                    tabs = (int[])TypeDescriptor.GetProperties(target)["TabPositions"].GetValue(target);
                    return true;
                };
                using (new ModalCloser(read))
                    app.Click(1022u);
                Assert.Equal(new[] { 50, 150 }, tabs);
                // Position 4 is "c", the second paragraph, which never had tabs set.
                app.Tx.Select(4, 0);
                using (new ModalCloser(read))
                    app.Click(1022u);
                Assert.Empty(tabs);
            }
        }

        [Fact]
        public void Show_control_characters_follows_its_toggle()
        {
            using (var app = new App())
            {
                app.Tx.Text = "a\tb\nc";
                var view = new Rectangle(0, 0, 120, 30);
                // Seen captures the pixels of the view rectangle; showing control characters must
                // change them, and hiding them must restore them exactly.
                int[] plain = app.Seen(view);
                app.Click(1023u);
                Assert.True(app.Tx.ControlChars);
                Assert.NotEqual(plain, app.Seen(view));
                app.Click(1023u);
                Assert.False(app.Tx.ControlChars);
                Assert.Equal(plain, app.Seen(view));
            }
        }

        [Fact]
        public void Alignment_toggles_align_the_paragraph_and_untoggle_the_others()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one";
                // 1032, 1034 and 1033 align center, justified and right; 1031 is the one left on
                // at the end.
                app.Click(1032u);
                Assert.Equal(HorizontalAlignment.Center, app.Tx.SelectionAlignment);
                app.Click(1034u);
                Assert.True(app.Tx.InputFormat.Justified);
                Assert.Equal(new[] { false, false, false, true }, new uint[] { 1031, 1032, 1033, 1034 }.Select(i => On(app, i)));
                // A second click on the active alignment keeps it on rather than turning it off.
                app.Click(1034u);
                Assert.True(On(app, 1034u));
                Type(app, "x");
                // After typing and an undo, the ribbon must still show justified.
                app.Tx.Undo();
                Assert.True(On(app, 1034u));
                app.Click(1033u);
                Assert.Equal(HorizontalAlignment.Right, app.Tx.SelectionAlignment);
                app.Click(1031u);
                Assert.Equal(new[] { true, false, false, false }, new uint[] { 1031, 1032, 1033, 1034 }.Select(i => On(app, i)));
            }
        }

        [Fact]
        public void Line_spacing_check_boxes_set_the_spacing_and_uncheck_the_others()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one";
                uint[] ids = { 1036, 1037, 1038, 1039, 1040, 1041 };
                int[] spacing = { 100, 115, 150, 200, 250, 300 };
                // Clicking from 300 down to 100 changes the spacing from a different value each
                // time, and only the clicked box may be checked.
                for (int i = ids.Length - 1; i >= 0; i--)
                {
                    app.Click(ids[i]);
                    Assert.Equal(spacing[i], app.Tx.InputFormat.LineSpacing);
                    Assert.Equal(ids.Select(id => id == ids[i]), ids.Select(id => On(app, id)));
                }
                // Clicking the already checked 100 box leaves it checked.
                app.Click(1036u);
                Assert.True(On(app, 1036u));
            }
        }

        [Fact]
        public void Border_toggles_set_each_frame_line()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one";
                // 1047 sets a box frame and checks the four side toggles, 1043 to 1046.
                app.Click(1047u);
                Assert.True(app.Tx.InputFormat.BoxFrame);
                Assert.True(new uint[] { 1043, 1044, 1045, 1046 }.All(i => On(app, i)));
                // Turning off the left line (1043) keeps the others and turns the box toggle off.
                app.Click(1043u);
                Assert.False(app.Tx.InputFormat.LeftFrameLine);
                Assert.True(app.Tx.InputFormat.TopFrameLine);
                Assert.False(On(app, 1047u));
                app.Click(1049u);
                Assert.True(app.Tx.InputFormat.InnerHorizontalFrameLines);
                app.Click(1050u);
                Assert.True(app.Tx.InputFormat.InnerVerticalFrameLines);
                // After two clicks on 1048, no frame line and no frame toggle is left on.
                app.Click(1048u);
                app.Click(1048u);
                Assert.False(app.Tx.InputFormat.TopFrameLine);
                Assert.False(new uint[] { 1043, 1044, 1045, 1046, 1047, 1048, 1049, 1050 }.Any(i => On(app, i)));
            }
        }

        [Fact]
        public void The_paragraph_dialog_applies_on_OK_and_cancel_changes_nothing()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one";
                app.Dirty = false;
                using (new ModalCloser(Grid("LineSpacing", 200), DialogResult.Cancel))
                    app.Click(1051u);
                // Cancel leaves the default spacing of 100.
                Assert.Equal(100, app.Tx.InputFormat.LineSpacing);
                Assert.False(app.Dirty);
                using (new ModalCloser(Grid("LineSpacing", 200), DialogResult.OK))
                    app.Click(1051u);
                Assert.Equal(200, app.Tx.InputFormat.LineSpacing);
                // 1039 is the 200 box of the line spacing set, checked to match the dialog's
                // value.
                Assert.True(On(app, 1039u));
                Assert.True(app.Dirty);
                // Right-aligned, the text is cleared, typed in again up to a line break and cleared again.
                using (new ModalCloser(Grid("Alignment", TXTextControl.HorizontalAlignment.Right), DialogResult.OK))
                    app.Click(1051u);
                // Each pass selects everything with the keys, deletes it and types. The first pass
                // types two line breaks, and the second replaces all of that with "x".
                foreach (string typed in new[] { "After clear\rnext line\r", "x" })
                {
                    Key(app, Keys.Control | Keys.Home);
                    Key(app, Keys.Control | Keys.Shift | Keys.End);
                    Key(app, Keys.Delete);
                    Type(app, typed);
                }
                Assert.Equal("x", app.Tx.Text);
            }
        }

        [Fact]
        public void The_styles_gallery_applies_a_style_and_manage_styles_adds_one()
        {
            using (var app = new App())
            {
                app.Tx.Text = "one\ntwo";
                // Item 1 of the 1024 gallery applies "Heading 1" to the caret paragraph, making
                // "one" bold at 16 points.
                app.Click("cmd1024_1");
                Assert.Equal("Heading 1", app.Tx.InputFormat.StyleName);
                app.Tx.Select(0, 3);
                Assert.True(app.Tx.SelectionFont.Bold);
                Assert.Equal(16f, app.Tx.SelectionFont.SizeInPoints);
                // Position 5 is in "two", which stays Normal.
                app.Tx.Select(5, 0);
                Assert.Equal("[Normal]", app.Tx.InputFormat.StyleName);
                app.Dirty = false;
                // Both grid changes run in one callback; the && runs the second only if the first
                // returned true.
                using (new ModalCloser(f => Grid("Name", "Quote")(f) && Grid("FontSize", 20f)(f), DialogResult.OK))
                    app.Click(1026u);
                Assert.Equal("Quote", app.Tx.InputFormat.StyleName);
                Assert.Equal(20f, app.Tx.SelectionFont.SizeInPoints);
                Assert.True(app.Dirty);
                // The new style is checked as gallery item 5 at the caret, and item 1 is checked
                // again in the heading.
                Assert.True(On(app, "cmd1024_5"));
                app.Tx.Select(0, 0);
                Assert.True(On(app, "cmd1024_1"));
                app.Dirty = false;
                // The Bold change made in the Formatting Styles dialog is not applied: "one" stays
                // bold and the document stays clean.
                using (var closer = new ModalCloser(Grid("Bold", false)))
                {
                    app.Click(1024u);
                    Assert.Equal(new[] { "Formatting Styles" }, closer.Seen);
                }
                app.Tx.Select(0, 3);
                Assert.True(app.Tx.SelectionFont.Bold);
                Assert.False(app.Dirty);
            }
        }

        [Fact]
        public void Find_selects_the_next_match_and_replace_all_replaces_every_match()
        {
            using (var app = new App())
            {
                app.Tx.Text = "cat dog cat";
                app.Tx.Select(0, 0);
                app.Click(1028u);
                // Find and Replace are modeless, so they are found among the open forms and driven
                // through their buttons.
                Form find = Modeless("Find");
                ModalCloser.Find<TextBox>(find).First().Text = "cat";
                ModalCloser.Find<Button>(find).Single(b => b.Text == "Find Next").PerformClick();
                // Starting from 0, the first Find Next selects the "cat" at 0 and the second the
                // one at 8.
                ModalCloser.Find<Button>(find).Single(b => b.Text == "Find Next").PerformClick();
                Assert.Equal(8, app.Tx.SelectionStart);
                Assert.Equal(3, app.Tx.SelectionLength);
                find.Close();
                app.Click(1029u);
                Form replace = Modeless("Replace");
                // The first text box takes the search text and the second the replacement, in the
                // order Find returns them.
                TextBox[] boxes = ModalCloser.Find<TextBox>(replace).ToArray();
                boxes[0].Text = "cat";
                boxes[1].Text = "bird";
                ModalCloser.Find<Button>(replace).Single(b => b.Text == "Replace All").PerformClick();
                replace.Close();
                Assert.Equal("bird dog bird", app.Tx.Text);
            }
        }

        [Fact]
        public void Go_to_moves_the_caret_to_the_chosen_page_or_section()
        {
            using (var app = new App())
            {
                // The form feeds split the text into three pages.
                app.Tx.Text = "page one\fpage two\fpage three";
                app.Tx.Select(12, 0);
                // A section break goes in at 12, inside "page two"; the position one before
                // section 2's start is where Go to must put the caret.
                app.Tx.Sections.Add(SectionBreakKind.BeginAtNewLine);
                int section2 = app.Tx.Sections[2].Start - 1;
                app.Tx.Select(0, 0);
                using (new ModalCloser(f => { ModalCloser.Named<NumericUpDown>(f, "_numNumber").Value = 3; return true; }, DialogResult.OK))
                    app.Click(1030u);
                Assert.Equal(app.Tx.Text.IndexOf("page three"), app.Tx.SelectionStart);
                using (new ModalCloser(f =>
                {
                    // With the section option chosen, the number counts sections instead of pages.
                    ModalCloser.Named<RadioButton>(f, "_rbSection").Checked = true;
                    ModalCloser.Named<NumericUpDown>(f, "_numNumber").Value = 2;
                    return true;
                }, DialogResult.OK))
                    app.Click(1030u);
                Assert.Equal(section2, app.Tx.SelectionStart);
            }
        }

        [Fact]
        public void The_ribbon_mirrors_the_formatting_at_the_caret()
        {
            using (var app = new App())
            {
                app.Tx.Text = "plain\nfancy\n";
                // (6, 5) is "fancy", the second paragraph; its formatting is set directly on the
                // control, not through the ribbon.
                app.Tx.Select(6, 5);
                app.Tx.SelectionFont = new Font("DejaVu Serif", 14, FontStyle.Bold | FontStyle.Italic);
                app.Tx.InputFormat.Centered = true;
                app.Tx.InputFormat.LineSpacing = 150;
                app.Tx.InputFormat.BottomFrameLine = true;
                app.Tx.InputFormat.NumberedListFormat = NumberFormat.UPPERLETTER;
                // The caret goes to 0 and then into "fancy", so the ribbon is read after a caret
                // move into that paragraph.
                app.Tx.Select(0, 0);
                app.Tx.Select(8, 0);
                Assert.Equal("DejaVu Serif", ((Control)app.Widget("cmd1052_family")).Text);
                Assert.Equal("14", ((Control)app.Widget("cmd1052_size")).Text);
                Assert.True(On(app, "cmd1052_bold") && On(app, "cmd1052_italic"));
                // At 8 the toggles for center (1032), 150 spacing (1038), bottom line (1046),
                // numbered list (1010) and gallery item cmd1010_1 for upper letter must all be on.
                Assert.True(On(app, 1032u) && On(app, 1038u) && On(app, 1046u) && On(app, 1010u) && On(app, "cmd1010_1"));
                Assert.False(On(app, 1031u) || On(app, 1036u));
                app.Tx.Select(6, 0);
                Assert.Equal("14", ((Control)app.Widget("cmd1052_size")).Text);
                app.Tx.Select(2, 0);
                Assert.False(On(app, "cmd1052_bold") || On(app, 1032u) || On(app, 1038u) || On(app, 1046u) || On(app, 1010u) || On(app, "cmd1010_1"));
                Assert.True(On(app, 1031u) && On(app, 1036u));
                Assert.NotEqual("DejaVu Serif", ((Control)app.Widget("cmd1052_family")).Text);
                // The selection (2, 7) spans both paragraphs, with spacing 100 and 150, so no
                // spacing box is checked.
                app.Tx.Select(2, 7);
                Assert.False(new uint[] { 1036, 1037, 1038, 1039, 1040, 1041 }.Any(i => On(app, i)));
                // Position 12 is the empty last paragraph, which is left-aligned.
                app.Tx.Select(12, 0);
                Assert.True(On(app, 1031u));
                app.Tx.Select(0, 5);
                app.Tx.SelectionFont = new Font("DejaVu Serif", 16);
                app.Tx.Select(3, 0);
                app.Tx.Select(0, 0);
                // At 0 the size box shows the 16 points given to "plain".
                Assert.Equal("16", ((Control)app.Widget("cmd1052_size")).Text);
            }
        }
    }
}
