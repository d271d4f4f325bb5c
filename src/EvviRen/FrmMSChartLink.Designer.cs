using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmMSChartLink
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._lblMessage = new Label();
			this._btnOK = new Button();
			this.SuspendLayout();
			this._lblMessage.Location = new Point(12, 12);
			this._lblMessage.Name = "_lblMessage";
			this._lblMessage.Size = new Size(300, 56);
			this._lblMessage.Text = "The chart library (System.Windows.Forms.DataVisualization) is missing, so charts cannot be inserted. Install the Microsoft Chart Controls for the .NET Framework and start the program again.";
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(237, 72);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnOK;
			this.ClientSize = new Size(324, 107);
			this.Controls.Add(this._lblMessage);
			this.Controls.Add(this._btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmMSChartLink";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Charts not available";
			this.ResumeLayout(false);
		}

		#endregion

		private Label _lblMessage;
		private Button _btnOK;
	}
}
