/*
 * Pastes the condition held in ClipCond into the selected sequence tab of TTestCond, for the
 * standard that the selected large button names, then runs the tab handlers again. It also sets
 * the ten sequence check boxes, either one at a time or as an inclusive range. SeqTabPaste reads
 * gSelectTab and getSelectedLargeBtn when it is called, so both must already point at the target.
 * After copying, it calls the tab-change and check-box click handlers directly so they run against
 * the pasted values. In both check-box helpers index 0 of the array is checkSeq1.
 */
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        #region ã»ã TabCopy-Paste
        /// <summary>
        /// Copies field by field and element by element into the target's existing arrays. The tab
        /// therefore never shares an array object with ClipCond, and later edits on either side
        /// stay apart. A standard with no case copies nothing but still runs the handlers at the
        /// end.
        /// </summary>
        private void SeqTabPaste()
        {
            int largeBtnNum = getSelectedLargeBtn();
            // seq indexes every TTestCond array below. It must be a valid tab index, and the paste
            // overwrites whatever that tab held.
            int seq = gSelectTab;
            switch (largeBtnNum)
            {
                // Copies the option, UT, level, angle, cycle and timing fields, the repeat count,
                // the seven pMethod phase/line flags and trigger flags 0 through 4.
                case IEC61000411:
                    TTestCond.VoltDips[seq].nOption = ClipCond.VoltDips.nOption;
                    TTestCond.VoltDips[seq].dUT = ClipCond.VoltDips.dUT;
                    TTestCond.VoltDips[seq].dLevel = ClipCond.VoltDips.dLevel;
                    TTestCond.VoltDips[seq].nAngle = ClipCond.VoltDips.nAngle;
                    TTestCond.VoltDips[seq].dCycle = ClipCond.VoltDips.dCycle;
                    TTestCond.VoltDips[seq].dDips = ClipCond.VoltDips.dDips;
                    TTestCond.VoltDips[seq].dFall = ClipCond.VoltDips.dFall;
                    TTestCond.VoltDips[seq].dReduced = ClipCond.VoltDips.dReduced;
                    TTestCond.VoltDips[seq].dRise = ClipCond.VoltDips.dRise;
                    TTestCond.VoltDips[seq].dInterval = ClipCond.VoltDips.dInterval;
                    TTestCond.VoltDips[seq].nRepeat = ClipCond.VoltDips.nRepeat;
                    // These are the same seven flags linkagePhaseLineSelect copies to all tabs. A
                    // paste changes only this tab, so tabs may differ until that method runs
                    // again.
                    TTestCond.VoltDips[seq].pMethod.bLine = ClipCond.VoltDips.pMethod.bLine;
                    TTestCond.VoltDips[seq].pMethod.bUa = ClipCond.VoltDips.pMethod.bUa;
                    TTestCond.VoltDips[seq].pMethod.bUb = ClipCond.VoltDips.pMethod.bUb;
                    TTestCond.VoltDips[seq].pMethod.bUc = ClipCond.VoltDips.pMethod.bUc;
                    TTestCond.VoltDips[seq].pMethod.bUab = ClipCond.VoltDips.pMethod.bUab;
                    TTestCond.VoltDips[seq].pMethod.bUbc = ClipCond.VoltDips.pMethod.bUbc;
                    TTestCond.VoltDips[seq].pMethod.bUca = ClipCond.VoltDips.pMethod.bUca;
                    // bTrg is copied for indices 0–4 here and in the other single-row standards,
                    // so both the source and the target array need at least five entries.
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.VoltDips[seq].bTrg[i] = ClipCond.VoltDips.bTrg[i];
                    }
                    break;

                // One paste fills the FlatCurve row and every grid stored for the same sequence:
                // OverSwing, FreqSweepGrid, OddNon3xHarm, Odd3xHarm, EvenHarm, InterHarmGrid and
                // MeisterGrid.
                case IEC61000413:
                    // æ¦æ ¼æ«åä»£æ¥­ç¨
                    TTestCond.FlatCurve[seq].nOption = ClipCond.FlatCurve.nOption;
                    TTestCond.FlatCurve[seq].dUT = ClipCond.FlatCurve.dUT;
                    TTestCond.FlatCurve[seq].dFlat = ClipCond.FlatCurve.dFlat;
                    TTestCond.FlatCurve[seq].dDuration = ClipCond.FlatCurve.dDuration;
                    TTestCond.FlatCurve[seq].dInterval = ClipCond.FlatCurve.dInterval;
                    TTestCond.FlatCurve[seq].nRepeat = ClipCond.FlatCurve.nRepeat;
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.FlatCurve[seq].bTrg[i] = ClipCond.FlatCurve.bTrg[i];
                    }
                    //ãªãã¼ã·ã¥ã¼
                    for (int i = 0; i <= 24; i++)
                    {
                        TTestCond.OverSwing[seq].nHarm[i] = ClipCond.OverSwing.nHarm[i];
                        TTestCond.OverSwing[seq].dLevel[i] = ClipCond.OverSwing.dLevel[i];
                        TTestCond.OverSwing[seq].nAngle[i] = ClipCond.OverSwing.nAngle[i];
                        TTestCond.OverSwing[seq].dDuration[i] = ClipCond.OverSwing.dDuration[i];
                        TTestCond.OverSwing[seq].dInterval[i] = ClipCond.OverSwing.dInterval[i];
                        TTestCond.OverSwing[seq].sCellText[i] = ClipCond.OverSwing.sCellText[i];
                        TTestCond.OverSwing[seq].bTrg[i] = ClipCond.OverSwing.bTrg[i];
                    }
                    //å¨æ³¢æ°æé 
                    for (int i = 0; i < 5; i++)
                    {
                        // Frequency grids copy five rows, each with its own time step, interval,
                        // duration and trigger.
                        TTestCond.FreqSweepGrid[seq].df[i] = ClipCond.FreqSweepGrid.df[i];
                        TTestCond.FreqSweepGrid[seq].dLevel[i] = ClipCond.FreqSweepGrid.dLevel[i];
                        TTestCond.FreqSweepGrid[seq].dAngle[i] = ClipCond.FreqSweepGrid.dAngle[i];
                        TTestCond.FreqSweepGrid[seq].dTimeStep[i] = ClipCond.FreqSweepGrid.dTimeStep[i];
                        TTestCond.FreqSweepGrid[seq].dInterval[i] = ClipCond.FreqSweepGrid.dInterval[i];
                        TTestCond.FreqSweepGrid[seq].dDuration[i] = ClipCond.FreqSweepGrid.dDuration[i];
                        TTestCond.FreqSweepGrid[seq].bTrg[i] = ClipCond.FreqSweepGrid.bTrg[i];
                    }
                    // é«èª¿æ¡ç¨ï¼è¼
                    for (int i = 0; i <= 24; i++)
                    {
                        // OddNon3xHarm, Odd3xHarm and EvenHarm share one row layout and are copied
                        // the same way.
                        TTestCond.OddNon3xHarm[seq].nHarm[i] = ClipCond.OddNon3xHarm.nHarm[i];
                        TTestCond.OddNon3xHarm[seq].dLevel[i] = ClipCond.OddNon3xHarm.dLevel[i];
                        TTestCond.OddNon3xHarm[seq].nAngle[i] = ClipCond.OddNon3xHarm.nAngle[i];
                        TTestCond.OddNon3xHarm[seq].dDuration[i] = ClipCond.OddNon3xHarm.dDuration[i];
                        TTestCond.OddNon3xHarm[seq].dInterval[i] = ClipCond.OddNon3xHarm.dInterval[i];
                        TTestCond.OddNon3xHarm[seq].sCellText[i] = ClipCond.OddNon3xHarm.sCellText[i];
                        TTestCond.OddNon3xHarm[seq].bTrg[i] = ClipCond.OddNon3xHarm.bTrg[i];
                    }
                    //é«èª¿æ¡ç¨ï¼è¼
                    for (int i = 0; i <= 24; i++)
                    {
                        TTestCond.Odd3xHarm[seq].nHarm[i] = ClipCond.Odd3xHarm.nHarm[i];
                        TTestCond.Odd3xHarm[seq].dLevel[i] = ClipCond.Odd3xHarm.dLevel[i];
                        TTestCond.Odd3xHarm[seq].nAngle[i] = ClipCond.Odd3xHarm.nAngle[i];
                        TTestCond.Odd3xHarm[seq].dDuration[i] = ClipCond.Odd3xHarm.dDuration[i];
                        TTestCond.Odd3xHarm[seq].dInterval[i] = ClipCond.Odd3xHarm.dInterval[i];
                        TTestCond.Odd3xHarm[seq].sCellText[i] = ClipCond.Odd3xHarm.sCellText[i];
                        TTestCond.Odd3xHarm[seq].bTrg[i] = ClipCond.Odd3xHarm.bTrg[i];
                    }
                    //é«èª¿æ¡ç¨ï¼å¶æ¬¡é«èª¿æ³¢
                    for (int i = 0; i <= 24; i++)
                    {
                        TTestCond.EvenHarm[seq].nHarm[i] = ClipCond.EvenHarm.nHarm[i];
                        TTestCond.EvenHarm[seq].dLevel[i] = ClipCond.EvenHarm.dLevel[i];
                        TTestCond.EvenHarm[seq].nAngle[i] = ClipCond.EvenHarm.nAngle[i];
                        TTestCond.EvenHarm[seq].dDuration[i] = ClipCond.EvenHarm.dDuration[i];
                        TTestCond.EvenHarm[seq].dInterval[i] = ClipCond.EvenHarm.dInterval[i];
                        TTestCond.EvenHarm[seq].sCellText[i] = ClipCond.EvenHarm.sCellText[i];
                        TTestCond.EvenHarm[seq].bTrg[i] = ClipCond.EvenHarm.bTrg[i];
                    }
                    // ClassÌ§Ì±Grid,Ì±ÍªÅÌµÁÍ¤ì¦å¯¾å¿ 2007/05/18
                    //Inter-hamonicsæ³¢
                    for (int i = 0; i < 5; i++)
                    {
                        // InterHarmGrid uses the same five-row layout as FreqSweepGrid.
                        TTestCond.InterHarmGrid[seq].df[i] = ClipCond.InterHarmGrid.df[i];
                        TTestCond.InterHarmGrid[seq].dLevel[i] = ClipCond.InterHarmGrid.dLevel[i];
                        TTestCond.InterHarmGrid[seq].dAngle[i] = ClipCond.InterHarmGrid.dAngle[i];
                        TTestCond.InterHarmGrid[seq].dTimeStep[i] = ClipCond.InterHarmGrid.dTimeStep[i];
                        TTestCond.InterHarmGrid[seq].dInterval[i] = ClipCond.InterHarmGrid.dInterval[i];
                        TTestCond.InterHarmGrid[seq].dDuration[i] = ClipCond.InterHarmGrid.dDuration[i];
                        TTestCond.InterHarmGrid[seq].bTrg[i] = ClipCond.InterHarmGrid.bTrg[i];
                    }
                    //ãã¤ã¹ã¿ã¼â½ã­ã¥ã¼æ°
                    for (int i = 0; i < 4; i++)
                    {
                        // MeisterGrid copies only four rows, one fewer than the other frequency
                        // grids.
                        TTestCond.MeisterGrid[seq].df[i] = ClipCond.MeisterGrid.df[i];
                        TTestCond.MeisterGrid[seq].dLevel[i] = ClipCond.MeisterGrid.dLevel[i];
                        TTestCond.MeisterGrid[seq].dAngle[i] = ClipCond.MeisterGrid.dAngle[i];
                        TTestCond.MeisterGrid[seq].dTimeStep[i] = ClipCond.MeisterGrid.dTimeStep[i];
                        TTestCond.MeisterGrid[seq].dInterval[i] = ClipCond.MeisterGrid.dInterval[i];
                        TTestCond.MeisterGrid[seq].dDuration[i] = ClipCond.MeisterGrid.dDuration[i];
                        TTestCond.MeisterGrid[seq].bTrg[i] = ClipCond.MeisterGrid.bTrg[i];
                    }
                    break;

                // Copies the option, the percentage and both of its intervals, the three
                // delta/repetition sets, both intervals, the repeat count and triggers 0–4.
                case IEC61000414:
                    // é»åœå¤åä»£æ¥­ç¨
                    TTestCond.VoltFluct[seq].nOption = ClipCond.VoltFluct.nOption;
                    TTestCond.VoltFluct[seq].dUtPer = ClipCond.VoltFluct.dUtPer;
                    TTestCond.VoltFluct[seq].dUtPerIntvl1 = ClipCond.VoltFluct.dUtPerIntvl1;
                    TTestCond.VoltFluct[seq].dUtPerIntvl2 = ClipCond.VoltFluct.dUtPerIntvl2;
                    TTestCond.VoltFluct[seq].dDelta1 = ClipCond.VoltFluct.dDelta1;
                    TTestCond.VoltFluct[seq].dDelta2 = ClipCond.VoltFluct.dDelta2;
                    TTestCond.VoltFluct[seq].dDelta3 = ClipCond.VoltFluct.dDelta3;
                    TTestCond.VoltFluct[seq].dRepetition1 = ClipCond.VoltFluct.dRepetition1;
                    TTestCond.VoltFluct[seq].dRepetition2 = ClipCond.VoltFluct.dRepetition2;
                    TTestCond.VoltFluct[seq].dRepetition3 = ClipCond.VoltFluct.dRepetition3;
                    TTestCond.VoltFluct[seq].dInterval1 = ClipCond.VoltFluct.dInterval1;
                    TTestCond.VoltFluct[seq].dInterval2 = ClipCond.VoltFluct.dInterval2;
                    TTestCond.VoltFluct[seq].nRepeat = ClipCond.VoltFluct.nRepeat;
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.VoltFluct[seq].bTrg[i] = ClipCond.VoltFluct.bTrg[i];
                    }
                    break;

                case IEC61000417:
                    // ãªãããå°
                    TTestCond.Ripple[seq].nOption = ClipCond.Ripple.nOption;
                    // Copies Ripple's UT, level, duration, interval and repeat count, then
                    // triggers 0–4.
                    TTestCond.Ripple[seq].dUT = ClipCond.Ripple.dUT;
                    TTestCond.Ripple[seq].dLevel = ClipCond.Ripple.dLevel;
                    TTestCond.Ripple[seq].dDuration = ClipCond.Ripple.dDuration;
                    TTestCond.Ripple[seq].dInterval = ClipCond.Ripple.dInterval;
                    TTestCond.Ripple[seq].nRepeat = ClipCond.Ripple.nRepeat;
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.Ripple[seq].bTrg[i] = ClipCond.Ripple.bTrg[i];
                    }
                    break;

                case IEC61000427:
                    // ä¸å¹³è¡¡
                    TTestCond.Unbalance[seq].dUa = ClipCond.Unbalance.dUa;
                    TTestCond.Unbalance[seq].dUb = ClipCond.Unbalance.dUb;
                    TTestCond.Unbalance[seq].dUc = ClipCond.Unbalance.dUc;
                    TTestCond.Unbalance[seq].nAngleAB = ClipCond.Unbalance.nAngleAB;
                    TTestCond.Unbalance[seq].nAngleAC = ClipCond.Unbalance.nAngleAC;
                    TTestCond.Unbalance[seq].dDuration = ClipCond.Unbalance.dDuration;
                    TTestCond.Unbalance[seq].dInterval = ClipCond.Unbalance.dInterval;
                    TTestCond.Unbalance[seq].nRepeat = ClipCond.Unbalance.nRepeat;
                    TTestCond.Unbalance[seq].radio427RefPhaseUa = ClipCond.Unbalance.radio427RefPhaseUa;
                    TTestCond.Unbalance[seq].radio427RefPhaseUb = ClipCond.Unbalance.radio427RefPhaseUb;
                    TTestCond.Unbalance[seq].radio427RefPhaseUc = ClipCond.Unbalance.radio427RefPhaseUc;
                    TTestCond.Unbalance[seq].combo427RefStartPhase = ClipCond.Unbalance.combo427RefStartPhase;
                    TTestCond.Unbalance[seq].combo427RefEndPhase = ClipCond.Unbalance.combo427RefEndPhase;
                    break;

                case IEC61000428:
                    // åšæ³¢æ°å¤åä»£æ¥­ç¨
                    TTestCond.FreqVari[seq].dFreq1 = ClipCond.FreqVari.dFreq1;
                    TTestCond.FreqVari[seq].dF1Time = ClipCond.FreqVari.dF1Time;
                    TTestCond.FreqVari[seq].dTp1 = ClipCond.FreqVari.dTp1;
                    TTestCond.FreqVari[seq].dDeltaF = ClipCond.FreqVari.dDeltaF;
                    TTestCond.FreqVari[seq].dDuration = ClipCond.FreqVari.dDuration;
                    TTestCond.FreqVari[seq].dTp2 = ClipCond.FreqVari.dTp2;
                    TTestCond.FreqVari[seq].dFreq2 = ClipCond.FreqVari.dFreq2;
                    TTestCond.FreqVari[seq].dF2Time = ClipCond.FreqVari.dF2Time;
                    TTestCond.FreqVari[seq].nRepeat = ClipCond.FreqVari.nRepeat;
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.FreqVari[seq].bTrg[i] = ClipCond.FreqVari.bTrg[i];
                    }
                    break;

                case IEC61000429:
                    // DCé»å§ä½ä¸
                    TTestCond.DcVoltDips[seq].nOption = ClipCond.DcVoltDips.nOption;
                    TTestCond.DcVoltDips[seq].dUT = ClipCond.DcVoltDips.dUT;
                    TTestCond.DcVoltDips[seq].dLevel = ClipCond.DcVoltDips.dLevel;
                    TTestCond.DcVoltDips[seq].nImpedance = ClipCond.DcVoltDips.nImpedance;
                    TTestCond.DcVoltDips[seq].dDecreasing = ClipCond.DcVoltDips.dDecreasing;
                    TTestCond.DcVoltDips[seq].dReduced = ClipCond.DcVoltDips.dReduced;
                    TTestCond.DcVoltDips[seq].dIncreasing = ClipCond.DcVoltDips.dIncreasing;
                    TTestCond.DcVoltDips[seq].dInterval = ClipCond.DcVoltDips.dInterval;
                    TTestCond.DcVoltDips[seq].nRepeat = ClipCond.DcVoltDips.nRepeat;
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.DcVoltDips[seq].bTrg[i] = ClipCond.DcVoltDips.bTrg[i];
                    }
                    break;

                case IEC61000434:
                    //â çªå¥é»æµï¼éå£ï¼16Aé»æº
                    TTestCond.VoltDips16A[seq].nOption = ClipCond.VoltDips16A.nOption;
                    TTestCond.VoltDips16A[seq].dUT = ClipCond.VoltDips16A.dUT;
                    TTestCond.VoltDips16A[seq].dLevel = ClipCond.VoltDips16A.dLevel;
                    TTestCond.VoltDips16A[seq].nAngle = ClipCond.VoltDips16A.nAngle;
                    TTestCond.VoltDips16A[seq].dDips = ClipCond.VoltDips16A.dDips;
                    TTestCond.VoltDips16A[seq].dFall = ClipCond.VoltDips16A.dFall;
                    TTestCond.VoltDips16A[seq].dReduced = ClipCond.VoltDips16A.dReduced;
                    TTestCond.VoltDips16A[seq].dRise = ClipCond.VoltDips16A.dRise;
                    TTestCond.VoltDips16A[seq].dInterval = ClipCond.VoltDips16A.dInterval;
                    TTestCond.VoltDips16A[seq].nRepeat = ClipCond.VoltDips16A.nRepeat;
                    TTestCond.VoltDips16A[seq].pMethod.bLine = ClipCond.VoltDips16A.pMethod.bLine;
                    TTestCond.VoltDips16A[seq].pMethod.bUa = ClipCond.VoltDips16A.pMethod.bUa;
                    TTestCond.VoltDips16A[seq].pMethod.bUb = ClipCond.VoltDips16A.pMethod.bUb;
                    TTestCond.VoltDips16A[seq].pMethod.bUc = ClipCond.VoltDips16A.pMethod.bUc;
                    TTestCond.VoltDips16A[seq].pMethod.bUab = ClipCond.VoltDips16A.pMethod.bUab;
                    TTestCond.VoltDips16A[seq].pMethod.bUbc = ClipCond.VoltDips16A.pMethod.bUbc;
                    TTestCond.VoltDips16A[seq].pMethod.bUca = ClipCond.VoltDips16A.pMethod.bUca;
                    for (int i = 0; i <= 4; i++)
                    {
                        TTestCond.VoltDips16A[seq].bTrg[i] = ClipCond.VoltDips16A.bTrg[i];
                    }
                    break;
            }

            // The handlers are called with null sender and event args, so they must not rely on
            // either. They run after the copy, so they see the pasted values.
            tabSeq_SelectedIndexChanged(null, null);
            checkSeq_Click(null, null);

        }
        #endregion

        #region ã»ã Tab-Grid tabãéããã¨ãã«ã»ãç¡å¹åãã
        /// <summary>
        /// nTabã®tabcheckBoxã bCheckedã«ãã
        /// </summary>
        /// <param name="nTab"></param>
        /// <param name="bChecked"></param>
        private void setSeqTabCheck(int nTab, bool bChecked)
        {
            // è©¦é¨æ¡ä»¶ç­ãã»ãã/übyte[]ãï¼ãtrueã¯ãªãã³/ê¼ãfalseã¯ãªãã¤ãã±
            CheckBox[] tab = new CheckBox[10] { checkSeq1, checkSeq2, checkSeq3, checkSeq4, checkSeq5
                                                            , checkSeq6, checkSeq7, checkSeq8, checkSeq9, checkSeq10 };
            // nTab is zero-based, and a value outside 0–9 throws IndexOutOfRangeException. Setting
            // Checked raises CheckedChanged only when the state actually changes.
            tab[nTab].Checked = bChecked;
        }
        /// <summary>
        /// nFromããnUntil(å«ã)ã®ã¿ãã¾ã§ã®tabcheckBoxããã§ãã¯ãã
        /// </summary>
        /// <param name="nFrom"></param>
        /// <param name="nUntil"></param>
        private void setSeqTabCheck(int nFrom, int nUntil)
        {
            // è©¦é¨æ¡ä»¶ç­ãã»ãã/übyte[]ãï¼ãtrueã¯ãªãã³/ê¼ãfalseã¯ãªãã¤ãã±
            CheckBox[] tab = new CheckBox[10] { checkSeq1, checkSeq2, checkSeq3, checkSeq4, checkSeq5
                                                            , checkSeq6, checkSeq7, checkSeq8, checkSeq9, checkSeq10 };
            // Every box is written: those from nFrom to nUntil inclusive are checked and the rest
            // cleared. Example: nFrom 2 and nUntil 4 check checkSeq3 to checkSeq5 and clear the
            // other seven. If nFrom is above nUntil, or the range lies outside 0–9, all ten end up
            // cleared.
            for (int i = 0; i < 10; i++)
            {
                if (i >= nFrom && i <= nUntil)
                {
                    tab[i].Checked = true;
                }
                else
                {
                    tab[i].Checked = false;
                }
            }
        }
        #endregion
    }
}
