/*
 * Runs the word processor's mailing commands end to end against a small SQLite database, checking
 * the resulting text, files, PDFs or messages. The helpers share one pattern: a ModalCloser that
 * fills in the dialog the next click opens is created before the click and disposed after it.
 * Start connects, chooses the first table and builds a letter from «Field» markers. MergeTo and
 * Drawn answer the save dialog and read back what was written.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

namespace EvviRen.Tests
{
    /// <summary>The jobs of the Mailings tab (61-74): data source, fields, blocks, preview, merges.</summary>
    public class MailingsJobTests
    {
        /// <summary>
        /// Bob's City is NULL, so every merge shows his letter as "Dear Bob of " with nothing after
        /// the space. Romans selects only Cy, and Orders gives the block test two rows.
        /// </summary>
        private static SqliteFile Data() => new SqliteFile(
            "create table Customers (Name text, City text, Amount integer)",
            "insert into Customers values ('Ada', 'London', 250), ('Bob', NULL, 80), ('Cy', 'Rome', 100)",
            "create table Orders (Item text, Qty integer)",
            "insert into Orders values ('Pen', 2), ('Ink', 5)",
            "create view Romans as select Name from Customers where City = 'Rome'");

        /// <summary>
        /// Each call makes a new directory named with a dashless GUID, so file counts and names
        /// seen by one test start from an empty folder; the directories are not removed.
        /// </summary>
        private static string Temp() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N"))).FullName;

        // Picks the provider and types the connection string in the data connection dialog, OK.
        private static void Connect(App app, SqliteFile db)
        {
            // The lambda fills the dialog's named controls and the dialog is closed with OK. The
            // closer must be alive while the click runs, because the dialog is modal and the click
            // does not return until it closes.
            using (new ModalCloser(f =>
            {
                ModalCloser.Named<ComboBox>(f, "_cboProvider").SelectedItem = SqliteFile.Provider;
                ModalCloser.Named<TextBox>(f, "_txtConnectionString").Text = db.ConnectionString;
                return true;
            }, DialogResult.OK))
                app.Click(8014u);
        }

        // A document of text and merge fields ("«Name»" parts are fields picked from the gallery, or
        // named in the field's dialog when the gallery lacks them); Customers chosen; not dirty.
        private static App Start(SqliteFile db, string text)
        {
            App app = new App();
            Connect(app, db);
            // Item 0 of the table gallery is Customers, because tables are listed before views, as
            // the first test's label order shows.
            app.Click("cmd8021_0");
            // The capturing group keeps the markers in Split's result, so "Dear «Name» of «City»"
            // yields "Dear ", "«Name»", " of ", "«City»". The filter drops the empty strings Split
            // leaves around adjacent or leading markers.
            foreach (string part in System.Text.RegularExpressions.Regex.Split(text, "(«[^»]*»)").Where(p => p != ""))
            {
                // Each piece is inserted at the end, so the pieces land in order.
                app.Tx.Select(app.Tx.TextLength, 0);
                // A marker found in the gallery is clicked. Otherwise its name is typed into the
                // field dialog's grid, which is how Item and Qty are added even though the chosen
                // table has no such columns.
                if (!part.StartsWith("«"))
                    app.Tx.Selection.Text = part;
                else if (GalleryItem(app, 8003, part.Trim('«', '»')) != null)
                    app.Click(GalleryItem(app, 8003, part.Trim('«', '»')).Name);
                else
                    using (Grid("Name", part.Trim('«', '»')))
                        app.Click(8003u);
            }
            // Cleared so that tests can check that merges to files leave the document clean.
            app.Dirty = false;
            return app;
        }

        /// <summary>
        /// Gallery items are named "cmd&lt;id&gt;_&lt;n&gt;"; this returns null when no item has
        /// the given text.
        /// </summary>
        private static ToolStripItem GalleryItem(App app, uint id, string label) =>
            app.Widgets().OfType<ToolStripItem>().FirstOrDefault(i => i.Name.StartsWith("cmd" + id + "_") && i.Text == label);

        /// <summary>
        /// Also takes the ToolStripLabel headers of the button's context menu and wraps them in
        /// brackets, giving results such as "[Tables]", "Customers".
        /// </summary>
        private static string[] Labels(App app, uint id) =>
            app.Widgets().OfType<ToolStripItem>().Where(i => i.Name.StartsWith("cmd" + id + "_") || (i is ToolStripLabel && i.Owner == ((Control)app.Widget("cmd" + id)).ContextMenuStrip))
                .Select(i => i is ToolStripLabel ? "[" + i.Text + "]" : i.Text).ToArray();

        /// <summary>
        /// Single throws unless the dialog holds exactly one PropertyGrid. The value is set through
        /// TypeDescriptor on the grid's selected object, so any property the grid shows can be set
        /// by name.
        /// </summary>
        private static ModalCloser Grid(string property, object value) => new ModalCloser(f =>
        {
            object shown = ModalCloser.Find<PropertyGrid>(f).Single().SelectedObject;
            TypeDescriptor.GetProperties(shown)[property].SetValue(shown, value);
            return true;
        }, DialogResult.OK);

        // The texts of the windows that the action opens (a message box's text; Mono's message box draws it).
        private static string Message(Action act)
        {
            // Every window the action opens adds one entry, joined with "|", so comparing against
            // a single message also proves only one window appeared.
            var texts = new System.Collections.Generic.List<string>();
            using (new ModalCloser(f =>
            {
                // GetField returns null when the form has no such private field, and then the
                // form's own Text is used.
                texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) ?? f.Text);
                return true;
            }, DialogResult.OK))
                act();
            return string.Join("|", texts);
        }

        // Selects the block's text, clicks Insert Merge Block and names the block in the input box.
        private static void Block(App app, int start, int length, string name)
        {
            // The start and length index the document text as it is shown at the time of the call.
            app.Tx.Select(start, length);
            using (new ModalCloser(f => { ModalCloser.Named<TextBox>(f, "_txtValue").Text = name; return true; }, DialogResult.OK))
                app.Click(8041u);
        }

        // Clicks a merge-to-file button and answers the save dialog with dir/letters + ext.
        private static string MergeTo(App app, uint id, string dir, string ext = ".txt")
        {
            // The file is read only if the save produced it. Per-record merges write letters1.txt
            // and onwards instead, so they return null here.
            string path = Path.Combine(dir, "letters" + ext);
            using (ModalCloser.FileName(path))
                app.Click(id);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        // Clicks a merge-to-file button, answers the save dialog with 'path' and returns what the PDF's pages draw.
        private static string Drawn(string path, uint id, App app)
        {
            using (ModalCloser.FileName(path))
                app.Click(id);
            return App.Drawn(path);
        }

        [Fact]
        public void Data_source_lists_tables_and_views_and_a_chosen_one_lists_its_columns()
        {
            using (SqliteFile db = Data())
            using (App app = new App())
            {
                Connect(app, db);
                // Header labels precede their groups; the block gallery lists tables and views
                // together without headers.
                Assert.Equal(new[] { "[Tables]", "Customers", "Orders", "[Views]", "Romans" }, Labels(app, 8021));
                Assert.Equal(new[] { "Customers", "Orders", "Romans" }, Labels(app, 8041));
                // No table is chosen yet, so the field gallery is empty.
                Assert.Empty(Labels(app, 8003));
                app.Click(GalleryItem(app, 8021, "Romans").Name);
                Assert.Equal(new[] { "Name" }, Labels(app, 8003));
                app.Click(GalleryItem(app, 8021, "Orders").Name);
                Assert.Equal(new[] { "Item", "Qty" }, Labels(app, 8003));
            }
        }

        [Fact]
        public void Merge_fields_show_name_code_or_the_current_records_value_and_records_move_within_bounds()
        {
            using (SqliteFile db = Data())
            using (App app = Start(db, "Dear «Name» of «City»"))
            {
                Assert.Equal("Dear Ada of London", app.Tx.Text);
                app.Tx.Select(8, 4);
                app.Tx.SelectionColor = System.Drawing.Color.Red; // a field's value keeps the field's format
                // Moving a record rewrites each field's result. Bob's NULL City shows as nothing,
                // leaving the trailing space.
                app.Click(8019u);
                Assert.Equal("Dear Bob of ", app.Tx.Text);
                // Going to the last record and then forward once more still shows Cy, so forward
                // moves stop at the last record.
                app.Click(8020u);
                app.Click(8019u);
                Assert.Equal("Dear Cy of Rome", app.Tx.Text);
                app.Tx.Select(12, 4);
                Assert.Equal(app.Tx.ForeColor.ToArgb(), app.Tx.SelectionColor.ToArgb());
                app.Click(8018u);
                Assert.Equal("Dear Bob of ", app.Tx.Text);
                // The mirror case: going to the first record and then back once more stays on Ada.
                app.Click(8017u);
                app.Click(8018u);
                Assert.Equal("Dear Ada of London", app.Tx.Text);
                app.Click(8009u);
                Assert.Equal("Dear {MERGEFIELD Name } of {MERGEFIELD City }", app.Tx.Text);
                Assert.False(((CheckBox)app.Widget("cmd8016")).Checked);
                // Two clicks leave the box checked and show field names in guillemets instead of
                // codes.
                app.Click(8010u);
                app.Click(8010u);
                Assert.Equal("Dear «Name» of «City»", app.Tx.Text);
                Assert.True(((CheckBox)app.Widget("cmd8010")).Checked);
                app.Tx.Select(app.Tx.TextLength, 0);
                // Town is not a Customers column, yet the dialog inserts it and, with names shown,
                // it appears as «Town».
                using (Grid("Name", "Town"))
                    app.Click(8003u);
                app.Tx.Selection.Text = "!";
                Assert.Equal("Dear «Name» of «City»«Town»!", app.Tx.Text);
                // A field from the gallery takes the format chosen with no selection (bold turned off after bold text).
                app.Tx.Select(0, app.Tx.TextLength);
                // Bold is switched on over the whole text, then off at the collapsed end. The
                // inserted field must take that non-bold insertion format rather than the bold of
                // the text before it.
                app.Click("cmd1052_bold");
                app.Tx.Select(app.Tx.TextLength, 0);
                app.Click("cmd1052_bold");
                app.Click(GalleryItem(app, 8003, "Name").Name);
                // With names shown, the last six characters are exactly "«Name»".
                app.Tx.Select(app.Tx.TextLength - 6, 6);
                Assert.False(app.Tx.SelectionFont.Bold);
                // So does a field named in its dialog (bold turned on).
                app.Tx.Select(app.Tx.TextLength, 0);
                app.Click("cmd1052_bold");
                using (Grid("Name", "City"))
                    app.Click(8003u);
                // "«City»" is also six characters.
                app.Tx.Select(app.Tx.TextLength - 6, 6);
                Assert.True(app.Tx.SelectionFont.Bold);
            }
        }

        [Fact]
        public void Merge_to_one_file_writes_every_record_and_leaves_the_document_as_it_was()
        {
            using (SqliteFile db = Data())
            using (App app = Start(db, "Dear «Name» of «City»"))
            {
                string dir = Temp();
                // A selection is set before merging so that the test can check it is restored
                // afterwards.
                app.Tx.Select(2, 3);
                // Three records separated by form feeds in the plain-text output.
                Assert.Equal("Dear Ada of London\fDear Bob of \fDear Cy of Rome", MergeTo(app, 8040u, dir));
                string rtf = MergeTo(app, 8036u, dir, ".rtf");
                Assert.Contains("Dear Cy of Rome", rtf);
                // The RTF separates the three records with two \page breaks and contains no raw
                // form feed.
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(rtf, @"\\page\b").Count);
                Assert.DoesNotContain("\f", rtf);
                Assert.Equal("Dear Ada of London", app.Tx.Text);
                Assert.Equal(2, app.Tx.ApplicationFields.Count);
                Assert.Equal(2, app.Tx.Selection.Start);
                Assert.Equal(3, app.Tx.Selection.Length);
                Assert.False(app.Dirty);
            }
        }

        /// <summary>
        /// Appended to each letter in the page test, so each letter is a long paragraph.
        /// </summary>
        private const string Long = " we write to tell you that your order has been sent today and that it will reach you within the next few days, as we promised when you placed it with us last week.";

        [Fact]
        public void Merge_into_current_document_or_a_PDF_puts_each_record_on_a_page_of_its_own_with_the_header_and_footer()
        {
            using (SqliteFile db = Data())
            using (App app = Start(db, "Dear «Name» in «City»," + Long))
            {
                // A picture in the letter leaves no marker character in the merged text.
                app.Tx.Select(4, 0);
                // The image path from App.Png answers the picture dialog; the picture goes in at
                // index 4, yet the expected merged text at 222 has no extra character.
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u);
                // Each click opens a header or footer part, and the text is typed into the text
                // part that is then current.
                foreach (var (id, text) in new[] { (2032u, "HDR"), (2035u, "FTR") })
                {
                    app.Click(id);
                    app.Tx.TextParts.GetItem().Selection.Text = text;
                }
                // Each merged page has the document's header and footer, in its font; so has the document after Merge into Current.
                string pdf = Drawn(Path.Combine(Temp(), "letters.pdf"), 8029u, app);
                // Each match is a page that sets font F0 at size 10, positions and draws HDR, then
                // draws FTR before any Q. Three matches mean one page per record.
                Assert.Equal(3, Regex.Matches(pdf, @"/F0 10 Tf\s+\S+ \S+ Td\s+\(HDR\) Tj[^Q]*\(FTR\) Tj").Count);
                app.Click(8024u);
                // Merging into the document replaces its text with every record, joined by form
                // feeds.
                Assert.Equal("Dear Ada in London," + Long + "\fDear Bob in ," + Long + "\fDear Cy in Rome," + Long, app.Tx.Text);
                // Sections are indexed from 1 here, so this is the first section.
                Assert.Equal("HDR", app.Tx.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.Header)?.Text);
                Assert.Equal("FTR", app.Tx.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.Footer)?.Text);
                // Unlike the merges to files, this one changes the document and marks it dirty.
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void Merge_to_one_file_per_record_names_them_prefix_counter_extension()
        {
            using (SqliteFile db = Data())
            using (App app = Start(db, "Dear «Name» of «City»"))
            {
                string dir = Temp();
                MergeTo(app, 8034u, dir);
                // Names are sorted because GetFiles gives no fixed order.
                Assert.Equal(new[] { "letters1.txt", "letters2.txt", "letters3.txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("Dear Bob of ", File.ReadAllText(Path.Combine(dir, "letters2.txt")));
                Assert.Equal("Dear Ada of London", app.Tx.Text);
                Assert.False(app.Dirty);
            }
        }

        [Fact]
        public void Merge_block_repeats_its_text_per_row_of_its_table()
        {
            using (SqliteFile db = Data())
            using (App app = Start(db, "Items for «Name»:\n- «Item» x«Qty»\nEnd."))
            {
                // Name shows Ada's value, while Item and Qty, which Customers lacks, stay as their
                // names.
                Assert.Equal("Items for Ada:\n- «Item» x«Qty»\nEnd.", app.Tx.Text);
                // Index 15 is just after "Items for Ada:\n", and 16 characters cover "- «Item»
                // x«Qty»\n", the whole line with its newline.
                Block(app, 15, 16, "Orders");
                Assert.Equal(new[] { "BlockStart_Orders", "BlockEnd_Orders" }, app.Tx.DocumentTargets.Cast<DocumentTarget>().Select(t => t.TargetName));
                // The targets report start positions one above the selection's indices: 16 for
                // index 15, and 32 for the end at 31.
                Assert.Equal(new[] { 16, 32 }, app.Tx.DocumentTargets.Cast<DocumentTarget>().Select(t => t.Start));
                string text = MergeTo(app, 8040u, Temp());
                // Inside Ada's letter the block line repeats once per Orders row before "End.".
                Assert.StartsWith("Items for Ada:\n- Pen x2\n- Ink x5\nEnd.\fItems for Bob:", text);
                app.Click(8028u);
                Assert.Equal(text, app.Tx.Text);
            }
        }

        [Fact]
        public void If_includetext_and_date_fields_come_from_their_dialogs_show_results_per_record_and_highlight_marks_all_fields()
        {
            string inc = Path.Combine(Temp(), "a.txt");
            File.WriteAllText(inc, " hi");
            using (SqliteFile db = Data())
            using (App app = Start(db, "«Name»"))
            {
                // Amount, operator, value, true text, false text: Ada's 250 > 100 gives " VIP";
                // Bob's 80 and Cy's 100 are not greater, so both get " regular".
                using (Grid("Parameters", new[] { "Amount", ">", "100", " VIP", " regular" }))
                    app.Click(8006u);
                // A cancelled dialog inserts nothing, which the single " hi" in the text at 277
                // confirms.
                using (new ModalCloser(result: DialogResult.Cancel))
                    app.Click(8007u);
                using (Grid("Parameters", new[] { inc }))
                    app.Click(8007u);
                using (Grid("Text", " today"))
                    app.Click(8008u);
                Assert.Equal("Ada VIP hi today", app.Tx.Text);
                app.Click(8019u);
                Assert.Equal("Bob regular hi today", app.Tx.Text);
                Assert.Equal("Ada VIP hi today\fBob regular hi today\fCy regular hi today", MergeTo(app, 8040u, Temp()));
                Assert.Equal(new[] { "MERGEFIELD", "IF", "INCLUDETEXT", "DATE" }, app.Tx.ApplicationFields.Cast<ApplicationField>().Select(f => f.TypeName));
                app.Click(8009u);
                // The field codes appear in insertion order, with the IF texts and the include
                // path kept verbatim.
                Assert.Equal("{MERGEFIELD Name }{IF Amount > 100  VIP  regular }{INCLUDETEXT " + inc + " }{DATE \\@ d }", app.Tx.Text);
                app.Click(8010u);
                // With names shown, only the merge field becomes a name; the date keeps " today"
                // and the IF and INCLUDETEXT fields show nothing.
                Assert.Equal("«Name» today", app.Tx.Text);
                var view = new System.Drawing.Rectangle(0, 0, 200, 15);
                // The values Seen returns for this area are compared before and after toggling.
                int[] shaded = app.Seen(view);
                // One click turns ShowActivated off on every field and changes the area; a second
                // click restores it to identical values.
                app.Click(8004u);
                Assert.All(app.Tx.ApplicationFields.Cast<ApplicationField>(), f => Assert.False(f.ShowActivated));
                Assert.NotEqual(shaded, app.Seen(view));
                app.Click(8004u);
                Assert.All(app.Tx.ApplicationFields.Cast<ApplicationField>(), f => Assert.True(f.ShowActivated));
                Assert.Equal(shaded, app.Seen(view));
                var field = new System.Drawing.Rectangle(0, 0, 30, 15);
                // The rendered field area must stay the same when text is typed after a line
                // break.
                app.Tx.Select(app.Tx.TextLength, 0); // text put in on another line shades the fields no darker
                app.Tx.Selection.Text = "\n";
                shaded = app.Seen(field);
                app.Tx.Selection.Text = "!";
                Assert.Equal(shaded, app.Seen(field));
                app.Tx.Selection.Text = "\nline three"; // nor does B clicked on a selection two lines below them
                field.Location = app.Tx.GetPositionFromCharIndex(app.Tx.Text.IndexOf("today"));
                shaded = app.Seen(field);
                app.Tx.Select(app.Tx.TextLength - 5, 5);
                app.MouseClick("cmd1052_bold");
                Assert.Equal(shaded, app.Seen(field));
                // A field in a bigger font is shaded down to its text's bottom.
                app.Tx.Select(0, 6);
                ((ComboBox)app.Widget("cmd1052_size")).SelectedItem = "16";
                // This strip lies just below the normal line height, which only the enlarged field
                // reaches.
                field = new System.Drawing.Rectangle(0, app.Tx.Font.Height + 2, 40, 4);
                shaded = app.Seen(field);
                app.Click(8004u);
                Assert.NotEqual(shaded, app.Seen(field));
            }
        }

        [Fact]
        public void Merge_and_print_prints_a_page_per_record_to_the_printer()
        {
            // Output is expected in the profile's PDF folder; only files beyond the count taken
            // before the merge are considered.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            int before = Directory.Exists(dir) ? Directory.GetFiles(dir).Length : 0;
            using (SqliteFile db = Data())
            using (App app = Start(db, "Dear «Name»"))
            using (new ModalCloser(result: DialogResult.OK))
            {
                // The ModalCloser opened just above answers the print dialog with OK.
                app.Click(8027u);
                string pdf = "";
                // Polls up to 300 times, 100 ms apart (about 30 s), until the newest file contains
                // %%EOF, so a half-written file is not read.
                for (int i = 0; i < 300 && !pdf.Contains("%%EOF"); i++, System.Threading.Thread.Sleep(100))
                    if (Directory.Exists(dir) && Directory.GetFiles(dir).Length > before)
                        pdf = File.ReadAllText(new DirectoryInfo(dir).GetFiles().OrderBy(f => f.LastWriteTime).Last().FullName);
                // "/Count 3" means three pages, one per record.
                Assert.Contains("/Count 3", pdf);
            }
        }

        [Fact]
        public void Merging_needs_merge_fields_a_data_source_and_a_table()
        {
            using (SqliteFile db = Data())
            using (App app = new App())
            {
                app.Tx.Text = "No fields";
                // Checked before any field exists, with no data source connected.
                Assert.Equal("The document does not contain any fields.", Message(() => app.Click(8040u)));
                app.Tx.Select(0, 0);
                using (Grid("Name", "Name"))
                    app.Click(8003u);
                // Index 0 puts the field before the existing text.
                Assert.Equal("«Name»No fields", app.Tx.Text);
                // With a field but no connection, the merge shows this message.
                Assert.Equal("Please select a data source and a table first.", Message(() => app.Click(8024u)));
                Connect(app, db);
                // Even after connecting, no table has been chosen, so the message repeats and the
                // text stays untouched.
                Assert.Equal("Please select a data source and a table first.", Message(() => app.Click(8028u)));
                Assert.Equal("«Name»No fields", app.Tx.Text);
            }
        }
    }
}
