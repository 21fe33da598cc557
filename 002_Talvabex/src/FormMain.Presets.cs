using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
    /// <summary>
    /// Class/level presets, factory default, repeat and bank counts, and the designer handlers
    /// of the 4-13 grids and the alarm indicator.
    /// </summary>
    partial class FormMain
    {
        /// <summary>
        /// Writes the IEC 61000-4-13 test levels of class nClassNo into sequence tab 0 for the test
        /// item nOpt (e413). Each item has a single level; interharmonics and the Meister curve
        /// have no class 1. The tables are the ones the grids list as factory values, one column
        /// per class.
        /// </summary>
        void SetClassLargeBtn413(int nOpt, int nClassNo, int nTestLevel)
        {
            int nSeq = 0;
            int i;
            double[] dLevel = null;

            if (nTestLevel != 1 || nClassNo < 1 || nClassNo > 3) return;
            if ((nOpt == (int)e413.InterHarm || nOpt == (int)e413.Meister) && nClassNo == 1) return;

            TTestCond.FlatCurve[nSeq].bChecked = true;
            TTestCond.FlatCurve[nSeq].nOption = nOpt;
            setSeqTabCheck(0, 0);
            switch (nOpt)
            {
                case (int)e413.FlatCurve:
                    TTestCond.FlatCurve[nSeq].dFlat = new double[] { 0.95, 0.90, 0.80 }[nClassNo - 1];
                    break;
                case (int)e413.OverSwing:
                    // 3rd harmonic at 180 degrees and 5th at 0 degrees
                    TTestCond.OverSwing[nSeq].dLevel[0] = new double[] { 4, 6, 8 }[nClassNo - 1];
                    TTestCond.OverSwing[nSeq].nAngle[0] = 180;
                    TTestCond.OverSwing[nSeq].dLevel[1] = new double[] { 3, 4, 5 }[nClassNo - 1];
                    TTestCond.OverSwing[nSeq].nAngle[1] = 0;
                    break;
                case (int)e413.FreqSweep:
                    // rows 0.33-2, 2-10, 10-20, 20-30 and 30-40 times f1
                    switch (nClassNo)
                    {
                        case 1: dLevel = new double[] { 2, 5, 4, 2, 2 }; break;
                        case 2: dLevel = new double[] { 3, 9, 4.5, 2, 2 }; break;
                        case 3: dLevel = new double[] { 4.5, 14, 9, 6, 4 }; break;
                    }
                    for (i = 0; i < dLevel.Length; i++) TTestCond.FreqSweepGrid[nSeq].dLevel[i] = dLevel[i];
                    break;
                case (int)e413.OddNon3x:
                    // orders 5, 5, 7, 7 (0 and 180 degrees), 11, 13, 17, 19, 23, 25, 29, 31, 35, 37
                    switch (nClassNo)
                    {
                        case 1: dLevel = new double[] { 4.5, 4.5, 4.5, 4.5, 4.5, 4, 3, 2, 2, 2, 1.5, 1.5, 1.5, 1.5 }; break;
                        case 2: dLevel = new double[] { 9, 9, 7.5, 7.5, 5, 4.5, 3, 2, 2, 2, 1.5, 1.5, 1.5, 1.5 }; break;
                        case 3: dLevel = new double[] { 12, 12, 10, 10, 7, 7, 6, 6, 6, 6, 5, 3, 3, 3 }; break;
                    }
                    for (i = 0; i < dLevel.Length; i++) TTestCond.OddNon3xHarm[nSeq].dLevel[i] = dLevel[i];
                    break;
                case (int)e413.Odd3xHarm:
                    // orders 3, 3, 9, 9 (0 and 180 degrees), 15, 21, 27, 33, 39
                    switch (nClassNo)
                    {
                        case 1: dLevel = new double[] { 4.5, 4.5, 2, 2, 3, 2, 2, 2, 2 }; break;
                        case 2: dLevel = new double[] { 8, 8, 2.5, 2.5, 3, 2, 2, 2, 2 }; break;
                        case 3: dLevel = new double[] { 9, 9, 4, 4, 3, 2, 2, 2, 2 }; break;
                    }
                    for (i = 0; i < dLevel.Length; i++) TTestCond.Odd3xHarm[nSeq].dLevel[i] = dLevel[i];
                    break;
                case (int)e413.EvenHarm:
                    // orders 2, 2, 4, 4 (0 and 180 degrees); 6 to 40 are 1.5 % in every class
                    for (i = 0; i < (int)mPubConst.NUMPARA.ON_50_EVEN_HARM_MAX; i++) TTestCond.EvenHarm[nSeq].dLevel[i] = 1.5;
                    TTestCond.EvenHarm[nSeq].dLevel[0] = TTestCond.EvenHarm[nSeq].dLevel[1] = (nClassNo == 3) ? 5 : 3;
                    TTestCond.EvenHarm[nSeq].dLevel[2] = TTestCond.EvenHarm[nSeq].dLevel[3] = (nClassNo == 3) ? 2 : 1.5;
                    break;
                case (int)e413.InterHarm:
                    // rows 0.33-2, 2-10, 10-15, 15-20 and 20-40 times f1
                    dLevel = (nClassNo == 2) ? new double[] { 2.5, 5, 3.5, 2, 1.5 } : new double[] { 4, 9, 5, 3, 2 };
                    for (i = 0; i < dLevel.Length; i++) TTestCond.InterHarmGrid[nSeq].dLevel[i] = dLevel[i];
                    break;
                case (int)e413.Meister:
                    // rows 0.33-2 and 2-10 times f1 in %, 10-20 and 20-40 times f1 as n/f
                    dLevel = (nClassNo == 2) ? new double[] { 3, 9, 4500, 4500 } : new double[] { 4, 10, 4500, 4500 };
                    for (i = 0; i < dLevel.Length; i++) TTestCond.MeisterGrid[nSeq].dLevel[i] = dLevel[i];
                    break;
            }
        }

        /// <summary>
        /// Writes the IEC 61000-4-14 voltage fluctuation of class nClassNo (class 2: 8 %, class 3:
        /// 12 % of Un) into sequence tabs 0 to 3: +dU and -dU at Un, -dU at Un +10 % and +dU at Un
        /// -10 %. Both test items take this preset, so the tabs are set to the fluctuation item.
        /// </summary>
        void SetClassLargeBtn414(int nOpt, int nClassNo, int nTestLevel)
        {
            double dDelta;
            double[] dUt = new double[] { 100, 100, 110, 90 };
            double[] dSign = new double[] { 1, -1, -1, 1 };

            if (nTestLevel != 1) return;
            if (nClassNo == 2) dDelta = 8.0;
            else if (nClassNo == 3) dDelta = 12.0;
            else return;

            setSeqTabCheck(0, dUt.Length - 1);
            for (int nSeq = 0; nSeq < dUt.Length; nSeq++)
            {
                TTestCond.VoltFluct[nSeq].bChecked = true;
                TTestCond.VoltFluct[nSeq].nOption = (int)e414.Volt;
                TTestCond.VoltFluct[nSeq].dUtPer = dUt[nSeq];
                TTestCond.VoltFluct[nSeq].dDelta1 = dSign[nSeq] * dDelta;
                TTestCond.VoltFluct[nSeq].dDelta2 = dSign[nSeq] * dDelta;
                TTestCond.VoltFluct[nSeq].dDelta3 = dSign[nSeq] * dDelta;
            }
        }

        /// <summary>
        /// Writes the IEC 61000-4-17 ripple of test level nTestLevel (1: 2 %, 2: 5 %, 3: 10 %, 4: 15
        /// % of Udc) into sequence tab 0 for the rectifier item nOpt (e417). Only class 1 has levels.
        /// </summary>
        void SetClassLargeBtn417(int nOpt, int nClassNo, int nTestLevel)
        {
            int nSeq = 0;

            if (nClassNo != 1 || nTestLevel < 1 || nTestLevel > 4) return;

            setSeqTabCheck(0, 0);
            TTestCond.Ripple[nSeq].bChecked = true;
            TTestCond.Ripple[nSeq].nOption = nOpt;
            TTestCond.Ripple[nSeq].dLevel = new double[] { 2, 5, 10, 15 }[nTestLevel - 1];
        }

        /// <summary>
        /// Writes an IEC 61000-4-27 unbalance into sequence tab 0: Ua stays at 100 % and Ub, Uc
        /// and their angles to Ua are set. The five unbalanced rows are the ones the Ub, Uc and
        /// angle inputs list as factory values, in rising severity; class 2 takes levels 1 to 3 as
        /// rows 1 to 3 and class 3 as rows 3 to 5.
        /// </summary>
        void SetClassLargeBtn427(int nOpt, int nClassNo, int nTestLevel)
        {
            int nSeq = 0;
            int nRow;
            double[] dUb = new double[] { 95.2, 93.5, 90, 87, 66 };
            double[] dUc = new double[] { 90, 87, 80, 74, 71 };
            int[] nAngleAB = new int[] { 125, 127, 131, 134, 139 };
            int[] nAngleAC = new int[] { 240, 240, 239, 238, 235 };

            if (nTestLevel < 1 || nTestLevel > 3) return;
            if (nClassNo == 2) nRow = nTestLevel - 1;
            else if (nClassNo == 3) nRow = nTestLevel + 1;
            else return;

            setSeqTabCheck(0, 0);
            TTestCond.Unbalance[nSeq].bChecked = true;
            TTestCond.Unbalance[nSeq].dUa = 100.0;
            TTestCond.Unbalance[nSeq].dUb = dUb[nRow];
            TTestCond.Unbalance[nSeq].dUc = dUc[nRow];
            TTestCond.Unbalance[nSeq].nAngleAB = nAngleAB[nRow];
            TTestCond.Unbalance[nSeq].nAngleAC = nAngleAC[nRow];
        }

        /// <summary>
        /// Puts the input histories, the display options and the test conditions back to the
        /// values the program starts with on a new installation. Returns true when done.
        /// </summary>
        public bool setFactoryDefault()
        {
            // 入力履歴: factory values of every combo box and grid cell, also in the registry
            inputHistory.ResetFactoryDefault();

            // 表示オプション: the stored options are removed, so getRegDispOption takes its defaults
            RegistryKey regSubKey = Registry.CurrentUser.CreateSubKey(g_sRegKey);
            try
            {
                foreach (string name in regSubKey.GetValueNames())
                {
                    if (name.StartsWith("Option", StringComparison.Ordinal)) regSubKey.DeleteValue(name);
                }
            }
            finally
            {
                regSubKey.Close();
            }
            op.getRegDispOption();

            // 試験条件: the conditions of a new file, shown in the controls
            initTestCond();
            return true;
        }

        /// <summary>
        /// Number of times the whole test is repeated (a divisor of the total time). The 4-13
        /// frequency sweep, interharmonics and Meister curve run once, as getTotalTime counts them.
        /// </summary>
        public int getNRepeatAll()
        {
            int std = getSelectedLargeBtn();
            if (std == IEC61000413)
            {
                int opt = TTestCond.FlatCurve[0].nOption;
                if (opt == FLAT.GRID.FREQ || opt == FLAT.GRID.INTER || opt == FLAT.GRID.MEISTER) return 1;
            }
            return TTestCond.nRepeatAll[std];
        }

        /// <summary>
        /// Number of banks to send for the current interharmonic block.
        /// </summary>
        public int getBankTotal()
        {
            return bankNumTotal;
        }

        /// <summary>
        /// Counts into bankNumTotal the banks of the interharmonic block that progInterEdit sends
        /// next from the inter table: rows up to the end of the table (negative order) or the
        /// block's last row (FREQ and MEISTER: an order with no tenths; INTER: a row with an
        /// interval).
        /// </summary>
        public void calcInterBankCount(int nOption)
        {
            bankNumTotal = 0;
            for (int i = interExeCnt; i < inter.Length && inter[i].dOdr >= 0; i++)
            {
                bankNumTotal += getInterBankNum(inter[i].dOdr);
                if ((nOption == FLAT.GRID.FREQ || nOption == FLAT.GRID.MEISTER) && inter[i].nOdr10 % 10 < 1) break;
                if (nOption == FLAT.GRID.INTER && inter[i].dIntv > 0) break;
            }
        }

        private void dataGrid413_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // As in gridResult, the grids never draw a focus cue.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        private void dataGrid413_CurrentCellChanged(object sender, EventArgs e)
        {
            // Leaving a cell whose typed value was not entered with Return or Tab ends its edit
            // there; a run asked for at that moment is held back once (menuInstrumentRun_Click).
            bNotEnter = bCellEditing;
            bCellEditing = false;
            // As on a click, the next grid change may show its dialog again.
            wi.bShowChgDialogGrid = false;
        }

        private void dataGrid413_Paint(object sender, PaintEventArgs e)
        {
            // The grid paints its rows itself (RowPrePaint above); nothing is drawn on top.
        }

        private void indicatorAlarm_Paint(object sender, PaintEventArgs e)
        {
            // The label paints the alarm image and the alarm name that getAlarm sets on it.
        }
    }
}
