using System;
using System.Windows.Forms;
using TXTextControl;

namespace EvviRen
{
	public partial class FrmHyperlink : Form
	{
		TXTextControl.TextControl _textControl;
		HypertextLink _link;
		DocumentLink _docLink;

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
		/// the text of a new link. The document's bookmarks are offered as the target of a link
		/// into the document.
		/// </summary>
		private void FrmHyperlink_Load(object sender, EventArgs e)
		{
			foreach (DocumentTarget target in _textControl.DocumentTargets)
				_cmbBookmark.Items.Add(target);
			_link = _textControl.HypertextLinks.GetItem();
			_docLink = _textControl.DocumentLinks.GetItem();
			if (_link != null)
			{
				Text = "Edit Hyperlink";
				_txtText.Text = _link.Text;
				_txtTarget.Text = _link.Target;
				_cmbBookmark.Enabled = false;
			}
			else if (_docLink != null)
			{
				Text = "Edit Hyperlink";
				_txtText.Text = _docLink.Text;
				_cmbBookmark.SelectedItem = _docLink.DocumentTarget;
				_txtTarget.Enabled = false;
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
			_btnOK.Enabled = _txtTarget.Text.Length > 0 || _cmbBookmark.SelectedItem != null;
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			DocumentTarget target = (DocumentTarget)_cmbBookmark.SelectedItem;
			string text = _txtText.Text.Length > 0 ? _txtText.Text : target != null ? target.TargetName : _txtTarget.Text;
			if (_link != null)
			{
				_link.Text = text;
				_link.Target = _txtTarget.Text;
			}
			else if (_docLink != null)
			{
				_docLink.Text = text;
				_docLink.DocumentTarget = target;
			}
			else
			{
				// The link's text takes the place of the selected text. A chosen bookmark makes
				// it a link into the document.
				_textControl.Selection.Text = string.Empty;
				if (target != null)
					_textControl.DocumentLinks.Add(new DocumentLink(text, target));
				else
					_textControl.HypertextLinks.Add(new HypertextLink(text, _txtTarget.Text));
			}
		}
	}
}
