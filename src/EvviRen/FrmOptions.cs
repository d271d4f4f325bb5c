/*
 * Lets the user turn as-you-type spell checking on or off for the given text control, and opens
 * the spell checker's own options dialog. The spell checker object and its options method are
 * handed in and may be null. When the spell checker object is null, the check box is disabled and
 * OK leaves the control's setting unchanged. The options button works only when both are present.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace EvviRen
{
	public partial class FrmOptions : Form
	{
		readonly TXTextControl.TextControl _textControl;
		readonly MethodInfo _spellOptionsDialog;
		readonly object _txSpellChecker;

		/// <summary>
		/// spellOptionsDialog and txSpellChecker are null when the spell checker is not installed.
		/// </summary>
		public FrmOptions(TXTextControl.TextControl textControl, MethodInfo spellOptionsDialog, object txSpellChecker)
		{
			InitializeComponent();
			_textControl = textControl;
			_spellOptionsDialog = spellOptionsDialog;
			_txSpellChecker = txSpellChecker;
			_chkSpellCheck.Checked = textControl.IsSpellCheckingEnabled;
			_chkSpellCheck.Enabled = txSpellChecker != null;
			_btnSpellOptions.Enabled = spellOptionsDialog != null && txSpellChecker != null;
		}

		internal FileHandler FileHandler { get; set; }

		private void BtnSpellOptions_Click(object sender, EventArgs e)
		{
			// Calls the method on the spell checker instance with no arguments. The click can only
			// happen when both are non-null, because the constructor disables the button
			// otherwise.
			_spellOptionsDialog.Invoke(_txSpellChecker, null);
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			if (_txSpellChecker != null)
				_textControl.IsSpellCheckingEnabled = _chkSpellCheck.Checked;
		}
	}
}
