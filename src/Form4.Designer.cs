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
            this.txtUpdatalog = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtUpdatalog
            // 
            this.txtUpdatalog.BackColor = System.Drawing.SystemColors.Window;
            this.txtUpdatalog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUpdatalog.Location = new System.Drawing.Point(5, 5);
            this.txtUpdatalog.Name = "txtUpdatalog";
            this.txtUpdatalog.ReadOnly = true;
            this.txtUpdatalog.Size = new System.Drawing.Size(335, 190);
            this.txtUpdatalog.TabIndex = 0;
            this.txtUpdatalog.Text = "";
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(345, 198);
            this.Controls.Add(this.txtUpdatalog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form4";
            this.Text = "Form4";
            this.Load += new System.EventHandler(this.Form4_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox txtUpdatalog;
    }
}
