/*
 * A modal notice that charts cannot be inserted because the chart library is missing.
 */
using System.Windows.Forms;

namespace EvviRen
{
	public partial class FrmMSChartLink : Form
	{
		public FrmMSChartLink()
		{
			InitializeComponent();
		}
	}
}
