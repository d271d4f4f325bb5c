using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmInputBox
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
			this._lblPrompt = new Label();
			this._txtValue = new TextBox();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();
			this._lblPrompt.AutoSize = true;
			this._lblPrompt.Location = new Point(12, 9);
			this._txtValue.Location = new Point(12, 28);
			this._txtValue.Name = "_txtValue";
			this._txtValue.Size = new Size(296, 20);
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(152, 60);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(233, 60);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(320, 95);
			this.Controls.Add(this._lblPrompt);
			this.Controls.Add(this._txtValue);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmInputBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Label _lblPrompt;
		private TextBox _txtValue;
		private Button _btnOK;
		private Button _btnCancel;
	}
}
