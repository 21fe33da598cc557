namespace Talvabex
{
    partial class FormStart
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Timer timerCloseDelay;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStart));
            this.labelMsg = new System.Windows.Forms.Label();
            this.timerCloseDelay = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.BackColor = System.Drawing.Color.Transparent;
            this.labelMsg.Name = "labelMsg";
            // 
            // timerCloseDelay
            // 
            this.timerCloseDelay.Tick += new System.EventHandler(this.timerCloseDelay_Tick);
            // 
            // FormStart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.labelMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStart";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormStart_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStart_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStart_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
