/*
 * Shows a small message box whose size follows the message text, with an icon chosen by keyword
 * and one, two or no buttons. The constructor sets the text, sizes the form and places the buttons
 * for the chosen mode. Load picks the icon and sets the text's top margin. With no buttons, a
 * timer closes the form after a count of ticks, and closing stops the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WaveBank {
    public partial class FormDialog : Form {
        private const int INFO = 0;
        private const int QUE = 1;
        private const int WARN = 2;
        private const int ERR = 3;

        /// <summary>
        /// Callers pass these as the int nButton; any value other than OK, OKCancel or YesNo takes
        /// the timed, buttonless path.
        /// </summary>
        public enum dlgBtn { OK, OKCancel, YesNo ,none};

        private string sImage;
        private string sMsg;
        private int nCount;

        public FormDialog(string s_Image, string s_Msg, int nButton) {
            sImage = s_Image;
            sMsg = s_Msg;

            InitializeComponent();

            button1.Visible = true;
            button2.Visible = true;

            labelMsg.Text = sMsg;
            // labelMsg is AutoSize, so its Width already fits the new text: a 200-wide label gives
            // 75+200+20 = 295.
            Width = labelMsg.Location.X + labelMsg.Width + 20;

            int nMag = 18;
            if (labelMsg.Height > 15) nMag = 13;
            // A label taller than one line gets a smaller top margin. For a 14-high label, Height
            // = 18+14+75 = 107, so the buttons sit at y 47.
            Height = nMag + labelMsg.Height + 75;

            int nBtnYpos = Height - 60;
            int nBtnXpos;

            if (nButton == (int)dlgBtn.OKCancel || nButton == (int)dlgBtn.YesNo) {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                // For Width 400, button2 goes at x 300, since 300+80+20 is not past 400. Then
                // button1 goes at 300-91 = 209.
                nBtnXpos = Width * 3 / 4;
                if (nBtnXpos + button2.Width + 20 > Width)
                    nBtnXpos = Width - button2.Width - 20;
                button2.Location = new Point(nBtnXpos, nBtnYpos);

                nBtnXpos -= (button1.Width + 11);
                button1.Location = new Point(nBtnXpos, nBtnYpos);
            }
            else if (nButton == (int)dlgBtn.OK) {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                nBtnXpos = Width * 2 / 3;
                if (nBtnXpos + button1.Width + 20 > Width)
                    nBtnXpos = Width - button1.Width - 20;
                button1.Location = new Point(nBtnXpos, nBtnYpos);
            }
            else {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                timer.Enabled = true;
                nCount = 0;

                button1.Visible = false;
                button2.Visible = false;

                Height -= 17;
            }

            // OK and Cancel are the defaults; YesNo overrides both.
            button1.DialogResult = DialogResult.OK;
            button2.DialogResult = DialogResult.Cancel;

            if (nButton == (int)dlgBtn.OKCancel) {
                button1.Text = uni.BtnOk;
                button2.Text = uni.BtnCancel;
            }
            if (nButton == (int)dlgBtn.YesNo) {
                button1.DialogResult = DialogResult.Yes;
                button2.DialogResult = DialogResult.No;

                button1.Text = uni.BtnYes;
                button2.Text = uni.BtnNo;
            }
            if (nButton == (int)dlgBtn.OK) {
                button2.Visible = false;
                button1.Text = uni.BtnOk;
            }
        }

        private void FormDialog_Load(object sender, EventArgs e) {
            nCount = 0;
            labelImage.Text = "";
            // The first substring that matches wins; with no match, ImageIndex is left unchanged.
            if (sImage.IndexOf("Info") >= 0) labelImage.ImageIndex = INFO;
            else if (sImage.IndexOf("Que") >= 0) labelImage.ImageIndex = QUE;
            else if (sImage.IndexOf("Warn") >= 0) labelImage.ImageIndex = WARN;
            else if (sImage.IndexOf("Err") >= 0) labelImage.ImageIndex = ERR;

            int nMag = 18;
            if (labelMsg.Height > 15) nMag = 13;

            labelMsg.Location = new Point(75, nMag);
        }

        private void FormDialog_FormClosed(object sender, FormClosedEventArgs e) {
            timer.Enabled = false;
        }
        
        private void timer_Tick(object sender, EventArgs e) {
            // The test uses the old count, so the form closes on the 18th tick.
            if (nCount++ > 16) Close();
        }
    }
}
