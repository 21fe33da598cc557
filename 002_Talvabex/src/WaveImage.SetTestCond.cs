/*
 * Loads one stored step of test conditions from mm.TTestCond into the controls reached through mm.
 * The std argument picks which standard's block of controls is filled. The step is the selected
 * index of mm.tabSeq. Values shared by all steps of a standard (nominal voltage, nominal
 * frequency, overall repeat) come from arrays indexed by the FormMain standard constant; per-step
 * values come from that standard's record array indexed by the step. In most branches the record's
 * nOption chooses which mode radio is checked and which trigger checkboxes are filled, and
 * mm.DrawTabControl is called after that. Combo boxes and grid cells are written through
 * mm.inputHistory.SetValue, and any exception ends the work quietly, keeping whatever was already
 * written.
 */
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Ivi.Visa.Interop;

namespace Talvabex
{
	partial class WaveImage
	{
		/// <summary>
		/// Fills the controls for std from the step selected in mm.tabSeq and returns nothing. A
		/// std that matches no case leaves every control untouched. Only the base controls a branch
		/// writes are changed: the IEC61000429 branch sets comboRepeatAll alone, so comboBaseUT and
		/// comboBaseFreq keep whatever an earlier call or the user left in them.
		/// </summary>
		public void setTestCond(int std, int item)
		{
			// The outer catch discards any exception from every branch. A failure part-way, for
			// example an index out of range for a record array, stops the loading with the
			// controls written so far left in place and no error shown.
			try {
				// Row counter shared by all the grid loops of the IEC61000413 branch.
				int j;
				int idx = mm.tabSeq.SelectedIndex; // 手続き毎に操作する条件を保持
				// Each case reads only its own standard's record array (VoltDips, FlatCurve,
				// VoltFluct, Ripple, Unbalance, FreqVari, DcVoltDips, VoltDips16A) at idx. The
				// same step index therefore selects a different record in each standard.
				switch (std)
				{
					case FormMain.IEC61000411:
						// A step whose stored nRepeat is zero or negative is skipped entirely. No
						// control is touched, not even the base frequency or the overall repeat,
						// so the form keeps showing whatever it held before. Only this branch and
						// the IEC61000413 and IEC61000434 branches have this guard.
						if (mm.TTestCond.VoltDips[idx].nRepeat > 0)
						{
							// Nominal frequency and overall repeat are indexed by the standard
							// constant, not by idx, so every step of this standard shows the same
							// values here. comboBaseUT is not written in this branch.
							mm.inputHistory.SetValue(mm.comboBaseFreq, mm.TTestCond.dNomFreq[FormMain.IEC61000411]);
							mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000411]);

							mm.inputHistory.SetValue(mm.combo411Repeat, mm.TTestCond.VoltDips[idx].nRepeat);
							// Sets the selected-text length of the combo's edit portion to zero,
							// so no characters of the new value stay highlighted.
							mm.combo411Repeat.SelectionLength = 0;
							// Line and phase voltage radios are both driven from the single flag
							// bLine, with the phase radio getting its inverse. Exactly one of the
							// two ends up checked, whatever the controls held before.
							mm.radio411LineVolt.Checked = mm.TTestCond.VoltDips[idx].pMethod.bLine;
							mm.radio411PhaseVolt.Checked = !mm.radio411LineVolt.Checked;
							// The three phase checkboxes are independent and are copied as stored;
							// any combination, including none, is shown as is.
							mm.check411PhaseSelectUa.Checked = mm.TTestCond.VoltDips[idx].pMethod.bUa;
							mm.check411PhaseSelectUb.Checked = mm.TTestCond.VoltDips[idx].pMethod.bUb;
							mm.check411PhaseSelectUc.Checked = mm.TTestCond.VoltDips[idx].pMethod.bUc;
							mm.radio411PhaseSelectUab.Checked = mm.TTestCond.VoltDips[idx].pMethod.bUab;
							mm.radio411PhaseSelectUbc.Checked = mm.TTestCond.VoltDips[idx].pMethod.bUbc;
							mm.radio411PhaseSelectUca.Checked = mm.TTestCond.VoltDips[idx].pMethod.bUca;
							// If the record selects none of the three line pairs (all of bUab,
							// bUbc and bUca false), Uab is checked, so this radio group is not
							// left without a selection.
							if (!mm.radio411PhaseSelectUab.Checked & !mm.radio411PhaseSelectUbc.Checked & !mm.radio411PhaseSelectUca.Checked)
							{
								mm.radio411PhaseSelectUab.Checked = true;
							}

							//Dips
							mm.inputHistory.SetValue(mm.combo411DipsUT1, mm.TTestCond.VoltDips[idx].dUT);
							// One record feeds all three panels. dUT goes to the Dips, Short and
							// Variation UT combos, dLevel to Dips and Variation, nAngle and dDips
							// to Dips and Short, and dInterval to all three. Each panel therefore
							// starts from the same step, whichever mode nOption selects below.
							mm.inputHistory.SetValue(mm.combo411DipsLevel1, mm.TTestCond.VoltDips[idx].dLevel);
							mm.inputHistory.SetValue(mm.combo411DipsAngle1, mm.TTestCond.VoltDips[idx].nAngle);
							mm.inputHistory.SetValue(mm.combo411DipsCycle1, mm.TTestCond.VoltDips[idx].dDips);
							mm.inputHistory.SetValue(mm.combo411DipsInterval1, mm.TTestCond.VoltDips[idx].dInterval);

							//Short
							mm.inputHistory.SetValue(mm.combo411ShortUT1, mm.TTestCond.VoltDips[idx].dUT);
							// The Short panel has no level combo; it reuses nAngle, dDips and
							// dInterval from the same record as the Dips panel.
							mm.inputHistory.SetValue(mm.combo411ShortAngle1, mm.TTestCond.VoltDips[idx].nAngle);
							mm.inputHistory.SetValue(mm.combo411ShortCycle1, mm.TTestCond.VoltDips[idx].dDips);
							mm.inputHistory.SetValue(mm.combo411ShortInterval1, mm.TTestCond.VoltDips[idx].dInterval);

							//Variation
							mm.inputHistory.SetValue(mm.combo411VariationUT1, mm.TTestCond.VoltDips[idx].dUT);
							mm.inputHistory.SetValue(mm.combo411VariationLevel1, mm.TTestCond.VoltDips[idx].dLevel);
							// dFall, dReduced and dRise are read only by the Variation panel.
							mm.inputHistory.SetValue(mm.combo411VariationFall1, mm.TTestCond.VoltDips[idx].dFall);
							mm.inputHistory.SetValue(mm.combo411VariationReduced1, mm.TTestCond.VoltDips[idx].dReduced);
							mm.inputHistory.SetValue(mm.combo411VariationRise1, mm.TTestCond.VoltDips[idx].dRise);
							mm.inputHistory.SetValue(mm.combo411VariationInterval1, mm.TTestCond.VoltDips[idx].dInterval);

							//Trigger設定
							try
							{
								// nOption selects the mode: the matching radio is checked and the
								// four trigger checkboxes take bTrg[0] to bTrg[3]. If nOption
								// matches none of the three cases, the trigger checkboxes and mode
								// radios keep their old state and DrawTabControl is not called. A
								// bTrg with fewer than four entries throws into the inner catch
								// before the radio is checked.
								switch (mm.TTestCond.VoltDips[idx].nOption)
								{
									case (int)e411.Dips:
										mm.check411Trigger1Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[0];
										mm.check411Trigger2Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[1];
										mm.check411Trigger3Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[2];
										mm.check411Trigger4Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[3];
										// In each case the mode radio is checked after the
										// triggers, and DrawTabControl comes last, so it is called
										// only once this step's mode selection is in place.
										mm.radioDips1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e411.Short:
										mm.check411Trigger1Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[0];
										mm.check411Trigger2Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[1];
										mm.check411Trigger3Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[2];
										mm.check411Trigger4Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[3];
										mm.radioShort1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e411.Variation:
										mm.check411Trigger1Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[0];
										mm.check411Trigger2Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[1];
										mm.check411Trigger3Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[2];
										mm.check411Trigger4Seq1.Checked = mm.TTestCond.VoltDips[idx].bTrg[3];
										mm.radioVariation1.Checked = true;
										mm.DrawTabControl();
										break;
								}
							}
							catch { }
						}
						break;
					// The guard reads FlatCurve[idx] for every IEC61000413 mode, including
					// OverSwing and the grid modes. Those steps also need a positive FlatCurve
					// repeat to be loaded.
					case FormMain.IEC61000413:
						if (mm.TTestCond.FlatCurve[idx].nRepeat > 0)
						{
							// This branch writes all three base controls (nominal voltage,
							// frequency and overall repeat), each indexed by the IEC61000413
							// constant.
							mm.inputHistory.SetValue(mm.comboBaseUT, mm.TTestCond.dNomVolt[FormMain.IEC61000413]);
							mm.inputHistory.SetValue(mm.comboBaseFreq, mm.TTestCond.dNomFreq[FormMain.IEC61000413]);
							mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000413]);

