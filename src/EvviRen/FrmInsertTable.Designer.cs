using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRen
{
	partial class FrmInsertTable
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
			this._lblRows = new Label();
			this._numRows = new NumericUpDown();
			this._lblColumns = new Label();
			this._numColumns = new NumericUpDown();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			((ISupportInitialize)(this._numRows)).BeginInit();
			((ISupportInitialize)(this._numColumns)).BeginInit();
			this.SuspendLayout();
			this._lblRows.AutoSize = true;
			this._lblRows.Location = new Point(12, 14);
			this._lblRows.Text = "Number of &rows:";
			this._numRows.Location = new Point(130, 12);
			this._numRows.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this._numRows.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._numRows.Name = "_numRows";
			this._numRows.Size = new Size(60, 20);
			this._numRows.Value = new decimal(new int[] { 2, 0, 0, 0 });
			this._lblColumns.AutoSize = true;
			this._lblColumns.Location = new Point(12, 40);
			this._lblColumns.Text = "Number of &columns:";
			this._numColumns.Location = new Point(130, 38);
			this._numColumns.Maximum = new decimal(new int[] { 63, 0, 0, 0 });
			this._numColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._numColumns.Name = "_numColumns";
			this._numColumns.Size = new Size(60, 20);
			this._numColumns.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(34, 72);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this.BtnOK_Click);
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(115, 72);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(202, 107);
			this.Controls.Add(this._lblRows);
			this.Controls.Add(this._numRows);
			this.Controls.Add(this._lblColumns);
			this.Controls.Add(this._numColumns);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmInsertTable";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Insert Table";
			((ISupportInitialize)(this._numRows)).EndInit();
			((ISupportInitialize)(this._numColumns)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Label _lblRows;
		private NumericUpDown _numRows;
		private Label _lblColumns;
		private NumericUpDown _numColumns;
		private Button _btnOK;
		private Button _btnCancel;
	}
}
