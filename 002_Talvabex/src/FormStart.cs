/*
 * Startup window that shows a message. It opens centred over where the main window was last saved
 * in the current user's registry, or at screen centre when no usable position is stored. Load sets
 * the caption and message with repainting suspended, then holds the thread for half a second.
 * Callers can later close it after a delay through CloseDelay and a one-shot timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Talvabex
{
    public partial class FormStart : Form
    {
        #region formDisable
        /// <summary>
        /// disableUpdate and enableUpdate send WM_SETREDRAW through this import to turn window
        /// repainting off and on.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int nmsg, int wParam, int lParam);
        public const int WM_SETREDRAW = 0xB;
        public const int Win32False = 0;
        public const int Win32True = 1;

        #endregion
        public const int delayHide = 1000;
        public string msg = "";
        /// <summary>
        /// True while a close requested by CloseDelay is still pending.
        /// </summary>
        public bool HideTimerEnable
        {
            get { return timerCloseDelay.Enabled; }
        }
        // ######################################################
        // 初期化
        // ######################################################
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="str">表示メッセージ</param>
        public FormStart(string str)
        {
            msg = str;
            this.InitializeComponent();

            // getCenterReg reads this.Width and Height, so it must run after InitializeComponent
            // has applied the form's size. A negative coordinate means no usable stored position.
            Point pos = getCenterReg();
            if( pos.X < 0 || pos.Y < 0 ){
                this.StartPosition = FormStartPosition.CenterScreen;
            } else {
                this.StartPosition = FormStartPosition.Manual;
                this.Left = pos.X;
                this.Top  = pos.Y;
            }
        }

        // ######################################################
        // イベント処理
        // ######################################################
        /// <summary>
        /// 初期化時処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void FormStart_Load(object sender, EventArgs e)
        {
            // Repainting is off while the caption and text change, then back on with an explicit
            // Refresh so the new content paints at once.
            disableUpdate();
            this.Text = " Quick Immunity Sequencer 2";
            labelMsg.Text = msg;
            enableUpdate();
            this.Refresh();
            
            
            // Blocks the UI thread for 500 ms before Load returns.
            Thread.Sleep(500);
        }

        private void FormStart_FormClosed(object sender, FormClosedEventArgs e)
        {

        }


        public void CloseDelay(int delay)
        {
            // Ignored once the form is hidden or disposed. Otherwise the timer is stopped before
            // Interval changes, so each call restarts the countdown with the new delay.
            if (Visible && !IsDisposed)
            {
                timerCloseDelay.Enabled = false;
                timerCloseDelay.Interval = delay;
                timerCloseDelay.Enabled = true;
            }
        }

        private void timerCloseDelay_Tick(object sender, EventArgs e)
        {
            // Disabled first so each CloseDelay request fires only once.
            timerCloseDelay.Enabled = false;
            if (!IsDisposed)
            {
                this.Close();
            }
        }

        private void FormStart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = false;
            }
        }

        public void disableUpdate()
        {
            SendMessage(this.Handle, WM_SETREDRAW, Win32False, 0);
        }

        public void enableUpdate()
        {
            SendMessage(this.Handle, WM_SETREDRAW, Win32True, 0);
        }



        public Point getCenterReg()
        {
            Point retPoint = new Point(-1, -1);
            string sRegKey = "Software\\Dorvatix\\Quick Immunity Sequencer 2";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sRegKey, false);
            if (key == null)
            {
                return retPoint;
            } //    ウインドウ位置情報が登録されているか

            int oldHeight = (int)key.GetValue("FormHeight", 710);
            int oldWidth = (int)key.GetValue("FormWidth", 920);
            int oldLeft = (int)key.GetValue("FormLeft", -1);
            int oldTop = (int)key.GetValue("FormTop", -1);
            int state = (int)key.GetValue("WindowState", 0);

            // A nonzero stored WindowState, or a negative stored left or top, returns (-1, -1) so
            // the constructor falls back to screen centre.
            if (state > 0)
            {
                return retPoint;
            } // //  サイズ記録がない時
            if (oldLeft < 0)
            {
                return retPoint;
            }
            if (oldTop < 0)
            {
                return retPoint;
            }

            // Example: FormLeft 100 with the default width 920 gives centre X 560, and a 400 px
            // wide form then gets X 360.
            int oldCenterX = oldLeft + oldWidth / 2;
            int oldCenterY = oldTop + oldHeight / 2;

            retPoint.X = oldCenterX - this.Width / 2;
            retPoint.Y = oldCenterY - this.Height / 2;
            return retPoint;
        }



    }
}
