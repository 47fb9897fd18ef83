using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.GUI.WPFControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WPFControls
{
    internal partial class FilterDriverControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox txt_filterStatus;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btn_queryFilter;
        private TableLayoutPanel tableLayoutPanel4;
        private CheckBox chk_InstallFilterDriver;
        private CheckBox chk_enableFilterDriver;
        private Label label1;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txt_filterStatus = new TextBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.btn_queryFilter = new Button();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.chk_InstallFilterDriver = new CheckBox();
            this.chk_enableFilterDriver = new CheckBox();
            this.label1 = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 75F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 119F));
            this.tableLayoutPanel1.Size = new Size(469, 168);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 107F));
            this.tableLayoutPanel2.Controls.Add(this.txt_filterStatus, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Location = new Point(3, 51);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(463, 111);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // txt_filterStatus
            // 
            this.txt_filterStatus.Location = new Point(3, 3);
            this.txt_filterStatus.Multiline = true;
            this.txt_filterStatus.Name = "txt_filterStatus";
            this.txt_filterStatus.ReadOnly = true;
            this.txt_filterStatus.ScrollBars = ScrollBars.Both;
            this.txt_filterStatus.Size = new Size(350, 105);
            this.txt_filterStatus.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.btn_queryFilter, 0, 2);
            this.tableLayoutPanel3.Location = new Point(359, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 63.04348F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 36.95652F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 51F));
            this.tableLayoutPanel3.Size = new Size(101, 105);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // btn_queryFilter
            // 
            this.btn_queryFilter.Anchor = AnchorStyles.Bottom;
            this.btn_queryFilter.FlatStyle = FlatStyle.System;
            this.btn_queryFilter.Location = new Point(13, 79);
            this.btn_queryFilter.Name = "btn_queryFilter";
            this.btn_queryFilter.Size = new Size(75, 23);
            this.btn_queryFilter.TabIndex = 1;
            this.btn_queryFilter.Text = "Refresh";
            this.btn_queryFilter.UseVisualStyleBackColor = true;
            this.btn_queryFilter.Click += new EventHandler(this.btn_queryFilter_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.chk_InstallFilterDriver, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.chk_enableFilterDriver, 1, 0);
            this.tableLayoutPanel4.Location = new Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new Size(395, 26);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // chk_InstallFilterDriver
            // 
            this.chk_InstallFilterDriver.AutoSize = true;
            this.chk_InstallFilterDriver.Location = new Point(3, 3);
            this.chk_InstallFilterDriver.Name = "chk_InstallFilterDriver";
            this.chk_InstallFilterDriver.Size = new Size(109, 17);
            this.chk_InstallFilterDriver.TabIndex = 0;
            this.chk_InstallFilterDriver.Text = "Install VALVOBEX Filter Driver";
            this.chk_InstallFilterDriver.UseVisualStyleBackColor = true;
            this.chk_InstallFilterDriver.CheckedChanged += new EventHandler(this.chk_InstallFilterDriver_CheckedChanged);
            // 
            // chk_enableFilterDriver
            // 
            this.chk_enableFilterDriver.AutoSize = true;
            this.chk_enableFilterDriver.Location = new Point(200, 3);
            this.chk_enableFilterDriver.Name = "chk_enableFilterDriver";
            this.chk_enableFilterDriver.Size = new Size(115, 17);
            this.chk_enableFilterDriver.TabIndex = 1;
            this.chk_enableFilterDriver.Text = "Enable VALVOBEX Filter Driver";
            this.chk_enableFilterDriver.UseVisualStyleBackColor = true;
            this.chk_enableFilterDriver.CheckedChanged += new EventHandler(this.chk_enableFilterDriver_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(96, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "Filter Driver Status:";
            // 
            // FilterDriverControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FirewallAndFilterDriver";
            this.Size = new Size(474, 176);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
