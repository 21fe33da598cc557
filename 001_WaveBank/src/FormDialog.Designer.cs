namespace WaveBank {
    partial class FormDialog {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialog));
            this.imageDlg = new System.Windows.Forms.ImageList(this.components);
            this.labelImage = new System.Windows.Forms.Label();
            this.labelMsg = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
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
            this.labelImage.ImageList = this.imageDlg;
            this.labelImage.Location = new System.Drawing.Point(17, 7);
            this.labelImage.Name = "labelImage";
            this.labelImage.Size = new System.Drawing.Size(41, 41);
            this.labelImage.TabIndex = 0;
            this.labelImage.Text = "Image";
            // 
            // labelMsg
            // 
            this.labelMsg.AutoSize = true;
            this.labelMsg.Location = new System.Drawing.Point(75, 16);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(45, 14);
            this.labelMsg.TabIndex = 1;
            this.labelMsg.Text = "label2";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(176, 41);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(262, 41);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 80);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.labelImage);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(333, 70);
            this.Name = "FormDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Wave Bank Memory";
            this.Load += new System.EventHandler(this.FormDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDialog_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ImageList imageDlg;
        private System.Windows.Forms.Label labelImage;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Timer timer;
    }
}
