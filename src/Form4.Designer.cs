namespace FreeAT
{
    partial class Form4
    {
        private System.ComponentModel.IContainer components = null;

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
            this.txtUpdateLog = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtUpdateLog
            // 
            this.txtUpdateLog.BackColor = System.Drawing.SystemColors.Window;
            this.txtUpdateLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUpdateLog.Location = new System.Drawing.Point(5, 5);
            this.txtUpdateLog.Name = "txtUpdateLog";
            this.txtUpdateLog.ReadOnly = true;
            this.txtUpdateLog.Size = new System.Drawing.Size(335, 190);
            this.txtUpdateLog.TabIndex = 0;
            this.txtUpdateLog.Text = "";
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(345, 198);
            this.Controls.Add(this.txtUpdateLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form4";
            this.Text = "Form4";
            this.Load += new System.EventHandler(this.Form4_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox txtUpdateLog;
    }
}
