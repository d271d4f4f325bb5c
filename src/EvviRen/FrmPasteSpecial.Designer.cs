using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmPasteSpecial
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
			this._lblFormats = new Label();
			this._lstFormats = new ListBox();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();
			this._lblFormats.AutoSize = true;
			this._lblFormats.Location = new Point(12, 9);
			this._lblFormats.Text = "&As:";
			this._lstFormats.Location = new Point(12, 28);
			this._lstFormats.Name = "_lstFormats";
			this._lstFormats.Size = new Size(200, 82);
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(222, 28);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(222, 57);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(309, 122);
			this.Controls.Add(this._lblFormats);
			this.Controls.Add(this._lstFormats);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPasteSpecial";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Paste Special";
			this.Load += new EventHandler(this.FrmPasteSpecial_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Label _lblFormats;
		private ListBox _lstFormats;
		private Button _btnOK;
		private Button _btnCancel;
	}
}
