/*
 * Asks for a row count and a column count, and on OK adds a table of that size to the text control
 * that was assigned through TextControl beforehand.
 */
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

		private void BtnOK_Click(object sender, EventArgs e)
		{
			_textControl.Tables.Add((int)_numRows.Value, (int)_numColumns.Value);
		}
	}
}
