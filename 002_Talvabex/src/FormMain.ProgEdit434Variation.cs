/*
 * Builds programmed output steps and waveform banks for a source driven by text commands.
 * progEdit434Variation fills mTab[seq].prog with one repeating dip cycle taken from the
 * TTestCond.VoltDips16A settings and records its loop in jump. createProgCmd and createProgCmdVari
 * then turn a single Prog step into command strings, and createProgCmd raises bLimitOver when the
 * AC or DC voltage is out of range. sendBank417Ripple builds a rectified waveform, has makeRipple
 * fill the dips between its peaks, stores the scaled samples in UserUa, sends a wave bank and an
 * average bank, and returns a gain. bankSend shows progress on labelInterSend, and state shared
 * with the rest of FormMain includes mTab, jump, UserUa, bLimitOver and backgroundSend.
 */
namespace Talvabex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
        /// <summary>
        /// Writes one dip cycle into mTab[seq].prog from staStep on: a 0.0001 s settle step at dUT,
        /// an optional fall ramp to the dipped voltage, a hold step, a rise ramp back to dUT and an
        /// interval step at dUT. endStep receives the last step written, and jump[repStep] gets a
        /// loop from it back to staStep. For example, staStep 5 with a fall time writes steps 5 to
        /// 9 and sets endStep to 9; without a fall time it writes 5 to 8.
        /// </summary>
        public void progEdit434Variation(int seq, int staStep, ref int endStep, ref int repStep)
        {
            double nomFreq;
            double reduced;
            double dUT;
            double vol;
            double fall;
            double rise;
            double interval;
            int nRepeat = 0;
            int step = staStep;
            nomFreq = this.TTestCond.dNomFreq[7];
            dUT = this.TTestCond.VoltDips16A[seq].dUT;
            // vol is the dipped voltage as a percentage of dUT, e.g. dUT 230 with dLevel 70 gives
            // 161.
            vol = (dUT * this.TTestCond.VoltDips16A[seq].dLevel) / 100.0;
            fall = this.TTestCond.VoltDips16A[seq].dFall;
            reduced = this.TTestCond.VoltDips16A[seq].dDips / nomFreq;
            reduced = this.TTestCond.VoltDips16A[seq].dReduced;
            rise = this.TTestCond.VoltDips16A[seq].dRise;
            interval = this.TTestCond.VoltDips16A[seq].dInterval;
            nRepeat = this.TTestCond.VoltDips16A[seq].nRepeat;
            // Settle step: all three phases at dUT with 120/240 spacing, no ramp and no trigger.
            // Because the jump returns to staStep, every repeat replays this step first.
            this.mTab[seq].prog[step].bFreqRamp = 0;
            this.mTab[seq].prog[step].dFreq = nomFreq;
            this.mTab[seq].prog[step].bAcvRamp = 0;
            this.mTab[seq].prog[step].dAcv = dUT;
            this.mTab[seq].prog[step].bDcvRamp = 0;
            this.mTab[seq].prog[step].dDcv = 0.0;
            this.mTab[seq].prog[step].dTime = 0.0001;
            this.mTab[seq].prog[step].nBank = 0;
            this.mTab[seq].prog[step].bStatusOut = 0;
            this.mTab[seq].prog[step].bTrigOut = 0;
            this.mTab[seq].prog[step].bTrigIn = 0;
            this.mTab[seq].prog[step].bOut = 1;
            this.mTab[seq].prog[step].bStartPhaseEnable = 0;
            this.mTab[seq].prog[step].nStartPhase = 0;
            this.mTab[seq].prog[step].bStartPhasePriority = 0;
            this.mTab[seq].prog[step].bEndPhaseEnable = 0;
            this.mTab[seq].prog[step].nEndPhase = 0;
            this.mTab[seq].prog[step].bLine = this.TTestCond.VoltDips16A[seq].pMethod.bLine;
            this.mTab[seq].prog[step].bUa = this.TTestCond.VoltDips16A[seq].pMethod.bUa;
            this.mTab[seq].prog[step].bUb = this.TTestCond.VoltDips16A[seq].pMethod.bUb;
            this.mTab[seq].prog[step].bUc = this.TTestCond.VoltDips16A[seq].pMethod.bUc;
            this.mTab[seq].prog[step].bUab = this.TTestCond.VoltDips16A[seq].pMethod.bUab;
            this.mTab[seq].prog[step].bUbc = this.TTestCond.VoltDips16A[seq].pMethod.bUbc;
            this.mTab[seq].prog[step].bUca = this.TTestCond.VoltDips16A[seq].pMethod.bUca;
            this.mTab[seq].prog[step].nAngleAB = 120;
            this.mTab[seq].prog[step].nAngleAC = 240;
            this.mTab[seq].prog[step].nTurn = 0;
            this.mTab[seq].prog[step].dLevelUa = dUT;
            this.mTab[seq].prog[step].dLevelUb = dUT;
            this.mTab[seq].prog[step].dLevelUc = dUT;
            step++;
            // The fall step is written only when the fall time is at least 1 ms after truncation,
            // so 0.0009 s counts as no fall. With no fall step, the hold step directly follows the
            // settle step and sets the dipped levels and angles itself.
            if (((int) (fall * 1000.0)) > 0)
            {
                // Fall step: ramps the AC setting from dUT to vol over the fall time, with the
                // trigger output taken from bTrg[0]. The defaults set here put all three phase
                // levels at vol.
                this.mTab[seq].prog[step].bFreqRamp = 0;
                this.mTab[seq].prog[step].dFreq = nomFreq;
                this.mTab[seq].prog[step].bAcvRamp = 1;
                this.mTab[seq].prog[step].dAcv = vol;
                this.mTab[seq].prog[step].bDcvRamp = 0;
                this.mTab[seq].prog[step].dDcv = 0.0;
                this.mTab[seq].prog[step].dTime = fall;
                this.mTab[seq].prog[step].nBank = 0;
                this.mTab[seq].prog[step].bStatusOut = 0;
                this.mTab[seq].prog[step].bTrigOut = boolToInt(this.TTestCond.VoltDips16A[seq].bTrg[0]);
                this.mTab[seq].prog[step].bTrigIn = 0;
                this.mTab[seq].prog[step].bOut = 1;
                this.mTab[seq].prog[step].bStartPhaseEnable = 0;
                this.mTab[seq].prog[step].nStartPhase = 0;
                this.mTab[seq].prog[step].bStartPhasePriority = 0;
                this.mTab[seq].prog[step].bEndPhaseEnable = 0;
                this.mTab[seq].prog[step].nEndPhase = 0;
                this.mTab[seq].prog[step].nAngleAB = 120;
                this.mTab[seq].prog[step].nAngleAC = 240;
                this.mTab[seq].prog[step].dLevelUa = vol;
                this.mTab[seq].prog[step].dLevelUb = vol;
                this.mTab[seq].prog[step].dLevelUc = vol;
                // Per-line and per-phase adjustments are made only for meth_3P wiring; any other
                // wiring keeps the 120/240 angles and vol on all three levels.
                if (this.gWiringMethod == meth_3P)
                {
                    this.mTab[seq].prog[step].bLine = this.TTestCond.VoltDips16A[seq].pMethod.bLine;
                    this.mTab[seq].prog[step].bUa = this.TTestCond.VoltDips16A[seq].pMethod.bUa;
                    this.mTab[seq].prog[step].bUb = this.TTestCond.VoltDips16A[seq].pMethod.bUb;
                    this.mTab[seq].prog[step].bUc = this.TTestCond.VoltDips16A[seq].pMethod.bUc;
                    this.mTab[seq].prog[step].bUab = this.TTestCond.VoltDips16A[seq].pMethod.bUab;
                    this.mTab[seq].prog[step].bUbc = this.TTestCond.VoltDips16A[seq].pMethod.bUbc;
                    this.mTab[seq].prog[step].bUca = this.TTestCond.VoltDips16A[seq].pMethod.bUca;
                    // angleDeg and lineVolt move one phase for a line-to-line dip. Example: dUT
                    // 230 and dLevel 70 give diffVolt ≈ 79.7, halfVolt 115, angleDeg ≈ 34.7 and
                    // lineVolt ≈ 139.9. At dLevel 100 they give 60° and exactly dUT, and at dLevel
                    // 50 they give 0° and dUT/2.
                    double diffVolt = (dUT * Math.Sqrt(3.0)) * ((this.TTestCond.VoltDips16A[seq].dLevel - 50.0) / 100.0);
                    double halfVolt = dUT / 2.0;
                    double angleRad = Math.Atan(diffVolt / halfVolt);
                    double angleDeg = (angleRad * 180.0) / 3.1415926535897931;
                    double lineVolt = Math.Sqrt((diffVolt * diffVolt) + (halfVolt * halfVolt));
                    if (this.TTestCond.VoltDips16A[seq].pMethod.bLine)
                    {
                        // Only the first of bUab, bUbc and bUca that is set is used; if none is
                        // set, the defaults above remain.
                        if (this.TTestCond.VoltDips16A[seq].pMethod.bUab)
                        {
                            // Adding 0.5 before the int cast rounds results of zero or more to the
                            // nearest degree, so the example gives 60 + 34.7 → 95, and dLevel 100
                            // gives 120. Ua takes lineVolt while Ub and Uc stay at dUT. nTurn -1
                            // becomes the LAG ramp in createProgCmdVari.
                            this.mTab[seq].prog[step].nAngleAB = (int) (60.0 + angleDeg + 0.5);
                            this.mTab[seq].prog[step].nAngleAC = 240;
                            this.mTab[seq].prog[step].nTurn = -1;
                            this.mTab[seq].prog[step].dLevelUa = lineVolt;
                            this.mTab[seq].prog[step].dLevelUb = dUT;
                            this.mTab[seq].prog[step].dLevelUc = dUT;
                        }
                        else if (this.TTestCond.VoltDips16A[seq].pMethod.bUbc)
                        {
                            // The shift moves Ub instead: 180 - angleDeg, which is 120 at dLevel
                            // 100; the example rounds 145.3 to 145.
                            this.mTab[seq].prog[step].nAngleAB = (int) ((180.0 - angleDeg) + 0.5);
                            this.mTab[seq].prog[step].nAngleAC = 240;
                            this.mTab[seq].prog[step].nTurn = -1;
                            this.mTab[seq].prog[step].dLevelUa = dUT;
                            this.mTab[seq].prog[step].dLevelUb = lineVolt;
                            this.mTab[seq].prog[step].dLevelUc = dUT;
                        }
                        else if (this.TTestCond.VoltDips16A[seq].pMethod.bUca)
                        {
                            this.mTab[seq].prog[step].nAngleAB = 120;
                            // For the C-to-A line the AC angle moves instead: 300 - angleDeg,
                            // which is 240 at dLevel 100; the example gives 265.
                            this.mTab[seq].prog[step].nAngleAC = (int) ((300.0 - angleDeg) + 0.5);
                            this.mTab[seq].prog[step].nTurn = -1;
                            this.mTab[seq].prog[step].dLevelUa = dUT;
                            this.mTab[seq].prog[step].dLevelUb = dUT;
                            this.mTab[seq].prog[step].dLevelUc = lineVolt;
                        }
                    }
                    else
                    {
                        // A phase dip resets the angles and nTurn and drops only the selected
                        // phases to vol, so any mix of bUa, bUb and bUc can dip together while the
                        // rest stay at dUT.
                        this.mTab[seq].prog[step].nAngleAB = 120;
                        this.mTab[seq].prog[step].nAngleAC = 240;
                        this.mTab[seq].prog[step].nTurn = 0;
                        this.mTab[seq].prog[step].dLevelUa = dUT;
                        this.mTab[seq].prog[step].dLevelUb = dUT;
                        this.mTab[seq].prog[step].dLevelUc = dUT;
                        if (this.TTestCond.VoltDips16A[seq].pMethod.bUa)
                        {
                            this.mTab[seq].prog[step].dLevelUa = vol;
                        }
                        if (this.TTestCond.VoltDips16A[seq].pMethod.bUb)
                        {
                            this.mTab[seq].prog[step].dLevelUb = vol;
                        }
                        if (this.TTestCond.VoltDips16A[seq].pMethod.bUc)
                        {
                            this.mTab[seq].prog[step].dLevelUc = vol;
                        }
                    }
                }
                step++;
            }
            // Hold step: no ramp, AC at vol for dReduced, with the trigger output taken from
            // bTrg[1].
            this.mTab[seq].prog[step].bFreqRamp = 0;
            this.mTab[seq].prog[step].dFreq = nomFreq;
            this.mTab[seq].prog[step].bAcvRamp = 0;
            this.mTab[seq].prog[step].dAcv = vol;
            this.mTab[seq].prog[step].bDcvRamp = 0;
            this.mTab[seq].prog[step].dDcv = 0.0;
            this.mTab[seq].prog[step].dTime = reduced;
            this.mTab[seq].prog[step].nBank = 0;
            this.mTab[seq].prog[step].bStatusOut = 0;
            this.mTab[seq].prog[step].bTrigOut = boolToInt(this.TTestCond.VoltDips16A[seq].bTrg[1]);
            this.mTab[seq].prog[step].bTrigIn = 0;
            this.mTab[seq].prog[step].bOut = 1;
            this.mTab[seq].prog[step].bStartPhaseEnable = 0;
            this.mTab[seq].prog[step].nStartPhase = 0;
            this.mTab[seq].prog[step].bStartPhasePriority = 0;
            this.mTab[seq].prog[step].bEndPhaseEnable = 0;
            this.mTab[seq].prog[step].nEndPhase = 0;
            this.mTab[seq].prog[step].nAngleAB = 120;
            this.mTab[seq].prog[step].nAngleAC = 240;
            this.mTab[seq].prog[step].dLevelUa = vol;
            this.mTab[seq].prog[step].dLevelUb = vol;
            this.mTab[seq].prog[step].dLevelUc = vol;
            if (this.gWiringMethod == meth_3P)
            {
                this.mTab[seq].prog[step].bLine = this.TTestCond.VoltDips16A[seq].pMethod.bLine;
                this.mTab[seq].prog[step].bUa = this.TTestCond.VoltDips16A[seq].pMethod.bUa;
                this.mTab[seq].prog[step].bUb = this.TTestCond.VoltDips16A[seq].pMethod.bUb;
                this.mTab[seq].prog[step].bUc = this.TTestCond.VoltDips16A[seq].pMethod.bUc;
                this.mTab[seq].prog[step].bUab = this.TTestCond.VoltDips16A[seq].pMethod.bUab;
                this.mTab[seq].prog[step].bUbc = this.TTestCond.VoltDips16A[seq].pMethod.bUbc;
                this.mTab[seq].prog[step].bUca = this.TTestCond.VoltDips16A[seq].pMethod.bUca;
                // During the hold, the angles and levels reached by the fall step are kept, or set
                // here when there is no fall step, and nTurn 0 leaves the phases still.
                this.mTab[seq].prog[step].nTurn = 0;
                if (((int) (fall * 1000.0)) > 0)
                {
                    this.mTab[seq].prog[step].nAngleAB = this.mTab[seq].prog[step - 1].nAngleAB;
                    this.mTab[seq].prog[step].nAngleAC = this.mTab[seq].prog[step - 1].nAngleAC;
                    this.mTab[seq].prog[step].dLevelUa = this.mTab[seq].prog[step - 1].dLevelUa;
                    this.mTab[seq].prog[step].dLevelUb = this.mTab[seq].prog[step - 1].dLevelUb;
                    this.mTab[seq].prog[step].dLevelUc = this.mTab[seq].prog[step - 1].dLevelUc;
                }
                else if (this.TTestCond.VoltDips16A[seq].pMethod.bLine)
                {
                    // Same formulas as the fall step, so the hold reaches the same angles and
                    // levels whether or not a fall ramp came before it.
                    double diffVolt = (dUT * Math.Sqrt(3.0)) * ((this.TTestCond.VoltDips16A[seq].dLevel - 50.0) / 100.0);
                    double halfVolt = dUT / 2.0;
                    double angleDeg = (Math.Atan(diffVolt / halfVolt) * 180.0) / 3.1415926535897931;
                    double lineVolt = Math.Sqrt((diffVolt * diffVolt) + (halfVolt * halfVolt));
                    if (this.TTestCond.VoltDips16A[seq].pMethod.bUab)
                    {
                        this.mTab[seq].prog[step].nAngleAB = (int) (60.0 + angleDeg + 0.5);
                        this.mTab[seq].prog[step].dLevelUa = lineVolt;
                        this.mTab[seq].prog[step].dLevelUb = dUT;
                        this.mTab[seq].prog[step].dLevelUc = dUT;
                    }
                    else if (this.TTestCond.VoltDips16A[seq].pMethod.bUbc)
                    {
                        this.mTab[seq].prog[step].nAngleAB = (int) ((180.0 - angleDeg) + 0.5);
                        this.mTab[seq].prog[step].dLevelUa = dUT;
                        this.mTab[seq].prog[step].dLevelUb = lineVolt;
                        this.mTab[seq].prog[step].dLevelUc = dUT;
                    }
                    else if (this.TTestCond.VoltDips16A[seq].pMethod.bUca)
                    {
                        this.mTab[seq].prog[step].nAngleAC = (int) ((300.0 - angleDeg) + 0.5);
                        this.mTab[seq].prog[step].dLevelUa = dUT;
                        this.mTab[seq].prog[step].dLevelUb = dUT;
                        this.mTab[seq].prog[step].dLevelUc = lineVolt;
                    }
                }
                else
                {
                    this.mTab[seq].prog[step].dLevelUa = this.TTestCond.VoltDips16A[seq].pMethod.bUa ? vol : dUT;
                    this.mTab[seq].prog[step].dLevelUb = this.TTestCond.VoltDips16A[seq].pMethod.bUb ? vol : dUT;
                    this.mTab[seq].prog[step].dLevelUc = this.TTestCond.VoltDips16A[seq].pMethod.bUc ? vol : dUT;
                }
            }
            step++;
            // Rise step: ramps the AC setting back to dUT over the rise time, with the trigger
            // output taken from bTrg[2].
            this.mTab[seq].prog[step].bFreqRamp = 0;
            this.mTab[seq].prog[step].dFreq = nomFreq;
            this.mTab[seq].prog[step].bAcvRamp = 1;
            this.mTab[seq].prog[step].dAcv = dUT;
            this.mTab[seq].prog[step].bDcvRamp = 0;
            this.mTab[seq].prog[step].dDcv = 0.0;
            this.mTab[seq].prog[step].dTime = rise;
            this.mTab[seq].prog[step].nBank = 0;
            this.mTab[seq].prog[step].bStatusOut = 0;
            this.mTab[seq].prog[step].bTrigOut = boolToInt(this.TTestCond.VoltDips16A[seq].bTrg[2]);
            this.mTab[seq].prog[step].bTrigIn = 0;
            this.mTab[seq].prog[step].bOut = 1;
            this.mTab[seq].prog[step].bStartPhaseEnable = 0;
            this.mTab[seq].prog[step].nStartPhase = 0;
            this.mTab[seq].prog[step].bStartPhasePriority = 0;
            this.mTab[seq].prog[step].bEndPhaseEnable = 0;
            this.mTab[seq].prog[step].nEndPhase = 0;
            this.mTab[seq].prog[step].nAngleAB = 120;
            this.mTab[seq].prog[step].nAngleAC = 240;
            this.mTab[seq].prog[step].dLevelUa = dUT;
            this.mTab[seq].prog[step].dLevelUb = dUT;
            this.mTab[seq].prog[step].dLevelUc = dUT;
            if (this.gWiringMethod == meth_3P)
            {
                this.mTab[seq].prog[step].bLine = this.TTestCond.VoltDips16A[seq].pMethod.bLine;
                this.mTab[seq].prog[step].bUa = this.TTestCond.VoltDips16A[seq].pMethod.bUa;
                this.mTab[seq].prog[step].bUb = this.TTestCond.VoltDips16A[seq].pMethod.bUb;
                this.mTab[seq].prog[step].bUc = this.TTestCond.VoltDips16A[seq].pMethod.bUc;
                this.mTab[seq].prog[step].bUab = this.TTestCond.VoltDips16A[seq].pMethod.bUab;
                this.mTab[seq].prog[step].bUbc = this.TTestCond.VoltDips16A[seq].pMethod.bUbc;
                this.mTab[seq].prog[step].bUca = this.TTestCond.VoltDips16A[seq].pMethod.bUca;
                // Levels return to dUT, but the angles start from the hold step's values. For line
                // dips, nTurn 1 becomes the LEAD ramp in createProgCmdVari, against the fall
                // step's LAG.
                this.mTab[seq].prog[step].nAngleAB = this.mTab[seq].prog[step - 1].nAngleAB;
                this.mTab[seq].prog[step].nAngleAC = this.mTab[seq].prog[step - 1].nAngleAC;
                if (this.mTab[seq].prog[step].bLine)
                {
                    this.mTab[seq].prog[step].nTurn = 1;
                }
                this.mTab[seq].prog[step].dLevelUa = dUT;
                this.mTab[seq].prog[step].dLevelUb = dUT;
                this.mTab[seq].prog[step].dLevelUc = dUT;
            }
            step++;
            // Interval step: dUT with 120/240 spacing and nTurn 0 for the interval time, with the
            // trigger output taken from bTrg[3]; it closes each cycle before the jump back.
            this.mTab[seq].prog[step].bFreqRamp = 0;
            this.mTab[seq].prog[step].dFreq = nomFreq;
            this.mTab[seq].prog[step].bAcvRamp = 0;
            this.mTab[seq].prog[step].dAcv = dUT;
            this.mTab[seq].prog[step].bDcvRamp = 0;
            this.mTab[seq].prog[step].dDcv = 0.0;
            this.mTab[seq].prog[step].dTime = interval;
            this.mTab[seq].prog[step].nBank = 0;
            this.mTab[seq].prog[step].bStatusOut = 0;
            this.mTab[seq].prog[step].bTrigOut = boolToInt(this.TTestCond.VoltDips16A[seq].bTrg[3]);
            this.mTab[seq].prog[step].bTrigIn = 0;
            this.mTab[seq].prog[step].bOut = 1;
            this.mTab[seq].prog[step].bStartPhaseEnable = 0;
            this.mTab[seq].prog[step].nStartPhase = 0;
            this.mTab[seq].prog[step].bStartPhasePriority = 0;
            this.mTab[seq].prog[step].bEndPhaseEnable = 0;
            this.mTab[seq].prog[step].nEndPhase = 0;
            this.mTab[seq].prog[step].bLine = this.TTestCond.VoltDips16A[seq].pMethod.bLine;
            this.mTab[seq].prog[step].bUa = this.TTestCond.VoltDips16A[seq].pMethod.bUa;
            this.mTab[seq].prog[step].bUb = this.TTestCond.VoltDips16A[seq].pMethod.bUb;
            this.mTab[seq].prog[step].bUc = this.TTestCond.VoltDips16A[seq].pMethod.bUc;
            this.mTab[seq].prog[step].bUab = this.TTestCond.VoltDips16A[seq].pMethod.bUab;
            this.mTab[seq].prog[step].bUbc = this.TTestCond.VoltDips16A[seq].pMethod.bUbc;
            this.mTab[seq].prog[step].bUca = this.TTestCond.VoltDips16A[seq].pMethod.bUca;
            this.mTab[seq].prog[step].nAngleAB = 120;
            this.mTab[seq].prog[step].nAngleAC = 240;
            this.mTab[seq].prog[step].nTurn = 0;
            this.mTab[seq].prog[step].dLevelUa = dUT;
            this.mTab[seq].prog[step].dLevelUb = dUT;
            this.mTab[seq].prog[step].dLevelUc = dUT;
            endStep = step;
            // The jump runs from the interval step back to the settle step. num holds nRepeat - 1
            // while loopNum keeps nRepeat, so nRepeat 3 stores 2 and 3.
            this.jump[repStep].from = endStep;
            this.jump[repStep].dest = staStep;
            this.jump[repStep].num = nRepeat - 1;
            this.mTab[seq].loopNum = nRepeat;
            this.mTab[seq].jumpFrom = this.jump[repStep].from;
            this.mTab[seq].jumpDest = this.jump[repStep].dest;
            // repStep advances after use, so successive calls fill successive jump slots.
            repStep++;
        }

        /// <summary>
        /// Turns one Prog step into the command text named by sHead, formatting numbers with
        /// usCulture. It returns "" for an unknown head or when the field it would send adds
        /// nothing. Only the PROG:EDIT head checks the limits, and this method only ever sets
        /// bLimitOver, never clears it.
        /// </summary>
        public string createProgCmd(string sHead, Prog prg, int step)
        {
            string result;
            string cmd = sHead + " ";
            // Levels are compared as whole millivolts after truncation: 230.0004 and 230.0 both
            // become 230000, so such differences count as equal.
            int acv = (int) (prg.dAcv * 1000.0);
            int levelUa = (int) (prg.dLevelUa * 1000.0);
            int levelUb = (int) (prg.dLevelUb * 1000.0);
            int levelUc = (int) (prg.dLevelUc * 1000.0);
            // PROG:EDIT carries the main step settings; each other head builds its own command for
            // the same step number.
            if (sHead == "PROG:EDIT")
            {
                if (prg.dAcv > this.dLimitUppAC)
                {
                    this.bLimitOver = true;
                }
                if (prg.dAcv < this.dLimitLowAC)
                {
                    this.bLimitOver = true;
                }
                if (prg.dDcv > this.dLimitUppDC)
                {
                    this.bLimitOver = true;
                }
                if (prg.dDcv < this.dLimitLowDC)
                {
                    this.bLimitOver = true;
                }
                // Field order: step, freq ramp, freq (2 decimals), AC ramp, AC volts (1 decimal),
                // DC ramp, DC volts, time (4 decimals), bank, status out, trigger out, trigger in,
                // output. For example, the settle step of a 230 V, 50 Hz dip at step 3 gives
                // "PROG:EDIT 3,0,50.00,0,230.0,0,0.0,0.0001,0,0,0,0,1".
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.bFreqRamp.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.dFreq.ToString("f2", this.usCulture) + ",";
                cmd = cmd + prg.bAcvRamp.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.dAcv.ToString("f1", this.usCulture) + ",";
                cmd = cmd + prg.bDcvRamp.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.dDcv.ToString("f1", this.usCulture) + ",";
                double dTime = prg.dTime;
                // With the start or end phase enabled, the time sent is shortened by 0.2 ms, or by
                // 0.1 ms when it is above 0.1 ms but not above 0.2 ms. So 0.0100 is sent as
                // 0.0098, while 0.0001 or less is sent unchanged.
                if ((prg.bStartPhaseEnable > 0) || (prg.bEndPhaseEnable > 0))
                {
                    if (dTime > 0.0002)
                    {
                        dTime -= 0.0002;
                    }
                    else if (dTime > 0.0001)
                    {
                        dTime -= 0.0001;
                    }
                }
                cmd = cmd + dTime.ToString("f4", this.usCulture) + ",";
                cmd = cmd + prg.nBank.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.bStatusOut.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.bTrigOut.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.bTrigIn.ToString("f0", this.usCulture) + ",";
                return (cmd + prg.bOut.ToString("f0", this.usCulture));
            }
            if (sHead == "PROG:EDIT:PHAS:STAR")
            {
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.bStartPhaseEnable.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.nStartPhase.ToString("f0", this.usCulture) + ",";
                return (cmd + prg.bStartPhasePriority.ToString("f0", this.usCulture));
            }
            if (sHead == "PROG:EDIT:PHAS:STOP")
            {
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                cmd = cmd + prg.bEndPhaseEnable.ToString("f0", this.usCulture) + ",";
                return (cmd + prg.nEndPhase.ToString("f0", this.usCulture));
            }
            if (sHead == "PROG:EDIT:PHAS:UV")
            {
                // Angle commands are skipped when every level truncates to 0 mV. The angle is
                // reduced with % 360, e.g. 400 becomes 40.
                if (((levelUa == 0) && (levelUb == 0)) && (levelUc == 0))
                {
                    return "";
                }
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                cmd = cmd + "1,";
                return (cmd + (prg.nAngleAB % 360).ToString("f0", this.usCulture));
            }
            if (sHead == "PROG:EDIT:PHAS:UW")
            {
                // Same rule as UV, applied to the A-to-C angle.
                if (((levelUa == 0) && (levelUb == 0)) && (levelUc == 0))
                {
                    return "";
                }
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                cmd = cmd + "1,";
                return (cmd + (prg.nAngleAC % 360).ToString("f0", this.usCulture));
            }
            if (sHead == "PROG:EDIT:VOLT1")
            {
                // Per-phase voltage commands are built only when at least one level differs from
                // dAcv at millivolt resolution; if all three match, VOLT1, VOLT2 and VOLT3 each
                // return "".
                if (((levelUa == acv) && (levelUb == acv)) && (levelUc == acv))
                {
                    return "";
                }
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                return (cmd + prg.dLevelUa.ToString("f2", this.usCulture));
            }
            if (sHead == "PROG:EDIT:VOLT2")
            {
                if (((levelUa == acv) && (levelUb == acv)) && (levelUc == acv))
                {
                    return "";
                }
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                return (cmd + prg.dLevelUb.ToString("f2", this.usCulture));
            }
            if (sHead == "PROG:EDIT:VOLT3")
            {
                if (((levelUa == acv) && (levelUb == acv)) && (levelUc == acv))
                {
                    return "";
                }
                cmd = cmd + step.ToString("f0", this.usCulture) + ",";
                result = cmd + prg.dLevelUc.ToString("f2", this.usCulture);
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Builds a semicolon-joined chain of phase commands for one step. The first of bUab, bUbc
        /// and bUca that is set picks whether nShiftA, nShiftB or nShiftC is sent. nTurn picks the
        /// ramp: -1 is LAG, 1 is LEAD, 2 sends only the shifted value, and any other value switches
        /// offset, angles and ramp off, as does having none of the three flags set. For step 4,
        /// bUab, nTurn -1 and nShiftA 35 it gives "PROG:EDIT:PHAS:UOFF 4,1,35;PROG:EDIT:PHAS:UV
        /// 4,1,120;PROG:EDIT:PHAS:UW 4,1,240;PROG:EDIT:PHAS:RAMP 4,LAG,OFF,OFF".
        /// </summary>
        public string createProgCmdVari(Prog prg, int step)
        {
            string cmd = "";
            if (prg.bUab)
            {
                switch (prg.nTurn)
                {
                    case -1:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},1,{1};", step, prg.nShiftA);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},LAG,OFF,OFF", step);
                        return cmd;
                    case 1:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},1,{1};", step, prg.nShiftA);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},LEAD,OFF,OFF", step);
                        return cmd;
                    case 2:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},1,{1};", step, prg.nShiftA);
                        return cmd;
                    default:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},0,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},0,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,OFF,OFF", step);
                        return cmd;
                }
            }
            if (prg.bUbc)
            {
                switch (prg.nTurn)
                {
                    case -1:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,{1};", step, prg.nShiftB);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,LAG,OFF", step);
                        return cmd;
                    case 1:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,{1};", step, prg.nShiftB);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,LEAD,OFF", step);
                        return cmd;
                    case 2:
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,{1};", step, prg.nShiftB);
                        return cmd;
                    default:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},0,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},0,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,OFF,OFF", step);
                        return cmd;
                }
            }
            if (prg.bUca)
            {
                switch (prg.nTurn)
                {
                    case -1:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,{1};", step, prg.nShiftC);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,OFF,LAG", step);
                        return cmd;
                    case 1:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},1,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,{1};", step, prg.nShiftC);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,OFF,LEAD", step);
                        return cmd;
                    case 2:
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},1,{1};", step, prg.nShiftC);
                        return cmd;
                    default:
                        cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UV {0},0,120;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:UW {0},0,240;", step);
                        cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,OFF,OFF", step);
                        return cmd;
                }
            }
            cmd += string.Format("PROG:EDIT:PHAS:UOFF {0},0,0;", step);
            cmd += string.Format("PROG:EDIT:PHAS:UV {0},0,120;", step);
            cmd += string.Format("PROG:EDIT:PHAS:UW {0},0,240;", step);
            cmd += string.Format("PROG:EDIT:PHAS:RAMP {0},OFF,OFF,OFF", step);
            return cmd;
        }

        /// <summary>
        /// Works with BackgroundWorker cancellation through backgroundSend and e. Each cancellation
        /// check sets e.Cancel and returns 0.0, so 0.0 marks a cancelled send rather than a gain.
        /// Otherwise it sends one cycle of the rippled waveform to bank and a flat average to bank
        /// + 10, and returns the gain derived from that average.
        /// </summary>
        public double sendBank417Ripple(int bank, int nPhase, double dPer, DoWorkEventArgs e)
        {
            // Three cycles of 1024 samples each; clearing userBuf leaves any sample the fill loops
            // do not reach at 0.
            double[] userBuf = new double[3072];
            double[] targetBuf = new double[0xc00];
            bool bFullwave = true;
            for (int i = 0; i < userBuf.Length; i++)
            {
                userBuf[i] = 0.0;
            }
            // A sample of 1.0 maps to the integer 8191.
            double fullScale = 8191.0;
            for (int j = 0; j < targetBuf.Length; j++)
            {
                // There are 1024 samples per 360°, so j 256 is 90°, and the table covers three
                // cycles.
                double deg = (j * 360.0) / 1024.0;
                double rad = (deg * 3.1415926535897931) / 180.0;
                targetBuf[j] = Math.Sin(rad);
            }
            if (nPhase == 1)
            {
                if (bFullwave)
                {
                    // Single phase: a full-wave rectified sine, peaking every 512 samples (256,
                    // 768, 1280, …).
                    for (int k = 0; k < userBuf.Length; k++)
                    {
                        userBuf[k] = Math.Abs(targetBuf[k]);
                    }
                }
            }
            else if (bFullwave)
            {
                // Offsets of 683 and 341 samples are 240.1° and 119.9° at 1024 samples per cycle,
                // so each sample is the largest rectified value of three phases. Peaks come about
                // every 170.7 samples, and sample 0 is a trough near 0.87. The loop stops when
                // idxB reaches 3072, having filled samples 0 to 2388.
                int idxA = 0;
                int idxB = 0x2ab;
                int idxC = 0x155;
                for (int m = 0; idxB < userBuf.Length; m++)
                {
                    userBuf[m] = maxThree(Math.Abs(targetBuf[idxA]), Math.Abs(targetBuf[idxB]), Math.Abs(targetBuf[idxC]));
                    idxA++;
                    idxB++;
                    idxC++;
                }
            }
            else
            {
                int idxA = 0;
                int idxB = 0x2ab;
                int idxC = 0x155;
                for (int n = 0; idxB < userBuf.Length; n++)
                {
                    userBuf[n] = maxThree(targetBuf[idxA], targetBuf[idxB], targetBuf[idxC]);
                    idxA++;
                    idxB++;
                    idxC++;
                }
            }
            string infoSendBank = string.Format(uni.infoSendBank, bank.ToString());
            // Control.Invoke runs bankSend on the thread that owns labelInterSend and waits for it
            // to finish.
            this.labelInterSend.Invoke(new dlgBankSend(this.bankSend), new object[] { infoSendBank });
            // makeRipple must run on the finished base waveform; it only raises samples and never
            // lowers them.
            this.makeRipple(nPhase, bFullwave, ref userBuf, dPer);
            double sum = 0.0;
            double value = 0.0;
            // Every sample is stored truncated in UserUa, so UserUa must hold at least 3072
            // entries; only the first 1024, taken before truncation, enter the sum.
            for (int p = 0; p < userBuf.Length; p++)
            {
                value = userBuf[p] * fullScale;
                this.UserUa[p] = (int) value;
                if (p < 0x400)
                {
                    sum += value;
                }
            }
            // average is the mean of one cycle on the 0 to 8191 scale.
            double average = sum / 1024;
            int[] bankData = new int[0x400];
            // Cancellation is checked before each bank transfer and once after the last, so a
            // cancel takes effect at the next transfer boundary.
            if (this.backgroundSend.CancellationPending)
            {
                e.Cancel = true;
                return 0.0;
            }
            for (int q = 0; q < 0x400; q++)
            {
                bankData[q] = this.UserUa[q];
            }
            this.io.setBankData(bank, bankData);
            this.io.err();
            if (this.backgroundSend.CancellationPending)
            {
                e.Cancel = true;
                return 0.0;
            }
            // The second bank sits ten above the first (bank 2 → 12) and holds 1024 copies of the
            // average rounded to the nearest integer.
            int dcBank = bank + 10;
            for (int r = 0; r < 0x400; r++)
            {
                bankData[r] = (int) (average + 0.5);
            }
            this.io.setBankData(dcBank, bankData);
            this.io.err();
            if (this.backgroundSend.CancellationPending)
            {
                e.Cancel = true;
                return 0.0;
            }
            // With dPer 0, makeRipple raises every sample to 1.0, so average is 8191 and gain is
            // 1/Sqrt2. A larger dPer lowers the ripple floor and the average, which raises the
            // gain.
            double gain = 1.0 / ((average / fullScale) * Sqrt2);
            // The label is cleared only after both banks are sent; a cancelled send returns before
            // this, leaving the sending text in place.
            this.labelInterSend.Invoke(new dlgBankSend(this.bankSend), new object[] { "" });
            return gain;
        }

        /// <summary>
        /// Called through Invoke so the label text is set on its own thread.
        /// </summary>
        private void bankSend(string str)
        {
            this.labelInterSend.Text = str;
        }

        /// <summary>
        /// Lays a linear decay that starts at each peak over the rectified waveform in userBuf,
        /// raising any sample below it, so the dips between peaks stop near a floor from
        /// levelTable. dPer100 is truncated to an index, so it must stay from 0 to just under 21;
        /// any higher value throws IndexOutOfRangeException. Index 0 gives a floor of 1.0 and turns
        /// the whole buffer flat at 1.0.
        /// </summary>
        public void makeRipple(int nPhase, bool bFullwave, ref double[] userBuf, double dPer100)
        {
            // Floor levels falling from 1.0 at index 0 to 0.8182 at index 20.
            double[] levelTable = new double[] { 
                1.0, 0.99005, 0.9802, 0.97044, 0.9608, 0.9512, 0.94175, 0.9324, 0.9231, 0.9139, 0.9048, 0.8957, 0.8868, 0.878, 0.8692, 0.8605, 
                0.8519, 0.8433, 0.8349, 0.8265, 0.8182
             };
            double[] rampBuf = new double[0x200];
            for (int i = 0; i < rampBuf.Length; i++)
            {
                rampBuf[i] = 0.0;
            }
            int rampLen = 0x200;
            // Adding 0.0001 before truncation turns 9.99995 into index 10; 10.7 also gives 10.
            int levelIndex = (int) (dPer100 + 0.0001);
            if (nPhase == 1)
            {
                // Single phase: scans the rise toward the peak at 768 for the first sample above
                // the floor. rampLen j - 257 makes the ramp, which starts at the peak at 256,
                // reach the floor one sample before that crossing. With dPer100 10 (floor 0.9048)
                // the crossing is at 697, so rampLen is 440; if no sample exceeds the floor,
                // rampLen stays 512.
                for (int j = 0x200; j < 0x300; j++)
                {
                    if (userBuf[j] > levelTable[levelIndex])
                    {
                        rampLen = (j - 256) - 1;
                        break;
                    }
                }
            }
            else if (bFullwave)
            {
                // Three phase: scans from the trough at 341 toward the peak near 427, with the
                // same rampLen rule relative to the peak at 256. If the floor is below the first
                // scanned sample (about 0.867), the scan stops at 341 and rampLen is 84; if
                // nothing exceeds the floor, rampLen stays 341.
                rampLen = 0x155;
                for (int k = 0x155; k < 0x1ab; k++)
                {
                    if (userBuf[k] > levelTable[levelIndex])
                    {
                        rampLen = (k - 256) - 1;
                        break;
                    }
                }
            }
            else
            {
                // Non-full-wave three phase: scans samples 426 to 597, using the same rampLen
                // rule.
                rampLen = 0x1aa;
                for (int m = 0x1aa; m < 0x256; m++)
                {
                    if (userBuf[m] > levelTable[levelIndex])
                    {
                        rampLen = (m - 256) - 1;
                        break;
                    }
                }
            }
            // slope is the drop per sample, so rampBuf falls linearly from 1.0 at index 0 to the
            // floor at index rampLen. In the single-phase example, slope ≈ 0.0952 / 440 ≈
            // 0.000216; a floor of 1.0 gives slope 0 and a flat 1.0.
            double slope = (1.0 - levelTable[levelIndex]) / rampLen;
            for (int n = 0; n < rampBuf.Length; n++)
            {
                rampBuf[n] = 1.0 - (slope * n);
            }
            if (nPhase == 1)
            {
                // pos starts at 256, so it wraps to 0 at sample 256 and every 512 samples after,
                // putting the ramp's 1.0 on each peak.
                int pos = 0x100;
                for (int idx = 0; idx < userBuf.Length; idx++)
                {
                    if (userBuf[idx] < rampBuf[pos])
                    {
                        userBuf[idx] = rampBuf[pos];
                    }
                    pos++;
                    if (pos >= rampBuf.Length)
                    {
                        pos = 0;
                    }
                }
            }
            else if (bFullwave)
            {
                // pos starts at 86 and wraps at 171, so it reaches 0 at sample 85, next to the
                // first peak near 85.3, and every 171 samples after; only ramp indices below 171
                // are read.
                int pos = 0x56;
                for (int idx = 0; idx < userBuf.Length; idx++)
                {
                    if (userBuf[idx] < rampBuf[pos])
                    {
                        userBuf[idx] = rampBuf[pos];
                    }
                    pos++;
                    if (pos >= 0xab)
                    {
                        pos = 0;
                    }
                }
            }
            else
            {
                int pos = 0x56;
                for (int idx = 0; idx < userBuf.Length; idx++)
                {
                    if (userBuf[idx] < rampBuf[pos])
                    {
                        userBuf[idx] = rampBuf[pos];
                    }
                    pos++;
                    if (pos >= 0x156)
                    {
                        pos = 0;
                    }
                }
            }
        }
    }
}
