/*
 * Draws the voltage-dip, short-interruption and voltage-variation sequence diagrams for two
 * figures, lays out the setting controls around them, and computes three-phase start points on a
 * sine reference. drawFig4_29 and drawFig4_34 share one pattern: a bPainting guard, two 120-entry
 * coordinate tables filled from rect, polylines picked by index from those tables, then control
 * layout and internalRefresh. draw4_34 picks which panel is shown for drawFig4_34 and positions
 * its phase-selection controls. getFirstPos samples a gain-scaled sine table to place the three
 * phase points.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Talvabex
{
	public partial class DrawTools
	{
		/// <summary>
		/// type selects the diagram: 0 draws dips, 1 draws short interruptions, 2 draws voltage
		/// variation. Any other value draws only the dashed reference line and updates the labels.
		/// </summary>
		public void drawFig4_29(Graphics gs, Rectangle rect, int type)
		{
			// bPainting is set on entry and cleared only after internalRefresh, so a paint that
			// arrives while this one is running returns at once and draws nothing.
			if (bPainting)
				return;
			bPainting = true;
			
			mm.labelBaseUT.Text = "UT [V]";
			mm.comboBaseUT.Visible = false;
			mm.labelBaseUT.Visible = false;
			mm.labelBaseFreq.Visible = false;
			mm.comboBaseFreq.Visible = false;

			Color col;
			Pen dashed = new Pen(System.Drawing.Color.Gray, 1);
			dashed.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
			Pen dashedSolid = new Pen(System.Drawing.Color.Gray, 1);
			dashedSolid.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			// The trace is navy while the first sequence tab page is enabled and silver while it
			// is disabled.
			if (mm.tabSeq.TabPages[0].Enabled)
				col = Color.Navy;
			else
				col = Color.Silver;
			Pen linePen = new Pen(col, 2.0F);
			linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			// get_X and get_Y fill these tables from rect. Every point below is picked from them
			// by index, up to 97, so each index must stay below 120.
			int[] x = new int[120];
			int[] y = new int[120];
			get_X(rect, x);
			get_Y(rect, y);
			// Trace for dips: nominal level at y[10], a dip to y[30] between x[29] and x[60], a
			// return, then a second dip to y[45] from x[85].
			Point[] pt429Dips = new Point[]
			{
				new Point( x[0], y[10] ),
				new Point( x[29], y[10] ),
				new Point( x[29], y[30] ),
				new Point( x[60], y[30] ),
				new Point( x[60], y[10] ),
				new Point( x[85], y[10] ),
				new Point( x[85], y[45] ),
				new Point( x[92], y[45] )
			};
			// Short interruptions use the same step times as dips but fall all the way to y[70],
			// the dashed zero line drawn below.
			Point[] pt429Short = new Point[]
			{
				new Point( x[0], y[10] ),
				new Point( x[29], y[10] ),
				new Point( x[29], y[70] ),
				new Point( x[60], y[70] ),
				new Point( x[60], y[10] ),
				new Point( x[85], y[10] ),
				new Point( x[85], y[70] ),
				new Point( x[92], y[70] )
			};
			// Variation is a ramp down from x[15] to x[34], a hold at y[22] until x[53], and a
			// ramp back up ending at x[72].
			Point[] pt429Vari = new Point[]
			{
				new Point( x[0], y[10] ),
				new Point( x[15], y[10] ),
				new Point( x[34], y[22] ),
				new Point( x[53], y[22] ),
				new Point( x[72], y[10] ),
				new Point( x[91], y[10] ),
				new Point( x[95], y[12] )
			};

			// The dashed zero line at y[70] is the lower end of every vertical level arrow
			// (y[70]+1).
			gs.DrawLine(dashed, x[0], y[70], x[95], y[70]);
			// Single-phase two-wire shows a bare "UT". Other wiring methods append the
			// phase-voltage text from uni.
			if (mm.gWiringMethod == meth_1P2W) {
				mm.label429dipsUT1.Text = string.Format("UT");
				mm.label429ShortUT1.Text = string.Format("UT");
				mm.label429VariUT1.Text = string.Format("UT");
			} else {
				mm.label429dipsUT1.Text = string.Format("UT {0}", uni.PhaseVolt);
				mm.label429ShortUT1.Text = string.Format("UT {0}", uni.PhaseVolt);
				mm.label429VariUT1.Text = string.Format("UT {0}", uni.PhaseVolt);
			}
			switch (type) {
				case 0:
					gs.DrawLines(linePen, pt429Dips);
					gs.DrawLine(dashed, x[29], y[30], x[29], y[97]);
					gs.DrawLine(dashed, x[60], y[30], x[60], y[97]);
					gs.DrawLine(dashed, x[85], y[45], x[85], y[97]);

					// The arrow at x[5] spans nominal to zero (UT). The arrow at x[35] spans the
					// dip floor to zero, which is the remaining level.
					drawArrowV(gs, dashedSolid, x[5], y[10], y[70]+1, 0);
					drawArrowV(gs, dashedSolid, x[35], y[30], y[70]+1, 0);
					drawArrowH(gs, dashedSolid, x[29], x[60], y[90], 1, 0);
					drawArrowH(gs, dashedSolid, x[60], x[85], y[90], 1, 0);

					layout_2line(x[6], y[40], mm.label429dipsUT1, mm.combo429dipsUT, mm.label429dipsUT2);
					layout_2line(x[36], y[45], mm.label429dipsLevel1, mm.combo429dipsLevel, mm.label429dipsLevel2);
					{
						int cy = y[90];
						int w;
						int x1;
						w = x[60] - x[29];
						x1 = x[29] + w / 2;
						layoutLabelComboCenter(x1, cy, w, mm.label429dipsDuration1, mm.combo429dipsDuration, mm.label429dipsDuration2);
						// The interval segment is widened by 20 px and its centre shifted right.
						// For x[60]=300 and x[85]=425, w=145 and x1=300+72-5=367, five pixels
						// right of the true midpoint 362.
						w = x[85] - x[60] + 20;
						x1 = x[60] + w / 2 - 5;
						layoutLabelComboCenter(x1, cy, w, mm.label429dipsInterval1, mm.combo429dipsInterval, mm.label429dipsInterval2);
					}
					// Trigger markers sit at the start and end of the first dip, at the top of the
					// diagram.
					if (mm.check429Trigger1Seq1.Checked)
						drawTrigger(gs, x[29], y[5]);
					if (mm.check429Trigger2Seq1.Checked)
						drawTrigger(gs, x[60], y[5]);
					break;
				case 1:
					gs.DrawLines(linePen, pt429Short);
					gs.DrawLine(dashed, x[29], y[70], x[29], y[97]);
					gs.DrawLine(dashed, x[60], y[70], x[60], y[97]);
					gs.DrawLine(dashed, x[85], y[70], x[85], y[97]);

					drawArrowV(gs, dashedSolid, x[5], y[10], y[70] + 1, 0);
					drawArrowH(gs, dashedSolid, x[29], x[60], y[90], 1,0);
					drawArrowH(gs, dashedSolid, x[60], x[85], y[90], 1,0);

					layout_2line(x[6], y[40], mm.label429ShortUT1, mm.combo429ShortUT, mm.label429ShortUT2);
					{
						int cy = y[70];
						int w;
						int x1;
						w = x[60] - x[29];
						x1 = x[29] + w / 2;
						layoutLabelComboUp(x1, cy, w, mm.label429ShortImpedance, mm.combo429ShortImpedance);
						cy = y[90];
						w = x[60] - x[29];
						x1 = x[29] + w / 2;
						layoutLabelComboCenter(x1, cy, w, mm.label429ShortDuration1, mm.combo429ShortDuration, mm.label429ShortDuration2);
						w = x[85] - x[60] + 20;
						x1 = x[60] + w / 2 - 5;
						layoutLabelComboCenter(x1, cy, w, mm.label429ShortInterval1, mm.combo429ShortInterval, mm.label429ShortInterval2);
					}
					if (mm.check429Trigger1Seq1.Checked)
						drawTrigger(gs, x[29], y[5]);
					if (mm.check429Trigger2Seq1.Checked)
						drawTrigger(gs, x[60], y[5]);
					break;
				case 2:
					gs.DrawLines(linePen, pt429Vari);
					gs.DrawLine(dashed, x[15], y[10], x[15], y[97]);
					gs.DrawLine(dashed, x[34], y[22], x[34], y[97]);
					gs.DrawLine(dashed, x[53], y[22], x[53], y[97]);
					gs.DrawLine(dashed, x[72], y[10], x[72], y[97]);
					gs.DrawLine(dashed, x[91], y[10], x[91], y[97]);

					drawArrowV(gs, dashedSolid, x[5], y[10], y[70] + 1, 0);
					drawArrowV(gs, dashedSolid, x[38], y[22], y[70] + 1, 0);
					drawArrowH(gs, dashedSolid, x[15], x[34], y[90], 1, 0);
					drawArrowH(gs, dashedSolid, x[34], x[53], y[90], 1, 0);
					drawArrowH(gs, dashedSolid, x[53], x[72], y[90], 1, 0);
					drawArrowH(gs, dashedSolid, x[72], x[91], y[90], 1, 0);

					layout_2line(x[6], y[40], mm.label429VariUT1, mm.combo429VariUT, mm.label429VariUT2);
					layout_2line(x[39], y[45], mm.label429VariLevel1, mm.combo429VariLevel, mm.label429VariLevel2);
					{
						int cy = y[90];
						int w;
						int x1;
						w = x[34] - x[15];
						x1 = x[15] + w / 2;
						layoutLabelComboCenter(x1, cy, w, mm.label429VariDec1, mm.combo429VariDec, mm.label429VariDec2);
						w = x[53] - x[34];
						x1 = x[34] + w / 2;
						layoutLabelComboCenter(x1, cy, w, mm.label429VariRed1, mm.combo429VariRed, mm.label429VariRed2);
						w = x[72] - x[53];
						x1 = x[53] + w / 2;
						layoutLabelComboCenter(x1, cy, w, mm.label429VariInc1, mm.combo429VariInc, mm.label429VariInc2);
						w = x[91] - x[72];
						x1 = x[72] + w / 2;
						layoutLabelComboCenter(x1, cy, w, mm.label429VariInterval1, mm.combo429VariInterval, mm.label429VariInterval2);
					}
					if (mm.check429Trigger1Seq1.Checked)
						drawTrigger(gs, x[15], y[5]);
					if (mm.check429Trigger2Seq1.Checked)
						drawTrigger(gs, x[34], y[5]);
					if (mm.check429Trigger3Seq1.Checked)
						drawTrigger(gs, x[53], y[5]);
					if (mm.check429Trigger4Seq1.Checked)
						drawTrigger(gs, x[72], y[5]);
					break;
			}
			// Both flags are reset only after the refresh, so repaints raised during
			// internalRefresh are also swallowed by the guard.
			internalRefresh();
			bPainting = false;
		}

		/// <summary>
		/// Shows the one panel whose radio button is checked, positions the phase-selection
		/// controls, and clears combo text selection. It draws nothing; drawFig4_34 does the
		/// drawing.
		/// </summary>
		public void draw4_34()
		{
			mm.picture434Dips.BackColor = Color.Transparent;
			mm.picture434Short.BackColor = Color.Transparent;
			mm.picture434Volt.BackColor = Color.Transparent;
			mm.panel434Dips.Visible = mm.radio434Dips.Checked;
			mm.panel434Short.Visible = mm.radio434Short.Checked;
			mm.panel434Volt.Visible = mm.radio434Voltage.Checked;

			// The phase-selection group is shown only for three-phase wiring, but its layout below
			// runs for every wiring method.
			bool bMultiVoltage = mm.gWiringMethod == meth_3P;
			mm.group434PhaseSelect.Visible = bMultiVoltage;
			mm.group434PhaseSelect.Location = new System.Drawing.Point(5, 70);
			mm.group434PhaseSelect.Width = this.seqLeftPanel[7].Width - 17;
			mm.group434PhaseSelect.Height = 111;
			int cx = 10;
			int cy = 16;
			int h = mm.radio434PhaseVolt.Height;
			// The two voltage-type radios stack from (10,16), each placed one radio height below
			// the previous one.
			mm.radio434PhaseVolt.Location = new System.Drawing.Point(cx, cy);
			cy += h; mm.radio434LineVolt.Location = new System.Drawing.Point(cx, cy);
			cy += h;
			// The Ua/Ub/Uc check boxes are indented 22 px, start 2 px lower, and step one pixel
			// less than a radio height.
			cx += 22;
			cy += 2;
			h = mm.radio434PhaseVolt.Height - 1;
			mm.check434PhaseSelectUa.Location = new System.Drawing.Point(cx, cy);
			cy += h;
			mm.check434PhaseSelectUb.Location = new System.Drawing.Point(cx, cy);
			cy += h;
			mm.check434PhaseSelectUc.Location = new System.Drawing.Point(cx, cy);
			cy += h;
			cx = 5;
			// Here h still holds the check-box step, so the line-voltage panel starts one step
			// below the line-voltage radio.
			mm.panel434LineVoltSelect.Location = new System.Drawing.Point(cx, mm.radio434LineVolt.Location.Y + h);
			// The width reads the Uab radio's current location, before that radio is repositioned
			// further down. After the first call that location is x=21.
			mm.panel434LineVoltSelect.Width = mm.radio434PhaseSelectUab.Location.X + mm.radio434PhaseSelectUab.Width + 3;
			mm.panel434LineVoltSelect.Height = mm.group434PhaseSelect.Height - mm.panel434LineVoltSelect.Location.Y - 3;
			cx += 16;
			// Inside the panel the coordinates restart: the Uab/Ubc/Uca radios stack from y=1 at
			// x=21.
			cy = 1; h = mm.radio434PhaseSelectUab.Height;
			mm.radio434PhaseSelectUab.Location = new System.Drawing.Point(cx, cy);
			cy += h;
			mm.radio434PhaseSelectUbc.Location = new System.Drawing.Point(cx, cy);
			cy += h;
			mm.radio434PhaseSelectUca.Location = new System.Drawing.Point(cx, cy);
			cy += h;

			// The copy button sits just right of the line-voltage panel, with its bottom 3 px
			// above the panel's bottom edge.
			cx = mm.panel434LineVoltSelect.Location.X + mm.panel434LineVoltSelect.Width;
			cy = mm.panel434LineVoltSelect.Location.Y + mm.panel434LineVoltSelect.Height - mm.button434PheseSelectCopy.Height - 3;
			mm.button434PheseSelectCopy.Location = new System.Drawing.Point(cx, cy);

			// The three radios are checked independently. A panel is brought to front and docked
			// only when its own radio is checked.
			if (mm.radio434Dips.Checked) {
				mm.panel434Dips.BringToFront();
				mm.panel434Dips.Dock = DockStyle.Fill;
				mm.picture434Dips.Dock = DockStyle.Fill;
				// Setting SelectionLength to 0 removes the highlighted text that a combo can show
				// after it gets focus or a new value.
				mm.combo434DipsUT.SelectionLength = 0;
				mm.combo434DipsLevel.SelectionLength = 0;
				mm.combo434DipsAngle.SelectionLength = 0;
				mm.combo434DipsCycle.SelectionLength = 0;
				mm.combo434DipsInterval.SelectionLength = 0;
				// Dips and short interruptions each mark two trigger points, so only the first two
				// trigger check boxes are visible.
				mm.check434Trigger1Seq1.Visible = true;
				mm.check434Trigger2Seq1.Visible = true;
				mm.check434Trigger3Seq1.Visible = false;
				mm.check434Trigger4Seq1.Visible = false;
			}
			if (mm.radio434Short.Checked) {
				mm.panel434Short.BringToFront();
				mm.panel434Short.Dock = DockStyle.Fill;
				mm.picture434Short.Dock = DockStyle.Fill;
				mm.combo434ShortUT.SelectionLength = 0;
				mm.combo434ShortAngle.SelectionLength = 0;
				mm.combo434ShortCycle.SelectionLength = 0;
				mm.combo434ShortInterval.SelectionLength = 0;
				mm.check434Trigger1Seq1.Visible = true;
				mm.check434Trigger2Seq1.Visible = true;
				mm.check434Trigger3Seq1.Visible = false;
				mm.check434Trigger4Seq1.Visible = false;
			}
			if (mm.radio434Voltage.Checked) {
				mm.panel434Volt.BringToFront();
				mm.panel434Volt.Dock = DockStyle.Fill;
				mm.picture434Volt.Dock = DockStyle.Fill;
				mm.combo434VoltUT.SelectionLength = 0;
				mm.combo434VoltLevel.SelectionLength = 0;
				mm.combo434VoltFall.SelectionLength = 0;
				mm.combo434VoltReduced.SelectionLength = 0;
				mm.combo434VoltRise.SelectionLength = 0;
				mm.combo434VoltInterval.SelectionLength = 0;
				// Voltage variation marks four step edges in drawFig4_34 case 2, so all four
				// trigger check boxes are shown.
				mm.check434Trigger1Seq1.Visible = true;
				mm.check434Trigger2Seq1.Visible = true;
				mm.check434Trigger3Seq1.Visible = true;
				mm.check434Trigger4Seq1.Visible = true;
			}
		}

		/// <summary>
		/// Same guard and coordinate-table pattern as drawFig4_29. Here each type draws an upper
		/// trace and a mirrored lower trace about the dashed centre line at y[45], and it also
		/// shows the base-frequency controls.
		/// </summary>
		public void drawFig4_34(Graphics gs, Rectangle rect, int type)
		{
			if (bPainting)
				return;
			bPainting = true;
			
			mm.labelBaseUT.Text = "UT [V]";
			mm.comboBaseUT.Visible = false;
			mm.labelBaseUT.Visible = false;
			mm.labelBaseFreq.Visible = true;
			mm.comboBaseFreq.Visible = true;

			Color col;
			Pen dashed = new Pen(System.Drawing.Color.Gray, 1);
			dashed.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
			Pen dashedSolid = new Pen(System.Drawing.Color.Gray, 1);
			dashedSolid.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			SolidBrush waveBrush = new SolidBrush(System.Drawing.Color.Red);
			if (mm.tabSeq.TabPages[0].Enabled)
				col = Color.Navy;
			else
				col = Color.Silver;
			Pen linePen = new Pen(col, 2.0F);
			linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			int[] x = new int[120];
			int[] y = new int[120];
			get_X(rect, x);
			get_Y(rect, y);
			// Upper dip trace: nominal at y[5], dipping to y[25] between x[29] and x[65], then
			// again from x[90].
			Point[] pt434Dips = new Point[]
			{
				new Point( x[0], y[5] ),
				new Point( x[29], y[5] ),
				new Point( x[29], y[25] ),
				new Point( x[65], y[25] ),
				new Point( x[65], y[5] ),
				new Point( x[90], y[5] ),
				new Point( x[90], y[25] ),
				new Point( x[95], y[25] )
			};
			// The lower trace mirrors the upper one about y[45]: y[85] against y[5], y[65] against
			// y[25].
			Point[] pt434DipsVari = new Point[]
			{
				new Point( x[0], y[85] ),
				new Point( x[29], y[85] ),
				new Point( x[29], y[65] ),
				new Point( x[65], y[65] ),
				new Point( x[65], y[85] ),
				new Point( x[90], y[85] ),
				new Point( x[90], y[65] ),
				new Point( x[95], y[65] ),
			};
			// For short interruptions both traces drop onto the centre line y[45], which is a
			// level of zero.
			Point[] pt434Short = new Point[]
			{
				new Point( x[0], y[5] ),
				new Point( x[29], y[5] ),
				new Point( x[29], y[45] ),
				new Point( x[65], y[45] ),
				new Point( x[65], y[5] ),
				new Point( x[90], y[5] ),
				new Point( x[90], y[45] ),
				new Point( x[95], y[45] )
			};
			// Mirrored lower trace for short interruptions; both traces meet at y[45] during each
			// interruption.
			Point[] pt434ShortVari = new Point[]
			{
				new Point( x[0], y[85] ),
				new Point( x[29], y[85] ),
				new Point( x[29], y[45] ),
				new Point( x[65], y[45] ),
				new Point( x[65], y[85] ),
				new Point( x[90], y[85] ),
				new Point( x[90], y[45] ),
				new Point( x[95], y[45] )
			};
			Point[] pt434Vari = new Point[]
			{
				new Point( x[0], y[5] ),
				new Point( x[10], y[5] ),
				new Point( x[30], y[25] ),
				new Point( x[50], y[25] ),
				new Point( x[70], y[5] ),
				new Point( x[90], y[5] ),
				new Point( x[95], y[10] )
			};
			Point[] pt434VariVari = new Point[]
			{
				new Point( x[0], y[85] ),
				new Point( x[10], y[85] ),
				new Point( x[30], y[65] ),
				new Point( x[50], y[65] ),
				new Point( x[70], y[85] ),
				new Point( x[90], y[85] ),
				new Point( x[95], y[80] )
			};

			// The centre line at y[45] is the axis the upper and lower traces mirror about.
			gs.DrawLine(dashed, x[0], y[45], x[95], y[45]);

			if (mm.gWiringMethod == meth_1P2W) {
				mm.label434DipsUT1.Text = string.Format("UT");
				mm.label434ShortUT1.Text = string.Format("UT");
				mm.label434VoltUT1.Text = string.Format("UT");
			} else {
				mm.label434DipsUT1.Text = string.Format("UT {0}", uni.PhaseVolt);
				mm.label434ShortUT1.Text = string.Format("UT {0}", uni.PhaseVolt);
				mm.label434VoltUT1.Text = string.Format("UT {0}", uni.PhaseVolt);
			}
			// The level label depends on the wiring method. Three-phase takes line- or phase-level
			// text from the radio choice; 1P3W appends uni.sou to the phase level; other methods
			// show the plain phase level. Type 1 has no level control and keeps its label.
			if (type == 0) {
				if (mm.gWiringMethod == meth_3P) {
					if (mm.radio434LineVolt.Checked) {
						mm.label434DipsLevel1.Text = uni.LevelLine;
					} else {
						mm.label434DipsLevel1.Text = uni.LevelPhase + uni.sou;
					}
				} else if (mm.gWiringMethod == meth_1P3W) {
					mm.label434DipsLevel1.Text = uni.LevelPhase + uni.sou;
				} else {
					mm.label434DipsLevel1.Text = uni.LevelPhase;
				}
			} else if (type == 2) {
				if (mm.gWiringMethod == meth_3P) {
					if (mm.radio434LineVolt.Checked) {
						mm.label434VariLevel.Text = uni.LevelLine;
					} else {
						mm.label434VariLevel.Text = uni.LevelPhase + uni.sou;
					}
				} else if (mm.gWiringMethod == meth_1P3W) {
					mm.label434VariLevel.Text = uni.LevelPhase + uni.sou;
				} else {
					mm.label434VariLevel.Text = uni.LevelPhase;
				}
			}
			switch (type) {
				case 0:
					{
						gs.DrawLines(linePen, pt434Dips);
						gs.DrawLines(linePen, pt434DipsVari);
						// The short diagonal leads from the dip onset to where the phase-angle
						// controls are placed at x[34]+5, y[95].
						gs.DrawLine(dashedSolid, x[29], y[85],
							x[34], y[95] - 3);
						drawArrowV(gs, dashedSolid, x[5], y[5], y[85], 0);
						drawArrowV(gs, dashedSolid, x[38], y[25], y[65], 0);
						// The cycle and interval arrows run along y[18]-2, between the upper trace
						// levels.
						drawArrowH(gs, dashedSolid, x[29], x[65], y[18] - 2, 2, 0);
						drawArrowH(gs, dashedSolid, x[65], x[90], y[18] - 2, 2, 0);
						// The wait-phase-angle arrow ends at the dip onset x[29] and is as long as
						// its label's width less 5 px. The label is then placed 2 px left of the
						// arrow's start at y[92].
						int xall = mm.label434DipsWaitPhaseAngle.Width - 5;
						drawArrowH(gs, dashedSolid, x[29] - xall, x[29], y[90], 0, 0);
						if (mm.check434Trigger1Seq1.Checked)
							drawTrigger(gs, x[29], y[5]);
						if (mm.check434Trigger2Seq1.Checked)
							drawTrigger(gs, x[65], y[5]);

						// The layout calls below are skipped when the UT combo already lies within
						// 2 px of (x[8], y[45]+2). The break leaves the switch, so internalRefresh
						// still runs.
						int posX = x[8];
						int posY = y[45] + 2;
						if (Math.Abs(mm.combo434DipsUT.Location.X - posX) < 2 && Math.Abs(mm.combo434DipsUT.Location.Y - posY) < 2)
							break;

						layoutLabelComboLabelLeft(x[5] + 5, y[45], mm.label434DipsUT1, mm.combo434DipsUT, mm.label434DipsUT2, mm.label434DipsUt_LineVolt);
						// The final argument 7.0 is passed through unchanged to
						// layoutLabelComboLeftCenter.
						layoutLabelComboLeftCenter(x[38] + 5, y[45], mm.label434DipsLevel1, mm.combo434DipsLevel, mm.label434DipsLevel2, 7.0);
						layoutLabelComboLabelLeft(x[34] + 5, y[95], mm.label434DipsAngle1, mm.combo434DipsAngle, mm.label434DipsAngle2, mm.label434DipsAngleAB_Line);
						int w = x[65] - x[29];
						// The cycle controls are centred over the dip segment. For x[29]=200 and
						// x[65]=440, w=240 and the centre is 320.
						layoutLabelComboLabelCenter(x[29] + w / 2, y[18], w, mm.label434DipsCycle1, mm.combo434DipsCycle, mm.label434DipsCycle2, mm.label434Dips_sec);
						w = x[90] - x[65];
						layoutLabelComboCenter(x[65] + w / 2, y[18] - 2, w, mm.label434DipsInterval1, mm.combo434DipsInterval, mm.label434DipsInterval2);
						mm.label434DipsWaitPhaseAngle.Location = new Point(x[29] - xall - 2, y[92]);
					}
					break;
				case 1:
					{
						gs.DrawLines(linePen, pt434Short);
						gs.DrawLines(linePen, pt434ShortVari);
						gs.DrawLine(dashedSolid, x[29], y[85],
							x[34], y[95] - 3);
						drawArrowV(gs, dashedSolid, x[5], y[5], y[85], 0);
						drawArrowH(gs, dashedSolid, x[29], x[65], y[18] - 2, 2, 0);
						drawArrowH(gs, dashedSolid, x[65], x[90], y[18] - 2, 2, 0);
						int xall = mm.label434ShortWaitPhaseAngle.Width - 5;
						drawArrowH(gs, dashedSolid, x[29] - xall, x[29], y[90], 0, 0);
						if (mm.check434Trigger1Seq1.Checked)
							drawTrigger(gs, x[29], y[5]);
						if (mm.check434Trigger2Seq1.Checked)
							drawTrigger(gs, x[65], y[5]);

						int posX = x[8];
						int posY = y[45] + 2;
						if (Math.Abs(mm.combo434ShortUT.Location.X - posX) < 2 && Math.Abs(mm.combo434ShortUT.Location.Y - posY) < 2)
							break;

						layoutLabelComboLabelLeft(x[5] + 5, y[45], mm.label434ShortUT1, mm.combo434ShortUT, mm.label434ShortUT2,mm.label434ShortUt_LineVolt);
						layoutLabelComboLabelLeft(x[34] + 5, y[95], mm.label434ShortAngle1, mm.combo434ShortAngle, mm.label434ShortAngle2, mm.label434ShortAngleAB_Line);

						int w = x[65] - x[29];
						layoutLabelComboLabelCenter(x[29] + w / 2, y[18], w, mm.label434ShortCycle1, mm.combo434ShortCycle, mm.label434ShortCycle2, mm.label434Short_sec);
						w = x[90] - x[65];
						layoutLabelComboCenter(x[65] + w / 2, y[18] - 2, w, mm.label434ShortInterval1, mm.combo434ShortInterval, mm.label434ShortInterval2);
						mm.label434ShortWaitPhaseAngle.Location = new Point(x[29] - xall - 2, y[92]);
					}
					break;
				case 2:
					{
						gs.DrawLines(linePen, pt434Vari);
						gs.DrawLines(linePen, pt434VariVari);
						drawArrowV(gs, dashedSolid, x[5], y[5], y[85], 0);
						drawArrowV(gs, dashedSolid, x[38], y[25], y[65], 0);
						// The vertical guides at x[10], x[30], x[50], x[70] and x[90] bound the
						// fall, reduced, rise and interval segments, measured by the arrows at
						// y[90].
						gs.DrawLine(dashedSolid, x[10], y[85], x[10], y[95]);
						gs.DrawLine(dashedSolid, x[30], y[65], x[30], y[95]);
						gs.DrawLine(dashedSolid, x[50], y[65], x[50], y[95]);
						gs.DrawLine(dashedSolid, x[70], y[85], x[70], y[95]);
						gs.DrawLine(dashedSolid, x[90], y[85], x[90], y[95]);
						drawArrowH(gs, dashedSolid, x[10], x[30], y[90], 1, 0);
						drawArrowH(gs, dashedSolid, x[30], x[50], y[90], 1, 0);
						drawArrowH(gs, dashedSolid, x[50], x[70], y[90], 1, 0);
						drawArrowH(gs, dashedSolid, x[70], x[90], y[90], 1, 0);
						if (mm.check434Trigger1Seq1.Checked)
							drawTrigger(gs, x[10], y[5]);
						if (mm.check434Trigger2Seq1.Checked)
							drawTrigger(gs, x[30], y[5]);
						if (mm.check434Trigger3Seq1.Checked)
							drawTrigger(gs, x[50], y[5]);
						if (mm.check434Trigger4Seq1.Checked)
							drawTrigger(gs, x[70], y[5]);

						int posX = x[8];
						int posY = y[45] + 2;
						if (Math.Abs(mm.combo434VoltUT.Location.X - posX) < 2 && Math.Abs(mm.combo434VoltUT.Location.Y - posY) < 2)
							break;

						layoutLabelComboLabelLeft(x[5] + 5, y[45], mm.label434VoltUT1, mm.combo434VoltUT, mm.label434VoltUT2, mm.label434VariUt_LineVolt);
						layoutLabelComboLeftCenter(x[38] + 5, y[45], mm.label434VariLevel, mm.combo434VoltLevel, mm.label434VoltLevel2, 7.0);
						// The controls sit one label height plus 5 px below the arrows.
						int cy = y[90] + mm.label434VoltFall1.Height + 5;
						{
							// Each combo is centred in its segment by subtracting half the combo
							// width. For x[10]=100, x[30]=300 and a 60 px combo, x1=200-30=170.
							int w = x[30] - x[10];
							int x1 = x[10] + w / 2;
							x1 -= mm.combo434VoltFall.Width / 2;
							layoutLabelComboLeftCenter(x1, cy, mm.label434VoltFall1, mm.combo434VoltFall, mm.label434VoltFall2, 1);
							w = x[50] - x[30];
							x1 = x[30] + w / 2;
							x1 -= mm.combo434VoltReduced.Width / 2;
							layoutLabelComboLeftCenter(x1, cy, mm.label434VoltReduced1, mm.combo434VoltReduced, mm.label434VoltReduced2, 1);
							w = x[70] - x[50];
							x1 = x[50] + w / 2;
							x1 -= mm.combo434VoltRise.Width / 2;
							layoutLabelComboLeftCenter(x1, cy, mm.label434VoltRise1, mm.combo434VoltRise, mm.label434VoltRise2, 1);
							w = x[90] - x[70];
							x1 = x[70] + w / 2;
							x1 -= mm.combo434VoltInterval.Width / 2;
							layoutLabelComboLeftCenter(x1, cy, mm.label434VoltInterval1, mm.combo434VoltInterval, mm.label434VoltInterval2, 1);
						}
					}
					break;
			}
			internalRefresh();
			bPainting = false;
		}

		/// <summary>
		/// Uses full amplitude (100 %) and a start angle of 0°.
		/// </summary>
		public void getFirstPos(PictureBox pic, int seq, ref dpos stPos)
		{
			getFirstPos(pic, seq, 100.0, 0.0, ref stPos);
		}
		/// <summary>
		/// Places the three phase points at the wave's zero x, with y taken from a sine sampled at
		/// dDeg and scaled by dPer percent. stPos receives the result.
		/// </summary>
		public void getFirstPos(PictureBox pic, int seq, double dPer,double dDeg,ref dpos stPos)
		{
			double width = pic.ClientSize.Width;
			double hight = pic.ClientSize.Height;
			posxy zero = getWaveZero(pic);
			double srcZeroX = zero.x;
			double zeroY = zero.y;
			// The table holds 5×1024 samples, 1024 per 360°, so it spans five periods. This lets
			// the index plus the phase offsets read ahead without wrapping.
			double[] data = new double[1024 * 5];
			double pointX;
			double pointY;
			double val;
			double sinVal;
			double gain = getRefGain(pic);
			double drawGain = gain;

			// Each sample is sin(i·360/1024 degrees) times getRefGain(pic). For i=256 (90°) the
			// value is exactly the gain.
			for (int i = 0; i < data.Length; i++) {
				val = (i * 360.0) / 1024.0;
				sinVal = (val * Math.PI) / 180.0;
				pointY = Math.Sin(sinVal);
				data[i] = (pointY * drawGain);
			}

			// data[0] is sin(0)·gain = 0, so y_zero_1 equals the wave's zero y. Positive samples
			// are added to it, which moves them down in screen coordinates.
			double y_zero_1 = zeroY - data[0];
			dpos drawPos = new dpos();
			dpos pos_uf1 = new dpos();
			dpos pos_i_u1 = new dpos();
			dpos pos_i_v1 = new dpos();
			drawPos.ax = srcZeroX;
			drawPos.bx = srcZeroX;
			drawPos.cx = srcZeroX;
			// Converts degrees to a table index. For dDeg=90 the index is 256. dDeg must be
			// non-negative and the index plus 682 must stay below 5120, which means dDeg below
			// about 1560°.
			int drawWaveSeq = (int)((dDeg * 1024.0) / 360.0);
			drawPos.ay = (float)(data[drawWaveSeq] * dPer / 100.0) + y_zero_1;
			// B reads 1024·2/3 = 682 samples ahead (integer division, about 240°). C reads 1024/3
			// = 341 samples ahead (about 120°).
			drawPos.by = (float)(data[drawWaveSeq + 1024 * 2 / 3] * dPer / 100.0) + y_zero_1;
			drawPos.cy = (float)(data[drawWaveSeq + 1024 / 3] * dPer / 100.0) + y_zero_1;
			// The n fields store only each phase's fixed table offset (0, 682, 341), not the start
			// index from dDeg.
			drawPos.na = 0;
			drawPos.nb = 1024 * 2 / 3;
			drawPos.nc = 1024 / 3;
			// The result is copied field by field into the caller's stPos; its other fields are
			// left as they were.
			stPos.ax = drawPos.ax;
			stPos.ay = drawPos.ay;
			stPos.na = drawPos.na;
			stPos.bx = drawPos.bx;
			stPos.by = drawPos.by;
			stPos.nb = drawPos.nb;
			stPos.cx = drawPos.cx;
			stPos.cy = drawPos.cy;
			stPos.nc = drawPos.nc;
		}
	}
}
