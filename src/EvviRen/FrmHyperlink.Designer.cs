using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmHyperlink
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
			this._lblText = new Label();
			this._txtText = new TextBox();
			this._lblTarget = new Label();
			this._txtTarget = new TextBox();
			this._lblBookmark = new Label();
			this._cmbBookmark = new ComboBox();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();
			this._lblText.AutoSize = true;
			this._lblText.Location = new Point(12, 15);
			this._lblText.Text = "&Text to display:";
			this._txtText.Location = new Point(100, 12);
			this._txtText.Name = "_txtText";
			this._txtText.Size = new Size(300, 20);
			this._lblTarget.AutoSize = true;
			this._lblTarget.Location = new Point(12, 41);
			this._lblTarget.Text = "&Address:";
			this._txtTarget.Location = new Point(100, 38);
			this._txtTarget.Name = "_txtTarget";
			this._txtTarget.Size = new Size(300, 20);
			this._txtTarget.TextChanged += new EventHandler(this.TxtTarget_TextChanged);
			this._lblBookmark.AutoSize = true;
			this._lblBookmark.Location = new Point(12, 67);
			this._lblBookmark.Text = "&Bookmark:";
			this._cmbBookmark.DisplayMember = "TargetName";
			this._cmbBookmark.DropDownStyle = ComboBoxStyle.DropDownList;
			this._cmbBookmark.Location = new Point(100, 64);
			this._cmbBookmark.Name = "_cmbBookmark";
			this._cmbBookmark.Size = new Size(300, 21);
			this._cmbBookmark.SelectedIndexChanged += new EventHandler(this.TxtTarget_TextChanged);
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(244, 98);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this.BtnOK_Click);
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(325, 98);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(412, 133);
			this.Controls.Add(this._lblText);
			this.Controls.Add(this._txtText);
			this.Controls.Add(this._lblTarget);
			this.Controls.Add(this._txtTarget);
			this.Controls.Add(this._lblBookmark);
			this.Controls.Add(this._cmbBookmark);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmHyperlink";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.FrmHyperlink_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Label _lblText;
		private TextBox _txtText;
		private Label _lblTarget;
		private TextBox _txtTarget;
		private Label _lblBookmark;
		private ComboBox _cmbBookmark;
		private Button _btnOK;
		private Button _btnCancel;
	}
}
