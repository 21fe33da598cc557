/*
 * Sets up input history for the form's numeric combo boxes and for the level and angle cells of
 * one grid. For each field it builds an InputHistoryData from a count, a pattern string and a
 * registry path under g_sRegKey, adds preset values with AddFactoryValue, and registers the result
 * with the shared inputHistory object through AddInputHistory. Some controls are resized
 * afterwards. Once every control and the helper grid setups are registered, LoadRegistryAll and
 * SetDefaultValues run in one guarded block. Last, each ComboBox key in inputHistory.ComboInput
 * gets the same four event handlers, so registration has to come before both loading and wiring.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ivi.Visa.Interop;
using Microsoft.Win32;

namespace Talvabex
{
	/// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region history処理

		/// <summary>
		/// コンボボックスに入力履歴を設定する。
		/// </summary>
		private void setComboBoxValue()
		{
			// One local variable is reused for every field. Each block assigns it a new object
			// before the factory calls, so reassigning it only rebinds the local and leaves the
			// object already handed to AddInputHistory unchanged.
			InputHistoryData inputdata;
			// Common
			inputdata = new InputHistoryData(1, "0.0", g_sRegKey + @"\NominalVolt");
			// The presets are added in source order. The note at the 4.3.4 UT block says the first
			// registered value is used elsewhere in the code, so putting a different value at the
			// front of a list can change behaviour, not just the order of the dropdown.
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			// AddInputHistory links the control to its entry. The three Common entries here are
			// built with a count of 1 and a fixed key without a placeholder. All the per-test
			// entries below use 10 and a key containing {0}.
			inputHistory.AddInputHistory(this.comboBaseUT, inputdata);

			// The two-decimal pattern is used for every frequency field (here and Freq1/Freq2 in
			// 4.2.8), while voltages use one decimal.
			inputdata = new InputHistoryData(1, "0.00", g_sRegKey + @"\NominalFreq");
			inputdata.AddFactoryValue(50);
			inputdata.AddFactoryValue(60);
			inputHistory.AddInputHistory(this.comboBaseFreq, inputdata);

			// Where a fourth constructor argument appears, its value is smaller than the number of
			// presets that follow it in every block of this method. Here it is 1 with four presets
			// (1, 3, 5, 10).
			inputdata = new InputHistoryData(1, "0", g_sRegKey + @"\RepeatAll", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.comboRepeatAll, inputdata);


			// 4.1.1
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo411\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo411Repeat, inputdata);

			// The presets pair up across mains frequencies. 10 cycles at 50 Hz and 12 at 60 Hz
			// both last 0.2 s, 25 and 30 both last 0.5 s, and 250 and 300 both last 5 s. The extra
			// 0.5 and 1 are single-cycle presets.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Dips\Seq{0}\Cycle");
			inputdata.AddFactoryValue(0.5);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(10);
			inputdata.AddFactoryValue(12);
			inputdata.AddFactoryValue(25);
			inputdata.AddFactoryValue(30);
			inputdata.AddFactoryValue(250);	// 50Hz
			inputdata.AddFactoryValue(300);	// 60Hz
			inputHistory.AddInputHistory(this.combo411DipsCycle1, inputdata);
			// Width is set in pixels after registration. Cycle boxes use 65, and the three-decimal
			// time boxes below use 75 or 85.
			this.combo411DipsCycle1.Width = 65;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Dips\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo411DipsUT1, inputdata);

			// Unlike the 4.1.1 Variation level list further down, this dips list starts at 0 as
			// well as 40, 70 and 80.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Dips\Seq{0}\Level", 1);
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(40);
			inputdata.AddFactoryValue(70);
			inputdata.AddFactoryValue(80);
			inputHistory.AddInputHistory(this.combo411DipsLevel1, inputdata);

			// Eight angle presets in 45-degree steps from 0 to 315, using the integer pattern "0"
			// with no decimals.
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo411\Dips\Seq{0}\Angle");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(45);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(135);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(225);
			inputdata.AddFactoryValue(270);
			inputdata.AddFactoryValue(315);
			inputHistory.AddInputHistory(this.combo411DipsAngle1, inputdata);

			// The "0.000" pattern follows .NET custom numeric syntax. Under it, 10 appears as
			// 10.000 and a value such as 0.001 keeps all three digits, where "0.0" would show 0.0.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo411\Dips\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo411DipsInterval1, inputdata);
			this.combo411DipsInterval1.Width = 75;

			// Short interruptions only offer the two long presets. As traced above, 250 and 300
			// cycles are both 5 s at 50 Hz and 60 Hz respectively.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Short\Seq{0}\Cycle");
			inputdata.AddFactoryValue(250); //50
			inputdata.AddFactoryValue(300); //60
			inputHistory.AddInputHistory(this.combo411ShortCycle1, inputdata);
			this.combo411ShortCycle1.Width = 65;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Short\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo411ShortUT1, inputdata);

			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo411\Short\Seq{0}\Angle");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(45);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(135);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(225);
			inputdata.AddFactoryValue(270);
			inputdata.AddFactoryValue(315);
			inputHistory.AddInputHistory(this.combo411ShortAngle1, inputdata);

			// The Short, Dips and Variation blocks each have their own Interval key, so a value
			// typed in one section is stored separately from the same-looking field in another.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo411\Short\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo411ShortInterval1, inputdata);
			this.combo411ShortInterval1.Width = 75;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Variation\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);	
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo411VariationUT1, inputdata);

			// Three level presets with fourth argument 1, below the three presets that follow.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo411\Variation\Seq{0}\Level", 1);
			inputdata.AddFactoryValue(40);
			inputdata.AddFactoryValue(70);
			inputdata.AddFactoryValue(80);
			inputHistory.AddInputHistory(this.combo411VariationLevel1, inputdata);

			// Fall offers 0 as well as 2. The matching 4.3.4 Fall list further down has only 2.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo411\Variation\Seq{0}\Fall");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(2);
			inputHistory.AddInputHistory(this.combo411VariationFall1, inputdata);
			this.combo411VariationFall1.Width = 75;

			// Reduced and Rise each start with a single preset. Anything else shown in the list
			// has to come from history loaded later.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo411\Variation\Seq{0}\Reduced");
			inputdata.AddFactoryValue(1);
			inputHistory.AddInputHistory(this.combo411VariationReduced1, inputdata);
			this.combo411VariationReduced1.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo411\Variation\Seq{0}\Rise");
			inputdata.AddFactoryValue(2);
			inputHistory.AddInputHistory(this.combo411VariationRise1, inputdata);
			this.combo411VariationRise1.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo411\Variation\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo411VariationInterval1, inputdata);
			this.combo411VariationInterval1.Width = 75;

			// 4.1.3
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo413\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo413Repeat, inputdata);

			// Flat
			inputdata = new InputHistoryData(10, "0.00", g_sRegKey + @"\Combo413\Flat\Seq{0}\UT", 2);
			inputdata.AddFactoryValue(0.80);
			inputdata.AddFactoryValue(0.90);
			inputdata.AddFactoryValue(0.95);
			inputHistory.AddInputHistory(this.combo413FlatUT, inputdata);

			// These Flat and Swing time boxes are referenced without this but are the same form
			// fields. They are widened to 85 pixels after registration.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo413\Flat\Seq{0}\Duration");
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(combo413FlatDuration, inputdata);
			combo413FlatDuration.Width = 85;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo413\Flat\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(combo413FlatInterval, inputdata);
			combo413FlatInterval.Width = 85;

			// Swing
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo413\Swing\Seq{0}\Duration");
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(combo413SwingDuration, inputdata);
			combo413SwingDuration.Width = 85;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo413\Swing\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(combo413SwingInterval, inputdata);
			combo413SwingInterval.Width = 85;

			// The swing grid is laid out before its cells are registered. Its headers come from
			// the uni string members, the same source the impedance labels use further down.
			this.dataGrid413Swing.BackgroundColor = Color.White;
			// The three column widths below total 50 + 70 + 85 = 205 pixels, so the grid width of
			// 208 leaves 3 pixels beyond the columns.
			this.dataGrid413Swing.Width = 208;
			this.dataGrid413Swing.Columns[0].HeaderText = uni.Harm;
			this.dataGrid413Swing.Columns[1].HeaderText = uni.Level;		// 2007.1.16
			this.dataGrid413Swing.Columns[2].HeaderText = uni.Angle;		// 2007.1.16
			this.dataGrid413Swing.Columns[0].Width = 50;
			this.dataGrid413Swing.Columns[1].Width = 70;
			this.dataGrid413Swing.Columns[2].Width = 85;
			// SetDataGridStyle is called after the header text and column widths are set.
			SetDataGridStyle(this.dataGrid413Swing);
			// Exactly two rows are created here. The indexers below address rows 0 and 1 and would
			// fail if RowCount were set after them or lowered. The height is measured only after
			// both rows exist.
			this.dataGrid413Swing.RowCount = 2;
			this.dataGrid413Swing.Height = this.getGridHeight(this.dataGrid413Swing) + 2; 

			// 3rd Harm row
			this.dataGrid413Swing[0, 0].Value = "3";
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo413\Swing\Seq{0}\3Leval");
			inputdata.AddFactoryValue(4);
			inputdata.AddFactoryValue(6);
			inputdata.AddFactoryValue(8);
			// A grid cell, not a combo box, is registered here: [1, 0] is the level column of the
			// 3rd-harmonic row. The key name 3Leval is kept exactly as the registry stores it.
			inputHistory.AddInputHistory(this.dataGrid413Swing[1, 0], inputdata);

			// 5th Harm row
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo413\Swing\Seq{0}\5Leval");
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(4);
			inputdata.AddFactoryValue(5);
			inputHistory.AddInputHistory(this.dataGrid413Swing[1, 1], inputdata);

			this.dataGrid413Swing[0, 1].Value = "5";
			// Column 2 holds angles. The 3rd-harmonic row gets the single preset 180 and the
			// 5th-harmonic row gets 0, each under its own key.
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo413\Swing\Seq{0}\3Angle");
			inputdata.AddFactoryValue(180);
			inputHistory.AddInputHistory(this.dataGrid413Swing[2, 0], inputdata);

			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo413\Swing\Seq{0}\5Angle");
			inputdata.AddFactoryValue(0);
			inputHistory.AddInputHistory(this.dataGrid413Swing[2, 1], inputdata);

			// Sweep 
			SetDataGrid413SweepValue();
			// Odd Non multiple of 3rd
			SetDataGrid413OddNonValue();
			// Odd multiple of 3rd
			SetDataGrid413OddValue();
			// Even harmonic
			SetDataGrid413EvenHarmValue();
			// Inter Harmani
			SetDataGrid413InterValue();
			// Meister curve
			SetDataGrid413MeisterValue();

			// 4.1.4
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo414\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo414Repeat, inputdata);
		
			// The UT presets are listed as 100, 90, 110 rather than in ascending order, which
			// keeps 100 as the first registered value.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo414\Voltage\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(110);
			inputHistory.AddInputHistory(this.comboVoltageUT1, inputdata);

			// The three Delta keys share the same symmetric presets (-12, -8, 8, 12) with fourth
			// argument 2. Negative presets are accepted in the same way as positive ones.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo414\Voltage\Seq{0}\Delta1", 2);
			inputdata.AddFactoryValue(-12);
			inputdata.AddFactoryValue(-8);
			inputdata.AddFactoryValue(8);
			inputdata.AddFactoryValue(12);
			inputHistory.AddInputHistory(this.combo414VoltageDelta1, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo414\Voltage\Seq{0}\Delta2", 2);
			inputdata.AddFactoryValue(-12);
			inputdata.AddFactoryValue(-8);
			inputdata.AddFactoryValue(8);
			inputdata.AddFactoryValue(12);
			inputHistory.AddInputHistory(this.combo414VoltageDelta2, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo414\Voltage\Seq{0}\Delta3", 2);
			inputdata.AddFactoryValue(-12);
			inputdata.AddFactoryValue(-8);
			inputdata.AddFactoryValue(8);
			inputdata.AddFactoryValue(12);
			inputHistory.AddInputHistory(this.combo414VoltageDelta3, inputdata);

			// Repetition1 to Repetition3 are separate keys, each with the single preset 5 and a
			// width of 75.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo414\Voltage\Seq{0}\Repetition1");
			inputdata.AddFactoryValue(5);
			inputHistory.AddInputHistory(this.combo414VoltageRepetition1, inputdata);
			this.combo414VoltageRepetition1.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo414\Voltage\Seq{0}\Repetition2");
			inputdata.AddFactoryValue(5);
			inputHistory.AddInputHistory(this.combo414VoltageRepetition2, inputdata);
			this.combo414VoltageRepetition2.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo414\Voltage\Seq{0}\Repetition3");
			inputdata.AddFactoryValue(5);
			inputHistory.AddInputHistory(this.combo414VoltageRepetition3, inputdata);
			this.combo414VoltageRepetition3.Width = 75;

			// UT1 and UT2 store separate histories while offering the same three presets as the
			// Voltage UT box.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo414\Interval\Seq{0}\UT1");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(110);
			inputHistory.AddInputHistory(this.combo414IntervalUT1, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo414\Interval\Seq{0}\UT2");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(110);
			inputHistory.AddInputHistory(this.combo414IntervalUT2, inputdata);

			// Presets 60 and 120 share the 85-pixel width used for the longer three-decimal values
			// in this method.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo414\Interval\Seq{0}\Interval1");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(this.combo414Interval1, inputdata);
			this.combo414Interval1.Width = 85;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo414\Interval\Seq{0}\Interval2");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(this.combo414Interval2, inputdata);
			this.combo414Interval2.Width = 85;


			// 4.1.7
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo417\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo417Repeat, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo417\1P\Seq{0}\Udc");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo417Udc1P, inputdata);

			// The fourth argument is given explicitly as 0 here, unlike the Udc entry above, which
			// omits it.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo417\1P\Seq{0}\Level",0);
			inputdata.AddFactoryValue(2);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputdata.AddFactoryValue(15);
			inputHistory.AddInputHistory(this.combo417Level1P, inputdata);

			// The presets 60, 120, 300 and 600 are 1, 2, 5 and 10 minutes if the unit is seconds,
			// as the existing 10min note implies. The fourth argument 3 is below the four presets.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo417\1P\Seq{0}\Duration", 3);
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(300);
			inputdata.AddFactoryValue(600);	//10min
			inputHistory.AddInputHistory(this.combo417Duration1P, inputdata);
			this.combo417Duration1P.Width = 85;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo417\1P\Seq{0}\Interval");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(300);
			inputdata.AddFactoryValue(600);
			inputHistory.AddInputHistory(this.combo417Interval1P, inputdata);
			this.combo417Interval1P.Width = 85;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo417\3P\Seq{0}\Udc");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo417Udc3P, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo417\3P\Seq{0}\Level", 0);
			inputdata.AddFactoryValue(2);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputdata.AddFactoryValue(15);
			inputHistory.AddInputHistory(this.combo417Level3P, inputdata);

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo417\3P\Seq{0}\Duration", 3);
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(300);
			inputdata.AddFactoryValue(600);	//10min
			inputHistory.AddInputHistory(this.combo417Duration3P, inputdata);
			this.combo417Duration3P.Width = 85;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo417\3P\Seq{0}\Interval");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(300);
			inputdata.AddFactoryValue(600);
			inputHistory.AddInputHistory(this.combo417Interval3P, inputdata);
			this.combo417Interval3P.Width = 85;

			// 4.2.7 Unbalance
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\Ua");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputHistory.AddInputHistory(this.combo427Ua, inputdata);

			// Ubはplus側にしかしないので、Plus側を先に持ってくる。
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\Ub", 5);
			inputdata.AddFactoryValue(66);
			inputdata.AddFactoryValue(87);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(93.5);
			inputdata.AddFactoryValue(95.2);
			inputdata.AddFactoryValue(100);
			inputHistory.AddInputHistory(this.combo427Ub, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\Uc", 5);
			inputdata.AddFactoryValue(71);
			inputdata.AddFactoryValue(74);
			inputdata.AddFactoryValue(80);
			inputdata.AddFactoryValue(87);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(100);
			inputHistory.AddInputHistory(this.combo427Uc, inputdata);

			// Ubはplus側にしかしないので、Plus側を先に持ってくる。
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\UaUbDeg");
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(125);
			inputdata.AddFactoryValue(127);
			inputdata.AddFactoryValue(131);
			inputdata.AddFactoryValue(134);
			inputdata.AddFactoryValue(139);
			inputHistory.AddInputHistory(this.combo427UaUbDeg, inputdata);

			// Ucはplus側にしかしないので、Plus側を先に持ってくる。
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\UaUcDeg", 3);
			inputdata.AddFactoryValue(235);
			inputdata.AddFactoryValue(238);
			inputdata.AddFactoryValue(239);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo427UaUcDeg, inputdata);

			// The 0.1 preset shows as 0.100 under the three-decimal pattern, which is also wide
			// enough for 60.000.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\Duration", 3);
			inputdata.AddFactoryValue(0.1);
			inputdata.AddFactoryValue(2);
			inputdata.AddFactoryValue(15);
			inputdata.AddFactoryValue(30);
			inputdata.AddFactoryValue(60);
			inputHistory.AddInputHistory(this.combo427Duration1, inputdata);
			this.combo427Duration1.Width = 85;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\Interval", 2);
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(300);
			inputdata.AddFactoryValue(600);
			inputHistory.AddInputHistory(this.combo427Interval1, inputdata);
			this.combo427Interval1.Width = 85;

			// The 4.2.7 Repeat entry is registered after the duration fields rather than first. It
			// uses the same presets and fourth argument as every other Repeat entry.
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo427\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo427Repeat, inputdata);

			// refStart and refEnd share the four quarter-turn presets but keep separate keys, so
			// their histories stay separate.
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\refStart");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(270);
			inputHistory.AddInputHistory(this.combo427RefStartPhase, inputdata);

			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo427\Unbalance\Seq{0}\refEnd");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(270);
			inputHistory.AddInputHistory(this.combo427RefEndPhase, inputdata);


			// 4.2.8 Frequency Variation
			inputdata = new InputHistoryData(10, "0.00", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\Freq1");
			inputdata.AddFactoryValue(50);	// 50Hz
			inputdata.AddFactoryValue(60);	// 60Hz
			inputHistory.AddInputHistory(this.combo428f11, inputdata);
			this.combo428f11.Width = 60;

			inputdata = new InputHistoryData(10, "0.00", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\Freq2");
			inputdata.AddFactoryValue(50);	// 50Hz
			inputdata.AddFactoryValue(60);	// 60Hz
			inputHistory.AddInputHistory(this.combo428f21, inputdata);
			this.combo428f21.Width = 60;

			// DeltaF mixes negative and positive presets (-15 to 15) under a one-decimal pattern.
			// The fourth argument 3 is below the six presets.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\DeltaF", 3);
			inputdata.AddFactoryValue(-15);
			inputdata.AddFactoryValue(-6);
			inputdata.AddFactoryValue(-3);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(4);
			inputdata.AddFactoryValue(15);
			inputHistory.AddInputHistory(this.combo428df1, inputdata);
			this.combo428df1.Width = 55;

			// The time fields F1Time, Tp1, Tp2, Duration and Interval all use the three-decimal
			// pattern and a width of 65.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\F1Time");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(this.combo428f12, inputdata);
			this.combo428f12.Width = 65;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\Tp1");
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo428tp1, inputdata);
			this.combo428tp1.Width = 65;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\Tp2");
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo428tp2, inputdata);
			this.combo428tp2.Width = 65;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\Duration");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(this.combo428df2, inputdata);
			this.combo428df2.Width = 65;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo428\FreqVari\Seq{0}\Interval");
			inputdata.AddFactoryValue(60);
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(this.combo428f22, inputdata);
			this.combo428f22.Width = 65;

			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo428\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo428Repeat, inputdata);

			// 4.2.9
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo429\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo429Repeat, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo429\Dips\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo429dipsUT, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo429\Dips\Seq{0}\Level", 1);
			inputdata.AddFactoryValue(40);
			inputdata.AddFactoryValue(70);
			inputHistory.AddInputHistory(this.combo429dipsLevel, inputdata);
			this.combo429dipsLevel.Width = 60;

			// Dips durations run from 0.01 to 1.0. Under "0.000" the smallest shows as 0.010,
			// keeping the third digit that the 0.001 presets below need.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Dips\Seq{0}\Duration");
			inputdata.AddFactoryValue(0.01);
			inputdata.AddFactoryValue(0.03);
			inputdata.AddFactoryValue(0.1);
			inputdata.AddFactoryValue(0.3);
			inputdata.AddFactoryValue(1.0);
			inputHistory.AddInputHistory(this.combo429dipsDuration, inputdata);
			this.combo429dipsDuration.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Dips\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo429dipsInterval, inputdata);
			this.combo429dipsInterval.Width = 75;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo429\Short\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo429ShortUT, inputdata);

			// ValidStringコンボボックスにを作成するためにImpedance用のValidStringは分かりやすいように最後に、その後DefaultValuesを登録している
			string strValid = uni.Low + ";" + uni.High + ";" + uni.High;
			// The label string takes the place of a numeric pattern. It has three
			// semicolon-separated parts: Low, High, High. Read as a .NET three-section numeric
			// format (positive;negative;zero), it would print 1.0 as Low and 0 as High.
			inputdata = new InputHistoryData(10, strValid, g_sRegKey + @"\Combo429\Short\Seq{0}\Impedance", 1);
			inputdata.AddFactoryValue(1.0);
			inputdata.AddFactoryValue(0);
			// AddParseString maps each label back to a number (Low to 1.0, High to 0), matching
			// the two presets above, so a chosen label and its stored value correspond.
			inputdata.AddParseString(uni.Low, 1.0);
			inputdata.AddParseString(uni.High, 0);
			inputHistory.AddInputHistory(this.combo429ShortImpedance, inputdata);

			// Short durations span 0.001 to 1.000, in steps that alternate between 1 and 3 of each
			// decade. Values below one millisecond would round under this pattern.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Short\Seq{0}\Duration");
			inputdata.AddFactoryValue(0.001);
			inputdata.AddFactoryValue(0.003);
			inputdata.AddFactoryValue(0.010);
			inputdata.AddFactoryValue(0.030);
			inputdata.AddFactoryValue(0.100);
			inputdata.AddFactoryValue(0.300);
			inputdata.AddFactoryValue(1.000);
			inputHistory.AddInputHistory(this.combo429ShortDuration, inputdata);
			this.combo429ShortDuration.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Short\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo429ShortInterval, inputdata);
			this.combo429ShortInterval.Width = 75;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo429\Variation\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo429VariUT, inputdata);

			// The Variation level presets include 120 as well as 80 and 85, so this list is not
			// limited to values below 100.
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo429\Variation\Seq{0}\Level", 1);
			inputdata.AddFactoryValue(80);
			inputdata.AddFactoryValue(85);
			inputdata.AddFactoryValue(120);
			inputHistory.AddInputHistory(this.combo429VariLevel, inputdata);
			this.combo429VariLevel.Width = 60;

			// Decreasing and Increasing each start with the single preset 2 and share the 70-pixel
			// width with Reduced.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Variation\Seq{0}\Decreasing");
			inputdata.AddFactoryValue(2);
			inputHistory.AddInputHistory(this.combo429VariDec, inputdata);
			this.combo429VariDec.Width = 70;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Variation\Seq{0}\Reduced");
			inputdata.AddFactoryValue(0.001);
			inputdata.AddFactoryValue(0.003);
			inputdata.AddFactoryValue(0.010);
			inputdata.AddFactoryValue(0.030);
			inputdata.AddFactoryValue(0.100);
			inputdata.AddFactoryValue(0.300);
			inputdata.AddFactoryValue(1.000);
			inputHistory.AddInputHistory(this.combo429VariRed, inputdata);
			this.combo429VariRed.Width = 70;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Variation\Seq{0}\Increasing");
			inputdata.AddFactoryValue(2);
			inputHistory.AddInputHistory(this.combo429VariInc, inputdata);
			this.combo429VariInc.Width = 70;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo429\Variation\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo429VariInterval, inputdata);
			this.combo429VariInterval.Width = 75;

			// 4.3.4
			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo434\Common\Seq{0}\Repeat", 1);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(3);
			inputdata.AddFactoryValue(5);
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo434Repeat, inputdata);

			// Dips
			// MinVoltageを表示している、Display関数がuのため、単位[m]を払って切り替えられるようにしている。
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Dips\Seq{0}\Cycle");
			inputdata.AddFactoryValue(0.5);
			inputdata.AddFactoryValue(1);
			inputdata.AddFactoryValue(10);
			inputdata.AddFactoryValue(12);
			inputdata.AddFactoryValue(25);
			inputdata.AddFactoryValue(30);
			inputdata.AddFactoryValue(250); //50
			inputdata.AddFactoryValue(300); //60
			inputHistory.AddInputHistory(this.combo434DipsCycle, inputdata);
			this.combo434DipsCycle.Width = 65;

			// Vollate SSの設定値の一番目ががコードの中でしていられているため、
			// 一番目には異なる設定値を設定しない。たとえば、周波数は50、60しか登録しない。
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Dips\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo434DipsUT, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Dips\Seq{0}\Level", 1);
			inputdata.AddFactoryValue(40);
			inputdata.AddFactoryValue(70);
			inputdata.AddFactoryValue(80);
			inputHistory.AddInputHistory(this.combo434DipsLevel, inputdata);

			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo434\Dips\Seq{0}\Angle");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(45);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(135);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(225);
			inputdata.AddFactoryValue(270);
			inputdata.AddFactoryValue(315);
			inputHistory.AddInputHistory(this.combo434DipsAngle, inputdata);

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo434\Dips\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo434DipsInterval, inputdata);
			this.combo434DipsInterval.Width = 75;

			// short
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Short\Seq{0}\Cycle");
			inputdata.AddFactoryValue(250);
			inputdata.AddFactoryValue(300);
			inputHistory.AddInputHistory(this.combo434ShortCycle, inputdata);
			this.combo434ShortCycle.Width = 65;

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Short\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo434ShortUT, inputdata);

			inputdata = new InputHistoryData(10, "0", g_sRegKey + @"\Combo434\Short\Seq{0}\Angle");
			inputdata.AddFactoryValue(0);
			inputdata.AddFactoryValue(45);
			inputdata.AddFactoryValue(90);
			inputdata.AddFactoryValue(135);
			inputdata.AddFactoryValue(180);
			inputdata.AddFactoryValue(225);
			inputdata.AddFactoryValue(270);
			inputdata.AddFactoryValue(315);
			inputHistory.AddInputHistory(this.combo434ShortAngle, inputdata);

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo434\Short\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo434ShortInterval, inputdata);
			this.combo434ShortInterval.Width = 75;

			// Variation
			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Variation\Seq{0}\UT");
			inputdata.AddFactoryValue(100);
			inputdata.AddFactoryValue(110);
			inputdata.AddFactoryValue(120);
			inputdata.AddFactoryValue(200);
			inputdata.AddFactoryValue(220);
			inputdata.AddFactoryValue(230);
			inputdata.AddFactoryValue(240);
			inputHistory.AddInputHistory(this.combo434VoltUT, inputdata);

			inputdata = new InputHistoryData(10, "0.0", g_sRegKey + @"\Combo434\Variation\Seq{0}\Level", 1);
			inputdata.AddFactoryValue(40);
			inputdata.AddFactoryValue(70);
			inputdata.AddFactoryValue(80);
			inputHistory.AddInputHistory(this.combo434VoltLevel, inputdata);

			// Fall offers only 2 here, whereas the 4.1.1 Fall list also contains 0.
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo434\Variation\Seq{0}\Fall");
			inputdata.AddFactoryValue(2);
			inputHistory.AddInputHistory(this.combo434VoltFall, inputdata);
			this.combo434VoltFall.Width = 75;

			
			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo434\Variation\Seq{0}\Reduced");
			inputdata.AddFactoryValue(1);
			inputHistory.AddInputHistory(this.combo434VoltReduced, inputdata);
			this.combo434VoltReduced.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo434\Variation\Seq{0}\Rise");
			inputdata.AddFactoryValue(2);
			inputHistory.AddInputHistory(this.combo434VoltRise, inputdata);
			this.combo434VoltRise.Width = 75;

			inputdata = new InputHistoryData(10, "0.000", g_sRegKey + @"\Combo434\Variation\Seq{0}\Interval");
			inputdata.AddFactoryValue(10);
			inputHistory.AddInputHistory(this.combo434VoltInterval, inputdata);
			this.combo434VoltInterval.Width = 75;

			// Loading runs only after every control above has been registered. Exceptions from
			// either call are discarded, and a throw inside LoadRegistryAll also skips
			// SetDefaultValues, so the form opens with whatever state was reached.
			try
			{
				inputHistory.LoadRegistryAll();
				// SetDefaultValues runs after the registry load rather than before it.
				inputHistory.SetDefaultValues();
			}
			catch 
			{
			}


			// The explicit ComboBox type in foreach casts each key, so every key in ComboInput
			// must be a ComboBox, or an InvalidCastException is thrown here, outside the try
			// block.
			foreach (ComboBox combo in inputHistory.ComboInput.Keys)	
			{
				// Handlers are attached after loading and defaults, so events fired while values
				// were being filled in are not routed to them. Each += adds a new subscription, so
				// a second call to this method would make every handler run twice per event.
				combo.SelectionChangeCommitted += new EventHandler(combo_SelectionChangeCommitted);
				combo.Leave += new EventHandler(combo_Leave);
				combo.KeyDown += new KeyEventHandler(combo_KeyDown);
				combo.KeyPress += new KeyPressEventHandler(combo_KeyPress);
			}

		}

		#endregion
	}
}
