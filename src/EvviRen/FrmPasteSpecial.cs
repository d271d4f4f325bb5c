using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TXTextControl;

namespace EvviRen
{
	public partial class FrmPasteSpecial : Form
	{
		readonly List<ClipboardFormat> _formats = new List<ClipboardFormat>();

		public FrmPasteSpecial()
		{
			InitializeComponent();
		}

		public TXTextControl.TextControl TextControl { private get; set; }

		/// <summary>
		/// The chosen format, a ClipboardFormat, or null when the list is empty.
		/// </summary>
		public object SelectedItem
		{
			get { return _lstFormats.SelectedIndex < 0 ? null : (object)_formats[_lstFormats.SelectedIndex]; }
		}

		/// <summary>
		/// Lists the formats on the clipboard that the TextControl can paste, in order of fidelity.
		/// </summary>
		private void FrmPasteSpecial_Load(object sender, EventArgs e)
		{
			AddFormat(Clipboard.ContainsText(TextDataFormat.Rtf), ClipboardFormat.RichTextFormat, "Formatted Text (RTF)");
			AddFormat(Clipboard.ContainsText(TextDataFormat.Html), ClipboardFormat.HTMLFormat, "HTML Format");
			AddFormat(Clipboard.ContainsText(TextDataFormat.UnicodeText) || Clipboard.ContainsText(TextDataFormat.Text),
				ClipboardFormat.PlainText, "Unformatted Text");
			AddFormat(Clipboard.ContainsImage(), ClipboardFormat.Image, "Image");
			if (_formats.Count > 0)
				_lstFormats.SelectedIndex = 0;
			_btnOK.Enabled = _formats.Count > 0;
		}

		private void AddFormat(bool available, ClipboardFormat format, string name)
		{
			if (!available)
				return;
			_formats.Add(format);
			_lstFormats.Items.Add(name);
		}
	}
}
