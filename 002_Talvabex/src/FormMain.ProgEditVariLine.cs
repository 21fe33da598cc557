/*
 * Turns one voltage-dip test entry into consecutive output steps in mTab[seq].prog, starting at
 * the caller's step index. The steps are a fall ramp toward the dip voltage, a hold at the dip, a
 * rise ramp back to the test voltage, and an interval step at full voltage. The dip voltage and
 * the phase angles come from combining the test voltage with the set level, so the phase chosen by
 * the method flags gets its own magnitude and angle. Levels under 50 split each ramp into two
 * steps through a half-voltage point. A fall time under one millisecond drops the fall ramp and
 * makes the hold start at a fixed phase. The method then records a jump from the last step back to
 * the first in the shared jump table, so the caller passes repStep as the next free slot and reads
 * endStep back before placing further steps.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

using Ivi.Visa.Interop;

namespace Talvabex
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// std picks which condition table and nominal frequency are read, and seq indexes both
		/// that table and mTab. On return, endStep holds the index of the last step written, not
		/// one past it, and repStep has been advanced by one. The step count is loopCount fall
		/// steps (none when bOutLine is set), plus one hold step, loopCount rise steps and one
		/// interval step. For a level of 30 and a fall time of 2 ms, staStep 10 gives steps 10 to
		/// 15 and endStep 15.
		/// </summary>
		public void progEditVariLine(int std, int seq, int staStep, ref int endStep, ref int repStep)
		{
			// If std matches neither standard below, these keep their initial values and the steps
			// are still written.
			double freq = 0.0;
			double volt = 0.0;
			double iVolt = 0.0;
			double tInterval = 0.0;
			double fallTime = 0.0;
			double dips = 0.0;
			double reduced = 0.0;
			double riseTime = 0.0;
			int repeat = 0;
			int level = 0;

			// Trigger flags as 0/1: index 0 goes on the first fall step, 1 on the hold step, 2 on
			// the first rise step and 3 on the interval step.
			int triggerOut0 = 0;
			int triggerOut1 = 0;
			int triggerOut2 = 0;
			int triggerOut3 = 0;

			double voltLevel = 0.0;

			// Method flags are copied unchanged into every step. Only bUab, bUbc and bUca change
			// the computed angles and levels below, and the first true one in that order wins.
			bool bLine = true;
			bool bUa = false;
			bool bUb = false;
			bool bUc = false;
			bool bUab = false;
			bool bUbc = false;
			bool bUca = false;

			// iStaStep advances as steps are written, while sStaStep keeps the first index as the
			// jump target.
			int iStaStep = staStep;
			int sStaStep = iStaStep;

			if (std == IEC61000411) {
				freq = TTestCond.dNomFreq[0];							// 定格周波数
				volt = TTestCond.VoltDips[seq].dUT;						// 試験電圧 [%]
				fallTime = TTestCond.VoltDips[seq].dFall;				// Fall Time [s]
				dips = TTestCond.VoltDips[seq].dDips;					// 計測時間 [s]
				reduced = TTestCond.VoltDips[seq].dReduced;
				// The measurement duration read above is replaced by the reduced-voltage duration,
				// which becomes the hold step's time.
				dips = reduced;
				riseTime = TTestCond.VoltDips[seq].dRise;				// Rise Time [s]
				tInterval = TTestCond.VoltDips[seq].dInterval;			// 試験終了前待ち時間 [s]
				repeat = TTestCond.VoltDips[seq].nRepeat;				// 繰り返し回数
				voltLevel = TTestCond.VoltDips[seq].dLevel;
				// level is the truncated set level used for the under-50 tests, while voltLevel
				// keeps the fraction for the arithmetic.
				level = (int)voltLevel;
				triggerOut0 = boolToInt(TTestCond.VoltDips[seq].bTrg[0]);
				triggerOut1 = boolToInt(TTestCond.VoltDips[seq].bTrg[1]);
				triggerOut2 = boolToInt(TTestCond.VoltDips[seq].bTrg[2]);
				triggerOut3 = boolToInt(TTestCond.VoltDips[seq].bTrg[3]);

				bLine = TTestCond.VoltDips[seq].pMethod.bLine;
				bUa = TTestCond.VoltDips[seq].pMethod.bUa;
				bUb = TTestCond.VoltDips[seq].pMethod.bUb;
				bUc = TTestCond.VoltDips[seq].pMethod.bUc;
				bUab = TTestCond.VoltDips[seq].pMethod.bUab;
				bUbc = TTestCond.VoltDips[seq].pMethod.bUbc;
				bUca = TTestCond.VoltDips[seq].pMethod.bUca;
			}
			if (std == IEC61000434) {
				// This standard takes its nominal frequency from index 7 instead of 0.
				freq = TTestCond.dNomFreq[7];							// 定格周波数
				volt = TTestCond.VoltDips16A[seq].dUT;						// 試験電圧 [%]
				fallTime = TTestCond.VoltDips16A[seq].dFall;				// Fall Time [s]
				dips = TTestCond.VoltDips16A[seq].dDips;					// 計測時間 [s]
				reduced = TTestCond.VoltDips16A[seq].dReduced;
				// Same replacement as for the other standard: the hold lasts dReduced.
				dips = reduced;
				riseTime = TTestCond.VoltDips16A[seq].dRise;				// Rise Time [s]
				tInterval = TTestCond.VoltDips16A[seq].dInterval;			// 試験終了前待ち時間 [s]
				repeat = TTestCond.VoltDips16A[seq].nRepeat;				// 繰り返し回数
				voltLevel = TTestCond.VoltDips16A[seq].dLevel;
				level = (int)voltLevel;
				triggerOut0 = boolToInt(TTestCond.VoltDips16A[seq].bTrg[0]);
				triggerOut1 = boolToInt(TTestCond.VoltDips16A[seq].bTrg[1]);
				triggerOut2 = boolToInt(TTestCond.VoltDips16A[seq].bTrg[2]);
				triggerOut3 = boolToInt(TTestCond.VoltDips16A[seq].bTrg[3]);
				
				bLine = TTestCond.VoltDips16A[seq].pMethod.bLine;
				bUa = TTestCond.VoltDips16A[seq].pMethod.bUa;
				bUb = TTestCond.VoltDips16A[seq].pMethod.bUb;
				bUc = TTestCond.VoltDips16A[seq].pMethod.bUc;
				bUab = TTestCond.VoltDips16A[seq].pMethod.bUab;
				bUbc = TTestCond.VoltDips16A[seq].pMethod.bUbc;
				bUca = TTestCond.VoltDips16A[seq].pMethod.bUca;				
			}

			// Default angles for a balanced set, left unchanged when none of bUab, bUbc and bUca
			// is set.
			double dShftA = 0.0;
			double dShftB = 120.0;
			double dShftC = 240.0;

			int nShftA = 0;
			int nShftB = 120;
			int nShftC = 240;

			// Becomes true once any step is written with a non-standard rotation; the rise steps
			// read it to choose their nTurn.
			bool bTurn = false;

			double dUa = volt;
			double dUb = volt;
			double dUc = volt;

			// For volt 230 and level 70, UabVolt = 230 × 1.732 × 0.2 ≈ 79.7 and UnVolt = 115, so
			// alpha ≈ 34.7° and dUn ≈ 139.9. At level 50, UabVolt is 0, giving alpha 0 and dUn =
			// volt/2. Below 50, UabVolt and alpha go negative while dUn stays positive.
			double UabVolt = volt*Math.Sqrt(3.0)*(voltLevel-50.0)/100.0;	// vector addition in dUn
			double UnVolt = volt / 2.0;
			double alpha = Math.Atan(UabVolt/UnVolt);
			double alpha_dv = alpha * 180.0 / Math.PI;
			double dUn = Math.Sqrt(UabVolt * UabVolt + UnVolt * UnVolt);
			// Both the fall target voltage and the hold voltage use dUn.
			iVolt = dUn;

			// With the level-70 example, dShftA = 120 − 94.7 = 25.3, stored as 25. The other
			// branches move B or C by the same −alpha from 180 or 300 degrees.
			if(bUab){
				// A-N voltage dip
				dShftA = 120.0 - (60.0 + alpha_dv);
				dShftB = 120.0;
				dShftC = 240.0;
				dUa = dUn;
				dUb = volt;
				dUc = volt;
			}
			else if(bUbc){
				// B-N voltage dip
				dShftA = 0.0;
				dShftB = 180.0 - alpha_dv;
				dShftC = 240.0;
				dUa = volt;
				dUb = dUn;
				dUc = volt;
			}
			else if(bUca){
				// C-N voltage dip
				dShftA = 0.0;
				dShftB = 120.0;
				dShftC = 300.0 - alpha_dv;
				dUa = volt;
				dUb = volt;
				dUc = dUn;
			}

			// Per-phase levels for the fall and hold steps; they are reset to volt before the rise
			// steps.
			double dLevelUa = dUa;
			double dLevelUb = dUb;
			double dLevelUc = dUc;

			int loopCount = 1;
			int idx = 0;
			bool bFirstProg = ( ( idx ) == 0 );
			bool bSecondProg = !( bFirstProg );
			// Splits the fall time across the two fall steps when level is below 50. At level 30,
			// vcoef = 50/70 ≈ 0.714, so the first step to volt/2 takes 71.4 % of fallTime and the
			// second step to dUn takes the remaining 28.6 %.
			double vcoef = 50.0/(100.0-voltLevel);
			double vcoefinv = 1.0-vcoef;
			// True when fallTime truncated to whole milliseconds is below 1, for example 0.0009 s.
			// In that case no fall step is written and the hold step switches to a fixed start
			// phase.
			bool bOutLine = ((int)(fallTime * 1000.0) < 1);
			// Below 50, each ramp takes two steps and passes through the volt/2 point.
			if( level < 50){
				loopCount = 2;
			}

			// 変動中ループ
			idx = 0;
			// Fall ramp: one step, or two below level 50.
			for(;idx < loopCount;idx++){
				if(bOutLine){
					break;		//変動時間が 0 sec ならば出力しない
				}
								
				bFirstProg = ( ( idx ) == 0 );
				bSecondProg = !( bFirstProg );

				mTab[seq].prog[iStaStep].bFreqRamp = 0;	//周波数スイープ OFF
				mTab[seq].prog[iStaStep].dFreq = freq;
				mTab[seq].prog[iStaStep].bAcvRamp = 1;			//起動相 ON
				mTab[seq].prog[iStaStep].dAcv = iVolt;
				// dAcv and dTime here are the single-step values; the under-50 block below
				// overrides them per step.
				mTab[seq].prog[iStaStep].dTime = fallTime;
				if(level < 50){
					if(bFirstProg){
						mTab[seq].prog[iStaStep].dAcv = volt/2.0;
						mTab[seq].prog[iStaStep].dTime = fallTime*vcoef;
					}
					if(bSecondProg){
						mTab[seq].prog[iStaStep].dAcv = iVolt;					
						mTab[seq].prog[iStaStep].dTime = fallTime*vcoefinv;
					}
				}
				mTab[seq].prog[iStaStep].bDcvRamp = 0;		//DC ランプ機能 OFF
				mTab[seq].prog[iStaStep].dDcv = 0;
				mTab[seq].prog[iStaStep].nBank = 0;
				mTab[seq].prog[iStaStep].bStatusOut = 0;
				// Only the first fall step carries trigger 0, and the second step clears it.
				if(bFirstProg){
					mTab[seq].prog[iStaStep].bTrigOut = triggerOut0;	/* Trigger Output 1,2,3 */
				}
				if(bSecondProg){
					mTab[seq].prog[iStaStep].bTrigOut = 0;	/* Trigger Output 1 */
				}
				mTab[seq].prog[iStaStep].bTrigIn = 0;
				mTab[seq].prog[iStaStep].bOut = 1;
				mTab[seq].prog[iStaStep].bStartPhaseEnable  = 0;
				mTab[seq].prog[iStaStep].nStartPhase   = 0;
				mTab[seq].prog[iStaStep].bStartPhasePriority  = 0;
				mTab[seq].prog[iStaStep].bEndPhaseEnable = 0;
				mTab[seq].prog[iStaStep].bLine = Convert.ToBoolean(bLine);
				mTab[seq].prog[iStaStep].bUa = bUa;
				mTab[seq].prog[iStaStep].bUb = bUb;
				mTab[seq].prog[iStaStep].bUc = bUc;
				mTab[seq].prog[iStaStep].bUab = bUab;
				mTab[seq].prog[iStaStep].bUbc = bUbc;
				mTab[seq].prog[iStaStep].bUca = bUca;
				mTab[seq].prog[iStaStep].nEndPhase = 0;
				
				// Adding 0.5 before the int cast rounds non-negative angles to the nearest degree.
				// C is reduced modulo 360, so 300 − (−60) = 360 becomes 0.
				nShftA = (int)(dShftA + 0.5);	/* -180.0～ 180.0 単位 :deg 四捨五入 */
				nShftB = (int)(dShftB + 0.5);
				nShftC = (int)(dShftC + 0.5) % 360 ;
				mTab[seq].prog[iStaStep].nShiftA = nShftA;
				mTab[seq].prog[iStaStep].nShiftB = nShftB;
				mTab[seq].prog[iStaStep].nShiftC = nShftC;
				// nTurn 0 marks the balanced 0/120/240 set. Any other set gets −1 and sets bTurn
				// for the rise steps.
				if((nShftA == 0) && (nShftB == 120) && (nShftC == 240)){
					mTab[seq].prog[iStaStep].nTurn = 0;
				}else{
					mTab[seq].prog[iStaStep].nTurn = -1;
					bTurn = true;
				}
				mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
				mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
				mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
				if(level < 50){
					// The first of two fall steps stops at the midpoint: the selected phase is
					// placed at 60, 180 or 300 degrees with level volt/2, and the other two phases
					// keep their values. The flags tested are the ones just copied into the step,
					// each checked by its own if.
					if(bFirstProg){
						mTab[seq].prog[iStaStep].nShiftA = (int)(dShftA + 0.5);	/* -180.0～ 180.0 単位 :deg 四捨五入 */
						mTab[seq].prog[iStaStep].nShiftB = (int)(dShftB + 0.5);
						mTab[seq].prog[iStaStep].nShiftC = (int)(dShftC + 0.5) % 360 ;
						if(mTab[seq].prog[iStaStep].bUab){
							mTab[seq].prog[iStaStep].nShiftA = 60;
							mTab[seq].prog[iStaStep].dLevelUa = volt/2.0;
							mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
							mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
						}
						if(mTab[seq].prog[iStaStep].bUbc){
							mTab[seq].prog[iStaStep].nShiftB = 180;
							mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
							mTab[seq].prog[iStaStep].dLevelUb = volt/2.0;
							mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
						}
						if(mTab[seq].prog[iStaStep].bUca){
							mTab[seq].prog[iStaStep].nShiftC = 300;
							mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
							mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
							mTab[seq].prog[iStaStep].dLevelUc = volt/2.0;
						}
					}
					// The second step finishes at the computed dip angles and levels.
					if(bSecondProg){
						mTab[seq].prog[iStaStep].nShiftA = (int)(dShftA + 0.5);	/* -180.0～ 180.0 単位 :deg 四捨五入 */
						mTab[seq].prog[iStaStep].nShiftB = (int)(dShftB + 0.5);
						mTab[seq].prog[iStaStep].nShiftC = (int)(dShftC + 0.5) % 360 ;
						mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
						mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
						mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
					}
				}

				iStaStep++;		//次のステップに
			}

			// Hold step when the fall ramp was skipped. It starts at 120 degrees with phase
			// priority and carries trigger 1 if either trigger 0 or 1 is set, since no first fall
			// step exists to carry trigger 0.
			if(bOutLine){
				mTab[seq].prog[iStaStep].bFreqRamp = 0;	//周波数スイープ OFF
				mTab[seq].prog[iStaStep].dFreq = freq;
				mTab[seq].prog[iStaStep].bAcvRamp = 0;		//起動相 OFF
				mTab[seq].prog[iStaStep].dAcv = iVolt;
				mTab[seq].prog[iStaStep].bDcvRamp = 0;		//DC ランプ機能 OFF
				mTab[seq].prog[iStaStep].dDcv = 0;
				mTab[seq].prog[iStaStep].dTime = dips;					// Line間隔時間
				mTab[seq].prog[iStaStep].nBank = 0;
				mTab[seq].prog[iStaStep].bStatusOut = 0;
				if(triggerOut0+triggerOut1 >0){
					mTab[seq].prog[iStaStep].bTrigOut = 1;	/* Trigger Output 0,1 Line*/
				}else{
					mTab[seq].prog[iStaStep].bTrigOut = 0;	/* Trigger Output 0,1 Line*/
				}
				mTab[seq].prog[iStaStep].bTrigIn = 0;
				mTab[seq].prog[iStaStep].bOut = 1;
				mTab[seq].prog[iStaStep].bStartPhaseEnable = 1;
				mTab[seq].prog[iStaStep].nStartPhase = 120;
				mTab[seq].prog[iStaStep].bStartPhasePriority = 1;
				mTab[seq].prog[iStaStep].bEndPhaseEnable = 0;
				mTab[seq].prog[iStaStep].nEndPhase = 0;
				mTab[seq].prog[iStaStep].nAngleAB = 0;
				mTab[seq].prog[iStaStep].nAngleAC = 240;
				// These three levels are overwritten by dUa, dUb and dUc at the end of this
				// branch.
				mTab[seq].prog[iStaStep].dLevelUa = iVolt;
				mTab[seq].prog[iStaStep].dLevelUb = iVolt;
				mTab[seq].prog[iStaStep].dLevelUc = iVolt;
				mTab[seq].prog[iStaStep].bLine = Convert.ToBoolean(bLine);
				mTab[seq].prog[iStaStep].bUa = bUa;
				mTab[seq].prog[iStaStep].bUb = bUb;
				mTab[seq].prog[iStaStep].bUc = bUc;
				mTab[seq].prog[iStaStep].bUab = bUab;
				mTab[seq].prog[iStaStep].bUbc = bUbc;
				mTab[seq].prog[iStaStep].bUca = bUca;
				nShftA = (int)(dShftA + 0.5);	/* -180.0～ 180.0 単位 :deg 四捨五入 */
				nShftB = (int)(dShftB + 0.5);
				nShftC = (int)(dShftC + 0.5) % 360 ;
				mTab[seq].prog[iStaStep].nShiftA = nShftA;
				mTab[seq].prog[iStaStep].nShiftB = nShftB;
				mTab[seq].prog[iStaStep].nShiftC = nShftC;
				// nTurn 2 marks this short-fall hold, and bTurn is forced true so the rise steps
				// get nTurn 1.
				mTab[seq].prog[iStaStep].nTurn = 2;
				bTurn = true;
				mTab[seq].prog[iStaStep].dLevelUa = dUa;
				mTab[seq].prog[iStaStep].dLevelUb = dUb;
				mTab[seq].prog[iStaStep].dLevelUc = dUc;
			}
			else
			{
				// Hold step after a written fall ramp: no start phase, trigger 1, nTurn 0, and
				// nAngleAB 120 instead of 0.
				mTab[seq].prog[iStaStep].bFreqRamp = 0;	//周波数スイープ OFF
				mTab[seq].prog[iStaStep].dFreq = freq;
				mTab[seq].prog[iStaStep].bAcvRamp = 0;		//起動相 OFF
				mTab[seq].prog[iStaStep].dAcv = iVolt;
				mTab[seq].prog[iStaStep].bDcvRamp = 0;		//DC ランプ機能 OFF
				mTab[seq].prog[iStaStep].dDcv = 0;
				mTab[seq].prog[iStaStep].dTime = dips;						//120度分出力,Line前に停電中ラインを入れる
				mTab[seq].prog[iStaStep].nBank = 0;
				mTab[seq].prog[iStaStep].bStatusOut = 0;
				mTab[seq].prog[iStaStep].bTrigOut = triggerOut1;	/* Trigger Output 1 Line*/
				mTab[seq].prog[iStaStep].bTrigIn = 0;
				mTab[seq].prog[iStaStep].bOut = 1;
				mTab[seq].prog[iStaStep].bStartPhaseEnable = 0;
				mTab[seq].prog[iStaStep].nStartPhase = 0;
				mTab[seq].prog[iStaStep].bStartPhasePriority = 0;
				mTab[seq].prog[iStaStep].bEndPhaseEnable = 0;
				mTab[seq].prog[iStaStep].nEndPhase = 0;
				mTab[seq].prog[iStaStep].nAngleAB = 120;
				mTab[seq].prog[iStaStep].nAngleAC = 240;
				mTab[seq].prog[iStaStep].dLevelUa = iVolt;
				mTab[seq].prog[iStaStep].dLevelUb = iVolt;
				mTab[seq].prog[iStaStep].dLevelUc = iVolt;
				mTab[seq].prog[iStaStep].bLine = Convert.ToBoolean(bLine);
				mTab[seq].prog[iStaStep].bUa = bUa;
				mTab[seq].prog[iStaStep].bUb = bUb;
				mTab[seq].prog[iStaStep].bUc = bUc;
				mTab[seq].prog[iStaStep].bUab = bUab;
				mTab[seq].prog[iStaStep].bUbc = bUbc;
				mTab[seq].prog[iStaStep].bUca = bUca;
				nShftA = (int)(dShftA + 0.5);	/* -180.0～ 180.0 単位 :deg 四捨五入 */
				nShftB = (int)(dShftB + 0.5);
				nShftC = (int)(dShftC + 0.5) % 360 ;
				mTab[seq].prog[iStaStep].nShiftA = nShftA;
				mTab[seq].prog[iStaStep].nShiftB = nShftB;
				mTab[seq].prog[iStaStep].nShiftC = nShftC;
				mTab[seq].prog[iStaStep].nTurn = 0;
				mTab[seq].prog[iStaStep].dLevelUa = dUa;
				mTab[seq].prog[iStaStep].dLevelUb = dUb;
				mTab[seq].prog[iStaStep].dLevelUc = dUc;
			}
			// Advances past the hold step written by either branch.
			iStaStep++;

			// The rise steps return every phase to the full test voltage.
			dLevelUa = volt;
			dLevelUb = volt;
			dLevelUc = volt;
			// The split is mirrored for the rise. At level 30, the first rise step to volt/2 takes
			// 1 − 50/70 ≈ 28.6 % of riseTime and the second step to volt takes about 71.4 %.
			vcoefinv = 50.0/(100.0-voltLevel);
			vcoef = 1.0-vcoefinv;

			// 変動中ループ
			idx = 0;
			// Rise ramp; unlike the fall loop, it is written even when bOutLine is true.
			for(;idx < loopCount;idx++){
				bFirstProg = ( ( idx ) == 0 );
				bSecondProg = !( bFirstProg );

				mTab[seq].prog[iStaStep].bFreqRamp = 0;	//周波数スイープ OFF
				mTab[seq].prog[iStaStep].dFreq = freq;
				mTab[seq].prog[iStaStep].bAcvRamp = 1;			//起動相 ON
				mTab[seq].prog[iStaStep].dAcv = volt;
				mTab[seq].prog[iStaStep].dTime = riseTime;
				if(level < 50){
					if(bFirstProg){
						mTab[seq].prog[iStaStep].dAcv = volt/2.0;
						mTab[seq].prog[iStaStep].dTime = riseTime*vcoef;
					}
					if(bSecondProg){
						mTab[seq].prog[iStaStep].dAcv = volt;					
						mTab[seq].prog[iStaStep].dTime = riseTime*vcoefinv;
					}
				}
				mTab[seq].prog[iStaStep].bDcvRamp = 0;		//DC ランプ機能 OFF
				mTab[seq].prog[iStaStep].dDcv = 0;
				mTab[seq].prog[iStaStep].nBank = 0;
				mTab[seq].prog[iStaStep].bStatusOut = 0;
				// Trigger 2 goes on the first rise step only.
				if(bFirstProg){
					mTab[seq].prog[iStaStep].bTrigOut = triggerOut2;	/* Trigger Output  */
				}
				if(bSecondProg){
					mTab[seq].prog[iStaStep].bTrigOut = 0;
				}
				mTab[seq].prog[iStaStep].bTrigIn = 0;
				mTab[seq].prog[iStaStep].bOut = 1;
				mTab[seq].prog[iStaStep].bStartPhaseEnable  = 0;
				mTab[seq].prog[iStaStep].nStartPhase   = 0;
				mTab[seq].prog[iStaStep].bStartPhasePriority  = 0;
				mTab[seq].prog[iStaStep].bEndPhaseEnable = 0;
				mTab[seq].prog[iStaStep].bLine = Convert.ToBoolean(bLine);
				mTab[seq].prog[iStaStep].bUa = bUa;
				mTab[seq].prog[iStaStep].bUb = bUb;
				mTab[seq].prog[iStaStep].bUc = bUc;
				mTab[seq].prog[iStaStep].bUab = bUab;
				mTab[seq].prog[iStaStep].bUbc = bUbc;
				mTab[seq].prog[iStaStep].bUca = bUca;
				mTab[seq].prog[iStaStep].nEndPhase = 0;
				// nTurn 1 follows an earlier step of this test that used a non-standard rotation;
				// otherwise it is 0.
				if(bTurn){
					mTab[seq].prog[iStaStep].nTurn =  1;
				}else{
					mTab[seq].prog[iStaStep].nTurn =  0;
				}
				mTab[seq].prog[iStaStep].nShiftA = 0;	/* -180.0～ 180.0 単位 :deg 四捨五入 */
				mTab[seq].prog[iStaStep].nShiftB = 120;
				mTab[seq].prog[iStaStep].nShiftC = 240;
				mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
				mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
				mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
				if(level < 50){
					// The first of two rise steps passes through the same midpoint as the first
					// fall step: the selected phase at 60, 180 or 300 degrees and volt/2.
					if(bFirstProg){
						mTab[seq].prog[iStaStep].nShiftA = 0;	/* -180.0～ 180.0 単位 :deg 四捨五入 */
						mTab[seq].prog[iStaStep].nShiftB = 120;
						mTab[seq].prog[iStaStep].nShiftC = 240;
						if(mTab[seq].prog[iStaStep].bUab){
							mTab[seq].prog[iStaStep].nShiftA = 60;
							mTab[seq].prog[iStaStep].dLevelUa = volt/2.0;
							mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
							mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
						}
						if(mTab[seq].prog[iStaStep].bUbc){
							mTab[seq].prog[iStaStep].nShiftB = 180;
							mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;							
							mTab[seq].prog[iStaStep].dLevelUb = volt/2.0;
							mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
						}
						if(mTab[seq].prog[iStaStep].bUca){
							mTab[seq].prog[iStaStep].nShiftC = 300;
							mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
							mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
							mTab[seq].prog[iStaStep].dLevelUc = volt/2.0;
						}
					}
					if(bSecondProg){
						mTab[seq].prog[iStaStep].nShiftA = 0;	/* -180.0～ 180.0 単位 :deg 四捨五入 */
						mTab[seq].prog[iStaStep].nShiftB = 120;
						mTab[seq].prog[iStaStep].nShiftC = 240;
						mTab[seq].prog[iStaStep].dLevelUa = dLevelUa;
						mTab[seq].prog[iStaStep].dLevelUb = dLevelUb;
						mTab[seq].prog[iStaStep].dLevelUc = dLevelUc;
					}
				}

				iStaStep++;		//次のステップに
			}

			/* Repeaet step */
			mTab[seq].prog[iStaStep].bFreqRamp = 0;	/* 周波数スイープ OFF          */
			// Interval step at full voltage for tInterval; it is the jump source for the repeat
			// loop.
			mTab[seq].prog[iStaStep].dFreq = freq;
			mTab[seq].prog[iStaStep].bAcvRamp = 0;		/* 起動相 OFF                  */
			mTab[seq].prog[iStaStep].dAcv = volt;
			mTab[seq].prog[iStaStep].bDcvRamp = 0;		/* DC ランプ機能 OFF           */
			mTab[seq].prog[iStaStep].dDcv = 0;
			mTab[seq].prog[iStaStep].dTime = tInterval;
			mTab[seq].prog[iStaStep].nBank = 0;
			mTab[seq].prog[iStaStep].bStatusOut = 0;
			mTab[seq].prog[iStaStep].bTrigOut = triggerOut3;	/* Trigger Output  */
			mTab[seq].prog[iStaStep].bTrigIn = 0;
			mTab[seq].prog[iStaStep].bOut = 1;
			// End phase 0 is enabled only in the short-fall case, where the hold step used a fixed
			// start phase.
			if(bOutLine){
				mTab[seq].prog[iStaStep].bStartPhaseEnable = 0;
				mTab[seq].prog[iStaStep].nStartPhase = 0;
				mTab[seq].prog[iStaStep].bStartPhasePriority = 0;
				mTab[seq].prog[iStaStep].bEndPhaseEnable = 1;
				mTab[seq].prog[iStaStep].nEndPhase = 0;
			}else{
				mTab[seq].prog[iStaStep].bStartPhaseEnable = 0;
				mTab[seq].prog[iStaStep].nStartPhase = 0;
				mTab[seq].prog[iStaStep].bStartPhasePriority = 0;
				mTab[seq].prog[iStaStep].bEndPhaseEnable = 0;
				mTab[seq].prog[iStaStep].nEndPhase = 0;
			}
			mTab[seq].prog[iStaStep].bLine = Convert.ToBoolean(bLine);
			mTab[seq].prog[iStaStep].bUa = bUa;
			mTab[seq].prog[iStaStep].bUb = bUb;
			mTab[seq].prog[iStaStep].bUc = bUc;
			mTab[seq].prog[iStaStep].bUab = bUab;
			mTab[seq].prog[iStaStep].bUbc = bUbc;
			mTab[seq].prog[iStaStep].bUca = bUca;
			mTab[seq].prog[iStaStep].nShiftA = 0;	/* -180.0～ 180.0 単位 :deg 四捨五入 */
			mTab[seq].prog[iStaStep].nShiftB = 120;
			mTab[seq].prog[iStaStep].nShiftC = 240;
			mTab[seq].prog[iStaStep].nTurn =  0;
			mTab[seq].prog[iStaStep].dLevelUa = volt;
			mTab[seq].prog[iStaStep].dLevelUb = volt;
			mTab[seq].prog[iStaStep].dLevelUc = volt;
			
			// endStep is the index of the interval step itself, not one past it.
			endStep = iStaStep;

			// The jump from the interval step back to the first written step runs repeat − 1 more
			// times, while loopNum stores the full repeat count; repeat 3 gives num 2. repStep is
			// then advanced so the next test uses a fresh jump slot.
			jump[repStep].from = endStep;
			jump[repStep].dest = sStaStep;
			jump[repStep].num = repeat-1;
			mTab[seq].loopNum = repeat;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;
			repStep++;
		}
	}
}
