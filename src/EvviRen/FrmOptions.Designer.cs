using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmOptions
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
			this._grpProofing = new GroupBox();
			this._chkSpellCheck = new CheckBox();
			this._btnSpellOptions = new Button();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this._grpProofing.SuspendLayout();
			this.SuspendLayout();
			this._grpProofing.Controls.Add(this._chkSpellCheck);
			this._grpProofing.Controls.Add(this._btnSpellOptions);
			this._grpProofing.Location = new Point(12, 12);
			this._grpProofing.Size = new Size(260, 80);
			this._grpProofing.Text = "Proofing";
			this._chkSpellCheck.AutoSize = true;
			this._chkSpellCheck.Location = new Point(12, 22);
			this._chkSpellCheck.Name = "_chkSpellCheck";
			this._chkSpellCheck.Text = "Check &spelling as you type";
			this._btnSpellOptions.Location = new Point(12, 46);
			this._btnSpellOptions.Name = "_btnSpellOptions";
			this._btnSpellOptions.Size = new Size(160, 23);
			this._btnSpellOptions.Text = "Spell Checker &Options...";
			this._btnSpellOptions.Click += new EventHandler(this.BtnSpellOptions_Click);
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(116, 104);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this.BtnOK_Click);
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(197, 104);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(284, 139);
			this.Controls.Add(this._grpProofing);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
			this._grpProofing.ResumeLayout(false);
			this._grpProofing.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private GroupBox _grpProofing;
		private CheckBox _chkSpellCheck;
		private Button _btnSpellOptions;
		private Button _btnOK;
		private Button _btnCancel;
	}
}
