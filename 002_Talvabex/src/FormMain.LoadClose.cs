/*
 * Runs the main window's startup, shutdown and a set of small UI event handlers for the sequence
 * editor and the monitor views. The Load handler sets up captions, tooltips and graphs, then tries
 * up to three times to connect PCR and, when enabled, DSI or IT01 units, showing the IO
 * configuration dialog after failures. It then saves the PCR sensing and response modes into
 * bupSensing and bupResponse, reads the output state and voltage range, and opens the most recent
 * test condition. The closing handlers use that saved state: FormClosing can cancel the close and
 * restore the busy flags and the watchdog, and FormClosed puts the saved sensing and response
 * back, releases remote control and saves window settings. The remaining handlers redraw
 * waveforms, step between sequence tabs and trigger positions, and sync menu check marks with the
 * instrument.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Stays true for the whole of Load; largeBtn_Click reads it and only zeroes the wave
            // bank while Load is still running.
            bLoad = true;

            // pause button
            toolButtonPause.Visible  = false;

            // Each toolbar button is resized through getToolButtomWidth before any layout below
            // depends on the strip's width.
            toolButtonOpen     .Width = getToolButtomWidth(toolButtonOpen     );
            toolButtonSaveCond .Width = getToolButtomWidth(toolButtonSaveCond );
            toolButtonStop     .Width = getToolButtomWidth(toolButtonStop     );
            toolButtonOutput   .Width = getToolButtomWidth(toolButtonOutput   );
            toolButtonRange    .Width = getToolButtomWidth(toolButtonRange    );
            toolButtonZoomIn   .Width = getToolButtomWidth(toolButtonZoomIn   );
            toolButtonZoomOut  .Width = getToolButtomWidth(toolButtonZoomOut  );
            toolButtonAbort    .Width = getToolButtomWidth(toolButtonAbort    );

            // -------------------------------------------------------------------------------
            // -------------------------------------------------------------------------------
            // -------------------------------------------------------------------------------
            // 言語設定

            this.toolTipStd  .SetToolTip(LargeBtn411, uni.toolTip411);
            this.toolTipStd  .SetToolTip(LargeBtn413, uni.toolTip413);
            this.toolTipStd  .SetToolTip(LargeBtn414, uni.toolTip414);
            this.toolTipStd  .SetToolTip(LargeBtn417, uni.toolTip417);
            this.toolTipStd  .SetToolTip(LargeBtn427, uni.toolTip427);
            this.toolTipStd  .SetToolTip(LargeBtn428, uni.toolTip428);
            this.toolTipStd  .SetToolTip(LargeBtn429, uni.toolTip429);
            this.toolTipStd  .SetToolTip(LargeBtn434, uni.toolTip434);

            // -------------------------------------------------------------------------------
            // -------------------------------------------------------------------------------
            // -------------------------------------------------------------------------------
            // プレビュー表示ツールチップ
            this.toolTipPreView.SetToolTip(this.checkDispA, uni.toolTipA);
            this.toolTipPreView.SetToolTip(this.checkDispB, uni.toolTipB);
            this.toolTipPreView.SetToolTip(this.checkDispC, uni.toolTipC);
            
            // ハーモニック用アイコンインデックス
            IecSeq1.ImageIndex =0;
            IecSeq2.ImageIndex =1;
            IecSeq3.ImageIndex =2;
            IecSeq4.ImageIndex =3;
            IecSeq5.ImageIndex =4;
            IecSeq6.ImageIndex =5;
            IecSeq7.ImageIndex =6;
            IecSeq8.ImageIndex =7;
            IecSeq9.ImageIndex =8;
            IecSeq10.ImageIndex=9;

            // All eight display flags are raised so the eight draw4_xx calls below render every
            // level graph; disp411 alone is lowered again after drawing.
            disp411 = true;
            disp413 = true;
            disp414 = true;
            disp417 = true;
            disp427 = true;
            disp428 = true;
            disp429 = true;
            disp434 = true;
            
            // モード選択準備
            io.errClear();

            // IEC61000
            initTabIec61000();

            // Level Graph
            dt.draw4_11();
            // These draws come after initTabIec61000 and after the display flags are set.
            dt.draw4_13();
            dt.draw4_14();
            dt.draw4_17();
            dt.draw4_27();
            dt.draw4_28();
            dt.draw4_29();
            dt.draw4_34();

            // Large Button 選択状態
            disp411             = false;
            // Records LargeBtn411 as the last selected large button and clears bNotStopSequence,
            // which FormClosing checks before it warns about a running sequence.
            this.bLastLarge411  = true;
            this.bNotStopSequence = false;

            // Form Start
            formStart         = new FormStart( uni.startDlgInit );
            // The splash form shows the initial message; it is closed and recreated with the
            // connect message each time a configuration dialog is shown during the retries below.
            formStart.Show();

            // Holds the result of the last configuration dialog; Cancel from any of them ends the
            // retry loop at once.
            DialogResult result = DialogResult.None;

            // IO Regist Load
            io.getRegIt01VisaAdrs();
            // The stored VISA addresses for IT01 and DSI are loaded before the first connection
            // attempt.
            io.getRegDsiVisaAdrs ();
            
            // Up to three connection rounds. A round ends with break on success, simulation or a
            // Cancel in the dialog; continue starts the next round after a configuration dialog,
            // so a user who keeps changing settings gets at most three tries in total.
            for( int cnt = 0; cnt < 3; cnt++)
            {
                // pcrに接続
                if (this.bConnect == false)
                {
                    // PCR is only reconnected while bConnect is false, so a round that follows a
                    // DSI or IT01 failure does not reconnect PCR.
                    io.connectPcr();
                    if (this.bOldVer == true)
                    {
                        this.formStart.Close();
                        this.Close();
                    }
                }
                
                // pcrに接続失敗したらIoConfigを表示
                if ( this.bConnect == false )
                {
                    // The splash form is closed once whenever PCR is still not connected, whether
                    // or not a dialog follows.
                    if (this.formStart != null && this.formStart.IsDisposed == false)
                    {
                        this.formStart.Close();
                    }
                    // The configuration dialog is offered only when io.bIoConfShow is set;
                    // otherwise the round goes on with bConnect still false.
                    if (io.bIoConfShow == true)
                    {
                        this.formStart.Close();
                        result = io.ShowDialog();
                        if (result == DialogResult.Cancel)
                        {
                            break;
                        }
                        if (!this.bSimulation)
                        {
                            formStart = new FormStart( uni.startDlgConnect );
                            formStart.Show();
                        }
                    }
                }
                
                //　波形編集モードのデフォルトパターン、波形エリア背景色を初期化する
                SetPenColor();
                // Colours and grid columns are set up on every round, because a configuration
                // dialog may have changed the wiring method that setTabColors and changeGridResult
                // depend on.
                this.pictureWave.BackColor       = this.penWaveUa[10].Color;
                this.panelMonRepeatAll.BackColor = System.Drawing.SystemColors.Control;
                // Three-phase wiring gets three pen sets for the tabs; any other wiring uses the
                // Ua pens only.
                if (this.gWiringMethod == meth_3P)
                {
                    setTabColors(penWaveUa, penWaveUb, penWaveUc);
                }
                else
                {
                    setTabColors(penWaveUa);
                }
                
                //　gridResultの列を更新する
                changeGridResult();

                // IT ChargerがDirectの場合はbWrit01は失敗してもOK
                if (bDsiUsed == true || bIt01Used == true)
                {
                    // In simulation the loop stops here, before DSI or IT01 are touched.
                    if (bSimulation == true)
                    {
                        break;
                    }
                    // ModeSelect画面から戻った場合はここから処理を継続する
                    if (bConnect == false)
                    {
                        // With DSI or IT01 enabled but PCR still unconnected, the next round is
                        // started without trying the secondary devices.
                        continue;
                    }
                    
                    // DSI
                    if (bDsiUsed == true)
                    {
                        // When DSI is used it is tried first, and on success (or in simulation)
                        // the loop stops, so IT01 units are not connected in that case.
                        io.connectDsi();
                        // A failed DSI connection shows the configuration dialog only when
                        // io.bIoConfShow allows it; after OK, control falls through to the IT01
                        // block in the same round.
                        if (bConnectDsi == false && io.bIoConfShow == true)
                        {
                            this.formStart.Close();
                            result = io.ShowDialog();
                            if (result == DialogResult.Cancel)
                            {
                                break;
                            }
                            this.formStart = new FormStart( uni.startDlgConnect );
                            this.formStart.Show();
                        }
                        
                        // bConnectDsi is read again here, so it reflects the connectDsi call
                        // above.
                        if (bConnectDsi == true || bSimulation == true)
                        {
                            break;
                        }
                    }
                    
                    // It01
                    if (bIt01Used == true)
                    {
                        // Wiring method 2 uses three IT01 units with indices 0, 1 and 2; method 1
                        // uses two; any other value uses unit 0 only.
                        if (gWiringMethod==2)
                        {
                            // Units are connected in index order; the first failure that can show
                            // the dialog clears io.bIoConfShow, shows it and starts a new round,
                            // so later units wait for the next round.
                            io.connectIt01(0);
                            if (bConnectIt01[0] == false && io.bIoConfShow == true)
                            {
                                this.formStart.Close();
                                io.bIoConfShow = false;
                                result = io.ShowDialog();
                                if (result == DialogResult.Cancel)
                                {
                                    break;
                                }

                                this.formStart = new FormStart( uni.startDlgConnect );
                                this.formStart.Show();
                                // After OK the whole round starts over, including the PCR checks
                                // and the colour and grid refresh.
                                continue;
                            }

                            io.connectIt01(1);
                            if (bConnectIt01[1] == false && io.bIoConfShow == true)
                            {
                                this.formStart.Close();
                                io.bIoConfShow = false;
                                result = io.ShowDialog();
                                if (result == DialogResult.Cancel)
                                {
                                    break;
                                }
                                this.formStart = new FormStart( uni.startDlgConnect );
                                this.formStart.Show();
                                continue;
                            }

                            io.connectIt01(2);
                            if (bConnectIt01[2] == false && io.bIoConfShow == true)
                            {
                                this.formStart.Close();
                                io.bIoConfShow = false;
                                result = io.ShowDialog();
                                if (result == DialogResult.Cancel)
                                {
                                    break;
                                }
                                this.formStart = new FormStart( uni.startDlgConnect );
                                this.formStart.Show();
                                continue;
                            }


                            // All three flags must be true. For example, units 0 and 1 connected
                            // with unit 2 failing and no dialog allowed gives false, so the SLAVE
                            // commands are skipped.
                            bConnectItAll = bConnectIt01[0] == true && bConnectIt01[1] == true && bConnectIt01[2] == true;
                            if (bConnectItAll == true)
                            {
                                //SLAVEとして設定する
                                io.wtIt01( 2, "SLAVE 1" );
                                // Units 2 and 1 receive "SLAVE 1" before unit 0 receives "SLAVE
                                // 0".
                                io.wtIt01( 1, "SLAVE 1" );
                                io.wtIt01( 0, "SLAVE 0" );
                            }

                            // Without a break the loop ends this round and tries again, up to the
                            // three-round limit.
                            if (bConnect == true && bConnectItAll == true)
                            {
                                break;
                            }
                            else if (bSimulation == true)
                            {
                                break;
                            }
                        }
                        else
                        if (gWiringMethod==1)
                        {
                            // Same pattern as the three-unit branch, but with units 0 and 1 only.
                            io.connectIt01(0);
                            if (bConnectIt01[0] == false && io.bIoConfShow == true)
                            {
                                this.formStart.Close();
                                io.bIoConfShow = false;
                                result = io.ShowDialog();
                                if (result == DialogResult.Cancel)
                                {
                                    break;
                                }
                                this.formStart = new FormStart( uni.startDlgConnect );
                                this.formStart.Show();
                                continue;
                            }

                            io.connectIt01(1);
                            if (bConnectIt01[1] == false && io.bIoConfShow == true)
                            {
                                this.formStart.Close();
                                io.bIoConfShow = false;
                                result = io.ShowDialog();
                                if (result == DialogResult.Cancel)
                                {
                                    break;
                                }
                                this.formStart = new FormStart( uni.startDlgConnect );
                                this.formStart.Show();
                                continue;
                            }


                            // Only units 0 and 1 are required here; bConnectIt01[2] is not read.
                            bConnectItAll = bConnectIt01[0] == true && bConnectIt01[1] == true ;
                       
                            if (bConnectItAll == true)
                            {
                                //SLAVEとして設定する
                                io.wtIt01( 1, "SLAVE 1" );
                                io.wtIt01( 0, "SLAVE 0" );
                            }

                            if (bConnect == true && bConnectItAll == true)
                            {
                                break;
                            }
                            else if (bSimulation == true)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Single-unit wiring: after the dialog there is no continue, so
                            // bConnectItAll is computed from the attempt already made in this
                            // round, and io.bIoConfShow is left unchanged.
                            io.connectIt01(0);
                            if (bConnectIt01[0] == false && io.bIoConfShow == true)
                            {
                                this.formStart.Close();
                                result = io.ShowDialog();
                                if (result == DialogResult.Cancel)
                                {
                                    break;
                                }
                                this.formStart = new FormStart( uni.startDlgConnect );
                                this.formStart.Show();
                            }

                            bConnectItAll = bConnectIt01[0]==true ;
                       
                            if (bConnect == true && bConnectItAll == true)
                            {
                                break;
                            }
                            else if (bSimulation == true)
                            {
                                break;
                            }
                        }
                        
                   }
                }
                else
                {
                    // With neither DSI nor IT01 enabled, the secondary connection flags are
                    // cleared so that later code sees them as not connected.
                    if (bConnect == true)
                    {
                        bConnectItAll = false;
                        bConnectDsi   = false;
                        break;
                    }
                    else if (bSimulation == true)
                    {
                        break;
                    }
                }
            }
                
            bool bConnectOk;
            // The final check depends on which devices are enabled, not on which branch ended the
            // loop.
            if (bDsiUsed == true || bIt01Used == true)
            {
                // Example: DSI and IT01 both enabled, PCR connected, DSI connected and IT01 never
                // tried gives true through the DSI term alone.
                bConnectOk = (bDsiUsed  == true && this.bConnect == true && bConnectDsi   == true)
                          || (bIt01Used == true && this.bConnect == true && bConnectItAll == true);
            }
            else
            {
                bConnectOk = this.bConnect;
            }

            // Simulation skips this error path even when nothing connected.
            if ( bConnectOk == false && this.bSimulation == false)
            {
                // The two-second pause is skipped when bConnectCancel is set.
                if ( !bConnectCancel )
                {
                    Thread.Sleep(2000);
                }
                // The first failing device in PCR, then DSI, then IT01 order names the error.
                // Example: PCR connected, DSI not used, IT01 used with bConnectItAll false gives
                // "IT01".
                string ConMsg = "";
                if (this.bConnect == false)
                {
                    ConMsg = "PCR";
                }
                else
                if (bDsiUsed == true && bConnectDsi == false)
                {
                    ConMsg = "DSI";
                }
                else
                if (bIt01Used == true && bConnectItAll == false)
                {
                    ConMsg = "IT01";

                }
                io.ioErrMessage(null, ConMsg);
                // Close is requested here, and the rest of Load is skipped.
                this.formStart.Close();
                this.Close();
                return;
            }

            // レスポンスメニューの設定
            this.bupSensing  = respon.getPcrSensing ();
            // The PCR sensing and response modes read here are kept in bupSensing and bupResponse;
            // FormClosed compares the live modes against them to put them back.
            this.bupResponse = respon.getPcrResponse();
            // Any sensing value that does not contain "OFF" is forced to OFF; if output is on at
            // that moment, the user is informed and output is turned off before the change.
            if (this.bupSensing.Contains("OFF") == false)
            {
                // bOut is refreshed from the instrument here and again below, outside simulation,
                // before the startup output warning reads it.
                this.bOut = io.bWrPcr("OUTP?");
                if (this.bOut == true)
                {
                    this.formStart.Close();
                    string warnMsg = uni.infoSensingModeOff;
                    using (dlg = new FormDialog("Information", warnMsg, FormDialog.dlgBtn.OK, getCenter()))
                    {
                        dlg.ShowDialog();
                    }

                    OutpOff();
                }
                respon.setPcrSensing ("OFF");
            }

            // 出力インピーダンス設定
            io.wtPcr ("OUTP:IMP 0");

            //　高圧オプション設定
            chkRadio411PhaseSelect();
            // Both phase-select checks run after the connection result is known.
            chkRadio434PhaseSelect();

            // 表示オプションの表示
            op                         = new FormDispOption(this);
            // The display options are read through a new FormDispOption before anything below
            // reads the options.
            op.getRegDispOption();

            // gridResult タイトル設定
            drawProgress();

            // Out AC/DCとレンジの表示更新
            double voltage = 100;
            // voltage starts at 100, but in simulation the range indicator and gVoltageRange are
            // not changed here.
            if ( !this.bSimulation)
            {
                this.bOut = bOutp();

                //　モード表示切替え
                this.outMode = io.sWrPcr("OUTP:COUP?");
                // The three comparisons are exact; any other reply leaves the mode indicator as it
                // was.
                if (this.outMode == "AC")
                {
                    this.indicatorOutMode.ImageIndex = indiAcMode;  //AC Mode
                }
                if (this.outMode == "DC")
                {
                    this.indicatorOutMode.ImageIndex = indiDcMode;  // DC Mode
                }
                if (this.outMode == "ACDC")
                {
                    this.indicatorOutMode.ImageIndex = indiAcDcMode;  // AC+DC Mode
                }

                //　レンジ表示切替え
                voltage = io.dWrPcr("VOLT:RANG?");
                // 152.5 splits the two ranges: a reply of 200 sets image 4 and gVoltageRange 200,
                // a reply of 100 sets image 3 and 100.
                if (voltage > 152.5)
                {
                    this.indicatorRange  .ImageIndex = 4 ;  // 200V
                    this.gVoltageRange = 200;
                }
                else
                {
                    this.indicatorRange  .ImageIndex = 3 ;  // 100V
                    this.gVoltageRange = 100;
                }
            }
            
            // 信頼性試験画面
            if ( !this.bSimulation)
            {
                // Limit settings are read and then written to PCR only when not simulating.
                lim.readLimitReg ();
                lim.setLimitPcr  ();
            }
            
            // TestCondition
            loadRegTestCondRecentFiles();
            setMenuRecentFiles();
            
            // The most recent file in the list is tried first; when opening fails, a new default
            // test condition is created.
            if ( !openTestConditionRecentXml( 0 ) )
            {
                createNewTestCondition();
            }

            // 共通設定
            if ( this.panelDispPhaseCheckBoxBase.Visible)
            {
                // Both caption strings are measured so the panel fits the wider one.
                System.Drawing.Size sizeLine = TextRenderer.MeasureText(uni.Line,  this.Font);
                System.Drawing.Size sizePhas = TextRenderer.MeasureText(uni.Phase, this.Font);

                // AutoSize is switched on just to get the label's natural height, then off again
                // so the explicit Size set below is kept.
                this.labelWaveLine.AutoSize = true;
                int ch      = this.labelWaveLine.Height;
                int cw      = sizeLine.Width;
                this.labelWaveLine.AutoSize = false;

                // 位相選択チェックボックスは幅いっぱいにして1,3,5の位置を揃える
                if (sizeLine.Width > sizePhas.Width)
                {
                    cw = sizeLine.Width;
                }
                else
                {
                    cw = sizePhas.Width;
                }
                // Example: "Line" measuring 40 and "Phase" measuring 52 gives cw 52, so the panel
                // becomes 50 wide.
                this.panelDispPhaseCheckBoxBase.Width = cw - 2;

                // ラベルとチェックボックスの高さを揃え、中央寄せ
                this.labelWaveLine.Size = new System.Drawing.Size(cw , ch);
                this.labelWaveLine.TextAlign = ContentAlignment.MiddleCenter;

                // Vertical step in pixels between the three phase checkboxes.
                int heiPitch = 22;

                // Centres the checkboxes in cw. With cw 52 and a 16-pixel checkbox, tw is 18; the
                // checkboxes land at y 5, 27 and 49, and the label at y 76.
                int tw = (cw - this.checkDispA.Width)/2;
                int th = 5;
                this.checkDispA.Location = new System.Drawing.Point(tw, th);
                th += heiPitch;
                this.checkDispB.Location = new System.Drawing.Point(tw, th);
                th += heiPitch;
                this.checkDispC.Location = new System.Drawing.Point(tw, th);
                th += heiPitch;

                th += 5;
                this.labelWaveLine.Location = new System.Drawing.Point(0, th);
            }
            
            // minimum size set
            this.InitFormMinSize();
            
            // コンボボックスの幅を文字列最大幅にする
            this.setComboBoxWidth();
            
            // 高調波情報格納エリア初期化
            initInterHarm( ref inter );
            // The harmonic run state is reset together with its storage: not running, zero
            // executions, bank value 0.
            this.bRunInterHarm = false;
            this.interExeCnt   = 0;
            this.bankCmp       = (float)0;

            // 波形グラフの高調波情報格納エリア初期化
            initInterHarm( ref interWave );

            //  selectTab
            this.dt.initTabPage();
            // The send label starts empty and is filled by other handlers.
            this.labelInterSend.Text = "";
            
            // 初期化終了
            this.formStart.Close();
            
            // Display
            setTabPanel(gSelectTab);
            
            // Load RegSetting
            LoadMainFormSetting();

            // このタイミングでIndicatorを設定しておく
            setIndicator();

            // 起動時出力ON警告
            if (this.bOut)
            {
                // No output-on warning is shown when the selected large button is 3 or 6 (DIPS,
                // IN-OUT); for any other button it depends on bWarnAppStart.
                switch (this.getSelectedLargeBtn())
                {
                    case 3:  // DIPS
                    case 6:  // IN-OUT
                        break;

                    default:
                        // Answering Yes turns output off; answering No leaves it on.
                        if (this.dispOption.bWarnAppStart == true)
                        {
                            // The message is formatted with a CRLF and padded with spaces at the
                            // end.
                            string warnMsg = String.Format(uni.warnOutputOn, "\r\n") + "     ";
                            using (dlg = new FormDialog("Warning", warnMsg, FormDialog.dlgBtn.YesNo, getCenter()))
                            {
                                DialogResult r = dlg.ShowDialog();
                                if ( r == DialogResult.Yes)
                                {
                                    OutpOff();
                                }
                            }
                        }
                        break;
                }
            }
                
            // IecSeqのOut AC/DCとOut High/Low表示更新
            getCheckSeq();

            // PCRに対してWatchDogタイマーをセットする
            io.pcrWatchDog(true);

            // bLoad is cleared before the DSI standby write and the first enableControl, so later
            // large-button clicks no longer zero the wave bank.
            bLoad = false;

            // DSIをstandby状態にするか否か
            if (bDsiUsed == true)
            {
                // DSI goes to standby only when LargeBtn411 is checked; otherwise standby is
                // explicitly cleared.
                if (this.LargeBtn411.Checked == true)
                {
                    io.wtDsiStandby(true);
                }
                else
                {
                    io.wtDsiStandby(false);
                }
            }
            
            // Controls are enabled only after every setting above is loaded.
            this.enableControl();

            // Windowの表示を強制的に処理する
            this.Refresh();  

            // bBusy is cleared after Load finishes.
            this.bBusy = false;

            // モニタ用タイマー起動
            if ( !this.bSimulation)
            {
                // The monitor timer, whose tick calls progMon, is started as the last step of Load
                // and never in simulation.
                timerMon.Enabled = true;
            }
        }

        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shared by the sequence warning, the output warning and the result-file question.
            string warnMsg;

            // 以前のバージョンになる場合は、特別処理で即閉じを実施
            if (this.bOldVer == true) return;

            // bClose, bBusy and bFormCloseProc are raised for the rest of the close; every cancel
            // path below resets bBusy and bClose and turns the watchdog back on before it returns.
            this.bClose         = true;
            this.bBusy          = true;
            this.bFormCloseProc = true;
            
            // PCRに対して定周継続であるWatchDogタイマーをクリアする
            io.pcrWatchDog(false);

            //  test condition check
            DialogResult result = this.checkTestCondSave ();
            // Yes saves the test condition, and a failed save cancels the close; Cancel cancels
            // it; any other answer continues without saving.
            switch ( result )
            {
                case DialogResult.Yes:
                    if ( !this.saveTestConditionXml( true ) )
                    {
                        e.Cancel = true;
                        this.bBusy  = false;
                        this.bClose = false;
                        io.pcrWatchDog(true);

                        return;
                    }
                    break;

                // The close is cancelled with the same restore steps as a failed save.
                case DialogResult.Cancel:
                    e.Cancel    = true;
                    this.bBusy  = false;
                    this.bClose = false;
                    io.pcrWatchDog(true);

                    return;

                default:
                    break;
            }
            
            // Sequence実施中ならば警告して停止する
            warnMsg = "";
            
            // Pauses 500 ms when IT01 unit 0 is connected, before any PCR checks.
            if (bConnectIt01[0] == true)
            {
                Thread.Sleep(500);
            }
            
            // Everything that talks to PCR is skipped when PCR is not connected; the result-file
            // question further down is still asked.
            if (this.bConnect == true)
            {
                // With bNotStopSequence set the handler returns here, so the close goes ahead
                // without the sequence, output and result-file prompts.
                if (this.bNotStopSequence == true)
                {
                    return;
                }

                // The stop warning is shown when exec.State is 2, a send or inter-harmonic send is
                // in progress, or getElapse of DsiItReStartTime is below 3000.
                if( this.exec.State == 2 || bSend == true || bSendInter == true || getElapse(this.DsiItReStartTime) < 3000 )
                {
                    warnMsg = uni.warnStopSequence + "     ";
                    using (this.dlg = new FormDialog("Warning", warnMsg, FormDialog.dlgBtn.OKCancel, getCenter()))
                    {
                        result = this.dlg.ShowDialog();
                        this.Refresh();
                        
                        //OKButtonの場合
                        if (result == DialogResult.OK)
                        {
                            this.procStop();
                        }
                        else
                        //Cancelキャンセルの場合
                        {
                            e.Cancel = true;
                            this.bBusy = false;
                            this.bClose = false;
                            io.pcrWatchDog(true);

                            return;
                        }
                    }
                }

                // The monitor timer is stopped before the standby and output commands below; a
                // Cancel on the result-file question turns it back on.
                this.timerMon.Enabled = false;  // ReadをOFFに切り替える
                //Standby状態の場合、解除しておく
                if (this.LargeBtn411.Checked == true&&bDsiUsed==true)
                {
                    // Applies only when DSI is used and LargeBtn411 is checked, the same condition
                    // under which Load put DSI into standby.
                    io.wtDsiStandby(false);
                }
                
                // Standby状態の場合、解除しておく
                if (bConnectIt01[0] == true)
                {
                    // Abort, a 500 ms wait, then stbIt01 and clearing IT standby, in that order.
                    io.wtItAbort();
                    Thread.Sleep(500);
                    io.stbIt01();
                    io.wtItStandby(false);
                }

                // Output state is read again here, since a sequence may have been stopped above;
                // FormClosed reads this bOut value.
                this.bOut = io.bWrPcr("OUTP?");    // ->PCR 出力ON/OFFを問い合わせる
                // The output warning is skipped when bWarnAppClose is off, even if output is on.
                if (this.bOut == true && this.dispOption.bWarnAppClose == true)
                {
                    warnMsg = String.Format(uni.warnOutputOn, "\r\n") + "     ";
                    using (this.dlg = new FormDialog("Warning", warnMsg, FormDialog.dlgBtn.YesNo, getCenter()))
                    {
                        result = this.dlg.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            this.procAbort();     // 出力OFF処理
                        }
                    }
                }
            }

            // TestResultFileを保存するかの確認 （データが1件以上？）
            if (this.bSavedResult == false)  // BackUp済みは、FileSaveMessageしない
            {
                // A non-empty value in column 3 of the first row is taken as proof that result
                // data exists; a null cell counts as empty.
                object t = this.gridResult[3,0].Value;
                string st = "";
                if (t!=null)
                {
                    st = t.ToString();
                }

                DialogResult resultRWF = DialogResult.None;
                // With bResultFileShowMsg off, resultRWF stays None and the close continues
                // without saving.
                if (this.dispOption.bResultFileShowMsg == true && st.Length > 0)
                {
                    warnMsg = uni.quesSaveResultFile;
                    using (this.dlg = new FormDialog("Question", warnMsg, FormDialog.dlgBtn.YesNo, getCenter()))
                    {
                        result = this.dlg.ShowDialog();
                        this.Refresh();
                        if (result == DialogResult.Yes)
                        {
                            // bSavedResult is set after any attempt, even when saveTestResult
                            // returns Cancel.
                            resultRWF = this.saveTestResult();
                            bSavedResult = true;
                        }
                    }
                }
                
                // Only a Cancel from saveTestResult stops the close; it restores DSI standby, the
                // monitor timer, the busy flags and the watchdog.
                if (resultRWF == DialogResult.Cancel )
                {
                    // IT StandBy 状態の場合、解除しておく
                    if (this.LargeBtn411.Checked== true &&bDsiUsed==true)
                    {
                        io.wtDsiStandby(true);
                    }
                    this.timerMon.Enabled = true;
                    e.Cancel      = true;
                    this.bBusy    = false;
                    this.bClose   = false;
                    io.pcrWatchDog(true);

                    return;
                }
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When DSI is connected and its standby query returns 1, standby is cleared with a 50
            // ms wait before dsi is closed.
            if (bConnectDsi == true)
            {
                int iTemp = io.iWrDsi("STANDBY?");
                if (iTemp == 1 )
                {
                    // Standby解除
                    io.wtDsiStandby(false);
                    Thread.Sleep(50);
                }
                dsi.Close();
            }

            // All PCR cleanup runs only while bConnect is true and ends by closing pcr and setting
            // it to null.
            if (bConnect == true)
            {
                // The program is stopped and the watchdog turned off, then a 100 ms wait, before
                // the sensing state is read.
                io.wtPcr ("PROG:STAT STOP");
                io.pcrWatchDog(false);
                Thread.Sleep(100);
                // The saved sensing and response are put back only when the stored keep-sensing
                // setting makes gbKeepSensing true.
                respon.getRegKeepSensing();
                if (respon.gbKeepSensing == true)
                {
                    string sensingMode  = respon.getPcrResponse();
                    string responeMode  = respon.getPcrSensing ();
                    string warnMsg      = "";
                    // Compares the saved sensing from Load with the live value. Example: saved
                    // "SENS2" and live "OFF" differ, so output is turned off if bOut is true,
                    // coupling and impedance are reset, the wave bank is zeroed and SENS2 is
                    // restored.
                    if (bupSensing != responeMode)
                    {
                        // bOut here is the last value stored by Load or FormClosing; it is not
                        // queried again.
                        if (bOut == true)
                        {
                            warnMsg = uni.infoReturnLastSensing;
                            using(FormDialog dlg = new FormDialog("Information", warnMsg, FormDialog.dlgBtn.OK, getCenter()))
                            {
                                dlg.ShowDialog();
                            }
                            OutpOff();
                        }

                        // Coupling and impedance are reset before sensing is restored.
                        io.wtPcr("OUTP:COUP AC");
                        io.wtPcr("OUTP:IMP 0");
                        this.waveBankZero();

                        // Restoring SENS1 also sets response SLOW and updates sensingMode to
                        // "SLOW", so the response comparison below sees the new value.
                        if (bupSensing.Contains("SENS1"))
                        {
                            respon.setPcrResponse("SLOW");
                            sensingMode = "SLOW";
                            respon.setPcrSensing ("SENS1");
                        }

                        // SENS2 and RADJ both send "OUTP:SST 0" before their sensing command.
                        if (bupSensing.Contains("SENS2"))
                        {
                            io.wtPcr("OUTP:SST 0");
                            respon.setPcrSensing ("SENS2");
                        }
                        
                        if (bupSensing.Contains("RADJ"))
                        {
                            io.wtPcr("OUTP:SST 0");
                            respon.setPcrSensing ("RADJ");
                        }
                    }
                        
                    // Uses sensingMode, which holds the response read at the start of this block
                    // or "SLOW" after a SENS1 restore.
                    if (bupResponse != sensingMode)
                    {
                        if (bOut == true)
                        {
                            warnMsg = uni.infoReturnLastSensing;
                            using (FormDialog dlg = new FormDialog("Information", warnMsg, FormDialog.dlgBtn.OK, getCenter()))
                            {
                                dlg.ShowDialog();
                            }
                            OutpOff();
                        }
                        
                        // SLOW is always restored; MED and FAST are skipped when the saved sensing
                        // contains SENS1, since SENS1 was restored together with SLOW above.
                        if (bupResponse.Contains("SLOW"))
                        {
                            respon.setPcrResponse ("SLOW"); 
                        }
                        if (bupResponse.Contains("MED") && !bupSensing.Contains("SENS1"))
                        {
                            respon.setPcrResponse ("MED"); 
                        }
                        if (bupResponse.Contains("FAST") && !bupSensing.Contains("SENS1"))
                        {
                            respon.setPcrResponse ("FAST"); 
                        }
                    }
                }
                
                //　PCPに対しLOCALをかけないと、リモートコンロールが解除されないのでOFFにしておく（接続方式がGPIBは解除されているため）
                if( pcrVisaAdrs.IndexOf("GPIB") < 0)
                {
                    // Sent only when the PCR address string has no "GPIB" in it.
                    io.wtPcr ("SYST:LOC");  // リモートコンロール解除
                }
                // pcr is closed and cleared inside the connected branch, so settings are saved
                // below whether or not PCR was connected.
                pcr.Close();
                pcr = null;
                
            }
            
            // Window settings are saved in every case, after all device cleanup.
            this.SaveMainFormSetting();
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // A minimized window is skipped, so its sizes are never used for the splitter checks
            // below.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                return;
            }
            
            // When the two wave panels and the main splitter no longer fit in panelMon, the main
            // splitter is reset to 306.
            if (splitWave.Panel1.Height + splitWave.Panel2.Height + splitterMain.Height > panelMon.Height)
            {
                splitterMain.SplitPosition = 306;
            }

            // A splitter distance beyond the current height is pulled back to the middle; for
            // example a height of 400 gives 200.
            if (this.splitWave.SplitterDistance > this.splitWave.Height)
            {
                this.splitWave.SplitterDistance = this.splitWave.Height / 2;
            }
            // Grid sizing runs after the splitter changes so it uses the final sizes.
            this.resizeGridResult();
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void panelWaveEditor_Paint(object sender, PaintEventArgs e)
        {
           e.Graphics.DrawLine(System.Drawing.Pens.Blue, 20, 20, 50, 50);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void largeBtn_Click(object sender, EventArgs e)
        {
            // Clears the limit-over message time before clickLargeBtn runs.
            this.limitOverMsgTime = 0;

            this.clickLargeBtn();
            this.enableControl();
            this.setTitle     ();

            // While Load is running, any large button other than LargeBtn417 zeroes the wave bank;
            // after Load this branch never runs.
            if (this.bLoad == true)
            {
                if ( this.LargeBtn417.Checked == false )
                {
                    this.waveBankZero();
                }
            }
            
            this.Refresh();
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void menuInstrumentIoConfig_Click(object sender, EventArgs e)
        {
            // The DSI standby state is saved before the dialog so the finally block can put it
            // back exactly as it was.
            bool bTempDsiStandby = (this.bDsiUsed == true && this.bDsiStandby == true);

            try
            {
                // Watchdog off and bBusy on while the modal dialog is open; both are restored in
                // finally, even when an exception is swallowed.
                io.pcrWatchDog(false);

                this.bBusy = true;

                // Standby is cleared for the dialog only when it was set.
                if (bTempDsiStandby)
                {
                    io.wtDsiStandby(false);
                }
                    
                // Sets bFromMenu on io before ShowDialog, so this opening is marked as coming from
                // the menu rather than from startup.
                io.bFromMenu = true;
                io.ShowDialog();

                // In simulation the colours, grid columns and tab panel are refreshed here, since
                // the dialog may have changed the wiring method.
                if (bSimulation == true)
                {
                    if (this.gWiringMethod == meth_3P)
                    {
                        setTabColors(penWaveUa, penWaveUb, penWaveUc);
                    }
                    else
                    {
                        setTabColors(penWaveUa);
                    }

                    changeGridResult();
                    setTabPanel(gSelectTab);

                    enableControl();
                    this.Refresh();  // Windowの表示を強制的に処理する
                }

                // Phase selection and large-button state are refreshed whether or not simulation
                // is active.
                chkRadio411PhaseSelect();
                chkRadio434PhaseSelect();
                clickLargeBtn();
            }
            catch
            {
            }
            finally
            {
                // bBusy is cleared, the watchdog is turned back on and DSI standby is restored
                // when it was set before the dialog.
                this.bBusy = false;
                io.pcrWatchDog(true);
                if (bTempDsiStandby)
                {
                    io.wtDsiStandby(true);
                }
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void IecSeq1_Paint(object sender, PaintEventArgs e)
        {
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void LargeBtn_MouseLeave(object sender, EventArgs e)
        {
            // Turning the tooltip off and on again hides any tooltip still shown when the pointer
            // leaves a large button.
            this.toolTipStd.Active = false;
            this.toolTipStd.Active = true;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void radio411Dips_Click(object sender, EventArgs e)
        {
            // After the figure is redrawn, the grid columns, wave picture and title are refreshed,
            // in that order.
            dt.draw4_11();

            // gridResultの列を更新する
            changeGridResult();

            pictureWave_Refresh();

            setTitle();
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void picture411_Dips1_Paint(object sender, PaintEventArgs e)
        {
            // The third argument picks the figure variant: 0 here, 1 for Short and 2 for Vari.
            dt.drawFig4_11(e.Graphics, ((PictureBox)sender).ClientRectangle, 0);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void picture411_Short1_Paint(object sender, PaintEventArgs e)
        {
            dt.drawFig4_11(e.Graphics, ((PictureBox)sender).ClientRectangle, 1);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void picture411_Vari1_Paint(object sender, PaintEventArgs e)
        {
            dt.drawFig4_11(e.Graphics, ((PictureBox)sender).ClientRectangle, 2);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void pictureWave_Paint(object sender, PaintEventArgs e)
        {
            // Any exception while drawing is caught and dropped, so a failed paint leaves the
            // picture partly drawn and nothing is raised.
            try
            {
                int std   = 0;
                int tItem = 0;

                // std and tItem start at 0 and are filled by GetLargeBtnType; the axis, the wave
                // and setTestCond all use the same pair.
                GetLargeBtnType(ref std, ref tItem);

                dt.drawWaveAxis(this.pictureWave, e.Graphics, std);
                wi.drawWave    (this.pictureWave, e, std, tItem);
                
                wi.setTestCond( std, tItem );
                // bComboRefresh is cleared after each successful paint.
                this.bComboRefresh = false;
                
            }
            catch
            {
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void pictureRunWave_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int std   = 0;
                int tItem = 0;

                GetLargeBtnType(ref std, ref tItem);

                // The run view draws its own progress axis; the wave below is chosen by repeat
                // time, and the progress line is drawn on top.
                dt.drawWaveProgresAxis(this.pictureRunWave, e.Graphics, std);

                // 1繰返し波形が10ms以下の場合は従来どおりプログレスラインで縮めて表示する
                if ((int)this.getOneRepeatTime() < 10  )
                {
                    wi.drawWave(this.pictureRunWave, e, std, tItem);
                }
                else
                {
                    // 直接生波形メモリの割り出しをすると時間がかかるので、生波形メモリに入つている実行中の波形メモリをS/Hで抜き出す
                    wi.drawRunWave( this.pictureRunWave, e, std, tItem);
                }

                // The progress line comes after the wave so it is drawn over it.
                moveProgressLine( pictureRunWave, e );

                this.bComboRefresh = false;
                
            }
            catch
            {
            }
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void checkTrigger_Click(object sender, EventArgs e)
        {
            // The title is refreshed before the forced repaint so the repaint shows it.
            this.setTitle();
            this.Refresh();  // Windowの表示を強制的に処理する
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void contextNextSeq_Click(object sender, EventArgs e)
        {
            // Index 9 is the last tab this handler steps to; at 9 or above it does nothing.
            if (gSelectTab >= 9)
            {
                return;
            }
            this.tabSeq.SelectedIndex = gSelectTab + 1;
            this.ResetWaveScrollPos();
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void contextPrevSeq_Click(object sender, EventArgs e)
        {
            // At tab 0 or below nothing happens; otherwise the previous tab is selected.
            if (gSelectTab <= 0)
            {
                return;
            }
            this.tabSeq.SelectedIndex = gSelectTab - 1;
            this.ResetWaveScrollPos();
        }
        /// <summary>
        /// Scrolls the wave panel back to the left edge and resets the trigger index, so trigger
        /// stepping on a newly selected tab starts at its first position.
        /// </summary>
        private void ResetWaveScrollPos()
        {
            this.splitWave.Panel1.AutoScrollPosition = new Point(0, 0);
            TriggerCnt = 0;
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void contextNextTrigger_Click(object sender, EventArgs e)
        {
            // With no trigger positions recorded, the scroll position is left alone.
            if (TriggerPos.Count <= 0)
            {
                return;
            }

            // Steps forward but stops at the last entry. With 3 positions and TriggerCnt 2, the
            // count goes to 3 and back to 2.
            TriggerCnt++;
            if (TriggerCnt >= TriggerPos.Count)
            {
                TriggerCnt--;
            }

            // The stored position is cast to int and used as the horizontal scroll offset; the
            // vertical offset is always 0.
            this.splitWave.Panel1.AutoScrollPosition = new Point((int)TriggerPos[TriggerCnt] , 0);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void contextPrevTrigger_Click(object sender, EventArgs e)
        {
            if (TriggerPos.Count <= 0)
            {
                return;
            }

            // Steps back but stops at 0, so pressing Previous on the first trigger keeps it there.
            TriggerCnt--;
            if (TriggerCnt < 0)
            {
                TriggerCnt = 0;
            }
            
            this.splitWave.Panel1.AutoScrollPosition = new Point((int)TriggerPos[TriggerCnt] , 0);
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void gridResult_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Removes only the focus part from the row paint flags, so no focus rectangle is drawn
            // on grid rows.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        #region Setting Dialog Opening

        /// <summary>
        /// A new colour dialog is made each time; after it closes the tab colours are reapplied,
        /// with three pen sets for three-phase wiring and one set otherwise.
        /// </summary>
        private void menuOptionColor_Click(object sender, EventArgs e)
        {
            clDialog = new FormColor(this);
            clDialog.ShowDialog();
            if (gWiringMethod == meth_3P)
            {
                setTabColors(this.penWaveUa, this.penWaveUb, this.penWaveUc);
            }
            else
            {
                setTabColors(this.penWaveUa);
            }
        }
        /// <summary>
        /// A new display-option dialog is made on each click.
        /// </summary>
        private void menuOptionMessageShow_Click(object sender, EventArgs e)
        {
            msDialog = new FormDispOption(this);
            msDialog.ShowDialog();
        }

        #endregion
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void timerMon_Tick(object sender, EventArgs e)
        {
            // Each tick calls progMon; the timer is started at the end of Load, stopped in
            // FormClosing and restarted when the close is cancelled there.
            progMon();
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void menuInstrument_DropDownOpening(object sender, EventArgs e)
        {
            // The three comparisons are exact, so a mode other than AC, DC or ACDC leaves all
            // three items unchecked.
            string sMode = this.getOutMode();
            menuInstrumentAcMode  .Checked = (sMode == "AC"  );
            menuInstrumentDcMode  .Checked = (sMode == "DC"  );
            menuInstrumentAcDcMode.Checked = (sMode == "ACDC");
        }
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        private void menuInstrumentVoltRange_DropDownOpening(object sender, EventArgs e)
        {
            // PCR is queried even in simulation, but the value is then replaced by gVoltageRange.
            double dRange = io.dWrPcr("VOLT:RANG?");
            if (this.bSimulation)
                dRange = this.gVoltageRange;

            // Uses the same 152.5 split as Load: a range of 200 checks High and 100 checks Low.
            menuInstrumentVoltRangeHigh.Checked = ( dRange >  152.5 );
            menuInstrumentVoltRangeLow .Checked = ( dRange <  152.6 );
        }
    }//end of class FormMain
}//end of namespace Talvabex
