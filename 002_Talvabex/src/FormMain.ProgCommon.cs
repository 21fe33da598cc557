/*
 * Prepares and drives test-program steps for the main form. It resets step tables to a -1 "unset"
 * marker, works out three-phase dip levels and phase angles, and sends harmonic gain commands to
 * the instrument through io. It also maps a running step number back to the checked sequence that
 * owns it, walks the checked sequences, keeps the execution list and repeat jumps, and advances
 * the progress fractions. Most methods share the form's aCheckSeq, mTab, TTestCond, execList and
 * progress counters. getNextSeq, getFirstSeq and getEndSeq refresh aCheckSeq through getCheckSeq,
 * but getRealSeq, getTotalStepEachSeq, getCalcResultNum and calcSeqNum read it as it stands, so it
 * must already be filled when they run.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        #region == Form Created ==
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true); on the
            // finalizer path only the base class cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region == common process ==
        /// <summary>
        /// Execution program initialization
        /// nBank = -1 : Is arbitrary impossible flag 
        /// </summary>
        public void initProg()
        {
            // -1 marks a field as not yet set; setHarmGain, for example, treats nBank < 0 as the
            // end of a table and sends only banks greater than 0.
            firstStep.bFreqRamp = -1;
            firstStep.dFreq = -1;
            firstStep.bAcvRamp = -1;
            firstStep.dAcv = -1;
            firstStep.bDcvRamp = -1;
            firstStep.dDcv = -1;
            firstStep.dTime = -1;
            firstStep.nBank = -1;

            firstStep.bStatusOut = -1;
            firstStep.bTrigOut = -1;
            firstStep.bTrigIn = -1;
            firstStep.bOut = -1;

            firstStep.bStartPhaseEnable = -1;
            firstStep.bStartPhasePriority = -1;
            firstStep.nStartPhase = -1;
            firstStep.bEndPhaseEnable = -1;
            firstStep.nEndPhase = -1;
            firstStep.nLoop = -1;

            firstStep.dOrder = -1;
            firstStep.dPer = -1;
            firstStep.dDeg = -1;

            // Angle and shift fields are not marked unset; they start at a balanced three-phase
            // layout (B at 120°, C at 240°, shifts 0/120/240, nTurn 0).
            firstStep.nAngleAB = 120;
            firstStep.nAngleAC = 240;
            firstStep.nShiftA = 0;
            firstStep.nShiftB = 120;
            firstStep.nShiftC = 240;
            firstStep.nTurn = 0;

            firstStep.dLevelUa = -1;
            firstStep.dLevelUb = -1;
            firstStep.dLevelUc = -1;

            // Every table is walked with the step count of mTab[0].prog, so each table must hold
            // at least that many entries.
            for (int i = 0; i < mTab.Length; i++)
            {
                for (int j = 0; j < mTab[0].prog.Length; j++)
                {
                    mTab[i].prog[j].bFreqRamp = -1;
                    mTab[i].prog[j].dFreq = -1;
                    mTab[i].prog[j].bAcvRamp = -1;
                    mTab[i].prog[j].dAcv = -1;
                    mTab[i].prog[j].bDcvRamp = -1;
                    mTab[i].prog[j].dDcv = -1;
                    mTab[i].prog[j].dTime = -1;
                    mTab[i].prog[j].nBank = -1;

                    mTab[i].prog[j].bStatusOut = -1;
                    mTab[i].prog[j].bTrigOut = -1;
                    mTab[i].prog[j].bTrigIn = -1;
                    mTab[i].prog[j].bOut = -1;

                    mTab[i].prog[j].bStartPhaseEnable = -1;
                    mTab[i].prog[j].bStartPhasePriority = -1;
                    mTab[i].prog[j].nStartPhase = -1;
                    mTab[i].prog[j].bEndPhaseEnable = -1;
                    mTab[i].prog[j].nEndPhase = -1;
                    mTab[i].prog[j].nLoop = -1;

                    mTab[i].prog[j].dOrder = -1;
                    mTab[i].prog[j].dPer = -1;
                    mTab[i].prog[j].dDeg = -1;

                    mTab[i].prog[j].nAngleAB = 120;
                    mTab[i].prog[j].nAngleAC = 240;
                    mTab[i].prog[j].nShiftA = 0;
                    mTab[i].prog[j].nShiftB = 120;
                    mTab[i].prog[j].nShiftC = 240;
                    mTab[i].prog[j].nTurn = 0;

                    mTab[i].prog[j].dLevelUa = -1;
                    mTab[i].prog[j].dLevelUb = -1;
                    mTab[i].prog[j].dLevelUc = -1;
                }
            }
        }

        /// <summary>
        /// Calculate amount of voltage change and phase angle for 3-phase dips test
        /// </summary>
        /// <param name="cond">Dips test condition</param>
        /// <param name="bDsiIt">Set levels only, phase angles stay at default</param>
        /// <returns>Dips3P class with calculated value
        /// Dips3P class is angle of vector</returns>
        public Dips3P getDips3p(structTTestCond_4_11 cond, bool bDsiIt)
        {
            Dips3P result = dips3p;
            double Vn = cond.dUT, per = cond.dLevel;
            double s = 0, x = 0, y = 0, t = 0, tRad = 0;
            bool bUa, bUb, bUc;

            // Start from a balanced supply: 120°/240° angles, every phase at 100% and at the full
            // dUT level. The branches below change only the selected phases.
            result.nAngleAB = 120;
            result.nAngleAC = 240;
            result.nPerUa = 100;
            result.nPerUb = 100;
            result.nPerUc = 100;
            result.dLevelUa = Vn;
            result.dLevelUb = Vn;
            result.dLevelUc = Vn;

            // Interruption forces the target percentage to 0. The block near the end still zeroes
            // all three phases, whatever phases are selected.
            if (cond.nOption == 1) // Interruption
            {
                per = 0;
            }

            if (bDsiIt)
            {
                // With line selection the line flags stand in for phase flags: Uab drives Ua, Ubc
                // drives Ub and Uca drives Uc.
                if (cond.pMethod.bLine)
                {
                    bUa = cond.pMethod.bUab;
                    bUb = cond.pMethod.bUbc;
                    bUc = cond.pMethod.bUca;
                }
                else
                {
                    bUa = cond.pMethod.bUa;
                    bUb = cond.pMethod.bUb;
                    bUc = cond.pMethod.bUc;
                }

                // Example: dUT 230 and dLevel 70 give 161 for each selected phase and a percentage
                // of 70.
                double dips = Vn * per / 100;
                if (bUa) result.dLevelUa = dips;
                if (bUb) result.dLevelUb = dips;
                if (bUc) result.dLevelUc = dips;

                // Adding 0.0001 before the int cast keeps a level stored just below a whole number
                // from truncating one point low.
                if (bUa) result.nPerUa = (int)(per + 0.0001); // 2016.01.28 Because the print is 59.9999
                if (bUb) result.nPerUb = (int)(per + 0.0001);
                if (bUc) result.nPerUc = (int)(per + 0.0001);
            }
            else
            {
                // For a line dip, s is the vertical part and x = Vn/2 the horizontal part of the
                // moved phase vector, and t is its angle in degrees. tRad = √(s²+x²) becomes the
                // new phase magnitude. Example with Vn 100: at per 100, s = 86.6, t = 60 and tRad
                // = 100, so nAngleAB is 120 (balanced). At per 50, s = 0, t = 0 and tRad = 50, so
                // nAngleAB is 60 and Ua is 50.
                if (cond.pMethod.bLine) // Dips
                {
                    s = Vn * Math.Sqrt(3) * (per - 50) / 100;
                    x = Vn / 2;
                    y = Math.Atan(s / x);
                    t = y * 180 / Math.PI;
                    tRad = Math.Sqrt(s * s + x * x);

                    bUa = cond.pMethod.bUab;
                    bUb = cond.pMethod.bUbc;
                    bUc = cond.pMethod.bUca;
                    // The flags are tested in order. When several are set, nAngleAB keeps the
                    // value from the last matching block, while each selected phase keeps its own
                    // magnitude.
                    if (bUa)
                    {
                        // Adding 0.5 before the int cast rounds a positive angle to the nearest
                        // degree.
                        result.nAngleAB = (int)(60 + t + 0.5);
                        result.nAngleAC = 240;
                        result.dLevelUa = tRad;
                    }
                    if (bUb)
                    {
                        result.nAngleAB = (int)(180 - t + 0.5);
                        result.nAngleAC = 240;
                        result.dLevelUb = tRad;
                    }
                    if (bUc)
                    {
                        result.nAngleAB = 120;
                        result.nAngleAC = (int)(300 - t + 0.5);
                        result.dLevelUc = tRad;
                    }
                }
                else
                {
                    bUa = cond.pMethod.bUa;
                    bUb = cond.pMethod.bUb;
                    bUc = cond.pMethod.bUc;
                    double dips = Vn * per / 100;
                    if (bUa) result.dLevelUa = dips;
                    if (bUb) result.dLevelUb = dips;
                    if (bUc) result.dLevelUc = dips;
                }

                // Percentages are recomputed from the final magnitudes, rounded half up (tRad 50
                // with Vn 100 gives 50). dUT is the divisor, so it must be nonzero for these to
                // mean anything.
                result.nPerUa = (int)(result.dLevelUa * 100 / Vn + 0.5);
                result.nPerUb = (int)(result.dLevelUb * 100 / Vn + 0.5);
                result.nPerUc = (int)(result.dLevelUc * 100 / Vn + 0.5);
            }

            // Interruption overrides both paths: every level and percentage becomes 0, and the
            // angles are left as computed.
            if (cond.nOption == 1) // Interruption
            {
                bUc = bUb = bUa = true;
                result.dLevelUa = 0;
                result.dLevelUb = 0;
                result.dLevelUc = 0;
                result.nPerUa = 0;
                result.nPerUb = 0;
                result.nPerUc = 0;
            }

            return result;
        }

        public void setHarmGain(int seq)
        {
            int bank;
            double dOrder, dPer, dDeg;
            string[] strProg = new string[4];
            string strVal = "";

            // Runs only with LargeBtn413 checked and a FlatCurve option other than 0, 1, 2, 6 or
            // 7. Options 3, 4 and 5 are the odd non-triplen, odd triplen and even harmonic cases
            // labelled in getCalcResultNum.
            if (LargeBtn413.Checked == false) return;

            if (TTestCond.FlatCurve[seq].nOption == 0) return;
            if (TTestCond.FlatCurve[seq].nOption == 1) return;
            if (TTestCond.FlatCurve[seq].nOption == 2) return;
            if (TTestCond.FlatCurve[seq].nOption == 6) return;
            if (TTestCond.FlatCurve[seq].nOption == 7) return;

            // Counts entries from index 1 up to and including the first one with nBank < 0, plus
            // 10, to scale the send progress. Example: banks set at 0–4 and entry 5 unset give 5 +
            // 10 = 15, so step 3 draws 0.5 + 3/15 = 0.7.
            int gProgTotalExe = 0;
            for (int i = 1; i < mTab[seq].prog.Length; i++)
            {
                gProgTotalExe++;
                if (mTab[seq].prog[i].nBank < 0) break;
            }

            //Vertical progress 
            gProgTotalExe += 10;

            for (int i = 0; i < mTab[seq].prog.Length; i++)
            {
                bank = mTab[seq].prog[i].nBank;

                drawSendProgress((0.5f + ((float)i / (float)gProgTotalExe))); //progress

                // Banks of 0 or less are skipped. A step with a negative harmonic order ends the
                // whole method, so no later bank is sent.
                if (bank > 0)
                {
                    dOrder = mTab[seq].prog[i].dOrder;
                    dPer = mTab[seq].prog[i].dPer;
                    dDeg = mTab[seq].prog[i].dDeg;
                    if ((int)dOrder < 0) return;
                    // usCulture forces a '.' decimal separator so the instrument parses the value
                    // whatever the PC locale is.
                    strVal = dPer.ToString("f1", usCulture);

                    // Each bank gets four commands in order: gain to 0.0, fundamental reset to
                    // 100.0 at 0°, the target harmonic order/percent/degree, then gain back to
                    // 100.0. Only the third needs usCulture, because it formats doubles.
                    strProg[0] = string.Format("WAVE:GEN:GAIN {0},0.0", bank);
                    strProg[1] = string.Format("WAVE:GEN:HARM {0},1,100.0,0", bank);
                    strProg[2] = string.Format(usCulture, "WAVE:GEN:HARM {0},{1},{2},{3}", bank, dOrder, strVal, dDeg);
                    strProg[3] = string.Format("WAVE:GEN:GAIN {0},100.0", bank);
                    for (int j = 0; j < strProg.Length; j++)
                    {
                        io.wtPcr(strProg[j]);
                    }
                    // bErr is overwritten for each bank sent, so after the loop it reflects the
                    // error state following the last bank.
                    bErr = (io.err() != 0);
                }
            }
        }

        public void setInterHarmGain(int seq, int step)
        {
            int bank;
            double dOrder, dPer, dDeg;
            string strVal = "";
            string strVal2 = "";
            string[] strProg = new string[4];

            // This is the complement of setHarmGain's filter. It runs only with LargeBtn413
            // checked and an option other than 0, 1, 3, 4 or 5, and it handles one step instead of
            // the whole table.
            if (LargeBtn413.Checked == false) return;

            if (TTestCond.FlatCurve[seq].nOption == 0) return;
            if (TTestCond.FlatCurve[seq].nOption == 1) return;
            if (TTestCond.FlatCurve[seq].nOption == 3) return;
            if (TTestCond.FlatCurve[seq].nOption == 4) return;
            if (TTestCond.FlatCurve[seq].nOption == 5) return;

            bank = mTab[seq].prog[step].nBank;
            if (bank > 0)
            {
                dOrder = mTab[seq].prog[step].dOrder;
                dPer = mTab[seq].prog[step].dPer;
                dDeg = mTab[seq].prog[step].dDeg;
                if ((int)dOrder < 0) return;
                // The time taken here is added to lossRunTime for every step with a positive bank,
                // even when nothing is sent.
                int s = getNowTime();
                strVal = dPer.ToString("f1", usCulture);
                strVal2 = string.Format(usCulture, "{0},{1},{2},{3}", bank, dOrder, strVal, dDeg);
                // lastHarm holds the last argument string sent, so a step repeating the same bank,
                // order, percent and degree causes no instrument traffic.
                if (lastHarm != strVal2)
                {
                    strProg[0] = string.Format("WAVE:GEN:GAIN {0},0.0", bank);
                    strProg[1] = string.Format("WAVE:GEN:HARM {0},1,100.0,0", bank);
                    strProg[2] = "WAVE:GEN:HARM " + strVal2;
                    strProg[3] = string.Format("WAVE:GEN:GAIN {0},100.0", bank);

                    for (int j = 0; j < strProg.Length; j++)
                    {
                        io.wtPcr(strProg[j]);
                    }
                    bErr = (io.err() != 0);
                    lastHarm = strVal2;
                }
                lossRunTime += (getElapse(s));
            }
        }

        public int getRealSeq()
        {
            int realseq = -1;

            // With LargeBtn411 checked and a DSI or IT01 run active, the sequence comes from
            // gRunSeqDsiIt; otherwise it is derived from the current exec.Step.
            if (LargeBtn411.Checked == true)
            {
                if (bDsiUsed == true || bIt01Used == true)
                {
                    realseq = gRunSeqDsiIt;
                }
                else
                {
                    realseq = getRealSeq(exec.Step);
                }
            }
            else
            {
                realseq = getRealSeq(exec.Step);
            }

            return realseq;
        }

        public int getRealSeq(int step)
        {
            int seq = -1;
            if (step < 0) return -1;


            // Per-sequence step counts (only entries with bOut > 0) are summed over checked
            // sequences, and the first sequence whose running total reaches step wins. Example:
            // seq 0 has 3 steps, seq 2 has 4 and the rest are unchecked. Steps 0–3 map to 0, steps
            // 4–7 map to 2, and step 8 gives -1.
            int[] stepOut = new int[10];
            for (int i = 0; i < 10; i++)
            {
                stepOut[i] = getTotalStepEachSeq(i);
            }

            int cumulativeNum = 0;
            for (int i = 0; i < 10; i++)
            {
                if (aCheckSeq[i] == true)
                {
                    cumulativeNum += stepOut[i]; //The cumulative number of STEP

                    if (step <= cumulativeNum)
                    {
                        seq = i;
                        break;
                    }
                }
            }

            return seq;
        }

        public int getNextSeq(int seq)
        {
            int nextSeq = -1;
            // The checked set is refreshed before scanning. Both branches below pick the first
            // checked sequence after seq.
            getCheckSeq();
            for (int i = seq + 1; i < 10; i++)
            {
                if (LargeBtn411.Checked == true)
                {
                    if (bDsiUsed == true || bIt01Used == true)
                    {
                        if (aCheckSeq[i] == false) continue;
                        nextSeq = i;
                        break;
                    }
                }

                if (aCheckSeq[i] == true)
                {
                    nextSeq = i;
                    break;
                }

            }

            // With nothing checked after seq, the search wraps to the first checked sequence.
            // Example: seq 9 skips the loop and returns getFirstSeq(), which is -1 only when no
            // sequence is checked.
            if (nextSeq < 0) nextSeq = getFirstSeq();

            return nextSeq;
        }

        public int getFirstSeq()
        {
            int nextSeq = -1;
            getCheckSeq();
            for (int i = 0; i < 10; i++)
            {
                if (aCheckSeq[i] == true)
                {
                    nextSeq = i;
                    break;
                }
            }

            return nextSeq;
        }

        public int getEndSeq()
        {
            // Returns the highest checked index, but 0 (not -1 as getFirstSeq does) when nothing
            // is checked.
            int nextSeq = 0;
            getCheckSeq();
            for (int i = 0; i < 10; i++)
            {
                if (aCheckSeq[i] == true)
                {
                    nextSeq = i;
                }
            }

            return nextSeq;
        }

        public int getTotalStepEachSeq(int seq)
        {
            int totalStepEachSeq = 0;

            // Unchecked sequences count as 0. Checked ones count every entry with bOut > 0 across
            // the whole table, so unset (-1) entries are not counted.
            if (aCheckSeq[seq] == true)
            {
                for (int i = 0; i < mTab[seq].prog.Length; i++)
                {
                    if (mTab[seq].prog[i].bOut > 0)
                    {
                        totalStepEachSeq++;
                    }
                }
            }

            return totalStepEachSeq;
        }

        public void initRepeat()
        {
            // -1 in from, dest and num marks a jump slot as unused.
            for (int i = 0; i < jump.Length; i++)
            {
                jump[i].from = -1;
                jump[i].dest = -1;
                jump[i].num = -1;
            }
        }

        public void initExecList()
        {
            for (int i = 0; i < execList.Length; i++)
            {
                // Empty strings mark free slots, which setExecList(string) fills in order.
                execList[i] = "";
            }
        }

        public void setExecList(string exec)
        {
            // Stores exec in the first null or empty slot. When every slot is taken, the value is
            // dropped without error.
            for (int i = 0; i < execList.Length; i++)
            {
                if (string.IsNullOrEmpty(execList[i]))
                {
                    execList[i] = exec;
                    return;
                }
            }
        }

        public void setExecList(int seq, string exec)
        {
            // Overwrites the slot directly; an index outside execList throws.
            execList[seq] = exec;
        }

        public string getExecList(int step)
        {
            // Any failure, such as a step outside execList, yields an empty string instead of an
            // exception.
            try
            {
                return execList[step];
            }
            catch
            {
                return "";
            }
        }

        public int getCalcResultNum()
        {
            int result = 0;
            int i = 0;
            int tNum = 0;
            int steps = 0, step = 0;
            int num = 0;
            i = 0;
            // tNum is the number of checked sequences, the multiplier for most cases below.
            for (; i < 10; i++)
            {
                if (aCheckSeq[i])
                    tNum++;
            }
            // The selected large button picks the nRepeatAll entry. Example: 3 checked sequences
            // with nRepeatAll[2] = 2 give 6 for selection 2. Selections outside 0–7 give 0.
            int harm = getSelectedLargeBtn();
            switch (harm)
            {
                case 0:
                    result = tNum * TTestCond.nRepeatAll[0];
                    break;
                case 1:
                    i = 0;
                    // Only FlatCurve[0] decides the count for selection 1.
                    if (TTestCond.FlatCurve[i].nOption == 0 ||
                        TTestCond.FlatCurve[i].nOption == 1)
                    {
                        result = tNum * TTestCond.nRepeatAll[1];
                    }
                    else
                    {
                        num = 0;
                        switch (TTestCond.FlatCurve[i].nOption)
                        {
                            case 3: //OddNon3xHarm
                                step = 0;
                                for (; step < TTestCond.OddNon3xHarm[i].dDuration.Length; step++)
                                {
                                    // A harmonic step counts only when both its duration and its
                                    // interval are positive. Example: 4 such steps with
                                    // nRepeatAll[1] = 5 give 20.
                                    if (TTestCond.OddNon3xHarm[i].dDuration[step] > 0 &&
                                        TTestCond.OddNon3xHarm[i].dInterval[step] > 0)
                                        num++;
                                }
                                break;
                            case 4: //Odd3xHarm
                                step = 0;
                                for (; step < TTestCond.Odd3xHarm[i].dDuration.Length; step++)
                                {
                                    if (TTestCond.Odd3xHarm[i].dDuration[step] > 0 &&
                                        TTestCond.Odd3xHarm[i].dInterval[step] > 0)
                                        num++;
                                }
                                break;
                            case 5: //EvenHarm
                                step = 0;
                                for (; step < TTestCond.EvenHarm[i].dDuration.Length; step++)
                                {
                                    if (TTestCond.EvenHarm[i].dDuration[step] > 0 &&
                                        TTestCond.EvenHarm[i].dInterval[step] > 0)
                                        num++;
                                }
                                break;
                            case 2: //InterHarmStep
                            case 7: //RipCont
                                result = 40;
                                break;
                            case 6: //HarmRamp
                                result = 133;
                                break;
                        }
                        // The fixed values from options 2, 6 and 7 stay because num is 0 there.
                        // Options 3–5 with no valid steps, and unlisted options, leave 0.
                        if (num > 0)
                        {
                            result = num * TTestCond.nRepeatAll[1];
                        }
                    }
                    break;
                case 2:
                    result = tNum * TTestCond.nRepeatAll[2];
                    break;
                case 3:
                    result = tNum * TTestCond.nRepeatAll[3];
                    break;
                case 4:
                    result = tNum * TTestCond.nRepeatAll[4];
                    break;
                case 5:
                    result = tNum * TTestCond.nRepeatAll[5];
                    break;
                case 6:
                    result = tNum * TTestCond.nRepeatAll[6];
                    break;
                case 7:
                    result = tNum * TTestCond.nRepeatAll[7];
                    break;
            }
            return result;
        }

        public double maxThree(double d1, double d2, double d3)
        {
            double temp = Math.Max(d1, d2);
            // Math.Max returns NaN when either argument is NaN, so any NaN input gives NaN.
            return Math.Max(temp, d3);
        }

        public int boolToInt(bool bVal)
        {
            int nVal = 0;

            if (bVal == true) nVal = 1;

            return nVal;
        }

        public bool strToBool(string str)
        {
            // True when "1" appears anywhere, so "10" and "0,1" both read as true. A null string
            // throws.
            return (str.IndexOf("1") >= 0);
        }
        #endregion

        #region == 3phase 4wire ==
        /// <summary>
        /// Builds an unbalance step whose phase levels are percentages of dAcv, with start and end
        /// phase enabled. The chosen reference phase rotates which configured percentage lands on
        /// which output, and re-expresses angles from that phase.
        /// </summary>
        private void setDuration(double dAcv, structTTestCond_4_27 unbalance, ref Prog prog)
        {
            int temp = 0;

            prog.bStartPhasePriority = 1;
            prog.bStartPhaseEnable = 1;
            prog.bEndPhaseEnable = 1;


            if (unbalance.radio427RefPhaseUa == true)
            {
                prog.dLevelUa = dAcv * unbalance.dUa / 100;
                prog.dLevelUb = dAcv * unbalance.dUb / 100;
                prog.dLevelUc = dAcv * unbalance.dUc / 100;

                prog.nStartPhase = unbalance.combo427RefStartPhase;
                prog.nEndPhase = unbalance.combo427RefEndPhase;

                prog.nAngleAB = unbalance.nAngleAB;
                prog.nAngleAC = unbalance.nAngleAC;
            }
            else if (unbalance.radio427RefPhaseUb == true)
            {
                // With Ub as reference, outputs take C, A, B percentages, and start/end phases
                // move back by nAngleAC. Example: AB 120 and AC 240 give AB 360−240 = 120, AC
                // 120+120 = 240, and start phase 0 becomes calcReg(0,240) = 120.
                prog.dLevelUa = dAcv * unbalance.dUc / 100;
                prog.dLevelUb = dAcv * unbalance.dUa / 100;
                prog.dLevelUc = dAcv * unbalance.dUb / 100;

                prog.nStartPhase = calcReg(unbalance.combo427RefStartPhase, unbalance.nAngleAC);
                prog.nEndPhase = calcReg(unbalance.combo427RefEndPhase, unbalance.nAngleAC);


                prog.nAngleAB = 360 - unbalance.nAngleAC;

                temp = prog.nAngleAB + unbalance.nAngleAB;
                if (360 <= temp) temp -= 360;
                prog.nAngleAC = temp;


            }
            else
            {
                // With Uc as reference, outputs take B, C, A percentages. Example: AB 120 and AC
                // 240 give AB 240−120 = 120, AC 360−120 = 240, and start phase 0 becomes
                // calcReg(0,120) = 240.
                prog.dLevelUa = dAcv * unbalance.dUb / 100;
                prog.dLevelUb = dAcv * unbalance.dUc / 100;
                prog.dLevelUc = dAcv * unbalance.dUa / 100;

                prog.nStartPhase = calcReg(unbalance.combo427RefStartPhase, unbalance.nAngleAB);
                prog.nEndPhase = calcReg(unbalance.combo427RefEndPhase, unbalance.nAngleAB);




                temp = unbalance.nAngleAC - unbalance.nAngleAB;
                if (temp < 0) temp += 360;
                prog.nAngleAB = temp;
                prog.nAngleAC = 360 - unbalance.nAngleAB;

            }
        }

        private void setFirstStep(structTTestCond_4_27 unbalance, ref Prog prog)
        {
            // Only phase fields change: start-phase gating is off, and the step ends at the
            // configured reference start phase. Levels are left as they are.
            prog.bStartPhasePriority = 0;
            prog.bStartPhaseEnable = 0;
            prog.nStartPhase = 0;
            prog.bEndPhaseEnable = 1;
            prog.nEndPhase = unbalance.combo427RefStartPhase;
        }

        private void setInterval(structTTestCond_4_27 unbalance, ref Prog prog)
        {
            // Both start and end phase are enabled and fixed at 0°.
            prog.bStartPhasePriority = 1;
            prog.bStartPhaseEnable = 1;
            prog.bEndPhaseEnable = 1;
            prog.nStartPhase = 0;
            prog.nEndPhase = 0;
        }

        private int calcReg(int sta, int end)
        {
            // Wraps sta − end into 0–359 for inputs already in that range, e.g. 30 − 120 = −90
            // gives 270. The wrap is applied once only.
            int temp = sta - end;

            if (0 <= temp) return temp;
            else return 360 + temp;
        }

		private int calcRegRef(int sta, int end)
        {
            // Reduces sta + end by 360 once, e.g. 300 + 120 = 420 gives 60.
            int temp = sta + end;
            if (360 <= temp) return temp - 360;
            else return temp;
        }

		private string[] getRefPhaseString(structTTestCond_4_27 unbalance)
        {
            // The three arrays share one order (three single phases, then two pairs), each rotated
            // to its reference phase. The third is returned when neither Ua nor Ub is selected.
            string[] strPhases1, strPhases2, strPhases3;
            strPhases1 = new string[] { "a", "b", "c", "ab", "ac" };
            strPhases2 = new string[] { "b", "c", "a", "bc", "ba" };
            strPhases3 = new string[] { "c", "a", "b", "ca", "cb" };

            if (unbalance.radio427RefPhaseUa == true) return strPhases1;
            else if (unbalance.radio427RefPhaseUb == true) return strPhases2;
            else return strPhases3;
        }
        #endregion

        #region == progres ==
        //progress bar (Number of transmissions to the oscillator n (0-9) / Number of check marks)
        public void calcSeqNum()
        {
            // seqNum, the count of checked sequences, is the denominator for
            // updateProgressBar(bool).
            seqNum = 0;
            for (int i = 0; i < 10; i++)
            {
                if (aCheckSeq[i] == true)
                    seqNum++;
            }
        }

        public void updateProgressBar(bool isStartTab)
        {
            // seqCmp is incremented before dividing, and the fraction is capped at 1. A start tab
            // also resets the execution bar before the send bar is redrawn.
            sePer = ++seqCmp / seqNum;
            if (1 <= sePer) sePer = 1;
            if (isStartTab == true)
            {
                exPer = 0;
                drawProgress();
            }
            drawSendProgress();
        }

        public void updateProgressBar()
        {
            // Once the send fraction reaches 1, later calls change nothing.
            if (sePer == 1) return;

            int bankNum = getBankTotal(); // Banks number to send
            sePer = ++bankCmp / bankNum;
            if (1 <= sePer) sePer = 1;
            // bankCmp equals 1 only on the first call after it is reset, and that call clears the
            // execution bar.
            if (bankCmp == 1)//First run
            {
                exPer = 0;
                drawProgress();
            }
            drawSendProgress();
        }
        #endregion
    }
}
