using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
    public partial class FormAbout : Form
    {
        /// <summary>
        /// Main form given to the constructor; FormAbout_Load reads its bSimulation, pcrName,
        /// pcrVer and SPEC20887 every time the form loads.
        /// </summary>
        FormMain mm;
        FormIoConfiguration io;

        /// <summary>
        /// The cast throws InvalidCastException if fmMain is some other Form type. A null argument
        /// passes the cast and only fails when FormAbout_Load dereferences mm.
        /// </summary>
        public FormAbout(Form fmMain)
        {
            mm = (FormMain)fmMain;

            // Must run before SetVersionLabels, which writes to labels that InitializeComponent
            // creates.
            InitializeComponent();

            //アセンブリ情報からバージョンの表示
            this.SetVersionLabels();
            io = new FormIoConfiguration(mm);
        }

        // アセンブリ属性にアクセスするアクセサ
        private string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // Falls back to the executable's file name without extension when there is no
                // title attribute or its title is empty, so a code base ending in Talvabex.exe
                // gives Talvabex.
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length < 1)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        private string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length < 1)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        //アセンブリのバージョン情報を Labelｺﾝﾄﾛｰﾙに表示します。
        private void SetVersionLabels()
        {
            FileVersionInfo myver = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            labelProduct.Text = AssemblyTitle + "  Ver" + System.Windows.Forms.Application.ProductVersion;
            labelCopyright.Text = AssemblyCopyright;

            SetVisaModuleInfo();
        }

        // 2008/01/31  Visaモジュール情報取得
        public string sKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall"; // 取得対象のレジストリパス
        /// <summary>
        /// Visaモジュール情報取得
        /// </summary>
        private void SetVisaModuleInfo()
        {
            // 取得対象のレジストリパス
            string sKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            // Uninstallセクションを開く
            RegistryKey rkUninstall = Registry.LocalMachine.OpenSubKey(sKey, false);
            RegistryKey rkSubKey = null;

            string sName;
            string sVer;
            string sLower;

            // Cleared first so the emptiness check after the loop can tell whether any entry
            // matched.
            this.labelVisa.Text = "";
            // Uninstallセクションが存在していた場合
            if (rkUninstall != null)
            {
                // サブセクションのリストを入手
                string[] names = rkUninstall.GetSubKeyNames();

                // サブセクションを順に処理
                for (int iCnt = 0; iCnt < names.Length; iCnt++)
                {
                    // Each subkey is read inside its own try. An entry that cannot be opened, or
                    // that lacks DisplayVersion, throws on GetValue or ToString, and the empty
                    // catch moves on to the next subkey.
                    try
                    {
                        // アンインストール情報のセクションを開く
                        rkSubKey = Registry.LocalMachine.OpenSubKey(sKey + @"\" + names[iCnt], false);
                        // ソフトウェアの名称表示名を取得
                        if (rkSubKey.GetValue("DisplayName") != null)
                        {
                            sName = rkSubKey.GetValue("DisplayName").ToString();
                            // The substring tests run on a lowercased copy so they ignore case,
                            // while the label keeps the original spelling.
                            sLower = sName.ToLower();

                            //キーサイトの場合
                            if (sLower.IndexOf("ki-visa") >= 0)
                            {
                                sVer = rkSubKey.GetValue("DisplayVersion").ToString();

                                // Strips the version out of the name before appending it, so a
                                // name "A 5.0" with version 5.0 becomes "A " and then "A  Ver5.0".
                                sName = sName.Replace(sVer, "");
                                labelVisa.Text = sName + " Ver" + sVer;

                                // The first matching entry in registry enumeration order wins, and
                                // break ends the scan.
                                break;
                            }
                            //NI-VISA付属のVisa以外のアイテムを除外
                            else if (sLower.IndexOf("ni-visa") >= 0) 
                            {
                                // A name containing any of these four words skips to the next
                                // subkey instead of ending the scan, so a later entry can still
                                // match.
                                if (sLower.IndexOf("max") >= 0) { continue; }
                                if (sLower.IndexOf("provider") >= 0) { continue; }
                                if (sLower.IndexOf("runtime") >= 0) { continue; }
                                if (sLower.IndexOf("server") >= 0) { continue; }

                                sVer = rkSubKey.GetValue("DisplayVersion").ToString();
                                labelVisa.Text = sName + " Ver" + sVer;

                                break;
                            }
                            else if (sLower.IndexOf("agilent io libraries suite") >= 0)
                            {
                                sVer = rkSubKey.GetValue("DisplayVersion").ToString();
                                // 2009/11/06 Agilent IO ライブラリスイートのｾｸｼｮﾝ表示と同じにするために下記の処理を追加
                                //短縮表記を表示しないように表記変更 
                                //2023/01/17 ユーザーリクエストによりバージョン表示変更
                                labelVisa.Text = sName + "\r\n" + "Ver" + sVer;
                                break;
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // Only reached when the Uninstall key opened; without that key the label stays
                // empty instead of showing the unknown text.
                if (string.IsNullOrEmpty(labelVisa.Text))
                {
                    labelVisa.Text = uni.VisaUnknown;
                }
            }
            if (rkSubKey != null)
            {
                rkSubKey.Close();
            }
            if (rkUninstall != null)
            {
                rkUninstall.Close();
            }
        }

        private void linkLabelHP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's visible text is the document target, so changing the label text changes
            // what opens.
            FormMain.openDocument(linkLabelHP.Text);
        }

        // 2016/01/07 PCR場合通信対象が変わるのでPCRファームウェアVer表記追加
        private void FormAbout_Load(object sender, EventArgs e)
        {
            // 2020/12/07 シミュレーションモードであるか分からない場合がある為下記のように変更
            if (mm.bSimulation)
            {
                // In simulation mode nothing is read from pcrName or pcrVer. Otherwise, pcrName
                // "P" and pcrVer "1.0" give the prefix followed by " : P Ver1.0".
                labelPcrLe.Text = uni.PcrFirmwareVer + string.Format(" : {0}", uni.SimulationKakko);
            }
            else
            {
                labelPcrLe.Text = uni.PcrFirmwareVer + string.Format(" : {0} Ver{1}",mm.pcrName ,mm.pcrVer);
            }

            if (mm.SPEC20887)
                this.labelSpec.Text = "SPEC20887";
            else
                this.labelSpec.Text = "";

            // コントロールフォーカスを初期フォーカス位置（OKボタン）にする
            this.buttonOK.Select();
        }
    }
}
