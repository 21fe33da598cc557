/*
 * Edits the display and message options held in mm.dispOption and stores them as strings under the
 * current user's registry key named by mm.g_sRegKey. On load, putDispOption fills the check boxes
 * and radio buttons, and it reads the registry first only on the first fill. OK writes the
 * controls to the registry with setRegDispOption and then reads them back with getRegDispOption,
 * so mm.dispOption is refreshed from what was just saved. Booleans are stored as "True" or
 * "False", and the condition-file choice is stored as "0", "1" or "2".
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
    public partial class FormDispOption : Form
    {
        /// <summary>
        /// mm must be assigned before InitializeComponent because the Load handler uses it; the
        /// cast throws if the passed form is not a FormMain.
        /// </summary>
        public FormDispOption(Form fmMain)
        {
            // 参照の受け取り
            mm = (FormMain)fmMain;


            InitializeComponent();
        }

        private void FormMessageOption_Load(object sender, EventArgs e)
        {
            putDispOption();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Save first, then reload, so FormMain's options object picks up the values just
            // written; the button's DialogResult of OK then closes the dialog.
            setRegDispOption();
            getRegDispOption();
        }

        /// <summary>
        /// Get Informaction from Registry
        /// </summary>
        public void getRegDispOption()
        {
            RegistryKey regSubKey = Registry.CurrentUser.OpenSubKey(mm.g_sRegKey);
            try
            {
                // Three of these default to an empty string so that a missing value falls through
                // to the older key names below; the others carry their own defaults, e.g.
                // OptionWarnAppStart reads as "True" when absent.
                string sChgValAffectOutput = (string)regSubKey.GetValue("OptionChgValAffectOutput", "");
                string sChgValSeqTab = (string)regSubKey.GetValue("OptionChgValSeqTab", "");
                string sChgValRepeatAll = (string)regSubKey.GetValue("OptionChgValRepeatAll", "False");
                string sCondFileShowMsg = (string)regSubKey.GetValue("OptionChgCondFileShowMsg", "0");
                string sCondFileOpenMsg = (string)regSubKey.GetValue("OptionOpnCondFileShowMsg", "False");
                string sResultFileShowMsg = (string)regSubKey.GetValue("OptionResultFileShowMsg", "True");
                string sWarnTestStart = (string)regSubKey.GetValue("OptionWarnTestStart", "False");
                string sWarnAppStart = (string)regSubKey.GetValue("OptionWarnAppStart", "True");
                string sWarnAppClose = (string)regSubKey.GetValue("OptionWarnAppClose", "True");
                string sWarnOutputOn = (string)regSubKey.GetValue("OptionWarnOutputOn", "False");
                string sDispWaveProgress = (string)regSubKey.GetValue("OptionDispWaveProgress", "");

                // 旧形式の設定値から読み替える
                if (String.IsNullOrEmpty(sChgValAffectOutput))
                {
                    // When the newer value is absent or empty, the older key is read (default "0")
                    // and passed through mm.strToBool. Its bool result is turned into "True" or
                    // "False" so that Convert.ToBoolean below accepts it.
                    sChgValAffectOutput = mm.strToBool((string)regSubKey.GetValue("OptionIsMsgChgSts", "0")).ToString();
                }
                if (String.IsNullOrEmpty(sChgValSeqTab))
                {
                    sChgValSeqTab = mm.strToBool((string)regSubKey.GetValue("OptionIsMsgChgSeqSts", "0")).ToString();
                }
                if (String.IsNullOrEmpty(sResultFileShowMsg))
                {
                    // OptionResultFileShowMsg defaults to "True", so this older key is read only
                    // when the newer value exists but is stored empty.
                    sResultFileShowMsg = mm.strToBool((string)regSubKey.GetValue("OptionSaveResultFile", "0")).ToString();
                }
                if (String.IsNullOrEmpty(sDispWaveProgress))
                {
                    sDispWaveProgress = mm.strToBool((string)regSubKey.GetValue("OptionIsDispProgresbar", "0")).ToString();
                }

                // The assignments run in order. If one string fails to parse, e.g. "yes", the
                // exception skips the rest: earlier options take the new values and later ones
                // keep what mm.dispOption held before.
                mm.dispOption.bChgValAffectOutput = Convert.ToBoolean(sChgValAffectOutput);  // チェックされた値
                mm.dispOption.bChgValSeqTab = Convert.ToBoolean(sChgValSeqTab);     // チェックされた値
                mm.dispOption.bChgValRepeatAll = Convert.ToBoolean(sChgValRepeatAll);     // チェックされた値
                // Any integer is accepted here; putDispOption maps values other than 0, 1 or 2 to
                // the first radio button.
                mm.dispOption.nCondFileShowMsg = Convert.ToInt32(sCondFileShowMsg);     // チェックされた値
                mm.dispOption.bCondFileOpenMsg = Convert.ToBoolean(sCondFileOpenMsg);     // チェックされた値
                mm.dispOption.bResultFileShowMsg = Convert.ToBoolean(sResultFileShowMsg);     // チェックされた値
                mm.dispOption.bWarnTestStart = Convert.ToBoolean(sWarnTestStart);     // チェックされた値 
                mm.dispOption.bWarnAppStart = Convert.ToBoolean(sWarnAppStart);     // チェックされた値
                mm.dispOption.bWarnAppClose = Convert.ToBoolean(sWarnAppClose);     // チェックされた値
                mm.dispOption.bWarnOutputOn = Convert.ToBoolean(sWarnOutputOn);     // チェックされた値
                mm.dispOption.bDispWaveProgress = Convert.ToBoolean(sDispWaveProgress);     // チェックされた値
            }
            catch (Exception)
            {
                // 設定内容を無視する
            }
            finally
            {
                // レジストリを閉じる
                regSubKey.Close();
            }
        }

        /// <summary>
        /// 画面表示へ
        /// </summary>
        public void putDispOption()
        {
            // Both result-file buttons are unchecked only before the first fill, because the lines
            // below check one of them. So the registry is read once per dialog, and later calls
            // reuse mm.dispOption as it stands.
            if (radioResultFileSaveMsg.Checked == false && radioResultFileNotSave.Checked == false)
                getRegDispOption();

            try
            {
                checkChgValAffectOutput.Checked = mm.dispOption.bChgValAffectOutput;
                checkChgValSeqTab.Checked = mm.dispOption.bChgValSeqTab;
                checkChgValRepeatAll.Checked = mm.dispOption.bChgValRepeatAll;
                // The stored number selects one button: 0 selects radioCondFileSaveMsg, 1 selects
                // radioCondFileOverWrite and 2 selects radioCondFileNotSave.
                radioCondFileSaveMsg.Checked = mm.dispOption.nCondFileShowMsg == 0;
                radioCondFileOverWrite.Checked = mm.dispOption.nCondFileShowMsg == 1;
                radioCondFileNotSave.Checked = mm.dispOption.nCondFileShowMsg == 2;
                // Any other number, e.g. 5, leaves all three unchecked, so the first button is
                // selected as the fallback.
                if (radioCondFileSaveMsg.Checked == false && radioCondFileOverWrite.Checked == false && radioCondFileNotSave.Checked == false)
                {
                    radioCondFileSaveMsg.Checked = true;
                }
                checkOpenMessage.Checked = mm.dispOption.bCondFileOpenMsg;
                radioResultFileSaveMsg.Checked = mm.dispOption.bResultFileShowMsg;
                // The two result-file buttons are kept as exact opposites of the stored flag.
                radioResultFileNotSave.Checked = !radioResultFileSaveMsg.Checked;
                checkWarnTestStart.Checked = mm.dispOption.bWarnTestStart;
                checkWarnAppStart.Checked = mm.dispOption.bWarnAppStart;
                checkWarnAppClose.Checked = mm.dispOption.bWarnAppClose;
                checkWarnOutputOn.Checked = mm.dispOption.bWarnOutputOn;
                checkDispWaveProgress.Checked = mm.dispOption.bDispWaveProgress;
            }
            catch (Exception)
            {
                // 設定内容を無視する
            }
        }

        /// <summary>
        /// Set Information to Registry
        /// </summary>
        public void setRegDispOption()
        {
            // CreateSubKey opens the key for writing and creates it when it does not exist.
            RegistryKey regSubKey = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            try
            {
                // Each value is written as a bool.ToString() string, which Convert.ToBoolean in
                // getRegDispOption reads back.
                regSubKey.SetValue("OptionChgValAffectOutput", checkChgValAffectOutput.Checked.ToString());
                regSubKey.SetValue("OptionChgValSeqTab", checkChgValSeqTab.Checked.ToString());
                regSubKey.SetValue("OptionChgValRepeatAll", checkChgValRepeatAll.Checked.ToString());
                // The condition-file buttons map back to 0, 1 or 2, mirroring putDispOption; if
                // none is checked, the value stays 0.
                int i = 0;
                if (radioCondFileSaveMsg.Checked) i = 0;
                if (radioCondFileOverWrite.Checked) i = 1;
                if (radioCondFileNotSave.Checked) i = 2;
                regSubKey.SetValue("OptionChgCondFileShowMsg", i.ToString());
                regSubKey.SetValue("OptionOpnCondFileShowMsg", checkOpenMessage.Checked.ToString());
                regSubKey.SetValue("OptionResultFileShowMsg", radioResultFileSaveMsg.Checked.ToString());
                regSubKey.SetValue("OptionWarnTestStart", checkWarnTestStart.Checked.ToString());
                regSubKey.SetValue("OptionWarnAppStart", checkWarnAppStart.Checked.ToString());
                regSubKey.SetValue("OptionWarnAppClose", checkWarnAppClose.Checked.ToString());
                regSubKey.SetValue("OptionWarnOutputOn", checkWarnOutputOn.Checked.ToString());
                regSubKey.SetValue("OptionDispWaveProgress", checkDispWaveProgress.Checked.ToString());
            }
            catch (Exception)
            {
                // 設定内容を無視する
            }
            finally
            {
                // The key is closed in finally, so the handle is released even when a write throws
                // and the error is ignored.
                regSubKey.Close();
            }
        }
    }
}
