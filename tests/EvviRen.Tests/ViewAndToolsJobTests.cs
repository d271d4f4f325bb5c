/*
 * Drives the View tab and the Table Tools and Object Tools tabs by command id through app.Click,
 * then checks document text, tables, frames, and the checked, enabled or shown state of widgets
 * named "cmd" plus the id. TableApp and ImageApp build fixed documents, and the character
 * positions of later clicks depend on them. ClickAt moves the caret the way a mouse click does, so
 * the contextual tabs update. A click that opens a dialog sits inside the using block of a
 * ModalCloser. Doc writes tabs as commas and newlines as bars, so an expected table reads row by
 * row.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TXTextControl;
using Xunit;
using HAlign = TXTextControl.HorizontalAlignment;

namespace EvviRen.Tests
{
    // Jobs of the View tab and of the Table Tools (6000) and Object Tools (9000) contextual tabs.
    public class ViewAndToolsJobTests
    {
        // A left click (or a drag over len characters) in the text, through the stand-in's own mouse handling.
        private static void ClickAt(App app, int pos, int len = 0)
        {
            // The selection is set first, so the handlers invoked below act on it. The mouse
            // arguments carry the left button at 0, 0, not the point of pos.
            app.Tx.Select(pos, len);
            // Both are non-public instance methods of TextControl, reached by reflection and
            // called in this order: OnClick with empty arguments, then OnMouseUp with a one-click
            // left-button MouseEventArgs.
            foreach (string m in new[] { "OnClick", "OnMouseUp" })
                typeof(TextControl).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Tx,
                    new object[] { m == "OnClick" ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            App.Pump();
        }

        /// <summary>
        /// Matches a Control or a ToolStripItem whose Name is "cmd" plus the id. Buttons of a tab
        /// that has been taken away count as not shown, and that is how the contextual tabs are
        /// checked.
        /// </summary>
        private static bool Shown(App app, uint id) =>
            app.Widgets().Any(w => ((w as Control)?.Name ?? (w as ToolStripItem)?.Name) == "cmd" + id);

        private static bool Checked(App app, uint id)
        {
            object w = app.Widget("cmd" + id);
            // Only a CheckBox or a ToolStripMenuItem is expected; any other widget type makes this
            // cast throw.
            return w is CheckBox ? ((CheckBox)w).Checked : ((ToolStripMenuItem)w).Checked;
        }

        private static bool Enabled(App app, uint id)
        {
            object w = app.Widget("cmd" + id);
            // Check boxes and buttons count as Control; anything else is cast to ToolStripItem.
            return w is Control ? ((Control)w).Enabled : ((ToolStripItem)w).Enabled;
        }

        /// <summary>
        /// For example, "Intro|a,b,c|d,e,f|" is the paragraph and then two rows of three cells,
        /// each line ending in a bar.
        /// </summary>
        private static string Doc(App app) => app.Tx.Text.Replace('\t', ',').Replace('\n', '|');

        // "Intro" and a 2 x 3 table inserted through Insert > Table, cells typed a to f, caret clicked into "b".
        private static App TableApp()
        {
            var app = new App();
            app.Tx.Text = "Intro";
            // The table follows "Intro" and its break at 5, so the first cell is at 6.
            app.Tx.Select(5, 0);
            // The handler sets 2 rows and 3 columns, presses OK and returns false. The closer is
            // built before command 2022 opens the dialog.
            using (new ModalCloser(f =>
            {
                ModalCloser.Named<NumericUpDown>(f, "_numRows").Value = 2;
                ModalCloser.Named<NumericUpDown>(f, "_numColumns").Value = 3;
                ModalCloser.Named<Button>(f, "_btnOK").PerformClick();
                return false;
            }))
                app.Click(2022u);
            // Cells are typed from f back to a. Each empty cell is one position, so a letter typed
            // in a later cell never shifts an earlier cell that is still to be typed.
            for (int i = 5; i >= 0; i--)
            {
                // Cell i sits at 6 + row * 3 + column. For i = 4 that is 6 + 3 + 1 = 10, the cell
                // that gets e.
                app.Tx.Select(6 + i / 3 * 3 + i % 3, 0);
                app.Tx.SelectedText = ((char)('a' + i)).ToString();
            }
            Assert.Equal("Intro|a,b,c|d,e,f|", Doc(app));
            // In "Intro\na\tb\t..." position 8 is the start of b, so the caret lands in the first
            // row's middle cell.
            ClickAt(app, 8);
            return app;
        }

        // "Some text" with an image inserted through Insert > Image at position 4 and selected by a click.
        private static App ImageApp(out FrameBase image)
        {
            var app = new App();
            app.Tx.Text = "Some text";
            // The image goes at 4, between "Some" and " text".
            app.Tx.Select(4, 0);
            using (ModalCloser.FileName(App.Png()))
                app.Click(2023u);
            // Single throws unless the insert left exactly one image.
            image = app.Tx.Images.Single();
            // The click at 5 comes right after the image's position, and the tests expect it to
            // leave the image selected with Object Tools shown.
            ClickAt(app, 5);
            return app;
        }

        [Fact]
        public void Print_layout_and_draft_set_the_view_mode()
        {
            using (var app = new App())
            {
                // Draft is clicked first so that the second click shows a real change back to
                // PrintLayout.
                app.Click(4021u);
                Assert.Equal(ViewMode.Draft, app.Tx.ViewMode);
                app.Click(4020u);
                Assert.Equal(ViewMode.PrintLayout, app.Tx.ViewMode);
            }
        }

        [Fact]
        public void Zoom_check_boxes_set_the_zoom_factor_and_keep_exactly_one_checked()
        {
            using (var app = new App())
            {
                // Command 4023 + i maps to factors[i], so 4026 is 100 and 4029 is 400.
                int[] factors = { 25, 50, 75, 100, 150, 200, 400 };
                Assert.True(Checked(app, 4026u));
                for (uint i = 0; i < 7; i++)
                {
                    app.Click(4023u + i);
                    Assert.Equal(factors[i], app.Tx.ZoomFactor);
                    // Among 4023 to 4029, only the box just clicked may be checked.
                    Assert.Equal(new[] { 4023u + i }, Enumerable.Range(4023, 7).Where(id => Checked(app, (uint)id)).Select(id => (uint)id));
                }
                // Clicking the already checked 400 box again leaves it checked and the factor
                // unchanged, so a click never unchecks these boxes.
                app.Click(4029u);
                Assert.True(Checked(app, 4029u));
                Assert.Equal(400, app.Tx.ZoomFactor);
            }
        }

        [Fact]
        public void Ruler_check_boxes_hide_and_show_the_horizontal_and_the_vertical_ruler()
        {
            using (var app = new App())
            {
                RulerBar hor = app.Tx.RulerBar, vert = app.Tx.VerticalRulerBar;
                Assert.Equal(DockStyle.Top, hor.Dock);
                Assert.Equal(DockStyle.Left, vert.Dock);
                // Both rulers start checked and shown.
                Assert.True(Checked(app, 4030u) && Checked(app, 4031u));
                app.Click(4030u);
                Assert.False(hor.Visible);
                Assert.True(vert.Visible);
                app.Click(4031u);
                Assert.False(vert.Visible);
                // The end state, horizontal shown and vertical hidden, shows that each box drives
                // only its own ruler.
                app.Click(4030u);
                Assert.True(hor.Visible);
                Assert.True(Checked(app, 4030u));
                Assert.False(Checked(app, 4031u));
            }
        }

        [Fact]
        public void Status_bar_check_box_hides_and_shows_the_status_bar()
        {
            using (var app = new App())
            {
                // _statusBar is read as a field through app.Field, not looked up by widget name.
                Control bar = app.Field<Control>("_statusBar");
                Assert.True(Checked(app, 4032u));
                app.Click(4032u);
                Assert.False(bar.Visible);
                app.Click(4032u);
                Assert.True(bar.Visible);
            }
        }

        [Fact]
        public void Spell_check_toggle_turns_checking_on_and_off_with_the_proofing_button()
        {
            using (var app = new App())
            {
                // Proofing, 4033, stays disabled until checking is turned on by 4034, and it is
                // disabled again when checking goes off.
                Assert.False(Enabled(app, 4033u));
                app.Click(4034u);
                Assert.True(app.Tx.IsSpellCheckingEnabled);
                Assert.True(Enabled(app, 4033u));
                app.Click(4034u);
                Assert.False(app.Tx.IsSpellCheckingEnabled);
                Assert.False(Enabled(app, 4033u));
            }
        }

        [Fact]
        public void Proofing_runs_the_spelling_dialog_and_changes_the_unknown_word()
        {
            using (var app = new App())
            {
                app.Tx.Text = "A speling mistake";
                // The caret goes to 0, before the misspelled word.
                app.Tx.Select(0, 0);
                // The handler types the replacement into the dialog's only text box, presses its
                // Change button and returns true. The closer is built with DialogResult.OK.
                using (var closer = new ModalCloser(f =>
                {
                    ModalCloser.Find<TextBox>(f).Single().Text = "spelling";
                    ModalCloser.Find<Button>(f).Single(b => b.Text == "Change").PerformClick();
                    return true;
                }, DialogResult.OK))
                {
                    // Checking is switched on first, because 4033 is disabled while it is off.
                    app.Click(4034u);
                    app.Click(4033u);
                    // Seen must hold exactly one entry, "Spelling".
                    Assert.Equal(new[] { "Spelling" }, closer.Seen);
                }
                Assert.Equal("A spelling mistake", app.Tx.Text);
            }
        }

        [Fact]
        public void Table_tools_come_with_the_caret_in_a_table_and_go_when_it_leaves()
        {
            using (var app = TableApp())
            {
                // TableApp leaves the caret in b, so Table Tools are present. Position 2 is inside
                // "Intro", and 13 is in the second row.
                Assert.True(Shown(app, 6011u));
                ClickAt(app, 2);
                Assert.False(Shown(app, 6011u));
                ClickAt(app, 13);
                Assert.True(Shown(app, 6011u));
            }
        }

        [Fact]
        public void Select_cell_column_row_and_table()
        {
            using (var app = TableApp())
            {
                // 6007 selects only the caret's cell, b.
                app.Click(6007u);
                Assert.Equal("b", app.Tx.SelectedText);
                app.Click(6008u);
                // The expected text is the linear run from b through e, with its tabs and the row
                // break.
                Assert.Equal("b\tc\nd\te", app.Tx.SelectedText);
                // The caret goes back to b before 6009, so the first row is the one selected.
                ClickAt(app, 8);
                app.Click(6009u);
                Assert.Equal("a\tb\tc", app.Tx.SelectedText);
                app.Click(6010u);
                // The whole table's text ends without a trailing row break.
                Assert.Equal("a\tb\tc\nd\te\tf", app.Tx.SelectedText);
            }
        }

        [Fact]
        public void View_gridlines_toggles_the_table_gridlines()
        {
            using (var app = TableApp())
            {
                // The same 200 by 60 rectangle goes to app.Seen each time, so only the gridline
                // setting differs between the results.
                var view = new System.Drawing.Rectangle(0, 0, 200, 60);
                int[] lines = app.Seen(view);
                Assert.True(Checked(app, 6011u));
                app.Click(6011u);
                Assert.False(app.Tx.Tables.GridLines);
                // Turning gridlines off must change the result, and turning them on again must
                // restore it exactly.
                Assert.NotEqual(lines, app.Seen(view));
                app.Click(6011u);
                Assert.True(app.Tx.Tables.GridLines);
                Assert.Equal(lines, app.Seen(view));
            }
        }

        [Fact]
        public void Table_properties_dialog_sets_the_cell_format_on_ok_only()
        {
            using (var app = TableApp())
            {
                // Cancel runs before OK. The first pass then sees the untouched Top alignment,
                // which an earlier OK would already have changed to Bottom.
                foreach (DialogResult result in new[] { DialogResult.Cancel, DialogResult.OK })
                    using (var closer = new ModalCloser(f =>
                    {
                        object view = ModalCloser.Find<PropertyGrid>(f).Single().SelectedObject;
                        // Both passes make the same edit through the grid's TypeDescriptor
                        // property, so only the dialog result decides whether it reaches the cell.
                        TypeDescriptor.GetProperties(view)["VerticalAlignment"].SetValue(view, VerticalAlignment.Bottom);
                        return true;
                    }, result))
                    {
                        app.Click(6012u);
                        Assert.Equal(new[] { "Table Cell" }, closer.Seen);
                        Assert.Equal(result == DialogResult.OK ? VerticalAlignment.Bottom : VerticalAlignment.Top,
                            app.Tx.Tables.GetItem().Cells.GetItem().CellFormat.VerticalAlignment);
                    }
            }
        }

        [Fact]
        public void Delete_cells_removes_the_cell_and_shifts_the_row_left()
        {
            using (var app = TableApp())
            {
                // Images after "e" and "b": each goes with its cell only.
                using (ModalCloser.FileName(App.Png()))
                    foreach (int pos in new[] { 15, 9 })
                    {
                        // Images are inserted at 15 and then 9. Inserting the later one first
                        // keeps 9 just after b, and 15 is just after e.
                        app.Tx.Select(pos, 0);
                        app.Click(2023u);
                    }
                // The image after b shifted nothing before it, so 8 is still b's start.
                ClickAt(app, 8);
                app.Click(6014u);
                Assert.Equal("Intro|a,c|d,e\u25A3,f|", Doc(app));
                // The next delete leaves a alone in a first row shorter than the second.
                app.Click(6015u);
                Assert.Equal("Intro|a|d,e\u25A3,f|", Doc(app));
                // b's image went with its cell, and e's stayed.
                Assert.Single(app.Tx.Images);
                // In "Intro\na\nd\te..." position 10 is the start of e.
                ClickAt(app, 10);
                app.Click(6019u);           // Delete Columns: the short first row has no cell in "e"'s column
                Assert.Equal("Intro|a|d,f|", Doc(app));
                Assert.Empty(app.Tx.Images);
            }
        }

        [Fact]
        public void Delete_rows_removes_the_caret_row()
        {
            using (var app = TableApp())
            {
                // The caret row from TableApp is the first one, so only d, e, f remain.
                app.Click(6020u);
                Assert.Equal("Intro|d,e,f|", Doc(app));
                // Removing the only remaining row leaves no table, just "Intro" and its break.
                app.Click(6016u);
                Assert.Equal("Intro|", Doc(app));
            }
        }

        [Fact]
        public void Delete_columns_removes_the_caret_column()
        {
            using (var app = TableApp())
            {
                // b's column goes first.
                app.Click(6019u);
                Assert.Equal("Intro|a,c|d,f|", Doc(app));
                // The second delete takes a's column, leaving c and f.
                app.Click(6018u);
                Assert.Equal("Intro|c|f|", Doc(app));
            }
        }

        [Fact]
        public void Delete_table_removes_it_and_its_tools()
        {
            using (var app = TableApp())
            {
                // Once the table is gone the caret is in no table, so the Table Tools go too.
                app.Click(6021u);
                Assert.Equal("Intro|", Doc(app));
                Assert.Empty(app.Tx.Tables);
                Assert.False(Shown(app, 6011u));
            }
        }

        [Fact]
        public void Insert_row_above_and_below_the_caret_row()
        {
            using (var app = TableApp())
            {
                // An image after "a" stays, as tall as it was.
                app.Tx.Select(7, 0);
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                // With the image at 7, position 9 is now the start of b.
                ClickAt(app, 9);
                // The inserted row has three empty cells, written ",,", and the caret stays in the
                // image row.
                app.Click(6022u);
                Assert.Equal("Intro|,,|a\u25A3,b,c|d,e,f|", Doc(app));
                // Inserting below that same row puts the second empty row between it and d, e, f.
                app.Click(6023u);
                Assert.Equal("Intro|,,|a\u25A3,b,c|,,|d,e,f|", Doc(app));
                Assert.Single(app.Tx.Images);
                // Position 16 is in the lower empty row and 9 is a in the image row. A gap of at
                // least 30 in Y shows the image row kept its height.
                Assert.True(app.Tx.GetPositionFromCharIndex(16).Y >= app.Tx.GetPositionFromCharIndex(9).Y + 30);
            }
        }

        [Fact]
        public void Insert_column_left_and_right_of_the_caret_column()
        {
            using (var app = TableApp())
            {
                // A column left of b gives each row an empty second cell. The caret stays in b, so
                // the next insert lands between b and c.
                app.Click(6024u);
                Assert.Equal("Intro|a,,b,c|d,,e,f|", Doc(app));
                app.Click(6025u);
                Assert.Equal("Intro|a,,b,,c|d,,e,,f|", Doc(app));
            }
        }

        [Fact]
        public void Merge_needs_several_cells_and_split_a_merged_cell()
        {
            using (var app = TableApp())
            {
                // With a bare caret in a single cell, merge and split are both disabled.
                Assert.False(Enabled(app, 6026u));
                Assert.False(Enabled(app, 6027u));
                // Position 11 is just after c, at the first row's break.
                app.Tx.Select(11, 0);
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);       // an image after "c" stays in the merged cell
                // From 8, four characters cover b, its tab, c and the image, which spans two cells
                // and enables merge.
                ClickAt(app, 8, 4);
                Assert.True(Enabled(app, 6026u));
                app.Click(6026u);
                // The merged cell joins b and c with a space and keeps the image.
                Assert.Equal("Intro|a,b c\u25A3|d,e,f|", Doc(app));
                // After the merge only split is enabled. Splitting adds an empty cell after the
                // merged one, and then split is disabled too.
                Assert.False(Enabled(app, 6026u));
                Assert.True(Enabled(app, 6027u));
                app.Click(6027u);
                Assert.Equal("Intro|a,b c\u25A3,|d,e,f|", Doc(app));
                Assert.Single(app.Tx.Images);
                Assert.False(Enabled(app, 6027u));
            }
        }

        [Fact]
        public void Split_table_above_and_below_the_caret_row()
        {
            using (var app = TableApp())
            {
                // Position 14 is the start of d, in the second row.
                ClickAt(app, 14);
                // Splitting above that row puts an empty paragraph between the rows and leaves two
                // tables.
                app.Click(6029u);
                Assert.Equal("Intro|a,b,c||d,e,f|", Doc(app));
                Assert.Equal(2, app.Tx.Tables.Count);
                // Splitting below b's row, the last row of the first table, adds another empty
                // paragraph after it.
                ClickAt(app, 8);
                app.Click(6030u);
                Assert.Equal("Intro|a,b,c|||d,e,f|", Doc(app));
                // Position 14 is again d's start, now the only row of the second table. Splitting
                // above it adds a third empty paragraph but no new table.
                ClickAt(app, 14);
                app.Click(6029u);
                Assert.Equal("Intro|a,b,c||||d,e,f|", Doc(app));
                Assert.Equal(new[] { 1, 1 }, app.Tx.Tables.Select(t => t.Rows.Count));
                ClickAt(app, 8);
                // Deleting the first table keeps the empty paragraphs between it and the second.
                app.Click(6021u);
                Assert.Equal("Intro||||d,e,f|", Doc(app));
            }
        }

        [Fact]
        public void Cell_alignment_toggles_set_both_alignments_and_only_one_stays_pressed()
        {
            using (var app = TableApp())
            {
                VerticalAlignment[] vert = { VerticalAlignment.Top, VerticalAlignment.Center, VerticalAlignment.Bottom };
                HAlign[] hor = { HAlign.Left, HAlign.Center, HAlign.Right, HAlign.Justify };
                // Ids 6031 to 6042 run vertical first: i / 4 picks top, center or bottom, and i %
                // 4 picks left, center, right or justify. So 6037, where i = 6, means Center and
                // Right.
                for (uint i = 0; i < 12; i++)
                {
                    app.Click(6031u + i);
                    Assert.Equal(vert[i / 4], app.Tx.Tables.GetItem().Cells.GetItem().CellFormat.VerticalAlignment);
                    Assert.Equal(hor[i % 4], app.Tx.Selection.ParagraphFormat.Alignment);
                    // Among all twelve, only the toggle just clicked may be pressed.
                    Assert.Equal(new[] { 6031u + i }, Enumerable.Range(6031, 12).Select(id => (uint)id).Where(id => Checked(app, id)));
                }
                // 6042 was the last one clicked in the loop, and clicking it again leaves it
                // pressed.
                app.Click(6042u);
                Assert.True(Checked(app, 6042u));
                // d's cell has default formatting, so moving there presses top-left and releases
                // 6042. The toggles follow the caret's cell.
                ClickAt(app, 13);
                Assert.True(Checked(app, 6031u));
                Assert.False(Checked(app, 6042u));
            }
        }

        [Fact]
        public void Object_tools_come_with_a_selected_object_and_go_when_it_is_deselected()
        {
            using (var app = ImageApp(out FrameBase image))
            {
                Assert.True(Shown(app, 9020u));
                // Position 0 is before "Some", away from the image.
                ClickAt(app, 0);
                Assert.False(Shown(app, 9020u));
                app.Tx.Select(app.Tx.TextLength, 0);
                // Command 2038 at the end of the text gives the text frame used below.
                app.Click(2038u);
                // Clicking at the end selects the new frame, which brings the tools back.
                ClickAt(app, app.Tx.TextLength);
                Assert.True(Shown(app, 9020u));
                // Removing the last character removes the frame.
                app.Tx.Select(app.Tx.TextLength - 1, 1);
                app.Tx.SelectedText = "";
                // The deletion went through no ClickAt, so the pump is called here before Shown is
                // checked.
                App.Pump();
                Assert.False(Shown(app, 9020u));
            }
        }

        [Fact]
        public void Object_properties_opens_the_dialog_of_the_selected_image_or_text_frame()
        {
            using (var app = ImageApp(out FrameBase image))
            {
                using (var closer = new ModalCloser(f =>
                {
                    object view = ModalCloser.Find<PropertyGrid>(f).Single().SelectedObject;
                    TypeDescriptor.GetProperties(view)["Alignment"].SetValue(view, HAlign.Right);
                    return true;
                }, DialogResult.OK))
                {
                    // Dirty is cleared first, so its being set afterwards comes from the dialog's
                    // change.
                    app.Dirty = false;
                    app.Click(9020u);
                    Assert.Equal(HAlign.Right, image.Alignment);
                    Assert.True(app.Dirty);
                    app.Tx.Select(app.Tx.TextLength, 0);
                    app.Click(2038u);
                    ClickAt(app, app.Tx.TextLength);
                    app.Click(9020u);
                    // The closer saw one dialog per object, in click order.
                    Assert.Equal(new[] { "Image", "Text Frame" }, closer.Seen);
                }
            }
        }

        [Fact]
        public void Z_order_buttons_move_the_object_in_front_of_or_behind_the_others()
        {
            using (var app = ImageApp(out FrameBase image))
            {
                // The text frame is inserted at 5, after the image's position 4.
                app.Tx.Select(5, 0);
                app.Click(2038u);
                FrameBase frame = app.Tx.TextFrames.Single();
                ClickAt(app, 4);
                // ZIndex is a non-public field read through reflection.
                Func<FrameBase, int> z = f => (int)typeof(FrameBase).GetField("ZIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                app.Click(9006u);
                // 9006 puts the image above the frame, and 9003 puts it below.
                Assert.True(z(image) > z(frame));
                app.Click(9003u);
                Assert.True(z(image) < z(frame));
                int back = z(image);
                app.Click(9005u);
                // 9005 raises the image by exactly one, and 9004 lowers it by exactly one, back to
                // where 9003 left it.
                Assert.Equal(back + 1, z(image));
                app.Click(9004u);
                Assert.Equal(back, z(image));
            }
        }

        [Fact]
        public void Behind_and_in_front_of_text_buttons_set_the_insertion_mode_and_its_toggle()
        {
            using (var app = ImageApp(out FrameBase image))
            {
                // Behind text and in front of text keep MoveWithText. Each also presses its
                // matching wrap toggle, 9017 or 9018, and releases the other.
                app.Click(9007u);
                Assert.Equal(FrameInsertionMode.BelowTheText | FrameInsertionMode.MoveWithText, image.InsertionMode);
                Assert.True(Checked(app, 9017u));
                app.Click(9008u);
                Assert.Equal(FrameInsertionMode.AboveTheText | FrameInsertionMode.MoveWithText, image.InsertionMode);
                Assert.True(Checked(app, 9018u));
                Assert.False(Checked(app, 9017u));
            }
        }

        [Fact]
        public void Align_buttons_set_the_object_alignment()
        {
            using (var app = ImageApp(out FrameBase image))
            {
                // Right is set first, so each following click asserts a value different from the
                // one before it.
                app.Click(9012u);
                Assert.Equal(HAlign.Right, image.Alignment);
                app.Click(9011u);
                Assert.Equal(HAlign.Center, image.Alignment);
                app.Click(9010u);
                Assert.Equal(HAlign.Left, image.Alignment);
            }
        }

        [Fact]
        public void Wrap_toggles_set_the_insertion_mode_one_of_five_and_in_line_drops_the_tools()
        {
            using (var app = ImageApp(out FrameBase image))
            {
                // modes[i] pairs with toggle 9015 + i. 9014, in line, is handled after the loop.
                FrameInsertionMode[] modes = { FrameInsertionMode.DisplaceCompleteLines, FrameInsertionMode.DisplaceText,
                    FrameInsertionMode.BelowTheText, FrameInsertionMode.AboveTheText };
                // DisplaceText, 9016, is pressed at the start.
                Assert.True(Checked(app, 9016u));
                for (uint i = 0; i < 4; i++)
                {
                    app.Click(9015u + i);
                    Assert.Equal(modes[i] | FrameInsertionMode.MoveWithText, image.InsertionMode);
                    // The range 9014 to 9018 includes the in-line toggle, so it must stay
                    // unpressed too.
                    Assert.Equal(new[] { 9015u + i }, Enumerable.Range(9014, 5).Select(id => (uint)id).Where(id => Checked(app, id)));
                }
                // In line drops MoveWithText altogether, and the object toggles are no longer
                // shown.
                app.Click(9014u);
                Assert.Equal(FrameInsertionMode.Inline, image.InsertionMode);
                Assert.False(Shown(app, 9014u));
            }
        }
    }
}
