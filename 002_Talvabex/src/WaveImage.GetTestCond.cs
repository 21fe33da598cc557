/*
 * Copies the test conditions entered on the main form into mm.TTestCond, for the standard picked
 * by std and the sequence tab that is currently selected. It also pushes the nominal voltage and
 * frequency back through setVolt and setFreq. Nothing happens while data is loading, a run is
 * active or data is being sent. Each standard's branch first returns if a required combo box or
 * grid cell is empty, then reads each value through chgProcComboValue or chgProcGridValue with its
 * allowed bounds. Some 1000-4-13 tables are also expanded into per-step detail arrays. Afterwards
 * it calls setTestCond when bEdit was raised, and repaints when an out-of-range message was
 * flagged.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ivi.Visa.Interop;
using System.Runtime.InteropServices;

namespace Talvabex
{
	partial class WaveImage
	{
		/// <summary>
		/// std selects the branch, from 0 to 7; any other value reaches the default case and only
		/// the two flag checks at the end run. item is not read here; it is only passed on to
		/// setTestCond.
		/// </summary>
		public void getTestCond(int std, int item)
		{
			DateTime time = DateTime.Now;
			// RENEW WHEN DEFINING TEST CONDITION

			// IF THIS FUNCTION IS NOT NECESSARY TO RUN,  NEXT PROCESS
			if (mm.bLoad) {
				// DOING LOADING DATA
				return;
			}

			// Both guards return before bOutRangeMessage and bEdit are cleared below, so whatever
			// values those flags held survive an ignored call.
			if (mm.bRun () || mm.bSend) {
				// AT ALREADY RUNNING 	AT ALREADY SENDING
				return;
			}

			// These locals are scratch shared by all branches. freq and dt first hold the bounds
			// handed to chgProcGridValue, then the start and end of a harmonic band. us is either
			// one period of the nominal frequency or the step through a band. s counts the
			// expanded detail entries, and pos is a harmonic order in tenths.
			int i, j, k, seqNo, s, pos;
			double freq = 100, us = 0, dt = 0, harm;
			bool bLineVoltage;
			bool bPhaseVoltage;
			double UtMax;

			// Only meth_3P and meth_1P3W change the UT labels below. With any other wiring method
			// both flags are false and the line-voltage labels are left untouched.
			bLineVoltage = (mm.gWiringMethod == FormMain.meth_3P);
			bPhaseVoltage = (mm.gWiringMethod == FormMain.meth_1P3W);
			// UtMax is 360000. Every branch uses it as the shared upper bound for durations,
			// intervals, repetitions and time steps.
			UtMax = 6 * 60000;
			///**** Out of Range Message need reset
			mm.bOutRangeMessage = false;

			// bEdit is cleared before the switch, so a true value at the end means it was set
			// again while this call was reading values.
			mm.bEdit = false;
			// When either option is set, the IEC 1000-4-11 branch below narrows frequency, level,
			// dip length, interval and repeat to fixed lists or shorter ranges.
			bool bDsiIt01Used = (mm.bDsiUsed || mm.bIt01Used);

			switch (std) {
			case 0:			//IEC 1000-4-11 ***************
				// i is the selected sequence tab. Every per-sequence array in each branch is
				// indexed by it, so values are written into the selected sequence's slot only.
				i = mm.tabSeq.SelectedIndex;

				// System End Output Off
				mm.TTestCond.bSeqEndOutOff [0] = mm.checkSeqEndOutOff.Checked;

				// Test Origin
				seqNo = 0;
				// The radio checks run one after another without else. If several were checked the
				// last one wins; if none is checked seqNo stays 0, voltage dips.
				if (mm.radioDips1.Checked == true)
					seqNo = 0;
				if (mm.radioShort1.Checked == true)
					seqNo = 1;
				if (mm.radioVariation1.Checked == true)
					seqNo = 2;

				// An empty base combo aborts the whole call, but bSeqEndOutOff[0] has already been
				// written by then and keeps the new checkbox state.
				if (mm.comboBaseFreq.Text == "")
					return;
				if (mm.comboRepeatAll.Text == "")
					return;
				if (mm.combo411Repeat.Text == "")
					return;

				//Test Basic Conditon
				if (bDsiIt01Used == true)
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [0], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, "50;60");	//f
				else
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [0], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, 45, 65);	//f

				// setFreq gets the value just stored, before the per-sequence values are read.
				mm.setFreq (mm.TTestCond.dNomFreq [0]);

				// Right after this, us becomes one period of the nominal frequency, for example
				// 0.02 at 50 Hz. The non-restricted dips and short paths use it as the lowest
				// allowed interval.
				mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [0], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//f

				//Test Parameter
				us = 1.0f / mm.TTestCond.dNomFreq [0];
				//Test Paramete
				mm.TTestCond.VoltDips [i].pMethod.bLine = mm.radio411LineVolt.Checked;
				mm.TTestCond.VoltDips [i].pMethod.bUa = mm.check411PhaseSelectUa.Checked;
				mm.TTestCond.VoltDips [i].pMethod.bUb = mm.check411PhaseSelectUb.Checked;
				mm.TTestCond.VoltDips [i].pMethod.bUc = mm.check411PhaseSelectUc.Checked;
				mm.TTestCond.VoltDips [i].pMethod.bUab = mm.radio411PhaseSelectUab.Checked;
				mm.TTestCond.VoltDips [i].pMethod.bUbc = mm.radio411PhaseSelectUbc.Checked;
				mm.TTestCond.VoltDips [i].pMethod.bUca = mm.radio411PhaseSelectUca.Checked;
				// nOption records which of the three test kinds the sequence uses. Fields that the
				// chosen kind does not read, such as dLevel for short interruptions, keep their
				// previous contents.
				mm.TTestCond.VoltDips [i].nOption = seqNo;

				switch (seqNo) {
				// (0)://"Voltage Dips"
				case 0:
					// Each required combo must hold text. An empty one returns at once, leaving
					// pMethod and nOption already written for this sequence.
					if (mm.combo411DipsUT1.Text == "")
						return;
					if (mm.combo411DipsLevel1.Text == "")
						return;
					if (mm.combo411DipsAngle1.Text == "")
						return;
					if (mm.combo411DipsCycle1.Text == "")
						return;
					if (mm.combo411DipsInterval1.Text == "")
						return;

					// Without bDsiUsed or bIt01Used the values take free ranges: UT 50 to 152.5,
					// level 0 to 200, angle 0 to 359, dip length 0.1 to 10000 cycles, interval
					// from one period up to UtMax, and repeat 1 to 999.
					if (bDsiIt01Used == false) {
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dUT, mm.combo411DipsUT1, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dLevel, mm.combo411DipsLevel1, i, "{0:f1}", uni.Level, 0, 200);	//RedLevel
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nAngle, mm.combo411DipsAngle1, i, "{0:f0}", uni.ChageAngle, 0, 359);	//Angle
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dDips, mm.combo411DipsCycle1, i, "{0:f1}", uni.DipsCycle, 0.1, 10000);	//Dips
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dInterval, mm.combo411DipsInterval1, i, "{0:f3}", uni.Interval, us, UtMax);	//Interval;
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);
					} else {
						// UT keeps the same 50 to 152.5 range in both paths. The other parameters
						// in this path use list values or tighter limits.
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dUT, mm.combo411DipsUT1, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT

						// With bDsiUsed or SPEC20887 set, the level list gains 80 next to 0, 40
						// and 70.
						if (mm.bDsiUsed || mm.SPEC20887) {
							mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dLevel, mm.combo411DipsLevel1, i, "{0:f1}", uni.Level, "0;40;70;80");	//RedLevel		
						} else {
							mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dLevel, mm.combo411DipsLevel1, i, "{0:f1}", uni.Level, "0;40;70");	//RedLevel
						}
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nAngle, mm.combo411DipsAngle1, i, "{0:f0}", uni.ChageAngle, 0, 359);	//Angle
						// The dip length goes through an overload that takes two numeric pairs,
						// -0.5 to 0.5 and 1 to 300, in place of the single range above. The
						// interval is limited to 10 to 100 instead of being tied to the period.
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dDips, mm.combo411DipsCycle1, i, "{0:f1}", uni.DipsCycle, -0.5, 0.5, 1, 300);	//Dips
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dInterval, mm.combo411DipsInterval1, i, "{0:f3}", uni.Interval, 10, 100);	//Interval;
						// bDsiUsed keeps the free 1 to 999 repeat range even when IT01 is also in
						// use. With bIt01Used alone, the repeat is checked against the x3 list
						// entry.
						if (mm.bDsiUsed == true) {
							mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;
						} else {
							mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, "x3");	//Repeat;
						}
					}
			
					// Trigger
					mm.TTestCond.VoltDips [i].bTrg [0] = mm.check411Trigger1Seq1.Checked;	//TRG1
					// TRG1 to TRG4 come from the four trigger checkboxes of the 1000-4-11 page.
					// The fifth slot, EXT, is set to false.
					mm.TTestCond.VoltDips [i].bTrg [1] = mm.check411Trigger2Seq1.Checked;	//TRG2
					mm.TTestCond.VoltDips [i].bTrg [2] = mm.check411Trigger3Seq1.Checked;	//TRG3
					mm.TTestCond.VoltDips [i].bTrg [3] = mm.check411Trigger4Seq1.Checked;	//TRG4
					// EXT
					mm.TTestCond.VoltDips [i].bTrg [4] = false;	//EXT
					// Line Voltage
					if (bPhaseVoltage == true) {
						// On a 1P3W wiring the line label shows twice UT; an entry of 115.0 V
						// shows 230.0.
						mm.label411DipsUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips [i].dUT * 2).ToString ("f1"));
					}
					if (bLineVoltage == true) {
						// On a 3P wiring the label shows UT times sqrt3. The two wiring flags come
						// from one comparison each against the same value, so at most one of these
						// two writes happens.
						mm.label411DipsUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips [i].dUT * sqrt3).ToString ("f1"));
					}
					// Line Voltage Angle Need
					if (bLineVoltage == true)
						mm.label411DipsAngleAB_Line.Text = mm.convLineAnbgle (mm.TTestCond.VoltDips [i].nAngle);

					// sec
					freq = mm.TTestCond.dNomFreq [0];
					// The dip length is counted in cycles, so dividing by the nominal frequency
					// gives seconds. For example, 10 cycles at 50 Hz shows 0.200 s.
					dt = mm.TTestCond.VoltDips [i].dDips / freq;
					mm.label411Dips_sec.Text = dt.ToString ("0.000 s");

					break;
				// (1):// "Short Interruptions"
				case 1:
					// Short interruptions check no level combo, and dLevel is not read in this
					// case.
					if (mm.combo411ShortUT1.Text == "")
						return;
					if (mm.combo411ShortAngle1.Text == "")
						return;
					if (mm.combo411ShortCycle1.Text == "")
						return;

					// The free ranges match those of the dips case, minus the level.
					if (bDsiIt01Used == false) {
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dUT, mm.combo411ShortUT1, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nAngle, mm.combo411ShortAngle1, i, "{0:f0}", uni.ChageAngle, 0, 359);	//Angle
                        mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dDips, mm.combo411ShortCycle1, i, "{0:f1}", uni.DipsCycle, 0.1, 10000);	//Dips
						// The short-case interval is read from combo411ShortInterval1, which is
						// not among the empty-text checks above.
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dInterval, mm.combo411ShortInterval1, i, "{0:f3}", uni.Interval, us, UtMax);	//Interval;
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;
					} else {
						// Same restricted ranges as the dips case: angle 0 to 359, the two-pair
						// dip length, interval 10 to 100, and repeat depending on bDsiUsed.
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dUT, mm.combo411ShortUT1, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT

						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nAngle, mm.combo411ShortAngle1, i, "{0:f0}", uni.ChageAngle, 0, 359);	//Angle
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dDips, mm.combo411ShortCycle1, i, "{0:f1}", uni.DipsCycle, -0.5, 0.5, 1, 300);	//Dips
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dInterval, mm.combo411ShortInterval1, i, "{0:f3}", uni.Interval, 10, 100);	//Interval;
						if (mm.bDsiUsed == true) {
							mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;
						} else {
							mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, "x3");	//Repeat;
						}
					}

					// Trigger
					mm.TTestCond.VoltDips [i].bTrg [0] = mm.check411Trigger1Seq1.Checked;	//TRG1
					// Triggers use the same four checkboxes as the dips case, with EXT set to
					// false after them.
					mm.TTestCond.VoltDips [i].bTrg [1] = mm.check411Trigger2Seq1.Checked;	//TRG2
					mm.TTestCond.VoltDips [i].bTrg [2] = mm.check411Trigger3Seq1.Checked;	//TRG3
					mm.TTestCond.VoltDips [i].bTrg [3] = mm.check411Trigger4Seq1.Checked;	//TRG4

					// EXT
					mm.TTestCond.VoltDips [i].bTrg [4] = false;	//EXT									
					// Line Voltage
					if (bPhaseVoltage == true) {
						// Same line-voltage rule as for dips: twice UT for 1P3W, UT times sqrt3
						// for 3P.
						mm.label411ShortUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips [i].dUT * 2).ToString ("f1"));
					}			
					if (bLineVoltage == true) {
						mm.label411ShortUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips [i].dUT * sqrt3).ToString ("f1"));
					}
					// Line Voltage Angle Need
					if (bLineVoltage == true)
						mm.label411ShortAngleAB_Line.Text = mm.convLineAnbgle (mm.TTestCond.VoltDips [i].nAngle);

					// sec
					freq = mm.TTestCond.dNomFreq [0];
					// Same cycles-to-seconds conversion as for dips, shown on the
					// short-interruption label.
					dt = mm.TTestCond.VoltDips [i].dDips / freq;
					mm.label411Short_sec.Text = dt.ToString ("0.000 s");
					break;
				// (2):// "Voltage Variations"
				case 2:
					// Variations need six combos filled, including fall, reduced and rise times.
					if (mm.combo411VariationUT1.Text == "")
						return;
					if (mm.combo411VariationLevel1.Text == "")
						return;
					if (mm.combo411VariationFall1.Text == "")
						return;
					if (mm.combo411VariationReduced1.Text == "")
						return;
					if (mm.combo411VariationRise1.Text == "")
						return;
					if (mm.combo411VariationInterval1.Text == "")
						return;

					// Variations use the same ranges whether or not bDsiUsed or bIt01Used is set.
					// Fall may be 0, while reduced, rise and interval start at 0.01; all four go
					// up to UtMax.
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dUT, mm.combo411VariationUT1, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dLevel, mm.combo411VariationLevel1, i, "{0:f1}", uni.Level, 0, 200);	//RedLevel
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dFall, mm.combo411VariationFall1, i, "{0:f3}", uni.Decreasing, 0.000, UtMax);	//Fall
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dReduced, mm.combo411VariationReduced1, i, "{0:f3}", uni.ReducedS, 0.01, UtMax);	//Left
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dRise, mm.combo411VariationRise1, i, "{0:f3}", uni.Increasing, 0.01, UtMax);	//Rise
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].dInterval, mm.combo411VariationInterval1, i, "{0:f3}", uni.Interval, 0.01, UtMax);	//Interval;
					mm.chgProcComboValue (ref mm.TTestCond.VoltDips [i].nRepeat, mm.combo411Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

					// Trigger
					mm.TTestCond.VoltDips [i].bTrg [0] = mm.check411Trigger1Seq1.Checked;	//TRG1
					mm.TTestCond.VoltDips [i].bTrg [1] = mm.check411Trigger2Seq1.Checked;	//TRG2
					mm.TTestCond.VoltDips [i].bTrg [2] = mm.check411Trigger3Seq1.Checked;	//TRG3
					mm.TTestCond.VoltDips [i].bTrg [3] = mm.check411Trigger4Seq1.Checked;	//TRG4

					// EXT
					mm.TTestCond.VoltDips [i].bTrg [4] = false;	//EXT
					// Line Voltage
					if (bPhaseVoltage == true) {
						// Variations show only the line-voltage UT, with no line angle and no
						// duration in seconds.
						mm.label411VariUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips [i].dUT * 2).ToString ("f1"));
					}
					if (bLineVoltage == true) {
						mm.label411VariUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips [i].dUT * sqrt3).ToString ("f1"));
					}
					break;
				// seqNo is only ever set to 0, 1 or 2 above, so nothing is stored here.
				default:
					break;
				}
				break;
			// For IEC 1000-4-13 the branch also stores a nominal voltage and pushes it through
			// setVolt before setFreq.
			case 1:			//IEC 1000-4-13 ***************
				{
					i = mm.tabSeq.SelectedIndex;

					// System End Output Off
					mm.TTestCond.bSeqEndOutOff [1] = mm.checkSeqEndOutOff.Checked;

					// Test Origin
					seqNo = 0;
					// Eight radios map to seqNo 0 to 7. As before, the last checked radio wins and
					// the default is 0, flat curve.
					if (mm.radio413FlatCurve1.Checked == true)
						seqNo = 0;
					if (mm.radio413OverSwing1.Checked == true)
						seqNo = 1;
					if (mm.radio413FreqSweep1.Checked == true)
						seqNo = 2;
					if (mm.radio413OddNonMultiple31.Checked == true)
						seqNo = 3;
					if (mm.radio413OddMultiple31.Checked == true)
						seqNo = 4;
					if (mm.radio413EvenHarmonics1.Checked == true)
						seqNo = 5;
					if (mm.radio413Interharmonics1.Checked == true)
						seqNo = 6;
					if (mm.radio413MeisterCurve1.Checked == true)
						seqNo = 7;

					if (mm.comboBaseUT.Text == "")
						return;
					if (mm.comboBaseFreq.Text == "")
						return;
					if (mm.comboRepeatAll.Text == "")
						return;
					if (mm.combo413Repeat.Text == "")
						return;

					//Test Basic Conditon
					mm.chgProcComboValue (ref mm.TTestCond.dNomVolt [1], mm.comboBaseUT, "{0:f1}", uni.infoChangeVolt, 50, 152.5);	//UT
					// The frequency is always limited to 45 to 65 here, whatever bDsiUsed or
					// bIt01Used hold.
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [1], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, 45, 65);	//f

					mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [1], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL

					// Voltage is sent first, then frequency, both taken from the values just
					// stored for index 1.
					mm.setVolt (mm.TTestCond.dNomVolt [1]);
					mm.setFreq (mm.TTestCond.dNomFreq [1]);

					//Test Parameter
					us = 1.0f / mm.TTestCond.dNomFreq [1];
					// Only FlatCurve[i].nOption records the chosen kind. The harmonic tables for
					// kinds 2 to 7 live in their own arrays but use the same sequence index i.
					mm.TTestCond.FlatCurve [i].nOption = seqNo;


					switch (seqNo) {
					// (0):// "Flat Curve"
					case 0:				
						if (mm.combo413FlatUT.Text == "")
							return;
						if (mm.combo413FlatDuration.Text == "")
							return;
						if (mm.combo413FlatInterval.Text == "")
							return;

						// The flat level is a ratio from 0.4 to 1, formatted with two decimals.
						// Duration and interval both start at one period, us.
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].dFlat, mm.combo413FlatUT, i, "{0:f2}", uni.Flat, 0.4, 1);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].dDuration, mm.combo413FlatDuration, i, "{0:f3}", uni.Duration, us, UtMax);	//Freq
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].dInterval, mm.combo413FlatInterval, i, "{0:f3}", uni.Interval, us, UtMax);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].nRepeat, mm.combo413Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.FlatCurve [i].bTrg [0] = mm.check413Trigger1Seq1.Checked;

						// The flat curve uses only TRG1 and TRG2. The other three slots are set to
						// false, so flags written by another kind for this sequence are cleared.
						mm.TTestCond.FlatCurve [i].bTrg [1] = mm.check413Trigger2Seq1.Checked;

						// TRG3~EXT not Use	
						mm.TTestCond.FlatCurve [i].bTrg [2] = false;	//TRG3
						mm.TTestCond.FlatCurve [i].bTrg [3] = false;	//TRG4
						mm.TTestCond.FlatCurve [i].bTrg [4] = false;	//EXT
						break;
					// (1):// "Voltage Swing"
					case 1:
						if (mm.combo413FlatUT.Text == "")
							return;
						if (mm.combo413FlatDuration.Text == "")
							return;
						if (mm.combo413FlatInterval.Text == "")
							return;
						// Duration and interval for the swing come from the swing combos, with one
						// period as the lower bound.
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].dDuration, mm.combo413SwingDuration, i, "{0:f3}", uni.Duration, us, UtMax);	//Freq
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].dInterval, mm.combo413SwingInterval, i, "{0:f3}", uni.Interval, us, UtMax);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.FlatCurve [i].nRepeat, mm.combo413Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Grid cells are read only when no cell edit is in progress; otherwise the
						// stored levels and angles stay as they were. Column 1 holds the two
						// levels, 0 to 100, and column 2 the two angles, 0 to 359, in rows 0 and
						// 1.
						if (mm.bCellEditing == false) {
							mm.chgProcGridValue (ref mm.TTestCond.OverSwing [i].dLevel [0], mm.dataGrid413Swing [1, 0], 0, "{0:f1}", uni.Level, 0, 100);	//UT
							mm.chgProcGridValue (ref mm.TTestCond.OverSwing [i].dLevel [1], mm.dataGrid413Swing [1, 1], 1, "{0:f1}", uni.Level, 0, 100);	//UT
							mm.chgProcGridValue (ref mm.TTestCond.OverSwing [i].nAngle [0], mm.dataGrid413Swing [2, 0], 0, "{0:f0}", uni.Angle, 0, 359);	//Field
							mm.chgProcGridValue (ref mm.TTestCond.OverSwing [i].nAngle [1], mm.dataGrid413Swing [2, 1], 1, "{0:f0}", uni.Angle, 0, 359);	//Field
						}

						// Trigger
						mm.TTestCond.FlatCurve [i].bTrg [0] = mm.check413Trigger1Seq1.Checked;

						mm.TTestCond.FlatCurve [i].bTrg [1] = mm.check413Trigger2Seq1.Checked;

						mm.TTestCond.FlatCurve [i].bTrg [2] = false;	//TRG3
						mm.TTestCond.FlatCurve [i].bTrg [3] = false;	//TRG4
						mm.TTestCond.FlatCurve [i].bTrg [4] = false;	//EXT
						break;
					// (2):// "Frequency Sweep"
					case 2:
						// Only row 0 of columns 2 to 4 is tested for text; the other rows are read
						// as they stand.
						if (mm.dataGrid413Sweep [2, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413Sweep [3, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413Sweep [4, 0].Value.ToString () == "")
							return;

						// Test Pattern just 5 
						dt = 0.0;
						freq = 100;
						s = 0;
						// Each of the five rows is handled in turn. Its grid values are read with
						// row-specific bounds and its trigger is taken from the checkbox. Its
						// frequency band is then expanded into FreqSweepDatail starting at the
						// running index s.
						for (k = 0; k < 5; k++) {
							if (k == 0) {
								// Bounds for df by row: 0.1 to 1 for row 0, 0.2 to 1 for rows 1
								// and 2, and 0.5 to 1 for rows 3 and 4.
								dt = 0.1;
								freq = 1;
							}
							if (k == 1) {
								dt = 0.2;
								freq = 1;
							}
							if (k == 2) {
								dt = 0.2;
								freq = 1;
							}
							if (k == 3) {
								dt = 0.5;
								freq = 1;
							}
							if (k == 4) {
								dt = 0.5;
								freq = 1;
							}
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.FreqSweepGrid [i].df [k], mm.dataGrid413Sweep [2, k], k, "{0:f1}", uni.deltaf2, dt, freq);
							}
							// The level bounds are 0 to 100 for every row.
							dt = 0;
							freq = 100;
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.FreqSweepGrid [i].dLevel [k], mm.dataGrid413Sweep [3, k], k, "{0:f1}", uni.Level, dt, freq);
							}
							if (k == 0) {
								// Lower bounds for the time step are 300 for row 0 and 150 for
								// rows 1 to 4, with UtMax as the upper bound for all.
								dt = 300;
								freq = UtMax;
							}
							if (k == 1) {
								dt = 150;
								freq = UtMax;
							}
							if (k == 2) {
								dt = 150;
								freq = UtMax;
							}
							if (k == 3) {
								dt = 150;
								freq = UtMax;
							}
							if (k == 4) {
								dt = 150;
								freq = UtMax;
							}
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.FreqSweepGrid [i].dTimeStep [k], mm.dataGrid413Sweep [4, k], k, "{0:f3}", uni.TimeBlock, dt, freq);
							}

							// Column 0 is a checkbox column. EditedFormattedValue includes a tick
							// the user has not yet committed. It is a bool, or under Mono the
							// column's TrueValue/FalseValue ("1"/"0") as setTestCond stores them.
							if (Convert.ToInt32(mm.dataGrid413Sweep [0, k].EditedFormattedValue) != 0) {
								mm.TTestCond.FreqSweepGrid [i].bTrg [k] = true;	//TRG1
							} else {
								mm.TTestCond.FreqSweepGrid [i].bTrg [k] = false;	//TRG1
							}

							// Data Convertrer
							freq = 0;
							dt = 0;
							if (k == 0) {
								freq = 0.33;
								dt = 1.9;
							} else if (k == 1) {
								freq = 2.0;
								dt = 9.9;
							} else if (k == 2) {
								freq = 10.0;
								dt = 19.9;
							} else if (k == 3) {
								freq = 20.0;
								dt = 29.9;
							} else if (k == 4) {
								freq = 30.0;
								dt = 40;
							}

							// The step through the band is the row's df. A stored -1 is replaced
							// by 1.0, so the band is walked in whole orders.
							us = mm.TTestCond.FreqSweepGrid [i].df [k];
							if (us == -1)
								us = 1.0f;

							// Walks the band from its start in steps of us while harm does not
							// pass the end, adding one detail entry per step at index s. s keeps
							// growing across rows. For example, row 1 with df 0.5 gives 2.0, 2.5
							// and so on up to 9.5, which is 16 entries.
							for (harm = freq; harm <= dt;) {
								// pos is the harmonic in tenths. Adding 0.01 before truncating
								// absorbs rounding picked up by repeated addition, so 0.9999999
								// becomes 10 rather than 9. Row 0 starting at 0.33 gives pos 3,
								// stored as 0.3.
								pos = (int)((harm + 0.01) * 10);

								mm.TTestCond.FreqSweepDatail [i].dHarm [s] = pos / 10.0;
								mm.TTestCond.FreqSweepDatail [i].dLevel [s] = mm.TTestCond.FreqSweepGrid [i].dLevel [k];
								mm.TTestCond.FreqSweepDatail [i].dDuration [s] = mm.TTestCond.FreqSweepGrid [i].dTimeStep [k];

								// Only whole harmonic orders, where pos is a multiple of 10, take
								// the row's trigger; fractional steps get false. With df 0.5,
								// orders 2.0 and 3.0 carry the row trigger but 2.5 does not.
								if ((pos % 10) == 0)
									mm.TTestCond.FreqSweepDatail [i].bTrg [s] = mm.TTestCond.FreqSweepGrid [i].bTrg [k];	//TRG1
								else
									mm.TTestCond.FreqSweepDatail [i].bTrg [s] = false;	//TRG1

								s++;
								harm = harm + us;
							}

							// The first detail entry is set back to exactly 0.33, the band start
							// that rounding to tenths had turned into 0.3. This runs on every row
							// but only touches index 0.
							mm.TTestCond.FreqSweepDatail [i].dHarm [0] = 0.33;
						}

						// Writes the stored time-step values back into the grid as text with three
						// decimals. The source is the sequence of the selected tab.
						for (k = 0; k < 5; k++)
							mm.dataGrid413Sweep [4, k].Value = mm.TTestCond.FreqSweepGrid [i].dTimeStep [k].ToString ("f3");


						// nSweepCnt holds the index of the last expanded entry, which is one less
						// than the count; it is -1 if no entry was written.
						mm.nSweepCnt = s - 1;
						break;
					// (3):// "Odd Non-Multiple of 3"
					case 3:
						// Four columns must have text in row 0: level, angle, duration and
						// interval.
						if (mm.dataGrid413OddNonMultiple [2, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413OddNonMultiple [3, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413OddNonMultiple [4, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413OddNonMultiple [5, 0].Value.ToString () == "")
							return;

						// Fourteen rows, each with level 0 to 100, angle 0 to 359, and duration
						// and interval 0 to UtMax. No detail expansion is done for this table.
						for (k = 0; k < 14; k++) {
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.OddNon3xHarm [i].dLevel [k], mm.dataGrid413OddNonMultiple [2, k], k, "{0:f1}", uni.Level, 0, 100);	//Level
								mm.chgProcGridValue (ref mm.TTestCond.OddNon3xHarm [i].nAngle [k], mm.dataGrid413OddNonMultiple [3, k], k, "{0:f0}", uni.Angle, 0, 359);	//Angle
								mm.chgProcGridValue (ref mm.TTestCond.OddNon3xHarm [i].dDuration [k], mm.dataGrid413OddNonMultiple [4, k], k, "{0:f3}", uni.Duration, 0, UtMax);	//time
								mm.chgProcGridValue (ref mm.TTestCond.OddNon3xHarm [i].dInterval [k], mm.dataGrid413OddNonMultiple [5, k], k, "{0:f3}", uni.Interval, 0, UtMax);	//interval
							}

							// The trigger checkbox is read even while a cell is being edited,
							// unlike the numeric columns above.
							if (Convert.ToInt32(mm.dataGrid413OddNonMultiple [0, k].EditedFormattedValue) != 0) {
								mm.TTestCond.OddNon3xHarm [i].bTrg [k] = true;	//TRG1
							} else {
								mm.TTestCond.OddNon3xHarm [i].bTrg [k] = false;	//TRG1
							}
						}
						break;
					// (4):// "Odd Multiple of 3"
					case 4:
						if (mm.dataGrid413OddMultiple [2, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413OddMultiple [3, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413OddMultiple [4, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413OddMultiple [5, 0].Value.ToString () == "")
							return;

						// Same layout and bounds as the previous table, but with nine rows.
						for (k = 0; k < 9; k++) {
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.Odd3xHarm [i].dLevel [k], mm.dataGrid413OddMultiple [2, k], k, "{0:f1}", uni.Level, 0, 100);	//Level
								mm.chgProcGridValue (ref mm.TTestCond.Odd3xHarm [i].nAngle [k], mm.dataGrid413OddMultiple [3, k], k, "{0:f0}", uni.Angle, 0, 359);	//Angle
								mm.chgProcGridValue (ref mm.TTestCond.Odd3xHarm [i].dDuration [k], mm.dataGrid413OddMultiple [4, k], k, "{0:f3}", uni.Duration, 0, UtMax);	//time
								mm.chgProcGridValue (ref mm.TTestCond.Odd3xHarm [i].dInterval [k], mm.dataGrid413OddMultiple [5, k], k, "{0:f3}", uni.Interval, 0, UtMax);	//interval
							}

							if (Convert.ToInt32(mm.dataGrid413OddMultiple [0, k].EditedFormattedValue) != 0) {
								mm.TTestCond.Odd3xHarm [i].bTrg [k] = true;	//TRG1
							} else {
								mm.TTestCond.Odd3xHarm [i].bTrg [k] = false;	//TRG1
							}
						}
						break;
					// (5):// "Even Harmonics"
					case 5:
						// Even harmonics also require text in column 1, which holds the harmonic
						// order.
						if (mm.dataGrid413EvenHarmonics [1, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413EvenHarmonics [2, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413EvenHarmonics [3, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413EvenHarmonics [4, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413EvenHarmonics [5, 0].Value.ToString () == "")
							return;

						// Twenty-four rows. Column 1 gives the order, limited to 1 to 40, followed
						// by level, angle, duration and interval with the same bounds as the odd
						// tables.
						for (k = 0; k < 24; k++) {
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.EvenHarm [i].nHarm [k], mm.dataGrid413EvenHarmonics [1, k], k, "{0:f0}", uni.HarmOrder, 1, 40);	//Harm
								mm.chgProcGridValue (ref mm.TTestCond.EvenHarm [i].dLevel [k], mm.dataGrid413EvenHarmonics [2, k], k, "{0:f1}", uni.Level, 0, 100);	//Level
								mm.chgProcGridValue (ref mm.TTestCond.EvenHarm [i].nAngle [k], mm.dataGrid413EvenHarmonics [3, k], k, "{0:f0}", uni.Angle, 0, 359);	//Angle
								mm.chgProcGridValue (ref mm.TTestCond.EvenHarm [i].dDuration [k], mm.dataGrid413EvenHarmonics [4, k], k, "{0:f3}", uni.Duration, 0, UtMax);	//time
								mm.chgProcGridValue (ref mm.TTestCond.EvenHarm [i].dInterval [k], mm.dataGrid413EvenHarmonics [5, k], k, "{0:f3}", uni.Interval, 0, UtMax);	//interval
							}

							if (Convert.ToInt32(mm.dataGrid413EvenHarmonics [0, k].EditedFormattedValue) != 0) {
								mm.TTestCond.EvenHarm [i].bTrg [k] = true;	//TRG1
							} else {
								mm.TTestCond.EvenHarm [i].bTrg [k] = false;	//TRG1
							}
						}
						break;
					// (6):// "Interharmonics"
					case 6:
						if (mm.dataGrid413InterHarm [2, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413InterHarm [3, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413InterHarm [4, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413InterHarm [5, 0].Value.ToString () == "")
							return;

						// Same five-row expansion as the frequency sweep, with s reset to 0, but
						// each detail entry also carries the row's interval.
						s = 0;
						for (k = 0; k < 5; k++) {
							if (k == 0) {
								dt = 0.1;
								freq = 1;
							}
							if (k == 1) {
								dt = 0.2;
								freq = 1;
							}
							if (k == 2) {
								dt = 0.2;
								freq = 1;
							}
							if (k == 3) {
								dt = 0.5;
								freq = 1;
							}
							if (k == 4) {
								dt = 0.5;
								freq = 1;
							}
							if (mm.bCellEditing == false) {
								// The df bounds per row match the sweep: 0.1 to 1, 0.2 to 1 twice,
								// then 0.5 to 1 twice.
								mm.chgProcGridValue (ref mm.TTestCond.InterHarmGrid [i].df [k], mm.dataGrid413InterHarm [2, k], k, "{0:f1}", uni.deltaf2, dt, freq);
							}
							dt = 0;
							freq = 100;
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.InterHarmGrid [i].dLevel [k], mm.dataGrid413InterHarm [3, k], k, "{0:f1}", uni.Level, dt, freq);
							}
							// For every row the time step starts at 5 and the interval at 1, both
							// up to UtMax.
							dt = 5;
							freq = UtMax;
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.InterHarmGrid [i].dTimeStep [k], mm.dataGrid413InterHarm [4, k], k, "{0:f3}", uni.TimeStep, dt, freq);
							}
							dt = 1;
							freq = UtMax;
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.InterHarmGrid [i].dInterval [k], mm.dataGrid413InterHarm [5, k], k, "{0:f3}", uni.Interval2, dt, freq);
							}

							if (Convert.ToInt32(mm.dataGrid413InterHarm [0, k].EditedFormattedValue) != 0) {
								mm.TTestCond.InterHarmGrid [i].bTrg [k] = true;	//TRG1
							} else {
								mm.TTestCond.InterHarmGrid [i].bTrg [k] = false;	//TRG1
							}

							// Data Convertrer
							freq = 0;
							dt = 0;
							// Same five bands as the sweep, from 0.33 to 40.
							if (k == 0) {
								freq = 0.33;
								dt = 1.9;
							} else if (k == 1) {
								freq = 2.0;
								dt = 9.9;
							} else if (k == 2) {
								freq = 10.0;
								dt = 19.9;
							} else if (k == 3) {
								freq = 20.0;
								dt = 29.9;
							} else if (k == 4) {
								freq = 30.0;
								dt = 40;
							}

							// As in the sweep, a stored df of -1 means a step of 1.0.
							us = mm.TTestCond.InterHarmGrid [i].df [k];
							if (us == -1)
								us = 1.0f;

							// Walks the band and fills InterHarmDatail from index s, using the
							// same tenths rounding and the same trigger rule for whole orders as
							// the sweep.
							for (harm = freq; harm <= dt;) {
								pos = (int)((harm + 0.01) * 10);

								mm.TTestCond.InterHarmDatail [i].dHarm [s] = pos / 10.0;
								mm.TTestCond.InterHarmDatail [i].dLevel [s] = mm.TTestCond.InterHarmGrid [i].dLevel [k];
								mm.TTestCond.InterHarmDatail [i].dDuration [s] = mm.TTestCond.InterHarmGrid [i].dTimeStep [k];
								mm.TTestCond.InterHarmDatail [i].dInterval [s] = mm.TTestCond.InterHarmGrid [i].dInterval [k];

								if ((pos % 10) == 0)
									mm.TTestCond.InterHarmDatail [i].bTrg [s] = mm.TTestCond.InterHarmGrid [i].bTrg [k];	//TRG1
								else
									mm.TTestCond.InterHarmDatail [i].bTrg [s] = false;	//TRG1

								s++;
								harm = harm + us;
							}
						}
						// nInterCnt is the index of the last interharmonic entry. Unlike the
						// sweep, index 0 is not reset to 0.33, so it keeps the rounded 0.3.
						mm.nInterCnt = s - 1;


						break;
					// (7):// "Meister Curve"
					case 7:
						// Only row 0 of the df, level and time-step columns is tested for text.
						if (mm.dataGrid413MeisterCurve [2, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413MeisterCurve [3, 0].Value.ToString () == "")
							return;
						if (mm.dataGrid413MeisterCurve [4, 0].Value.ToString () == "")
							return;

						// Test Pattern just 4 
						dt = 0.0;
						freq = 100;
						s = 0;
						// Four rows. Their bands are 0.33 to 1.9, 2 to 9.9, 10 to 19.9 and 20 to
						// 40, so the last row covers what the sweep splits into two bands.
						for (k = 0; k < 4; k++) {
							if (k == 0) {
								dt = 0.1;
								freq = 1;
							}
							if (k == 1) {
								dt = 0.2;
								freq = 1;
							}
							if (k == 2) {
								dt = 0.2;
								freq = 1;
							}
							if (k == 3) {
								dt = 0.5;
								freq = 1;
							}
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.MeisterGrid [i].df [k], mm.dataGrid413MeisterCurve [2, k], k, "{0:f1}", uni.deltaf2, dt, freq);
							}
							dt = 0;
							// Levels may reach 5000 here, instead of 100 as in the other tables.
							freq = 5000;
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.MeisterGrid [i].dLevel [k], mm.dataGrid413MeisterCurve [3, k], k, "{0:f1}", uni.Level, dt, freq);
							}
							if (k == 0) {
								// Lower bounds for the time step are 300, 150, 150 and 300 for
								// rows 0 to 3.
								dt = 300;
								freq = UtMax;
							}
							if (k == 1) {
								dt = 150;
								freq = UtMax;
							}
							if (k == 2) {
								dt = 150;
								freq = UtMax;
							}
							if (k == 3) {
								dt = 300;
								freq = UtMax;
							}
							if (mm.bCellEditing == false) {
								mm.chgProcGridValue (ref mm.TTestCond.MeisterGrid [i].dTimeStep [k], mm.dataGrid413MeisterCurve [4, k], k, "{0:f3}", uni.TimeBlock, dt, freq);
							}
							if (Convert.ToInt32(mm.dataGrid413MeisterCurve [0, k].EditedFormattedValue) != 0) {
								mm.TTestCond.MeisterGrid [i].bTrg [k] = true;	//TRG1
							} else {
								mm.TTestCond.MeisterGrid [i].bTrg [k] = false;	//TRG1
							}

							// Data Convertrer
							freq = 0;
							dt = 0;
							if (k == 0) {
								freq = 0.33;
								dt = 1.9;
							} else if (k == 1) {
								freq = 2.0;
								dt = 9.9;
							} else if (k == 2) {
								freq = 10.0;
								dt = 19.9;
							} else if (k == 3) {
								freq = 20.0;
								dt = 40;
							}

							// The step is the stored df of the row, with no replacement for -1 in
							// this table.
							us = mm.TTestCond.MeisterGrid [i].df [k];

							for (harm = freq; harm <= dt;) {
								pos = (int)((harm + 0.01) * 10);

								mm.TTestCond.MeisterDatail [i].dHarm [s] = pos / 10.0;
								mm.TTestCond.MeisterDatail [i].dLevel [s] = mm.TTestCond.MeisterGrid [i].dLevel [k];
								mm.TTestCond.MeisterDatail [i].dDuration [s] = mm.TTestCond.MeisterGrid [i].dTimeStep [k];

								// Same trigger rule as the sweep: only entries at whole orders
								// take the row's trigger.
								if ((pos % 10) == 0)
									mm.TTestCond.MeisterDatail [i].bTrg [s] = mm.TTestCond.MeisterGrid [i].bTrg [k];	//TRG1
								else
									mm.TTestCond.MeisterDatail [i].bTrg [s] = false;	//TRG1

								s++;
								harm = harm + us;
							}
						}

						// nMeisCnt is the last index written to MeisterDatail. Index 0 is not
						// reset to 0.33 in this table.
						mm.nMeisCnt = s - 1;
						break;
					default:
						break;
					}
					break;
				}
			case 2:			//IEC 1000-4-14 ***************
				{
					// IEC 1000-4-14 offers two kinds, fluctuation and interval, and stores its
					// per-sequence data in VoltFluct.
					i = mm.tabSeq.SelectedIndex;

					// System End Output Off
					mm.TTestCond.bSeqEndOutOff [2] = mm.checkSeqEndOutOff.Checked;

					// Test Origin
					seqNo = 0;
					// Fluctuation gives seqNo 0 and interval gives 1; with neither radio checked,
					// 0 is used.
					if (mm.radio414VoltageFluctuation1.Checked == true)
						seqNo = 0;
					if (mm.radio414Interval1.Checked == true)
						seqNo = 1;

					if (mm.comboBaseFreq.Text == "")
						return;
					if (mm.comboRepeatAll.Text == "")
						return;

					//Test Basic Conditon
					mm.chgProcComboValue (ref mm.TTestCond.dNomVolt [2], mm.comboBaseUT, "{0:f1}", uni.infoChangeVolt, 50, 152.5);	//UT
					// Voltage, frequency and repeat-all are stored at index 2, then sent through
					// setVolt and setFreq.
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [2], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, 45, 65);	//f
					mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [2], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL

					mm.setVolt (mm.TTestCond.dNomVolt [2]);
					mm.setFreq (mm.TTestCond.dNomFreq [2]);

					//Test Parameter
					mm.TTestCond.VoltFluct [i].nOption = seqNo;

					switch (seqNo) {
					// Flat Curve
					case 0:
						if (mm.combo414Repeat.Text == "")
							return;

						if (mm.comboVoltageUT1.Text == "")
							return;
						if (mm.combo414VoltageDelta1.Text == "")
							return;
                        // The delta combos also abort on a lone minus sign, since that text is not
                        // a number.
                        if (mm.combo414VoltageDelta1.Text == "-")
                            return;
                        if (mm.combo414VoltageDelta2.Text == "")
							return;
                        if (mm.combo414VoltageDelta2.Text == "-")
                            return;
                        if (mm.combo414VoltageDelta3.Text == "")
							return;
                        if (mm.combo414VoltageDelta3.Text == "-")
                            return;
						if (mm.combo414VoltageRepetition1.Text == "")
							return;
						if (mm.combo414VoltageRepetition2.Text == "")
							return;
						if (mm.combo414VoltageRepetition3.Text == "")
							return;

						// UT here is a percentage of Un, from 50 to 150. The three deltas run from
						// -50 to 50 percent and the three repetitions from 3 to UtMax.
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dUtPer, mm.comboVoltageUT1, i, "{0:f1}", "Un [%]", 50, 150);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dDelta1, mm.combo414VoltageDelta1, i, "{0:f1}", uni.Delta1per, -50, 50);	//Freq
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dDelta2, mm.combo414VoltageDelta2, i, "{0:f1}", uni.Delta2per, -50, 50);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dDelta3, mm.combo414VoltageDelta3, i, "{0:f1}", uni.Delta3per, -50, 50);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dRepetition1, mm.combo414VoltageRepetition1, i, "{0:f3}", uni.Repetition1, 3, UtMax);	//Freq
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dRepetition2, mm.combo414VoltageRepetition2, i, "{0:f3}", uni.Repetition2, 3, UtMax);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dRepetition3, mm.combo414VoltageRepetition3, i, "{0:f3}", uni.Repetition3, 3, UtMax);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].nRepeat, mm.combo414Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.VoltFluct [i].bTrg [0] = mm.check414Trigger1Seq1.Checked;

						// Fluctuation uses TRG1 to TRG3; TRG4 and EXT are set to false.
						mm.TTestCond.VoltFluct [i].bTrg [1] = mm.check414Trigger2Seq1.Checked;

						mm.TTestCond.VoltFluct [i].bTrg [2] = mm.check414Trigger3Seq1.Checked;

						// NO USE
						mm.TTestCond.VoltFluct [i].bTrg [3] = false;	//TRG4
						mm.TTestCond.VoltFluct [i].bTrg [4] = false;	//EXT
						break;
					// Voltage Interval
					case 1:
						if (mm.combo414Repeat.Text == "")
							return;
						if (mm.combo414IntervalUT1.Text == "")
							return;
						if (mm.combo414IntervalUT2.Text == "")
							return;
                        if (mm.combo414Interval1.Text == "-")
                            return;
                        if (mm.combo414Interval2.Text == "")
							return;


						// Both Un percentages are 50 to 150, and both interval lengths are 0.001
						// to UtMax.
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dUtPerIntvl1, mm.combo414IntervalUT1, i, "{0:f1}", uni.Interval1UnPer, 50, 150);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dUtPerIntvl2, mm.combo414IntervalUT2, i, "{0:f1}", uni.Interval2UnPer, 50, 150);	//f
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dInterval1, mm.combo414Interval1, i, "{0:f3}", uni.Interval1Un, 0.001, UtMax);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].dInterval2, mm.combo414Interval2, i, "{0:f3}", uni.Interval2Un, 0.001, UtMax);	//Harm
						mm.chgProcComboValue (ref mm.TTestCond.VoltFluct [i].nRepeat, mm.combo414Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.VoltFluct [i].bTrg [0] = mm.check414Trigger1Seq1.Checked;	//TRG1
						// The interval kind uses the same three trigger checkboxes as fluctuation.
						mm.TTestCond.VoltFluct [i].bTrg [1] = mm.check414Trigger2Seq1.Checked;	//TRG2
						mm.TTestCond.VoltFluct [i].bTrg [2] = mm.check414Trigger3Seq1.Checked;	//TRG3
						mm.TTestCond.VoltFluct [i].bTrg [3] = false;	//TRG4
						mm.TTestCond.VoltFluct [i].bTrg [4] = false;	//EXT
						break;
					default:
						break;
					}
					break;
				}
			case 3:			//IEC 1000-4-17 ***************
				{
					// IEC 1000-4-17 stores a ripple setup for a single-phase or three-phase
					// rectifier in Ripple.
					i = mm.tabSeq.SelectedIndex;

					// System End Output Off
					mm.TTestCond.bSeqEndOutOff [3] = mm.checkSeqEndOutOff.Checked;

					// Test Origin
					seqNo = 0;
					if (mm.radio417Rectifier1P.Checked == true)
						seqNo = 0;
					if (mm.radio417Rectifier3P.Checked == true)
						seqNo = 1;

					if (mm.comboBaseUT.Text == "")
						return;
					if (mm.comboBaseFreq.Text == "")
						return;
					if (mm.comboRepeatAll.Text == "")
						return;
					if (mm.combo417Repeat.Text == "")
						return;

					//Test Basic Conditon
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [3], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, 45, 65);	//f
					mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [3], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL

					mm.setFreq (mm.TTestCond.dNomFreq [3]);

					//Test Parameter
					us = 1.0f / mm.TTestCond.dNomFreq [3];
					mm.TTestCond.Ripple [i].nOption = seqNo;

					switch (seqNo) {
					// 1 Phase Rectifier
					case 0:
						// DC voltage is 10 to 152.5, ripple level 0 to 20, duration from 1.0 and
						// interval from 0.0, both up to UtMax.
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dUT, mm.combo417Udc1P, i, "{0:f1}", uni.Udc, 10, 152.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dLevel, mm.combo417Level1P, i, "{0:f1}", uni.Level, 0, 20);	//Freq
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dDuration, mm.combo417Duration1P, i, "{0:f3}", uni.Duration, 1.0, UtMax);	//Duration
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dInterval, mm.combo417Interval1P, i, "{0:f3}", uni.Interval, 0.0, UtMax);	//Interval
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].nRepeat, mm.combo417Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.Ripple [i].bTrg [0] = mm.check417Trigger1Seq1.Checked;

						mm.TTestCond.Ripple [i].bTrg [1] = mm.check417Trigger2Seq1.Checked;

						mm.TTestCond.Ripple [i].bTrg [2] = false;	//TRG3
						mm.TTestCond.Ripple [i].bTrg [3] = false;	//TRG4
						mm.TTestCond.Ripple [i].bTrg [4] = false;	//EXT
						break;
					// 3 Phase Rectifier
					case 1:
						// Same ranges as the single-phase case, read from the 3P combos.
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dUT, mm.combo417Udc3P, i, "{0:f1}", uni.Udc, 10, 152.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dLevel, mm.combo417Level3P, i, "{0:f1}", uni.Level, 0, 20);	//Freq
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dDuration, mm.combo417Duration3P, i, "{0:f3}", uni.Duration, 1.0, UtMax);	//Duration
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].dInterval, mm.combo417Interval3P, i, "{0:f3}", uni.Interval, 0.0, UtMax);	//Interval
						mm.chgProcComboValue (ref mm.TTestCond.Ripple [i].nRepeat, mm.combo417Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.Ripple [i].bTrg [0] = mm.check417Trigger1Seq1.Checked;

						// Both rectifier kinds use only TRG1 and TRG2; the remaining three slots
						// are set to false.
						mm.TTestCond.Ripple [i].bTrg [1] = mm.check417Trigger2Seq1.Checked;

						mm.TTestCond.Ripple [i].bTrg [2] = false;	//TRG3
						mm.TTestCond.Ripple [i].bTrg [3] = false;	//TRG4
						mm.TTestCond.Ripple [i].bTrg [4] = false;	//EXT
						break;
					default:
						break;
					}
					break;
				}
			case 4:
				{
					i = mm.tabSeq.SelectedIndex;

					// System End Output Off
					mm.TTestCond.bSeqEndOutOff [4] = mm.checkSeqEndOutOff.Checked;

					// Every unbalance combo is checked before any value is read. If one is empty,
					// only bSeqEndOutOff[4] has been stored.
					if (mm.comboBaseUT.Text == "")
						return;
					if (mm.comboBaseFreq.Text == "")
						return;
					if (mm.comboRepeatAll.Text == "")
						return;
					if (mm.combo427Repeat.Text == "")
						return;
					if (mm.combo427Ua.Text == "")
						return;
					if (mm.combo427Ub.Text == "")
						return;
					if (mm.combo427Uc.Text == "")
						return;
					if (mm.combo427UaUbDeg.Text == "")
						return;
					if (mm.combo427UaUcDeg.Text == "")
						return;
					if (mm.combo427Duration1.Text == "")
						return;
					if (mm.combo427Interval1.Text == "")
						return;

					// The captions for the three voltage combos and the two angle combos follow
					// the chosen reference phase. The value in combo427Ua is labelled with the
					// reference phase, which need not be Ua.
					string[] uAlimit = new string[3] { "", "", "" };
					string[] uAlimitStr = new string[2] { "", "" };

					if (mm.radio427RefPhaseUa.Checked == true) {
						uAlimit [0] = uni.Ua;
						uAlimit [1] = uni.Ub;
						uAlimit [2] = uni.Uc;
						uAlimitStr [0] = string.Format (uni.UnAngle, "ab");
						uAlimitStr [1] = string.Format (uni.UnAngle, "ac");
					}
					// With Ub as reference the order rotates to Ub, Uc, Ua, and the angles are
					// labelled bc and ba. With Uc as reference it becomes Uc, Ua, Ub, labelled ca
					// and cb.
					if (mm.radio427RefPhaseUb.Checked == true) {
						uAlimit [0] = uni.Ub;
						uAlimit [1] = uni.Uc;
						uAlimit [2] = uni.Ua;
						uAlimitStr [0] = string.Format (uni.UnAngle, "bc");
						uAlimitStr [1] = string.Format (uni.UnAngle, "ba");
					}
					if (mm.radio427RefPhaseUc.Checked == true) {
						uAlimit [0] = uni.Uc;
						uAlimit [1] = uni.Ua;
						uAlimit [2] = uni.Ub;
						uAlimitStr [0] = string.Format (uni.UnAngle, "ca");
						uAlimitStr [1] = string.Format (uni.UnAngle, "cb");
					}
					//Test Basic Conditon
					mm.chgProcComboValue (ref mm.TTestCond.dNomVolt [4], mm.comboBaseUT, "{0:f1}", uni.infoChangeVolt, 50, 152.5);	//UT					
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [4], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, 45, 65);	//f
					mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [4], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL

					// Nominal voltage and frequency for index 4 are pushed before the unbalance
					// values are read.
					mm.setVolt (mm.TTestCond.dNomVolt [4]);
					mm.setFreq (mm.TTestCond.dNomFreq [4]);

					// Voltages are 0 to 150 and angles 0 to 359. Duration starts at 0.001 and
					// interval at 0.0, both up to UtMax.
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].dUa, mm.combo427Ua, i, "{0:f1}", uAlimit [0], 0.0, 150);	//Freq
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].dUb, mm.combo427Ub, i, "{0:f1}", uAlimit [1], 0.0, 150);	//Harm
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].dUc, mm.combo427Uc, i, "{0:f1}", uAlimit [2], 0.0, 150);	//Harm
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].nAngleAB, mm.combo427UaUbDeg, i, "{0:f0}", uAlimitStr [0], 0, 359);	//Freq
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].nAngleAC, mm.combo427UaUcDeg, i, "{0:f0}", uAlimitStr [1], 0, 359);	//Harm
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].dDuration, mm.combo427Duration1, i, "{0:f3}", uni.Duration, 0.001, UtMax);	//Harm
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].dInterval, mm.combo427Interval1, i, "{0:f3}", uni.Interval, 0.0, UtMax);	//Harm
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].nRepeat, mm.combo427Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

					// All three reference-phase radio states are stored with the sequence, next to
					// the values whose captions they chose.
					mm.TTestCond.Unbalance [i].radio427RefPhaseUa = mm.radio427RefPhaseUa.Checked;
					mm.TTestCond.Unbalance [i].radio427RefPhaseUb = mm.radio427RefPhaseUb.Checked;
					mm.TTestCond.Unbalance [i].radio427RefPhaseUc = mm.radio427RefPhaseUc.Checked;

					// Start and end phase are both limited to 0 to 359 degrees.
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].combo427RefStartPhase, mm.combo427RefStartPhase, i, "{0:f0}", uni.startPhase, 0, 359);	//Level
					mm.chgProcComboValue (ref mm.TTestCond.Unbalance [i].combo427RefEndPhase, mm.combo427RefEndPhase, i, "{0:f0}", uni.endPhase, 0, 359);	//Level

					// Trigger
					mm.TTestCond.Unbalance [i].bTrg [0] = mm.check427Trigger1.Checked;

					// Unbalance uses only TRG1 and TRG2, from the 1000-4-27 checkboxes.
					mm.TTestCond.Unbalance [i].bTrg [1] = mm.check427Trigger2.Checked;

					mm.TTestCond.Unbalance [i].bTrg [2] = false;	//TRG3
					mm.TTestCond.Unbalance [i].bTrg [3] = false;	//TRG4
					mm.TTestCond.Unbalance [i].bTrg [4] = false;	//EXT
					break;
				}
			case 5:				//IEC 1000-4-28 ***************
				// This branch checks all its combos before reading i or writing bSeqEndOutOff, so
				// an empty field returns with nothing stored.
				if (mm.combo428f11.Text == "")
					return;
				if (mm.combo428df1.Text == "")
					return;
				if (mm.combo428f21.Text == "")
					return;
				if (mm.combo428f12.Text == "")
					return;
				if (mm.combo428tp1.Text == "")
					return;
				if (mm.combo428df2.Text == "")
					return;
				if (mm.combo428tp2.Text == "")
					return;
				if (mm.combo428f22.Text == "")
					return;
				if (mm.combo428Repeat.Text == "")
					return;
				i = mm.tabSeq.SelectedIndex;

				// System End Output Off
				mm.TTestCond.bSeqEndOutOff [5] = mm.checkSeqEndOutOff.Checked;

				//Test Basic Conditon
				mm.chgProcComboValue (ref mm.TTestCond.dNomVolt [5], mm.comboBaseUT, "{0:f1}", uni.infoChangeVolt, 50, 152.5);	//UT
				// Nominal voltage and repeat-all are stored at index 5. No setVolt or setFreq call
				// is made in this branch.
				mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [5], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL

				// f1 and f2 are 45 to 65 Hz and the delta is -50 to 50 percent. The five times run
				// from 0.001 to UtMax.
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dFreq1, mm.combo428f11, i, "{0:f2}", uni.fVariF1Freq, 45, 65);	//Freq1
				// The nominal frequency of this standard follows f1 of the first sequence instead
				// of comboBaseFreq. It is updated when the selected tab is the one getFirstSeq
				// returns, or when tab 0 is selected and getFirstSeq returns a negative value.
				// Editing any other tab leaves dNomFreq[5] unchanged.
				j = mm.getFirstSeq ();
				if (i == j || (i == 0 && j < 0))
					mm.TTestCond.dNomFreq [5] = mm.TTestCond.FreqVari [i].dFreq1;
				
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dDeltaF, mm.combo428df1, i, "{0:f1}", uni.fVariDeltaFper, -50, 50);	//Deltaf
                mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dFreq2, mm.combo428f21, i, "{0:f2}", uni.fVariF2Freq, 45, 65);	//Freq2
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dF1Time, mm.combo428f12, i, "{0:f3}", uni.fVariF1Time, 0.001, UtMax);	//tpf1
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dTp1, mm.combo428tp1, i, "{0:f3}", uni.fVariTp1, 0.001, UtMax);	//tp1
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dDuration, mm.combo428df2, i, "{0:f3}", uni.fVariDeltaFsec, 0.001, UtMax);	//tdf
                mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dTp2, mm.combo428tp2, i, "{0:f3}", uni.fVariTp2, 0.001, UtMax);	//tp2
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].dF2Time, mm.combo428f22, i, "{0:f3}", uni.fVariF2Time, 0.001, UtMax);	//tpf2
				mm.chgProcComboValue (ref mm.TTestCond.FreqVari [i].nRepeat, mm.combo428Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

				// Trigger
				mm.TTestCond.FreqVari [i].bTrg [0] = mm.check428Trigger1Seq1.Checked;

				// This standard takes all five trigger slots from checkboxes, EXT included.
				mm.TTestCond.FreqVari [i].bTrg [1] = mm.check428Trigger2Seq1.Checked;

				mm.TTestCond.FreqVari [i].bTrg [2] = mm.check428Trigger3Seq1.Checked;

				mm.TTestCond.FreqVari [i].bTrg [3] = mm.check428Trigger4Seq1.Checked;

				mm.TTestCond.FreqVari [i].bTrg [4] = mm.check428Trigger5Seq1.Checked;
				break;
			case 6:				//IEC 1000-4-29 ***************
				{
					// IEC 1000-4-29 covers DC dips, short interruptions and variations, stored in
					// DcVoltDips.
					i = mm.tabSeq.SelectedIndex;

					// System End Output Off
					mm.TTestCond.bSeqEndOutOff [6] = mm.checkSeqEndOutOff.Checked;

					// Test Origin
					seqNo = 0;
					if (mm.radio429Dips.Checked == true)
						seqNo = 0;
					if (mm.radio429Short.Checked == true)
						seqNo = 1;
					if (mm.radio429variations.Checked == true)
						seqNo = 2;

					// Repeat ALL
					if (mm.comboRepeatAll.Text == "")
						return;
					if (mm.combo429Repeat.Text == "")
						return;

					// No nominal voltage or frequency is stored here; only the repeat-all count is
					// read at standard level.
					mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [6], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL 

					mm.TTestCond.DcVoltDips [i].nOption = seqNo;

					switch (seqNo) {
					// (0):// "Voltage Dips"
					case 0:
						if (mm.combo429dipsUT.Text == "")
							return;
						if (mm.combo429dipsLevel.Text == "")
							return;
						if (mm.combo429dipsDuration.Text == "")
							return;
						if (mm.combo429dipsInterval.Text == "")
							return;

						// UT runs from 0 to 215.5 here, wider than in the AC branches. The dip
						// duration is stored in dReduced.
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dUT, mm.combo429dipsUT, i, "{0:f1}", uni.UT, 0, 215.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dLevel, mm.combo429dipsLevel, i, "{0:f1}", uni.Level, 0, 200);	//Level %
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dReduced, mm.combo429dipsDuration, i, "{0:f3}", uni.Duration, 0.001, UtMax);	//Duration
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dInterval, mm.combo429dipsInterval, i, "{0:f3}", uni.Interval, 0.001, UtMax);	//Interval
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].nRepeat, mm.combo429Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.DcVoltDips [i].bTrg [0] = mm.check429Trigger1Seq1.Checked;

						// TRG1 to TRG4 come from the 1000-4-29 checkboxes, and EXT is set to
						// false.
						mm.TTestCond.DcVoltDips [i].bTrg [1] = mm.check429Trigger2Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [2] = mm.check429Trigger3Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [3] = mm.check429Trigger4Seq1.Checked;

						// NO Use EXT
						mm.TTestCond.DcVoltDips [i].bTrg [4] = false;	//EXT
						break;
					// (1):// "Voltage Short Intrrupt"
					case 1:
						if (mm.combo429ShortUT.Text == "")
							return;
						if (mm.combo429ShortImpedance.Text == "")
							return;
						if (mm.combo429ShortDuration.Text == "")
							return;
						if (mm.combo429ShortInterval.Text == "")
							return;

						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dUT, mm.combo429ShortUT, i, "{0:f1}", uni.UT, 0, 215.5);	//UT
						// Impedance uses an overload with no format string and bounds 0 and 1. The
						// raw combo text is also kept in nImpedanceStr.
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].nImpedance, mm.combo429ShortImpedance, i, uni.Impedance, 0, 1);	//Impedance
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dReduced, mm.combo429ShortDuration, i, "{0:f3}", uni.Duration, 0.001, UtMax);	//Duration
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dInterval, mm.combo429ShortInterval, i, "{0:f3}", uni.Interval, 0.001, UtMax);	//Interval

						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].nRepeat, mm.combo429Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;
						mm.TTestCond.DcVoltDips [i].nImpedanceStr = mm.combo429ShortImpedance.Text.ToString ();

						// Trigger
						mm.TTestCond.DcVoltDips [i].bTrg [0] = mm.check429Trigger1Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [1] = mm.check429Trigger2Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [2] = mm.check429Trigger3Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [3] = mm.check429Trigger4Seq1.Checked;

						// NO Use EXT
						mm.TTestCond.DcVoltDips [i].bTrg [4] = false;	//EXT
						break;
					// (2):// "Voltage Variations"
					case 2:
						if (mm.combo429VariUT.Text == "")
							return;
						if (mm.combo429VariLevel.Text == "")
							return;
						if (mm.combo429VariDec.Text == "")
							return;
						if (mm.combo429VariRed.Text == "")
							return;
						if (mm.combo429VariInc.Text == "")
							return;
						if (mm.combo429VariInterval.Text == "")
							return;

						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dUT, mm.combo429VariUT, i, "{0:f1}", uni.UT, 0, 215.5);	//UT
						// The variation level is read with the UT caption and the UT range 0 to
						// 215.5, not the 0 to 200 range of the dips case.
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dLevel, mm.combo429VariLevel, i, "{0:f1}", uni.UT, 0, 215.5);	//LEvel
						// Decreasing, reduced, increasing and interval times all run from 0.001 to
						// UtMax.
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dDecreasing, mm.combo429VariDec, i, "{0:f3}", uni.Decreasing, 0.001, UtMax);	//Decreasing
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dReduced, mm.combo429VariRed, i, "{0:f3}", uni.ReducedS, 0.001, UtMax);	//Reduced
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dIncreasing, mm.combo429VariInc, i, "{0:f3}", uni.Increasing, 0.001, UtMax);	//Increasing
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].dInterval, mm.combo429VariInterval, i, "{0:f3}", uni.Interval, 0.001, UtMax);	//Interval;
						mm.chgProcComboValue (ref mm.TTestCond.DcVoltDips [i].nRepeat, mm.combo429Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.DcVoltDips [i].bTrg [0] = mm.check429Trigger1Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [1] = mm.check429Trigger2Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [2] = mm.check429Trigger3Seq1.Checked;

						mm.TTestCond.DcVoltDips [i].bTrg [3] = mm.check429Trigger4Seq1.Checked;

						// NO Use EXT
						mm.TTestCond.DcVoltDips [i].bTrg [4] = false;	//EXT
						break;
					default:
						break;
					}
					break;
				}
			case 7:
				{
					// This branch follows IEC 1000-4-11 for VoltDips16A but without the bDsiUsed
					// or bIt01Used restrictions. Frequency is limited to 45 to 65 and all values
					// use the free ranges.
					i = mm.tabSeq.SelectedIndex;

					// System End Output Off
					mm.TTestCond.bSeqEndOutOff [7] = mm.checkSeqEndOutOff.Checked;

					// Test Origin
					seqNo = 0;
					if (mm.radio434Dips.Checked == true)
						seqNo = 0;
					if (mm.radio434Short.Checked == true)
						seqNo = 1;
					if (mm.radio434Voltage.Checked == true)
						seqNo = 2;

					if (mm.comboBaseFreq.Text == "")
						return;
					if (mm.comboRepeatAll.Text == "")
						return;
					if (mm.combo434Repeat.Text == "")
						return;

					//Test Basic Conditon
					mm.chgProcComboValue (ref mm.TTestCond.dNomFreq [7], mm.comboBaseFreq, "{0:f2}", uni.infoChangeFreq, 45, 65);	//f
					mm.chgProcComboValue (ref mm.TTestCond.nRepeatAll [7], mm.comboRepeatAll, "{0:f0}", uni.infoChgRepAll, 1, 9999);	//Repeat ALL

					mm.setFreq (mm.TTestCond.dNomFreq [7]);

					//Test Parameter
					us = 1.0f / mm.TTestCond.dNomFreq [7];
					// The voltage method and phase selection are stored for the sequence before
					// the kind-specific values, so a later empty-combo return still keeps them.
					mm.TTestCond.VoltDips16A [i].pMethod.bLine = mm.radio434LineVolt.Checked;
					mm.TTestCond.VoltDips16A [i].pMethod.bUa = mm.check434PhaseSelectUa.Checked;
					mm.TTestCond.VoltDips16A [i].pMethod.bUb = mm.check434PhaseSelectUb.Checked;
					mm.TTestCond.VoltDips16A [i].pMethod.bUc = mm.check434PhaseSelectUc.Checked;
					mm.TTestCond.VoltDips16A [i].pMethod.bUab = mm.radio434PhaseSelectUab.Checked;
					mm.TTestCond.VoltDips16A [i].pMethod.bUbc = mm.radio434PhaseSelectUbc.Checked;
					mm.TTestCond.VoltDips16A [i].pMethod.bUca = mm.radio434PhaseSelectUca.Checked;
					mm.TTestCond.VoltDips16A [i].nOption = seqNo;

					switch (seqNo) {
					// (0):// "Voltage Dips"
					case 0:
						if (mm.combo434DipsUT.Text == "")
							return;
						if (mm.combo434DipsLevel.Text == "")
							return;
						if (mm.combo434DipsAngle.Text == "")
							return;
						if (mm.combo434DipsCycle.Text == "")
							return;
						if (mm.combo434DipsInterval.Text == "")
							return;

						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dUT, mm.combo434DipsUT, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dLevel, mm.combo434DipsLevel, i, "{0:f1}", uni.Level, 0, 200);	//RedLevel

						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].nAngle, mm.combo434DipsAngle, i, "{0:f0}", uni.ChageAngle, 0, 359);	//Angle
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dDips, mm.combo434DipsCycle, i, "{0:f1}", uni.DipsCycle, 0.1, 10000);	//Dips
						// The interval's lower bound is one period of dNomFreq[7].
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dInterval, mm.combo434DipsInterval, i, "{0:f3}", uni.Interval, us, UtMax);	//Interval;
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].nRepeat, mm.combo434Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.VoltDips16A [i].bTrg [0] = mm.check434Trigger1Seq1.Checked;	//TRG1
						mm.TTestCond.VoltDips16A [i].bTrg [1] = mm.check434Trigger2Seq1.Checked;	//TRG2
						mm.TTestCond.VoltDips16A [i].bTrg [2] = mm.check434Trigger3Seq1.Checked;	//TRG3
						mm.TTestCond.VoltDips16A [i].bTrg [3] = mm.check434Trigger4Seq1.Checked;	//TRG4

						// EXT
						mm.TTestCond.VoltDips16A [i].bTrg [4] = false;	//EXT
						// Line Voltage
						if (bPhaseVoltage == true) {
							mm.label434DipsUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips16A [i].dUT * 2).ToString ("f1"));
						}
						// Line voltage uses twice UT for 1P3W and UT times sqrt3 for 3P; the angle
						// label is written only for 3P.
						if (bLineVoltage == true) {
							mm.label434DipsUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips16A [i].dUT * sqrt3).ToString ("f1"));
						}
						// Line Voltage Angle Need
						if (bLineVoltage == true)
							mm.label434DipsAngleAB_Line.Text = mm.convLineAnbgle (mm.TTestCond.VoltDips16A [i].nAngle);

						// sec
						freq = mm.TTestCond.dNomFreq [7];
						// Same cycles-to-seconds conversion as in 1000-4-11, using this standard's
						// frequency.
						dt = mm.TTestCond.VoltDips16A [i].dDips / freq;
						mm.label434Dips_sec.Text = dt.ToString ("0.000 s");

						break;
					// (1):// "Short Interruptions"
					case 1:
						if (mm.combo434ShortUT.Text == "")
							return;
						if (mm.combo434ShortAngle.Text == "")
							return;
						if (mm.combo434ShortCycle.Text == "")
							return;

						// The short case reads UT, angle, dip cycles, interval and repeat with the
						// same ranges as the dips case.
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dUT, mm.combo434ShortUT, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT

						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].nAngle, mm.combo434ShortAngle, i, "{0:f0}", uni.ChageAngle, 0, 359);	//Angle
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dDips, mm.combo434ShortCycle, i, "{0:f1}", uni.DipsCycle, 0.1, 10000);	//Dips
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dInterval, mm.combo434ShortInterval, i, "{0:f3}", uni.Interval, us, UtMax);	//Interval;
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].nRepeat, mm.combo434Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;

						// Trigger
						mm.TTestCond.VoltDips16A [i].bTrg [0] = mm.check434Trigger1Seq1.Checked;	//TRG1
						mm.TTestCond.VoltDips16A [i].bTrg [1] = mm.check434Trigger2Seq1.Checked;	//TRG2
						mm.TTestCond.VoltDips16A [i].bTrg [2] = mm.check434Trigger3Seq1.Checked;	//TRG3
						mm.TTestCond.VoltDips16A [i].bTrg [3] = mm.check434Trigger4Seq1.Checked;	//TRG4

						// EXT
						mm.TTestCond.VoltDips16A [i].bTrg [4] = false;	//EXT									
						// Line Voltage
						if (bPhaseVoltage == true) {
							mm.label434ShortUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips16A [i].dUT * 2).ToString ("f1"));
						}
						if (bLineVoltage == true) {
							mm.label434ShortUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips16A [i].dUT * sqrt3).ToString ("f1"));
						}
						// Line Voltage Angle Need
						if (bLineVoltage == true)
							mm.label434ShortAngleAB_Line.Text = mm.convLineAnbgle (mm.TTestCond.VoltDips16A [i].nAngle);

						// sec
						freq = mm.TTestCond.dNomFreq [7];
						// Same conversion as above, shown on the short-interruption label.
						dt = mm.TTestCond.VoltDips16A [i].dDips / freq;
						mm.label434Short_sec.Text = dt.ToString ("0.000 s");
						break;
					// (2):// "Voltage Variations"
					case 2:
						if (mm.combo434VoltUT.Text == "")
							return;
						if (mm.combo434VoltLevel.Text == "")
							return;
						if (mm.combo434VoltFall.Text == "")
							return;
						if (mm.combo434VoltReduced.Text == "")
							return;
						if (mm.combo434VoltRise.Text == "")
							return;
						if (mm.combo434VoltInterval.Text == "")
							return;

						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dUT, mm.combo434VoltUT, i, "{0:f1}", "UT [V rms]", 50, 152.5);	//UT
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dLevel, mm.combo434VoltLevel, i, "{0:f1}", uni.Level, 0, 200);	//RedLevel

						// Fall may be 0, while reduced, rise and interval start at 0.01, all up to
						// UtMax.
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dFall, mm.combo434VoltFall, i, "{0:f3}", uni.Decreasing, 0, UtMax);	//Fall
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dReduced, mm.combo434VoltReduced, i, "{0:f3}", uni.ReducedS, 0.01, UtMax);	//Left
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dRise, mm.combo434VoltRise, i, "{0:f3}", uni.Increasing, 0.01, UtMax);	//Rise
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].dInterval, mm.combo434VoltInterval, i, "{0:f3}", uni.Interval, 0.01, UtMax);	//Interval;
						mm.chgProcComboValue (ref mm.TTestCond.VoltDips16A [i].nRepeat, mm.combo434Repeat, i, "{0:f0}", uni.repeatTab, 1, 999);	//Repeat;						

						// Trigger
						mm.TTestCond.VoltDips16A [i].bTrg [0] = mm.check434Trigger1Seq1.Checked;	//TRG1
						mm.TTestCond.VoltDips16A [i].bTrg [1] = mm.check434Trigger2Seq1.Checked;	//TRG2
						mm.TTestCond.VoltDips16A [i].bTrg [2] = mm.check434Trigger3Seq1.Checked;	//TRG3
						mm.TTestCond.VoltDips16A [i].bTrg [3] = mm.check434Trigger4Seq1.Checked;	//TRG4

						// EXT
						mm.TTestCond.VoltDips16A [i].bTrg [4] = false;	//EXT									
						// Line Voltage
						if (bPhaseVoltage == true) {
							mm.label434VariUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips16A [i].dUT * 2).ToString ("f1"));
						}
						if (bLineVoltage == true) {
							mm.label434VariUt_LineVolt.Text = string.Format (uni.VrmsLine, (mm.TTestCond.VoltDips16A [i].dUT * sqrt3).ToString ("f1"));
						}
						break;
					default:
						break;
					}
					break;
				}
			// An unknown std stores nothing.
			default:
				break;
			}

			// A true bEdit means it was set again after being cleared before the switch. The flag
			// is cleared first, so setTestCond, called with the same std and item, starts with it
			// off.
			if (mm.bEdit == true) {
				mm.bEdit = false;
				setTestCond (std, item);
			}

			// Reached only when no early return happened. The message flag is cleared and mm is
			// repainted.
			if (mm.bOutRangeMessage == true) {
				mm.bOutRangeMessage = false;
				mm.Refresh ();
			}
		}

	}
}
