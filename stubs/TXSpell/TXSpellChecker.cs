// Stand-in for the spell checker component the program loads by reflection. It only says whether a
// word is known, looking it up (case-insensitively) in Debian's word list /usr/share/dict/american-english;
// it has no suggestions, no dictionaries of its own and no languages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TXTextControl.Proofing
{
    public class TXSpellChecker : Component
    {
        static readonly Lazy<HashSet<string>> _words = new Lazy<HashSet<string>>(() =>
            new HashSet<string>(File.ReadAllLines("/usr/share/dict/american-english"), StringComparer.OrdinalIgnoreCase));

        bool _ignoreUpperCase = true;
        bool _ignoreNumbers = true;

        public bool IsWordKnown(string word)
        {
            if (_ignoreNumbers && word.Any(char.IsDigit))
                return true;
            if (_ignoreUpperCase && word.Any(char.IsLetter) && !word.Any(char.IsLower))
                return true;
            return _words.Value.Contains(word);
        }

        public void OptionsDialog()
        {
            using (Form dlg = new Form())
            {
                dlg.Text = "Spelling Options";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MinimizeBox = dlg.MaximizeBox = false;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ClientSize = new System.Drawing.Size(280, 110);

                CheckBox chkUpper = new CheckBox { Name = "_chkIgnoreUpperCase", Text = "Ignore words in upper case", Checked = _ignoreUpperCase };
                chkUpper.SetBounds(10, 10, 260, 22);
                CheckBox chkNumbers = new CheckBox { Name = "_chkIgnoreNumbers", Text = "Ignore words with numbers", Checked = _ignoreNumbers };
                chkNumbers.SetBounds(10, 36, 260, 22);
                Button btnOK = new Button { Name = "_btnOK", Text = "OK", DialogResult = DialogResult.OK };
                btnOK.SetBounds(110, 75, 75, 25);
                Button btnCancel = new Button { Name = "_btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
                btnCancel.SetBounds(195, 75, 75, 25);

                dlg.Controls.AddRange(new Control[] { chkUpper, chkNumbers, btnOK, btnCancel });
                dlg.AcceptButton = btnOK;
                dlg.CancelButton = btnCancel;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _ignoreUpperCase = chkUpper.Checked;
                    _ignoreNumbers = chkNumbers.Checked;
                }
            }
        }
    }
}
