/*
 * Builds step tables for a programmable AC source and sends them to it as PROG commands through
 * io. Each builder fills mTab[seq].prog from a given start step, writes its last index to endStep,
 * and can record a repeat jump in jump[] and in the sequence's loop fields. progEdit413 first
 * confirms the program is stopped and resets the tables. It then builds a lead-in firstStep, picks
 * waveform banks that skip outpBank, and calls a builder for each checked sequence according to
 * FlatCurve nOption. Finally it sends every step, the phase settings and the jump table, updating
 * the exec list and progress as it goes. backgroundSend cancellation is polled between sequences
 * and between sent steps.
 */
using System;
using System.ComponentModel;
using System.IO.Ports; 
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;

using Ivi.Visa.Interop;


namespace Talvabex
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region 4.1.3 progEdit
		/// <summary>
		/// Writes four or five steps starting at staStep: a short normal step at vrms, an optional
		/// fall ramp, the reduced level for the dip time, a rise ramp back to vrms, and a final
		/// normal step for the interval. endStep receives the final index. repStep is the next free
		/// jump slot and is advanced once.
		/// </summary>
		public void progEdit411VariPhase(int seq, 
			int staStep, ref int endStep, ref int repStep)
		{
			// The fall, reduced, rise and interval times arrive in milliseconds and are divided by
			// 1000 to get seconds.
			double nomFreq, vrms , lvrms, fall, dip, rise, interval;
			int repeat;
			int step1;

			step1 = staStep;

			nomFreq = TTestCond.dNomFreq[0];
			vrms    = TTestCond.VoltDips[seq].dUT;
			// dLevel is a percentage of the nominal voltage, so vrms 230 with dLevel 40 gives
			// lvrms 92.
			lvrms   = vrms * TTestCond.VoltDips[seq].dLevel/100.0;
			fall    = TTestCond.VoltDips[seq].dFall / 1000.0;
			dip     = TTestCond.VoltDips[seq].dDips / 1000.0 / nomFreq;
			// The reduced step's duration comes from dReduced in milliseconds, so 200 gives 0.2 s.
			dip = TTestCond.VoltDips[seq].dReduced / 1000.0;
			rise    = TTestCond.VoltDips[seq].dRise / 1000.0;
			interval= TTestCond.VoltDips[seq].dInterval / 1000.0;
			repeat  = TTestCond.VoltDips[seq].nRepeat;

			//normal
			mTab[seq].prog[step1].bFreqRamp = 0;
			mTab[seq].prog[step1].dFreq = nomFreq;

			mTab[seq].prog[step1].bAcvRamp = 0;
			mTab[seq].prog[step1].dAcv = vrms;

			mTab[seq].prog[step1].bDcvRamp = 0;
			mTab[seq].prog[step1].dDcv = 0.0;

			// This lead step lasts only 0.1 ms and fixes the starting levels before the fall ramp
			// begins.
			mTab[seq].prog[step1].dTime = 0.0001;

			mTab[seq].prog[step1].nBank = 0;
			mTab[seq].prog[step1].bStatusOut = 0;
			mTab[seq].prog[step1].bTrigOut = 0;
			mTab[seq].prog[step1].bTrigIn = 0;
			mTab[seq].prog[step1].bOut = 1;

			mTab[seq].prog[step1].bStartPhaseEnable = 0;
			mTab[seq].prog[step1].nStartPhase = 0;
			mTab[seq].prog[step1].bStartPhasePriority = 0;
			mTab[seq].prog[step1].bEndPhaseEnable = 0;
			mTab[seq].prog[step1].nEndPhase = 0;

			// The wiring flags from pMethod are copied onto the step, with the phase angles fixed
			// at 120 and 240 and all three levels at vrms.
			mTab[seq].prog[step1].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
			mTab[seq].prog[step1].bUa   = TTestCond.VoltDips[seq].pMethod.bUa;
			mTab[seq].prog[step1].bUb   = TTestCond.VoltDips[seq].pMethod.bUb;
			mTab[seq].prog[step1].bUc   = TTestCond.VoltDips[seq].pMethod.bUc;
			mTab[seq].prog[step1].bUab  = TTestCond.VoltDips[seq].pMethod.bUab;
			mTab[seq].prog[step1].bUbc  = TTestCond.VoltDips[seq].pMethod.bUbc;
			mTab[seq].prog[step1].bUca  = TTestCond.VoltDips[seq].pMethod.bUca;
			mTab[seq].prog[step1].nAngleAB = 120;
			mTab[seq].prog[step1].nAngleAC = 240;
			mTab[seq].prog[step1].dLevelUa = vrms;
			mTab[seq].prog[step1].dLevelUb = vrms;
			mTab[seq].prog[step1].dLevelUc = vrms;

			step1++;
			//fall
			if ((int)(fall*1000) > 0)
			{
				mTab[seq].prog[step1].bFreqRamp = 0;
				mTab[seq].prog[step1].dFreq = nomFreq;

				// With bAcvRamp set, the voltage ramps from the previous step's level to lvrms
				// over the fall time.
				mTab[seq].prog[step1].bAcvRamp = 1;
				mTab[seq].prog[step1].dAcv = lvrms;

				mTab[seq].prog[step1].bDcvRamp = 0;
				mTab[seq].prog[step1].dDcv = 0.0;

				mTab[seq].prog[step1].dTime = fall;

				mTab[seq].prog[step1].nBank = 0;
				mTab[seq].prog[step1].bStatusOut = 0;
				// bTrg[0] through bTrg[3] set the trigger output on the fall, reduced, rise and
				// final normal steps, in that order.
				mTab[seq].prog[step1].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[0]); //LEVEL1
				mTab[seq].prog[step1].bTrigIn = 0;
				mTab[seq].prog[step1].bOut = 1;

				mTab[seq].prog[step1].bStartPhaseEnable = 0;
				mTab[seq].prog[step1].nStartPhase = 0;
				mTab[seq].prog[step1].bStartPhasePriority = 0;
				mTab[seq].prog[step1].bEndPhaseEnable = 0;
				mTab[seq].prog[step1].nEndPhase = 0;

				mTab[seq].prog[step1].nAngleAB = 120;
				mTab[seq].prog[step1].nAngleAC = 240;
				mTab[seq].prog[step1].dLevelUa = lvrms;
				mTab[seq].prog[step1].dLevelUb = lvrms;
				mTab[seq].prog[step1].dLevelUc = lvrms;

				// For wiring method 2, only the phases flagged in pMethod drop to lvrms and the
				// others stay at vrms. For example, with only bUa set, Ua = lvrms and Ub = Uc =
				// vrms.
				if(gWiringMethod==2)
				{
					mTab[seq].prog[step1].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
					mTab[seq].prog[step1].bUa   = TTestCond.VoltDips[seq].pMethod.bUa;
					mTab[seq].prog[step1].bUb   = TTestCond.VoltDips[seq].pMethod.bUb;
					mTab[seq].prog[step1].bUc   = TTestCond.VoltDips[seq].pMethod.bUc;
					mTab[seq].prog[step1].bUab  = TTestCond.VoltDips[seq].pMethod.bUab;
					mTab[seq].prog[step1].bUbc  = TTestCond.VoltDips[seq].pMethod.bUbc;
					mTab[seq].prog[step1].bUca  = TTestCond.VoltDips[seq].pMethod.bUca;

					double a = vrms * Math.Sqrt(3) * (TTestCond.VoltDips[seq].dLevel-50)/100.0;
					double b = vrms/2.0;
					double t = Math.Atan(a/b);
					double d = t*180/3.1415926;
					double c = Math.Sqrt(a*a + b*b);
					mTab[seq].prog[step1].nAngleAB = 120;
					mTab[seq].prog[step1].nAngleAC = 240;
					mTab[seq].prog[step1].dLevelUa = vrms;
					mTab[seq].prog[step1].dLevelUb = vrms;
					mTab[seq].prog[step1].dLevelUc = vrms;
					if (TTestCond.VoltDips[seq].pMethod.bUa) mTab[seq].prog[step1].dLevelUa = lvrms;
					if (TTestCond.VoltDips[seq].pMethod.bUb) mTab[seq].prog[step1].dLevelUb = lvrms;
					if (TTestCond.VoltDips[seq].pMethod.bUc) mTab[seq].prog[step1].dLevelUc = lvrms;
				}
				step1++;
			}
			//reduced
			mTab[seq].prog[step1].bFreqRamp = 0;
			mTab[seq].prog[step1].dFreq = nomFreq;

			mTab[seq].prog[step1].bAcvRamp = 0;
			mTab[seq].prog[step1].dAcv = lvrms;

			mTab[seq].prog[step1].bDcvRamp = 0;
			mTab[seq].prog[step1].dDcv = 0.0;

			mTab[seq].prog[step1].dTime = dip;

			mTab[seq].prog[step1].nBank = 0;
			mTab[seq].prog[step1].bStatusOut = 0;
			mTab[seq].prog[step1].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[1]); //LEVEL2
			mTab[seq].prog[step1].bTrigIn = 0;
			mTab[seq].prog[step1].bOut = 1;

			mTab[seq].prog[step1].bStartPhaseEnable = 0;
			mTab[seq].prog[step1].nStartPhase = 0;
			mTab[seq].prog[step1].bStartPhasePriority = 0;
			mTab[seq].prog[step1].bEndPhaseEnable = 0;
			mTab[seq].prog[step1].nEndPhase = 0;

			mTab[seq].prog[step1].nAngleAB = 120;
			mTab[seq].prog[step1].nAngleAC = 240;
			mTab[seq].prog[step1].dLevelUa = lvrms;
			mTab[seq].prog[step1].dLevelUb = lvrms;
			mTab[seq].prog[step1].dLevelUc = lvrms;

			if(gWiringMethod==2)
			{
				mTab[seq].prog[step1].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
				mTab[seq].prog[step1].bUa   = TTestCond.VoltDips[seq].pMethod.bUa;
				mTab[seq].prog[step1].bUb   = TTestCond.VoltDips[seq].pMethod.bUb;
				mTab[seq].prog[step1].bUc   = TTestCond.VoltDips[seq].pMethod.bUc;
				mTab[seq].prog[step1].bUab  = TTestCond.VoltDips[seq].pMethod.bUab;
				mTab[seq].prog[step1].bUbc  = TTestCond.VoltDips[seq].pMethod.bUbc;
				mTab[seq].prog[step1].bUca  = TTestCond.VoltDips[seq].pMethod.bUca;
				// When no fall step was written, the reduced step applies the per-phase selection
				// itself rather than copying it from a previous step.
				if ((int)(fall*1000) <= 0)
				{
					mTab[seq].prog[step1].dLevelUa = vrms;
					mTab[seq].prog[step1].dLevelUb = vrms;
					mTab[seq].prog[step1].dLevelUc = vrms;
					if (TTestCond.VoltDips[seq].pMethod.bUa) mTab[seq].prog[step1].dLevelUa = lvrms;
					if (TTestCond.VoltDips[seq].pMethod.bUb) mTab[seq].prog[step1].dLevelUb = lvrms;
					if (TTestCond.VoltDips[seq].pMethod.bUc) mTab[seq].prog[step1].dLevelUc = lvrms;
				}
				else
				{
					// The reduced step keeps the per-phase angles and levels of the step before
					// it. That is the fall step, which is always written when this branch runs.
					mTab[seq].prog[step1].nAngleAB = mTab[seq].prog[step1-1].nAngleAB;
					mTab[seq].prog[step1].nAngleAC = mTab[seq].prog[step1-1].nAngleAC;
					mTab[seq].prog[step1].dLevelUa = mTab[seq].prog[step1-1].dLevelUa;
					mTab[seq].prog[step1].dLevelUb = mTab[seq].prog[step1-1].dLevelUb;
					mTab[seq].prog[step1].dLevelUc = mTab[seq].prog[step1-1].dLevelUc;
				}				
			}
			step1++;
			mTab[seq].prog[step1].bFreqRamp = 0;
			mTab[seq].prog[step1].dFreq = nomFreq;

			// The rise step ramps back to vrms over the rise time.
			mTab[seq].prog[step1].bAcvRamp = 1;
			mTab[seq].prog[step1].dAcv = vrms;

			mTab[seq].prog[step1].bDcvRamp = 0;
			mTab[seq].prog[step1].dDcv = 0.0;

			mTab[seq].prog[step1].dTime = rise;

			mTab[seq].prog[step1].nBank = 0;
			mTab[seq].prog[step1].bStatusOut = 0;
			mTab[seq].prog[step1].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[2]); //RISE
			mTab[seq].prog[step1].bTrigIn = 0;
			mTab[seq].prog[step1].bOut = 1;

			mTab[seq].prog[step1].bStartPhaseEnable = 0;
			mTab[seq].prog[step1].nStartPhase = 0;
			mTab[seq].prog[step1].bStartPhasePriority = 0;
			mTab[seq].prog[step1].bEndPhaseEnable = 0;
			mTab[seq].prog[step1].nEndPhase = 0;

			mTab[seq].prog[step1].nAngleAB = 120;
			mTab[seq].prog[step1].nAngleAC = 240;
			mTab[seq].prog[step1].dLevelUa = vrms;
			mTab[seq].prog[step1].dLevelUb = vrms;
			mTab[seq].prog[step1].dLevelUc = vrms;

			if(gWiringMethod==2)
			{
				mTab[seq].prog[step1].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
				mTab[seq].prog[step1].bUa   = TTestCond.VoltDips[seq].pMethod.bUa;
				mTab[seq].prog[step1].bUb   = TTestCond.VoltDips[seq].pMethod.bUb;
				mTab[seq].prog[step1].bUc   = TTestCond.VoltDips[seq].pMethod.bUc;
				mTab[seq].prog[step1].bUab  = TTestCond.VoltDips[seq].pMethod.bUab;
				mTab[seq].prog[step1].bUbc  = TTestCond.VoltDips[seq].pMethod.bUbc;
				mTab[seq].prog[step1].bUca  = TTestCond.VoltDips[seq].pMethod.bUca;
				// The angles are carried over from the reduced step, while all three phase levels
				// return to vrms.
				mTab[seq].prog[step1].nAngleAB = mTab[seq].prog[step1-1].nAngleAB;
				mTab[seq].prog[step1].nAngleAC = mTab[seq].prog[step1-1].nAngleAC;
				mTab[seq].prog[step1].dLevelUa = vrms;
				mTab[seq].prog[step1].dLevelUb = vrms;
				mTab[seq].prog[step1].dLevelUc = vrms;
			}
			step1++;
			//normal
			mTab[seq].prog[step1].bFreqRamp = 0;
			mTab[seq].prog[step1].dFreq = nomFreq;

			mTab[seq].prog[step1].bAcvRamp = 0;
			mTab[seq].prog[step1].dAcv = vrms;

			mTab[seq].prog[step1].bDcvRamp = 0;
			mTab[seq].prog[step1].dDcv = 0.0;

			// This final normal step holds vrms for the interval and is the source of the repeat
			// jump.
			mTab[seq].prog[step1].dTime = interval;

			mTab[seq].prog[step1].nBank = 0;
			mTab[seq].prog[step1].bStatusOut = 0;
			mTab[seq].prog[step1].bTrigOut = boolToInt(TTestCond.VoltDips[seq].bTrg[3]); //NORMAL
			mTab[seq].prog[step1].bTrigIn = 0;
			mTab[seq].prog[step1].bOut = 1;

			mTab[seq].prog[step1].bStartPhaseEnable = 0;
			mTab[seq].prog[step1].nStartPhase = 0;
			mTab[seq].prog[step1].bStartPhasePriority = 0;
			mTab[seq].prog[step1].bEndPhaseEnable = 0;
			mTab[seq].prog[step1].nEndPhase = 0;

			mTab[seq].prog[step1].bLine = TTestCond.VoltDips[seq].pMethod.bLine;
			mTab[seq].prog[step1].bUa   = TTestCond.VoltDips[seq].pMethod.bUa;
			mTab[seq].prog[step1].bUb   = TTestCond.VoltDips[seq].pMethod.bUb;
			mTab[seq].prog[step1].bUc   = TTestCond.VoltDips[seq].pMethod.bUc;
			mTab[seq].prog[step1].bUab  = TTestCond.VoltDips[seq].pMethod.bUab;
			mTab[seq].prog[step1].bUbc  = TTestCond.VoltDips[seq].pMethod.bUbc;
			mTab[seq].prog[step1].bUca  = TTestCond.VoltDips[seq].pMethod.bUca;
			mTab[seq].prog[step1].nAngleAB = 120;
			mTab[seq].prog[step1].nAngleAC = 240;
			mTab[seq].prog[step1].dLevelUa = vrms;
			mTab[seq].prog[step1].dLevelUb = vrms;
			mTab[seq].prog[step1].dLevelUc = vrms;

			endStep = step1;

			//repeat
			jump[repStep].from = endStep;
			jump[repStep].dest = staStep;
			jump[repStep].num = repeat-1;

			// The same loop data is kept on mTab[seq] alongside the jump table.
			mTab[seq].loopNum = repeat;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;
			repStep++;
		}
		#endregion

		#region 4.1.3 progEdit413
		/// <summary>
		/// startStep is always 0 here. e carries the BackgroundWorker cancel flag back to the
		/// caller. If the instrument is not stopped, the method returns after a warning without
		/// writing any program.
		/// </summary>
		public void progEdit413(out int startStep, out int endStep, System.ComponentModel.DoWorkEventArgs e)
		{
			int i;
			int start = 0;
			int end;
			int temp = -1;
			string tempStr = "";
			double frq, volt;
            int nowTime;
			startStep = start;
			endStep   = 0;
			
			// nowTime is used at the very end to add the elapsed time to lossRunTime. Early
			// returns skip that addition.
			nowTime = getNowTime();

			dispSend();

			// Any reply to PROG:EXEC? that does not contain STOP shows a warning dialog and
			// returns, leaving endStep at 0.
			tempStr = io.sWrPcr("PROG:EXEC?");
			if (tempStr.IndexOf("STOP") < 0)
			{
				tempStr = uni.warnRunning + "     ";
				dlg = new FormDialog("Warning", tempStr, FormDialog.dlgBtn.OK, getCenter());
				dlg.ShowDialog();
				return;
			}

			// The step tables, repeat table and exec list are reset before anything is built.
			initProg();		
			initRepeat();
			initExecList();

			// temp becomes the index of the first checked sequence among the ten. It stays -1 if
			// none are checked.
			for (i = 0; i < 10; i++)
			{
				if (aCheckSeq[i] && temp<0)
				{
                    temp = i;
                    frq = TTestCond.dNomFreq[1];
                    volt = TTestCond.dNomVolt[1];

					// The lead-in step uses the nominal frequency and voltage at index 1 of the
					// TTestCond arrays.
					firstStep.bFreqRamp = 0;
					firstStep.dFreq = frq;
					firstStep.bAcvRamp = 0;
					firstStep.dAcv = volt;
					firstStep.bDcvRamp = 0;
					firstStep.dDcv = 0.0;
					// The step lasts one period less 0.2 ms, so 50 Hz gives 0.02 - 0.0002 = 0.0198
					// s. End-phase control is enabled at 0.
					firstStep.dTime = 1.0/frq - 0.0002;
					firstStep.nBank = 0;
					firstStep.bStatusOut = 0;
					firstStep.bTrigOut = 0;
					firstStep.bTrigIn = 0;
					firstStep.bOut = 1;
					firstStep.bStartPhaseEnable = 0;
					firstStep.nStartPhase = 0;
					firstStep.bStartPhasePriority = 0;
					firstStep.bEndPhaseEnable = 1;
					firstStep.nEndPhase = 0;

                    firstStep.nAngleAB = 120;
                    firstStep.nAngleAC = 240;
                    firstStep.dLevelUa = volt;
                    firstStep.dLevelUb = volt;
                    firstStep.dLevelUc = volt;

					// firstStep occupies step 0, and start becomes 1, so the sequences are built
					// from step 1 onward.
					startStep = start;
					start++;

					break;
				}
			}

			// bank collects the first ten numbers from 1 to 63 other than outpBank. For example,
			// outpBank 3 gives 1, 2, 4, 5 … 11. Sequence i is given bank[i].
			int[] bank = new int[10];
			int j = 1;
			int k = 0;
			for (; j <=63; j++)
			{
				if (j != outpBank)
				{
					bank[k] = j;
					k++;
					if( k >= bank.Length)
						break;
				}
			}

			
			// end is the next free step. Setting it to endStep+1 after each builder lays the
			// sequences out one after another.
			end  = start;
			int loopEndStep = 0;
			for (i = temp; i < 10; i++)
			{
                // Cancellation is checked before each sequence, and setting e.Cancel reports it to
                // the worker.
                if (backgroundSend.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (aCheckSeq[i])
				{   
					// nOption chooses the builder. Options 2, 6 and 7 receive temp instead of the
					// repeat index. Any other value builds nothing, but end is still recomputed
					// from endStep.
					switch (TTestCond.FlatCurve[i].nOption)
					{
						case 0: 
                            progEdit413FlatCurve(i, bank[i], end, ref endStep, ref loopEndStep); 
                            break;
						case 1: 
                            progEdit413OverSwing(i, bank[i], end, ref endStep, ref loopEndStep); 
                            break;
						case 2: 
                            progEdit413FreqSweep(i, end, ref endStep, temp); 
                            break;
						case 3: 
                            progEdit413OddNonMulti(i, end, ref endStep, ref loopEndStep); 
                            break;
						case 4: 
                            progEdit413OddMulti(i, end, ref endStep, ref loopEndStep); 
                            break;
						case 5: 
                            progEdit413EvenHarm(i, end, ref endStep, ref loopEndStep); 
                            break;
						case 6: 
                            progEdit413Interharm(i, end, ref endStep, temp); 
                            break;
						case 7: 
                            progEdit413MeisterCurve(i, end, ref endStep, temp); 
                            break;
					}

					end = endStep + 1;
                }
			}

			string cmdStr = "";

			start = 0;
			end   = 0;

			// getLimitValue runs once before any step is sent.
			getLimitValue();

			seqCmp = 0;
			for (i = temp; i < 10; i++)
			{
                // Sequences with option 2 are skipped here because progEdit413FreqSweep sends its
                // own steps.
                if (aCheckSeq[i] && TTestCond.FlatCurve[i].nOption != 2)
				{
					start = startStep;
					// For each qualifying sequence, steps startStep through endStep are sent from
					// that sequence's own mTab[i] table. endStep is whatever the last builder
					// returned.
					for (end = start; end <= endStep; end++)
					{
						// Status and program memory are cleared only once, on the very first step
						// of the first sequence.
						if (i == temp && end == start)
						{
							io.wtPcr("*CLS");
							io.wtPcr("PROG:CLE");
						}

                        Prog prog;
                        // Step 0 of the first sequence is sent from firstStep rather than from the
                        // table.
                        if (i == temp && end == start)
                            prog = firstStep;
                        else
                            prog = mTab[i].prog[end];

						// Table entries with a negative bOut are not sent and get no exec-list
						// entry.
						if(prog.bOut >= 0)
						{
							cmdStr = createProgCmd("PROG:EDIT", prog, end);
							io.wtPcr(cmdStr);
							cmdStr = createProgCmd("PROG:EDIT:PHAS:STAR", prog, end);
							io.wtPcr(cmdStr);
							cmdStr = createProgCmd("PROG:EDIT:PHAS:STOP", prog, end);
							io.wtPcr(cmdStr);

							// firstStep is also written to step 1. The next iteration rewrites
							// step 1 from the table when that entry's bOut is not negative.
							if (i == temp && end == start)
							{
								cmdStr = createProgCmd("PROG:EDIT", prog, end+1);
								io.wtPcr(cmdStr);
								cmdStr = createProgCmd("PROG:EDIT:PHAS:STAR", prog, end+1);
								io.wtPcr(cmdStr);
								cmdStr = createProgCmd("PROG:EDIT:PHAS:STOP", prog, end+1);
								io.wtPcr(cmdStr);
								// The per-phase angle and voltage commands are sent only for
								// wiring method 2, and only with the lead-in step.
								if(gWiringMethod==2)
								{
									cmdStr = createProgCmd("PROG:EDIT:PHAS:UV", prog, end);
									io.wtPcr(cmdStr);
									cmdStr = createProgCmd("PROG:EDIT:PHAS:UW", prog, end);
									io.wtPcr(cmdStr);
									cmdStr = createProgCmd("PROG:EDIT:VOLT1", prog, end);
									io.wtPcr(cmdStr);
									cmdStr = createProgCmd("PROG:EDIT:VOLT2", prog, end);
									io.wtPcr(cmdStr);
									cmdStr = createProgCmd("PROG:EDIT:VOLT3", prog, end);
									io.wtPcr(cmdStr);
								}
							}

							// The instrument's error state is read when (start+end+1) is a
							// multiple of 10. With start 0, that happens at steps 9, 19 and so on.
							if ((start+end+1)%10 < 1) 
							{
								bErr = !( io.err() == 0 );
							}
							
							frq = TTestCond.dNomFreq[1];
							volt  = TTestCond.dNomVolt[1];

							// Sixteen colon-separated fields describe the step for the exec list:
							// step number, sequence number, option, test settings and the step's
							// own values.
							string dispStr = "{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}:{11}:{12}:{13}:{14}:{15}";
                            Object[] items = new Object[]{
                                                        end,
                                                        i+1,
                                                        TTestCond.FlatCurve[i].nOption,
                                                        volt.ToString("f1"),
                                                        TTestCond.FlatCurve[i].dFlat.ToString("f2"),
                                                        TTestCond.OverSwing[i].dLevel[0].ToString("f1"),
                                                        TTestCond.OverSwing[i].dLevel[1].ToString("f1"),
                                                        TTestCond.OverSwing[i].nAngle[0].ToString(),
                                                        TTestCond.OverSwing[i].nAngle[1].ToString(),
                                                        TTestCond.FlatCurve[i].dDuration.ToString("f3"),
                                                        TTestCond.FlatCurve[i].dInterval.ToString("f3"),
                                                        prog.dOrder.ToString("f0"),
                                                        prog.dPer.ToString("f1"),
                                                        prog.dDeg.ToString("f1"),
                                                        prog.nBank.ToString(),
                                                        prog.dTime.ToString("f3") };

                            cmdStr = string.Format(dispStr, items);

							setExecList(cmdStr);
							// Progress is end/endStep - 0.5. For example, step 5 of 10 gives 0.0,
							// and the value ranges from -0.5 up to 0.5.
							drawSendProgress((float)end/(float)endStep-0.5f);
                            if (backgroundSend.CancellationPending)
                            {
                                return;
                            }
						}
					}

					// setHarmGain runs after all of a sequence's steps have been sent.
					setHarmGain(i);
				}
			}

            if (backgroundSend.CancellationPending)
            {
                return;
            }

			// Jump entries are sent in order until the first one with a negative from. Entries
			// with num below 1 are not sent. Each command has the form from,1,dest,num.
			for (i = 0; i < jump.Length; i++)
			{
				if (jump[i].from < 0) break;
				if(jump[i].num >= 1)
				{
					string tempStr1 = "PROG:EDIT:JUMP {0},{1},{2},{3}";	
					object[] items1 = new Object[]{ jump[i].from, 1, jump[i].dest, jump[i].num };
					cmdStr = string.Format(tempStr1, items1);				
					io.wtPcr(cmdStr);
				}
			}
			// A final error read sets bErr, and the elapsed time is added to lossRunTime.
			bErr = !( io.err() == 0 );
			lossRunTime += getElapse(nowTime);
		}
		#endregion

		#region 4.1.3.1 progEdit413FlatCurve
		/// <summary>
		/// Writes two steps: the bank's waveform for the duration, then bank 0 for the interval. A
		/// jump repeats the pair nRepeat times in total.
		/// </summary>
		public void progEdit413FlatCurve(int seq, int nbank, int staStep, 
                                        ref int endStep, ref int repStep)
		{
			int repeat;
			double frq, volt , duration, interval;
			double pcl;
			int step = staStep;
			string tempStr = "";

			// A PCL command is sent to the bank only when the level is below 1.41. usCulture keeps
			// the decimal point a period in the command.
			pcl = get413PcLevel(seq);
			if(pcl < 1.41)
			{
				tempStr = string.Format("WAVE:GEN:PCL {0},{1}", nbank, pcl.ToString("f2",usCulture));
				io.wtPcr(tempStr);
			}

			frq = TTestCond.dNomFreq[1];
			volt  = TTestCond.dNomVolt[1];
			duration = TTestCond.FlatCurve[seq].dDuration;
			interval = TTestCond.FlatCurve[seq].dInterval;
			repeat   = TTestCond.FlatCurve[seq].nRepeat;

			mTab[seq].prog[step].bFreqRamp = 0;
			mTab[seq].prog[step].dFreq = frq;

			mTab[seq].prog[step].bAcvRamp = 0;
			mTab[seq].prog[step].dAcv = volt;

			mTab[seq].prog[step].bDcvRamp = 0;
			mTab[seq].prog[step].dDcv = 0.0;

			mTab[seq].prog[step].dTime = duration;
			// Only the first step plays the bank waveform. The interval step uses bank 0.
			mTab[seq].prog[step].nBank = nbank;
			mTab[seq].prog[step].bStatusOut = 0;
			mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.FlatCurve[seq].bTrg[0]);
			mTab[seq].prog[step].bTrigIn = 0;
			mTab[seq].prog[step].bOut = 1;

			mTab[seq].prog[step].bStartPhaseEnable = 0;
			mTab[seq].prog[step].nStartPhase = 0;
			mTab[seq].prog[step].bStartPhasePriority = 0;
			mTab[seq].prog[step].bEndPhaseEnable = 0;
			mTab[seq].prog[step].nEndPhase = 0;
			step++;

			mTab[seq].prog[step].bFreqRamp = 0;
			mTab[seq].prog[step].dFreq = frq;

			mTab[seq].prog[step].bAcvRamp = 0;
			mTab[seq].prog[step].dAcv = volt;

			mTab[seq].prog[step].bDcvRamp = 0;
			mTab[seq].prog[step].dDcv = 0.0;

			mTab[seq].prog[step].dTime = interval;

			mTab[seq].prog[step].nBank = 0;
			mTab[seq].prog[step].bStatusOut = 0;
			mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.FlatCurve[seq].bTrg[1]);
			mTab[seq].prog[step].bTrigIn = 0;
			mTab[seq].prog[step].bOut = 1;

			mTab[seq].prog[step].bStartPhaseEnable = 0;
			mTab[seq].prog[step].nStartPhase = 0;
			mTab[seq].prog[step].bStartPhasePriority = 0;
			mTab[seq].prog[step].bEndPhaseEnable = 0;
			mTab[seq].prog[step].nEndPhase = 0;

			// endStep is the interval step, and the jump returns from it to staStep.
			endStep = step;

			jump[repStep].from = endStep;
			jump[repStep].dest = staStep;
			jump[repStep].num = repeat-1;

			mTab[seq].loopNum = repeat;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;

			repStep++;
			step++;
		}
		#endregion

		#region 4.1.3.2 progEdit413OverSwing
		/// <summary>
		/// Loads the bank with a waveform built from the fundamental at 100 % and phase 0, the 3rd
		/// harmonic at dLevel[0] and nAngle[0], and the 5th at dLevel[1] and nAngle[1]. It then
		/// writes the same two-step pattern and jump as the flat curve.
		/// </summary>
		public void progEdit413OverSwing(int seq, int nbank, int staStep, 
                                        ref int endStep, ref int repStep)
		{
			int repeat;
			double frq, volt ,strscale, endscale, duration, interval;
			int step = staStep;

			frq      = TTestCond.dNomFreq[1];
			volt       = TTestCond.dNomVolt[1];
			strscale = TTestCond.OverSwing[seq].dLevel[0];
			double phase1	= TTestCond.OverSwing[seq].nAngle[0];
			endscale = TTestCond.OverSwing[seq].dLevel[1];
			double phase2	= TTestCond.OverSwing[seq].nAngle[1];
			duration = TTestCond.FlatCurve[seq].dDuration ;
			interval = TTestCond.FlatCurve[seq].dInterval ;
			repeat   = TTestCond.FlatCurve[seq].nRepeat   ;
			// rmsScale comes from getRmsMagOverSwing using the two harmonic levels and angles. It
			// multiplies the first step's AC voltage.
			double rmsScale = getRmsMagOverSwing(strscale, phase1, endscale, phase2);

			string tempStr;
			// The bank gain is set to 0 while its harmonics are edited and restored to 100
			// afterwards.
			tempStr = string.Format("WAVE:GEN:GAIN {0},0.0", nbank);
			io.wtPcr(tempStr);

			tempStr = string.Format("WAVE:GEN:HARM {0},{1},100.0,{2}", nbank, 1, 0);
			io.wtPcr(tempStr);

			tempStr = "WAVE:GEN:HARM {0},{1},{2},{3}";
			tempStr = string.Format(tempStr, nbank, 3, strscale.ToString("f1",usCulture), phase1);
			io.wtPcr(tempStr);

			tempStr = "WAVE:GEN:HARM {0},{1},{2},{3}";
			tempStr = string.Format(tempStr, nbank, 5, endscale.ToString("f1",usCulture), phase2);
			io.wtPcr(tempStr);

			tempStr = string.Format("WAVE:GEN:GAIN {0},100.0", nbank);
			io.wtPcr(tempStr);

			mTab[seq].prog[step].bFreqRamp = 0;
			mTab[seq].prog[step].dFreq = frq;

			mTab[seq].prog[step].bAcvRamp = 0;
			mTab[seq].prog[step].dAcv = volt*rmsScale;

			mTab[seq].prog[step].bDcvRamp = 0;
			mTab[seq].prog[step].dDcv = 0.0;

			mTab[seq].prog[step].dTime = duration;
			mTab[seq].prog[step].nBank = nbank;
			mTab[seq].prog[step].bStatusOut = 0;
			mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.FlatCurve[seq].bTrg[0]);
			mTab[seq].prog[step].bTrigIn = 0;
			mTab[seq].prog[step].bOut = 1;

			mTab[seq].prog[step].bStartPhaseEnable = 0;
			mTab[seq].prog[step].nStartPhase = 0;
			mTab[seq].prog[step].bStartPhasePriority = 0;
			mTab[seq].prog[step].bEndPhaseEnable = 0;
			mTab[seq].prog[step].nEndPhase = 0;
			step++;

			mTab[seq].prog[step].bFreqRamp = 0;
			mTab[seq].prog[step].dFreq = frq;

			mTab[seq].prog[step].bAcvRamp = 0;
			mTab[seq].prog[step].dAcv = volt;

			mTab[seq].prog[step].bDcvRamp = 0;
			mTab[seq].prog[step].dDcv = 0.0;

			mTab[seq].prog[step].dTime = interval;

			mTab[seq].prog[step].nBank = 0;
			mTab[seq].prog[step].bStatusOut = 0;
			mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.FlatCurve[seq].bTrg[1]);
			mTab[seq].prog[step].bTrigIn = 0;
			mTab[seq].prog[step].bOut = 1;

			mTab[seq].prog[step].bStartPhaseEnable = 0;
			mTab[seq].prog[step].nStartPhase = 0;
			mTab[seq].prog[step].bStartPhasePriority = 0;
			mTab[seq].prog[step].bEndPhaseEnable = 0;
			mTab[seq].prog[step].nEndPhase = 0;

			endStep = step;

			jump[repStep].from = endStep;
			jump[repStep].dest = staStep;
			jump[repStep].num = repeat-1;

			mTab[seq].loopNum = repeat;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;

			repStep++;
			step++;
		}
		#endregion

		#region 4.1.3.3 progEdit413FreqSweep
		/// <summary>
		/// Writes no mTab steps and no jump entry. For the first checked sequence it clears the
		/// program and sends firstStep to startStep and startStep+1, then hands the sequence to
		/// setInterHarm.
		/// </summary>
		public void progEdit413FreqSweep(int seq, int staStep, ref int endStep, int firstSeq)
		{
			double frq, volt;

			frq   = TTestCond.dNomFreq[1];
			volt    = TTestCond.dNomVolt[1];
			
			string cmdStr = "";
			dispSend();

			FormMain.Prog prg=firstStep;


			// firstSeq is the temp index from progEdit413, so this block runs only for the first
			// checked sequence.
			if (seq == firstSeq) 
			{
				prg = firstStep;
				io.wtPcr("PROG:CLE");
				getLimitValue();

				cmdStr = createProgCmd("PROG:EDIT", prg, startStep);
				io.wtPcr(cmdStr);
				cmdStr = createProgCmd("PROG:EDIT:PHAS:STAR", prg, startStep);
				io.wtPcr(cmdStr);
				cmdStr = createProgCmd("PROG:EDIT:PHAS:STOP", prg, startStep);
				io.wtPcr(cmdStr);

				cmdStr = createProgCmd("PROG:EDIT", prg, startStep+1);
				io.wtPcr(cmdStr);
				cmdStr = createProgCmd("PROG:EDIT:PHAS:STAR", prg, startStep+1);
				io.wtPcr(cmdStr);
				cmdStr = createProgCmd("PROG:EDIT:PHAS:STOP", prg, startStep+1);
				io.wtPcr(cmdStr);
			
				// bErr records whether the instrument reported an error after the lead-in steps
				// were sent.
				bErr = !( io.err() == 0 );
			}
				
			// With endStep set to 1, progEdit413 starts the next sequence at step 2.
			endStep = 1;

			// The interharmonic state and its counters are reset before setInterHarm runs for this
			// sequence.
			initInterHarm(ref inter);

			bRunInterHarm = false;
			interExeCnt = 0;
			bankCmp  = 0;
			setInterHarm(seq, ref inter);
		}
		#endregion
	}
}
