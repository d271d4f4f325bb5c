using System;
using System.Linq;
using System.Windows.Forms;

namespace EvviRen.Tests
{
    /// <summary>
    /// Closes the modal window that a job opens: a WinForms timer, ticking inside the modal loop,
    /// finds the newest open form that is not the main window, lets the test act on it and closes it.
    /// </summary>
    sealed class ModalCloser : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 200 };
        public int Closed { get; private set; }
        public string LastText { get; private set; }

        public ModalCloser(Func<Form, bool> act = null, DialogResult result = DialogResult.Cancel, Form except = null)
        {
            _timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != except && f.Visible && f.Modal);
                if (dlg == null) return;
                LastText = dlg.Text + "|" + string.Join("|", AllTexts(dlg));
                if (act != null && !act(dlg)) return;
                Closed++;
                dlg.DialogResult = result;
                dlg.Close();
            };
            _timer.Start();
        }

        private static System.Collections.Generic.IEnumerable<string> AllTexts(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child.Text;
                foreach (string t in AllTexts(child)) yield return t;
            }
        }

        public void Dispose() { _timer.Stop(); _timer.Dispose(); }
    }
}
