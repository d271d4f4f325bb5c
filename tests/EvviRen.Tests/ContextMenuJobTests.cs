/*
 * Drives the program's right-click menus through the real form. Helpers open a menu, find items by
 * name anywhere in the menu tree, click them and pump messages so the handlers finish before the
 * assertions run. A menu is opened in one of two ways: the text control's own strip is shown
 * directly, or an object menu is reached through right-button messages sent to the control's
 * window procedure. ObjectsApp builds a document with one image, one text frame and one chart, and
 * the object tests find each one by its marker character and by the private menu field the program
 * shows. Dialogs opened by items are answered by ModalCloser callbacks, mostly by setting one
 * property on their PropertyGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TXTextControl;
using Xunit;
using HAlign = TXTextControl.HorizontalAlignment;

namespace EvviRen.Tests
{
    // Jobs of the text menu (the TextControl's ContextMenuStrip) and of the chart, image and text frame
    // menus that the program shows on a right click on the object.
    public class ContextMenuJobTests
    {
        /// <summary>
        /// Shared prefix of the text menu's item names; callers append the item, as in T + "Cut".
        /// </summary>
        const string T = "_mnuItem_contextMenu_Text_";
        /// <summary>
        /// Binding flags for the private instance members reached by reflection: the control's
        /// WndProc and the ZIndex field of FrameBase.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Single throws when the name is missing or appears twice, so a renamed or duplicated item
        /// fails the test at once.
        /// </summary>
        static ToolStripMenuItem Item(ToolStrip menu, string name) => Items(menu.Items).Single(i => i.Name == name);

        /// <summary>
        /// Flattens depth first: each menu item is followed by every item of its drop-down, at any
        /// depth; separators and other non-menu items are skipped.
        /// </summary>
        static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
            items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));

        /// <summary>
        /// Gives "True" or "False" per name, joined by commas, true only when the item is both
        /// enabled and available; Cut, Copy and Paste with a selection and an empty clipboard read
        /// "True,True,False".
        /// </summary>
        static string States(ToolStrip menu, params string[] names) => string.Join(",", names.Select(n => Item(menu, n).Enabled && Item(menu, n).Available));

        static void Click(ToolStrip menu, string name)
        {
            // PerformClick runs the item's Click handlers, and the pump lets anything they post to
            // the message queue finish before the caller checks the result.
            Item(menu, name).PerformClick();
            App.Pump();
        }

        // Opens the text menu over the text with the given selection.
        static ContextMenuStrip TextMenu(App app, int start, int length = 0)
        {
            // The selection is set before the menu shows, because the menu's enabled states follow
            // the selection at the moment it opens.
            app.Tx.Select(start, length);
            app.Tx.ContextMenuStrip.Show(app.Tx, new Point(20, 20));
            App.Pump();
            return app.Tx.ContextMenuStrip;
        }

        // Sets a property in the stand-in's property-grid dialog, then OK.
        static ModalCloser Grid(string property, object value) => new ModalCloser(f =>
        {
            // The dialog must hold exactly one PropertyGrid; the object it shows is the one the
            // program reads back after OK.
            object shown = ModalCloser.Find<PropertyGrid>(f).Single().SelectedObject;
            // Setting through the TypeDescriptor property changes the value by name, as an edit in
            // the grid would.
            TypeDescriptor.GetProperties(shown)[property].SetValue(shown, value);
            return true;
        }, DialogResult.OK);

        // "a", an image, b's, a text frame, c's and a chart, each inserted through the Insert tab; each object
        // is drawn from its marker on, clear of the next one.
        static App ObjectsApp()
        {
            var app = new App();
            // The text has 1 + 12 + 40 = 53 characters. The insert points below are 1 (after "a"),
            // 14 (after the b's, which the first marker shifted to 2..13) and 55, which is the end
            // once two markers are in.
            app.Tx.Text = "a" + new string('b', 12) + new string('c', 40);
            foreach (var (at, id) in new[] { (1, 2023u), (14, 2038u), (55, 2042u) })
            {
                app.Tx.Select(at, 0);
                // A ModalCloser holding the PNG path is open around each insert to answer any
                // dialog that the insert opens.
                using (ModalCloser.FileName(App.Png(), DialogResult.Cancel))
                    app.Click(id);
            }
            // Each insert leaves one marker character, so three markers show that all three
            // objects went in.
            Assert.Equal(3, app.Tx.Text.Count(c => c == '\u25A3'));
            return app;
        }

        /// <summary>
        /// Each kind holds exactly one object here, and Single fails on zero or several; any kind
        /// other than the two named ones is taken as Charts.
        /// </summary>
        static FrameBase Frame(App app, string kind) =>
            kind == "Images" ? app.Tx.Images.Single() : kind == "TextFrames" ? (FrameBase)app.Tx.TextFrames.Single() : app.Tx.Charts.Single();

        /// <summary>
        /// The chart menu's field ends in "Chart"; the other fields end in the kind as given, such
        /// as "_contextMenu_Images".
        /// </summary>
        static ContextMenuStrip Menu(App app, string kind) => app.Field<ContextMenuStrip>("_contextMenu_" + (kind == "Charts" ? "Chart" : kind));

        // A right click (button down and up, as the window gets them) at a position of the text.
        static void RightButton(App app, int at)
        {
            // The message points 2 pixels right of and below the character's position, so it falls
            // on the object drawn from there.
            Point p = app.Tx.GetPositionFromCharIndex(at);
            // Sends button down, then up. wParam (0x205 - msg) << 1 is 2 for the down message and
            // 0 for the up; lParam packs x into the low 16 bits and y into the high ones.
            foreach (int msg in new[] { 0x204, 0x205 })
                typeof(Control).GetMethod("WndProc", Hidden).Invoke(app.Tx, new object[] { Message.Create(app.Tx.Handle, msg, (IntPtr)(0x205 - msg << 1), (IntPtr)(p.X + 2 | p.Y + 2 << 16)) });
            // The pump lets the menu opened by the click show before callers check Visible.
            App.Pump();
        }

        // A right click on the object; returns the menu the program shows, the only one open.
        static ContextMenuStrip RightClick(App app, string kind)
        {
            // Each kind's search starts where its marker is the first one found. With markers at
            // 1, 14 and 55, a search from 0 finds the image at 1, from 2 the text frame at 14, and
            // from 15 the chart at 55.
            RightButton(app, app.Tx.Text.IndexOf('\u25A3', kind == "Images" ? 0 : kind == "TextFrames" ? 2 : 15));
            // The text control's own menu must stay closed: the program showed its object menu
            // instead.
            Assert.False(app.Tx.ContextMenuStrip.Visible);
            Assert.True(Menu(app, kind).Visible);
            return Menu(app, kind);
        }

        /// <summary>
        /// Reads FrameBase's private ZIndex field, which the z-order test compares across the three
        /// frames.
        /// </summary>
        static int Z(FrameBase f) => (int)typeof(FrameBase).GetField("ZIndex", Hidden).GetValue(f);

        [Fact]
        public void Text_menu_cut_copy_and_paste_enabled_as_they_apply()
        {
            using (var app = new App())
            {
                app.Tx.Text = "Hello world";
                Clipboard.Clear();
                var menu = TextMenu(app, 0);
                // With only a caret and a cleared clipboard, every item is off: nothing to cut or
                // copy, nothing to paste, and no table for the cell items.
                Assert.Equal("False,False,False,False,False,False", States(menu, T + "Cut", T + "Copy", T + "Paste", T + "MergeCells", T + "SplitCells", T + "TableProperties"));
                // (6, 5) selects "world"; Paste stays off because the clipboard is still empty.
                menu = TextMenu(app, 6, 5);
                Assert.Equal("True,True,False", States(menu, T + "Cut", T + "Copy", T + "Paste"));
                Click(menu, T + "Copy");
                Assert.Equal("world", Clipboard.GetText());
                // (5, 6) selects " world"; Paste is now on because Copy filled the clipboard.
                menu = TextMenu(app, 5, 6);
                Assert.True(Item(menu, T + "Paste").Enabled);
                Click(menu, T + "Cut");
                Assert.Equal("Hello", app.Tx.Text);
                Assert.Equal(" world", Clipboard.GetText());
                // Pasting " world" at 0 in "Hello" gives " worldHello".
                Click(TextMenu(app, 0), T + "Paste");
                Assert.Equal(" worldHello", app.Tx.Text);
            }
        }

        /// <summary>
        /// Each row names the menu item, the title of the dialog it must open, and one grid
        /// property with the value expected back after OK.
        /// </summary>
        [Theory]
        [InlineData("Character", "Font", "Bold", true)]
        [InlineData("Paragraph", "Paragraph", "Alignment", HAlign.Right)]
        [InlineData("BulletsAndNumbering", "Bullets and Numbering", "BulletedList", true)]
        public void Character_paragraph_and_bullets_dialogs_format_the_selection(string item, string title, string property, object value)
        {
            using (var app = new App())
            {
                app.Tx.Text = "Hello world";
                // Dirty is cleared first, so the last assertion shows that the dialog's OK marked
                // the document changed.
                app.Dirty = false;
                using (var closer = Grid(property, value))
                {
                    Click(TextMenu(app, 0, 5), T + item);
                    // Seen lists the title of each dialog answered, so exactly one dialog must
                    // have opened.
                    Assert.Equal(new[] { title }, closer.Seen);
                }
                // Alignment is read from the selection's paragraph format; the font and bullet
                // properties are read from the input format.
                object target = property == "Alignment" ? (object)app.Tx.Selection.ParagraphFormat : app.Tx.InputFormat;
                Assert.Equal(value, TypeDescriptor.GetProperties(target)[property].GetValue(target));
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void Insert_table_merge_and_split_cells_and_table_properties()
        {
            using (var app = new App())
            {
                app.Tx.Text = "Intro";
                // The callback fills the insert table dialog with 2 rows and 2 columns and clicks
                // OK itself.
                using (new ModalCloser(f =>
                {
                    ModalCloser.Named<NumericUpDown>(f, "_numRows").Value = 2;
                    ModalCloser.Named<NumericUpDown>(f, "_numColumns").Value = 2;
                    ModalCloser.Named<Button>(f, "_btnOK").PerformClick();
                    return false;
                }))
                    Click(TextMenu(app, 5), T + "InsertTable");
                // In Text each row of two empty cells reads "\t\n", so after "Intro\n" position 6
                // starts the first cell and 7 the second.
                Assert.Equal("Intro\n\t\n\t\n", app.Tx.Text);
                // "b" goes into the second cell before "a" goes into the first, so inserting "a"
                // cannot shift position 7 first; the text becomes "Intro\na\tb\n\t\n".
                app.Tx.Select(7, 0);
                app.Tx.SelectedText = "b";
                app.Tx.Select(6, 0);
                app.Tx.SelectedText = "a";
                // (6, 3) spans "a\tb", both cells of the first row, which turns Merge on and
                // leaves Split off.
                var menu = TextMenu(app, 6, 3);
                Assert.Equal("True,False,True", States(menu, T + "MergeCells", T + "SplitCells", T + "TableProperties"));
                Click(menu, T + "MergeCells");
                // The merged cell joins the two texts with a space.
                Assert.Equal("Intro\na b\n\t\n", app.Tx.Text);
                // With the caret in the merged cell, Merge goes off and Split comes on.
                menu = TextMenu(app, 6);
                Assert.Equal("False,True", States(menu, T + "MergeCells", T + "SplitCells"));
                Click(menu, T + "SplitCells");
                // Splitting adds an empty cell after "a b", giving the row two cells again.
                Assert.Equal("Intro\na b\t\n\t\n", app.Tx.Text);
                app.Dirty = false;
                using (Grid("VerticalAlignment", VerticalAlignment.Bottom))
                    Click(TextMenu(app, 6), T + "TableProperties");
                // GetItem with no argument gives the table, and then the cell, at the current
                // input position: the cell the properties dialog was opened on.
                Assert.Equal(VerticalAlignment.Bottom, app.Tx.Tables.GetItem().Cells.GetItem().CellFormat.VerticalAlignment);
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void Field_items_show_only_at_a_field_and_edit_or_delete_it()
        {
            using (var app = new App())
            {
                app.Tx.Text = "Dear ";
                app.Tx.Select(5, 0);
                // Command 8003 inserts a field at the caret; the grid names it, and it shows in
                // Text as «City».
                using (Grid("Name", "City"))
                    app.Click(8003u);
                Assert.Equal("Dear «City»", app.Tx.Text);
                // The caret starts inside «City», so the check below shows that the right click
                // moved it out before the menu set its states.
                app.Tx.Select(7, 0);
                RightButton(app, 2); // on "Dear": the caret goes there
                Assert.Equal("False,False", States(app.Tx.ContextMenuStrip, T + "delete_field", T + "field_properties"));
                app.Dirty = false;
                // At 7 the caret is in the field again, which turns on both field items.
                var menu = TextMenu(app, 7);
                Assert.Equal("True,True", States(menu, T + "delete_field", T + "field_properties"));
                using (Grid("Name", "Town"))
                    Click(menu, T + "field_properties");
                Assert.Equal("Dear «Town»", app.Tx.Text);
                Assert.True(app.Dirty);
                // Delete removes the field together with its text, leaving no application field.
                Click(TextMenu(app, 7), T + "delete_field");
                Assert.Equal("Dear ", app.Tx.Text);
                Assert.Equal(0, app.Tx.ApplicationFields.Count);
            }
        }

        // The right-clicked object is selected: Copy takes it, Paste puts a copy in its place, Cut takes it out.
        [Theory]
        [InlineData("Charts")]
        [InlineData("Images")]
        [InlineData("TextFrames")]
        public void Object_menu_cut_copy_and_paste(string kind)
        {
            using (var app = ObjectsApp())
            {
                // The chart menu's Cut, Copy and Paste names use "Chart"; for images and text
                // frames the kind name is used as given.
                string clip = kind == "Charts" ? "_mnuItem_contextMenu_Chart_" : "_mnuItem_contextMenu_" + kind + "_";
                FrameBase obj = Frame(app, kind);
                Clipboard.Clear();
                // The right click selects the object, so Cut and Copy are on, while Paste stays
                // off with the cleared clipboard.
                var menu = RightClick(app, kind);
                Assert.Equal("True,True,False", States(menu, clip + "Cut", clip + "Copy", clip + "Paste"));
                Click(menu, clip + "Copy");
                // Copy puts the object's marker character on the clipboard as its text.
                Assert.Equal("\u25A3", Clipboard.GetText());
                menu = RightClick(app, kind);
                Assert.True(Item(menu, clip + "Paste").Enabled);
                Click(menu, clip + "Paste");
                // The pasted copy replaces the selected original, so the single frame of this kind
                // is now a different object and the frame count stays at three.
                Assert.NotSame(obj, Frame(app, kind));
                if (obj is TXTextControl.DataVisualization.ChartFrame chart)   // the copy has a chart of its own
                    Assert.NotSame(chart.Chart, app.Tx.Charts.Single().Chart);
                Assert.Equal(3, app.Tx.Frames.Count);
                // Cut removes the object together with its marker, leaving two frames and two
                // markers.
                Click(RightClick(app, kind), clip + "Cut");
                Assert.Equal(2, app.Tx.Frames.Count);
                Assert.Equal(2, app.Tx.Text.Count(c => c == '\u25A3'));
                // On the text, with the caret after an object, only the text menu opens.
                app.Tx.Select(app.Tx.Text.IndexOf('\u25A3') + 1, 0);
                // Position 0 is the "a" left of the first marker.
                RightButton(app, 0);
                Assert.True(app.Tx.ContextMenuStrip.Visible);
                Assert.DoesNotContain(new[] { "Charts", "Images", "TextFrames" }, k => Menu(app, k).Visible);
            }
        }

        [Theory]
        [InlineData("Charts")]
        [InlineData("Images")]
        [InlineData("TextFrames")]
        public void Z_order_items_move_the_object_before_or_behind_the_others_and_the_text(string kind)
        {
            using (var app = ObjectsApp())
            {
                FrameBase obj = Frame(app, kind);
                // The other two frames are collected before any change, so the object's ZIndex can
                // be compared against them.
                var others = app.Tx.Frames.Where(f => f != obj).ToList();
                // The chart menu's z-order and wrapping items use "Charts", unlike its Cut, Copy
                // and Paste items.
                string item = "_mnuItem_contextMenu_" + kind + "_";
                Click(RightClick(app, kind), item + "bringToFront_bringToFront");
                Assert.True(others.All(f => Z(obj) > Z(f)));
                Click(RightClick(app, kind), item + "sendToBack_sendToBack");
                Assert.True(others.All(f => Z(obj) < Z(f)));
                // Bring forward and send backward move one step each: from the bottom value up by
                // one, then back.
                int back = Z(obj);
                Click(RightClick(app, kind), item + "bringToFront_bringForward");
                Assert.Equal(back + 1, Z(obj));
                Click(RightClick(app, kind), item + "sendToBack_sendBackward");
                Assert.Equal(back, Z(obj));
                Click(RightClick(app, kind), item + "bringToFront_bringInFrontOfText");
                // The text placement items keep MoveWithText alongside the above or below flag.
                Assert.Equal(FrameInsertionMode.AboveTheText | FrameInsertionMode.MoveWithText, obj.InsertionMode);
                Click(RightClick(app, kind), item + "sendToBack_sendBehindText");
                Assert.Equal(FrameInsertionMode.BelowTheText | FrameInsertionMode.MoveWithText, obj.InsertionMode);
            }
        }

        [Theory]
        [InlineData("Charts")]
        [InlineData("Images")]
        [InlineData("TextFrames")]
        public void Text_wrapping_items_set_the_mode_and_the_current_one_is_checked_when_the_submenu_opens(string kind)
        {
            using (var app = ObjectsApp())
            {
                FrameBase obj = Frame(app, kind);
                string sub = "_mnuItem_contextMenu_" + kind + "_textWrapping";
                string[] items = { "inLineWithText", "topAndBottom", "square", "behindText", "inFrontOfText" };
                FrameInsertionMode[] modes = { FrameInsertionMode.Inline, FrameInsertionMode.DisplaceCompleteLines, FrameInsertionMode.DisplaceText,
                    FrameInsertionMode.BelowTheText, FrameInsertionMode.AboveTheText };
                // open right-clicks, shows the wrapping submenu and pumps so its opening handler
                // sets the checks, then lists the checked items; a single name means exactly one
                // item is checked.
                Func<string> open = () =>
                {
                    var wrap = Item(RightClick(app, kind), sub);
                    wrap.ShowDropDown();
                    App.Pump();
                    return string.Join(",", items.Where(i => Item(wrap.DropDown, sub + "_" + i).Checked));
                };
                // Inserted charts start with top-and-bottom wrapping; images and text frames start
                // with square.
                Assert.Equal(kind == "Charts" ? "topAndBottom" : "square", open());
                // The order 3, 0, 4, 1, 2 visits every item once, each time coming from a
                // different mode, so a check left over from the previous mode would show.
                foreach (int i in new[] { 3, 0, 4, 1, 2 })
                {
                    Click(RightClick(app, kind), sub + "_" + items[i]);
                    // Inline is set alone; every other mode is combined with MoveWithText, so
                    // behind text gives BelowTheText | MoveWithText.
                    Assert.Equal(i == 0 ? modes[0] : modes[i] | FrameInsertionMode.MoveWithText, obj.InsertionMode);
                    Assert.Equal(items[i], open());
                }
            }
        }

        // A cell that does not hold a number keeps the old value; Cancel changes nothing.
        [Fact]
        public void Edit_chart_data_writes_the_edited_values_into_the_chart_on_ok()
        {
            using (var app = ObjectsApp())
            {
                // The series are taken once, and the same point objects are read after each
                // dialog.
                SeriesProxy[] series = new MSChartProxy(app.Tx.Charts.Single()).Series.ToArray();
                // Cancel runs first, so the OK pass starts from the untouched values 4 and 2.5.
                foreach (string button in new[] { "_btnCancel", "_btnOK" })
                {
                    app.Dirty = false;
                    using (new ModalCloser(f =>
                    {
                        // In row 0, cell 1 holds the first point of the first series and cell 2
                        // the first point of the second, as the assertion below reads them.
                        var grid = ModalCloser.Named<DataGridView>(f, "_grid");
                        grid.Rows[0].Cells[1].Value = "9.5";
                        grid.Rows[0].Cells[2].Value = "many";
                        ModalCloser.Named<Button>(f, button).PerformClick();
                        return false;
                    }))
                        Click(RightClick(app, "Charts"), "_contextMenu_Chart_EditData");
                    // After OK, 9.5 is taken while "many" leaves 2.5; after Cancel, both stay at 4
                    // and 2.5.
                    Assert.Equal(button == "_btnOK" ? "9.5,2.5" : "4,2.5", series[0].Points[0].YValue + "," + series[1].Points[0].YValue);
                    // Only OK marks the document changed.
                    Assert.Equal(button == "_btnOK", app.Dirty);
                }
            }
        }

        [Theory]
        [InlineData("Images", "FormatImage", "Image")]
        [InlineData("TextFrames", "FormatTextFrame", "Text Frame")]
        public void Format_image_and_format_text_frame_open_the_object_dialog(string kind, string item, string title)
        {
            using (var app = ObjectsApp())
            {
                app.Dirty = false;
                // The same grid change, right alignment, is made in either dialog and must land on
                // the frame.
                using (var closer = Grid("Alignment", HAlign.Right))
                {
                    Click(RightClick(app, kind), "_mnuItem_contextMenu_" + kind + "_" + item);
                    Assert.Equal(new[] { title }, closer.Seen);
                }
                Assert.Equal(HAlign.Right, Frame(app, kind).Alignment);
                Assert.True(app.Dirty);
            }
        }
    }
}
