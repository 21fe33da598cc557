namespace Talvabex
{
    partial class FormDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageDlg;
        private System.Windows.Forms.Label labelImage;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCa;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Button buttonNo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialog));
            this.imageDlg = new System.Windows.Forms.ImageList(this.components);
            this.labelImage = new System.Windows.Forms.Label();
            this.labelMsg = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCa = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageDlg
            // 
            this.imageDlg.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDlg.ImageStream")));
            this.imageDlg.TransparentColor = System.Drawing.Color.Magenta;
            this.imageDlg.Images.SetKeyName(0, "Info.bmp");
            this.imageDlg.Images.SetKeyName(1, "Que.bmp");
            this.imageDlg.Images.SetKeyName(2, "Warning.bmp");
            this.imageDlg.Images.SetKeyName(3, "Error2.bmp");
            // 
            // labelImage
            // 
            this.labelImage.AccessibleDescription = null;
            this.labelImage.AccessibleName = null;
            resources.ApplyResources(this.labelImage, "labelImage");
            this.labelImage.Font = null;
            this.labelImage.ImageList = this.imageDlg;
            this.labelImage.Name = "labelImage";
            // 
            // labelMsg
            // 
            this.labelMsg.AccessibleDescription = null;
            this.labelMsg.AccessibleName = null;
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.Font = null;
            this.labelMsg.Name = "labelMsg";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCa
            // 
            this.buttonCa.AccessibleDescription = null;
            this.buttonCa.AccessibleName = null;
            resources.ApplyResources(this.buttonCa, "buttonCa");
            this.buttonCa.BackgroundImage = null;
            this.buttonCa.Font = null;
            this.buttonCa.Name = "buttonCa";
            this.buttonCa.UseVisualStyleBackColor = true;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // buttonNo
            // 
            this.buttonNo.AccessibleDescription = null;
            this.buttonNo.AccessibleName = null;
            resources.ApplyResources(this.buttonNo, "buttonNo");
            this.buttonNo.BackgroundImage = null;
            this.buttonNo.Font = null;
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // FormDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonCa);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.labelImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialog";
            this.ShowIcon = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDialog_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
