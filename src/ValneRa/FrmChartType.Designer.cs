namespace ValneRa
{
  partial class FrmChartType
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChartType));
            this.btnChartLayout = new System.Windows.Forms.Button();
            this.radioChartType_Area = new System.Windows.Forms.RadioButton();
            this.radioChartType_Bar = new System.Windows.Forms.RadioButton();
            this.radioChartType_Column = new System.Windows.Forms.RadioButton();
            this.radioChartType_Line = new System.Windows.Forms.RadioButton();
            this.radioChartType_Pie = new System.Windows.Forms.RadioButton();
            this.grpChartType = new System.Windows.Forms.GroupBox();
            this.cb3D = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numPersp = new System.Windows.Forms.NumericUpDown();
            this.numIncl = new System.Windows.Forms.NumericUpDown();
            this.lblIncl = new System.Windows.Forms.Label();
            this.lblPersp = new System.Windows.Forms.Label();
            this.lblRot = new System.Windows.Forms.Label();
            this.numRot = new System.Windows.Forms.NumericUpDown();
            this.cbRightAngAxes = new System.Windows.Forms.CheckBox();
            this.grpChartType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPersp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIncl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRot)).BeginInit();
            this.SuspendLayout();
            // 
            // btnChartLayout
            // 
            this.btnChartLayout.Location = new System.Drawing.Point(12, 192);
            this.btnChartLayout.Name = "btnChartLayout";
            this.btnChartLayout.Size = new System.Drawing.Size(125, 23);
            this.btnChartLayout.TabIndex = 2;
            this.btnChartLayout.Text = "Layout and Position…";
            this.btnChartLayout.UseVisualStyleBackColor = true;
            this.btnChartLayout.Click += new System.EventHandler(this.btnChartLayout_Click);
            // 
            // radioChartType_Area
            // 
            this.radioChartType_Area.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioChartType_Area.Image = ((System.Drawing.Image)(resources.GetObject("radioChartType_Area.Image")));
            this.radioChartType_Area.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioChartType_Area.Location = new System.Drawing.Point(13, 19);
            this.radioChartType_Area.Name = "radioChartType_Area";
            this.radioChartType_Area.Padding = new System.Windows.Forms.Padding(2);
            this.radioChartType_Area.Size = new System.Drawing.Size(96, 24);
            this.radioChartType_Area.TabIndex = 0;
            this.radioChartType_Area.TabStop = true;
            this.radioChartType_Area.Text = "Area";
            this.radioChartType_Area.UseVisualStyleBackColor = true;
            this.radioChartType_Area.CheckedChanged += new System.EventHandler(this.radioChartType_Area_CheckedChanged);
            // 
            // radioChartType_Bar
            // 
            this.radioChartType_Bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioChartType_Bar.Image = ((System.Drawing.Image)(resources.GetObject("radioChartType_Bar.Image")));
            this.radioChartType_Bar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioChartType_Bar.Location = new System.Drawing.Point(13, 49);
            this.radioChartType_Bar.Name = "radioChartType_Bar";
            this.radioChartType_Bar.Padding = new System.Windows.Forms.Padding(2);
            this.radioChartType_Bar.Size = new System.Drawing.Size(96, 24);
            this.radioChartType_Bar.TabIndex = 1;
            this.radioChartType_Bar.TabStop = true;
            this.radioChartType_Bar.Text = "Bar";
            this.radioChartType_Bar.UseVisualStyleBackColor = true;
            this.radioChartType_Bar.CheckedChanged += new System.EventHandler(this.radioChartType_Bar_CheckedChanged);
            // 
            // radioChartType_Column
            // 
            this.radioChartType_Column.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioChartType_Column.Image = ((System.Drawing.Image)(resources.GetObject("radioChartType_Column.Image")));
            this.radioChartType_Column.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioChartType_Column.Location = new System.Drawing.Point(13, 79);
            this.radioChartType_Column.Name = "radioChartType_Column";
            this.radioChartType_Column.Padding = new System.Windows.Forms.Padding(2);
            this.radioChartType_Column.Size = new System.Drawing.Size(96, 24);
            this.radioChartType_Column.TabIndex = 2;
            this.radioChartType_Column.TabStop = true;
            this.radioChartType_Column.Text = "Column";
            this.radioChartType_Column.UseVisualStyleBackColor = true;
            this.radioChartType_Column.CheckedChanged += new System.EventHandler(this.radioChartType_Column_CheckedChanged);
            // 
            // radioChartType_Line
            // 
            this.radioChartType_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioChartType_Line.Image = ((System.Drawing.Image)(resources.GetObject("radioChartType_Line.Image")));
            this.radioChartType_Line.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioChartType_Line.Location = new System.Drawing.Point(13, 109);
            this.radioChartType_Line.Name = "radioChartType_Line";
            this.radioChartType_Line.Padding = new System.Windows.Forms.Padding(2);
            this.radioChartType_Line.Size = new System.Drawing.Size(96, 24);
            this.radioChartType_Line.TabIndex = 3;
            this.radioChartType_Line.TabStop = true;
            this.radioChartType_Line.Text = "Line";
            this.radioChartType_Line.UseVisualStyleBackColor = true;
            this.radioChartType_Line.CheckedChanged += new System.EventHandler(this.radioChartType_Line_CheckedChanged);
            // 
            // radioChartType_Pie
            // 
            this.radioChartType_Pie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioChartType_Pie.Image = ((System.Drawing.Image)(resources.GetObject("radioChartType_Pie.Image")));
            this.radioChartType_Pie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioChartType_Pie.Location = new System.Drawing.Point(13, 139);
            this.radioChartType_Pie.Name = "radioChartType_Pie";
            this.radioChartType_Pie.Padding = new System.Windows.Forms.Padding(2);
            this.radioChartType_Pie.Size = new System.Drawing.Size(96, 24);
            this.radioChartType_Pie.TabIndex = 4;
            this.radioChartType_Pie.TabStop = true;
            this.radioChartType_Pie.Text = "Pie";
            this.radioChartType_Pie.UseVisualStyleBackColor = true;
            this.radioChartType_Pie.CheckedChanged += new System.EventHandler(this.radioChartType_Pie_CheckedChanged);
            // 
            // grpChartType
            // 
            this.grpChartType.Controls.Add(this.radioChartType_Area);
            this.grpChartType.Controls.Add(this.radioChartType_Pie);
            this.grpChartType.Controls.Add(this.radioChartType_Bar);
            this.grpChartType.Controls.Add(this.radioChartType_Line);
            this.grpChartType.Controls.Add(this.radioChartType_Column);
            this.grpChartType.Location = new System.Drawing.Point(12, 12);
            this.grpChartType.Name = "grpChartType";
            this.grpChartType.Size = new System.Drawing.Size(125, 174);
            this.grpChartType.TabIndex = 3;
            this.grpChartType.TabStop = false;
            this.grpChartType.Text = "Chart Type";
            // 
            // cb3D
            // 
            this.cb3D.AutoSize = true;
            this.cb3D.Location = new System.Drawing.Point(146, 23);
            this.cb3D.Name = "cb3D";
            this.cb3D.Size = new System.Drawing.Size(40, 17);
            this.cb3D.TabIndex = 4;
            this.cb3D.Text = "3D";
            this.cb3D.UseVisualStyleBackColor = true;
            this.cb3D.CheckedChanged += new System.EventHandler(this.cb3D_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(193, 163);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(193, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // numPersp
            // 
            this.numPersp.Location = new System.Drawing.Point(223, 79);
            this.numPersp.Name = "numPersp";
            this.numPersp.Size = new System.Drawing.Size(45, 20);
            this.numPersp.TabIndex = 8;
            this.numPersp.ValueChanged += new System.EventHandler(this.numPersp_ValueChanged);
            // 
            // numIncl
            // 
            this.numIncl.Location = new System.Drawing.Point(223, 51);
            this.numIncl.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numIncl.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numIncl.Name = "numIncl";
            this.numIncl.Size = new System.Drawing.Size(45, 20);
            this.numIncl.TabIndex = 6;
            this.numIncl.ValueChanged += new System.EventHandler(this.numIncl_ValueChanged);
            // 
            // lblIncl
            // 
            this.lblIncl.AutoSize = true;
            this.lblIncl.Location = new System.Drawing.Point(143, 53);
            this.lblIncl.Name = "lblIncl";
            this.lblIncl.Size = new System.Drawing.Size(58, 13);
            this.lblIncl.TabIndex = 5;
            this.lblIncl.Text = "Inclination:";
            // 
            // lblPersp
            // 
            this.lblPersp.AutoSize = true;
            this.lblPersp.Location = new System.Drawing.Point(143, 81);
            this.lblPersp.Name = "lblPersp";
            this.lblPersp.Size = new System.Drawing.Size(66, 13);
            this.lblPersp.TabIndex = 7;
            this.lblPersp.Text = "Perspective:";
            // 
            // lblRot
            // 
            this.lblRot.AutoSize = true;
            this.lblRot.Location = new System.Drawing.Point(143, 109);
            this.lblRot.Name = "lblRot";
            this.lblRot.Size = new System.Drawing.Size(50, 13);
            this.lblRot.TabIndex = 9;
            this.lblRot.Text = "Rotation:";
            // 
            // numRot
            // 
            this.numRot.Location = new System.Drawing.Point(223, 107);
            this.numRot.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numRot.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numRot.Name = "numRot";
            this.numRot.Size = new System.Drawing.Size(45, 20);
            this.numRot.TabIndex = 10;
            this.numRot.ValueChanged += new System.EventHandler(this.numRot_ValueChanged);
            // 
            // cbRightAngAxes
            // 
            this.cbRightAngAxes.AutoSize = true;
            this.cbRightAngAxes.Location = new System.Drawing.Point(146, 133);
            this.cbRightAngAxes.Name = "cbRightAngAxes";
            this.cbRightAngAxes.Size = new System.Drawing.Size(107, 17);
            this.cbRightAngAxes.TabIndex = 11;
            this.cbRightAngAxes.Text = "Right Angle Axes";
            this.cbRightAngAxes.UseVisualStyleBackColor = true;
            this.cbRightAngAxes.CheckedChanged += new System.EventHandler(this.cbRightAngAxes_CheckedChanged);
            // 
            // FrmChartType
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(277, 222);
            this.Controls.Add(this.cbRightAngAxes);
            this.Controls.Add(this.lblRot);
            this.Controls.Add(this.numRot);
            this.Controls.Add(this.lblPersp);
            this.Controls.Add(this.lblIncl);
            this.Controls.Add(this.numIncl);
            this.Controls.Add(this.numPersp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cb3D);
            this.Controls.Add(this.grpChartType);
            this.Controls.Add(this.btnChartLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChartType";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmChartType";
            this.Load += new System.EventHandler(this.frmChartType_Load);
            this.grpChartType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPersp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIncl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Button btnChartLayout;
    private System.Windows.Forms.RadioButton radioChartType_Area;
    private System.Windows.Forms.RadioButton radioChartType_Bar;
    private System.Windows.Forms.RadioButton radioChartType_Column;
    private System.Windows.Forms.RadioButton radioChartType_Line;
    private System.Windows.Forms.RadioButton radioChartType_Pie;
    private System.Windows.Forms.GroupBox grpChartType;
    private System.Windows.Forms.CheckBox cb3D;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.NumericUpDown numPersp;
    private System.Windows.Forms.NumericUpDown numIncl;
    private System.Windows.Forms.Label lblIncl;
    private System.Windows.Forms.Label lblPersp;
    private System.Windows.Forms.Label lblRot;
    private System.Windows.Forms.NumericUpDown numRot;
    private System.Windows.Forms.CheckBox cbRightAngAxes;
  }
}
