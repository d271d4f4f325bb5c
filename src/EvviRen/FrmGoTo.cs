using System;
using System.Windows.Forms;

namespace EvviRen
{
	public partial class FrmGoTo : Form
	{
		int _maxPages = 1;
		int _maxSections = 1;

		public FrmGoTo()
		{
			InitializeComponent();
		}

		public int MaxPages
		{
			set { _maxPages = Math.Max(1, value); RbKind_CheckedChanged(this, EventArgs.Empty); }
		}

		public int MaxSections
		{
			set { _maxSections = Math.Max(1, value); RbKind_CheckedChanged(this, EventArgs.Empty); }
		}

		public bool IsSection
		{
			get { return _rbSection.Checked; }
		}

		/// <summary>
		/// The one-based number of the page or section, within 1 and the maximum of that kind.
		/// </summary>
		public int Number
		{
			get { return (int)_numNumber.Value; }
		}

		private void RbKind_CheckedChanged(object sender, EventArgs e)
		{
			_numNumber.Maximum = _rbSection.Checked ? _maxSections : _maxPages;
		}
	}
}
