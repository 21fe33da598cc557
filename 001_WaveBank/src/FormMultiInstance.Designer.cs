namespace WaveBank
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    partial class FormMultiInstance
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelWarn;
        private ImageList imageWarn;
        private Button buttonOK;
        private Label labelMsg;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiInstance));
            this.labelWarn = new System.Windows.Forms.Label();
            this.labelMsg = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.imageWarn = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // labelWarn
            // 
            this.labelWarn.ImageIndex = 0;
            this.labelWarn.ImageList = this.imageWarn;
            this.labelWarn.Location = new System.Drawing.Point(24, 18);
            this.labelWarn.Name = "labelWarn";
            this.labelWarn.Size = new System.Drawing.Size(39, 39);
            this.labelWarn.TabIndex = 0;
            // 
            // labelMsg
            // 
            this.labelMsg.AutoSize = true;
            this.labelMsg.Location = new System.Drawing.Point(92, 22);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(33, 14);
            this.labelMsg.TabIndex = 1;
            this.labelMsg.Text = "msg";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(427, 66);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // imageWarn
            // 
            this.imageWarn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageWarn.ImageStream")));
            this.imageWarn.TransparentColor = System.Drawing.Color.Magenta;
            this.imageWarn.Images.SetKeyName(0, "Warning.bmp");
            // 
            // FormMultiInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 99);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.labelWarn);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMultiInstance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Wave Bank Memory";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormMultiInstance_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMultiInstance_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
