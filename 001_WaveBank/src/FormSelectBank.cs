/*
 * Dialog that lets the user pick a destination bank and stores it in the main form's destBank. On
 * load an unset bank of 0 becomes 1 when the list starts at "1", and the box shows the current
 * bank. Key presses are dropped so only list entries can be chosen, and OK parses the text back; a
 * blue frame is drawn around the picture box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WaveBank
{
	public partial class FormSelectBank : Form
	{
		private FormMain mm;

		public FormSelectBank(FormMain fmMain)
		{
			mm = fmMain;
			InitializeComponent();
		}

		private void FormSelectBank_Load(object sender, EventArgs e)
		{
			int destBank;

			// Needs at least one list item; 0 counts as no bank chosen yet.
			if ((mm.destBank == 0) && (comboBank.Items[0].ToString() == "1"))
			{
				mm.destBank = 1;
			}
			destBank = mm.destBank;

			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;

			comboBank.Text = destBank.ToString();
			comboBank.SelectionLength = 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The text comes from Load or a list entry, since typed keys are discarded.
			mm.destBank = int.Parse(comboBank.Text);
		}


		private void pictureBase_Paint(object sender, PaintEventArgs e)
		{
			Color colBase = Color.FromArgb(0, 70, 213);
			Pen base00 = new Pen(colBase, 1.5f);
			Rectangle rect = pictureBase.ClientRectangle;
			int ww;
			int hh;
			Graphics gg;

			// Width and height minus 1 keep the right and bottom lines inside the client area.
			ww = rect.Width - 1;
			hh = rect.Height - 1;
			gg = e.Graphics;
			gg.DrawRectangle(base00, 0, 0, ww, hh);
		}

		private void comboBank_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
		}


		#region "Windows Form Designer generated code"
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ComboBox comboBank;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.PictureBox pictureBase;
		//The Component Designer requires the following procedure
		//You can modify it using the Component Designer.
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectBank));
			this.comboBank = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.pictureBase = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBase)).BeginInit();
			this.SuspendLayout();
			////
			//'comboBank
			////
			this.comboBank.AccessibleDescription = null;
			this.comboBank.AccessibleName = null;
			resources.ApplyResources(this.comboBank, "comboBank");
			this.comboBank.BackgroundImage = null;
			this.comboBank.Font = null;
			this.comboBank.FormattingEnabled = true;
			this.comboBank.Name = "comboBank";
			this.comboBank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBank_KeyPress);
			////
			//'label1
			////
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
			this.label1.Name = "label1";
			////
			//'buttonOK
			////
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			////
			//'buttonCancel
			////
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			////
			//'pictureBase
			////
			this.pictureBase.AccessibleDescription = null;
			this.pictureBase.AccessibleName = null;
			resources.ApplyResources(this.pictureBase, "pictureBase");
			this.pictureBase.BackgroundImage = null;
			this.pictureBase.Font = null;
			this.pictureBase.ImageLocation = null;
			this.pictureBase.Name = "pictureBase";
			this.pictureBase.TabStop = false;
			this.pictureBase.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBase_Paint);
			////
			//'FormSelectBank
			////
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBank);
			this.Controls.Add(this.pictureBase);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = null;
			this.Name = "FormSelectBank";
			this.Load += new System.EventHandler(this.FormSelectBank_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBase)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();


		}
		#endregion
	}
}
