using System.Windows.Forms;

namespace EvviRen
{
	public partial class FrmInputBox : Form
	{
		public FrmInputBox()
		{
			InitializeComponent();
			Text = Application.ProductName;
		}

		/// <summary>
		/// Shows the prompt with value in the text box; on OK the typed text goes to value.
		/// </summary>
		public static bool ShowInputBox(string prompt, ref string value)
		{
			using (FrmInputBox frm = new FrmInputBox())
			{
				frm._lblPrompt.Text = prompt;
				frm._txtValue.Text = value;
				if (frm.ShowDialog() != DialogResult.OK)
					return false;
				value = frm._txtValue.Text;
				return true;
			}
		}
	}
}
