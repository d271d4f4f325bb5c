using System;
using System.Windows.Forms;

namespace EvviRen
{
	public partial class FrmInsertTable : Form
	{
		TXTextControl.TextControl _textControl;

		public FrmInsertTable()
		{
			InitializeComponent();
		}

		public TXTextControl.TextControl TextControl
		{
			set { _textControl = value; }
		}

		/// <summary>
		/// Inserts the table at the caret. When the TextControl refuses it, the dialog closes with
		/// Cancel so the caller does not mark the document dirty.
		/// </summary>
		private void BtnOK_Click(object sender, EventArgs e)
		{
			if (!_textControl.Tables.Add((int)_numRows.Value, (int)_numColumns.Value))
			{
				MessageBox.Show("The table could not be inserted here.", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				DialogResult = DialogResult.Cancel;
			}
		}
	}
}