							mm.inputHistory.SetValue(mm.combo413Repeat, mm.TTestCond.FlatCurve[idx].nRepeat);
							mm.combo413Repeat.SelectionLength = 0;
							//FlatCurve
							try
							{
								// FlatCurve[idx].nOption picks one of seven modes. Each case
								// writes its own controls, checks its radio and ends with
								// DrawTabControl. An unmatched nOption leaves only the base and
								// repeat values above written. Any exception inside, such as a
								// failed cell cast or a row beyond the end of a grid, ends the
								// mode block at that point without reaching the radio or
								// DrawTabControl.
								switch (mm.TTestCond.FlatCurve[idx].nOption)
								{
									case (int)e413.FlatCurve:
										// Only combo413FlatUT takes dFlat. Duration and interval
										// go to both the Flat and the Swing combos, so the two
										// panels hold the same timing.
										mm.inputHistory.SetValue(mm.combo413FlatUT, mm.TTestCond.FlatCurve[idx].dFlat);
										mm.inputHistory.SetValue(mm.combo413FlatDuration, mm.TTestCond.FlatCurve[idx].dDuration);
										mm.inputHistory.SetValue(mm.combo413FlatInterval, mm.TTestCond.FlatCurve[idx].dInterval);
										mm.inputHistory.SetValue(mm.combo413SwingDuration, mm.TTestCond.FlatCurve[idx].dDuration);
										mm.inputHistory.SetValue(mm.combo413SwingInterval, mm.TTestCond.FlatCurve[idx].dInterval);
										// Only bTrg[0] and bTrg[1] are read in this standard's
										// FlatCurve and OverSwing modes; checkboxes 3 and 4 are
										// forced off.
										mm.check413Trigger1Seq1.Checked = mm.TTestCond.FlatCurve[idx].bTrg[0];
										mm.check413Trigger2Seq1.Checked = mm.TTestCond.FlatCurve[idx].bTrg[1];
										mm.check413Trigger3Seq1.Checked = false;
										mm.check413Trigger4Seq1.Checked = false;
										mm.radio413FlatCurve1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.OverSwing:
										// OverSwing writes the same shared duration and interval
										// as the FlatCurve case, in reverse order, still from the
										// FlatCurve record.
										mm.inputHistory.SetValue(mm.combo413SwingDuration, mm.TTestCond.FlatCurve[idx].dDuration);
										mm.inputHistory.SetValue(mm.combo413SwingInterval, mm.TTestCond.FlatCurve[idx].dInterval);
										mm.inputHistory.SetValue(mm.combo413FlatDuration, mm.TTestCond.FlatCurve[idx].dDuration);
										mm.inputHistory.SetValue(mm.combo413FlatInterval, mm.TTestCond.FlatCurve[idx].dInterval);

										// Levels and angles come from a separate OverSwing[idx]
										// record, while repeat, timing and triggers come from
										// FlatCurve[idx]. The indexer is [column, row]: column 1
										// holds the two levels and column 2 the two angles, in
										// rows 0 and 1. Each cell must be a
										// DataGridViewComboBoxCell, or the cast throws and the
										// rest of this case is skipped.
										mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Swing[1, 0], mm.TTestCond.OverSwing[idx].dLevel[0]);
										mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Swing[1, 1], mm.TTestCond.OverSwing[idx].dLevel[1]);
										mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Swing[2, 0], mm.TTestCond.OverSwing[idx].nAngle[0]);
										mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Swing[2, 1], mm.TTestCond.OverSwing[idx].nAngle[1]);
										mm.check413Trigger1Seq1.Checked = mm.TTestCond.FlatCurve[idx].bTrg[0];
										mm.check413Trigger2Seq1.Checked = mm.TTestCond.FlatCurve[idx].bTrg[1];
										mm.check413Trigger3Seq1.Checked = false;
										mm.check413Trigger4Seq1.Checked = false;
										mm.radio413OverSwing1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.FreqSweep:
										// Walks rows 0 to ON_50_FSTEP_MAX - 1, so the grid needs
										// at least that many rows and each FreqSweepGrid array at
										// least that many entries. For each value column,
										// compValue receives the grid, the stored value, the row
										// and the column, and the cell is written only when it
										// returns true; otherwise the cell keeps its content. If
										// the limit were 10 and the grid had 8 rows, rows 0 to 7
										// would be handled, and row 8 would throw by the time its
										// trigger cell is fetched, leaving radio413FreqSweep1
										// unchecked.
										for (j = 0; j < (int)mPubConst.NUMPARA.ON_50_FSTEP_MAX; j++)
										{
											if (mm.compValue(mm.dataGrid413Sweep, mm.TTestCond.FreqSweepGrid[idx].df[j], j, (int)mPubConst.GRID50Freq.FREQ))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Sweep[(int)mPubConst.GRID50Freq.FREQ, j],
													mm.TTestCond.FreqSweepGrid[idx].df[j]);
											}

											if (mm.compValue(mm.dataGrid413Sweep, mm.TTestCond.FreqSweepGrid[idx].dLevel[j], j, (int)mPubConst.GRID50Freq.TEST_LEVEL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Sweep[(int)mPubConst.GRID50Freq.TEST_LEVEL, j],
													mm.TTestCond.FreqSweepGrid[idx].dLevel[j]);
											}

											if (mm.compValue(mm.dataGrid413Sweep, mm.TTestCond.FreqSweepGrid[idx].dTimeStep[j], j, (int)mPubConst.GRID50Freq.TIME_STEP))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413Sweep[(int)mPubConst.GRID50Freq.TIME_STEP, j],
													mm.TTestCond.FreqSweepGrid[idx].dTimeStep[j]);
											}

											// The trigger column is a checkbox cell. Its Value is
											// set to the cell's own TrueValue or FalseValue, which
											// are the values that cell treats as checked and
											// unchecked. Unlike the combo columns, this column is
											// written on every row without a compValue check.
											DataGridViewCheckBoxCell dgvcb413Grid = (DataGridViewCheckBoxCell)mm.dataGrid413Sweep[(int)mPubConst.GRID50Freq.TRIGGER, j];
											if (mm.TTestCond.FreqSweepGrid[idx].bTrg[j])
											{
												mm.dataGrid413Sweep[(int)mPubConst.GRID50Freq.TRIGGER, j].Value = dgvcb413Grid.TrueValue;
											}
											else
											{
												mm.dataGrid413Sweep[(int)mPubConst.GRID50Freq.TRIGGER, j].Value = dgvcb413Grid.FalseValue;
											}
										}
										// The mode radio is checked only after every row has been
										// processed.
										mm.radio413FreqSweep1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.OddNon3x:
										// Same row-by-row pattern over ON_50_ODD_NONMULT_MAX rows.
										// The HARMONICS column takes dLevel; the phase, duration
										// and interval columns come from OddNon3xHarm[idx]; the
										// trigger column comes from bTrg[j].
										for (j = 0; j < (int)mPubConst.NUMPARA.ON_50_ODD_NONMULT_MAX; j++)
										{
											if (mm.compValue(mm.dataGrid413OddNonMultiple, mm.TTestCond.OddNon3xHarm[idx].dLevel[j], j, (int)mPubConst.GRID50Odd.HARMONICS))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.HARMONICS, j],
													mm.TTestCond.OddNon3xHarm[idx].dLevel[j]);
											}

											if (mm.compValue(mm.dataGrid413OddNonMultiple, mm.TTestCond.OddNon3xHarm[idx].nAngle[j], j, (int)mPubConst.GRID50Odd.PHASE))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.PHASE, j],
													mm.TTestCond.OddNon3xHarm[idx].nAngle[j]);
											}

											if (mm.compValue(mm.dataGrid413OddNonMultiple, mm.TTestCond.OddNon3xHarm[idx].dDuration[j], j, (int)mPubConst.GRID50Odd.DURATION))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.DURATION, j],
													mm.TTestCond.OddNon3xHarm[idx].dDuration[j]);
											}

											if (mm.compValue(mm.dataGrid413OddNonMultiple, mm.TTestCond.OddNon3xHarm[idx].dInterval[j], j, (int)mPubConst.GRID50Odd.INTERVAL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.INTERVAL, j],
													mm.TTestCond.OddNon3xHarm[idx].dInterval[j]);
											}

											DataGridViewCheckBoxCell dgvcb413Grid = (DataGridViewCheckBoxCell)mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.TRIGGER, j];
											if (mm.TTestCond.OddNon3xHarm[idx].bTrg[j])
											{
												mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.TRIGGER, j].Value = dgvcb413Grid.TrueValue;
											}
											else
											{
												mm.dataGrid413OddNonMultiple[(int)mPubConst.GRID50Odd.TRIGGER, j].Value = dgvcb413Grid.FalseValue;
											}
										}
										mm.radio413OddNonMultiple31.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.Odd3xHarm:
										// Same loop for the odd-multiple grid and the Odd3xHarm
										// record, bounded by ON_50_ODD_3XMULT_MAX. Both odd grids
										// use the GRID50Odd column indices.
										for (j = 0; j < (int)mPubConst.NUMPARA.ON_50_ODD_3XMULT_MAX; j++)
										{
											if (mm.compValue(mm.dataGrid413OddMultiple, mm.TTestCond.Odd3xHarm[idx].dLevel[j], j, (int)mPubConst.GRID50Odd.HARMONICS))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.HARMONICS, j],
													mm.TTestCond.Odd3xHarm[idx].dLevel[j]);
											}

											if (mm.compValue(mm.dataGrid413OddMultiple, mm.TTestCond.Odd3xHarm[idx].nAngle[j], j, (int)mPubConst.GRID50Odd.PHASE))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.PHASE, j],
													mm.TTestCond.Odd3xHarm[idx].nAngle[j]);
											}

											if (mm.compValue(mm.dataGrid413OddMultiple, mm.TTestCond.Odd3xHarm[idx].dDuration[j], j, (int)mPubConst.GRID50Odd.DURATION))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.DURATION, j],
													mm.TTestCond.Odd3xHarm[idx].dDuration[j]);
											}

											if (mm.compValue(mm.dataGrid413OddMultiple, mm.TTestCond.Odd3xHarm[idx].dInterval[j], j, (int)mPubConst.GRID50Odd.INTERVAL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.INTERVAL, j],
													mm.TTestCond.Odd3xHarm[idx].dInterval[j]);
											}

											DataGridViewCheckBoxCell dgvcb413Grid = (DataGridViewCheckBoxCell)mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.TRIGGER, j];
											if (mm.TTestCond.Odd3xHarm[idx].bTrg[j])
											{
												mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.TRIGGER, j].Value = dgvcb413Grid.TrueValue;
											}
											else
											{
												mm.dataGrid413OddMultiple[(int)mPubConst.GRID50Odd.TRIGGER, j].Value = dgvcb413Grid.FalseValue;
											}
										}
										mm.radio413OddMultiple31.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.EvenHarm:
										// The even grid adds an ORDER column, filled from
										// nHarm[j], ahead of the level, phase, duration and
										// interval columns. The compValue check and trigger
										// handling match the other grid modes.
										for (j = 0; j < (int)mPubConst.NUMPARA.ON_50_EVEN_HARM_MAX; j++)
										{
											if (mm.compValue(mm.dataGrid413EvenHarmonics, mm.TTestCond.EvenHarm[idx].nHarm[j], j, (int)mPubConst.GRID50Even.ORDER))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.ORDER, j],
													mm.TTestCond.EvenHarm[idx].nHarm[j]);
											}

											if (mm.compValue(mm.dataGrid413EvenHarmonics, mm.TTestCond.EvenHarm[idx].dLevel[j], j, (int)mPubConst.GRID50Even.HARMONICS))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.HARMONICS, j],
													mm.TTestCond.EvenHarm[idx].dLevel[j]);
											}

											if (mm.compValue(mm.dataGrid413EvenHarmonics, mm.TTestCond.EvenHarm[idx].nAngle[j], j, (int)mPubConst.GRID50Even.PHASE))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.PHASE, j],
													mm.TTestCond.EvenHarm[idx].nAngle[j]);
											}

											if (mm.compValue(mm.dataGrid413EvenHarmonics, mm.TTestCond.EvenHarm[idx].dDuration[j], j, (int)mPubConst.GRID50Even.DURATION))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.DURATION, j],
													mm.TTestCond.EvenHarm[idx].dDuration[j]);
											}

											if (mm.compValue(mm.dataGrid413EvenHarmonics, mm.TTestCond.EvenHarm[idx].dInterval[j], j, (int)mPubConst.GRID50Even.INTERVAL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.INTERVAL, j],
													mm.TTestCond.EvenHarm[idx].dInterval[j]);
											}

											DataGridViewCheckBoxCell dgvcb413Grid = (DataGridViewCheckBoxCell)mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.TRIGGER, j];
											if (mm.TTestCond.EvenHarm[idx].bTrg[j])
											{
												mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.TRIGGER, j].Value = dgvcb413Grid.TrueValue;
											}
											else
											{
												mm.dataGrid413EvenHarmonics[(int)mPubConst.GRID50Even.TRIGGER, j].Value = dgvcb413Grid.FalseValue;
											}
										}
										mm.radio413EvenHarmonics1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.InterHarm:
										// Interharmonic rows take frequency, level, time step and
										// interval from InterHarmGrid[idx]. Compared with the
										// sweep grid, this adds the INTERVAL column.
										for (j = 0; j < (int)mPubConst.NUMPARA.ON_50_INTERHARM_MAX; j++)
										{
											if (mm.compValue(mm.dataGrid413InterHarm, mm.TTestCond.InterHarmGrid[idx].df[j], j, (int)mPubConst.GRID50Inter.FREQ))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.FREQ, j],
													mm.TTestCond.InterHarmGrid[idx].df[j]);
											}

											if (mm.compValue(mm.dataGrid413InterHarm, mm.TTestCond.InterHarmGrid[idx].dLevel[j], j, (int)mPubConst.GRID50Inter.TEST_LEVEL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.TEST_LEVEL, j],
													mm.TTestCond.InterHarmGrid[idx].dLevel[j]);
											}

											if (mm.compValue(mm.dataGrid413InterHarm, mm.TTestCond.InterHarmGrid[idx].dTimeStep[j], j, (int)mPubConst.GRID50Inter.TIME_STEP))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.TIME_STEP, j],
													mm.TTestCond.InterHarmGrid[idx].dTimeStep[j]);
											}

											if (mm.compValue(mm.dataGrid413InterHarm, mm.TTestCond.InterHarmGrid[idx].dInterval[j], j, (int)mPubConst.GRID50Inter.INTERVAL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.INTERVAL, j],
													mm.TTestCond.InterHarmGrid[idx].dInterval[j]);
											}

											DataGridViewCheckBoxCell dgvcb413Grid = (DataGridViewCheckBoxCell)mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.TRIGGER, j];
											if (mm.TTestCond.InterHarmGrid[idx].bTrg[j])
											{
												mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.TRIGGER, j].Value = dgvcb413Grid.TrueValue;
											}
											else
											{
												mm.dataGrid413InterHarm[(int)mPubConst.GRID50Inter.TRIGGER, j].Value = dgvcb413Grid.FalseValue;
											}
										}
										mm.radio413Interharmonics1.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e413.Meister:
										// The Meister grid uses the same three value columns as
										// the sweep grid (frequency, level, time step) plus the
										// trigger column, bounded by ON_50_MEISTER_MAX.
										for (j = 0; j < (int)mPubConst.NUMPARA.ON_50_MEISTER_MAX; j++)
										{
											if (mm.compValue(mm.dataGrid413MeisterCurve, mm.TTestCond.MeisterGrid[idx].df[j], j, (int)mPubConst.GRID50Meister.FREQ))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413MeisterCurve[(int)mPubConst.GRID50Meister.FREQ, j],
													mm.TTestCond.MeisterGrid[idx].df[j]);
											}

											if (mm.compValue(mm.dataGrid413MeisterCurve, mm.TTestCond.MeisterGrid[idx].dLevel[j], j, (int)mPubConst.GRID50Meister.TEST_LEVEL))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413MeisterCurve[(int)mPubConst.GRID50Meister.TEST_LEVEL, j],
													mm.TTestCond.MeisterGrid[idx].dLevel[j]);
											}

											if (mm.compValue(mm.dataGrid413MeisterCurve, mm.TTestCond.MeisterGrid[idx].dTimeStep[j], j, (int)mPubConst.GRID50Meister.TIME_STEP))
											{
												mm.inputHistory.SetValue((DataGridViewComboBoxCell)mm.dataGrid413MeisterCurve[(int)mPubConst.GRID50Meister.TIME_STEP, j],
													mm.TTestCond.MeisterGrid[idx].dTimeStep[j]);
											}

											DataGridViewCheckBoxCell dgvcb413Grid = (DataGridViewCheckBoxCell)mm.dataGrid413MeisterCurve[(int)mPubConst.GRID50Meister.TRIGGER, j];
											if (mm.TTestCond.MeisterGrid[idx].bTrg[j])
											{
												mm.dataGrid413MeisterCurve[(int)mPubConst.GRID50Meister.TRIGGER, j].Value = dgvcb413Grid.TrueValue;
											}
											else
											{
												mm.dataGrid413MeisterCurve[(int)mPubConst.GRID50Meister.TRIGGER, j].Value = dgvcb413Grid.FalseValue;
											}
										}
										mm.radio413MeisterCurve1.Checked = true;
										mm.DrawTabControl();
										break;
								}
							}
							catch { }
						}
						break;
					// Unlike the IEC61000411, IEC61000413 and IEC61000434 branches, this one has
					// no nRepeat guard, so a step is loaded even when its repeat is zero.
					case FormMain.IEC61000414:
						//VoltageFluctuation
						mm.inputHistory.SetValue(mm.comboBaseUT, mm.TTestCond.dNomVolt[FormMain.IEC61000414]);
						mm.inputHistory.SetValue(mm.comboBaseFreq, mm.TTestCond.dNomFreq[FormMain.IEC61000414]);
						mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000414]);
						// The repeat combo's text selection is cleared here, before its value is
						// written, and again at the end of the branch after the trigger block.
						mm.combo414Repeat.SelectionLength = 0;

						// The fluctuation fields (UT percentage, three deltas, three repetitions)
						// all come from VoltFluct[idx] and are written whichever mode nOption
						// selects.
						mm.inputHistory.SetValue(mm.combo414Repeat, mm.TTestCond.VoltFluct[idx].nRepeat);
						mm.inputHistory.SetValue(mm.comboVoltageUT1, mm.TTestCond.VoltFluct[idx].dUtPer);
						mm.inputHistory.SetValue(mm.combo414VoltageDelta1, mm.TTestCond.VoltFluct[idx].dDelta1);
						mm.inputHistory.SetValue(mm.combo414VoltageDelta2, mm.TTestCond.VoltFluct[idx].dDelta2);
						mm.inputHistory.SetValue(mm.combo414VoltageDelta3, mm.TTestCond.VoltFluct[idx].dDelta3);
						mm.inputHistory.SetValue(mm.combo414VoltageRepetition1, mm.TTestCond.VoltFluct[idx].dRepetition1);
						mm.inputHistory.SetValue(mm.combo414VoltageRepetition2, mm.TTestCond.VoltFluct[idx].dRepetition2);
						mm.inputHistory.SetValue(mm.combo414VoltageRepetition3, mm.TTestCond.VoltFluct[idx].dRepetition3);
						// Only bTrg[0] to bTrg[2] are read below, so the fourth trigger checkbox
						// is cleared here for both modes.
						mm.check414Trigger4Seq1.Checked = false;

						//Interval
						mm.inputHistory.SetValue(mm.combo414Repeat, mm.TTestCond.VoltFluct[idx].nRepeat);
						// Interval panel fields: two UT percentages and two intervals from the
						// same record. Like the fluctuation fields, they are written regardless of
						// mode.
						mm.inputHistory.SetValue(mm.combo414IntervalUT1, mm.TTestCond.VoltFluct[idx].dUtPerIntvl1);
						mm.inputHistory.SetValue(mm.combo414IntervalUT2, mm.TTestCond.VoltFluct[idx].dUtPerIntvl2);
						mm.inputHistory.SetValue(mm.combo414Interval1, mm.TTestCond.VoltFluct[idx].dInterval1);
						mm.inputHistory.SetValue(mm.combo414Interval2, mm.TTestCond.VoltFluct[idx].dInterval2);

						//Trigger設定
						try
						{
							// Volt and Interval both load the first three triggers and differ only
							// in the radio they check. Interval clears trigger 4 once more, which
							// the clear above has already done.
							switch (mm.TTestCond.VoltFluct[idx].nOption)
							{
								case (int)e414.Volt:
									mm.check414Trigger1Seq1.Checked = mm.TTestCond.VoltFluct[idx].bTrg[0];
									mm.check414Trigger2Seq1.Checked = mm.TTestCond.VoltFluct[idx].bTrg[1];
									mm.check414Trigger3Seq1.Checked = mm.TTestCond.VoltFluct[idx].bTrg[2];
									mm.radio414VoltageFluctuation1.Checked = true;
									mm.DrawTabControl();
									break;
								case (int)e414.Interval:
									mm.check414Trigger1Seq1.Checked = mm.TTestCond.VoltFluct[idx].bTrg[0];
									mm.check414Trigger2Seq1.Checked = mm.TTestCond.VoltFluct[idx].bTrg[1];
									mm.check414Trigger3Seq1.Checked = mm.TTestCond.VoltFluct[idx].bTrg[2];
									mm.check414Trigger4Seq1.Checked = false;
									mm.radio414Interval1.Checked = true;
									mm.DrawTabControl();
									break;
							}
						}
						catch { }
						// Sits after the inner catch, so it runs even when the trigger block
						// threw.
						mm.combo414Repeat.SelectionLength = 0;
						break;
					case FormMain.IEC61000417:
						// This standard writes frequency and overall repeat but not comboBaseUT,
						// and has no nRepeat guard.
						mm.inputHistory.SetValue(mm.comboBaseFreq, mm.TTestCond.dNomFreq[FormMain.IEC61000417]);
						mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000417]);
						mm.inputHistory.SetValue(mm.combo417Repeat, mm.TTestCond.Ripple[idx].nRepeat);
						mm.combo417Repeat.SelectionLength = 0;

						// dUT, dLevel, dDuration and dInterval each go to both the 1P and the 3P
						// combos. The choice made by nOption below only changes which radio is
						// checked and does not change any values.
						mm.inputHistory.SetValue(mm.combo417Udc1P, mm.TTestCond.Ripple[idx].dUT);
						mm.inputHistory.SetValue(mm.combo417Level1P, mm.TTestCond.Ripple[idx].dLevel);
						mm.inputHistory.SetValue(mm.combo417Duration1P, mm.TTestCond.Ripple[idx].dDuration);
						mm.inputHistory.SetValue(mm.combo417Interval1P, mm.TTestCond.Ripple[idx].dInterval);
						mm.inputHistory.SetValue(mm.combo417Udc3P, mm.TTestCond.Ripple[idx].dUT);
						mm.inputHistory.SetValue(mm.combo417Level3P, mm.TTestCond.Ripple[idx].dLevel);
						mm.inputHistory.SetValue(mm.combo417Duration3P, mm.TTestCond.Ripple[idx].dDuration);
						mm.inputHistory.SetValue(mm.combo417Interval3P, mm.TTestCond.Ripple[idx].dInterval);

						//Trigger設定
						try
						{
							// rec1P and rec3P load the same two triggers, clear triggers 3 and 4,
							// and differ only in the radio checked.
							switch (mm.TTestCond.Ripple[idx].nOption)
							{
								case (int)e417.rec1P:
									mm.check417Trigger1Seq1.Checked = mm.TTestCond.Ripple[idx].bTrg[0];
									mm.check417Trigger2Seq1.Checked = mm.TTestCond.Ripple[idx].bTrg[1];
									mm.check417Trigger3Seq1.Checked = false;
									mm.check417Trigger4Seq1.Checked = false;
									mm.radio417Rectifier1P.Checked = true;
									mm.DrawTabControl();
									break;
								case (int)e417.rec3P:
									mm.check417Trigger1Seq1.Checked = mm.TTestCond.Ripple[idx].bTrg[0];
									mm.check417Trigger2Seq1.Checked = mm.TTestCond.Ripple[idx].bTrg[1];
									mm.check417Trigger3Seq1.Checked = false;
									mm.check417Trigger4Seq1.Checked = false;
									mm.radio417Rectifier3P.Checked = true;
									mm.DrawTabControl();
									break;
							}
						}
						catch { }
						break;
					case FormMain.IEC61000427:
						//UnbalanceImmunity
						mm.inputHistory.SetValue(mm.comboBaseUT, mm.TTestCond.dNomVolt[FormMain.IEC61000427]);
						mm.inputHistory.SetValue(mm.comboBaseFreq, mm.TTestCond.dNomFreq[FormMain.IEC61000427]);
						mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000427]);
						mm.inputHistory.SetValue(mm.combo427Ua, mm.TTestCond.Unbalance[idx].dUa);
						mm.inputHistory.SetValue(mm.combo427Ub, mm.TTestCond.Unbalance[idx].dUb);
						mm.inputHistory.SetValue(mm.combo427Uc, mm.TTestCond.Unbalance[idx].dUc);
						mm.inputHistory.SetValue(mm.combo427UaUbDeg, mm.TTestCond.Unbalance[idx].nAngleAB);
						mm.inputHistory.SetValue(mm.combo427UaUcDeg, mm.TTestCond.Unbalance[idx].nAngleAC);
						mm.inputHistory.SetValue(mm.combo427Duration1, mm.TTestCond.Unbalance[idx].dDuration);
						mm.inputHistory.SetValue(mm.combo427Interval1, mm.TTestCond.Unbalance[idx].dInterval);

						// The trigger reads here are outside any inner try. A bTrg with fewer than
						// two entries throws to the outer catch, and the reference-phase controls
						// below are then left unloaded.
						mm.inputHistory.SetValue(mm.combo427Repeat, mm.TTestCond.Unbalance[idx].nRepeat);
						mm.combo427Repeat.SelectionLength = 0;
						mm.check427Trigger1.Checked = mm.TTestCond.Unbalance[idx].bTrg[0];
						mm.check427Trigger2.Checked = mm.TTestCond.Unbalance[idx].bTrg[1];


						// 早期バージョン対応としての初期化
						mm.radio427RefPhaseUa.Checked = mm.TTestCond.Unbalance[idx].radio427RefPhaseUa;
						// Each reference-phase radio is copied from its own stored flag. Unlike
						// the line-pair radios of IEC61000411 and IEC61000434, nothing is checked
						// as a fallback when all three flags are false.
						mm.radio427RefPhaseUb.Checked = mm.TTestCond.Unbalance[idx].radio427RefPhaseUb;
						mm.radio427RefPhaseUc.Checked = mm.TTestCond.Unbalance[idx].radio427RefPhaseUc;
						mm.inputHistory.SetValue(mm.combo427RefStartPhase, mm.TTestCond.Unbalance[idx].combo427RefStartPhase);
						mm.inputHistory.SetValue(mm.combo427RefEndPhase, mm.TTestCond.Unbalance[idx].combo427RefEndPhase);

						break;
					case FormMain.IEC61000428:
						//FrequencyVariation
						mm.inputHistory.SetValue(mm.comboBaseUT, mm.TTestCond.dNomVolt[FormMain.IEC61000428]);
						mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000428]);
						mm.inputHistory.SetValue(mm.combo428f11, mm.TTestCond.FreqVari[idx].dFreq1);
						mm.inputHistory.SetValue(mm.combo428df1, mm.TTestCond.FreqVari[idx].dDeltaF);
						mm.inputHistory.SetValue(mm.combo428f21, mm.TTestCond.FreqVari[idx].dFreq2);
						mm.inputHistory.SetValue(mm.combo428f12, mm.TTestCond.FreqVari[idx].dF1Time);
						mm.inputHistory.SetValue(mm.combo428tp1, mm.TTestCond.FreqVari[idx].dTp1);
						mm.inputHistory.SetValue(mm.combo428df2, mm.TTestCond.FreqVari[idx].dDuration);
						mm.inputHistory.SetValue(mm.combo428tp2, mm.TTestCond.FreqVari[idx].dTp2);
						mm.inputHistory.SetValue(mm.combo428f22, mm.TTestCond.FreqVari[idx].dF2Time);

						mm.inputHistory.SetValue(mm.combo428Repeat, mm.TTestCond.FreqVari[idx].nRepeat);
						mm.combo428Repeat.SelectionLength = 0;
						// Five trigger flags, bTrg[0] to bTrg[4], are read with no mode switch and
						// no DrawTabControl. A shorter array throws to the outer catch.
						mm.check428Trigger1Seq1.Checked = mm.TTestCond.FreqVari[idx].bTrg[0];
						mm.check428Trigger2Seq1.Checked = mm.TTestCond.FreqVari[idx].bTrg[1];
						mm.check428Trigger3Seq1.Checked = mm.TTestCond.FreqVari[idx].bTrg[2];
						mm.check428Trigger4Seq1.Checked = mm.TTestCond.FreqVari[idx].bTrg[3];
						mm.check428Trigger5Seq1.Checked = mm.TTestCond.FreqVari[idx].bTrg[4];

						break;
					case FormMain.IEC61000429:
						//DC Voltage Dips
						mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000429]);

						// Among the base controls only comboRepeatAll is written for this
						// standard, so base voltage and frequency keep their earlier values.
						mm.inputHistory.SetValue(mm.combo429Repeat, mm.TTestCond.DcVoltDips[idx].nRepeat);
						mm.combo429Repeat.SelectionLength = 0;
						// dUT and dInterval feed the dips, short and variation panels alike.
						// dReduced is shown as the duration on the dips and short panels and in
						// combo429VariRed on the variation panel. nImpedance is used only by the
						// short panel, and dDecreasing and dIncreasing only by the variation
						// panel.
						mm.inputHistory.SetValue(mm.combo429dipsUT, mm.TTestCond.DcVoltDips[idx].dUT);
						mm.inputHistory.SetValue(mm.combo429dipsLevel, mm.TTestCond.DcVoltDips[idx].dLevel);
						mm.inputHistory.SetValue(mm.combo429dipsDuration, mm.TTestCond.DcVoltDips[idx].dReduced);
						mm.inputHistory.SetValue(mm.combo429dipsInterval, mm.TTestCond.DcVoltDips[idx].dInterval);
						mm.inputHistory.SetValue(mm.combo429ShortUT, mm.TTestCond.DcVoltDips[idx].dUT);
						mm.inputHistory.SetValue(mm.combo429ShortImpedance, mm.TTestCond.DcVoltDips[idx].nImpedance);
						mm.inputHistory.SetValue(mm.combo429ShortDuration, mm.TTestCond.DcVoltDips[idx].dReduced);
						mm.inputHistory.SetValue(mm.combo429ShortInterval, mm.TTestCond.DcVoltDips[idx].dInterval);
						mm.inputHistory.SetValue(mm.combo429VariUT, mm.TTestCond.DcVoltDips[idx].dUT);
						mm.inputHistory.SetValue(mm.combo429VariLevel, mm.TTestCond.DcVoltDips[idx].dLevel);
						mm.inputHistory.SetValue(mm.combo429VariDec, mm.TTestCond.DcVoltDips[idx].dDecreasing);
						mm.inputHistory.SetValue(mm.combo429VariRed, mm.TTestCond.DcVoltDips[idx].dReduced);
						mm.inputHistory.SetValue(mm.combo429VariInc, mm.TTestCond.DcVoltDips[idx].dIncreasing);
						mm.inputHistory.SetValue(mm.combo429VariInterval, mm.TTestCond.DcVoltDips[idx].dInterval);

						//Trigger設定
						try
						{
							// Dips and Short load two triggers and clear triggers 3 and 4, while
							// Variation loads all four. A bTrg shorter than the chosen mode needs
							// stops this block before its radio is checked.
							switch (mm.TTestCond.DcVoltDips[idx].nOption)
							{
								case (int)e429.Dips:
									mm.check429Trigger1Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[0];
									mm.check429Trigger2Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[1];
									mm.check429Trigger3Seq1.Checked = false;
									mm.check429Trigger4Seq1.Checked = false;
									mm.radio429Dips.Checked = true;
									mm.DrawTabControl();
									break;
								case (int)e429.Short:
									mm.check429Trigger1Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[0];
									mm.check429Trigger2Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[1];
									mm.check429Trigger3Seq1.Checked = false;
									mm.check429Trigger4Seq1.Checked = false;
									mm.radio429Short.Checked = true;
									mm.DrawTabControl();
									break;
								case (int)e429.Variation:
									mm.check429Trigger1Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[0];
									mm.check429Trigger2Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[1];
									mm.check429Trigger3Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[2];
									mm.check429Trigger4Seq1.Checked = mm.TTestCond.DcVoltDips[idx].bTrg[3];
									mm.radio429variations.Checked = true;
									mm.DrawTabControl();
									break;
							}
						}
						catch { }
						break;
					case FormMain.IEC61000434:
						// Mirrors the IEC61000411 branch control for control, reading
						// VoltDips16A[idx] and writing the 434 controls, including the skip when
						// nRepeat is not positive.
						if (mm.TTestCond.VoltDips16A[idx].nRepeat > 0)
						{
							mm.inputHistory.SetValue(mm.comboBaseFreq, mm.TTestCond.dNomFreq[FormMain.IEC61000434]);
							mm.inputHistory.SetValue(mm.comboRepeatAll, mm.TTestCond.nRepeatAll[FormMain.IEC61000434]);

							mm.inputHistory.SetValue(mm.combo434Repeat, mm.TTestCond.VoltDips16A[idx].nRepeat);
							mm.combo434Repeat.SelectionLength = 0;
							mm.radio434LineVolt.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bLine;
							mm.radio434PhaseVolt.Checked = !mm.radio434LineVolt.Checked;
							mm.check434PhaseSelectUa.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bUa;
							mm.check434PhaseSelectUb.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bUb;
							mm.check434PhaseSelectUc.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bUc;
							mm.radio434PhaseSelectUab.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bUab;
							mm.radio434PhaseSelectUbc.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bUbc;
							mm.radio434PhaseSelectUca.Checked = mm.TTestCond.VoltDips16A[idx].pMethod.bUca;
							// Same fallback as the IEC61000411 branch: with no line pair selected,
							// Uab is checked.
							if (!mm.radio434PhaseSelectUab.Checked & !mm.radio434PhaseSelectUbc.Checked & !mm.radio434PhaseSelectUca.Checked)
							{
								mm.radio434PhaseSelectUab.Checked = true;
							}

							//Dips
							mm.inputHistory.SetValue(mm.combo434DipsUT, mm.TTestCond.VoltDips16A[idx].dUT);
							// As in the IEC61000411 branch, dUT, nAngle, dDips and dInterval are
							// spread across the Dips, Short and Voltage panels, while dFall,
							// dReduced and dRise reach only the Voltage panel.
							mm.inputHistory.SetValue(mm.combo434DipsLevel, mm.TTestCond.VoltDips16A[idx].dLevel);
							mm.inputHistory.SetValue(mm.combo434DipsAngle, mm.TTestCond.VoltDips16A[idx].nAngle);
							mm.inputHistory.SetValue(mm.combo434DipsCycle, mm.TTestCond.VoltDips16A[idx].dDips);
							mm.inputHistory.SetValue(mm.combo434DipsInterval, mm.TTestCond.VoltDips16A[idx].dInterval);

							//Short
							mm.inputHistory.SetValue(mm.combo434ShortUT, mm.TTestCond.VoltDips16A[idx].dUT);
							mm.inputHistory.SetValue(mm.combo434ShortAngle, mm.TTestCond.VoltDips16A[idx].nAngle);
							mm.inputHistory.SetValue(mm.combo434ShortCycle, mm.TTestCond.VoltDips16A[idx].dDips);
							mm.inputHistory.SetValue(mm.combo434ShortInterval, mm.TTestCond.VoltDips16A[idx].dInterval);

							//Voltage
							mm.inputHistory.SetValue(mm.combo434VoltUT, mm.TTestCond.VoltDips16A[idx].dUT);
							mm.inputHistory.SetValue(mm.combo434VoltLevel, mm.TTestCond.VoltDips16A[idx].dLevel);
							mm.inputHistory.SetValue(mm.combo434VoltFall, mm.TTestCond.VoltDips16A[idx].dFall);
							mm.inputHistory.SetValue(mm.combo434VoltReduced, mm.TTestCond.VoltDips16A[idx].dReduced);
							mm.inputHistory.SetValue(mm.combo434VoltRise, mm.TTestCond.VoltDips16A[idx].dRise);
							mm.inputHistory.SetValue(mm.combo434VoltInterval, mm.TTestCond.VoltDips16A[idx].dInterval);

							//Trigger設定
							try
							{
								// Each of the three modes loads all four triggers and checks its
								// radio before DrawTabControl. An unmatched nOption leaves
								// triggers and radios as they were.
								switch (mm.TTestCond.VoltDips16A[idx].nOption)
								{
									case (int)e434.Dips:
										mm.check434Trigger1Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[0];
										mm.check434Trigger2Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[1];
										mm.check434Trigger3Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[2];
										mm.check434Trigger4Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[3];
										mm.radio434Dips.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e434.Short:
										mm.check434Trigger1Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[0];
										mm.check434Trigger2Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[1];
										mm.check434Trigger3Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[2];
										mm.check434Trigger4Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[3];
										mm.radio434Short.Checked = true;
										mm.DrawTabControl();
										break;
									case (int)e434.Variation:
										mm.check434Trigger1Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[0];
										mm.check434Trigger2Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[1];
										mm.check434Trigger3Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[2];
										mm.check434Trigger4Seq1.Checked = mm.TTestCond.VoltDips16A[idx].bTrg[3];
										mm.radio434Voltage.Checked = true;
										mm.DrawTabControl();
										break;
								}
							}
							catch { }
						}
						break;
				}
			}
			catch { }
		}
	}
}
