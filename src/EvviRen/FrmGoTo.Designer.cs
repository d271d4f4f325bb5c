using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmGoTo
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
			this._rbPage = new RadioButton();
			this._rbSection = new RadioButton();
			this._lblNumber = new Label();
			this._numNumber = new NumericUpDown();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			((ISupportInitialize)(this._numNumber)).BeginInit();
			this.SuspendLayout();
			this._rbPage.Checked = true;
			this._rbPage.Location = new Point(12, 12);
			this._rbPage.Name = "_rbPage";
			this._rbPage.Size = new Size(80, 20);
			this._rbPage.Text = "&Page";
			this._rbPage.CheckedChanged += new EventHandler(this.RbKind_CheckedChanged);
			this._rbSection.Location = new Point(12, 35);
			this._rbSection.Name = "_rbSection";
			this._rbSection.Size = new Size(80, 20);
			this._rbSection.Text = "&Section";
			this._rbSection.CheckedChanged += new EventHandler(this.RbKind_CheckedChanged);
			this._lblNumber.AutoSize = true;
			this._lblNumber.Location = new Point(100, 14);
			this._lblNumber.Text = "&Number:";
			this._numNumber.Location = new Point(160, 12);
			this._numNumber.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this._numNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._numNumber.Name = "_numNumber";
			this._numNumber.Size = new Size(60, 20);
			this._numNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(64, 66);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(145, 66);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(232, 101);
			this.Controls.Add(this._rbPage);
			this.Controls.Add(this._rbSection);
			this.Controls.Add(this._lblNumber);
			this.Controls.Add(this._numNumber);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmGoTo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Go To";
			((ISupportInitialize)(this._numNumber)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private RadioButton _rbPage;
		private RadioButton _rbSection;
		private Label _lblNumber;
		private NumericUpDown _numNumber;
		private Button _btnOK;
		private Button _btnCancel;
	}
}
