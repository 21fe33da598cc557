/*
 * Manages the main form's test-condition tabs and window layout. setTabPanel is run with the index
 * of a sequence tab. It sets which Short and phase-select controls can be used from the wiring
 * method and current choices, and moves one shared set of sequence panels into that tab's
 * container. It then passes the large-button type from GetLargeBtnType to wi.setTestCond, after
 * telling inputHistory the new index. InitFormMinSize fixes minimum form, panel and splitter sizes
 * and subscribes the resize and splitter-moved handlers, which keep panelMain at least MinExtra
 * tall and repaint the waveform picture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        // 試験条件タブインデックス
        private void setTabPanel(int tabNo)
        {
            // Both start at 0 because C# requires ref arguments to be definitely assigned before
            // they are passed to GetLargeBtnType below.
            int LargeBtn = 0;
            int LargeBtnSub = 0;

            // 11.1の線間選択時(IT01-04使用時)はShortを選択不可
            if (LargeBtn411.Checked == true && gWiringMethod == meth_3P && radio411LineVolt.Checked == true && bIt01Used == true)
            {
                // Short is disabled only when all four conditions hold, and every other call
                // re-enables it, so the state is recomputed on each call. Disabling does not clear
                // Checked, which is what the phase-select test below reads.
                radioShort1.Enabled = false;
            }
            else
            {
                radioShort1.Enabled = true;
            }

            //  11.1、43.4 選相の有効・無効処理
            bool phaseSelectEnabled = gWiringMethod == meth_3P && !radioShort1.Checked;
            // The Ua, Ub and Uc checkboxes, the line-voltage panel and the copy button share one
            // flag: they are usable only for three-phase wiring with Short unchecked.
            // chkRadio411PhaseSelect is called only after all five have been set.
            check411PhaseSelectUa.Enabled = phaseSelectEnabled;
            check411PhaseSelectUb.Enabled = phaseSelectEnabled;
            check411PhaseSelectUc.Enabled = phaseSelectEnabled;
            panel411LineVoltSelect.Enabled = phaseSelectEnabled;
            button411PheseSelectCopy.Enabled = phaseSelectEnabled;
            chkRadio411PhaseSelect();

            // The flag is reused for the 43.4 controls, with radio434Short in place of
            // radioShort1. The 11.1 result has already been applied above, so the variable can be
            // overwritten.
            phaseSelectEnabled = gWiringMethod == meth_3P && !radio434Short.Checked;
            check434PhaseSelectUa.Enabled = phaseSelectEnabled;
            check434PhaseSelectUb.Enabled = phaseSelectEnabled;
            check434PhaseSelectUc.Enabled = phaseSelectEnabled;
            panel434LineVoltSelect.Enabled = phaseSelectEnabled;
            button434PheseSelectCopy.Enabled = phaseSelectEnabled;
            chkRadio434PhaseSelect();

            // The six 41.3 test-type radios can be chosen only on the first sequence tab (index
            // 0). On every other tab they are disabled but keep whatever selection they hold.
            radio413FreqSweep1.Enabled = (tabNo == 0);
            radio413OddNonMultiple31.Enabled = (tabNo == 0);
            radio413OddMultiple31.Enabled = (tabNo == 0);
            radio413EvenHarmonics1.Enabled = (tabNo == 0);
            radio413Interharmonics1.Enabled = (tabNo == 0);
            radio413MeisterCurve1.Enabled = (tabNo == 0);

            // 試験シーケンスパネル(タブ)ごとに表示するパネルを変更する
            if (tabNo == 0)
            {
                // A WinForms control has only one parent, so Controls.Add moves these eight panels
                // out of whichever IecSeq container held them and into the selected one. The tabs
                // share this single set of panels rather than each owning a copy.
                IecSeq1.Controls.Add(panel411Seq1);
                IecSeq1.Controls.Add(panel413Seq1);
                IecSeq1.Controls.Add(panel414Seq1);
                IecSeq1.Controls.Add(panel417Seq1);
                IecSeq1.Controls.Add(panel427Seq1);
                IecSeq1.Controls.Add(panel428Seq1);
                IecSeq1.Controls.Add(panel429Seq1);
                IecSeq1.Controls.Add(panel434Seq1);
            }
            else
            {
                // Indexes 1 to 9 map to IecSeq2 to IecSeq10 in turn; for example, tabNo 4 moves
                // the panels into IecSeq5. An index outside 0 to 9 matches no branch and leaves
                // the panels where they were, while the enabling above and the calls below still
                // run.
                if (tabNo == 1)
                {
                    IecSeq2.Controls.Add(panel411Seq1);
                    IecSeq2.Controls.Add(panel413Seq1);
                    IecSeq2.Controls.Add(panel414Seq1);
                    IecSeq2.Controls.Add(panel417Seq1);
                    IecSeq2.Controls.Add(panel427Seq1);
                    IecSeq2.Controls.Add(panel428Seq1);
                    IecSeq2.Controls.Add(panel429Seq1);
                    IecSeq2.Controls.Add(panel434Seq1);
                }
                else
                {
                    if (tabNo == 2)
                    {
                        IecSeq3.Controls.Add(panel411Seq1);
                        IecSeq3.Controls.Add(panel413Seq1);
                        IecSeq3.Controls.Add(panel414Seq1);
                        IecSeq3.Controls.Add(panel417Seq1);
                        IecSeq3.Controls.Add(panel427Seq1);
                        IecSeq3.Controls.Add(panel428Seq1);
                        IecSeq3.Controls.Add(panel429Seq1);
                        IecSeq3.Controls.Add(panel434Seq1);
                    }
                    else
                    {
                        if (tabNo == 3)
                        {
                            IecSeq4.Controls.Add(panel411Seq1);
                            IecSeq4.Controls.Add(panel413Seq1);
                            IecSeq4.Controls.Add(panel414Seq1);
                            IecSeq4.Controls.Add(panel417Seq1);
                            IecSeq4.Controls.Add(panel427Seq1);
                            IecSeq4.Controls.Add(panel428Seq1);
                            IecSeq4.Controls.Add(panel429Seq1);
                            IecSeq4.Controls.Add(panel434Seq1);
                        }
                        else
                        {
                            if (tabNo == 4)
                            {
                                IecSeq5.Controls.Add(panel411Seq1);
                                IecSeq5.Controls.Add(panel413Seq1);
                                IecSeq5.Controls.Add(panel414Seq1);
                                IecSeq5.Controls.Add(panel417Seq1);
                                IecSeq5.Controls.Add(panel427Seq1);
                                IecSeq5.Controls.Add(panel428Seq1);
                                IecSeq5.Controls.Add(panel429Seq1);
                                IecSeq5.Controls.Add(panel434Seq1);
                            }
                            else
                            {
                                if (tabNo == 5)
                                {
                                    IecSeq6.Controls.Add(panel411Seq1);
                                    IecSeq6.Controls.Add(panel413Seq1);
                                    IecSeq6.Controls.Add(panel414Seq1);
                                    IecSeq6.Controls.Add(panel417Seq1);
                                    IecSeq6.Controls.Add(panel427Seq1);
                                    IecSeq6.Controls.Add(panel428Seq1);
                                    IecSeq6.Controls.Add(panel429Seq1);
                                    IecSeq6.Controls.Add(panel434Seq1);
                                }
                                else
                                {
                                    if (tabNo == 6)
                                    {
                                        IecSeq7.Controls.Add(panel411Seq1);
                                        IecSeq7.Controls.Add(panel413Seq1);
                                        IecSeq7.Controls.Add(panel414Seq1);
                                        IecSeq7.Controls.Add(panel417Seq1);
                                        IecSeq7.Controls.Add(panel427Seq1);
                                        IecSeq7.Controls.Add(panel428Seq1);
                                        IecSeq7.Controls.Add(panel429Seq1);
                                        IecSeq7.Controls.Add(panel434Seq1);
                                    }
                                    else
                                    {
                                        if (tabNo == 7)
                                        {
                                            IecSeq8.Controls.Add(panel411Seq1);
                                            IecSeq8.Controls.Add(panel413Seq1);
                                            IecSeq8.Controls.Add(panel414Seq1);
                                            IecSeq8.Controls.Add(panel417Seq1);
                                            IecSeq8.Controls.Add(panel427Seq1);
                                            IecSeq8.Controls.Add(panel428Seq1);
                                            IecSeq8.Controls.Add(panel429Seq1);
                                            IecSeq8.Controls.Add(panel434Seq1);
                                        }
                                        else
                                        {
                                            if (tabNo == 8)
                                            {
                                                IecSeq9.Controls.Add(panel411Seq1);
                                                IecSeq9.Controls.Add(panel413Seq1);
                                                IecSeq9.Controls.Add(panel414Seq1);
                                                IecSeq9.Controls.Add(panel417Seq1);
                                                IecSeq9.Controls.Add(panel427Seq1);
                                                IecSeq9.Controls.Add(panel428Seq1);
                                                IecSeq9.Controls.Add(panel429Seq1);
                                                IecSeq9.Controls.Add(panel434Seq1);
                                            }
                                            else
                                            {
                                                if (tabNo == 9)
                                                {
                                                    IecSeq10.Controls.Add(panel411Seq1);
                                                    IecSeq10.Controls.Add(panel413Seq1);
                                                    IecSeq10.Controls.Add(panel414Seq1);
                                                    IecSeq10.Controls.Add(panel417Seq1);
                                                    IecSeq10.Controls.Add(panel427Seq1);
                                                    IecSeq10.Controls.Add(panel428Seq1);
                                                    IecSeq10.Controls.Add(panel429Seq1);
                                                    IecSeq10.Controls.Add(panel434Seq1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs only after the panels have been moved. LargeBtn and LargeBtnSub as left by this
            // call are handed to wi.setTestCond, with inputHistory told the new sequence index in
            // between.
            GetLargeBtnType(ref LargeBtn, ref LargeBtnSub);
            inputHistory.ChangeSeq(tabNo);
            wi.setTestCond(LargeBtn, LargeBtnSub);

        }

        /// <summary>
        /// Maps true to 1 and false to 0; no other result is possible.
        /// </summary>
        public int btoi(bool b)
        {
            if (b == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }

        // フォームの最小サイズ定数
        private void InitFormMinSize()
        {
            // The form minimum width (640) is below the panelMain scroll minimum (750). Because
            // AutoScroll is enabled, panelMain can scroll when it is narrower than its content
            // minimum.
            const int MAIN_FORM_MIN_WIDTH  = 640;
            const int MAIN_FORM_MIN_HEIGHT = 560;
            const int PANEL_MAIN_MIN_WIDTH = 750;
            const int PANEL_MAIN_MIN_HEIGHT= 296;
            const int PANEL1_MIN_HEIGHT    = 96;
            const int PANEL2_MIN_HEIGHT    = 96;

            this.MinimumSize = new Size(MAIN_FORM_MIN_WIDTH, MAIN_FORM_MIN_HEIGHT);

            this.splitWave.Panel1MinSize = PANEL1_MIN_HEIGHT;
            this.splitWave.Panel2MinSize = PANEL2_MIN_HEIGHT;
            int minExtra = 195; // = 224 - 29;
            // minSize leaves room for both splitWave panel minimums, the splitter bar and 4 extra
            // pixels. With a SplitterWidth of 4, that is 96 + 96 + 4 + 4 = 200.
            int minSize = (this.splitWave.Panel1MinSize + this.splitWave.Panel2MinSize + this.splitWave.SplitterWidth +4);

            this.panelMain.AutoScroll = true;
            this.panelMain.AutoScrollMinSize = new Size(PANEL_MAIN_MIN_WIDTH, PANEL_MAIN_MIN_HEIGHT);
            // MinExtra is the fixed 195 above, while MinSize follows splitWave's panel minimums
            // and splitter width, so changing PANEL1_MIN_HEIGHT or PANEL2_MIN_HEIGHT also changes
            // this limit.
            this.splitterMain.MinExtra = minExtra;
            this.splitterMain.MinSize = minSize;

            // Each call adds another subscription to both events, so the method is meant to be
            // called once.
            this.SizeChanged += new EventHandler(FormMain_SizeChanged);
            this.splitWave.SplitterMoved += new SplitterEventHandler(splitWave_SplitterMoved);
        }

        // ウインドウ・サイズ変更時の処理
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            if (this.panelMain.Height < this.splitterMain.MinExtra)
            {
                // When panelMain is shorter than MinExtra, the split position is reduced by the
                // shortfall. With Height 150, SplitPosition 300 and MinExtra 195, the new position
                // is 150 + 300 - 195 = 255, which is 45 smaller. If panelMain is already at least
                // MinExtra tall, nothing changes.
                int new_split_pos = this.panelMain.Height + this.splitterMain.SplitPosition;
                this.splitterMain.SplitPosition = new_split_pos - this.splitterMain.MinExtra;
            }
        }

        // スプリッタ移動イベントハンドラ
        private void splitWave_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Repaints the waveform picture immediately so its drawing follows the new splitWave
            // panel sizes.
            pictureWave.Refresh();
        }


    }
}
