/*
 * A modal notice that spelling cannot be checked because the spell checker is not installed.
 */
using System.Windows.Forms;

namespace EvviRen
{
	public partial class FrmTXSpellAd : Form
	{
		public FrmTXSpellAd()
		{
			InitializeComponent();
		}
	}
}
