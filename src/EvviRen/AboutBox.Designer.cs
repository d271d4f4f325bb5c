using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class AboutBox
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
			this._lblProduct = new Label();
			this._lblVersion = new Label();
			this._lblCopyright = new Label();
			this._lblDescription = new Label();
			this._btnOK = new Button();
			this.SuspendLayout();
			this._lblProduct.Location = new Point(12, 12);
			this._lblProduct.Name = "_lblProduct";
			this._lblProduct.Size = new Size(300, 17);
			this._lblVersion.Location = new Point(12, 34);
			this._lblVersion.Name = "_lblVersion";
			this._lblVersion.Size = new Size(300, 17);
			this._lblCopyright.Location = new Point(12, 56);
			this._lblCopyright.Name = "_lblCopyright";
			this._lblCopyright.Size = new Size(300, 17);
			this._lblDescription.Location = new Point(12, 78);
			this._lblDescription.Name = "_lblDescription";
			this._lblDescription.Size = new Size(300, 40);
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(237, 126);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnOK;
			this.ClientSize = new Size(324, 161);
			this.Controls.Add(this._lblProduct);
			this.Controls.Add(this._lblVersion);
			this.Controls.Add(this._lblCopyright);
			this.Controls.Add(this._lblDescription);
			this.Controls.Add(this._btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion

		private Label _lblProduct;
		private Label _lblVersion;
		private Label _lblCopyright;
		private Label _lblDescription;
		private Button _btnOK;
	}
}
