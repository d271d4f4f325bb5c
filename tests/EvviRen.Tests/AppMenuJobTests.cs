/*
 * Drives the EvviRen App the way a user would and checks what results. Commands go through
 * app.Click with numeric ids, and typing goes through SelectedText, through raw window messages,
 * or through Control's protected handlers called by reflection. Every modal window the app opens
 * is answered by a ModalCloser, usually one built by Answer. Each test builds its own App, acts,
 * then asserts on the document text, the Dirty flag, the window title, the recent-files list,
 * printed PDFs or the stored settings. Wm stands in for the maximize handling of a window manager
 * so that the maximized-window test can run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvviRen.Properties;
using RibbonLib;
using TXTextControl;
using Xunit;

namespace EvviRen.Tests
{
    /// <summary>
    /// The application menu, Undo/Redo, Help, the keys, dropping a file, the command line and the
    /// window settings. Each test starts with no recent-files list (EvviRen_Settings.xml) and the
    /// default window settings, and puts the list back afterwards.
    /// </summary>
    public class AppMenuJobTests : IDisposable
    {
        /// <summary>
        /// Tests read this file's text directly, for example to show that the list is already
        /// written while the app is still open.
        /// </summary>
        private static readonly string Xml = Path.Combine(Config.ExecutablePath, "EvviRen_Settings.xml");
        /// <summary>
        /// Field initializers run before the constructor body, so the file's text is captured here
        /// before the constructor deletes it. A null means there was no file, and Dispose then
        /// leaves none.
        /// </summary>
        private readonly string _oldXml = File.Exists(Xml) ? File.ReadAllText(Xml) : null;

        /// <summary>
        /// xUnit builds a new instance for every test, so this delete-and-reset runs before each
        /// one and Dispose runs after it.
        /// </summary>
        public AppMenuJobTests()
        {
            File.Delete(Xml);
            Settings.Default.Reset();
        }

        /// <summary>
        /// Deleting first means that, when no file existed before, a file the test created is gone
        /// and nothing is written back. Reset also drops window bounds or state a test saved, so
        /// the next test starts from the defaults.
        /// </summary>
        public void Dispose()
        {
            File.Delete(Xml);
            if (_oldXml != null) File.WriteAllText(Xml, _oldXml);
            Settings.Default.Reset();
        }

        private static string Temp(string ext, string text = null)
        {
            // The GUID in "N" form (32 hex digits, no hyphens) gives every call its own file.
            string path = Path.Combine(Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N") + ext);
            // With no text nothing is written, so the path names a missing file. That serves as a
            // save target, or as the missing-file case of the error test.
            if (text != null) File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Answers the modal windows in turn: a path fills a file dialog and confirms it,
        /// a DialogResult closes the window with it; windows past the answers are cancelled.</summary>
        private static ModalCloser Answer(params object[] answers)
        {
            // n lives in the closure and advances once per window, so the nth modal window gets
            // the nth answer. For example, Answer(DialogResult.Yes, DialogResult.Cancel) says Yes
            // to the first window and cancels the second.
            int n = 0;
            return new ModalCloser(f =>
            {
                // Answers must be DialogResult values or path strings; anything else fails at the
                // string cast below.
                object a = n < answers.Length ? answers[n++] : DialogResult.Cancel;
                if (a is DialogResult)
                {
                    f.DialogResult = (DialogResult)a;
                    f.Close();
                    return false;
                }
                // The path goes into the first editable combo box whose type is not named
                // DirComboBox, and the button labelled Save or Open then submits it. A dialog
                // without such a box or button makes First throw.
                ModalCloser.Find<ComboBox>(f).First(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.GetType().Name != "DirComboBox").Text = (string)a;
                ModalCloser.Find<Button>(f).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                return false;
            });
        }

        private static void Type(App app, string text)
        {
            // SelectedText replaces the current selection, or inserts at the caret when nothing is
            // selected. The text therefore lands wherever the last Select left the caret.
            app.Tx.SelectedText = text;
            App.Pump();
        }

        private static void On(App app, string handler, EventArgs e)
        {
            // Looking the handler up on Control with NonPublic reaches the protected On...
            // methods. Invoke dispatches virtually, so an override in Tx's own class runs.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Tx, new object[] { e });
            App.Pump();
        }

        /// <summary>
        /// This calls OnKeyDown directly and skips the window messages, unlike Keyboard, which goes
        /// through WndProc.
        /// </summary>
        private static void Key(App app, Keys keys) => On(app, "OnKeyDown", new KeyEventArgs(keys));

        /// <summary>Keys as the window system hands them to Mono's text box: a message each, WM_CHAR for a
        /// character, WM_KEYDOWN for a key pressed with Ctrl held down.</summary>
        private static void Keyboard(App app, string keys, bool ctrl = false)
        {
            // The Keyboard field and its key_state_table are not public, hence the reflection.
            // Writing the entry from ctrl is how the Ctrl state reaches code that reads this table
            // while the messages below go through.
            object kb = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] held = (byte[])kb.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kb);
            held[0x11] = (byte)(ctrl ? 0x80 : 0);
            foreach (char ch in keys)
            {
                // wParam carries the character code and lParam is zero. A "\r" in the string goes
                // out as its own character, which the Undo test expects to come back as a line
                // break.
                object[] m = { Message.Create(app.Tx.Handle, ctrl ? 0x100 : 0x102, (IntPtr)ch, IntPtr.Zero) };
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Tx, m);
                App.Pump();
            }
            // The table is static, so clearing the entry afterwards keeps Ctrl from staying down
            // for later keys or later tests.
            held[0x11] = 0;
        }

        /// <summary>Drags files onto the document and drops them; returns the effect offered.</summary>
        private static DragDropEffects Drop(App app, params string[] files)
        {
            // One DragEventArgs goes through enter, over and drop, so the caller sees whatever
            // Effect the handlers leave. It starts at None, which is also what a refused drop
            // returns.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 9, 9, DragDropEffects.All, DragDropEffects.None);
            On(app, "OnDragEnter", e);
            On(app, "OnDragOver", e);
            On(app, "OnDragDrop", e);
            return e.Effect;
        }

        /// <summary>
        /// Untitled documents give an empty string here, as the tests assert after a discarded
        /// document or a failed open.
        /// </summary>
        private static string FileName(App app) => app.Field<FileHandler>("_fileHandler").DocumentFileName;

        /// <summary>
        /// A pinned entry gets a trailing "*", so a whole list compares as short strings. For
        /// example, { "evviren_ab.txt", "evviren_cd.txt*" } means the second entry is pinned.
        /// </summary>
        private static string[] Recent(App app) => app.Field<List<RecentItemsPropertySet>>("_recentItemsList")
            .Select(r => Path.GetFileName(r.Label) + (r.Pinned ? "*" : "")).ToArray();

        [Fact]
        public void A_new_unedited_document_is_not_dirty_so_New_Open_and_Exit_ask_nothing()
        {
            // No using here: the third click disposes the form, and the test asserts that instead.
            var app = new App();
            using (var c = Answer())
            {
                Assert.False(app.Dirty);
                app.Click(5001u);
                app.Click(5002u);
                // Of the first two clicks only one opens a window, titled Open. Answer() has no
                // answers, so that window is cancelled and nothing loads.
                Assert.Equal(new[] { "Open" }, c.Seen);
                app.Click(5007u);
                Assert.True(app.Form.IsDisposed);
                // The one window the closer shut was that Open dialog; the last click showed none
                // before the form was disposed.
                Assert.Equal(1, c.Closed);
            }
        }

        [Fact]
        public void New_asks_to_save_an_edited_document_Cancel_keeps_it_and_No_discards_it()
        {
            using (var app = new App())
            {
                Type(app, "Draft");
                using (var c = Answer(DialogResult.Cancel))
                {
                    app.Click(5001u);
                    // Cancel on the Question window leaves the text and the Dirty flag as they
                    // were.
                    Assert.Equal(new[] { "Question" }, c.Seen);
                }
                // Only after No is the text discarded, the flag cleared and the title reset.
                Assert.Equal("Draft", app.Tx.Text);
                Assert.True(app.Dirty);
                using (Answer(DialogResult.No))
                    app.Click(5001u);
                Assert.Equal("", app.Tx.Text);
                Assert.False(app.Dirty);
                Assert.Equal("Untitled - EvviRen", app.Form.Text);
                // Also with a chart selected in a view scrolled down its line.
                Type(app, "Chart");
                using (new ModalCloser())
                    app.Click(2042u);
                // Type left the caret after the five letters of "Chart", so this click lands 20
                // pixels right of and below index 5. That is where the object from the click above
                // sits, as the Chart Layout tab checked next shows.
                App.MouseClick(app.Tx, app.Tx.GetPositionFromCharIndex(5) + new Size(20, 20));
                TabControl tabs = app.Widgets().OfType<TabControl>().First();
                Assert.Contains("Chart Layout", tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                ((ScrollBar)typeof(TextBoxBase).GetField("vscroll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Tx)).Value = 80;
                App.Pump();
                using (var c = Answer(DialogResult.No))
                {
                    app.Click(5001u);
                    // Even with the object selected and the view scrolled, exactly one Question
                    // window shows.
                    Assert.Equal(new[] { "Question" }, c.Seen);
                }
                Assert.Equal("", app.Tx.Text);
                Assert.DoesNotContain("Chart Layout", tabs.TabPages.Cast<TabPage>().Select(p => p.Text)); // the Chart Tools tabs go with it
            }
        }

        [Theory]
        [InlineData(10040u, ".doc")]
        [InlineData(10041u, ".docx")]
        [InlineData(10042u, ".rtf")]
        [InlineData(10044u, ".html")]
        public void Save_As_a_format_Open_and_Save_bring_the_text_back(uint button, string ext)
        {
            string path = Temp(ext);
            using (var app = new App())
            {
                // The euro sign and pi check that non-ASCII text survives each format, and the
                // line break checks that two paragraphs do.
                Type(app, "Round trip \u20AC\u03C0\nleft");
                using (ModalCloser.FileName(App.Png()))
                    app.Click(2023u); // a picture, left out of the file
                app.Tx.Select(0, 0);
                app.Click(1033u);
                using (Answer(path))
                    app.Click(button);
                // After saving the document is clean, and the title carries the new file's name.
                Assert.False(app.Dirty);
                Assert.Equal(Path.GetFileName(path) + " - EvviRen", app.Form.Text);
                app.Click(5001u);
                Assert.Equal("", app.Tx.Text);
                using (Answer(path))
                    app.Click(5002u);
                // TrimEnd allows for a trailing paragraph break added on load. The exact match
                // shows that the picture came back as no character of the text.
                Assert.Equal("Round trip \u20AC\u03C0\nleft", app.Tx.Text.TrimEnd());
                Assert.Equal(path, FileName(app));
                app.Tx.Select(app.Tx.Text.IndexOf("left"), 0);
                // The paragraph "left" must read back as not right-aligned, whatever the command
                // clicked with the caret at the start did there.
                Assert.False(app.Tx.InputFormat.RightAligned);
                app.Tx.Select(0, 0);
                // With the caret at 0, "Saved: " goes in front, which the final reopen checks.
                Type(app, "Saved: ");
                using (var c = Answer())
                {
                    app.Click(5003u);
                    // With a file name already set, the save click opens no window at all.
                    Assert.Empty(c.Seen);
                }
                Assert.False(app.Dirty);
                app.Click(5001u);
                using (Answer(path))
                    app.Click(5002u);
                Assert.Equal("Saved: Round trip \u20AC\u03C0\nleft", app.Tx.Text.TrimEnd());
            }
        }

        [Fact]
        public void Save_As_Word_97_2003_saves_a_doc_file()
        {
            // Temp("") gives a path with no extension, so the ".doc" seen below is added by the
            // save.
            string path = Temp("");
            using (var app = new App())
            using (var c = Answer(path))
            {
                app.Click(10040u);
                // LastText holds text from the last window the closer met; here it must name the
                // (*.doc) filter.
                Assert.Contains("(*.doc)", c.LastText);
                Assert.True(File.Exists(path + ".doc"));
            }
        }

        [Fact]
        public void Save_As_PDF_exports_and_the_document_keeps_its_name()
        {
            string path = Temp(".pdf");
            using (var app = new App())
            {
                Type(app, "Export");
                using (Answer(path))
                    app.Click(10043u);
                Assert.StartsWith("%PDF", File.ReadAllText(path));
                // Exporting writes the PDF but leaves the document untitled and still dirty.
                Assert.Equal("", FileName(app));
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void Save_As_main_part_saves_in_the_type_chosen_in_its_dialog()
        {
            string path = Temp(".rtf");
            using (var app = new App())
            {
                Type(app, "Main part");
                app.Click(1034u);
                using (Answer(path))
                    app.Click(5004u);
                Assert.StartsWith("{\\rtf", File.ReadAllText(path));
                // \qj is the RTF control word for a justified paragraph, so the format set before
                // saving reached the file.
                Assert.Contains("\\qj", File.ReadAllText(path));
                // No answers the first window, and the path then fills the Open dialog that
                // follows. The justified format must survive the reload.
                using (Answer(DialogResult.No, path))
                    app.Click(5002u);
                Assert.True(app.Tx.InputFormat.Justified);
            }
        }

        [Theory]
        [InlineData(".txt", "Plain", "Plain")]
        [InlineData(".tx", "{\\rtf1 Internal}", "Internal")]
        [InlineData(".htm", "<html><body><p>Web</p></body></html>", "Web")]
        public void Open_reads_the_other_formats_it_offers(string ext, string content, string text)
        {
            using (var app = new App())
            {
                using (Answer(Temp(ext, content)))
                    app.Click(5002u);
                // Trim allows for paragraph breaks a format adds around the text. The .tx case
                // shows RTF content is read as RTF, not shown raw.
                Assert.Equal(text, app.Tx.Text.Trim());
                Assert.False(app.Dirty);
            }
        }

        private static string[] Pdfs()
        {
            // Prints looks for the printer's output in a PDF folder under the user profile; a
            // missing folder counts as empty.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
        }

        /// <summary>Runs a print job, waits for the PDF printer to write a new, whole PDF and returns the
        /// sizes of its pages (their /MediaBox) and the strings they draw, without their kerning.</summary>
        private static string Prints(Action job)
        {
            // Files already in the folder are remembered, so only what the job adds is read.
            string[] before = Pdfs();
            job();
            Func<string> pdf = () => string.Concat(Pdfs().Except(before).Select(File.ReadAllText));
            // The loop polls up to 300 times at 100 ms, 30 seconds in all, until the new text ends
            // with %%EOF, the last line of a complete PDF. A file still being written does not
            // pass that check.
            for (int i = 0; i < 300 && !pdf().TrimEnd().EndsWith("%%EOF"); i++)
                System.Threading.Thread.Sleep(100);
            Assert.StartsWith("%PDF", pdf());
            // Single also fails if the job made two new files or none.
            string file = Assert.Single(Pdfs().Except(before));
            return string.Concat(Regex.Matches(File.ReadAllText(file), @"/MediaBox \[.*?\]").Cast<Match>()) + Regex.Replace(App.Drawn(file), @"\)-?[\d.]+\(", "");
        }

        [Fact]
        public void Print_and_the_print_gallery_print_quick_print_and_preview()
        {
            using (var app = new App())
            {
                Type(app, string.Join("\n", Enumerable.Range(1, 70).Select(i => "Line " + i)));
                app.Click(2035u);
                Keyboard(app, "Foot");
                // Every line and the footer are printed.
                string[] drawn = Enumerable.Range(1, 70).Select(i => "(Line " + i + ")").Concat(new[] { "(Foot)" }).ToArray();
                // Page 1 ends where the status bar's page 1 does.
                int second = Enumerable.Range(1, 70).First(i =>
                {
                    app.Tx.Select(app.Tx.Text.IndexOf("Line " + i + "\n", StringComparison.Ordinal), 0);
                    return app.Tx.InputPosition.Page == 2;
                });
                // Both commands are checked alike: one Print window answered OK, every line and
                // the footer drawn, and a first page 612 wide by 792 high.
                foreach (uint print in new[] { 5008u, 10050u })
                    using (var c = Answer(DialogResult.OK))
                    {
                        string text = Prints(() => app.Click(print));
                        Assert.All(drawn, t => Assert.Contains(t, text));
                        // [^(]* allows no drawn string in between, so the footer must come right
                        // after the last line of page 1.
                        Assert.Matches(@"\(Line " + (second - 1) + @"\)[^(]*\(Foot\)", text);
                        Assert.Equal(new[] { "Print" }, c.Seen);
                        Assert.StartsWith("/MediaBox [0 0 612 792]", text);
                    }
                using (var c = Answer())
                {
                    // This command prints without showing any window.
                    string text = Prints(() => app.Click(10051u));
                    Assert.All(drawn, t => Assert.Contains(t, text));
                    Assert.Empty(c.Seen);
                    // The next click shows exactly one window, which is cancelled and whose text
                    // must contain |Page|1|.
                    app.Click(10052u);
                    Assert.Equal(1, c.Closed);
                    Assert.Contains("|Page|1|", c.LastText);
                }
                // A landscape section prints on landscape paper of its size.
                app.Click(3023u);
                using (Answer())
                    Assert.StartsWith("/MediaBox [0 0 792 612]", Prints(() => app.Click(10051u)));
            }
        }

        [Fact]
        public void Options_turns_spell_checking_on_and_the_ribbon_follows()
        {
            using (var app = new App())
            using (var c = new ModalCloser(f =>
            {
                // The callback ticks the named check box and clicks OK, so the window closes with
                // the change applied.
                ModalCloser.Named<CheckBox>(f, "_chkSpellCheck").Checked = true;
                ModalCloser.Named<Button>(f, "_btnOK").PerformClick();
                return false;
            }))
            {
                app.Click(5006u);
                Assert.Equal(new[] { "Options" }, c.Seen);
                Assert.True(app.Tx.IsSpellCheckingEnabled);
                // The ribbon must follow the new setting: cmd4034 checked and cmd4033 enabled.
                Assert.True(((CheckBox)app.Widget("cmd4034")).Checked);
                Assert.True(((Control)app.Widget("cmd4033")).Enabled);
            }
        }

        [Fact]
        public void Undo_Redo_and_Help()
        {
            using (var app = new App())
            using (var c = Answer(DialogResult.OK))
            {
                // The "\r" arrives as a typed character and must come out as a line break.
                Keyboard(app, "abc\rdef");
                Assert.Equal("abc\ndef", app.Tx.Text);
                Keyboard(app, "Z", true);
                // One Ctrl+Z removes only "def", so the typing was recorded as more than one undo
                // step.
                Assert.Equal("abc\n", app.Tx.Text);
                app.Click(5010u);
                // The clicks carry on from there: one removes the rest, and two of the other bring
                // both steps back in order.
                Assert.Equal("", app.Tx.Text);
                app.Click(5011u);
                app.Click(5011u);
                Assert.Equal("abc\ndef", app.Tx.Text);
                app.Click(1999u);
                // The last click must open exactly one window, titled About EvviRen, which is
                // answered OK.
                Assert.Equal(new[] { "About EvviRen" }, c.Seen);
            }
        }

        [Fact]
        public void Keys_Insert_CtrlA_CtrlS_CtrlO_PageDown_and_PageUp()
        {
            string path = Temp(".rtf"), other = Temp(".txt", "Other");
            using (var app = new App())
            {
                Keyboard(app, "K\b"); // Backspace of the only character puts the status bar at column 1
                Assert.Matches(@"Column\W+1\b", app.StatusBarText);
                Type(app, "Keys");
                Key(app, Keys.Insert);
                Assert.Equal(InsertionMode.Overwrite, app.Tx.InsertionMode);
                // Insert toggles between insert and overwrite, while Shift+Insert leaves the mode
                // as it is.
                Key(app, Keys.Insert | Keys.Shift);
                Assert.Equal(InsertionMode.Overwrite, app.Tx.InsertionMode);
                Key(app, Keys.Insert);
                Assert.Equal(InsertionMode.InsertText, app.Tx.InsertionMode);
                // With the caret after "Keys", Tables.Add(1, 2) first inserts "\n", since the
                // caret does not follow a line break. It then inserts one row of two empty cells
                // (a single "\t") and a closing "\n". The text becomes "Keys\n\t\n", which Ctrl+A
                // must select whole.
                app.Tx.Tables.Add(1, 2);
                Keyboard(app, "A", true);
                Assert.Equal("Keys\n\t\n", app.Tx.SelectedText);
                using (Answer(path))
                    Key(app, Keys.S | Keys.Control);
                Assert.Contains("Keys", File.ReadAllText(path));
                Assert.False(app.Dirty);
                using (var c = Answer(other))
                {
                    Key(app, Keys.O | Keys.Control);
                    // Ctrl+O shows only the Open dialog; after the save there is nothing to ask
                    // about.
                    Assert.Equal(1, c.Closed);
                }
                Assert.Equal("Other", app.Tx.Text);
                Assert.Equal(other, FileName(app));
                // Page Down from the top reaches the last line, and Page Up from there the top and line 1; Page Down and
                // Page Up from line 10 come back to it.
                Type(app, string.Concat(Enumerable.Range(1, 70).Select(i => "\nText " + i)));
                // The text now has 71 lines, so line indexes run from 0 to 70 and 70 below is the
                // last.
                HomeTabJobTests.Key(app, Keys.Control | Keys.Home);
                for (int i = 0; i < 5; i++)
                    HomeTabJobTests.Key(app, Keys.PageDown);
                Assert.Equal(70, app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart));
                for (int i = 0; i < 5; i++)
                    HomeTabJobTests.Key(app, Keys.PageUp);
                Assert.Equal(0, app.Tx.GetPositionFromCharIndex(0).Y);
                Assert.Equal(0, app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart));
                app.Tx.Select(app.Tx.GetFirstCharIndexFromLine(10), 0);
                HomeTabJobTests.Key(app, Keys.PageDown);
                HomeTabJobTests.Key(app, Keys.PageUp);
                Assert.Equal(10, app.Tx.GetLineFromCharIndex(app.Tx.SelectionStart));
            }
        }

        [Fact]
        public void Recent_files_newest_first_without_duplicates_open_pin_and_kept_between_runs()
        {
            string[] files = Enumerable.Range(0, 12).Select(n => Temp(".txt", "File " + n)).ToArray();
            string[] names = files.Select(Path.GetFileName).ToArray();
            // The expected final list is the last nine files newest first, then the pinned first
            // file: ten entries, with files 1 and 2 pushed out.
            string[] kept = names.Skip(3).Reverse().Concat(new[] { names[0] + "*" }).ToArray();
            using (var app = new App())
            using (var c = Answer())
            {
                Drop(app, files[0]);
                Drop(app, files[1]);
                // Dropping files[0] again moves it to the front instead of adding a duplicate.
                Drop(app, files[0]);
                Assert.Equal(new[] { names[0], names[1] }, Recent(app));
                // The settings file already holds the list while the app is still open.
                Assert.Contains(files[1], File.ReadAllText(Xml));
                app.Click(5000u);
                ((ToolStripItem)app.Widget("cmd5009_1")).PerformClick();
                // Opening the second entry loads "File 1" and moves it to the front.
                Assert.Equal("File 1", app.Tx.Text);
                Assert.Equal(new[] { names[1], names[0] }, Recent(app));
                app.Click(5000u);
                ((ToolStripItem)app.Widget("cmd5009_1_pin")).PerformClick();
                // The second entry's pin marks names[0] without moving it.
                Assert.Equal(new[] { names[1], names[0] + "*" }, Recent(app));
                foreach (string f in files.Skip(2))
                    Drop(app, f);
                // The ten further drops push out the unpinned files 1 and 2 but keep the pinned
                // entry, which stays last.
                Assert.Equal(kept, Recent(app));
                // No drop or open in this run raised a window.
                Assert.Empty(c.Seen);
                app.Click(5000u);
                ((ToolStripItem)app.Widget("cmd5009_1_pin")).PerformClick();
            }
            // Deleting the newest file sets up the failed open in the second run.
            File.Delete(files[11]);
            using (var app = new App())
            using (var c = Answer(DialogResult.OK))
            {
                // The pin clicked last was on the second entry, names[10]. The new App reads the
                // list back with both pins and the order unchanged.
                kept[1] += "*";
                Assert.Equal(kept, Recent(app));
                app.Click(5000u);
                // cmd5009_9 is the pinned names[0] and cmd5009_1 the pinned names[10]; pinned
                // entries show as checked.
                Assert.True(((ToolStripMenuItem)app.Widget("cmd5009_9")).Checked);
                Assert.True(((ToolStripMenuItem)app.Widget("cmd5009_1")).Checked);
                ((ToolStripItem)app.Widget("cmd5009_0")).PerformClick();
                // The first entry names the deleted file, so opening it shows an error and leaves
                // an empty, untitled document.
                Assert.Equal(new[] { "Error opening document" }, c.Seen);
                Assert.Equal("", app.Tx.Text);
                Assert.Equal("", FileName(app));
            }
        }

        [Fact]
        public void Opening_a_recent_file_asks_to_save_the_edits_first_and_Cancel_keeps_them()
        {
            string file = Temp(".txt", "Recent");
            using (var app = new App())
            using (var c = Answer(DialogResult.Cancel))
            {
                Drop(app, file);
                // After the open the caret is at 0, so "Edited " goes before "Recent", as the
                // assertion below shows.
                Type(app, "Edited ");
                app.Click(5000u);
                ((ToolStripItem)app.Widget("cmd5009_0")).PerformClick();
                // Cancel on the Question stops the open, and the edits and the Dirty flag remain.
                Assert.Equal(new[] { "Question" }, c.Seen);
                Assert.Equal("Edited Recent", app.Tx.Text);
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void Dropping_a_document_file_opens_it_and_other_drops_are_refused()
        {
            string doc = Temp(".rtf", "{\\rtf1 Dropped}");
            using (var app = new App())
            using (var c = Answer())
            {
                // An unknown extension is refused, and so are two files at once even when their
                // format is known.
                Assert.Equal(DragDropEffects.None, Drop(app, Temp(".xyz", "x")));
                Assert.Equal(DragDropEffects.None, Drop(app, doc, doc));
                Assert.Equal("", app.Tx.Text);
                // A single document file is accepted with Copy and opened without any window.
                Assert.Equal(DragDropEffects.Copy, Drop(app, doc));
                Assert.Equal("Dropped", app.Tx.Text);
                Assert.Equal(Path.GetFileName(doc) + " - EvviRen", app.Form.Text);
                Assert.Empty(c.Seen);
            }
        }

        [Fact]
        public void Drop_on_an_edited_untitled_document_Yes_then_cancel_the_save_keeps_the_edits()
        {
            using (var app = new App())
            {
                Type(app, "Edits");
                using (var c = Answer(DialogResult.Yes, DialogResult.Cancel))
                {
                    // Yes to the Question is followed by a second window, which is cancelled; the
                    // drop then loads nothing.
                    Drop(app, Temp(".txt", "Dropped"));
                    Assert.Equal(2, c.Closed);
                }
                Assert.Equal("Edits", app.Tx.Text);
                Assert.Equal("", FileName(app));
                Assert.True(app.Dirty);
            }
        }

        [Fact]
        public void The_first_command_line_argument_is_opened_at_start()
        {
            string doc = Temp(".txt", "From the command line");
            using (var app = new App(doc, "ignored"))
            {
                Assert.Equal("From the command line", app.Tx.Text);
                Assert.Equal(Path.GetFileName(doc) + " - EvviRen", app.Form.Text);
                Assert.False(app.Dirty);
                // Opening from the command line also enters the file in the recent list.
                Assert.Equal(new[] { Path.GetFileName(doc) }, Recent(app));
            }
        }

        [Theory]
        [InlineData(".rtf", null)]
        [InlineData(".xyz", "Text")]
        public void A_missing_file_or_an_unknown_format_shows_a_message_and_loads_nothing(string ext, string content)
        {
            // The closer is created before the App, so it is already waiting when the constructor
            // opens the file and shows the error.
            using (var c = Answer(DialogResult.OK))
            using (var app = new App(Temp(ext, content)))
            {
                Assert.Equal(new[] { "Error opening document" }, c.Seen);
                Assert.Equal("", app.Tx.Text);
                Assert.Equal("", FileName(app));
                Assert.Equal("EvviRen", app.Form.Text);
                Assert.Empty(Recent(app));
            }
        }

        [Fact]
        public void The_window_bounds_are_restored_at_start_and_stored_when_it_closes()
        {
            // The settings are saved before the App is built, since the bounds are read at start.
            Settings.Default.LastWindowPos = new Point(70, 60);
            Settings.Default.LastWindowSize = new Size(800, 600);
            Settings.Default.Save();
            using (var app = new App())
            {
                Assert.Equal(new Rectangle(70, 60, 800, 600), app.Form.Bounds);
                app.Form.Bounds = new Rectangle(90, 80, 900, 650);
                Type(app, "Unsaved");
                // Cancel on the Question keeps the unsaved window open; No then lets it close and
                // store its bounds.
                using (Answer(DialogResult.Cancel))
                    app.Form.Close();
                Assert.False(app.Form.IsDisposed);
                using (Answer(DialogResult.No))
                    app.Form.Close();
                Assert.True(app.Form.IsDisposed);
            }
            // Reload reads back what was persisted, so this checks that the values were saved at
            // close and not just held in memory.
            Settings.Default.Reload();
            Assert.Equal(new Point(90, 80), Settings.Default.LastWindowPos);
            Assert.Equal(new Size(900, 650), Settings.Default.LastWindowSize);
        }

        [Fact]
        public void A_maximized_window_is_stored_and_restored_maximized()
        {
            // Wm is created before either App, so the root window is being watched before the
            // first maximize request goes out.
            using (var wm = new Wm())
            {
                using (var app = new App())
                {
                    app.Form.WindowState = FormWindowState.Maximized;
                    // Serve applies the request sent when the state was set, so the form reads
                    // back Maximized.
                    wm.Serve();
                    Assert.Equal(FormWindowState.Maximized, app.Form.WindowState);
                }
                Settings.Default.Reload();
                // Closing the first App stored the maximized state.
                Assert.Equal(FormWindowState.Maximized, Settings.Default.LastWindowState);
                using (var app = new App())
                {
                    // The second App asks to be maximized at start from the stored state, and
                    // Serve applies that request.
                    wm.Serve();
                    Assert.Equal(FormWindowState.Maximized, app.Form.WindowState);
                }
            }
        }
    }

    /// <summary>The part of a window manager that maximizes (Xvfb has none): it takes the
    /// _NET_WM_STATE requests sent to the root window and sets that state on the window.</summary>
    sealed class Wm : IDisposable
    {
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr d);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11")] static extern int XSelectInput(IntPtr d, IntPtr w, IntPtr mask);
        [DllImport("libX11")] static extern int XPending(IntPtr d);
        [DllImport("libX11")] static extern int XNextEvent(IntPtr d, IntPtr[] ev);
        [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
        [DllImport("libX11")] static extern int XChangeProperty(IntPtr d, IntPtr w, IntPtr prop, IntPtr type, int format, int mode, IntPtr[] data, int n);
        [DllImport("libX11")] static extern int XFlush(IntPtr d);

        /// <summary>
        /// XOpenDisplay with a null name opens the display named by the DISPLAY environment
        /// variable, on a connection of its own.
        /// </summary>
        private readonly IntPtr _d = XOpenDisplay(IntPtr.Zero);
        private readonly IntPtr _state;

        public Wm()
        {
            // The atom is looked up once and then compared with each message's type.
            _state = XInternAtom(_d, "_NET_WM_STATE", false);
            // Requests to change _NET_WM_STATE are sent to the root window as client messages with
            // the substructure masks. Selecting this mask on the root lets this connection receive
            // them.
            XSelectInput(_d, XDefaultRootWindow(_d), (IntPtr)(1 << 19)); // SubstructureNotifyMask
            // XFlush sends the selection now, before any request from the app can arrive.
            XFlush(_d);
        }

        /// <summary>Serves the requests made so far. A ClientMessage event (type 33) holds the window
        /// at [4], the message type at [5] and the data from [7]: 1 (add), then two states.</summary>
        public void Serve()
        {
            // The first pump lets the app send its requests; the second lets it handle the
            // property written back.
            App.Pump();
            // Xlib pads its XEvent union to 24 longs, so this array holds any event.
            IntPtr[] ev = new IntPtr[24];
            // XPending counts only events already queued, so the loop ends once they are served
            // instead of blocking.
            while (XPending(_d) > 0)
            {
                XNextEvent(_d, ev);
                // XA_ATOM, replace. Mono reads the items as 32-bit ints from Xlib's longs, so on
                // 64 bits it sees the two states only when they stand twice.
                if ((int)ev[0] == 33 && ev[5] == _state && (long)ev[7] == 1)
                    XChangeProperty(_d, ev[4], _state, (IntPtr)4, 32, 0, new[] { ev[8], ev[9], ev[8], ev[9] }, 4);
            }
            XFlush(_d);
            App.Pump();
        }

        public void Dispose() => XCloseDisplay(_d);
    }
}
