/*
 * Message window built around a text label. The constructor sizes the form to the label, centres
 * it on a given point, and places, captions and shows the OK/No/Cancel buttons for the chosen
 * button code. The Load handler then picks the icon from the image name and positions the message.
 * With a code other than 0 to 3, no button is shown and a timer closes the window by itself;
 * closing the form stops that timer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormDialog : Form
    {
        /// <summary>
        /// These values are cast to int and compared as the numbers 0 to 4 in the constructor, so
        /// their order must stay as listed.
        /// </summary>
        public enum dlgBtn
        {
            OK,         //  = 0
            OKCancel,   //  = 1
            YesNo,      //  = 2
            YesNoCancel,//  = 3
            none,       //  = 4
        };

        private const int INFO = 0;
        private const int QUE = 1;
        private const int WARN = 2;
        private const int ERR = 3;

        private string sImage = "";
        private string sMsg = "";
        /// <summary>
        /// Counts timer ticks in self-closing mode. It is reset when the timer starts and again on
        /// Load.
        /// </summary>
        private int nCount = 0;

		public FormDialog( string s_Image, string s_Msg, dlgBtn btn, Point pos ) : this( s_Image, s_Msg, (int)btn, pos )
		{
		}

		public FormDialog( string s_Image, string s_Msg, int nButton, Point pos )
		{
			this.sImage = s_Image;
			this.sMsg   = s_Msg;
			this.InitializeComponent();

            buttonOK.Visible = false;
            buttonCa.Visible = false;
            buttonNo.Visible = false;

            labelMsg.Text = sMsg;
            // Width reaches 20 px past the label's right edge, so the window grows with the
            // message.
            Width = this.labelMsg.Location.X + this.labelMsg.Width + 20;
            int yUp = 18;    // 愛用に上にあげる
            if(labelMsg.Height > 15){ yUp = 13; }
            // Height adds a 75 px band for the buttons. A label 13 px high gives 18 + 13 + 75 =
            // 106; one 30 px high gives 13 + 30 + 75 = 118.
            Height = yUp + this.labelMsg.Height + 75;

            // Messages containing uni.ErrDetail get a shorter window: 10 px less with OK and
            // Cancel, 25 px less with OK only.
            if (sMsg.Contains(uni.ErrDetail))
            {
                if (nButton == 1) this.Height += -10;
                else if (nButton == 0) this.Height -= 25;
            }
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            StartPosition = FormStartPosition.Manual;       //  ウインドウを指定した位置に表示する
  
            // Left and Top put the window's centre on pos; the Manual start position set above
            // keeps them from being replaced.
            this.Left = pos.X - Width / 2;                    //  ウインドウを指定位置の中央に表示したいのだが、中央にしてくれないので自分で入れた
            this.Top  = pos.Y- Height / 2;

            // Buttons sit 62 px above the bottom edge and are packed from the right, starting 30
            // px in, each further button going left of the previous one.
            int yy = Height - 62;
            int xx;
            if(nButton == 1)
            {
                xx = Width - buttonCa.Width- 30 ;
                this.buttonCa.Location = new Point(xx, yy);
                xx -= this.buttonOK.Width + 11;
                this.buttonOK.Location = new Point(xx, yy);
            }
            else if(nButton == 2)
            {
                xx = Width - buttonNo.Width- 30 ;
                this.buttonNo.Location = new Point(xx, yy);
                xx -= this.buttonOK.Width + 11;
                this.buttonOK.Location = new Point(xx, yy);
            }
            else if(nButton == 0)
            {
                xx = Width - buttonOK.Width - 30;
                this.buttonOK.Location = new Point(xx,yy);
            }
            else if(nButton == 3)
            {
                // Three buttons use 7 px gaps instead of 11; from the right the order is Cancel,
                // No, then OK.
                xx = Width - buttonCa.Width-30;
                this.buttonCa.Location = new Point(xx, yy);
                xx -= this.buttonNo.Width + 7;
                this.buttonNo.Location = new Point(xx, yy);
                xx -= this.buttonOK.Width + 7;
                this.buttonOK.Location = new Point(xx, yy);
            }
            else
            {
                // No-button mode: the timer drives the automatic close, and the window loses 17
                // px.
                this.timer.Enabled = true;
                nCount = 0;
                this.Height -= 17;
            }

            // These defaults are overridden below for codes 2 and 3, where buttonOK shows the Yes
            // caption and returns DialogResult.Yes.
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCa.DialogResult = DialogResult.Cancel;
            this.buttonNo.DialogResult = DialogResult.No;
            this.buttonOK.Text = uni.DialogOK;
            this.buttonNo.Text = uni.DialogNo;
            this.buttonCa.Text = uni.DialogCancel;

            this.AcceptButton = this.buttonOK;              //　OK時　
            this.CancelButton = this.buttonCa;              //　キャンセル時
            //以下にて条件に応じてボタン表示を変更する

            if (nButton == 1)           /* OK Cancel*/
            {
                this.buttonOK.Visible = true;
                this.buttonCa.Visible = true;
                this.buttonNo.Visible = false;
            }
            if (nButton == 2)           /* Yse NO*/
            {
                this.buttonOK.Text = uni.DialogYes;

                this.buttonOK.DialogResult = DialogResult.Yes;
                buttonOK.Visible = true;
                buttonCa.Visible = false;
                buttonNo.Visible = true;
            }
            if (nButton == 3)           /* Yes No Cancel*/
            {
                this.buttonOK.Text = uni.DialogYes;

                this.buttonOK.DialogResult = DialogResult.Yes;
                buttonOK.Visible = true;
                buttonCa.Visible = true;
                buttonNo.Visible = true;
            }

            if (nButton == 0)           /* OK のみ*/
            {
                buttonOK.Text = uni.DialogOK;
                this.buttonOK.Visible = true;
                buttonCa.Visible = false;
                buttonNo.Visible = false;
            }

            this.buttonOK.Select();
		}

        private void FormDialog_Load(object sender, EventArgs e)
        {
            nCount = 0;
            labelImage.Text = "";

            // Checked in the order Info, Que, Warn, Err, so the first substring found wins; if
            // none matches, ImageIndex is not set here.
            if (sImage.IndexOf("Info") >= 0)
            {
                labelImage.ImageIndex = INFO;
            }
            else if (sImage.IndexOf("Que") >= 0)
            {
                labelImage.ImageIndex = QUE;
            }
            else if (sImage.IndexOf("Warn") >= 0)
            {
                labelImage.ImageIndex = WARN;
            }
            else if (sImage.IndexOf("Err") >= 0)
            {
                labelImage.ImageIndex = ERR;
            }

            // Repeats the constructor's yUp rule so the label's top matches the height budget
            // computed there.
            int yUp = 18;    // 愛用に上にあげる
            if (labelMsg.Height > 15) { yUp = 13; }

            this.labelMsg.Location = new Point(75, yUp);
        }


        private void FormDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timer.Enabled = false;
        }



        private void timer_Tick(object sender, EventArgs e)
        {
            // The post-increment compares the old count: ticks 1 to 18 see 0 to 17, so Close runs
            // on the 18th tick, the first whose old value exceeds 16.
            if (nCount++ > 16)
            {
                Close();
            }
        }


    }	
}
