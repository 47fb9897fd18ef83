/*
 * Borderless child form, hosted through a Windows Forms editor service drop-down, that asks
 * whether to run a command. The Execute button sets CanExecute and the [X] link sets Cancelled,
 * and either one closes the form. Closing calls CloseDropDown on _wfes, so _wfes must be assigned
 * before the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SpinnakerNET.GUI.WinFormControls
{
    class frmCommand : Form
    {
        public bool Cancelled = false;
        public bool CanExecute = false;
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes;

        private Button btnTrack;
        private LinkLabel lbl_Cancel;
        private System.ComponentModel.Container components = null;

        public frmCommand()
        {
            InitializeComponent();
            // With TopLevel false the form is hosted as a child control instead of its own window.
            TopLevel = false;
        }

        private void frmCommand_Load(object sender, EventArgs e)
        {
            // The flags reset on each load, so a reused form does not report an earlier choice.
            CanExecute = false;
            Cancelled = false;

            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnTrack = new System.Windows.Forms.Button();
            this.lbl_Cancel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // btnTrack
            // 
            this.btnTrack.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTrack.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnTrack.Location = new System.Drawing.Point(12, 25);
            this.btnTrack.Name = "btnTrack";
            this.btnTrack.Size = new System.Drawing.Size(126, 20);
            this.btnTrack.TabIndex = 2;
            this.btnTrack.Text = "Execute Command";
            this.btnTrack.Click += new System.EventHandler(this.btnTrack_Click);
            // 
            // lbl_Cancel
            // 
            this.lbl_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Cancel.AutoSize = true;
            this.lbl_Cancel.Location = new System.Drawing.Point(130, 2);
            this.lbl_Cancel.Name = "lbl_Cancel";
            this.lbl_Cancel.Size = new System.Drawing.Size(20, 13);
            this.lbl_Cancel.TabIndex = 8;
            this.lbl_Cancel.TabStop = true;
            this.lbl_Cancel.Text = "[X]";
            this.lbl_Cancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_Cancel_LinkClicked);
            // 
            // frmCommand
            // 
            this.AcceptButton = this.btnTrack;
            this.ClientSize = new System.Drawing.Size(150, 55);
            this.MinimumSize = new System.Drawing.Size(150, 55);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Cancel);
            this.Controls.Add(this.btnTrack);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCommand";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmCommand_Closed);
            this.Load += new System.EventHandler(this.frmCommand_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnTrack_Click(object sender, EventArgs e)
        {
            Cancelled = false;
            CanExecute = true;
            Close();

            return;
        }

        private void frmCommand_Closed(object sender, EventArgs e)
        {
            _wfes.CloseDropDown();

            return;
        }

        private void lbl_Cancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cancelled = true;
            Close();

            return;
        }
    }
}
