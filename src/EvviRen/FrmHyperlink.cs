using System;
using System.Windows.Forms;
using TXTextControl;

namespace EvviRen
{
	public partial class FrmHyperlink : Form
	{
		TXTextControl.TextControl _textControl;
		HypertextLink _link;

		public FrmHyperlink()
		{
			InitializeComponent();
		}

		public TXTextControl.TextControl TextControl
		{
			set { _textControl = value; }
		}

		/// <summary>
		/// Edits the link at the caret, if there is one; otherwise the selected text is offered as
		/// the text of a new link.
		/// </summary>
		private void FrmHyperlink_Load(object sender, EventArgs e)
		{
			_link = _textControl.HypertextLinks.GetItem();
			if (_link != null)
			{
				Text = "Edit Hyperlink";
				_txtText.Text = _link.Text;
				_txtTarget.Text = _link.Target;
			}
			else
			{
				Text = "Insert Hyperlink";
				_txtText.Text = _textControl.Selection.Text;
			}
			TxtTarget_TextChanged(this, EventArgs.Empty);
		}

		private void TxtTarget_TextChanged(object sender, EventArgs e)
		{
			_btnOK.Enabled = _txtTarget.Text.Length > 0;
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			string text = _txtText.Text.Length > 0 ? _txtText.Text : _txtTarget.Text;
			if (_link != null)
			{
				_link.Text = text;
				_link.Target = _txtTarget.Text;
			}
			else
			{
				// The link's text takes the place of the selected text.
				_textControl.Selection.Text = string.Empty;
				_textControl.HypertextLinks.Add(new HypertextLink(text, _txtTarget.Text));
			}
		}
	}
}
