using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvviRen.Tests
{
    /// <summary>
    /// Closes the modal windows that a job opens, as a user would: a WinForms timer, ticking inside
    /// the modal loop, finds the newest modal form, lets the test act on it (fill its fields) and
    /// closes it with the given result, unless the action returns false (it closed it itself).
    /// </summary>
    sealed class ModalCloser : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        public List<string> Seen { get; } = new List<string>();
        public int Closed => Seen.Count;
        public string LastText { get; private set; }

        public ModalCloser(Func<Form, bool> act = null, DialogResult result = DialogResult.Cancel)
        {
            _timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (dlg == null) return;
                _timer.Stop();
                Seen.Add(dlg.Text);
                LastText = dlg.Text + "|" + string.Join("|", Texts(dlg));
                bool close;
                try { close = act == null || act(dlg); }
                // An action that fails (a field the window lacks) closes it too: the test then fails instead of hanging.
                catch (Exception x) { Seen.Add(x.Message); close = true; }
                if (close)
                {
                    dlg.DialogResult = result;
                    dlg.Close();
                }
                _timer.Start();
            };
            _timer.Start();
        }

        /// <summary>Answers Mono's file dialogs with a full path, and other dialogs with the result.</summary>
        public static ModalCloser FileName(string path, DialogResult other = DialogResult.OK)
        {
            return new ModalCloser(f =>
            {
                ComboBox name = Find<ComboBox>(f).FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList && !(c.GetType().Name == "DirComboBox"));
                Button ok = Find<Button>(f).FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
                if (name == null || ok == null || Find<Label>(f).All(l => l.Text != "File name:"))
                    return true;
                name.Text = path;
                // Clicked after this tick, so that a message box the click opens is answered too.
                f.BeginInvoke(new Action(ok.PerformClick));
                return false;
            }, other);
        }

        public static IEnumerable<T> Find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T t in Find<T>(child)) yield return t;
            }
        }

        public static T Named<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true).Single();
        }

        private static IEnumerable<string> Texts(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child.Text;
                foreach (string t in Texts(child)) yield return t;
            }
        }

        public void Dispose() { _timer.Stop(); _timer.Dispose(); }
    }
}
