using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

namespace EvviRen.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does (new FormMain(args), shown) and drives it the way a
    /// user does: through the ribbon widgets (named "cmd" + command id), menus and keys.
    /// </summary>
    sealed class App : IDisposable
    {
        public FormMain Form { get; }

        public App(params string[] args)
        {
            Form = new FormMain(args);
            Form.Show();
            Pump();
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public T Field<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(FormMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);
        }

        public TextControl Tx => Field<TextControl>("_textControl");

        /// <summary>What the status bar under the text shows.</summary>
        public string StatusBarText => (string)typeof(TXTextControl.StatusBar).GetField("_values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Tx.StatusBar);

        public bool Dirty
        {
            get { return Field<FileHandler>("_fileHandler").DocumentDirty; }
            set { Field<FileHandler>("_fileHandler").DocumentDirty = value; }
        }

        /// <summary>Every widget of the window: controls, and the items of their drop-downs.</summary>
        public IEnumerable<object> Widgets()
        {
            return Walk(Form).Concat(new object[] { Field<ContextMenuStrip>("_contextMenu_Text") });
        }

        private static IEnumerable<object> Walk(Control c)
        {
            yield return c;
            if (c.ContextMenuStrip != null)
                foreach (object o in Items(c.ContextMenuStrip.Items)) yield return o;
            foreach (Control child in c.Controls)
                foreach (object o in Walk(child)) yield return o;
        }

        private static IEnumerable<object> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem dd = item as ToolStripDropDownItem;
                if (dd != null)
                    foreach (object o in Items(dd.DropDownItems)) yield return o;
            }
        }

        public object Widget(string name)
        {
            object w = Widgets().FirstOrDefault(o => (o as Control)?.Name == name || (o as ToolStripItem)?.Name == name);
            Assert.NotNull(w);
            return w;
        }

        /// <summary>Clicks the ribbon widget of a command id (or a widget name such as "cmd2041_3").</summary>
        public void Click(object idOrName)
        {
            object w = Widget(idOrName is string ? (string)idOrName : "cmd" + Convert.ToUInt32(idOrName));
            // A user first brings the widget's ribbon tab to the front (a button on a hidden tab page does not click).
            for (Control c = w as Control; c != null; c = c.Parent)
                if (c is TabPage && c.Parent is TabControl)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            if (w is ToolStripItem)
                ((ToolStripItem)w).PerformClick();
            else
                ((IButtonControl)w).PerformClick();
            Pump();
        }

        /// <summary>Clicks a ribbon widget with the mouse: its button goes down and up in its middle, as the window system sends it.</summary>
        public void MouseClick(string name)
        {
            Control w = (Control)Widget(name);
            MouseClick(w, new Point(w.Width / 2, w.Height / 2));
        }

        /// <summary>Sends a control the left button's messages at a point (down and up, or those given).</summary>
        public static void MouseClick(Control w, Point at, params int[] messages)
        {
            foreach (int message in messages.Length > 0 ? messages : new[] { 0x0201, 0x0202 })
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(w, new object[] { Message.Create(w.Handle, message, (IntPtr)(message == 0x0202 ? 0 : 1), (IntPtr)(at.Y << 16 | at.X)) });
            Pump();
        }

        /// <summary>What the user sees of an area of the text control: the pixels of the screen there (ARGB), once
        /// painted. Unless the area is still being typed in (and has no caret), the focus leaves the text first, as on
        /// a click on the ribbon, so that no caret blinks there.</summary>
        public int[] Seen(Rectangle r, bool typing = false)
        {
            if (!typing)
                Form.SelectNextControl(Tx, true, true, true, true);
            Pump();
            using (var b = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.CopyFromScreen(Tx.PointToScreen(r.Location), Point.Empty, r.Size);
                return Enumerable.Range(0, r.Width * r.Height).Select(i => b.GetPixel(i % r.Width, i / r.Width).ToArgb()).ToArray();
            }
        }

        /// <summary>What the pages of a PDF file draw: its compressed content streams, inflated.</summary>
        public static string Drawn(string pdfFile)
        {
            byte[] pdf = File.ReadAllBytes(pdfFile);
            return string.Concat(Regex.Matches(Encoding.ASCII.GetString(pdf), "stream\r?\nx").Cast<Match>().Select(m => new StreamReader(
                new DeflateStream(new MemoryStream(pdf, m.Index + m.Length + 1, pdf.Length - m.Index - m.Length - 1), CompressionMode.Decompress)).ReadToEnd()));
        }

        /// <summary>A picture file for Insert > Image: 40 x 30 pixels of red, or as wide and tall as given (or, bad, a file
        /// that is no picture).</summary>
        public static string Png(bool bad = false, int width = 40, int height = 30)
        {
            string path = Path.Combine(Path.GetTempPath(), bad ? "evviren_bad.png" : "evviren_red.png");
            File.WriteAllText(path, "no picture");
            if (!bad)
                using (var b = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(b))
                        g.Clear(Color.Red);
                    b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                }
            return path;
        }

        public void Dispose()
        {
            Dirty = false;
            Form.Close();
            Form.Dispose();
            Pump();
        }
    }

}
