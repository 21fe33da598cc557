/*
 * Fills the program steps of one voltage-dip or short-interruption entry. Each method reads
 * TTestCond.VoltDips[seq] and writes mTab[seq].prog from index staStep onward. progEdit411Dips
 * writes a dip step and a recovery step, or four steps when three-phase wiring with an A–B line
 * dip needs phase-angle correction around the dip; progEdit411Short writes a zero-voltage step and
 * a recovery step. Both then fill jump[repStep] with a loop from the last written step back to
 * staStep, copy that loop into mTab[seq], return the last step index through endStep and advance
 * repStep by one, so successive calls fill consecutive jump slots.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Talvabex
{
	/// <summary>
	/// FormMain の、概要の説明です。
	/// </summary>
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Progグループをセットし直す
        /// </summary>
        public void progEdit411Dips(int seq,int staStep,ref int endStep,ref int repStep)
        {
            // Builds the step group for dip entry seq starting at prog index staStep.
            // mTab[seq].prog must have room for two steps, or four in the three-phase A–B line
            // case. endStep receives the index of the last step written, and repStep names the
            // jump slot to fill.
            double freqd,volt,back,time,ut;
            int staDeg,endDeg,num;


            int step = staStep;
            // Only the first nominal frequency is used; every step in the group runs at this
            // frequency with no frequency ramp.
            freqd = TTestCond.dNomFreq[0];              // ディップ周波数（Hz）
            ut    = TTestCond.VoltDips[seq].dUT;        // 試験電圧（Vr.m.s. on Load）
            // dLevel is a percentage of ut: with ut 230 and dLevel 70 the dip voltage is 230 × 70
            // / 100 = 161.
            volt  = ut * TTestCond.VoltDips[seq].dLevel / 100;    // ディップ電圧（Vr.m.s. on Load）
            back  = TTestCond.VoltDips[seq].dInterval;

            // The cast truncates toward zero, so any dDips in (-0.6, -0.5] takes this path, which
            // lasts half a cycle and starts 180 degrees after nAngle.
            if((int)(TTestCond.VoltDips[seq].dDips * 10) == -5) // 0.5の特別対応。−５はディップ時間
            {
                const double HALF_CYC = 0.5;        // 半周波
                time = (double)HALF_CYC / freqd;
                // With nAngle 90 the start phase is 270 and the end phase is (270 + 180) % 360 =
                // 90; at 50 Hz the half cycle lasts 0.5 / 50 = 0.01 s.
                staDeg = (TTestCond.VoltDips[seq].nAngle + 180) % 360;
                endDeg = (staDeg + 180) % 360;
            }
            else
            {
                // dDips counts cycles, so 1.5 cycles at 50 Hz lasts 1.5 / 50 = 0.03 s.
                time = (double)TTestCond.VoltDips[seq].dDips / freqd;
                staDeg = TTestCond.VoltDips[seq].nAngle;
                // The end phase is where the dip stops on the waveform: with nAngle 0 and dDips
                // 1.5, (int)540 gives 540 % 360 = 180, while a whole-cycle dip ends at its start
                // angle.
                endDeg = (staDeg + (int)(TTestCond.VoltDips[seq].dDips * 360)) % 360;
            }
            // nRepeat is used later only for the jump entry count and loopNum.
            num = TTestCond.VoltDips[seq].nRepeat;


            // This first step at staStep is the dip itself: reduced voltage for time seconds,
            // bounded by start and end phases, with the first trigger flag. In the three-phase A–B
            // line case it is overwritten below.
            mTab[seq].prog[step].bFreqRamp = 0;                             // 周波数傾斜
            mTab[seq].prog[step].dFreq = freqd;                             // 周波数（Hz）
            mTab[seq].prog[step].bAcvRamp = 0;                              // 交流電圧傾斜
            mTab[seq].prog[step].dAcv = volt;                               // 交流電圧
            mTab[seq].prog[step].bDcvRamp = 0;                              // 直流電圧傾斜
            mTab[seq].prog[step].dDcv = 0;                                  // 直流電圧
            mTab[seq].prog[step].dTime = time;                              // 時間（Sec）
            mTab[seq].prog[step].nBank = 0;                                 // メモリバンク番号
            mTab[seq].prog[step].bStatusOut = 0;                            // ステータス出力[0/1]
            mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[0]); // トリガ出力 [0/1] 
            mTab[seq].prog[step].bTrigIn = 0;                               // トリガ入力待ち [0/1]
            mTab[seq].prog[step].bOut = 1;                                  // 出力 [0/1]
            mTab[seq].prog[step].bStartPhaseEnable = 1;                     // 起動位相設定 [0/1]
            mTab[seq].prog[step].nStartPhase = staDeg;                      // 起動位相
            mTab[seq].prog[step].bStartPhasePriority = 0;                   // 起動位相優先[0/1]
            mTab[seq].prog[step].bEndPhaseEnable = 1;                       // 終了位相設定[0/1]
            mTab[seq].prog[step].nEndPhase = endDeg;                        // 終了位相
            mTab[seq].prog[step].nAngleAB = 120;                            // IEC規定：各相の運転角度
            mTab[seq].prog[step].nAngleAC = 240;

            //　2016/11/29：試験電圧値が浮動小数点誘導エラーにより正規値ではない。＝＞正規値のまま保持する。試験値は切捨て表示とすれば
            mTab[seq].prog[step].dLevelUa = volt;
            mTab[seq].prog[step].dLevelUb = volt;
            mTab[seq].prog[step].dLevelUc = volt;

            // Only three-phase wiring gets per-phase levels and angles tuned to the dip method;
            // otherwise the step keeps the equal volt levels and 120/240 angles already written.
            if(gWiringMethod == meth_3P)                                          // 3相結線(U2CTの場合)
            {
                const double DEGREE_MESHING = 30.0;                         // 終端格差角度。メッシングの原因
                const double ZERO_SENS = 0.5;                               // 微小誤差の吸収

                // v and q place the dipped phase. Scaling that one phase to w1 and setting an
                // angle of 60 + aDeg to the other phase of the dipped line makes the line voltage
                // equal dLevel percent of the nominal √3·ut. Example: ut 230, dLevel 70 gives v
                // 79.7, q 115, aDeg 34.7 and w1 139.9, and the resulting line voltage is 278.8
                // against 0.7 × 398.4 = 278.9.
                double v = ut * Math.Sqrt(3) * (TTestCond.VoltDips[seq].dLevel - 50) / 100;
                double q = ut / 2;
                double a = Math.Atan(v / q);
                // At dLevel 100, aDeg is 60 and w1 equals ut, giving the normal 120 degrees; at
                // 50, aDeg is 0 and w1 is ut / 2; below 50, v and aDeg turn negative.
                double aDeg = a * 180.0D / Math.PI;                         // a;+-30°メッシング停止情報
                double w1 = Math.Sqrt(v * v + q * q);
                double r = 0;
                int x;

                // The dip method flags are copied onto the step at staStep so that step records
                // which phases or lines it acts on.
                mTab[seq].prog[step].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
                mTab[seq].prog[step].bUa = TTestCond.VoltDips[seq].pMethod.bUa;
                mTab[seq].prog[step].bUb = TTestCond.VoltDips[seq].pMethod.bUb;
                mTab[seq].prog[step].bUc = TTestCond.VoltDips[seq].pMethod.bUc;
                mTab[seq].prog[step].bUab = TTestCond.VoltDips[seq].pMethod.bUab;
                mTab[seq].prog[step].bUbc = TTestCond.VoltDips[seq].pMethod.bUbc;
                mTab[seq].prog[step].bUca = TTestCond.VoltDips[seq].pMethod.bUca;

                // For a line dip only the first set flag among bUab, bUbc and bUca is honoured, in
                // that order; if none is set, the step keeps the equal levels and 120/240 angles
                // written above.
                if(TTestCond.VoltDips[seq].pMethod.bLine)                   // 線間電圧ディップ
                {
                    // The A–B case shifts phase A's start angle as well as the AB angle. It
                    // therefore wraps the dip in two 1 ms full-voltage steps that move into and
                    // out of the shifted phase; step advances twice inside this block and once
                    // more below, giving four steps in all.
                    if(TTestCond.VoltDips[seq].pMethod.bUab)                // Uab線間ディップ時、最大格差30°を０°にする微修正が必要
                    {

                        /* (1)return to line voltage Uab = 2*Uo */
                        mTab[seq].prog[step].bFreqRamp = 0;                 // 周波数傾斜
                        // Step (1) overwrites the dip step first written at staStep: full ut for 1
                        // ms, ending at staDeg with standard angles.
                        mTab[seq].prog[step].dFreq = freqd;                 // 周波数（Hz）
                        mTab[seq].prog[step].bAcvRamp = 0;                  // 交流電圧傾斜
                        mTab[seq].prog[step].dAcv = ut;                     // 交流電圧
                        mTab[seq].prog[step].bDcvRamp = 0;                  // 直流電圧傾斜
                        mTab[seq].prog[step].dDcv = 0;                      // 直流電圧
                        mTab[seq].prog[step].dTime = 0.001;                 // 時間（Sec）
                        mTab[seq].prog[step].nBank = 0;                     // メモリバンク番号
                        mTab[seq].prog[step].bStatusOut = 0;                // ステータス出力[0/1]
                        mTab[seq].prog[step].bTrigOut = 0;                  // トリガ出力 [0/1] 
                        mTab[seq].prog[step].bTrigIn = 0;                   // トリガ入力待ち [0/1]
                        mTab[seq].prog[step].bOut = 1;                      // 出力 [0/1]
                        mTab[seq].prog[step].bStartPhaseEnable = 0;         // 起動位相設定 [0/1]
                        mTab[seq].prog[step].nStartPhase = 0;               // 起動位相
                        mTab[seq].prog[step].bStartPhasePriority = 0;       // 起動位相優先[0/1]
                        mTab[seq].prog[step].bEndPhaseEnable = 1;           // 終了位相設定[0/1]
                        mTab[seq].prog[step].nEndPhase = staDeg;            // 終了位相
                        mTab[seq].prog[step].nAngleAB = 120;                // IEC規定：各相の運転角度
                        mTab[seq].prog[step].nAngleAC = 240;
                        mTab[seq].prog[step].dLevelUa = ut;
                        mTab[seq].prog[step].dLevelUb = ut;
                        mTab[seq].prog[step].dLevelUc = ut;
                        step = step + 1;

                        /* (2)AB line dips & 120-degree shift */
                        mTab[seq].prog[step].bFreqRamp = 0;                 // 周波数傾斜
                        // Step (2) is the dip: phase A at w1 while B and C stay at ut, for the
                        // requested time and with the first trigger flag.
                        mTab[seq].prog[step].dFreq = freqd;                 // 周波数（Hz）
                        mTab[seq].prog[step].bAcvRamp = 0;                  // 交流電圧傾斜
                        mTab[seq].prog[step].dAcv = volt;                   // 交流電圧
                        mTab[seq].prog[step].bDcvRamp = 0;                  // 直流電圧傾斜
                        mTab[seq].prog[step].dDcv = 0;                      // 直流電圧
                        mTab[seq].prog[step].dTime = time;                  // 時間（Sec）
                        mTab[seq].prog[step].nBank = 0;                     // メモリバンク番号
                        mTab[seq].prog[step].bStatusOut = 0;                // ステータス出力[0/1]
                        mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[0]); // トリガ出力 [0/1] 
                        mTab[seq].prog[step].bTrigIn = 0;                   // トリガ入力待ち [0/1]
                        mTab[seq].prog[step].bOut = 1;                      // 出力 [0/1]
                        // r is how far the dip step's A-B angle sits from the usual 120°. With
                        // aDeg 34.7 and staDeg 0 this gives r = 24.8, so nStartPhase = (int)335.2 =
                        // 335. Adding ZERO_SENS makes the later (int) casts round to the nearest
                        // degree rather than truncate.
                        r = 120 - (60 + aDeg + ZERO_SENS);  // (2)の期待値
                        mTab[seq].prog[step].bStartPhaseEnable = 1;         // 起動位相設定 [0/1]
                        // Adding 360 before taking % 360 keeps the result within 0–359 when staDeg
                        // - r is negative, as in the 335 example.
                        mTab[seq].prog[step].nStartPhase = (int)(staDeg + 360 - r) % 360;    // 起動位相
                        mTab[seq].prog[step].bStartPhasePriority = 1;       // 起動位相優先[0/1]
                        mTab[seq].prog[step].bEndPhaseEnable = 1;           // 終了位相設定[0/1]
                        // x keeps the requested dip span: the end phase lies endDeg - staDeg after
                        // the shifted start, so with start 335 and a whole-cycle dip, x is 335.
                        x = (mTab[seq].prog[step].nStartPhase + endDeg - staDeg + 360) % 360;  // (2)の実態値（今回は変数利用で、(3)のStartPhaseの算出に利用）
                        mTab[seq].prog[step].nEndPhase = x;                 // 終了位相
                        // Rounded to the nearest degree: aDeg 34.7 gives (int)95.2 = 95.
                        mTab[seq].prog[step].nAngleAB = (int)(60 + aDeg + ZERO_SENS);       // IEC規定：各相の運転角度
                        // Keeping AC at AB + 120 leaves B and C at their normal 120 degree
                        // spacing, so only phase A moves; with AB 95, AC is 215.
                        mTab[seq].prog[step].nAngleAC = 120 + mTab[seq].prog[step].nAngleAB;
                        mTab[seq].prog[step].dLevelUa = w1;
                        mTab[seq].prog[step].dLevelUb = ut;
                        mTab[seq].prog[step].dLevelUc = ut;
                        step = step + 1;

                        /* (3)return to fundamental phase */
                        mTab[seq].prog[step].bFreqRamp = 0;                 // 周波数傾斜
                        // Step (3) restores full voltage and standard angles for 1 ms. It starts
                        // where step (2) ended plus r rounded, which undoes the shift: 335 +
                        // (int)(24.8 + 0.5) = 360, giving 0, the original staDeg.
                        mTab[seq].prog[step].dFreq = freqd;                 // 周波数（Hz）
                        mTab[seq].prog[step].bAcvRamp = 0;                  // 交流電圧傾斜
                        mTab[seq].prog[step].dAcv = ut;                     // 交流電圧
                        mTab[seq].prog[step].bDcvRamp = 0;                  // 直流電圧傾斜
                        mTab[seq].prog[step].dDcv = 0;                      // 直流電圧
                        mTab[seq].prog[step].dTime = 0.001;                 // 時間（Sec）
                        mTab[seq].prog[step].nBank = 0;                     // メモリバンク番号
                        mTab[seq].prog[step].bStatusOut = 0;                // ステータス出力[0/1]
                        mTab[seq].prog[step].bTrigOut = 0;                  // トリガ出力 [0/1] 
                        mTab[seq].prog[step].bTrigIn = 0;                   // トリガ入力待ち [0/1]
                        mTab[seq].prog[step].bOut = 1;                      // 出力 [0/1]
                        // いきなり角度を変更すると、L1相とL3相との角度差が大きくなり、転流に失敗してしまう。
                        // 角度変更に余裕を持たせる目的で一旦持たせる。純抵抗でも同じ。
                        mTab[seq].prog[step].bStartPhaseEnable = 1;         // 起動位相設定 [0/1]
                        mTab[seq].prog[step].nStartPhase = (x + (int)(r + ZERO_SENS)) % 360;    // 起動位相
                        mTab[seq].prog[step].bStartPhasePriority = 1;       // 起動位相優先[0/1]
                        mTab[seq].prog[step].bEndPhaseEnable = 0;           // 終了位相設定[0/1]
                        mTab[seq].prog[step].nEndPhase = 0;                 // 終了位相
                        mTab[seq].prog[step].nAngleAB = 120;                // IEC規定：各相の運転角度
                        mTab[seq].prog[step].nAngleAC = 240;
                        mTab[seq].prog[step].dLevelUa = ut;
                        mTab[seq].prog[step].dLevelUb = ut;
                        mTab[seq].prog[step].dLevelUc = ut;
                    }
                    else if(TTestCond.VoltDips[seq].pMethod.bUbc)           // Ubc線間ディップ時
                    {
                        // For B–C, phase B carries w1 and the AB angle becomes 180 - aDeg, leaving
                        // 240 - (180 - aDeg) = 60 + aDeg between B and C; aDeg 34.7 gives AB 145.
                        // Only the single step at staStep is changed and step is not advanced
                        // here.
                        mTab[seq].prog[step].nAngleAB = (int)(180 - aDeg + ZERO_SENS);
                        mTab[seq].prog[step].nAngleAC = 240;
                        mTab[seq].prog[step].dLevelUa = ut;
                        mTab[seq].prog[step].dLevelUb = w1;
                        mTab[seq].prog[step].dLevelUc = ut;

                    }
                    else if(TTestCond.VoltDips[seq].pMethod.bUca)           // Uca線間ディップ時
                    {
                        mTab[seq].prog[step].nAngleAB = 120;
                        // For C–A, phase C carries w1 and AC becomes 300 - aDeg, so C sits 60 +
                        // aDeg short of a full turn from A; aDeg 34.7 gives AC 265.
                        mTab[seq].prog[step].nAngleAC = (int)(300 - aDeg + ZERO_SENS);
                        mTab[seq].prog[step].dLevelUa = ut;
                        mTab[seq].prog[step].dLevelUb = ut;
                        mTab[seq].prog[step].dLevelUc = w1;
                    }
                }
                else
                {
                    // Phase dip: all phases start at ut and only the flagged ones drop to volt, so
                    // any combination of A, B and C can be dipped together.
                    mTab[seq].prog[step].nAngleAB = 120;                // IEC規定：各相の運転角度
                    mTab[seq].prog[step].nAngleAC = 240;
                    mTab[seq].prog[step].dLevelUa = ut;
                    mTab[seq].prog[step].dLevelUb = ut;
                    mTab[seq].prog[step].dLevelUc = ut;

                    if(TTestCond.VoltDips[seq].pMethod.bUa)
                    {
                        mTab[seq].prog[step].dLevelUa = volt;
                    }
                    if(TTestCond.VoltDips[seq].pMethod.bUb)
                    {
                        mTab[seq].prog[step].dLevelUb = volt;
                    }
                    if(TTestCond.VoltDips[seq].pMethod.bUc)
                    {
                        mTab[seq].prog[step].dLevelUc = volt;
                    }
                }
            }

            // The recovery step follows the dip, or step (3) in the A–B case: full ut for
            // dInterval seconds with no phase constraints and the second trigger flag.
            step = step + 1;
            mTab[seq].prog[step].bFreqRamp = 0;                             // 周波数傾斜
            mTab[seq].prog[step].dFreq = freqd;                             // 周波数（Hz）
            mTab[seq].prog[step].bAcvRamp = 0;                              // 交流電圧傾斜
            mTab[seq].prog[step].dAcv = ut;                                 // 交流電圧
            mTab[seq].prog[step].bDcvRamp = 0;                              // 直流電圧傾斜
            mTab[seq].prog[step].dDcv = 0;                                  // 直流電圧
            mTab[seq].prog[step].dTime = back;                              // 時間（Sec）
            mTab[seq].prog[step].nBank = 0;                                 // メモリバンク番号
            mTab[seq].prog[step].bStatusOut = 0;                            // ステータス出力[0/1]
            mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[1]); // トリガ出力 [0/1] 
            mTab[seq].prog[step].bTrigIn = 0;                               // トリガ入力待ち [0/1]
            mTab[seq].prog[step].bOut = 1;                                  // 出力 [0/1]
            mTab[seq].prog[step].bStartPhaseEnable = 0;                     // 起動位相設定 [0/1]
            mTab[seq].prog[step].nStartPhase = 0;                           // 起動位相
            mTab[seq].prog[step].bStartPhasePriority = 0;                   // 起動位相優先[0/1]
            mTab[seq].prog[step].bEndPhaseEnable = 0;                       // 終了位相設定[0/1]
            mTab[seq].prog[step].nEndPhase = 0;                             // 終了位相

            // Method flags are copied again so the recovery step carries the same phase or line
            // selection as the group.
            mTab[seq].prog[step].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
            mTab[seq].prog[step].bUa = TTestCond.VoltDips[seq].pMethod.bUa;
            mTab[seq].prog[step].bUb = TTestCond.VoltDips[seq].pMethod.bUb;
            mTab[seq].prog[step].bUc = TTestCond.VoltDips[seq].pMethod.bUc;
            mTab[seq].prog[step].bUab = TTestCond.VoltDips[seq].pMethod.bUab;
            mTab[seq].prog[step].bUbc = TTestCond.VoltDips[seq].pMethod.bUbc;
            mTab[seq].prog[step].bUca = TTestCond.VoltDips[seq].pMethod.bUca;

            mTab[seq].prog[step].nAngleAB = 120;                            // IEC規定：各相の運転角度
            mTab[seq].prog[step].nAngleAC = 240;

            mTab[seq].prog[step].dLevelUa = ut;
            mTab[seq].prog[step].dLevelUb = ut;
            mTab[seq].prog[step].dLevelUc = ut;


            // endStep reports the recovery step's index: staStep + 1 normally, staStep + 3 in the
            // three-phase A–B line case.
            endStep = step;
            // The jump runs from the recovery step back to staStep in every case, so in the A–B
            // case each repetition also re-runs the 1 ms bridging steps.
            jump[repStep].from = endStep;

            if(gWiringMethod == meth_3P && mTab[seq].prog[step].bLine && TTestCond.VoltDips[seq].pMethod.bUab)
            {
                jump[repStep].dest = staStep;
            }
            else
            {
                jump[repStep].dest = staStep;
            }

            // The jump entry stores nRepeat - 1 while loopNum keeps nRepeat itself; with nRepeat 3
            // the entry holds 2.
            jump[repStep].num = num - 1;

            // mTab[seq] keeps its own copy of the loop range and count taken from the jump entry
            // just filled.
            mTab[seq].loopNum = num;
            mTab[seq].jumpFrom = jump[repStep].from;
            mTab[seq].jumpDest = jump[repStep].dest;

            // Advancing repStep gives the next group the following jump slot.
            repStep = repStep + 1;
        }

        /// <summary>
        /// Progグループをセットし直す
        /// </summary>
        public void progEdit411Short(int seq, int staStep, ref  int endStep, ref  int repStep)
        {
            // Builds a short-interruption group for entry seq: a zero-voltage step followed by a
            // recovery step, always two steps from staStep, with the same jump bookkeeping as
            // progEdit411Dips. It has no half-cycle special case and no three-phase per-line
            // handling.
            double freqd, volt, back, time;
            int staDeg, endDeg, num;


            int step = staStep;
            freqd = TTestCond.dNomFreq[0];              // ディップ周波数（Hz）
            volt = 0;                                   // ディップ電圧（Vr.m.s. on Load）
            back = TTestCond.VoltDips[seq].dInterval;

            // Timing and phases follow the normal dip path: dDips cycles at freqd, ending
            // (int)(dDips × 360) degrees after nAngle; dDips 0.5 from 90 ends at 270.
            time = (double)TTestCond.VoltDips[seq].dDips / freqd;
            staDeg = TTestCond.VoltDips[seq].nAngle;
            endDeg = (staDeg + (int)(TTestCond.VoltDips[seq].dDips * 360)) % 360;
            num = TTestCond.VoltDips[seq].nRepeat;


            // The interruption step drops every phase to 0 whatever the wiring or dip method, and
            // sets no method flags.
            mTab[seq].prog[step].bFreqRamp = 0;                             // 周波数傾斜
            mTab[seq].prog[step].dFreq = freqd;                             // 周波数（Hz）
            mTab[seq].prog[step].bAcvRamp = 0;                              // 交流電圧傾斜
            mTab[seq].prog[step].dAcv = volt;                               // 交流電圧
            mTab[seq].prog[step].bDcvRamp = 0;                              // 直流電圧傾斜
            mTab[seq].prog[step].dDcv = 0;                                  // 直流電圧
            mTab[seq].prog[step].dTime = time;                              // 時間（Sec）
            mTab[seq].prog[step].nBank = 0;                                 // メモリバンク番号
            mTab[seq].prog[step].bStatusOut = 0;                            // ステータス出力[0/1]
            mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[0]); // トリガ出力 [0/1] 
            mTab[seq].prog[step].bTrigIn = 0;                               // トリガ入力待ち [0/1]
            mTab[seq].prog[step].bOut = 1;                                  // 出力 [0/1]
            mTab[seq].prog[step].bStartPhaseEnable = 1;                     // 起動位相設定 [0/1]
            mTab[seq].prog[step].nStartPhase = staDeg;                      // 起動位相
            mTab[seq].prog[step].bStartPhasePriority = 0;                   // 起動位相優先[0/1]
            mTab[seq].prog[step].bEndPhaseEnable = 1;                       // 終了位相設定[0/1]
            mTab[seq].prog[step].nEndPhase = endDeg;                        // 終了位相
            mTab[seq].prog[step].nAngleAB = 120;                            // IEC規定：各相の運転角度
            mTab[seq].prog[step].nAngleAC = 240;
            mTab[seq].prog[step].dLevelUa = 0;
            mTab[seq].prog[step].dLevelUb = 0;
            mTab[seq].prog[step].dLevelUc = 0;

            step = step + 1;
            // Recovery applies dUT to all phases for dInterval seconds with the second trigger
            // flag and no phase constraints.
            mTab[seq].prog[step].bFreqRamp = 0;                             // 周波数傾斜
            mTab[seq].prog[step].dFreq = freqd;                             // 周波数（Hz）
            mTab[seq].prog[step].bAcvRamp = 0;                              // 交流電圧傾斜
            mTab[seq].prog[step].dAcv = TTestCond.VoltDips[seq].dUT;        // 交流電圧
            mTab[seq].prog[step].bDcvRamp = 0;                              // 直流電圧傾斜
            mTab[seq].prog[step].dDcv = 0;                                  // 直流電圧
            mTab[seq].prog[step].dTime = back;                              // 時間（Sec）
            mTab[seq].prog[step].nBank = 0;                                 // メモリバンク番号
            mTab[seq].prog[step].bStatusOut = 0;                            // ステータス出力[0/1]
            mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[1]); // トリガ出力 [0/1] 
            mTab[seq].prog[step].bTrigIn = 0;                               // トリガ入力待ち [0/1]
            mTab[seq].prog[step].bOut = 1;                                  // 出力 [0/1]
            mTab[seq].prog[step].bStartPhaseEnable = 0;                     // 起動位相設定 [0/1]
            mTab[seq].prog[step].nStartPhase = 0;                           // 起動位相
            mTab[seq].prog[step].bStartPhasePriority = 0;                   // 起動位相優先[0/1]
            mTab[seq].prog[step].bEndPhaseEnable = 0;                       // 終了位相設定[0/1]
            mTab[seq].prog[step].nEndPhase = 0;                             // 終了位相
            mTab[seq].prog[step].nAngleAB = 120;                            // IEC規定：各相の運転角度
            mTab[seq].prog[step].nAngleAC = 240;
            mTab[seq].prog[step].dLevelUa = TTestCond.VoltDips[seq].dUT;
            mTab[seq].prog[step].dLevelUb = TTestCond.VoltDips[seq].dUT;
            mTab[seq].prog[step].dLevelUc = TTestCond.VoltDips[seq].dUT;


            // endStep is always staStep + 1 here, and the jump loops that pair back to staStep
            // with nRepeat - 1 stored as its count.
            endStep = step;
            jump[repStep].from = endStep;
            jump[repStep].dest = staStep;
            jump[repStep].num = num - 1;

            mTab[seq].loopNum = num;
            mTab[seq].jumpFrom = jump[repStep].from;
            mTab[seq].jumpDest = jump[repStep].dest;

            // One jump slot is used per call, so the next group fills the following slot.
            repStep = repStep + 1;
        }

    }
}
