/*
 * Builds a stepped output program that lowers the source voltage for a set time and then restores
 * it, one block per checked sequence, and writes it to the instrument through io.wtPcr.
 * progEdit434 fills a shared firstStep for the first checked sequence. It then calls
 * progEdit434Dips, progEdit434Short or a variation builder for each checked sequence. Each builder
 * fills mTab[seq].prog from staStep onward, returns its last step through endStep and takes the
 * next jump slot through repStep, so step numbers run on from block to block. After building, the
 * program memory is cleared, each step with non-negative bOut is sent with an exec-list entry, and
 * the jump commands that repeat each block are sent last.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talvabex
{
	#region フォームメインクラス

	/// <summary>
	/// フォームメインクラス
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region メソッドの定義

		/// <summary>
		/// progEdit434()
		/// </summary>
		/// <param name="startStep"></param>
		/// <param name="endStep"></param>
		/// <param name="e"></param>
		public void progEdit434(out int startStep, out int endStep, DoWorkEventArgs e)
		{
			// i ends up holding the index of the first checked sequence; it stays -1 until the
			// search loop finds one, and both the build and send loops start from it.
			int i = -1;
			int j;
			Prog seqStep;
			double dF, dU;
			bool flgVariLine = false;
			// Step 0 is taken by firstStep, so startStep stays 0 and the sequence blocks begin at
			// step 1.
			int nStep = 0;
			startStep = nStep;
			endStep = 0;

			//----------計測開始時間カウント
			int nTime = getNowTime();

			//----------送信文字列表示初期化
			dispSend();

			//----------プログラム初期化
			initProg();

			//----------くり返しパターン初期化
			initRepeat();

			//----------実行パターン初期化
			initExecList();

			//========== 変動プログラム生成
			for (j = 0; j < 10; j++)
			{
				// Only the first checked sequence gets a firstStep, and the break ends the search.
				// It uses the nominal frequency at index 7 of dNomFreq and that sequence's dUT on
				// all three phases, spaced 120 and 240 degrees.
				if (aCheckSeq[j] == true && i == -1)
				{
					i = j;
					dF = TTestCond.dNomFreq[7];
					dU = TTestCond.VoltDips16A[j].dUT;

					firstStep.bFreqRamp = 0;
					firstStep.dFreq = dF;
					firstStep.bAcvRamp = 0;
					firstStep.dAcv = dU;
					firstStep.bDcvRamp = 0;
					firstStep.dDcv = 0.0;
					// Lasts one period less 0.2 ms: at 50 Hz this is 1/50 - 0.0002 = 0.0198 s.
					firstStep.dTime = (1 / dF) - 0.0002;
					firstStep.nBank = 0;
					firstStep.bStatusOut = 0;
					firstStep.bTrigOut = 0x00;
					firstStep.bTrigIn = 0;
					firstStep.bOut = 1;
					firstStep.bStartPhaseEnable = 0;
					firstStep.nStartPhase = 0;
					firstStep.bStartPhasePriority = 0;
					firstStep.bEndPhaseEnable = 0;
					firstStep.nEndPhase = 0;
					firstStep.nAngleAB = 120;
					firstStep.nAngleAC = 240;
					firstStep.dLevelUa = dU;
					firstStep.dLevelUb = dU;
					firstStep.dLevelUc = dU;
					startStep = nStep;
					nStep++;
					break;
				}
			}

			// gStartStep is where the next block begins. After each block it moves to endStep + 1,
			// so two checked dip sequences take steps 1-2 and 3-4.
			int gStartStep = nStep;
			int repStep = 0;
			for (j = i; j < 10; j++)
			{
				if (aCheckSeq[j] == true)
				{
					// nOption picks the builder: 0 for a reduced-level dip, 1 for a drop to zero,
					// 2 for a variation. Any other value builds nothing, and gStartStep then moves
					// to one past whatever endStep already holds.
					switch (TTestCond.VoltDips16A[j].nOption)
					{
						case 0:
							progEdit434Dips(j, gStartStep, ref endStep, ref repStep);
							break;
						case 1:
							progEdit434Short(j, gStartStep, ref endStep, ref repStep);
							break;
						case 2:
							// A line-to-line variation on 3-phase wiring goes to progEditVariLine
							// and sets flgVariLine. Once set, the flag switches the phase-angle
							// commands to createProgCmdVari for every step sent later.
							if (gWiringMethod == meth_3P && TTestCond.VoltDips16A[j].pMethod.bLine == true)
							{
								flgVariLine = true;
								progEditVariLine(7, j, gStartStep, ref endStep, ref repStep);	// 7:3相一括配線
							}
							else
							{
								progEdit434Variation(j, gStartStep, ref endStep, ref repStep);
							}
							break;
					}
					gStartStep = endStep + 1;
				}
			}

			//----------プログラム送信
			string cmd = "";
			int k = 0;
            string strDips = "";
			io.wtPcr("PROG:CLE");	// プログラムメモリ初期化
            getLimitValue();

			seqCmp = 0;
			// Each sequence index from i to 9 scans the whole step range startStep..endStep, where
			// endStep is now the last step of the last block. Steps with negative bOut are not
			// sent, so what goes out for a given j depends on what initProg and the builders left
			// in mTab[j].prog.
			for (j = i; j < 10; j++)
			{
				for (k = startStep; k <= endStep; k++)
				{
					// Cancellation is checked before every step. On cancel the method returns at
					// once, so the jump commands, the final error read and the lossRunTime update
					// are all skipped.
					if (backgroundSend.CancellationPending == true)
					{
						e.Cancel = true;
						return;
					}

					// Step startStep of the first checked sequence comes from firstStep instead of
					// mTab.
					if (j == i && k == startStep)
					{
						seqStep = firstStep;
					}
					else
					{
						// mTab[j].prog is indexed by the global step number, not by a position
						// inside the block.
						seqStep = mTab[j].prog[k];
					}
					if (seqStep.bOut >= 0)
					{

						// Each step is sent as the main edit line plus start and stop phase lines.
						// On 3-phase wiring the phase-angle lines and three per-phase voltage
						// lines follow.
						cmd = createProgCmd("PROG:EDIT", seqStep, k);
						io.wtPcr(cmd);
						cmd = createProgCmd("PROG:EDIT:PHAS:STAR", seqStep, k);
						io.wtPcr(cmd);
						cmd = createProgCmd("PROG:EDIT:PHAS:STOP", seqStep, k);
						io.wtPcr(cmd);

						if (gWiringMethod == meth_3P)
						{
							if (flgVariLine == true)
							{
								// createProgCmdVari returns several commands joined by ';', which
								// are split and written one at a time.
								cmd = createProgCmdVari(seqStep, k);
								string[] tucCmds = cmd.Split(';');
								for (int jj = 0; jj < tucCmds.Length; jj++)
								{
									io.wtPcr(tucCmds[jj]);
								}
							}
							else
							{
								cmd = createProgCmd("PROG:EDIT:PHAS:UV", seqStep, k);
								io.wtPcr(cmd);
								cmd = createProgCmd("PROG:EDIT:PHAS:UW", seqStep, k);
								io.wtPcr(cmd);
							}
						
							cmd = createProgCmd("PROG:EDIT:VOLT1", seqStep, k);
							io.wtPcr(cmd);
							cmd = createProgCmd("PROG:EDIT:VOLT2", seqStep, k);
							io.wtPcr(cmd);
							cmd = createProgCmd("PROG:EDIT:VOLT3", seqStep, k);
							io.wtPcr(cmd);
						}
						// Reads the instrument error state every tenth step, when startStep + k +
						// 1 is a multiple of 10. With startStep 0 this happens at k = 9, 19, 29
						// and so on.
						if ((startStep + k + 1) % 10 < 1)	// 1/10エラーチェック
						{
							bErr = (io.err() == 0) ? false : true;
						}
						dF = TTestCond.dNomFreq[7];
						// For options 0 and 1 the dip length is shown in cycles with one decimal.
						// For option 2 the reduced time is shown in seconds with three decimals.
						// For any other option strDips keeps its previous value.
						switch (TTestCond.VoltDips16A[j].nOption)
						{
							case 0:
								strDips = TTestCond.VoltDips16A[j].dDips.ToString("f1") + " cy";
								break;
							case 1:
								strDips = TTestCond.VoltDips16A[j].dDips.ToString("f1") + " cy";
								break;
							case 2:
								strDips = TTestCond.VoltDips16A[j].dReduced.ToString("f3") + " s";
								break;
						}

						string strExec = "";
						PMeth pMeth = TTestCond.VoltDips16A[j].pMethod;
						string strPhaseSel = getPhaseSelect(pMeth);
						// The exec-list line is colon-separated: step, 1-based sequence number and
						// option, then the phase selection (3-phase wiring only), then UT, level,
						// angle, fall, the dip text, rise and interval.
						if (gWiringMethod == meth_3P)
						{
							strExec = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}", k, j + 1, TTestCond.VoltDips16A[j].nOption, strPhaseSel, TTestCond.VoltDips16A[j].dUT.ToString("f1"), TTestCond.VoltDips16A[j].dLevel.ToString("f1"), TTestCond.VoltDips16A[j].nAngle, TTestCond.VoltDips16A[j].dFall.ToString("f3"), strDips, TTestCond.VoltDips16A[j].dRise.ToString("f3"), TTestCond.VoltDips16A[j].dInterval.ToString("f3"));
						}
						else
						{
							strExec = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", k, j + 1, TTestCond.VoltDips16A[j].nOption,
								TTestCond.VoltDips16A[j].dUT.ToString("f1"), TTestCond.VoltDips16A[j].dLevel.ToString("f1"), TTestCond.VoltDips16A[j].nAngle,
								TTestCond.VoltDips16A[j].dFall.ToString("f3"), strDips, TTestCond.VoltDips16A[j].dRise.ToString("f3"), TTestCond.VoltDips16A[j].dInterval.ToString("f3"));
						}
						setExecList(strExec);
					}
				}
				// Progress advances once per checked sequence, and the flag is true only for the
				// first one.
				if (aCheckSeq[j] == true)
				{
					updateProgressBar(j == i);
				}
			}

			//プログラムジャンプ :JUMP  10
			for (j = 0; j < jump.Length; j++)
			{
				// Jump slots are read in order until one with a negative from, so the builders'
				// slots have to be contiguous from slot 0.
				if (jump[j].from < 0)
				{
					break;
				}
				// A jump is sent only when num is at least 1, which means nRepeat is 2 or more;
				// nRepeat 1 gives num 0 and sends no jump. The second argument is always 1.
				if (jump[j].num >= 1)
				{
					cmd = string.Format("PROG:EDIT:JUMP {0},{1},{2},{3}", jump[j].from, 1, jump[j].dest, jump[j].num);
					io.wtPcr(cmd);
				}
			}

			// This final error read covers the jump commands and any steps after the last
			// tenth-step check.
			bErr = (io.err() == 0) ? false : true;

            //----------
            lossRunTime += getElapse(nTime);
		}

		/// <summary>
		/// progEdit434Dips
		/// </summary>
		/// <param name="seq"></param>
		/// <param name="staStep"></param>
		/// <param name="endStep"></param>
		/// <param name="repStep"></param>
		public void progEdit434Dips(int seq, int staStep, ref int endStep, ref int repStep)
		{
			double dF, dU, dA, dI, dT;
			int nS, nP2;
			int nTime = 0;
			int i = staStep;
			dF = TTestCond.dNomFreq[7];
            
            dU = TTestCond.VoltDips16A[seq].dUT;
			// dA is the dipped voltage: dUT 230 and dLevel 70 give 230 × 70 / 100 = 161.
			dA = dU * TTestCond.VoltDips16A[seq].dLevel / 100;
			dI = TTestCond.VoltDips16A[seq].dInterval;
			// Converts cycles to seconds: 0.5 cycle at 50 Hz is 0.01 s.
			dT = TTestCond.VoltDips16A[seq].dDips / dF;	// VDip[i].dDips 0.5cyc
			nS = TTestCond.VoltDips16A[seq].nAngle;			// VDip[i].nAngle 0-359
			// nP2 is the phase where the dip ends: the start angle plus the dip span in degrees,
			// wrapped into 0-359. nS 90 with dDips 0.5 gives 90 + 180 = 270, and a whole number of
			// cycles ends at nS again. The cast truncates any fractional degree.
			nP2 = ((nS) + (int)(TTestCond.VoltDips16A[seq].dDips * 360)) % 360;
			nTime = TTestCond.VoltDips16A[seq].nRepeat;

			//==========ディップ位相
			mTab[seq].prog[i].bFreqRamp = 0;
			// Step staStep holds the dip: dA on all three phases for dT seconds, trigger output
			// from bTrg[0], running from phase nS to nP2. On 3-phase wiring the branches below may
			// overwrite parts of this step.
			mTab[seq].prog[i].dFreq = dF;
			mTab[seq].prog[i].bAcvRamp = 0;
			mTab[seq].prog[i].dAcv = dA;
			mTab[seq].prog[i].bDcvRamp = 0;
			mTab[seq].prog[i].dDcv = 0.0;
			mTab[seq].prog[i].dTime = dT;
			mTab[seq].prog[i].nBank = 0;
			mTab[seq].prog[i].bStatusOut = 0;
			mTab[seq].prog[i].bTrigOut = boolToInt(TTestCond.VoltDips16A[seq].bTrg[0]);
			mTab[seq].prog[i].bTrigIn = 0;
			mTab[seq].prog[i].bOut = 1;
			mTab[seq].prog[i].bStartPhaseEnable = 1;
			mTab[seq].prog[i].nStartPhase = nS;
			mTab[seq].prog[i].bStartPhasePriority = 0;
			mTab[seq].prog[i].bEndPhaseEnable = 1;
			mTab[seq].prog[i].nEndPhase = nP2;
			mTab[seq].prog[i].nAngleAB = 120;
			mTab[seq].prog[i].nAngleAC = 240;
			mTab[seq].prog[i].dLevelUa = dA;
			mTab[seq].prog[i].dLevelUb = dA;
			mTab[seq].prog[i].dLevelUc = dA;

			// On 3-phase wiring, a line-to-line dip is made by moving one phase's angle and
			// amplitude rather than scaling all three. vC and thetaDeg are that phase's amplitude
			// and angle shift for the requested level.
			if (gWiringMethod == meth_3P)
			{
				// vA, like every other field here, comes from TTestCond.VoltDips16A. With
				// dLevel 50, vA is 0, so theta is 0 and vC equals dU/2.
				double vA = dU * Math.Sqrt(3) * (TTestCond.VoltDips16A[seq].dLevel - 50) / 100.0;
				double vB = dU / 2.0;
				// Math.Atan gives a result only within ±90 degrees, so thetaDeg is negative when
				// dLevel is below 50. For example, dLevel 0 gives vA = -dU·√3/2 and vB = dU/2, so
				// theta = -60° and vC = dU.
				double theta = Math.Atan(vA / vB);
				double thetaDeg = theta * 180.0 / Math.PI;
				// vC is the length of (vA, vB): dLevel 100 gives vA = dU·√3/2, theta 60° and vC =
				// dU, while dLevel 50 gives vC = dU/2.
				double vC = Math.Sqrt(vA * vA + vB * vB);

				//==========ピークアップ用プログラム
				double delayTime;

				double nDelayTime2;

				// The phase-selection flags are stored in the dip step. The UUV path below
				// overwrites most other fields of this step, and the extra steps it adds do not
				// get these flags.
				mTab[seq].prog[i].bLine = TTestCond.VoltDips16A[seq].pMethod.bLine;
				mTab[seq].prog[i].bUa = TTestCond.VoltDips16A[seq].pMethod.bUa;
				mTab[seq].prog[i].bUb = TTestCond.VoltDips16A[seq].pMethod.bUb;
				mTab[seq].prog[i].bUc = TTestCond.VoltDips16A[seq].pMethod.bUc;
				mTab[seq].prog[i].bUab = TTestCond.VoltDips16A[seq].pMethod.bUab;
				mTab[seq].prog[i].bUbc = TTestCond.VoltDips16A[seq].pMethod.bUbc;
				mTab[seq].prog[i].bUca = TTestCond.VoltDips16A[seq].pMethod.bUca;
				if (TTestCond.VoltDips16A[seq].pMethod.bLine == true)	// 線間
				{
					// UUV builds three steps instead of one: a 1 ms full-voltage step that ends at
					// phase nS, the shifted dip, and a 1 ms full-voltage step that restarts past
					// the shift. The recovery step therefore lands at staStep + 3.
					if (TTestCond.VoltDips16A[seq].pMethod.bUab == true)	// UUV
					{
						//==========引き算初期化プログラム
						mTab[seq].prog[i].bFreqRamp = 0;
						mTab[seq].prog[i].dFreq = dF;
						mTab[seq].prog[i].bAcvRamp = 0;
						mTab[seq].prog[i].dAcv = dU;
						mTab[seq].prog[i].bDcvRamp = 0;
						mTab[seq].prog[i].dDcv = 0.0;
						mTab[seq].prog[i].dTime = 0.001;
						mTab[seq].prog[i].nBank = 0;
						mTab[seq].prog[i].bStatusOut = 0;
						mTab[seq].prog[i].bTrigOut = 0x00;
						mTab[seq].prog[i].bTrigIn = 0;
						mTab[seq].prog[i].bOut = 1;
						mTab[seq].prog[i].bStartPhaseEnable = 0;
						mTab[seq].prog[i].nStartPhase = 0;
						mTab[seq].prog[i].bStartPhasePriority = 0;
						mTab[seq].prog[i].bEndPhaseEnable = 1;
						mTab[seq].prog[i].nEndPhase = nS;
						mTab[seq].prog[i].nAngleAB = 120;
						mTab[seq].prog[i].nAngleAC = 240;
						mTab[seq].prog[i].dLevelUa = dU;
						mTab[seq].prog[i].dLevelUb = dU;
						mTab[seq].prog[i].dLevelUc = dU;

						//==========ディップ波形(Uア =  U× dLevel      UイUウ = 0)
						i++;
						mTab[seq].prog[i].bFreqRamp = 0;
						mTab[seq].prog[i].dFreq = dF;
						mTab[seq].prog[i].bAcvRamp = 0;
						mTab[seq].prog[i].dAcv = dA;
						mTab[seq].prog[i].bDcvRamp = 0;
						mTab[seq].prog[i].dDcv = 0.0;
						mTab[seq].prog[i].dTime = dT;
						mTab[seq].prog[i].nBank = 0;
						mTab[seq].prog[i].bStatusOut = 0;
						mTab[seq].prog[i].bTrigOut = boolToInt(TTestCond.VoltDips16A[seq].bTrg[0]);
						mTab[seq].prog[i].bTrigIn = 0;
						mTab[seq].prog[i].bOut = 1;

						// For a UUV line dip, the start phase is pulled back by the angle shift.
						// With thetaDeg 0 and nS 0 the delay is 120 - 60.5 = 59.5, so the start phase
						// is (0 + 360 - 59) % 360 = 301.
						delayTime = 120.0 - (60 + thetaDeg + 0.5);
                        mTab[seq].prog[i].bStartPhaseEnable = 1;
                        // Wrapped into 0-359. The cast truncates delayTime, so 59.5 becomes 59.
                        mTab[seq].prog[i].nStartPhase = (nS + 360 - (int)delayTime) % 360;
                        mTab[seq].prog[i].bStartPhasePriority = 1;
                        mTab[seq].prog[i].bEndPhaseEnable = 1;
                        // Keeps the dip's original span nP2 - nS from the shifted start: start
                        // 301, nP2 180 and nS 0 give (301 + 180 + 360) % 360 = 121.
                        nDelayTime2 = ((mTab[seq].prog[i].nStartPhase + nP2 - nS + 360) % 360);
                        mTab[seq].prog[i].nEndPhase = (int)nDelayTime2;

						// The U-V angle is narrowed so the line voltage sits at the dipped level.
						// It is 60 at thetaDeg 0 and 0 at thetaDeg -60, while V-W stays at 120.
						mTab[seq].prog[i].nAngleAB = 60 + (int)(thetaDeg + 0.5);
						// U-W is kept 120 degrees past U-V, so a U-V angle of 60 puts W at 180.
						mTab[seq].prog[i].nAngleAC = 120 + mTab[seq].prog[i].nAngleAB;
						// Only phase U carries the reduced amplitude vC; V and W stay at dU.
						mTab[seq].prog[i].dLevelUa = vC;
						mTab[seq].prog[i].dLevelUb = dU;
						mTab[seq].prog[i].dLevelUc = dU;

						//==========復帰後引き算プログラム
						i++;
						mTab[seq].prog[i].bFreqRamp = 0;
						mTab[seq].prog[i].dFreq = dF;
						mTab[seq].prog[i].bAcvRamp = 0;
						mTab[seq].prog[i].dAcv = dU;
						mTab[seq].prog[i].bDcvRamp = 0;
						mTab[seq].prog[i].dDcv = 0.0;
						mTab[seq].prog[i].dTime = 0.001;
						mTab[seq].prog[i].nBank = 0;
						mTab[seq].prog[i].bStatusOut = 0;
						mTab[seq].prog[i].bTrigOut = 0x00;
						mTab[seq].prog[i].bTrigIn = 0;
						mTab[seq].prog[i].bOut = 1;
						mTab[seq].prog[i].bStartPhaseEnable = 1;
                        // Restarts from the dip's end phase moved forward by the rounded delay:
                        // 121 + 60 = 181 in the example above.
                        mTab[seq].prog[i].nStartPhase = ((int)(nDelayTime2) + (int)(delayTime + 0.5)) % 360;
						mTab[seq].prog[i].bStartPhasePriority = 1;
						mTab[seq].prog[i].bEndPhaseEnable = 0;
						mTab[seq].prog[i].nEndPhase = 0;
						mTab[seq].prog[i].nAngleAB = 120;
						mTab[seq].prog[i].nAngleAC = 240;
						mTab[seq].prog[i].dLevelUa = dU;
						mTab[seq].prog[i].dLevelUb = dU;
						mTab[seq].prog[i].dLevelUc = dU;
					}
					else if (TTestCond.VoltDips16A[seq].pMethod.bUbc == true)	// UVW
					{
						// UVW moves phase V instead: at thetaDeg 0 the U-V angle is 180 and V
						// carries vC. No extra steps are added, and the step keeps the nS and nP2
						// phases set earlier.
						mTab[seq].prog[i].nAngleAB = 180 - (int)(thetaDeg + 0.5);
						mTab[seq].prog[i].nAngleAC = 240;
						mTab[seq].prog[i].dLevelUa = dU;
						mTab[seq].prog[i].dLevelUb = vC;
						mTab[seq].prog[i].dLevelUc = dU;
					}
					else if (TTestCond.VoltDips16A[seq].pMethod.bUca == true)	// WUV
					{
						mTab[seq].prog[i].nAngleAB = 120;
						// WUV moves phase W: at thetaDeg 0 the U-W angle is 300 and W carries vC.
						mTab[seq].prog[i].nAngleAC = 300 - (int)(thetaDeg + 0.5);
						mTab[seq].prog[i].dLevelUa = dU;
						mTab[seq].prog[i].dLevelUb = dU;
						mTab[seq].prog[i].dLevelUc = vC;
					}
				}
				else	// 相
				{
					// Phase mode resets all three levels to dU, then sets dA on each selected
					// phase. More than one phase may be selected, and with none selected the step
					// runs at full voltage.
					mTab[seq].prog[i].nAngleAB = 120;
					mTab[seq].prog[i].nAngleAC = 240;
					mTab[seq].prog[i].dLevelUa = dU;
					mTab[seq].prog[i].dLevelUb = dU;
					mTab[seq].prog[i].dLevelUc = dU;

					if (TTestCond.VoltDips16A[seq].pMethod.bUa == true)	// U
					{
						mTab[seq].prog[i].dLevelUa = dA;
					}
					if (TTestCond.VoltDips16A[seq].pMethod.bUb == true)	// V
					{
						mTab[seq].prog[i].dLevelUb = dA;
					}
					if (TTestCond.VoltDips16A[seq].pMethod.bUc == true)	// W
					{
						mTab[seq].prog[i].dLevelUc = dA;
					}
				}
			}

			//==========復帰プログラム
			i++;
			// Recovery step: full dU for the interval dI, trigger from bTrg[1] and no phase
			// control. It is the block's last step and the source of its jump.
			mTab[seq].prog[i].bFreqRamp = 0;
			mTab[seq].prog[i].dFreq = dF;
			mTab[seq].prog[i].bAcvRamp = 0;
			mTab[seq].prog[i].dAcv = dU;
			mTab[seq].prog[i].bDcvRamp = 0;
			mTab[seq].prog[i].dDcv = 0.0;
			mTab[seq].prog[i].dTime = dI;
			mTab[seq].prog[i].nBank = 0;
			mTab[seq].prog[i].bStatusOut = 0;
			mTab[seq].prog[i].bTrigOut = boolToInt(TTestCond.VoltDips16A[seq].bTrg[1]);
			mTab[seq].prog[i].bTrigIn = 0;
			mTab[seq].prog[i].bOut = 1;
			mTab[seq].prog[i].bStartPhaseEnable = 0;
			mTab[seq].prog[i].nStartPhase = 0;
			mTab[seq].prog[i].bStartPhasePriority = 0;
			mTab[seq].prog[i].bEndPhaseEnable = 0;
			mTab[seq].prog[i].nEndPhase = 0;
			mTab[seq].prog[i].bLine = TTestCond.VoltDips16A[seq].pMethod.bLine;
			mTab[seq].prog[i].bUa = TTestCond.VoltDips16A[seq].pMethod.bUa;
			mTab[seq].prog[i].bUb = TTestCond.VoltDips16A[seq].pMethod.bUb;
			mTab[seq].prog[i].bUc = TTestCond.VoltDips16A[seq].pMethod.bUc;
			mTab[seq].prog[i].bUab = TTestCond.VoltDips16A[seq].pMethod.bUab;
			mTab[seq].prog[i].bUbc = TTestCond.VoltDips16A[seq].pMethod.bUbc;
			mTab[seq].prog[i].bUca = TTestCond.VoltDips16A[seq].pMethod.bUca;
			mTab[seq].prog[i].nAngleAB = 120;
			mTab[seq].prog[i].nAngleAC = 240;
			mTab[seq].prog[i].dLevelUa = dU;
			mTab[seq].prog[i].dLevelUb = dU;
			mTab[seq].prog[i].dLevelUc = dU;

			//----------
			endStep = i;

			//プログラムジャンプ :JUMP  10
			jump[repStep].from = endStep;	// 102
			if (TTestCond.VoltDips16A[seq].pMethod.bLine == true && TTestCond.VoltDips16A[seq].pMethod.bUab == true)	// UUV
			{
				jump[repStep].dest = staStep;		// 100
			}
			else
			{
				jump[repStep].dest = staStep;	// 100
			}
			jump[repStep].num = nTime - 1;

			// A per-sequence copy of the repeat count and jump ends is kept in mTab.
			mTab[seq].loopNum = nTime;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;

			// repStep moves to the next jump slot so the next block does not overwrite this one.
			repStep++;
		}

		/// <summary>
		/// progEdit434Short
		/// </summary>
		/// <param name="seq"></param>
		/// <param name="staStep"></param>
		/// <param name="endStep"></param>
		/// <param name="repStep"></param>
		public void progEdit434Short(int seq, int staStep, ref int endStep, ref int repStep)
		{
			double dF, dU, dA, dI, dT;
			int nS, nP2;
			int nTime = 0;
			int i = staStep;

			dF = TTestCond.dNomFreq[7];
            
            dU = TTestCond.VoltDips16A[seq].dUT;
			// Output drops to zero here: dA is 0, and all three phase levels in the first step are
			// 0.
			dA = 0.0;
			dI = TTestCond.VoltDips16A[seq].dInterval;
			// dT and nP2 are derived as in progEdit434Dips; 1 cycle at 60 Hz gives about 0.0167 s
			// and ends at nS again.
			dT = TTestCond.VoltDips16A[seq].dDips / dF;	// VDip[i].dDips 0.5cyc
			nS = TTestCond.VoltDips16A[seq].nAngle;			// VDip[i].nAngle 0-359
			nP2 = ((nS) + (int)(TTestCond.VoltDips16A[seq].dDips * 360)) % 360;
			nTime = TTestCond.VoltDips16A[seq].nRepeat;

			//==========短時間停止位相
			mTab[seq].prog[i].bFreqRamp = 0;
			// Step staStep is the zero-voltage step from nS to nP2, with trigger from bTrg[0]. No
			// 3-phase angle or line handling is applied, so this block always has exactly two
			// steps.
			mTab[seq].prog[i].dFreq = dF;
			mTab[seq].prog[i].bAcvRamp = 0;
			mTab[seq].prog[i].dAcv = dA;
			mTab[seq].prog[i].bDcvRamp = 0;
			mTab[seq].prog[i].dDcv = 0.0;
			mTab[seq].prog[i].dTime = dT;
			mTab[seq].prog[i].nBank = 0;
			mTab[seq].prog[i].bStatusOut = 0;
			mTab[seq].prog[i].bTrigOut = boolToInt(TTestCond.VoltDips16A[seq].bTrg[0]);
			mTab[seq].prog[i].bTrigIn = 0;
			mTab[seq].prog[i].bOut = 1;
			mTab[seq].prog[i].bStartPhaseEnable = 1;
			mTab[seq].prog[i].nStartPhase = nS;
			mTab[seq].prog[i].bStartPhasePriority = 0;
			mTab[seq].prog[i].bEndPhaseEnable = 1;
			mTab[seq].prog[i].nEndPhase = nP2;
			mTab[seq].prog[i].nAngleAB = 120;
			mTab[seq].prog[i].nAngleAC = 240;
			mTab[seq].prog[i].dLevelUa = 0.0;
			mTab[seq].prog[i].dLevelUb = 0.0;
			mTab[seq].prog[i].dLevelUc = 0.0;

			//==========復帰位相
			i++;
			// Recovery step at dU for dI seconds with trigger from bTrg[1], which makes endStep
			// staStep + 1.
			mTab[seq].prog[i].bFreqRamp = 0;
			mTab[seq].prog[i].dFreq = dF;
			mTab[seq].prog[i].bAcvRamp = 0;
			mTab[seq].prog[i].dAcv = dU;
			mTab[seq].prog[i].bDcvRamp = 0;
			mTab[seq].prog[i].dDcv = 0.0;
			mTab[seq].prog[i].dTime = dI;
			mTab[seq].prog[i].nBank = 0;
			mTab[seq].prog[i].bStatusOut = 0;
			mTab[seq].prog[i].bTrigOut = boolToInt(TTestCond.VoltDips16A[seq].bTrg[1]);
			mTab[seq].prog[i].bTrigIn = 0;
			mTab[seq].prog[i].bOut = 1;
			mTab[seq].prog[i].bStartPhaseEnable = 0;
			mTab[seq].prog[i].nStartPhase = 0;
			mTab[seq].prog[i].bStartPhasePriority = 0;
			mTab[seq].prog[i].bEndPhaseEnable = 0;
			mTab[seq].prog[i].nEndPhase = 0;
			mTab[seq].prog[i].nAngleAB = 120;
			mTab[seq].prog[i].nAngleAC = 240;
			mTab[seq].prog[i].dLevelUa = dU;
			mTab[seq].prog[i].dLevelUb = dU;
			mTab[seq].prog[i].dLevelUc = dU;

			//----------
			endStep = i;

			//プログラムジャンプ :JUMP  10
			jump[repStep].from = endStep;	// 102
			jump[repStep].dest = staStep;	// 100
			jump[repStep].num = nTime - 1;

			mTab[seq].loopNum = nTime;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;

			repStep++;
		}

		#endregion
	}

	#endregion
}
