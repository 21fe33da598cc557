/*
 * Drives the main window that loads, shows, saves and transfers waveform banks of up to 1024
 * integer samples per phase, and switches an instrument's output, coupling and voltage range
 * through text commands sent via the io form. The bankData array is the single store: file open
 * and instrument read fill it, setGridBank copies it into the three grids, the Paint handlers draw
 * it through axisConvert, and save and send read it back. Drawing shares pw, ph and last between
 * the Paint handlers and the line helpers, and bClear makes those handlers draw only the grid
 * lines. The UI culture is chosen from the registry before InitializeComponent, and Load connects
 * first, then trims the phase tabs to the wiring method. Window state, last file, recent files and
 * combo histories persist under one key in the current-user registry hive.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using Ivi.Visa.Interop;
using System.Globalization;
using System.Threading;

namespace WaveBank
{
    public partial class FormMain : Form
    {
        // 画面構成     splitContainerBase.Panel1 テーブル
        //              splitContainerBase.Panel2 三つのタブページ

        // ===== 変数 =====
        CultureInfo invCulture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Culture name read from the registry value "Culture" by getRegistryCulture; an empty
        /// string keeps the system UI culture.
        /// </summary>
        public string sCultureInfo = "";

        // ---- レジストリ書き込み用 ----
        public string sRegKey = @"Software\Dorvatix\Wave Bank Memory";   // レジストリキー

        // ---------- action list class ----------
        public class action
        {
            /// <summary>
            /// num holds the 1-based sequence number as text and list holds the message; both are
            /// "" for a row that is unused or was cleared as the ring's wrap marker.
            /// </summary>
            public string num;
            public string list;
        }

        // ---------- instance ----------
        FormDialog dlg;
        /// <summary>
        /// Created once in the constructor with this form as its argument and reused for every
        /// instrument command and for the I/O settings dialog, which Load and the Instrument menu
        /// show with ShowDialog.
        /// </summary>
        public FormIoConfig io;
        /// <summary>
        /// Both dialogs are created once and reused; the handlers set their Location from the mouse
        /// position before each ShowDialog, and setSelectBankItems refills the bank combo each
        /// time.
        /// </summary>
        public FormSelectBank selectBank;
        public FormPcrVset pcrPanel;

        // ---------- string ----------
        public string dialogTitle = " Wave Bank Memory";

        // 相
        public const int U = 0;
        /// <summary>
        /// U, V and W index the first dimension of bankData and follow the tab order Ua, Ub, Uc;
        /// getInfoPos also compares tabBank.SelectedIndex against them.
        /// </summary>
        public const int V = 1;
        public const int W = 2;

        // 動作ログ
        public int actCount = 0;
        /// <summary>
        /// Ring buffer of 256 log rows written by setActionList; the constructor fills it with
        /// objects so later code can assign fields without null checks.
        /// </summary>
        public action[] act = new action[256];

        // 接続方法
        public const int meth_1P2W = 0;
        /// <summary>
        /// Compared with wiringMethod to decide how many phases are read, sent, saved and shown:
        /// meth_1P2W uses one, meth_1P3W two and meth_3P three.
        /// </summary>
        public const int meth_1P3W = 1;
        public const int meth_3P = 2;

        // PCR
        public bool bOldVer = false;
        /// <summary>
        /// VISA resource manager from Ivi.Visa.Interop; pcr is the session used while connected and
        /// is closed and set to null in FormClosed.
        /// </summary>
        public IResourceManager rm = new ResourceManagerClass();
        public IMessage pcr;
        public string pcrVisaAdrs = "";
        public string modelName = "";
        public string modelVer = "";
        /// <summary>
        /// Read after the connection loop in Load to trim the tabs, and by the read, send, save and
        /// menu handlers to count phases and choose file columns.
        /// </summary>
        public int wiringMethod;
        /// <summary>
        /// bConnect and bSimulation are checked after each connection attempt; in simulation the
        /// Read, Send, Output, range and coupling handlers only show a warning and return.
        /// </summary>
        public bool bConnect = false;
        public bool bConnectCancel = false;
        public bool bSimulation = false;
        /// <summary>
        /// Reset to "" in Load and included in every command-error warning next to the error code
        /// and info.
        /// </summary>
        public string lastCmd = "";

        // エラーバッファ
        public class cmdErr
        {
            /// <summary>
            /// After io.err() the handlers treat cnt &gt; 0 as an error to report, formatting code
            /// and info into the warning text.
            /// </summary>
            public int cnt;
            public int code;
            public string info;
        }
        /// <summary>
        /// Created once in the constructor; io.errClear is called in Load and after each reported
        /// error so the next operation starts from a zero count.
        /// </summary>
        public cmdErr err;

        // バンクデータ
        public int[,] bankData = new int[3, 1024];

        // 編集中フラグ
        public bool bClear = false;

        // バンク番号
        public int destBank = 0;

        // 出力On/Off
        public bool bOut = false;

        // ダイアログボタン
        public enum dlgBtn
        {
            /// <summary>
            /// Cast to int when passed to FormDialog; OK is used for warnings and errors, none for
            /// the completion messages.
            /// </summary>
            OK,
            OKCancel,
            YesNo,
            none,
        };

        // Win32
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

        // Win32 Constants
        public const Int32 WM_SETREDRAW = 0x0B;
        /// <summary>
        /// wParam values for WM_SETREDRAW: 0 stops redrawing, 1 resumes it.
        /// </summary>
        public const Int32 Win32False = 0;
        public const Int32 Win32True = 1;

        // 座標変換用
        public class conv
        {
            /// <summary>
            /// A point in picture-box pixel coordinates, as produced by axisConvert.
            /// </summary>
            public float x;
            public float y;
        };

        /// <summary>
        /// Each slot holds "&amp;n path" with n its position, or "" when empty;
        /// getRegistryRecentFile fills empty slots with "" rather than null, which addRecentFile
        /// needs because it reads Length.
        /// </summary>
        public string[] sRecent = new string[8];
        /// <summary>
        /// Maps slot index to the matching Recent menu item so menuFileRecent_DropDownOpening can
        /// update all eight in one loop.
        /// </summary>
        public ToolStripMenuItem[] recentItem = new ToolStripMenuItem[8];

        // ウエーブの表示サイズ
        private double wxMax = 1024;
        /// <summary>
        /// Vertical data span 16382 (1024*16-2): samples are shifted by +8191 before drawing, so
        /// -8191 maps to 0 at the bottom, 0 to 8191 on the center line and 8191 to 16382 at the
        /// top. wxMax gives one horizontal unit per sample index.
        /// </summary>
        private double wyMax =  1024*16-2;

        // PictureBox用
        private double pw, ph;
        /// <summary>
        /// End point of the previous segment, set by waveMoveTo and advanced by waveLineTo;
        /// waveLineTo needs a waveMoveTo earlier in the same pass, which drawWaveData ensures by
        /// starting at index 0.
        /// </summary>
        private conv last;
        /// <summary>
        /// Pens are created anew on every paint and kept in these fields only until the next one.
        /// </summary>
        private Pen axis, axis0 ;
        Pen wavePen, cursorPen ;

        // ----- インスタンス生成 -----
        public FormMain()
        {
            // 初期化はレジストリの値が取れてからするか
            // 言語環境はここで変更可能１
            getRegistryCulture();
            // An empty value keeps the culture the thread already has; an unknown name makes the
            // CultureInfo constructor throw here.
            if (!string.IsNullOrEmpty(sCultureInfo))
            {
                // This must come before InitializeComponent, whose ApplyResources calls pick
                // localized text and layout for the current UI culture; setting it afterwards
                // would leave the built controls in the old language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(sCultureInfo, false);
            } 

            // Builds all controls and wires their events; the fields used below are null until
            // this runs.
            InitializeComponent();

            // The helper forms receive this form so they can reach its public fields and methods.
            io = new FormIoConfig(this);
            selectBank = new FormSelectBank(this);
            pcrPanel = new FormPcrVset(this);

            // ------------------------------
            panelInfo.SendToBack();
            // The progress panel stays hidden behind the tabs until a read or send shows it;
            // tabBank then fills Panel2.
            panelInfo.Visible = false;
            tabBank.BringToFront();
            tabBank.Dock = DockStyle.Fill;
            // Each bank grid has one row per sample index 0..1023, matching bankData's second
            // dimension.
            this.gridBankDataUa.RowCount = 1024;
            this.gridBankDataUb.RowCount = 1024;
            this.gridBankDataUc.RowCount = 1024;
            // The log grid starts with one row; setActionList grows it up to 256.
            this.gridActList.RowCount = 1;

            for (int i = 0; i < act.Length; i++)
            {
                act[i] = new action();
            }

            // Created before Load so io.errClear and the error checks have an object to work on.
            this.err = new cmdErr();

            // recent file
            recentItem[0] = menuFileRecentFile0;
            recentItem[1] = menuFileRecentFile1;
            recentItem[2] = menuFileRecentFile2;
            recentItem[3] = menuFileRecentFile3;
            recentItem[4] = menuFileRecentFile4;
            recentItem[5] = menuFileRecentFile5;
            recentItem[6] = menuFileRecentFile6;
            recentItem[7] = menuFileRecentFile7;

            // 履歴ファイルリストを取得
            getRegistryRecentFile();
        }

        public void getRegistryCulture()
        {
            RegistryKey regkey;
            // OpenSubKey returns null when the key does not exist yet, as on a first run.
            regkey = Registry.CurrentUser.OpenSubKey(sRegKey);

            if (regkey == null)
            {
                // Creating the key here with an empty Culture value means later OpenSubKey calls,
                // such as in getRegistryFormState, find the key.
                regkey = Registry.CurrentUser.CreateSubKey(sRegKey);
                regkey.SetValue("Culture", "");
                regkey.Close();
                return;
            }

            try
            {
                // A missing value yields the "" default; a value of a non-string type fails the
                // cast, is caught and leaves sCultureInfo as "".
                sCultureInfo = (string)regkey.GetValue("Culture", "");
            }
            catch (Exception)
            {
            }

            regkey.Close();
        }

        // -------------------------------------------------------------
        // ---------- FormMainができた ---------------------------
        // -------------------------------------------------------------
        private void FormMain_Load(object sender, EventArgs e)
        {
            // form state
            getRegistryFormState();

            // bClear starts true so any paint before data exists draws only grid lines.
            bClear = true;
            // The bank is filled with the -8193 empty marker and copied into the grids, so all
            // rows start blank.
            initBankData();
            setGridBank(0);
            setGridBank(1);
            setGridBank(2);
            // Error state is cleared before the first instrument command.
            io.errClear();
            lastCmd = "";

            //--------------------
            // PCRと接続
            for (int i = 0; i < 3; i++)
            {
                // Up to three attempts: each calls io.connectPcr, then the loop stops early on
                // bOldVer, on a connection or on simulation.
                io.connectPcr();
                // bOldVer leads to Close, and Load ends there.
                if (bOldVer) 
                {
                    this.Close();
                    return;
                }

                // The I/O dialog opens between attempts only while still unconnected and when
                // io.bIoConfShow is true, so the address can be changed before the next attempt.
                if (!bConnect && io.bIoConfShow)
                {
                    io.ShowDialog(); // VISA ADRS
                }

                // Simulation ends the loop like a real connection, so the app can run without an
                // instrument.
                if (bConnect || bSimulation) break;
            }

            // With neither a connection nor simulation after three attempts, the app waits one
            // second, shows the network error and closes.
            if (!bConnect && !bSimulation)
            {
                System.Threading.Thread.Sleep(1000);

                // 動作できない状態だからアプリを終了させる
                string s = string.Format(uni.WarnNetworkError, "\r\n");
                // The "\r\n" argument fills a line-break placeholder in the message format.
                dlg = new FormDialog("Error", s, (int)dlgBtn.OK);
                dlg.ShowDialog();
                Application.DoEvents();

                // Close inside Load ends the form; the return keeps the rest of Load from touching
                // the instrument.
                this.Close();
                return;
            }

            // -------- 接続方法で表示の有無を変える 
            string cplg = io.sWrPcr("OUTP:COUP?");

            {
                // Tabs are trimmed to the phase count; 3P keeps all three.
                if (wiringMethod == meth_1P2W)
                {
                    // 単相2線の場合は、Ub, Ucのタブを削除
                    tabBank.TabPages.RemoveAt(2);
                    // Index 2 goes before index 1: removing 1 first would shift Uc to index 1 and
                    // RemoveAt(2) would then throw.
                    tabBank.TabPages.RemoveAt(1);
                }
                if (wiringMethod == meth_1P3W)
                {
                    // 単相3線の場合は、Ucのタブを削除
                    tabBank.TabPages.RemoveAt(2);
                }
                // The output button stays usable in 3P only when the coupling reply read above is
                // exactly "AC".
                if (wiringMethod == meth_3P)
                {
                    // 三相の場合は、AC時のみ出力可能
                    toolButtonOutput.Enabled = (cplg == "AC");
                }
            }

            {
                // Output state is read from the instrument so the indicator is right from the
                // start.
                bOut = io.bWrPcr("OUTP?");
                // Image index 0 or 1 selects the imageIndi entries keyed OutputOff50.bmp and
                // OutputOn50.bmp.
                this.labelIndiOutput.ImageIndex = boolToInt(bOut);

                Refresh();
                Application.DoEvents();
            }
        
            // grid row resize disable
            for (int i = 0; i < this.gridActList.RowCount; i++)
            {
                // grid :: not resize
                this.gridActList.Rows[i].Resizable = DataGridViewTriState.False;
            }

            // Every row of the three 1024-row bank grids, and the log rows above, are locked
            // against manual resizing, keeping each row at the 21-pixel template height that
            // setActionList and resizeGridActList compute with.
            for (int i = 0; i < this.gridBankDataUa.RowCount; i++)
            {
                // grid :: not resize
                this.gridBankDataUa.Rows[i].Resizable = DataGridViewTriState.False;
            }

            for (int i = 0; i < this.gridBankDataUb.RowCount; i++)
            {
                // grid :: not resize
                this.gridBankDataUb.Rows[i].Resizable = DataGridViewTriState.False;
            }

            for (int i = 0; i < this.gridBankDataUc.RowCount; i++)
            {
                // grid :: not resize
                this.gridBankDataUc.Rows[i].Resizable = DataGridViewTriState.False;
            }

            // 動作ログ
            for (int i = 0; i < act.Length; i++)
            {
                // All 256 log slots start as empty strings, so rows written to the grid never show
                // null.
                this.act[i].num = "";
                this.act[i].list = "";
            }

            // ------
            resizeGridBankData();
            // Column widths depend on the final form size, which getRegistryFormState may have
            // changed at the start of Load.
            resizeGridActList();
        }

        // ---------------------------
        // ----- インスタンス消滅 -----
        // ---------------------------
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // --- 接続中ならローカルに戻して切断 ---
            if (bConnect)
            {
                // Addresses without "GPIB" get "SYST:LOC" before the session closes; GPIB
                // addresses skip it.
                if (pcrVisaAdrs.IndexOf("GPIB") < 0)
                {
                    io.wtPcr("SYST:LOC");
                }

                // Only a connected session is closed; in simulation nothing is closed and only the
                // registry is written.
                pcr.Close();
                pcr = null;
            }

            // recent file
            setRegistryRecentFile();

            // form state
            setRegistryFormState();
        }

        // ----- 画面サイズ変更時にgridの列幅を調整 -----
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // Both grids take their column widths from their current size, so they are recomputed
            // after every form resize.
            this.resizeGridBankData();
            this.resizeGridActList();
        }

        private void splitContainerBase_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter resizes the panels without resizing the form, so the same
            // recalculation runs here.
            this.resizeGridBankData();
            this.resizeGridActList();
        }

        // -----------------------------------------
        // フォーカス枠を描画しない
        private void gridActList_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Clearing the Focus flag stops the dotted focus rectangle from being drawn around the
            // current cell; all other parts paint as usual.
            e.PaintParts = (e.PaintParts & (~DataGridViewPaintParts.Focus));
        }

        private void gridBankDataUa_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts = (e.PaintParts & (~DataGridViewPaintParts.Focus));
        }

        private void gridBankDataUb_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts = (e.PaintParts & (~DataGridViewPaintParts.Focus));
        }

        private void gridBankDataUc_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts = (e.PaintParts & (~DataGridViewPaintParts.Focus));
        }
       
        // ------------------------------------------------
        // ツールバー::開く
        // ------------------------------------------------
        private void toolButtonOpen_Click(object sender, EventArgs e)
        {
            // レジストリの値の読み込み
            string sFilePath = getRegistryFilePath();
            // An empty stored path leaves the dialog's folder and name as they were.
            if (sFilePath.Length > 0)
            {
                // The dialog is preset to the folder and name of the file last opened or saved.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(sFilePath);
                openFileDialog.FileName = Path.GetFileName(sFilePath);
            }

            // Refresh and DoEvents after the modal dialog repaint the area it covered before the
            // file work begins.
            DialogResult ans = openFileDialog.ShowDialog();
            Refresh();
            Application.DoEvents();

            if (ans == DialogResult.OK)
            {
                string sName = openFileDialog.FileName;   // full path
                // The full path is passed on; openWaveBankFile also records it and adds it to the
                // recent list.
                openWaveBankFile(sName);
            }
        }

        // 保存
        private void toolButtonSave_Click(object sender, EventArgs e)
        {
            // レジストリの値の読み込み
            string sFilePath = getRegistryFilePath();
            // Preset from the same registry value as Open, so Save proposes the last file used
            // either way.
            if (sFilePath.Length > 0)
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(sFilePath);
                saveFileDialog.FileName = Path.GetFileName(sFilePath);
            }

            // Nothing is written when the dialog is cancelled.
            DialogResult ans = saveFileDialog.ShowDialog();
            Refresh();
            Application.DoEvents();

            if (ans == DialogResult.OK)
            {
                string sName = saveFileDialog.FileName;

                // (3)ファイル保存 :: txt
                setRegistryFilePath(sName);
                // Kept outside try so finally can close it after a partial write.
                StreamWriter file = null;

                try
                {
                    // false overwrites any existing file; text is written as UTF-8.
                    file = new StreamWriter(sName, false, Encoding.UTF8);
                    // The header line is read and skipped by openWaveBankFile.
                    file.WriteLine("Ver1.00");
                    string S = "";
                    // At most 1024 lines follow the header, one per sample index.
                    for (int i = 0; i < 1024; i++)
                    {
                        // Writing stops at the first sample whose U value is empty; V and W for
                        // the written rows go out as stored, an empty one as -8193.
                        if (bankData[U, i] < -8192) break;

                        // The column count follows wiringMethod, so a file saved in 1P2W holds
                        // only U values.
                        switch (wiringMethod)
                        {
                            case meth_1P2W:
                                // Example: in 1P2W, index 3 with U 120 gives "3\t120"; 1P3W adds V
                                // as in "3\t120\t-40", and 3P adds W as a fourth field.
                                S = string.Format("{1}{0}{2}",
                                    "\t",
                                    i,
                                    bankData[U, i]);
                                break;
                            case meth_1P3W:
                                S = string.Format("{1}{0}{2}{0}{3}",
                                    "\t",
                                    i,
                                    bankData[U, i],
                                    bankData[V, i]);
                                break;
                            case meth_3P:
                                S = string.Format("{1}{0}{2}{0}{3}{0}{4}",
                                    "\t",
                                    i,
                                    bankData[U, i],
                                    bankData[V, i],
                                    bankData[W, i]);
                                break;
                        }
                        file.WriteLine(S);
                    }

                    // 動作ログ
                    setActionList(actCount++, string.Format(uni.ActSaveToFile, sName));
                    Application.DoEvents();

                    // The completion dialog uses dlgBtn.none, unlike the warning path, which uses
                    // OK.
                    string s = string.Format(uni.InfoSaveCompleted, sName);
                    dlg = new FormDialog("Information", s, (int)dlgBtn.none);
                    dlg.ShowDialog();
                    Refresh();
                    Application.DoEvents();

                    // The recent list changes only after a successful write.
                    this.addRecentFile(sName);
                }
                catch (Exception ex)
                {
                    // Any exception while creating or writing the file shows one warning; the
                    // partial file is still closed in finally.
                    dlg = new FormDialog("Warning", uni.WarnFileSave, (int)dlgBtn.OK);
                    dlg.ShowDialog();
                    Refresh();
                    Application.DoEvents();
                }
                finally
                {
                    // The null check covers a failure inside the StreamWriter constructor, where
                    // no file was opened.
                    if (file != null) file.Close();
                }
            }
        }

        // ------------------------------------------------
        // メニューバー::ファイル::終了
        // ------------------------------------------------
        private void menuFileExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which releases the connection and saves the recent list and
            // window state.
            Close();
            Refresh();
        }

        // ------------------------------------------------
        // ツールバー::計測器より読み込んで表示画面に反映する
        // ------------------------------------------------
        private void toolButtonRead_Click(object sender, EventArgs e)
        {
            int nx, ny;
            // The dialog's Location is set from the mouse's screen position before it is shown.
            Point p = Cursor.Position;
            nx = p.X;
            ny = p.Y;

            // ▽コンボボックスにバンク番号登録をして、
            this.setSelectBankItems(0, 63);
            // Banks 0 through 63, 64 entries, are offered for reading.
            this.selectBank.Location = new Point(nx, ny);
            // destBank is read after this dialog closes with OK.
            DialogResult ans = this.selectBank.ShowDialog();
            Application.DoEvents();

            if (ans == DialogResult.OK)
            {
                // Simulation has no instrument to read from, so only a warning appears and the
                // grids keep their data.
                if (bSimulation)
                {
                    using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                    {
                        dlg.ShowDialog();
                    }
                    Refresh();
                    Application.DoEvents();

                    return;
                }

                // 読み込み中はcommand err判定しない
                panelInfo.Location = getInfoPos();
                // getInfoPos places the panel in Panel2, clear of the left grid, and BringToFront
                // puts it above the tab page during the transfer.
                labelInfo.Text = uni.infoReading;
                panelInfo.Visible = true;
                panelInfo.BringToFront();

                // 配列データもクリアしておく
                this.initBankData();
                setGridBank(0);
                setGridBank(1);
                setGridBank(2);
                // The arrays were just cleared; bClear is raised only for these refreshes so the
                // pictures show bare grid lines, and DoEvents lets those paints run before it
                // drops.
                bClear = true;
                pictureBankUa.Refresh();
                pictureBankUb.Refresh();
                pictureBankUc.Refresh();
                Application.DoEvents();
                bClear = false;

                // 読み込み用のコマンドを出す (配列bankDataに格納される)
                int nPhase = 1;
                // Phases to fetch follow the wiring: 1 for 1P2W, 2 for 1P3W, 3 for 3P.
                if (this.wiringMethod == meth_3P) nPhase = 3;
                if (this.wiringMethod == meth_1P3W) nPhase = 2;
                // io.getBankData receives destBank and the phase count; the grids are refreshed
                // from bankData right after it returns.
                io.getBankData(destBank, nPhase);

                // メイン画面に表示したデータで更新する
                this.setGridBank(0);
                // All three grids are refreshed even when fewer phases were read; the others show
                // blank rows from the empty markers.
                this.setGridBank(1);
                this.setGridBank(2);

                // 動作ログ
                this.setActionList(actCount++, string.Format(uni.ActGotFromBank, destBank));

                // 書き込み終わるとこれが消えて戻る
                panelInfo.SendToBack();
                // The panel is hidden before the result dialog so it does not stay on screen
                // behind it.
                panelInfo.Visible = false;

                // 計測器からの応答文チェック
                io.err();
                // A non-zero err.cnt after io.err() means an error was recorded; its code, info
                // and lastCmd are shown, then io.errClear resets the count.
                if (err.cnt > 0)
                {
                    string s = string.Format(uni.WarnCommandError, err.code, err.info, lastCmd, "\n");
                    dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                    dlg.ShowDialog();
                    Application.DoEvents();

                    io.errClear();
                }
                else
                {
                    // Shown only when no error was recorded.
                    dlg = new FormDialog("Information", uni.InfoReadCompleted, (int)dlgBtn.none);
                    dlg.ShowDialog();
                    Application.DoEvents();
                }
            }

            // Reached after a cancelled dialog as well, so the pictures are always repainted
            // before returning.
            this.pictureBankUa.Refresh();
            this.pictureBankUb.Refresh();
            this.pictureBankUc.Refresh();
        }

        // ------------------------------------------------
        // ツールバー::計測器へダウンロード
        // ------------------------------------------------
        private void toolButtonSend_Click(object sender, EventArgs e)
        {
            int nx, ny;
            Point p = Cursor.Position;
            nx = p.X;
            ny = p.Y;

            // ▽コンボボックスにバンク番号登録をして、
            this.setSelectBankItems(1, 63);
            // Bank 0 is not offered for writing: this list runs 1..63, unlike the 0..63 lists for
            // reading and output.
            this.selectBank.Location = new Point(nx, ny);
            DialogResult ans = this.selectBank.ShowDialog();
            Application.DoEvents();

            if (ans == DialogResult.OK)
            {
                if (bSimulation)
                {
                    using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                    {
                        dlg.ShowDialog();
                    }
                    Refresh();
                    Application.DoEvents();

                    return;
                }

                // 書き込み中はcommand err判定しない
                panelInfo.Location = getInfoPos();
                labelInfo.Text = uni.infoSending;
                panelInfo.Visible = true;
                panelInfo.BringToFront();
                // Refresh paints the panel now, before the send loop below runs on the UI thread.
                Refresh();

                // 計測器にデータを送る
                string[] sPhase = new string[3] { "Ua", "Ub", "Uc" };
                // Phase names for the no-data warning, indexed like the first dimension of
                // bankData.
                string sErr = "";

                int nPhase = 1;
                if (this.wiringMethod == meth_3P) nPhase = 3;
                if (this.wiringMethod == meth_1P3W) nPhase = 2;
                // Phases go in order U, V, W up to the count the wiring allows.
                for (int phase = 0; phase < nPhase; phase++)
                {
                    // 書き込むデータがあるか確認する
                    if (bankData[phase, 0] < -8192)
                    {
                        // A phase whose sample 0 is empty stops the whole send; phases already
                        // handed to io.setBankData in earlier iterations stay sent, and no log
                        // entry is written.
                        panelInfo.SendToBack();
                        panelInfo.Visible = false;

                        // 1P2W gets a message without a phase name; other wirings name the phase,
                        // such as "Ub".
                        if (this.wiringMethod == meth_1P2W)
                            sErr = uni.WarnNoData;
                        else
                            sErr = string.Format(uni.WarnNoDataPhase, sPhase[phase]);
                        dlg = new FormDialog("Warning", sErr, (int)dlgBtn.none);
                        dlg.ShowDialog();
                        Refresh();
                        Application.DoEvents();
                        return;
                    }

                    // Each phase goes out separately with the same bank number.
                    io.setBankData(destBank, phase);
                }

                // 動作ログ
                this.setActionList(actCount++, string.Format(uni.ActSentToBank, destBank));

                // 書き込み終わるとこれが消えて戻る
                panelInfo.SendToBack();
                // The panel is hidden before the error check so the result dialog is not covered.
                panelInfo.Visible = false;

                // 計測器からの応答文チェック
                io.err();
                // Same error handling as reading: report code, info and lastCmd, then clear the
                // count.
                if (err.cnt > 0)
                {
                    string s = string.Format(uni.WarnCommandError, err.code, err.info, lastCmd, "\n");
                    dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                    dlg.ShowDialog();
                    Application.DoEvents();

                    io.errClear();
                }
                else
                {
                    dlg = new FormDialog("Information", uni.InfoWriteCompleted, (int)dlgBtn.none);
                    dlg.ShowDialog();
                    Application.DoEvents();
                }
            }

            this.pictureBankUa.Refresh();
            this.pictureBankUb.Refresh();
            this.pictureBankUc.Refresh();
        }

        // 「ファイル」::「最近使ったファイル」
        private void menuFileRecent_DropDownOpening(object sender, EventArgs e)
        {
            // Each item is visible only when its slot holds a path, and its text is the stored "&n
            // path", so the digit serves as the item's access key.
            for (int i = 0; i < sRecent.Length; i++)
            {
                if (string.IsNullOrEmpty(sRecent[i]))
                {
                    recentItem[i].Visible = false;
                }
                else
                {
                    recentItem[i].Text = sRecent[i];
                    recentItem[i].Visible = true;
                }
            }
        }

        // 「ファイル」::「最近使ったファイル」::最近開いた〇番目のファイル
        private void menuFileRecentFile0_Click(object sender, EventArgs e)
        {
            // The stored text still carries the "&n " prefix; openWaveBankFile strips it before
            // opening.
            openWaveBankFile(sRecent[0]);
        }

        private void menuFileRecentFile1_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[1]);
        }

        private void menuFileRecentFile2_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[2]);
        }

        private void menuFileRecentFile3_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[3]);
        }

        private void menuFileRecentFile4_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[4]);
        }

        private void menuFileRecentFile5_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[5]);
        }

        private void menuFileRecentFile6_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[6]);
        }

        private void menuFileRecentFile7_Click(object sender, EventArgs e)
        {
            openWaveBankFile(sRecent[7]);
        }

        // 出力のON/OFF切り替え
        private void toolButtonOutput_Click(object sender, EventArgs e)
        {
            // コマンドを出して現状を読み取るから
            if (bSimulation)
            {
                // Toggling needs the instrument's current state, so simulation stops here with a
                // warning.
                using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                }
                Refresh();
                Application.DoEvents();

                return;
            }

            // The state is read from the instrument rather than from the cached bOut, so the
            // toggle acts on what the instrument actually reports.
            bOut = io.bWrPcr("OUTP?");
            if (bOut)
            {
                // Output OFF
                io.wtPcr("OUTP 0");
                // Turning output off is checked like the other commands: report and clear any
                // error, otherwise confirm.
                io.err();
                if (err.cnt > 0)
                {
                    string s = string.Format(uni.WarnCommandError, err.code, err.info, lastCmd, "\n");
                    dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                    dlg.ShowDialog();
                    Application.DoEvents();

                    io.errClear();
                }
                else
                {
                    dlg = new FormDialog("Information", uni.InfoOutputOff, (int)dlgBtn.none);
                    dlg.ShowDialog();
                    Application.DoEvents();
                }
            }
            else
            {
                // 今はDC出力か
                string cpl = io.sWrPcr("OUTP:COUP?");

                // IndexOf("DC") == 0 means the reply starts with "DC"; "AC" and "ACDC" do not, so
                // they take the bank-selection branch.
                if (cpl.IndexOf("DC") == 0)
                {
                    // ON/OFFのみ
                    io.wtPcr("OUTP 1");
                    // DC output needs no bank, so only the on command is sent.
                    io.err();
                    if (err.cnt > 0)
                    {
                        string s = string.Format(uni.WarnCommandError, err.code, err.info, lastCmd, "\n");
                        dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                        dlg.ShowDialog();

                        io.errClear();
                    }
                    else
                    {
                        dlg = new FormDialog("Information", uni.InfoDcOutputOn, (int)dlgBtn.none);
                        dlg.ShowDialog();
                    }

                    Application.DoEvents();
                }
                else
                {
                    // ---- Select Bankで指定する方法
                    // 出力ONの前にバンク選択ダイアログを出す
                    int nx, ny;
                    Point p = Cursor.Position;
                    nx = p.X;
                    ny = p.Y;

                    // In AC or ACDC coupling a bank from 0..63 must be picked first; cancelling
                    // sends nothing.
                    this.setSelectBankItems(0, 63);
                    this.selectBank.Location = new Point(nx, ny);
                    DialogResult ans = this.selectBank.ShowDialog();
                    Application.DoEvents();

                    // On OK the bank is chosen with "WAVE:BANK n" before "OUTP 1", so output
                    // starts from that bank; bank 5 sends "WAVE:BANK 5".
                    if (ans == DialogResult.OK)
                    {
                        // Output ON
                        io.wtPcr("WAVE:BANK " + destBank.ToString());
                        io.wtPcr("OUTP 1");
                        io.err();
                        if (err.cnt > 0)
                        {
                            string s = string.Format(uni.WarnCommandError, err.code, err.info, lastCmd, "\n");
                            dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                            dlg.ShowDialog();

                            io.errClear();
                        }
                        else
                        {
                            // 指定のバンクから出力しています
                            string s = string.Format(uni.InfoOutputOn, destBank);
                            dlg = new FormDialog("Information", s, (int)dlgBtn.none);
                            dlg.ShowDialog();
                        }

                        Application.DoEvents();
                    }
                }
            }

            // Re-read after every branch, including cancel and errors, so the indicator image
            // matches the instrument.
            bOut = io.bWrPcr("OUTP?");
            labelIndiOutput.ImageIndex = boolToInt(bOut);

            Refresh();
            Application.DoEvents();
        }

        // メニューバー::設定::計測器
        private void menuInstrument_DropDownOpening(object sender, EventArgs e)
        {
            // メニューが開くたびにload
            string s = io.sWrPcr("OUTP:COUP?");
            // Exactly one item is checked when the reply is "ACDC", "AC" or "DC"; any other reply
            // checks none of them.
            menuInstrumentAcDcMode.Checked = (s == "ACDC");
            menuInstrumentAcMode.Checked = (s == "AC");
            menuInstrumentDcMode.Checked = (s == "DC");

            bOut = io.bWrPcr("OUTP?");
            // While output is on, range, coupling and I/O settings are disabled.
            this.menuInstrumentVoltRange.Enabled = !bOut;
            this.menuInstrumentAcDcMode.Enabled = !bOut;
            this.menuInstrumentAcMode.Enabled = !bOut;
            this.menuInstrumentDcMode.Enabled = !bOut;
            this.menuInstrumentIoConfig.Enabled = !bOut;

            this.labelIndiOutput.ImageIndex = boolToInt(bOut);

            // For 1P3W and 3P these assignments run after the output-based ones and overwrite the
            // Enabled values just set for the three coupling items; output control follows the
            // coupling reply, AC or DC for 1P3W and AC only for 3P.
            if (this.wiringMethod == meth_1P3W)
            {
                this.toolButtonOutput.Enabled = (s == "AC") || (s == "DC");
                this.menuInstrumentOutput.Enabled = (s == "AC") || (s == "DC");

                // 1P3W :: AC/DC:禁止
                this.menuInstrumentAcDcMode.Enabled = false;
                this.menuInstrumentAcMode.Enabled = true;
                this.menuInstrumentDcMode.Enabled = true;
            }
            if (this.wiringMethod == meth_3P)
            {
                this.toolButtonOutput.Enabled = (s == "AC");
                this.menuInstrumentOutput.Enabled = (s == "AC");

                // 3P :: AC/DC:禁止, DC:禁止
                this.menuInstrumentAcDcMode.Enabled = false;
                this.menuInstrumentAcMode.Enabled = true;
                this.menuInstrumentDcMode.Enabled = false;
            }
        }

        // メニューバー::設定::計測器::入力電圧レンジ
        private void menuInstrumentVoltRange_DropDownOpening(object sender, EventArgs e)
        {
            // 152.5V未満なら低レンジ
            bool b = (io.dWrPcr("VOLT:RANG?") < 152.5);

            // A reported range below 152.5 counts as low: 100 checks Low and 200 checks High,
            // matching the values the two click handlers send.
            this.menuInstrumentVoltRangeHigh.Checked = !b;
            this.menuInstrumentVoltRangeLow.Checked = b;
        }

        // ------------------------- 高 -------------------------
        private void menuInstrumentVoltRangeHigh_Click(object sender, EventArgs e)
        {
            // コマンドを出して現状を読み取るから
            if (bSimulation)
            {
                using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                }
                Refresh();
                Application.DoEvents();

                return;
            }

            // No reply is checked here; the menu checks are read again from the instrument the
            // next time the submenu opens.
            io.wtPcr("VOLT:RANG 200");
        }

        // ------------------------- 低 -------------------------
        private void menuInstrumentVoltRangeLow_Click(object sender, EventArgs e)
        {
            // コマンドを出して現状を読み取るから
            if (bSimulation)
            {
                using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                }
                Refresh();
                Application.DoEvents();

                return;
            }

            // Counterpart of the high-range handler with 100 instead of 200.
            io.wtPcr("VOLT:RANG 100");
        }

        // 出力形態の変更
        private void menuInstrumentAcMode_Click(object sender, EventArgs e)
        {
            // コマンドを出して現状を読み取るから
            if (bSimulation)
            {
                using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                }
                Refresh();
                Application.DoEvents();

                return;
            }

            // After setting AC the coupling is read back, and for 3P only, the output button is
            // enabled only if the reply is exactly "AC".
            io.wtPcr("OUTP:COUP AC");

            // 三相はAC時のみ出力可能
            string s = io.sWrPcr("OUTP:COUP?");
            if (this.wiringMethod == meth_3P)
            {
                this.toolButtonOutput.Enabled = (s == "AC");
            }
        }

        private void menuInstrumentAcDcMode_Click(object sender, EventArgs e)
        {
            // コマンドを出して現状を読み取るから
            if (bSimulation)
            {
                using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                }
                Refresh();
                Application.DoEvents();

                return;
            }

            // The output button is not updated here; menuInstrument_DropDownOpening recomputes it
            // for 1P3W and 3P the next time the menu opens.
            io.wtPcr("OUTP:COUP ACDC");
        }

        private void menuInstrumentDcMode_Click(object sender, EventArgs e)
        {
            // コマンドを出して現状を読み取るから
            if (bSimulation)
            {
                using (FormDialog dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                }
                Refresh();
                Application.DoEvents();

                return;
            }

            // Same as the ACDC handler, with the DC coupling command.
            io.wtPcr("OUTP:COUP DC");
        }

        private void menuInstrumentIoConfig_Click(object sender, EventArgs e)
        {
            // The same FormIoConfig instance used during connection is shown again.
            io.ShowDialog();
            Refresh();
            Application.DoEvents();
        }

        // バージョン情報ダイアログ
        private void menuHelpAboutBox_Click(object sender, EventArgs e)
        {
            // A new About form is created for each display.
            FormAbout dlg = new FormAbout();
            dlg.ShowDialog();
            Refresh();
            Application.DoEvents();
        }
      
        // PCR取得設定
        private void toolButtonPcrSetting_Click(object sender, EventArgs e)
        {
            int nx, ny;
            Point p = Cursor.Position;
            nx = p.X;
            ny = p.Y;

            // The settings dialog is placed at the mouse position like the bank dialog.
            pcrPanel.Location = new Point(nx, ny);
            pcrPanel.ShowDialog();

            Refresh();
            Application.DoEvents();
        }

        // ------------------------------------------------
        // Picture Box drawing
        // ------------------------------------------------
        private void pictureBankUa_Paint(object sender, PaintEventArgs e)
        {
            // The picture box's client size is the drawing size; pw and ph are shared fields also
            // read by axisConvert, so each Paint handler must set them before drawing.
            pw = this.pictureBankUa.ClientRectangle.Width - 1;
            // Example: a client area of 400 by 202 pixels gives pw 399 and ph 200, the ranges
            // axisConvert scales into.
            ph = this.pictureBankUa.ClientRectangle.Height - 2;

            drawWaveGrid(e);

            // While bClear is set only grid lines are drawn, which is how the clear-then-redraw
            // sequences blank the picture.
            if (bClear) return;

            // Data is drawn only when the first value cell is non-empty, meaning sample 0 is
            // filled; setGridBank and setGridBank1RowData always store strings there, so the cast
            // holds.
            if (!string.IsNullOrEmpty((string)this.gridBankDataUa.Rows[0].Cells[1].Value))
            {
                drawWaveData(e, U);
                drawCursorLine(e, U);
            }
        }

        private void pictureBankUb_Paint(object sender, PaintEventArgs e)
        {
            // Same pattern as the Ua handler, drawing phase V from the Ub grid.
            pw = this.pictureBankUb.ClientRectangle.Width - 1;
            ph = this.pictureBankUb.ClientRectangle.Height - 2;

            drawWaveGrid(e);

            if (bClear) return;

            if (!string.IsNullOrEmpty((string)this.gridBankDataUb.Rows[0].Cells[1].Value))
            {
                drawWaveData(e, V);
                drawCursorLine(e, V);
            }
        }

        private void pictureBankUc_Paint(object sender, PaintEventArgs e)
        {
            pw = this.pictureBankUc.ClientRectangle.Width - 1;
            // Same pattern as the Ua handler, drawing phase W from the Uc grid.
            ph = this.pictureBankUc.ClientRectangle.Height - 2;

            drawWaveGrid(e);

            if (bClear) return;

            if (!string.IsNullOrEmpty((string)this.gridBankDataUc.Rows[0].Cells[1].Value))
            {
                drawWaveData(e, W);
                drawCursorLine(e, W);
            }
        }

        private void gridBankDataUa_SelectionChanged(object sender, EventArgs e)
        {
            // Repaints so drawCursorLine follows the newly selected row.
            this.pictureBankUa.Refresh();
        }

        private void gridBankDataUb_SelectionChanged(object sender, EventArgs e)
        {
            this.pictureBankUb.Refresh();
        }

        private void gridBankDataUc_SelectionChanged(object sender, EventArgs e)
        {
            this.pictureBankUc.Refresh();
        }
        
        // -----------------------------------------
        // ヘルプ(J)
        private void menuHelpContentsJ_Click(object sender, EventArgs e)
        {
            // ビルドで生成されるbinの下に置いておくことにして、
            // そのパスを取得 → 実行ファイルと同じパス
            string sPath = Application.StartupPath;

            // Base name searched for in the program folder; a matching file name found below
            // replaces it.
            string sChm = @"WaveBankMemory_J";
            string sChm1 = "";

            DirectoryInfo di = new DirectoryInfo(sPath);
            foreach (FileInfo fi in di.GetFiles())
            {
                // Takes the first file whose name contains the base name and whose extension is
                // exactly ".chm"; this comparison is case-sensitive.
                if (fi.Name.IndexOf(sChm) >= 0 && fi.Extension == ".chm")
                {
                    sChm1 = fi.Name;
                    break;
                }
            }

            // With no match the bare base name, without extension, is passed on; the warning then
            // names the base name plus "*.chm" and the folder.
            if (!string.IsNullOrEmpty(sChm1))
            {
                // 拡張子あり
                sChm = sChm1;
            }

            try
            {
                // Any exception thrown by Program.startDocument ends in the warning below.
                Program.startDocument(Path.Combine(sPath, sChm));
            }
            catch
            {
                // マニュアルが見つかりません
                string s = string.Format(uni.ManualChmNotfound, sChm + "*.chm", sPath, "\r\n") + "     "; // 余白調整
                using (FormDialog dlg = new FormDialog("Warning", s, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                    Application.DoEvents();
                }
            }
        }

        // ヘルプ(E)
        private void menuHelpContentsE_Click(object sender, EventArgs e)
        {
            // ビルドで生成されるbinの下に置いておくことにして、
            // そのパスを取得 → 実行ファイルと同じパス
            string sPath = Application.StartupPath;

            string sChm = @"WaveBankMemory_E";
            string sChm1 = "";

            DirectoryInfo di = new DirectoryInfo(sPath);
            foreach (FileInfo fi in di.GetFiles())
            {
                if (fi.Name.IndexOf(sChm) >= 0 && fi.Extension == ".chm")
                {
                    sChm1 = fi.Name;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(sChm1))
            {
                // 拡張子あり
                sChm = sChm1;
            }

            try
            {
                Program.startDocument(Path.Combine(sPath, sChm));
            }
            catch
            {
                // マニュアルが見つかりません
                string s = string.Format(uni.ManualChmNotfound, sChm + "*.chm", sPath, "\r\n") + "     "; // 余白調整
                using (FormDialog dlg = new FormDialog("Warning", s, (int)dlgBtn.OK))
                {
                    dlg.ShowDialog();
                    Application.DoEvents();
                }
            }
        }

        private void tabBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ピクチャーボックスをクリア
            this.bClear = true;
            // A first pass with bClear set paints only grid lines on all three pictures, DoEvents
            // lets those paints finish, then the second pass redraws waveforms and cursors.
            this.pictureBankUa.Refresh();
            this.pictureBankUb.Refresh();
            this.pictureBankUc.Refresh();
            Application.DoEvents();
            this.bClear = false;

            // 再描画
            this.pictureBankUa.Refresh();
            this.pictureBankUb.Refresh();
            this.pictureBankUc.Refresh();
            Application.DoEvents();
        }

        // --------------------------------------
        // methods
        // --------------------------------------

        // ----- (3)WaveBankファイルのオープン ------------
        public void openWaveBankFile(string sName)
        {
            // Stores sName under the FilePath registry value, which the Open and Save handlers
            // read to preset their dialogs.
            setRegistryFilePath(sName);

            // 最近使ったファイル名にも使われるので
            if ((sName.IndexOf("&") == 0) && sName.Length > 0)
            {
                // Recent-menu entries arrive as "&n path"; everything up to the first space is
                // dropped, so "&3 C:\data\w.txt" becomes "C:\data\w.txt".
                int n = sName.IndexOf(" ");
                sName = sName.Substring(n + 1);
            }

            // openfile
            StreamReader file = null;

            try
            {
                // A missing or locked file throws here, before any data is cleared.
                file = new StreamReader(sName);
                FileInfo fileInfo = new FileInfo(sName);

                // The first line is the header written by Save; it is read and not checked.
                string buffer = file.ReadLine();

                // 画面の更新を止める
                disableUpdate();
                // Old data is cleared before parsing, so a file that fails partway leaves only the
                // rows read before the failure.
                initBankData();
                setGridBank(0);
                setGridBank(1);
                setGridBank(2);
                bClear = true;
                pictureBankUa.Refresh();
                pictureBankUb.Refresh();
                pictureBankUc.Refresh();
                Application.DoEvents();
                bClear = false;
                // Redraw is turned back on so the cleared pictures show, then turned off again for
                // the row-by-row load.
                enableUpdate();

                // ちらつき防止他
                Refresh();
                Application.DoEvents();

                // 画面の更新を止める
                disableUpdate();

                int nRow = 0;
                while ((buffer = file.ReadLine()) != null)
                {
                    char[] chSplit = { '\t' };
                    // Lines are tab-separated: index, U, then optional V and W.
                    string[] data = buffer.Split(chSplit);
                    // Example: "5\t100\t-200" sets U[5] to 100 and V[5] to -200 and leaves W[5]
                    // empty. A non-numeric field or an index outside 0..1023 throws and ends in
                    // the catch below.
                    int nCol = Int32.Parse(data[0]);

                    if (data.Length >= 2)
                    {
                        // Rows go to the index written in the file, not to the line position, so
                        // lines may come in any order.
                        bankData[U, nCol] = Int32.Parse(data[1]);
                    }
                    if (data.Length >= 3)
                    {
                        bankData[V, nCol] = Int32.Parse(data[2]);
                    }
                    if (data.Length >= 4)
                    {
                        bankData[W, nCol] = Int32.Parse(data[3]);
                    }
                    // All three grids are updated for this index even when the line held fewer
                    // phases; phases left at the marker show blank.
                    this.setGridBank1RowData(nCol, U);
                    this.setGridBank1RowData(nCol, V);
                    this.setGridBank1RowData(nCol, W);

                    // 編集中は上から順
                    // 行番号は計測器では固定
                    nRow++;
                }

                // 画面の更新を再開する
                enableUpdate();

                // 動作ログ
                this.setActionList(actCount++, string.Format(uni.ActOpenFromFile, sName));
                // Lets the grids and log repaint before the modal completion dialog appears.
                Application.DoEvents();

                string s = string.Format(uni.InfoOpenCompleted, sName);
                dlg = new FormDialog("Information", s, (int)dlgBtn.none);
                dlg.ShowDialog();
                Refresh();
                Application.DoEvents();

                // The stripped path is added, so reopening a recent entry moves it to the top
                // without duplicating it.
                this.addRecentFile(sName);
            }
            catch (Exception ex)
            {
                // 画面の更新を再開する
                enableUpdate();
                // Redraw is re-enabled first because the failure may come while it is off;
                // otherwise the form would stop repainting.
                dlg = new FormDialog("Warning", uni.WarnFileOpen, (int)dlgBtn.OK);
                dlg.ShowDialog();
                Refresh();
                Application.DoEvents();
            }
            finally
            {
                // Closes the reader on both the success and the failure path.
                if (file != null) file.Close();
            }
        }

        // ----- 波形データのクリア ------------
        public void initBankData()
        {
            // データエリアを無効値で埋めるだけ：空白表示

            for (int i = 0; i < 1024; i++)
            {
                // -8193 is one below -8192, the lowest value the code treats as data, so every
                // test of the form < -8192 recognizes it as empty.
                bankData[U, i] = -8192 - 1;
                bankData[V, i] = -8192 - 1;
                bankData[W, i] = -8192 - 1;
            }
        }

        // ----- 波形データgridの列幅の変更 ------------
        public void resizeGridBankData()
        {
            foreach (DataGridView grid in new DataGridView[] { gridBankDataUa, gridBankDataUb, gridBankDataUc })
            {
                // 21 pixels are held back from the grid width; the rest is split between the two
                // columns.
                double borderWidth = grid.Width - 21;//21=18+3
                grid.Columns[0].Width = (int)(borderWidth / 2);
                // The second column takes the odd pixel: width 182 leaves 161, giving 80 and 81.
                grid.Columns[1].Width = (int)(borderWidth) - grid.Columns[0].Width;
            }
        }

        public void resizeGridActList()
        {
            // The number column is fixed at 60 pixels; the text column gets the rest, minus 18
            // when the rows' total height exceeds the grid height and a scrollbar appears, minus 2
            // otherwise. Example: 12 rows of 21 pixels make 252, more than a 240-pixel grid, so 18
            // is taken off.
            this.gridActList.Columns[0].Width = 60;

            // 表示できる行数の最大値
            if (this.gridActList.RowCount * this.gridActList.RowTemplate.Height > this.gridActList.Height)
            {
                // スクロールバー表示あり＝18
                this.gridActList.Columns[1].Width = this.gridActList.Width - this.gridActList.Columns[0].Width - 18;
            }
            else
            {
                this.gridActList.Columns[1].Width = this.gridActList.Width - this.gridActList.Columns[0].Width - 2;
            }
        }

        // 動作ログに1行追加
        public void setActionList(int cnt, string sInfo)
        {
            // act配列を循環させて取る
            // 要素数256個（0 ~ 255）
            int index = 0;
            // index and next are both set again below before use.
            int next = index + 1;

            // Once cnt passes 255 the grid shows all 256 rows and the slot wraps: cnt 300 writes
            // slot 300 % 256 = 44 with number "301". Before that the grid grows to cnt + 1 rows
            // and slot equals cnt.
            if (cnt > act.Length - 1)
            {
                this.gridActList.RowCount = act.Length;
                index = cnt % act.Length;
            }
            else
            {
                this.gridActList.RowCount = cnt + 1;
                index = cnt;
            }

            // Callers pass actCount++, so the first entry has cnt 0 and shows "1".
            act[index].num = (cnt + 1).ToString();
            act[index].list = sInfo;

            // 配列要素次のものを消しておく
            next = index + 1;
            // Blanking the slot after the newest leaves an empty row marking where the ring wraps;
            // at slot 255 there is no next slot, so nothing is blanked.
            if (next < act.Length)
            {
                act[next].num = "";
                act[next].list = "";
            }

            // 各行のvalueに書くだけ
            for (int i = 0; i < this.gridActList.RowCount; i++)
            {
                // Every grid row is rewritten from act on each call, so the grid always mirrors
                // the array.
                this.gridActList.Rows[i].Cells[0].Value = act[i].num;
                this.gridActList.Rows[i].Cells[1].Value = act[i].list;
            }

            // The newest row is selected; the log grid allows only one selected row.
            this.gridActList.Rows[index].Selected = true;

            // 置き換えた要素の前後の行を見せたい
            int cellCount = this.gridActList.Height / this.gridActList.RowTemplate.Height;
            // Scrolls so the newest row is the last visible one: a 105-pixel grid with 21-pixel
            // rows fits 5, so slot 44 scrolls to start at row 40; small slots clamp to 0.
            int startRow = index - cellCount + 1;
            if (startRow < 0)
            {
                startRow = 0;
            }

            // Column widths are recomputed because the row count may have just crossed the
            // scrollbar threshold.
            this.gridActList.FirstDisplayedScrollingRowIndex = startRow;
            resizeGridActList();
        }

        // ---------------------------------------------------------------
        // 指定相のgridの全行のデータを更新します
        // ---------------------------------------------------------------
        public void setGridBank(int phase)
        {
            DataGridView g = gridBankDataUa;
            switch (phase)
            {
                // Any phase other than 0, 1 or 2 returns without touching a grid.
                default: return;
                case U: g = gridBankDataUa; break;
                case V: g = gridBankDataUb; break;
                case W: g = gridBankDataUc; break;
            }

            for (int i = 0; i < g.RowCount; i++)
            {
                // Empty samples get blank cells, which the Paint handlers read as no data when it
                // is row 0.
                if (bankData[phase, i] < -8192)
                {
                    g.Rows[i].Cells[0].Value = "";
                    g.Rows[i].Cells[1].Value = "";
                }
                else
                {
                    // Index and value are right-aligned to width 4: 7 becomes "   7", while -512
                    // already fills four characters.
                    g.Rows[i].Cells[0].Value = string.Format("{0, 4}", i);
                    g.Rows[i].Cells[1].Value = string.Format("{0, 4}", bankData[phase, i]);
                }
            }
        }

        // 指定相のgridのnRow番目の行のデータを更新します
        public void setGridBank1RowData(int nRow, int phase)
        {
            DataGridView g = gridBankDataUa;
            switch (phase)
            {
                default: return;
                case U: g = gridBankDataUa; break;
                case V: g = gridBankDataUb; break;
                case W: g = gridBankDataUc; break;
            }

            // Same formatting as setGridBank for a single row; afterwards row 0 is selected, so
            // after a file load each grid's cursor sits on the first row. nRow must be 0..1023.
            if (bankData[phase, nRow] < -8192)
            {
                g.Rows[nRow].Cells[0].Value = "";
                g.Rows[nRow].Cells[1].Value = "";
            }
            else
            {
                g.Rows[nRow].Cells[0].Value = string.Format("{0, 4}", nRow);
                g.Rows[nRow].Cells[1].Value = string.Format("{0, 4}", bankData[phase, nRow]);
            }

            // 先頭行を選択
            g.Rows[0].Selected = true;
        }

        // --- バンク選択コンボボックスの項目設定 ---
        public void setSelectBankItems(int nfrom, int nto)
        {
            // The list is rebuilt on each call, so the read, send and output handlers can each
            // offer their own range.
            this.selectBank.comboBank.Items.Clear();
            // Both ends are inclusive: 0..63 gives 64 entries.
            for (int i = nfrom; i <= nto; i++)
            {
                this.selectBank.comboBank.Items.Add(string.Format("{0}", i));
            }
        }

        public void setRegistryFormState()
        {
            RegistryKey regkey;
            // CreateSubKey opens the key if it exists and creates it otherwise, so this write does
            // not depend on an earlier read.
            regkey = Registry.CurrentUser.CreateSubKey(sRegKey);

            if (regkey == null)
            {
                regkey = Registry.CurrentUser.CreateSubKey(sRegKey);
                regkey.Close();
                return;
            }

            try
            {
                // A minimized window matches neither case, so nothing is written and the previous
                // values remain.
                switch (this.WindowState)
                {
                    case FormWindowState.Normal:
                        regkey.SetValue("FormState", string.Format("{0}", FormWindowState.Normal));
                        regkey.SetValue("FormWidth", string.Format("{0}", this.Width));
                        regkey.SetValue("FormHeight", string.Format("{0}", this.Height));
                        regkey.SetValue("FormLeft", string.Format("{0}", this.Left));
                        regkey.SetValue("FormTop", string.Format("{0}", this.Top));
                        regkey.SetValue("SplitterH", string.Format("{0}", this.splitContainerBase.SplitterDistance));
                        break;
                    // The size and position from the last normal session are kept, so they are
                    // restored once the form is saved in normal state again.
                    case FormWindowState.Maximized:
                        // 最大化していた場合は状態とスプリッタ位置のみ保存する
                        regkey.SetValue("FormState", string.Format("{0}", FormWindowState.Maximized));
                        regkey.SetValue("SplitterH", string.Format("{0}", this.splitContainerBase.SplitterDistance));
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            regkey.Close();
        }

        // -----------------------------------------
        public void getRegistryFormState()
        {
            // get registry
            RegistryKey regkey;
            // OpenSubKey is read-only; the constructor's getRegistryCulture has already created
            // the key when it was absent.
            regkey = Registry.CurrentUser.OpenSubKey(sRegKey);

            try
            {
                // 保存されているウィンドウの位置とサイズを取得します
                string sState = (string)regkey.GetValue("FormState", "Normal");
                // Values were written as strings by setRegistryFormState; when FormState contains
                // "Max" nothing is restored and the size from InitializeComponent stays.
                if (sState.IndexOf("Max") < 0)
                {
                    // Missing values fall back to 770 by 600 at (240, 181) with the splitter at
                    // 80; a value that is not an integer throws and the remaining assignments are
                    // skipped.
                    this.Width = Convert.ToInt32((string)regkey.GetValue("FormWidth", "770"));
                    this.Height = Convert.ToInt32((string)regkey.GetValue("FormHeight", "600"));
                    this.Left = Convert.ToInt32((string)regkey.GetValue("FormLeft", "240"));
                    this.Top = Convert.ToInt32((string)regkey.GetValue("FormTop", "181"));
                    this.splitContainerBase.SplitterDistance = Convert.ToInt32((string)regkey.GetValue("SplitterH", "80"));
                }
            }
            catch (Exception ex)
            {
            }

            regkey.Close();
        }

        // --- File opened ---
        // ---- Last File : return last file path ---
        public void setRegistryFilePath(string sPath)
        {
            RegistryKey regkey;
            // Opens or creates the key, so the value can be written on a first run.
            regkey = Registry.CurrentUser.CreateSubKey(sRegKey);

            if (regkey == null)
            {
                regkey = Registry.CurrentUser.CreateSubKey(sRegKey);
                regkey.Close();
                return;
            }

            // The path is stored exactly as passed in.
            try
            {
                // レジストリへの書き込み
                regkey.SetValue("FilePath", sPath);
            }
            catch (Exception ex)
            {
            }

            regkey.Close();
        }

        public string getRegistryFilePath()
        {
            string sPath = "";
            RegistryKey regkey;
            regkey = Registry.CurrentUser.OpenSubKey(sRegKey);

            // A missing value yields "", which makes the Open and Save handlers leave their
            // dialogs unchanged.
            try
            {
                // レジストリからの取得
                sPath = (string)regkey.GetValue("FilePath", "");
            }
            catch (Exception ex)
            {
            }

            regkey.Close();

            return sPath;
        }

        // ----------
        public void setRegistryRecentFile()
        {
            string sKey = @"\Recent";

            try
            {
                RegistryKey regkey;
                // The list lives in a "Recent" subkey as values named "0" to "7", each holding the
                // "&n path" text.
                regkey = Registry.CurrentUser.CreateSubKey(sRegKey + sKey);

                for (int i = 0; i < 8; i++)
                {
                    string skey = i.ToString();

                    // Writing stops at the first empty slot; slots are kept packed from index 0 by
                    // addRecentFile.
                    if (string.IsNullOrEmpty(sRecent[i])) break;
                    regkey.SetValue(skey, sRecent[i]);
                }

                regkey.Close();
            }
            catch (Exception ex)
            {
            }
        }

        public void getRegistryRecentFile()
        {
            string sKey = @"\Recent";
            string skeyname = "";
            // All slots are reset to "" first, so any slot not read stays empty instead of null.
            string[] regTxt = new string[sRecent.Length];
            for (int i = 0; i < sRecent.Length; i++)
            {
                sRecent[i] = "";
            }

            // get registry
            RegistryKey regkey;
            // A missing subkey is created, so GetValue below always has a key to read.
            regkey = Registry.CurrentUser.OpenSubKey(sRegKey + sKey);

            // keyが存在しないのはエラー :: key無なら作る
            if (regkey == null)
            {
                regkey = Registry.CurrentUser.CreateSubKey(sRegKey + sKey);
            }

            try
            {
                for (int i = 0; i < sRecent.Length; i++)
                {
                    skeyname = i.ToString();
                    regTxt[i] = (string)regkey.GetValue(skeyname, "");
                    // Reading stops at the first missing or empty value, matching the packed order
                    // setRegistryRecentFile writes.
                    if (string.IsNullOrEmpty(regTxt[i])) break;
                    sRecent[i] = regTxt[i];
                }
            }
            catch (Exception ex)
            {
            }

            regkey.Close();
        }

        // 今開いたファイルを「最近開いたファイル」に保存する
        public void addRecentFile(string sFileName)
        {
            // Working copies: recentFile holds the bare paths of the current list, updateFile the
            // new order.
            string[] recentFile = new string[sRecent.Length];
            string[] updateFile = new string[sRecent.Length];
            for (int i = 0; i < sRecent.Length; i++)
            {
                recentFile[i] = updateFile[i] = "";
            }

            // &0 xxx
            for (int i = 0; i < sRecent.Length; i++)
            {
                if (sRecent[i].Length > 0)
                {
                    // Strips the "&n " prefix at the first space: "&2 C:\a b\c.txt" gives "C:\a
                    // b\c.txt", keeping spaces inside the path.
                    int n = sRecent[i].IndexOf(" ");
                    recentFile[i] = sRecent[i].Substring(n + 1);
                }
            }

            int cnt = 0;

            // index=0に今開いたファイルを登録するから同じものがあればremove
            updateFile[cnt++] = sFileName;
            // The new file goes first; older entries follow in order, skipping any exactly equal
            // to it, until all eight slots are filled.
            for (int i = 0; i < sRecent.Length; i++)
            {
                if (recentFile[i] != sFileName)
                {
                    updateFile[cnt++] = recentFile[i];
                }

                // Stops once eight entries are collected, so the oldest entry drops off when the
                // list is full.
                if (cnt >= updateFile.Length) break;
            }

            // & 0 xxx
            for (int i = 0; i < sRecent.Length; i++)
            {
                if (string.IsNullOrEmpty(updateFile[i]))
                {
                    sRecent[i] = "";
                }
                else
                {
                    // Entries are renumbered from their new position: opening b with list [a, b]
                    // gives "&0 b" and "&1 a".
                    sRecent[i] = string.Format("&{0} {1}", i, updateFile[i]);
                }
            }
        }

        // -----------------------------------------
        // コンボボックス用：レジストリの読み書き
        public void setRegistryCombo(ComboBox cmb, string sub)
        {
            //----------------
            // レジストリ登録は履歴
            // コンボボックスは重複登録可能だが履歴は重複不可
            //----------------
            // get registry
            RegistryKey regkey;
            string skeyname;
            // Up to eight strings: the combo's current text first, then list items that differ
            // from it.
            string[] sFreq = new string[8];

            try
            {

                regkey = Registry.CurrentUser.CreateSubKey(sRegKey + sub);

                // searchしやすく重複さける
                int j = 0;
                // The current text goes first so it becomes registry value "0", which
                // getRegistryCombo makes the combo text again.
                sFreq[j++] = cmb.Text;
                for (int i = 0; i < 8; i++)
                {
                    sFreq[j] = "";

                    try
                    {
                        // Reading past the last item throws, which ends the collection loop.
                        string sItem = cmb.Items[i].ToString();
                        if (sItem != sFreq[0])
                        {
                            sFreq[j++] = sItem;
                        }
                    }
                    catch
                    {
                        break;
                    }
                }

                // ---------- 数値はフォーマットを統一する
                double dMin = 0.0;
                for (int i = 0; i < 8; i++)
                {
                    if (!string.IsNullOrEmpty(sFreq[i]))
                    {
                        // Numbers are normalized in the current culture; a non-numeric entry
                        // throws and nothing is written.
                        dMin = double.Parse(sFreq[i]);
                        // In a "FreqOther" subkey, values under 100 get two decimals ("50" becomes
                        // "50.00") and others one ("120.456" becomes "120.5"); every other subkey
                        // always gets one decimal.
                        if (sub.Contains("FreqOther"))
                        {
                            // ---- For Other
                            if (dMin < 100)
                            {
                                sFreq[i] = double.Parse(sFreq[i]).ToString("f2");
                            }
                            else
                            {
                                sFreq[i] = double.Parse(sFreq[i]).ToString("f1");
                            }
                        }
                        else
                        {
                            // ---- For Standard
                            sFreq[i] = double.Parse(sFreq[i]).ToString("f1");
                        }
                    }
                }

                //重複削除
                for (int i = 1; i < 8; i++)
                {
                    // These passes blank every later copy of entries 0 to 6, so after
                    // normalization "60" and "60.0" collapse into one entry.
                    if (sFreq[0] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }
                for (int i = 2; i < 8; i++)
                {
                    if (sFreq[1] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }
                for (int i = 3; i < 8; i++)
                {
                    if (sFreq[2] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }
                for (int i = 4; i < 8; i++)
                {
                    if (sFreq[3] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }
                for (int i = 5; i < 8; i++)
                {
                    if (sFreq[4] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }
                for (int i = 6; i < 8; i++)
                {
                    if (sFreq[5] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }
                for (int i = 7; i < 8; i++)
                {
                    if (sFreq[6] == sFreq[i])
                    {
                        sFreq[i] = "";
                    }
                }

                // Values "0" to "7" are written up to the first blank slot; entries after a blank
                // slot are not written.
                for (int i = 0; i < 8; i++)
                {
                    skeyname = i.ToString();
                    if (string.IsNullOrEmpty(sFreq[i])) break;
                    regkey.SetValue(skeyname, sFreq[i]);
                }
                regkey.Close();

            }
            catch (Exception ex)
            {
            }
        }

        public void getRegistryCombo(ComboBox cmb, string sub)
        {
            string skeyname;

            //--------------------------
            // cmb.MaxDropDownItems数分だけ取れるようにしておく
            int max = cmb.MaxDropDownItems;
            // Loads up to MaxDropDownItems saved entries in their saved order.
            string[] sValue = new string[8];

            // ---- get registry ----
            RegistryKey regkey;
            regkey = Registry.CurrentUser.OpenSubKey(sRegKey + sub);

            // keyが存在しないのはエラー :: key無なら作る
            if (regkey == null)
            {
                regkey = Registry.CurrentUser.CreateSubKey(sRegKey + sub);
            }

            try
            {
                // ComboBoxクリア
                cmb.Items.Clear();
                // レジストリから最大max個取得、追加する
                for (int i = 0; i < max; i++)
                {
                    skeyname = i.ToString();

                    if(sub.IndexOf("FreqOther") >=0 )
                    {
                      sValue[i] = (string)regkey.GetValue(skeyname, "");
                    }
                    else
                    {
                      sValue[i] = (string)regkey.GetValue(skeyname, "");
                    }

                    // Reading stops at the first missing value, matching how setRegistryCombo
                    // writes them.
                    if (string.IsNullOrEmpty(sValue[i])) break;
                    cmb.Items.Insert(i, sValue[i]);
                }

                // The combo text becomes entry 0, or "1" when nothing is saved.
                if (string.IsNullOrEmpty(sValue[0]))
                {
                    cmb.Text = "1";
                }
                else
                {
                    cmb.Text = sValue[0];
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                regkey.Close();
            }
        }

        // --------------------------------
        // コンボボックス用Subroutine
        // --------------------------------
        public void entryComboItems(ComboBox cmb, double dMin, double dMax, string sFormat)
        {
            // エントリするときは文字列フォーマット一緒になるようにチェックも
            CultureInfo ci = CultureInfo.CurrentCulture;
            double fEntry;
            try
            {
                // Parses with the current culture; text that is not a number leaves the combo
                // unchanged.
                fEntry = double.Parse(cmb.Text, ci);
            }
            catch (Exception ex)
            {
                // 数値以外
                return;
            }

            // A value within [dMin, dMax] is reformatted with sFormat, so "{0:f1}" turns 12.34
            // into "12.3"; if that equals the first item the list stays as it is, otherwise
            // addComboList moves it to the top. Out-of-range values reset the text to the first
            // item.
            if (fEntry >= dMin && fEntry <= dMax)
            {
                //--------------------
                // 必要に応じて丸めて小数点以下を揃える
                cmb.Text = string.Format(sFormat, fEntry);
                // --------------------
                if (cmb.Items.Count > 0 && cmb.Text == cmb.Items[0].ToString())
                {
                    // nothing :: テキスト通り同じなら、リストに入る必要なし
                    return;
                }
                else
                {
                    this.addComboList(cmb);
                    return;
                }
            }

            // ----- 範囲外ならリストの先頭に戻す -----
            cmb.Text = cmb.Items[0].ToString();
        }

        public void addComboList(ComboBox cmb)
        {
            // Ten empty slots, so the comparisons below never meet null.
            string[] tmp = new string[10] { "", "", "", "", "", "", "", "", "", "" };
            string[] item = new string[10] { "", "", "", "", "", "", "", "", "", "" };

            // entryされた文字列
            string s = cmb.Text;

            for (int i = 0; i < cmb.Items.Count; i++)
            {
                tmp[i] = cmb.Items[i].ToString();
            }

            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (tmp[i] == s) break;
            }

            cmb.Items.Clear();

            // itemの先頭は最新のentry 編集中は必ず先頭
            int j = 0;
            // The entered text becomes item 0 and stays the combo text.
            item[j++] = s;

            cmb.Text = s;

            for (int i = 0; i < 9; i++)
            {
                // Existing items equal to the new text are skipped and copying stops once eight
                // items are collected: list [50.0, 60.0] with text 55.0 becomes [55.0, 50.0,
                // 60.0], and text 60.0 gives [60.0, 50.0].
                if (tmp[i] != item[0])
                {
                    item[j++] = tmp[i];
                }

                if (j > 7) break;
            }

            int count = cmb.MaxDropDownItems;
            j = 0;
            // Only non-empty slots up to MaxDropDownItems are inserted back.
            for (int i = 0; i < count; i++)
            {
                if (item[i].Length > 0)
                {
                    cmb.Items.Insert(i, item[i]);
                }
            }
        }

        public Point getInfoPos()
        {
            // 処理中パネルを下ペインの中央付近に出す
            // 左側のgridには重ならないようにする

            // 下ペインのWをとる
            int x = this.splitContainerBase.Panel2.Width / 2 - this.panelInfo.Width / 2;
            // Centers the panel horizontally in Panel2 and places its center at one fifth of the
            // height: Panel2 of 600 by 400 with a 200 by 60 panel gives x 200 and y 50.
            int y = this.splitContainerBase.Panel2.Height / 5 - this.panelInfo.Height / 2;

            // とりあえず
            int max = 15;
            // The selected tab index matches U, V and W because tabs are only removed from the
            // end, so index 0 to 2 is always the Ua, Ub, Uc page.
            switch (tabBank.SelectedIndex)
            {
                case U:
                    max = this.panelLeftUa.Width;
                    break;
                case V:
                    max = this.panelLeftUb.Width;
                    break;
                case W:
                    max = this.panelLeftUc.Width;
                    break;
                default:
                    break;
            }

            // マージンをとっておく
            max += 15;
            // x never falls within the left grid panel plus 15 pixels: with that panel 250 wide, x
            // 200 moves to 265; with no tab selected the floor is 15 + 15 = 30.
            if (x < max)
            {
                x = max;
            }

            // 確認ダイアログの左上座標
            Point p = new Point(x, y);
            return p;
        }

        /// <summary>
        /// Maps the output state to an imageIndi index, false to 0 and true to 1.
        /// </summary>
        public int boolToInt(bool bVal)
        {
            int n = 0;
            if (bVal) n = 1;
            return n;
        }

        // ----- 画面の更新を止める ------------
        public void disableUpdate()
        {
            // WM_SETREDRAW with wParam 0 stops the form repainting until enableUpdate sends 1;
            // every disable needs a matching enable, including on error paths.
            SendMessage(this.Handle, WM_SETREDRAW, Win32False, 0);
        }

        // ----- 画面の更新を再開する ------------
        public void enableUpdate()
        {
            // Turns redrawing back on; callers follow it with Refresh or DoEvents so the form
            // catches up on the changes made meanwhile.
            SendMessage(this.Handle, WM_SETREDRAW, Win32True, 0);
        }

        // ----- 波形の目盛線 ------------
        public void drawWaveGrid(PaintEventArgs pe)
        {
            // Dotted pen for the grid lines and dash-dot pen for the center line, both in data
            // coordinates through waveLine.
            axis = new Pen(Color.Gray, 0.5f);
            axis.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            axis0 = new Pen(Color.Gray, 0.5f);
            axis0.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

            // 横線 10分割
            double step = wyMax / 10;
            for (int i = 0; i <= 10; i++)
            {
                double y = step * i;
                waveLine(pe, axis, 0, y, wxMax, y);
            }

            // 縦線 8分割
            step = wxMax / 8;
            // Nine vertical lines every 128 sample indices split the 1024 samples into eight
            // parts.
            for (int i = 0; i <= 8; i++)
            {
                double x = step * i;
                waveLine(pe, axis, x, 0, x, wyMax);
            }

            // 中心線
            waveLine(pe, axis0, 0, 8191, wxMax, 8191);
        }

        // ----- 波形データの描画 ------------
        public void drawWaveData(PaintEventArgs pe, int phase)
        {
            // Two-pixel solid pen for the waveform.
            wavePen = new Pen(Color.Blue, 2f);
            wavePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            DataGridView g = gridBankDataUa;
            switch (phase)
            {
                case U: g = gridBankDataUa; break;
                case V: g = gridBankDataUb; break;
                case W: g = gridBankDataUc; break;
            }

            // The grid's row count, 1024, sets how far the loop may go.
            for (int i = 0; i < g.RowCount - 1; i++)
            {
                // Stops at the first empty sample, so only the leading run of filled samples is
                // drawn; values after a gap are never plotted.
                if (bankData[phase, i] < -8192) return;

                if (i > 0)
                {
                    // Each value v is drawn at height v + 8191: -4096 becomes 4095, a little below
                    // the center line.
                    waveLineTo(pe, wavePen, i, bankData[phase, i] + 8191.0);
                }
                else
                {
                    waveMoveTo(pe, wavePen, i, bankData[phase, i] + 8191.0);
                }
            }
        }

        // ----- gridで選択中の行にカーソル線を描画 ------------
        public void drawCursorLine(PaintEventArgs pe, int phase)
        {
            cursorPen = new Pen(Color.Aqua, 1f);
            cursorPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            DataGridView g = gridBankDataUa;
            // With no selected row the cursor falls back to row 0.
            int nRow = 0;
            switch (phase)
            {
                case U: g = gridBankDataUa; break;
                case V: g = gridBankDataUb; break;
                case W: g = gridBankDataUc; break;
            }

            // MultiSelect is off on these grids, so this loop sees at most one row.
            foreach (DataGridViewRow row in g.SelectedRows)
            {
                nRow = row.Index;
            }

            // The cursor is drawn only on a row holding data, as a vertical line over the full
            // height.
            if (bankData[phase, nRow] >= -8192)
            {
                waveLine(pe, cursorPen, nRow, 0, nRow, wyMax);
            }
        }

        public void waveLine(PaintEventArgs pe, Pen pen, double dx0, double dy0, double dx1, double dy1)
        {
            // Both ends go through axisConvert, so callers work in sample index and shifted value
            // units.
            conv p0 = axisConvert(dx0, dy0);
            conv p1 = axisConvert(dx1, dy1);
            Graphics g = pe.Graphics;
            g.DrawLine(pen, p0.x, p0.y, p1.x, p1.y);
        }

        public void waveMoveTo(PaintEventArgs pe, Pen pen, double dx, double dy)
        {
            conv p = axisConvert(dx, dy);
            Graphics g = pe.Graphics;
            // A zero-length line starts the path; the point becomes the origin for the next
            // waveLineTo.
            g.DrawLine(pen, p.x, p.y, p.x, p.y);
            last = p;
        }

        public void waveLineTo(PaintEventArgs pe, Pen pen, double dx, double dy)
        {
            conv p = axisConvert(dx, dy);
            Graphics g = pe.Graphics;
            // Draws from the previous point to this one and moves the origin on, so consecutive
            // calls form a polyline.
            g.DrawLine(pen, last.x, last.y, p.x, p.y);
            last = p;
        }

        // ----- データ座標からピクチャーボックス座標へ変換 ------------
        public conv axisConvert(double px, double py)
        {
            conv c = new conv();
            // x scales linearly from 0..wxMax to 0..pw: with pw 399, sample index 512 lands at 399
            // * 512 / 1024 = 199.5.
            c.x = (float)(pw * px / wxMax);
            // y is flipped so larger values go up, then moved down one pixel: with ph 200, dy 8191
            // gives |100 - 200| + 1 = 101, dy 16382 gives 1 and dy 0 gives 201.
            c.y = (float)(Math.Abs(ph * py / wyMax - ph) + 1);
            return c;
        }
    }
}
