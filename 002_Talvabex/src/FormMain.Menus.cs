/*
 * Handles the main form's menu, button, check-box and grid events, and saves and restores the
 * window layout under the current user's registry key g_sRegKey. Actions that replace the loaded
 * test condition first ask through checkTestCondSave and go on only after a successful save or a
 * "No". Edits to sequence selection are followed by getSeqChecked, getCheckSeq and setTitle. The
 * DoWork handlers of the two background workers turn the shared abort, stop and error flags into
 * e.Cancel, and their RunWorkerCompleted handlers read the same flags to stop, end the test and
 * clear them. isTestStoped and dispOption.bDispWaveProgress decide whether the preview or the
 * running-wave picture is painted and shown, and the show* methods make that swap on the UI thread
 * through Invoke.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ivi.Visa.Interop;
using System.Diagnostics;
using Microsoft.Win32;

namespace Talvabex
{
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		// Form終了時の状態を保存
		private void SaveMainFormSetting()
		{
			// A minimized form saves nothing, so the registry keeps the last normal or maximized
			// layout.
			if( this.WindowState == FormWindowState.Minimized )
				return;

			Microsoft.Win32.RegistryKey regkey = null;
			try{
				// CreateSubKey opens the key for writing or creates it. Any exception in this
				// block is swallowed and the key is closed in finally, so values written before a
				// failure stay stored.
				regkey = Registry.CurrentUser.CreateSubKey(g_sRegKey);

				int iWindowState;

				// Maximized is stored as 1 and every other state as 0; LoadMainFormSetting turns
				// any value other than 1 back into Normal.
				if ( this.WindowState == FormWindowState.Maximized ) {
					iWindowState = 1;
				} else {
					iWindowState = 0;
				}

				// As we utilize the RestoreBounds property of the form, we achieve what we require
				// regardless of the current state of the FormWindowState
				Rectangle myRectangel = (iWindowState == 1) ? RestoreBounds : Bounds;

				// Integers are written as DWORD so that the (int) casts in LoadMainFormSetting
				// succeed when reading them back.
				regkey.SetValue("FormHeight", myRectangel.Height ,RegistryValueKind.DWord);
				regkey.SetValue("FormWidth",  myRectangel.Width, RegistryValueKind.DWord);
				regkey.SetValue("FormLeft",   myRectangel.Location.X, RegistryValueKind.DWord);
				regkey.SetValue("FormTop",    myRectangel.Location.Y, RegistryValueKind.DWord);
				regkey.SetValue("WindowState", iWindowState, RegistryValueKind.DWord);

				regkey.SetValue("Splitter1",  this.splitterMain.SplitPosition, RegistryValueKind.DWord);
				regkey.SetValue("Splitter2",  this.splitWave.SplitterDistance, RegistryValueKind.DWord);

				regkey.SetValue("PreViewRatio", gPreViewRatio, RegistryValueKind.DWord);
				// The three display flags are stored as the strings "0" or "1", not as DWORDs, and
				// are read back as strings through strToBool. If one side changed the value kind,
				// the other side's cast would throw and the rest of that call would be skipped.
				regkey.SetValue("DispA", string.Format("{0}",boolToInt(checkDispA.Checked)));
				regkey.SetValue("DispB", string.Format("{0}",boolToInt(checkDispB.Checked)));
				regkey.SetValue("DispC", string.Format("{0}",boolToInt(checkDispC.Checked)));

			} catch { } finally { if(regkey != null) regkey.Close(); }
		}

		// start-up時にMainの状態を保存
		private void LoadMainFormSetting()
		{
			Microsoft.Win32.RegistryKey regkey = null;
			try{
				// The key is opened read-only. When it does not exist the method returns and the
				// designer layout stays.
				regkey = Registry.CurrentUser.OpenSubKey(g_sRegKey,false);

				if (regkey == null) return;
				//Top left width height
				int iHeight				 = (int) regkey.GetValue("FormHeight",710);
				// Missing values fall back to these defaults: 920 by 710, position -1,-1 (which
				// triggers centring below), splitters 306 and 110, all three display boxes checked
				// and preview ratio 0.
				int iWidth				 = (int) regkey.GetValue("FormWidth",920);
				int iFormLeft			 = (int) regkey.GetValue("FormLeft",-1);
				int iFormTop			 = (int) regkey.GetValue("FormTop",-1);
				int iWindowState		 = (int) regkey.GetValue("WindowState",0);
				int iWinMainSplitter	 = (int) regkey.GetValue("Splitter1",306);
				int iWinWaveSplitter	 = (int) regkey.GetValue("Splitter2",110);
				bool b411PhaseLine		 = strToBool((string)regkey.GetValue("DispA", "1"));
				bool b411PhaseSelectUa	 = strToBool((string)regkey.GetValue("DispB", "1"));
				bool b411PhaseSelectUb	 = strToBool((string)regkey.GetValue("DispC", "1"));
				// gPreViewRatio is assigned before the validity checks, so it is restored even
				// when the stored geometry is rejected.
				gPreViewRatio          = (int) regkey.GetValue("PreViewRatio", 0);

				// A zero size, or a coordinate at or below -30000, ends the load here. The
				// location, size, state, splitters and display check boxes then keep their current
				// values.
				if (iHeight==0 || iWidth==0) return;
				if (iFormLeft <= -30000|| iFormTop <= -30000 )return;

				// The form is centred in its screen's working area only when both coordinates are
				// negative. For example, a 1920 by 1040 area and the default 920 by 710 give (500,
				// 165). A single negative coordinate is used as stored.
				if (iFormLeft < 0 && iFormTop < 0) {
					int wa=System.Windows.Forms.Screen.GetWorkingArea(this).Width;
					int ws=System.Windows.Forms.Screen.GetWorkingArea(this).Height;
					System.Drawing.Point startPoint = new System.Drawing.Point((wa-iWidth)/2,(ws-iHeight)/2);
					this.Location = startPoint;	// フォーム位置(センター)
				} else {
					System.Drawing.Point startPoint = new System.Drawing.Point(iFormLeft,iFormTop);
					this.Location = startPoint;	// 前回のフォーム位置はここで指定
				}

				// Size
				this.Width = iWidth;
				this.Height= iHeight;;

				// Window state is set after location and size, so a maximized form has already
				// received the stored normal bounds.
				if ( iWindowState == 1 ) {
					this.WindowState = FormWindowState.Maximized;
				} else {
					this.WindowState = FormWindowState.Normal;
				}

				// Splitter
				this.splitterMain.SplitPosition = iWinMainSplitter;
				// The splitter values are assigned without range checks. An out-of-range
				// SplitterDistance throws, the empty catch absorbs it, and the display check boxes
				// then stay unrestored.
				this.splitWave.SplitterDistance = iWinWaveSplitter;
				this.checkDispA.Checked = b411PhaseLine;
				this.checkDispB.Checked = b411PhaseSelectUa;
				this.checkDispC.Checked = b411PhaseSelectUb;

			} catch { } finally { if(regkey!=null) regkey.Close(); }
		}

		/// <summary>
		/// Only on Win32NT with a major version below 6 does the RadioButton that raised the event
		/// change colour. Checked gives a fixed ARGB 255,240,240,64 background; unchecked restores
		/// the control colour and the visual-style background. On every other platform or version
		/// this handler changes nothing.
		/// </summary>
		private void largeBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			OperatingSystem os = Environment.OSVersion;
			RadioButton rdo = (RadioButton)sender;

			if (os.Platform == PlatformID.Win32NT && os.Version.Major < 6)
			{
				if(rdo.Checked)
				{
					rdo.BackColor = Color.FromArgb(255, 240, 240, 64);
				}
				else
				{
					rdo.BackColor = SystemColors.Control;
					rdo.UseVisualStyleBackColor = true;
				}
			}

		}

		private void menuEdit_Click(object sender, System.EventArgs e)
		{
		}

		private void menuEdit_DropDownOpened(object sender, System.EventArgs e)
		{
			// While running or sending, the class items are only switched off, never on. When
			// idle, SetClassMenuStatus and SetSeqTabPasteMenuStatus decide their state, so the
			// paste item is refreshed only then.
			if (bRun() || bSend)
			{
				if (menuEditClass1.Enabled)  { menuEditClass1.Enabled  = false; }
				if (menuEditClass2.Enabled)  { menuEditClass2.Enabled  = false; }
				if (menuEditClass3.Enabled)  { menuEditClass3.Enabled  = false; }
			}
			else
			{
				SetClassMenuStatus();
				SetSeqTabPasteMenuStatus();
			}

			// Both zoom items are off while the running-wave picture shows. Otherwise
			// gPreViewRatio bounds them: at 0 only Zoom Out is enabled, at 8 only Zoom In, and
			// between those both are enabled.
			if (this.pictureRunWave.Visible)
			{
				menuEditZoomIn.Enabled  = false;
				menuEditZoomOut.Enabled = false;
			}
			else
			{
				menuEditZoomIn.Enabled  = (gPreViewRatio > 0);
				menuEditZoomOut.Enabled = (gPreViewRatio < 8);
			}
		}


		private void menuEditClassLevel_Click(object sender, System.EventArgs e)
		{
			// SelectEditClassLevel runs first. The check marks are then moved to the clicked item
			// alone, and the sequence selection and title are recomputed for the selected large
			// button.
			SelectEditClassLevel(sender,e);

			ClearClassMenuCheck();
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			item.Checked = true;
			getSeqChecked(getSelectedLargeBtn());
			getCheckSeq();
			setTitle();
		}

		private void menuFileNew_Click(object sender, System.EventArgs e)
		{
			DialogResult ret=checkTestCondSave();

			switch(ret){
				case DialogResult.Yes:	//「はい」の場合保存ダイアログを開く
					// A new condition is created only when saveTestConditionXml reports success,
					// so a cancelled or failed save keeps the current one.
					if (saveTestConditionXml(true))
						createNewTestCondition();
					break;
				case DialogResult.No:	//「いいえ」の場合保存せずに新規作成する
					createNewTestCondition();
					break;
				case DialogResult.Cancel:	//「キャンセル」の場合メソッドから抜ける
					break;
			}
		}

		private void menuFileOpen_Click(object sender, System.EventArgs e)
		{
			DialogResult ret=checkTestCondSave();
			switch(ret){
				case DialogResult.Yes:	//「はい」の場合保存ダイアログを開く
					// A cancelled save dialog does not go on to open a file.
					if (saveTestConditionXml(true))
						openTestConditionXml();
					break;
				case DialogResult.No:	//「いいえ」の場合保存せずに開く
					openTestConditionXml();
					break;
				case DialogResult.Cancel:	//「キャンセル」の場合メソッドから抜ける
					break;
			}
			// clickLargeBtn runs after every outcome, including Cancel and a failed save, so the
			// large-button view is refreshed even when no file was opened.
			clickLargeBtn();
		}

		private void menuFileSaveTestCondition_Click(object sender, System.EventArgs e)
		{
			// Save passes true and Save As passes false. The new, open and recent-file paths all
			// save with true.
			saveTestConditionXml(true);
		}

		private void menuFileSaveAsTestCondition_Click(object sender, System.EventArgs e)
		{
			saveTestConditionXml(false);
		}
		
		private void menuFileSaveAsTestResult_Click(object sender, System.EventArgs e)
		{
			saveTestResult();
		}

		private void menuEditCopy_Click(object sender, System.EventArgs e)
		{
			SeqTabCopy();
		}

		private void menuEditPaste_Click(object sender, System.EventArgs e)
		{
			int selectedLarge;

			selectedLarge = getSelectedLargeBtn();

			// Paste goes ahead only when ClipCond.bReady is true at the selected large button's
			// index; otherwise the click does nothing.
			if (ClipCond.bReady[selectedLarge] == false)
			{
				return;
			}

			SeqTabPaste();
		}

		private void menuEditCopyNext_Click(object sender, System.EventArgs e)
		{
			int tabindex = gSelectTab;
			// From tab 9 or higher the handler returns, so the target tab gSelectTab+1 never
			// exceeds 9. For example, from tab 3 it copies, selects tab 4, then pastes. SeqTabCopy
			// runs before the tab change and SeqTabPaste after it.
			if (tabindex >= 9) {
				return;
			}

			SeqTabCopy();
			tabSeq.SelectedIndex = tabindex + 1;
			SeqTabPaste();
		}

		private void menuFileRecentHistory0_Click(object sender, System.EventArgs e)
		{
			// This is the shared handler for the recent-file items. Item 0 itself is ignored, and
			// items 1 to 8 open recent entries 0 to 7. Any other sender goes through the save
			// prompt but opens nothing.
			if (sender == menuFileRecentHistory0)
			{
				return;
			}

			bool bOpenFlag = false;
			DialogResult ret = checkTestCondSave();

			switch(ret){
				case DialogResult.Yes:	// Yesなら保存ダイアログへ進む
					bOpenFlag = saveTestConditionXml(true);
					break;
				case DialogResult.No:	// Noなら履歴ファイルを開く
					bOpenFlag = true;
					break;
				case DialogResult.Cancel:	// Cancelなら履歴ファイルは開かない
					bOpenFlag = false;
					break;
			}

			// An unexpected dialog result leaves bOpenFlag false, just as Cancel or a save
			// returning false does.
			if (bOpenFlag == false) return;

			if (sender == menuFileRecentHistory1)
			{
				openTestConditionRecentXml(0);
			}
			else if (sender == menuFileRecentHistory2)
			{
				openTestConditionRecentXml(1);
			}
			else if (sender == menuFileRecentHistory3)
			{
				openTestConditionRecentXml(2);
			}
			else if (sender == menuFileRecentHistory4)
			{
				openTestConditionRecentXml(3);
			}
			else if (sender == menuFileRecentHistory5)
			{
				openTestConditionRecentXml(4);
			}
			else if (sender == menuFileRecentHistory6)
			{
				openTestConditionRecentXml(5);
			}
			else if (sender == menuFileRecentHistory7)
			{
				openTestConditionRecentXml(6);
			}
			else if (sender == menuFileRecentHistory8)
			{
				openTestConditionRecentXml(7);
			}
		}

		private void menuOptionFactoryDefault_Click(object sender, System.EventArgs e)
		{
			// The confirmation text is uni.infoDefaultAll with "\r\n" as its first format
			// argument. Each Refresh after a dialog repaints the area the dialog covered.
			string msg = string.Format(uni.infoDefaultAll, "\r\n");

			dlg = new FormDialog("Question", msg, 1, getCenter());

			DialogResult ret = dlg.ShowDialog();
			this.Refresh();
			if (ret != DialogResult.OK) return;

			bool						retDefault;

			retDefault = setFactoryDefault();
			this.Refresh();

			// Only a successful reset selects tab 0 and shows the information dialog. setTitle and
			// the repaint run in either case.
			if (retDefault)
			{
				tabSeq.SelectedIndex = 0; // 「共通」タブを表示する
				dlg = new FormDialog("Information", uni.infoReturnToDefault, 4, getCenter());
				dlg.ShowDialog();
			}
			setTitle();
			this.Refresh();
		}

		private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void tabSeq_Resize(object sender, System.EventArgs e)
		{
			setComboBoxWidth();
		}

		private void dataGrid_Leave(object sender, System.EventArgs e)
		{
			DataGridView dg = (DataGridView)sender;
			// Leaving the grid clears its current cell, so no cell stays current after focus moves
			// elsewhere.
			dg.CurrentCell=null;
		}


		private void FormMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Every form paint redraws both progress displays.
			drawProgress();
			drawSendProgress();
		}

		private void menuFileResultFileOptions_Click(object sender, System.EventArgs e)
		{
			FormResultFileOption dlg = new FormResultFileOption(this);
			dlg.ShowDialog();
			this.Refresh();
		}

		private void radio411_CheckedChanged(object sender, System.EventArgs e)
		{
			// The five phase and line selection controls are enabled only when gWiringMethod
			// equals meth_3P and radioShort1 is unchecked. The handler reads control state rather
			// than the sender, so any radio in the group gives the same result.
			bool bEnabled = gWiringMethod == meth_3P
				&& radioShort1.Checked == false;

			check411PhaseSelectUa.Enabled = bEnabled;
			check411PhaseSelectUb.Enabled = bEnabled;
			check411PhaseSelectUc.Enabled = bEnabled;
			panel411LineVoltSelect.Enabled = bEnabled;
			button411PheseSelectCopy.Enabled = bEnabled;
		}

		private void radio413_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void radio414_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void radio429_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void radio417_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void radio434_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same rule as radio411_CheckedChanged, with radio434Short as the radio that disables
			// the controls.
			bool bEnabled = gWiringMethod == meth_3P
				&& radio434Short.Checked == false;

			check434PhaseSelectUa.Enabled = bEnabled;
			check434PhaseSelectUb.Enabled = bEnabled;
			check434PhaseSelectUc.Enabled = bEnabled;
			panel434LineVoltSelect.Enabled = bEnabled;
			button434PheseSelectCopy.Enabled = bEnabled;

		}

		private void menuHelpContentsJ_Click(object sender, System.EventArgs e)
		{
			string locationPath   = System.Windows.Forms.Application.StartupPath;
			// This is the base name searched for in the startup folder. The first file whose name
			// contains it and whose extension is exactly ".chm" replaces it, in whatever order
			// GetFiles returns. The extension test is case-sensitive.
			string executeChmName = "QuickImmunitySequncer2_J";

			DirectoryInfo info1 = new DirectoryInfo(locationPath);
			foreach (FileInfo f1 in info1.GetFiles()) {
				if (f1.Name.IndexOf(executeChmName) > -1 && f1.Extension == ".chm") {
					executeChmName = f1.Name;		// 拡張子 .chm のファイル名取得
					break;
				}
			}
			try
			{
				// When nothing matched, the bare base name with no extension is passed on. Any
				// exception from openDocument leads to the warning below.
				openDocument(Path.Combine(locationPath, executeChmName));
			}
			catch
			{
				// The warning lists the searched pattern as name plus "*.chm" and the startup
				// folder, with "\r\n" as the line-break argument.
				string message = string.Format(uni.ManualChmNotfound, executeChmName + "*.chm", locationPath, "\r\n") + "     ";
				using (FormDialog dlg = new FormDialog("Warning", message, 0, getCenter()))
				{
					dlg.ShowDialog();
				}
			}
		}

		private void menuHelpContentsE_Click(object sender, System.EventArgs e)
		{
			string locationPath   = System.Windows.Forms.Application.StartupPath;
			// Same search and fallback as menuHelpContentsJ_Click, using the other base name.
			string executeChmName = "QuickImmunitySequncer2_E";

			DirectoryInfo info1 = new DirectoryInfo(locationPath);
			foreach (FileInfo f1 in info1.GetFiles()) {
				if (f1.Name.IndexOf(executeChmName) > -1 && f1.Extension == ".chm") {
					executeChmName = f1.Name;		// 拡張子 .chm のファイル名取得
					break;
				}
			}
			try
			{
				openDocument(Path.Combine(locationPath, executeChmName));
			}
			catch
			{
				string message = string.Format(uni.ManualChmNotfound, executeChmName + "*.chm", locationPath, "\r\n") + "     ";
				using (FormDialog dlg = new FormDialog("Warning", message, 0, getCenter()))
				{
					dlg.ShowDialog();
				}
			}
		}

		private void menuHelpUsersManualJ_Click(object sender, System.EventArgs e)
		{
			string locationPath = System.Windows.Forms.Application.StartupPath;

			// Same search as the help-contents handlers, but matching ".pdf" files and showing
			// uni.ManualPdfNotfound on failure.
			string executePdfName = "QuickImmunitySequncer2_J";

			DirectoryInfo info1 = new DirectoryInfo(locationPath);
			foreach (FileInfo f1 in info1.GetFiles()) {
				if (f1.Name.IndexOf(executePdfName) > -1 && f1.Extension == ".pdf")	{

					executePdfName = f1.Name;		// 拡張子 .pdf のファイル名取得
					break;
				}
			}
			try
			{
				openDocument(Path.Combine(locationPath, executePdfName));
			}
			catch
			{
				string message = string.Format(uni.ManualPdfNotfound, executePdfName + "*.pdf", locationPath, "\r\n") + "     ";
				using (FormDialog dlg = new FormDialog("Warning", message, 0, getCenter()))
				{
					dlg.ShowDialog();
				}
			}
		}

		private void menuHelpUsersManualE_Click(object sender, System.EventArgs e)
		{
			string locationPath = System.Windows.Forms.Application.StartupPath;

			// Same as menuHelpUsersManualJ_Click, with the other base name.
			string executePdfName = "QuickImmunitySequncer2_E";

			DirectoryInfo info1 = new DirectoryInfo(locationPath);
			foreach (FileInfo f1 in info1.GetFiles()) {
				if (f1.Name.IndexOf(executePdfName) > -1 && f1.Extension == ".pdf")	{
					executePdfName = f1.Name;		// 拡張子 .pdf のファイル名取得
					break;
				}
			}
			try
			{
				openDocument(Path.Combine(locationPath, executePdfName));
			}
			catch
			{
				string message = string.Format(uni.ManualPdfNotfound, executePdfName + "*.pdf", locationPath, "\r\n") + "     ";
				using (FormDialog dlg = new FormDialog("Warning", message, 0, getCenter()))
				{
					dlg.ShowDialog();
				}
			}
		}

		// Opens a help file or web address with the program the desktop gives its type. On Unix,
		// Mono's shell execute never reaches the desktop's opener, so xdg-open is started for it; a
		// missing file throws there as the shell does.
		internal static void openDocument(string path)
		{
			if (Environment.OSVersion.Platform != PlatformID.Unix)
			{
				// Outside Unix the path goes straight to Process.Start, which by default lets the
				// shell pick the program.
				System.Diagnostics.Process.Start(path);
				return;
			}
			// Strings starting with "http" skip the existence check. Anything else that is not an
			// existing file throws FileNotFoundException, which the help handlers catch to show
			// their warning.
			if (!File.Exists(path) && !path.StartsWith("http"))
			{
				throw new FileNotFoundException(path);
			}
			// The path is wrapped in double quotes so that a path with spaces stays one argument.
			// With UseShellExecute false, xdg-open is started directly as a process.
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + path + "\"");
			info.UseShellExecute = false;
			System.Diagnostics.Process.Start(info);
		}

		private void buttonCheckAll_Click(object sender, System.EventArgs e)
		{
			// Only enabled sequence boxes are checked, whereas buttonUnCheckAll_Click clears all
			// ten regardless of Enabled.
			if (checkSeq1.Enabled) { checkSeq1.Checked = true; }
			if (checkSeq2.Enabled) { checkSeq2.Checked = true; }
			if (checkSeq3.Enabled) { checkSeq3.Checked = true; }
			if (checkSeq4.Enabled) { checkSeq4.Checked = true; }
			if (checkSeq5.Enabled) { checkSeq5.Checked = true; }
			if (checkSeq6.Enabled) { checkSeq6.Checked = true; }
			if (checkSeq7.Enabled) { checkSeq7.Checked = true; }
			if (checkSeq8.Enabled) { checkSeq8.Checked = true; }
			if (checkSeq9.Enabled) { checkSeq9.Checked = true; }
			if (checkSeq10.Enabled) { checkSeq10.Checked = true; }

			// After the boxes change, the checked sequences are re-read for the selected large
			// button and the title is updated before the preview repaints.
			getSeqChecked(getSelectedLargeBtn());
			getCheckSeq();
			setTitle();

			// 428は Nominal freqはFlat波形1のOutputFrequencyに合わせる
			if (LargeBtn428.Checked)
			{
				TTestCond.dNomFreq[5] = TTestCond.FreqVari[0].dFreq1;
			}
			pictureWave_Refresh();
		}

		private void buttonUnCheckAll_Click(object sender, System.EventArgs e)
		{
			// Disabled boxes are cleared too.
			checkSeq1.Checked = false;
			checkSeq2.Checked = false;
			checkSeq3.Checked = false;
			checkSeq4.Checked = false;
			checkSeq5.Checked = false;
			checkSeq6.Checked = false;
			checkSeq7.Checked = false;
			checkSeq8.Checked = false;
			checkSeq9.Checked = false;
			checkSeq10.Checked = false;

			getSeqChecked(getSelectedLargeBtn());
			getCheckSeq();
			setTitle();

			// 428は Nominal freqはFlat波形1のOutputFrequencyに合わせる
			if (LargeBtn428.Checked)
			{
				TTestCond.dNomFreq[5] = TTestCond.FreqVari[0].dFreq1;
			}
			pictureWave_Refresh();
		}

		private void backgroundSend_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// bBusy is raised on the worker thread and lowered in
			// backgroundSend_RunWorkerCompleted whatever the outcome. Abort, stop or a run error
			// each set e.Cancel, so the completed handler sees Cancelled.
			this.bBusy = true;
			progRun(e);

			if (bAbortClicked)
			{
				e.Cancel = true;
			}
			if (bStopClicked)
			{
				e.Cancel = true;
			}
			if(bRunError)
			{
				e.Cancel=true;
			}
		}

		private void backgroundSend_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
		}

		private void backgroundSend_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// On cancellation, if 411 is selected and bDsiUsed or bIt01Used is set, only the abort
			// calls for the used flags run. In every other case the "PROG:STAT STOP" command goes
			// through io.wtPcr and interharmonic running is cleared.
			bool	bFlicker = this.bDsiUsed || this.bIt01Used;
			if(e.Cancelled)
			{
				if ( this.LargeBtn411.Checked && (bFlicker == true) )
				{
					if ( bDsiUsed)
					{
						io.wtDsiAbort();
					}

					if (bIt01Used)
					{
						io.wtItAbort();
					}
				}
				else
				{
					io.wtPcr("PROG:STAT STOP");
					this.bRunInterHarm = false;
				}

				// OutpOff runs only for abort, not for stop. Both flags are read here before being
				// cleared below, so clearing them earlier would skip OutpOff.
				if ( this.bAbortClicked )
				{
					this.OutpOff();
				}
				this.procTestEnd();

				if ( this.bAbortClicked )
				{
					bAbortClicked = false;
				}

				if ( this.bStopClicked )
				{
					bStopClicked = false;
				}

				// These resets happen only on cancellation. A normal completion leaves bSend and
				// the toolbar buttons untouched here.
				this.toolButtonAbort.Enabled = true;
				this.toolButtonStop.Enabled = true;
				bSend = false;
			}
			this.bBusy = false;	// 自動駆動中は手動操作禁止とする
		}

		private void backgroundNext_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			BackgroundWorker b = (BackgroundWorker)sender;
			// bNextInter stays true until backgroundNext_RunWorkerCompleted clears it after any
			// outcome. Unlike the send worker, a run error does not cancel here.
			bNextInter = true;
			progInterEdit(b);
			if (bAbortClicked)
			{
				e.Cancel = true;
			}
			if (bStopClicked)
			{
				e.Cancel = true;
			}
		}

		private void backgroundNext_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// Runs when the worker reports progress. It shows the bank number from realBank while
			// bSendInter is set, and blanks the label otherwise.
			if(bSendInter)
				labelInterSend.Text = string.Format(uni.infoSendBank, realBank.ToString());
			else
				labelInterSend.Text = "";
		}

		private void backgroundNext_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if(e.Cancelled)
			{
				// Cancellation here always sends the stop command, with no flicker branch. It also
				// clears bSendInter, which the send worker's handler leaves alone.
				io.wtPcr("PROG:STAT STOP");
				this.bRunInterHarm = false;

				if ( this.bAbortClicked )
				{
					this.OutpOff();
				}
				this.procTestEnd();

				if ( this.bAbortClicked )
				{
					bAbortClicked = false;
				}

				if ( this.bStopClicked )
				{
					bStopClicked = false;
				}
				this.toolButtonAbort.Enabled = true;
				this.toolButtonStop.Enabled = true;
				bSend = false;
				bSendInter = false;
			}
			bNextInter = false;
		}

		private void labelRemain_TextChanged(object sender, System.EventArgs e)
		{
			if (LargeBtn413.Checked)
			{
				// The test ends from the remaining-time label only when 413 is selected,
				// FlatCurve[0].nOption is 2, 6 or 7, and the label text equals uni.stateFinish.
				if ((TTestCond.FlatCurve[0].nOption==2) || (TTestCond.FlatCurve[0].nOption==6) || (TTestCond.FlatCurve[0].nOption==7))
				{
					if(labelRemain.Text == uni.stateFinish)
					{
						// Meister Curve 選択時の処理 JLT4と同様にTestEndとする
						this.procTestEnd();
					}
				}
			}
		}

		private void radio411PhaseLine_Click(object sender, System.EventArgs e)
		{
			int tabIndex = tabSeq.SelectedIndex;
			// compValue's result is ignored here. The radio state is then stored in the selected
			// tab's VoltDips entry.
			compValue(TTestCond.VoltDips[tabIndex].pMethod.bLine, radio411LineVolt.Checked);
			TTestCond.VoltDips[tabIndex].pMethod.bLine = radio411LineVolt.Checked;

			chkRadio411PhaseSelect();

			setTitle();
			this.Refresh();
		}

		private void check411PhaseSelect_Click(object sender, System.EventArgs e)
		{
			int tabIndex = tabSeq.SelectedIndex;
			// Because of the && chain, the bUb comparison runs only if the bUa one returned false,
			// and bUc only if both did. All three fields are stored afterwards regardless.
			if (!compValue(TTestCond.VoltDips[tabIndex].pMethod.bUa, check411PhaseSelectUa.Checked)
				&& !compValue(TTestCond.VoltDips[tabIndex].pMethod.bUb, check411PhaseSelectUb.Checked))
			{
				compValue(TTestCond.VoltDips[tabIndex].pMethod.bUc, check411PhaseSelectUc.Checked);
			}
			TTestCond.VoltDips[tabIndex].pMethod.bUa = check411PhaseSelectUa.Checked;
			TTestCond.VoltDips[tabIndex].pMethod.bUb = check411PhaseSelectUb.Checked;
			TTestCond.VoltDips[tabIndex].pMethod.bUc = check411PhaseSelectUc.Checked;

			chkRadio411PhaseSelect();

			setTitle();
			this.Refresh();
		}

		private void radio411LineSelect_Click(object sender, System.EventArgs e)
		{
			int tabIndex = tabSeq.SelectedIndex;
			// Same short-circuit order as the phase check boxes, for the Uab, Ubc and Uca line
			// selections.
			if (!compValue(TTestCond.VoltDips[tabIndex].pMethod.bUab, radio411PhaseSelectUab.Checked)
				&& !compValue(TTestCond.VoltDips[tabIndex].pMethod.bUbc, radio411PhaseSelectUbc.Checked))
			{
				compValue(TTestCond.VoltDips[tabIndex].pMethod.bUca, radio411PhaseSelectUca.Checked);
			}
			TTestCond.VoltDips[tabIndex].pMethod.bUab = radio411PhaseSelectUab.Checked;
			TTestCond.VoltDips[tabIndex].pMethod.bUbc = radio411PhaseSelectUbc.Checked;
			TTestCond.VoltDips[tabIndex].pMethod.bUca = radio411PhaseSelectUca.Checked;

			chkRadio411PhaseSelect();

			setTitle();
			this.Refresh();
		}

		private void radio434PhaseLine_Click(object sender, System.EventArgs e)
		{
			int tabIndex = this.tabSeq.SelectedIndex;
			// Same as radio411PhaseLine_Click, but on VoltDips16A.
			compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bLine, radio434LineVolt.Checked);
			TTestCond.VoltDips16A[tabIndex].pMethod.bLine = radio434LineVolt.Checked;

			chkRadio434PhaseSelect();

			setTitle();
			this.Refresh();
		}

		private void check434PhaseSelect_Click(object sender, System.EventArgs e)
		{
			int tabIndex = tabSeq.SelectedIndex;
			if (!compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bUa, check434PhaseSelectUa.Checked)
				&& !compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bUb, check434PhaseSelectUb.Checked))
			{
				compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bUc, check434PhaseSelectUc.Checked);
			}
			TTestCond.VoltDips16A[tabIndex].pMethod.bUa = check434PhaseSelectUa.Checked;
			TTestCond.VoltDips16A[tabIndex].pMethod.bUb = check434PhaseSelectUb.Checked;
			TTestCond.VoltDips16A[tabIndex].pMethod.bUc = check434PhaseSelectUc.Checked;

			chkRadio434PhaseSelect();

			setTitle();
			this.Refresh();
		}

		private void radio434LineSelect_Click(object sender, System.EventArgs e)
		{
			int tabIndex = tabSeq.SelectedIndex;
			if (!compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bUab, radio434PhaseSelectUab.Checked)
				&& !compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bUbc, radio434PhaseSelectUbc.Checked))
			{
				compValue(TTestCond.VoltDips16A[tabIndex].pMethod.bUca, radio434PhaseSelectUca.Checked);
			}
			TTestCond.VoltDips16A[tabIndex].pMethod.bUab = radio434PhaseSelectUab.Checked;
			TTestCond.VoltDips16A[tabIndex].pMethod.bUbc = radio434PhaseSelectUbc.Checked;
			TTestCond.VoltDips16A[tabIndex].pMethod.bUca = radio434PhaseSelectUca.Checked;

			chkRadio434PhaseSelect();

			setTitle();
			this.Refresh();
		}

		private void button413AllTrgChk_Click(object sender, System.EventArgs e)
		{
			// The sweep grid is the default. Flat curve and over swing return without changes.
			// Later tests override earlier ones, so the last checked radio in this list picks the
			// grid. Column 0 of every row is then set true.
			DataGridView dgSel = this.dataGrid413Sweep;

			if(radio413FlatCurve1.Checked)
			{
				return;
			}
			if(radio413OverSwing1.Checked)
			{
				return;
			}
			if(radio413FreqSweep1.Checked)
				dgSel = this.dataGrid413Sweep;
			if(radio413OddNonMultiple31.Checked)
				dgSel = this.dataGrid413OddNonMultiple;
			if(radio413OddMultiple31.Checked)
				dgSel = this.dataGrid413OddMultiple;
			if(radio413EvenHarmonics1.Checked)
				dgSel = this.dataGrid413EvenHarmonics;
			if(radio413Interharmonics1.Checked)
				dgSel = this.dataGrid413InterHarm;
			if (radio413MeisterCurve1.Checked)
				dgSel = this.dataGrid413MeisterCurve;

			for(int i=0; i<dgSel.RowCount; i++)
				dgSel[0,i].Value = true;
			setTitle();
			pictureWave_Refresh();
		}

		private void button413AllTrgUnChk_Click(object sender, System.EventArgs e)
		{
			// Mirrors button413AllTrgChk_Click, writing false into column 0.
			DataGridView dgSel = this.dataGrid413Sweep;

			if(radio413FlatCurve1.Checked)
			{
				return;
			}
			if(radio413OverSwing1.Checked)
			{
				return;
			}
			if(radio413FreqSweep1.Checked)
				dgSel = this.dataGrid413Sweep;
			if(radio413OddNonMultiple31.Checked)
				dgSel = this.dataGrid413OddNonMultiple;
			if(radio413OddMultiple31.Checked)
				dgSel = this.dataGrid413OddMultiple;
			if(radio413EvenHarmonics1.Checked)
				dgSel = this.dataGrid413EvenHarmonics;
			if(radio413Interharmonics1.Checked)
				dgSel = this.dataGrid413InterHarm;
			if (radio413MeisterCurve1.Checked)
				dgSel = this.dataGrid413MeisterCurve;

			for(int i=0; i<dgSel.RowCount; i++)
				dgSel[0,i].Value = false;
			setTitle();
			pictureWave_Refresh();
		}

		private void button411PheseSelectCopy_Click(object sender, System.EventArgs e)
		{
			int tabIndex = this.tabSeq.SelectedIndex;
			// The 411 button passes 0 and the 434 button passes 7 as the first argument, together
			// with the current tab.
			linkagePhaseLineSelect(0, tabIndex);
		}

		private void button434PheseSelectCopy_Click(object sender, System.EventArgs e)
		{
			int tabIndex = this.tabSeq.SelectedIndex;
			linkagePhaseLineSelect(7, tabIndex);
		}

		private void checkDispABC_Click(object sender, System.EventArgs e)
		{
			// Refresh reaches the previews through OnInvalidated.
			this.Refresh();
		}

		private void pictureWave_Paint2(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if( bWavePaintEnable )
			{
				// Painting is skipped entirely while bWavePaintEnable is false. The running-wave
				// drawing is used only during a test with progress display on; otherwise the
				// preview is drawn.
				if(this.isTestStoped == false && dispOption.bDispWaveProgress == true)
				{
					pictureRunWave_Paint(sender, e);
				}
				else
				{
					pictureWave_Paint(sender, e);
				}
			}
		}

		internal void showProgDelegate()
		{
			// Hides the preview and lays out the repeat counter. The number is centred under the
			// title 15 px below it, with the divider and maximum stacked 1 px apart at the same
			// left. For example, a title at left 1 with width 100 gives base 51, and a 40 px
			// number gives left 31.
			this.pictureWave.Visible			= false;
			this.panelDispPhaseCheckBoxBase.Visible = false;
			this.labelMonRepeatAllTitle.Location = new Point( 1 , 1);

			int iTop = this.labelMonRepeatAllTitle.Bottom + 15;
			int iBase = this.labelMonRepeatAllTitle.Left
				+ (this.labelMonRepeatAllTitle.Width / 2);

			int iLeft = iBase - (this.labelMonRepeatAllNum.Width / 2);

			this.labelMonRepeatAllNum.Location = new Point(iLeft, iTop);
			iTop = this.labelMonRepeatAllNum.Bottom + 1;
			this.labelMonRepeatAllDivLine.Location = new Point(iLeft,iTop);
			iTop = this.labelMonRepeatAllDivLine.Bottom + 1;

			this.labelMonRepeatAllMax.Location = new Point(iLeft,iTop);
			this.pictureRunWave.Visible			= true;
			this.panelMonRepeatAll.Visible		= true;
			this.splitWave.Panel1.AutoScroll	= false;
			this.labelMonRepeatAllNum.Text		= exec.Loop.ToString();

			this.labelMonRepeatAllMax.Text		= this.getNRepeatAll().ToString();
		}
		internal void showPreviewDelegate()
		{
			// The phase check-box panel is shown only for meth_3P wiring.
			this.pictureRunWave.Visible = false;
			this.panelMonRepeatAll.Visible = false;

			this.pictureWave.Visible = true;
			this.panelDispPhaseCheckBoxBase.Visible = gWiringMethod == meth_3P;

			this.splitWave.Panel1.AutoScroll = true;
		}

		internal void setRepeatNumDelegate(int loopCount)
		{
			this.labelMonRepeatAllNum.Text = loopCount.ToString();
		}
		public void showWaveProgress()
		{
			if (dispOption.bDispWaveProgress == true)
			{
				// Invoke blocks the caller until showProgDelegate has run on the UI thread. With
				// progress display off, nothing is swapped.
				this.Invoke(new Delegate1(showProgDelegate));
			}
		}
		public void showPreview()
		{
			// isTestStoped is set before the option check, so pictureWave_Refresh and
			// pictureWave_Paint2 switch to the preview even when progress display is off.
			this.isTestStoped = true;

			if (dispOption.bDispWaveProgress == true)
			{
				this.Invoke(new Delegate1(showPreviewDelegate));
			}
		}
		private void pictureWave_Refresh()
		{
			// The picture repainted follows isTestStoped: the running wave during a test, the
			// preview otherwise.
			if(isTestStoped==false) 
				this.pictureRunWave.Refresh();
			else
				this.pictureWave.Refresh();
		}
		/// <summary>
		/// The callers of Refresh expect the preview repainted too; under Mono the form's
		/// Invalidate reaches only its direct children, and the preview lies deeper.
		/// </summary>
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			// Both pictures are invalidated whichever one is visible; the hidden one simply does
			// not paint.
			base.OnInvalidated(e);
			this.pictureWave.Invalidate();
			this.pictureRunWave.Invalidate();
		}

		private void dataGrid413_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Clicking a cell or entering the grid clears wi.bShowChgDialogGrid.
			wi.bShowChgDialogGrid = false;
		}

		private void dataGrid413_Enter(object sender, System.EventArgs e)
		{
			wi.bShowChgDialogGrid = false;
		}
	}
}
