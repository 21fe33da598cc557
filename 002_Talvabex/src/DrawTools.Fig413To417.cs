/*
 * Draws three families of test-waveform diagrams onto a Graphics and moves the form's labels,
 * combo boxes and grids (reached through mm) so they sit beside the drawn shapes. Each drawFig
 * method sets the bPainting flag, builds pens whose colour depends on whether the first tabSeq
 * page is enabled, fills the x/y coordinate tables from rect, branches on type, then calls
 * internalRefresh and clears the flag. draw4_14 and draw4_17 show, dock and bring forward the
 * panel picked by the radio buttons. drawFig4_17_Ripple1P draws the waveform and stores the
 * positions it found in the shared ax fields, which drawFig4_17 then reads to place guide lines,
 * arrows and controls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvabex
{
    partial class DrawTools
    {
        /// <summary>
        /// Draws one variant of figure 4.13, chosen by type, into rect. Type 0 is a curve with
        /// flattened peaks, type 1 is a swinging curve with a data grid at its end, and types 2 to
        /// 7 only resize a data grid through mm; any other type draws nothing but still refreshes.
        /// </summary>
        public void drawFig4_13(Graphics gs, Rectangle rect, int type)
        {
            // A call made while a paint from this class is in progress returns at once. Without
            // it, moving controls below could raise a repaint that runs this method again.
            if (bPainting)
                return;
            bPainting = true;
            int dx, dy, dz;
            // Single-phase two-wire wiring gets a plain label; other wirings add uni.PhaseVolt to
            // the label text.
            if (mm.gWiringMethod == meth_1P2W)
                mm.labelBaseUT.Text = "U1 [V]";
            else
                mm.labelBaseUT.Text = string.Format("U1 {0}[V]", uni.PhaseVolt);
            mm.comboBaseUT.Visible = true;
            mm.labelBaseUT.Visible = true;
            mm.labelBaseFreq.Visible = true;
            mm.comboBaseFreq.Visible = true;
            
            Pen penDot = new Pen(Color.Gray, 1);
            penDot.DashStyle = DashStyle.DashDot;
            Pen penSolid = new Pen(Color.Gray, 1);
            penSolid.DashStyle = DashStyle.Solid;
            Color color = Color.Navy;
            // Navy when the first sequence tab is enabled and silver otherwise, so the waveform
            // looks greyed out on a disabled tab.
            if (mm.tabSeq.TabPages[0].Enabled == true)
                color = Color.Navy;
            else
                color = Color.Silver;
            Pen penWiery = new Pen(color, 2);
            penWiery.DashStyle = DashStyle.Solid;

            // Every figure coordinate below is taken by index from these tables, which get_X and
            // get_Y fill from rect. The highest index used in this file is 96, within the 120
            // entries.
            Int32[] x = new Int32[120];
            Int32[] y = new Int32[120];
            get_X(rect, x);
            get_Y(rect, y);

            // The dash-dot curves p5 and p6 start and end at the same points as the flat segments
            // drawn in case 0 (x20 to x32 at y19, x49 to x61 at y73). This shows the rounded shape
            // behind the clipped one, and p7 continues the dashed trace after the solid wire ends.
            Point[] p5 = { new Point(x[20], y[19]), new Point(x[24], y[11]), new Point(x[28], y[11]), new Point(x[32], y[19]) };
            Point[] p6 = { new Point(x[49], y[73]), new Point(x[53], y[81]), new Point(x[57], y[81]), new Point(x[61], y[73]) };
            Point[] p7 = { new Point(x[73], y[35]), new Point(x[78], y[20]), new Point(x[82], y[11]), new Point(x[86], y[11]), new Point(x[91], y[22]) };

            // The solid path is assembled from p8, the top flat, p9, the bottom flat and p10, and
            // each piece starts where the previous one ends.
            Point[] p8 = { new Point(x[ 1], y[80]), new Point(x[ 8], y[56]), new Point(x[14], y[36]), new Point(x[20], y[19]) };
            Point[] p9 = { new Point(x[32], y[19]), new Point(x[37], y[35]), new Point(x[43], y[55]), new Point(x[49], y[73]) };
            Point[] p10= { new Point(x[61], y[73]), new Point(x[67], y[55]), new Point(x[73], y[35])};

            // Twenty points passed to one DrawCurve call for type 1. Its last point, (x71, y20),
            // also anchors the swing data grid.
            Point[] p11 = {
                new Point(x[1], y[70]), new Point(x[4], y[60]), new Point(x[10], y[30]), new Point(x[12], y[20]),
                new Point(x[16], y[15]), new Point(x[20],  y[7]), new Point(x[23],  y[7]), new Point(x[27], y[15]),
                new Point(x[31], y[20]), new Point(x[33], y[30]), new Point(x[38], y[60]), new Point(x[41], y[70]),
                new Point(x[45], y[75]), new Point(x[49], y[82]), new Point(x[52], y[82]), new Point(x[56], y[75]),
                new Point(x[60], y[70]), new Point(x[62], y[60]), new Point(x[68], y[30]), new Point(x[71], y[20])
            };
            switch(type) {
                case 0:
                    // Dash-dot horizontal reference line at y45, across nearly the full width.
                    gs.DrawLine(penDot, x[0], y[45], x[95], y[45]);
                    gs.DrawCurve(penDot, p5);
                    gs.DrawCurve(penDot, p6);
                    gs.DrawCurve(penDot, p7);

                    // Solid waveform order: rise to the top flat, fall to the bottom flat, then
                    // rise again up to x73.
                    gs.DrawCurve(penWiery, p8);
                    gs.DrawCurve(penWiery, p9);
                    gs.DrawLine(penWiery, x[20], y[19], x[32], y[19]);
                    gs.DrawCurve(penWiery, p10);
                    gs.DrawLine(penWiery, x[49], y[73], x[61], y[73]);

                    // Two arrows along y95 split the time axis at x72. The first span is used for
                    // the duration controls and the second for the interval controls placed below.
                    drawArrowH(gs, penSolid, x[1], x[72], y[95], 0, 0);
                    drawArrowH(gs, penSolid, x[72], x[96], y[95], 0, 0);
                    // The vertical arrow at x13 spans from the top guide line at y10 to the bottom
                    // guide line at y82, both drawn next.
                    drawArrowV(gs, penSolid, x[13], y[10], y[82], 0);
                    gs.DrawLine(penSolid, x[10], y[10], x[37], y[10]);
                    gs.DrawLine(penSolid, x[10], y[82], x[66], y[82]);
                    // Short leader from the end of the top flat out to x40, where the flat-level
                    // combo is placed.
                    gs.DrawLine(penSolid, x[32], y[19], x[40], y[19]);

                    if (mm.check413Trigger1Seq1.Checked)
                        drawTrigger(gs, x[2], y[5]);
                    if (mm.check413Trigger2Seq1.Checked)
                        drawTrigger(gs, x[73], y[5]);

                    // Half the label height is subtracted so the label is vertically centred on
                    // the y10 guide line.
                    mm.label413FlatUT1.Location = new Point(x[37], y[10] - mm.label413FlatUT1.Height / 2);
                    layoutComboLabel1line(x[40] + 5, y[19], mm.combo413FlatUT, mm.label413FlatUT2);

                    // dx is the midpoint of the duration span x1..x72 and dz is its full width.
                    // For example, x1=10 and x72=730 give dz=720 and dx=370.
                    dy = y[95];
                    dz = x[72] - x[1];
                    dx = x[1] + dz / 2;
                    layoutLabelComboCenter(dx, dy, dz, mm.label413FaltDuration, mm.combo413FlatDuration, mm.label413FlatHmsDuration);

                    // The interval span is widened by 20 and its centre moved 5 left. For example,
                    // x72=720 and x96=960 give dz=260 and dx=720+130-5=845.
                    dz = x[96] - x[72] + 20;
                    dx = x[72] + dz / 2 - 5;
                    layoutLabelComboCenter(dx, dy, dz, mm.label413FlatInterval, mm.combo413FlatInterval, mm.label413FlatHmsInterval);
                    
                    break;
                case 1:
                    gs.DrawLine(penDot, x[0], y[45], x[95], y[45]);
                    gs.DrawCurve(penWiery, p11);

                    drawArrowH(gs, penSolid, x[1], x[71], y[95], 0, 0);
                    drawArrowH(gs, penSolid, x[71], x[96], y[95], 0, 0);
                    drawArrowV(gs, penSolid, x[13], y[6], y[84], 0);

                    if (mm.check413Trigger1Seq1.Checked)
                        drawTrigger(gs, x[1], y[5]);
                    if (mm.check413Trigger2Seq1.Checked)
                        drawTrigger(gs, x[71], y[5]);

                    dy = y[95];
                    dz = x[71] - x[1];
                    dx = x[1] + dz / 2;
                    layoutLabelComboCenter(dx, dy, dz, mm.label413SwingDuration, mm.combo413SwingDuration, mm.label413SwingHmsDuration);

                    dz = x[96] - x[71] + 20;
                    dx = x[71] + dz / 2 - 5;
                    layoutLabelComboCenter(dx, dy, dz, mm.label413SwingInterval, mm.combo413SwingInterval, mm.label413SwingHmsInterval);

                    DataGridView gridSwing = mm.dataGrid413Swing;
                    // The grid is placed above the curve's last point: a third of its width to the
                    // left of the point, with its bottom edge 5 pixels below it. For example, with
                    // the last point at (710, 200) and a 300x120 grid, dx=610 and dy=85.
                    dx = p11[p11.Length - 1].X - gridSwing.Width / 3;
                    dy = p11[p11.Length - 1].Y - gridSwing.Height + 5;
                    // Clamped so the grid's right edge stays 20 pixels inside rect. With
                    // rect.Right=800 and width 300, dx is limited to 480. The top edge is also
                    // kept at least 5 pixels below y5.
                    if (dx > rect.Right - gridSwing.Width - 20)
                        dx = rect.Right - gridSwing.Width - 20;
                    if (dy < y[5] + 5)
                        dy = y[5] + 5;
                    mm.dataGrid413Swing.Location = new Point(dx, dy);

                    break;
                case 2:
                    // Cases 2 to 7 draw nothing here; each only hands rect to a sizing method on
                    // mm.
                    mm.SetDataGrid413SweepSize(rect);
                    break;
                case 3:
                    mm.SetDataGrid413OddNonSize(rect);
                    break;
                case 4:
                    mm.SetDataGrid413OddSize(rect);
                    break;
                case 5:
                    mm.SetDataGrid413EvenHarmSize(rect);
                    break;
                case 6:
                    mm.SetDataGrid413InterSize(rect);
                    break;
                case 7:
                    mm.SetDataGrid413MeisterSize(rect);
                    break;
            }
            // Reached for every type. The flag is cleared only after the refresh, so a paint
            // triggered by the refresh is ignored.
            internalRefresh();
            bPainting = false;
        }
        /// <summary>
        /// Shows whichever figure 4.14 panel matches the checked radio button and hides the other.
        /// If neither radio button is checked, both panels are hidden and nothing else changes.
        /// </summary>
        public void draw4_14()
        {
            mm.picture414Voltage.BackColor = Color.Transparent;
            mm.picture414Interval.BackColor = Color.Transparent;
            // Visibility follows each radio button directly. The Dock and BringToFront calls below
            // then make the visible panel and its picture fill the area.
            mm.panel414Voltage1.Visible = mm.radio414VoltageFluctuation1.Checked;
            mm.panel414Interval1.Visible = mm.radio414Interval1.Checked;

            if (mm.radio414VoltageFluctuation1.Checked) {
                mm.panel414Voltage1.BringToFront();
                mm.panel414Voltage1.Dock = DockStyle.Fill;
                mm.picture414Voltage.Dock = DockStyle.Fill;

                // The voltage-fluctuation figure has three trigger points, one per period, so
                // three trigger checkboxes are shown. The interval figure below has two.
                mm.check414Trigger1Seq1.Visible = true;
                mm.check414Trigger2Seq1.Visible = true;
                mm.check414Trigger3Seq1.Visible = true;
                mm.check414Trigger4Seq1.Visible = false;

                // Setting SelectionLength to 0 removes any highlighted text in the combo boxes of
                // the panel being shown.
                mm.combo414Repeat.SelectionLength = 0;

                mm.comboVoltageUT1.SelectionLength = 0;
                mm.combo414VoltageDelta1.SelectionLength = 0;
                mm.combo414VoltageDelta2.SelectionLength = 0;
                mm.combo414VoltageDelta3.SelectionLength = 0;
                mm.combo414VoltageRepetition1.SelectionLength = 0;
                mm.combo414VoltageRepetition2.SelectionLength = 0;
                mm.combo414VoltageRepetition3.SelectionLength = 0;
            }
            else if (mm.radio414Interval1.Checked) {
                mm.panel414Interval1.BringToFront();
                mm.panel414Interval1.Dock = DockStyle.Fill;
                mm.picture414Interval.Dock = DockStyle.Fill;

                mm.check414Trigger1Seq1.Visible = true;
                mm.check414Trigger2Seq1.Visible = true;
                mm.check414Trigger3Seq1.Visible = false;
                mm.check414Trigger4Seq1.Visible = false;

                mm.combo414Repeat.SelectionLength = 0;

                mm.combo414IntervalUT1.SelectionLength = 0;
                mm.combo414IntervalUT2.SelectionLength = 0;
                mm.combo414Interval1.SelectionLength = 0;
                mm.combo414Interval2.SelectionLength = 0;
            }
        }
        
        /// <summary>
        /// Draws figure 4.14 variant type into rect. Type 0 is three repeated pulses with per-pulse
        /// delta and repetition controls, type 1 is a two-level step with interval controls, and
        /// any other type only refreshes.
        /// </summary>
        public void drawFig4_14(Graphics gs,Rectangle rect,int type)
        {
            if (bPainting)
                return;
            bPainting = true;
            int dx, dy, dz;

            // Same base-voltage labelling as figure 4.13, but using the "Un" name.
            if (mm.gWiringMethod == meth_1P2W)
                mm.labelBaseUT.Text = "Un [V]";
            else
                mm.labelBaseUT.Text = string.Format("Un {0}[V]", uni.PhaseVolt);
            mm.comboBaseUT.Visible = true;
            mm.labelBaseUT.Visible = true;
            mm.labelBaseFreq.Visible = true;
            mm.comboBaseFreq.Visible = true;
            
            Pen penDot = new Pen(Color.Gray,1);
            penDot.DashStyle = DashStyle.DashDot;
            Pen penSolid = new Pen(Color.Gray,1);
            penSolid.DashStyle = DashStyle.Solid;
            Color color = Color.Navy;
            if (mm.tabSeq.TabPages[0].Enabled == true) 
                color = Color.Navy;
            else
                color = Color.Silver;
            Pen penWiery = new Pen(color, 2);
            penWiery.DashStyle = DashStyle.Solid;
            
            Int32[] x = new Int32[120];
            Int32[] y = new Int32[120];
            get_X(rect,x);
            get_Y(rect,y);
            
            // Fifteen points making three identical pulses, each 30 indices wide: rise to y20 at
            // +5, flat to +15, back to y45 at +20, flat to +30. The point (x32, y45) is listed
            // twice, as is (x62, y45), because each pulse's five-point row starts where the
            // previous row ends.
            Point[] p0={
                new Point(x[ 2], y[45]), new Point(x[ 7], y[20]), new Point(x[17], y[20]), new Point(x[22], y[45]), new Point(x[32], y[45]),
                new Point(x[32], y[45]), new Point(x[37], y[20]), new Point(x[47], y[20]), new Point(x[52], y[45]), new Point(x[62], y[45]),
                new Point(x[62], y[45]), new Point(x[67], y[20]), new Point(x[77], y[20]), new Point(x[82], y[45]), new Point(x[92], y[45])
            };
            // Step outline: the level is held at y20 from x2 to x48, drops straight to y55, and is
            // held there to x94.
            Point[] p1={
                new Point(x[ 2], y[20]), new Point(x[48], y[20]), new Point(x[48], y[55]), new Point(x[94], y[55]) };

            switch(type) {
                case 0:
                    gs.DrawLine( penDot, x[ 0], y[45], x[95], y[45] );
                    gs.DrawLines( penWiery, p0 );

                    // Short dash-dot stroke rising from the end of the last pulse, drawn as a
                    // continuation past the third period.
                    gs.DrawLine( penDot, x[92], y[45], x[95], y[30] );

                    gs.DrawLine( penSolid, x[ 2], y[45], x[ 5], y[55] );
                    // Vertical boundaries at the end of each 30-index period, running down to the
                    // repetition arrows at y80.
                    gs.DrawLine( penSolid, x[32], y[45], x[32], y[90] );
                    gs.DrawLine( penSolid, x[62], y[45], x[62], y[90] );
                    gs.DrawLine( penSolid, x[92], y[45], x[92], y[90] );

                    drawArrowV( gs, penSolid, x[ 2], y[ 5], y[90], 1 );
                    drawArrowH( gs, penSolid, x[ 2], x[32], y[80], 2, 0 );
                    drawArrowH( gs, penSolid, x[32], x[62], y[80], 2, 0 );
                    drawArrowH( gs, penSolid, x[62], x[92], y[80], 2, 0 );
                    drawArrowH( gs, penSolid, x[95], x[96], y[45], 2, 2 );


                    // dz is the width of the first pulse's top. Each delta combo is centred on its
                    // pulse's top, at combo height plus 5 pixels above y20. The other two pulses
                    // reuse the first pulse's width.
                    dz = x[17] - x[7];
                    dy = y[20] - mm.combo414VoltageDelta1.Height - 5;
                    dx = x[ 7] + dz / 2 - mm.combo414VoltageDelta1.Width / 2;
                    layoutLabelComboLeftCenter(dx, dy, mm.label414VoltageDelta11, mm.combo414VoltageDelta1, mm.label414VoltageDelta12,1);
                    dx = x[37] + dz / 2 - mm.combo414VoltageDelta2.Width / 2;
                    layoutLabelComboLeftCenter(dx, dy, mm.label414VoltageDelta21, mm.combo414VoltageDelta2, mm.label414VoltageDelta22,1);
                    dx = x[67] + dz / 2 - mm.combo414VoltageDelta3.Width / 2;
                    layoutLabelComboLeftCenter(dx, dy, mm.label414VoltageDelta31, mm.combo414VoltageDelta3, mm.label414VoltageDelta32,1);

                    // Each repetition combo is centred in its period using the width of the first
                    // period. For example, x2=20 and x32=320 give dz=300, so the centres are
                    // x2+150, x32+150 and x62+150.
                    dz = x[32] - x[2];
                    layoutLabelComboCenter(x[2] + dz / 2, y[80], dz, mm.label414VoltageRepetition11, mm.combo414VoltageRepetition1, mm.label414VoltageRepetition12);
                    layoutLabelComboCenter(x[32] + dz / 2, y[80], dz, mm.label414VoltageRepetition21, mm.combo414VoltageRepetition2, mm.label414VoltageRepetition22);
                    layoutLabelComboCenter(x[62] + dz / 2, y[80], dz, mm.label414VoltageRepetition31, mm.combo414VoltageRepetition3, mm.label414VoltageRepetition32);

                    // The base-voltage combo sits at the end of the short leader drawn from (x2,
                    // y45) to (x5, y55).
                    layoutLabelComboUnit1line(x[ 5] + 2, y[55], mm.labelVoltageUT11, mm.comboVoltageUT1, mm.labelVoltageUT12);

                    // Trigger marks are placed at the start of each of the three periods, at the
                    // top of the vertical arrow.
                    if (mm.check414Trigger1Seq1.Checked)
                        drawTrigger(gs, x[2], y[5]);
                    if (mm.check414Trigger2Seq1.Checked)
                        drawTrigger(gs, x[32], y[5]);
                    if (mm.check414Trigger3Seq1.Checked)
                        drawTrigger(gs, x[62], y[5]);

                    break;
                case 1:
                    gs.DrawLines(penWiery,p1);

                    drawArrowH( gs, penSolid, x[ 2], x[48], y[80], 1, 0 );
                    drawArrowH( gs, penSolid, x[48], x[94], y[80], 1, 0 );

                    // Short slanted leaders from the step's upper-left corner and from its lower
                    // corner point to the interval labels placed below.
                    gs.DrawLine( penSolid, x[2] , y[20], x[4] , y[25]-1 );
                    gs.DrawLine( penSolid, x[48]+1 , y[55]-2, x[50], y[50]+1 );

                    gs.DrawLine( penSolid, x[ 2], y[15], x[ 2], y[90] );
                    gs.DrawLine( penSolid, x[48], y[55], x[48], y[90] );
                    gs.DrawLine( penSolid, x[94], y[50], x[94], y[90] );

                    // Each level's caption is placed just right of its leader, with its combo row
                    // 27 pixels lower.
                    dx = x[4] + 5;
                    dy = y[22];
                    mm.label414Interval1.Location = new Point(dx, dy);
                    dy += 27;
                    layoutLabelComboUnit1line(dx, dy, mm.label414IntervalUT11, mm.combo414IntervalUT1, mm.label414Interval1Per);

                    dx = x[50] + 5;
                    dy = y[36];
                    mm.label414Interval2.Location = new Point(dx, dy);
                    dy += 27;
                    layoutLabelComboUnit1line(dx, dy, mm.label414IntervalUT21, mm.combo414IntervalUT2, mm.label414Interval2Per);

                    // The width is measured to x45, not x48, so each repetition label is centred
                    // slightly left of its segment's midpoint.
                    dz = x[45] - x[2];
                    layoutLabelComboCenter(x[ 2] + dz / 2, y[80], dz, mm.label414Interval11, mm.combo414Interval1, mm.label414Interval12);
                    layoutLabelComboCenter(x[48] + dz / 2, y[80], dz, mm.label414Interval21, mm.combo414Interval2, mm.label414Interval22);

                    // In this variant the trigger marks are drawn lower, at y8, at the start of
                    // each level.
                    if (mm.check414Trigger1Seq1.Checked)
                        drawTrigger(gs, x[2], y[8]);
                    if (mm.check414Trigger2Seq1.Checked)
                        drawTrigger(gs, x[48], y[8]);

                    break;
            }
            internalRefresh();
            bPainting = false;
        }
        
        /// <summary>
        /// Shows the single-phase or three-phase rectifier panel for figure 4.17, following the
        /// radio buttons, and clears combo text selection on the one shown. The two checks are
        /// independent ifs, and both branches show only the first two trigger checkboxes.
        /// </summary>
        public void draw4_17()
        {
            mm.picture417Rectifier1P.BackColor = Color.Transparent;
            mm.picture417Rectifier3P.BackColor = Color.Transparent;
            mm.panel417Rectifier1P.Visible = mm.radio417Rectifier1P.Checked;
            mm.panel417Rectifier3P.Visible = mm.radio417Rectifier3P.Checked;

            if (mm.radio417Rectifier1P.Checked) {
                mm.panel417Rectifier1P.BringToFront();
                mm.panel417Rectifier1P.Dock = DockStyle.Fill;
                mm.picture417Rectifier1P.Dock = DockStyle.Fill;
            
                mm.combo417Udc1P.SelectionLength = 0;
                mm.combo417Level1P.SelectionLength = 0;
                mm.combo417Duration1P.SelectionLength = 0;
                mm.combo417Interval1P.SelectionLength = 0;

                mm.check417Trigger1Seq1.Visible = true;
                mm.check417Trigger2Seq1.Visible = true;
                mm.check417Trigger3Seq1.Visible = false;
                mm.check417Trigger4Seq1.Visible = false;
            }
            if (mm.radio417Rectifier3P.Checked) {
                mm.panel417Rectifier3P.BringToFront();
                mm.panel417Rectifier3P.Dock = DockStyle.Fill;
                mm.picture417Rectifier3P.Dock = DockStyle.Fill;
            
                mm.combo417Udc3P.SelectionLength = 0;
                mm.combo417Level3P.SelectionLength = 0;
                mm.combo417Duration3P.SelectionLength = 0;
                mm.combo417Interval3P.SelectionLength = 0;

                mm.check417Trigger1Seq1.Visible = true;
                mm.check417Trigger2Seq1.Visible = true;
                mm.check417Trigger3Seq1.Visible = false;
                mm.check417Trigger4Seq1.Visible = false;
            }
        }
        /// <summary>
        /// Draws figure 4.17 variant type: 0 for the single-phase ripple, 1 for the three-phase
        /// ripple. The guide lines, arrows and control positions all come from the ax fields that
        /// the ripple method has just set, not from the x/y tables.
        /// </summary>
        public void drawFig4_17(Graphics gs, Rectangle rect, int type)
        {
            if (bPainting)
                return;
            bPainting = true;
            // The base-voltage label text is set to the DC name, but the label and its combo are
            // hidden for this figure. Only the base-frequency controls stay visible.
            mm.labelBaseUT.Text = "Udc [V]";
            mm.comboBaseUT.Visible = false;
            mm.labelBaseUT.Visible = false;
            mm.labelBaseFreq.Visible = true;
            mm.comboBaseFreq.Visible = true;
            
            Pen penDot = new Pen(Color.Gray,1);
            penDot.DashStyle = DashStyle.DashDot;
            Pen penSolid = new Pen(Color.Gray,1);
            penSolid.DashStyle = DashStyle.Solid;
            Color color = Color.Blue;
            if (mm.tabSeq.TabPages[0].Enabled == true) 
                color = Color.Blue;
            else
                color = Color.Silver;
            // Width 1 here, while the waveform itself is drawn by the ripple method with its own
            // 2-pixel pen.
            Pen penWiery = new Pen(color, 1);
            penWiery.DashStyle = DashStyle.Solid;
            
            Int32[] x = new Int32[120];
            Int32[] y = new Int32[120];
            get_X(rect, x);
            get_Y(rect, y);
            
            switch(type) {
                case 0:
                    // First call: run before the ax fields are read, so that the zero, max, min,
                    // average and marker positions are current. The same method is called again
                    // after the guides, so the waveform is drawn over them.
                    drawFig4_17_Ripple1P(gs,rect);

                    // Dash-dot guides at the baseline and at the ripple's top (yMax) and bottom
                    // (yMin), plus a solid line at yAve. Screen y grows downward, so yMax holds
                    // the smallest y.
                    gs.DrawLine(penDot, (float)ax.xZero, (float)ax.yZero, (float)ax.xFull, (float)ax.yZero);
                    gs.DrawLine(penDot, (float)ax.xZero, (float)ax.yMax, (float)ax.xFull, (float)ax.yMax);
                    gs.DrawLine(penDot, (float)ax.xZero, (float)ax.yMin, (float)ax.xFull, (float)ax.yMin);
                    gs.DrawLine(penSolid, (float)ax.xZero, (float)ax.yAve, (float)ax.xFull, (float)ax.yAve);
                    // The Udc arrow runs from the average level down to the baseline at xUdc. The
                    // level arrow spans the ripple height at xLev.
                    drawArrowV(gs, penWiery, ax.xUdc, ax.yAve, ax.yZero, 0);
                    drawArrowV(gs, penWiery, ax.xLev, ax.yMax, ax.yMin, 3);
                    // The time arrows sit 35 pixels below the baseline.
                    double posEndHeight = ax.yZero + 35;
                    //DurationArrow is the left arrow.
                    drawArrowH(gs, penWiery, ax.xMin, ax.xIntv, posEndHeight, 0, 0);
                    //IntervalArrow is the right arrow.
                    drawArrowH(gs, penWiery, ax.xIntv, ax.xMax, posEndHeight, 0, 0);

                    // rx is the duration span width and ds is its centre.
                    Int32  rx       = (int)(ax.xIntv - ax.xMin);
                    Int32  ds       = (int)ax.xMin + (Int32)(rx / 2);
                    // The interval row is widened by 25 and its centre moved 7 left. For example,
                    // xIntv=400 and xMax=600 give posEnd=225 and posStart=400+112-7=505.
                    Int32  posEnd = (int)(ax.xMax - ax.xIntv) + 25;
                    Int32  posStart = (int)ax.xIntv + (Int32)(posEnd / 2) - 7;

                    layoutLabelComboCenter(ds, (Int32)posEndHeight, rx, mm.label417Duration1P1, mm.combo417Duration1P, mm.label417Duration1P2);
                    layoutLabelComboCenter(posStart, (Int32)posEndHeight, posEnd, mm.label417Interval1P1, mm.combo417Interval1P, mm.label417Interval1P2);


                    // The Udc controls are placed 15 pixels above the midpoint between the average
                    // line and the baseline. The level controls go 25 pixels below the ripple's
                    // lowest point.
                    Int32 dy1 = (int)((ax.yZero - ax.yAve) / 2 + ax.yAve) - 15;
                    Int32 dy2 = (int)ax.yMin + 25;
                    layoutLabelComboLeftCenter((int)ax.xUdc + 5, dy1, mm.label417Udc1P1, mm.combo417Udc1P, mm.label417Udc1P2,0);
                    layoutLabelComboLeftCenter((int)ax.xLev + 5, dy2, mm.label417Level1P1, mm.combo417Level1P, mm.label417Level1P2,0);
                    
                    drawFig4_17_Ripple1P(gs,rect);

                    // Trigger marks are drawn 5 pixels above the ripple top, at the start of the
                    // waveform and at the start of the interval tail.
                    if (mm.check417Trigger1Seq1.Checked)
                        drawTrigger(gs, (int)ax.xMin, (int)ax.yMax - 5);
                    if (mm.check417Trigger2Seq1.Checked)
                        drawTrigger(gs, (int)ax.xIntv, (int)ax.yMax - 5);

                    break;
                case 1:

                    // Same sequence as case 0, but the ax values come from the three-phase ripple
                    // method and the 3P controls are laid out.
                    drawFig4_17_Ripple3P(gs,rect);

                    gs.DrawLine( penDot, (float)ax.xZero,  (float)ax.yZero, (float)ax.xFull, (float)ax.yZero );
                    gs.DrawLine( penDot, (float)ax.xZero,  (float)ax.yMax,  (float)ax.xFull, (float)ax.yMax );
                    gs.DrawLine( penDot, (float)ax.xZero,  (float)ax.yMin,  (float)ax.xFull, (float)ax.yMin );
                    gs.DrawLine(penSolid, (float)ax.xZero, (float)ax.yAve, (float)ax.xFull, (float)ax.yAve);

                    drawArrowV( gs, penWiery, ax.xUdc, ax.yAve, ax.yZero,   0 );
                    drawArrowV( gs, penWiery, ax.xLev, ax.yMax, ax.yMin,    3 );

                    posEndHeight = ax.yZero +35;
                    //DurationArrow is the left arrow.
                    drawArrowH(gs, penWiery, ax.xMin, ax.xIntv, posEndHeight, 0, 0);
                    //IntervalArrow is the right arrow.
                    drawArrowH(gs, penWiery, ax.xIntv, ax.xMax, posEndHeight, 0, 0);

                    rx       = (int)(ax.xIntv - ax.xMin);
                    ds       = (int)ax.xMin + (Int32)(rx / 2);
                    posEnd = (int)(ax.xMax - ax.xIntv) + 25;
                    posStart = (int)ax.xIntv + (Int32)(posEnd / 2) - 7;

                    layoutLabelComboCenter(ds, (Int32)posEndHeight, rx, mm.label417Duration3P1, mm.combo417Duration3P, mm.label417Duration3P2);
                    layoutLabelComboCenter(posStart, (Int32)posEndHeight, posEnd, mm.label417Interval3P1, mm.combo417Interval3P, mm.label417Interval3P2);

                    dy1 = (int)((ax.yZero - ax.yAve) / 2 + ax.yAve) - 15;
                    dy2 = (int)ax.yMin + 25;
                    

                    layoutLabelComboLeftCenter((int)ax.xUdc + 5, dy1, mm.label417Udc3P1, mm.combo417Udc3P, mm.label417Udc3P2,0);
                    layoutLabelComboLeftCenter((int)ax.xLev + 5, dy2, mm.label417Level3P1, mm.combo417Level3P, mm.label417Level3P2,0);

                    drawFig4_17_Ripple3P(gs,rect);
                    if (mm.check417Trigger1Seq1.Checked)
                        drawTrigger(gs, (int)ax.xMin, (int)ax.yMax - 5);
                    if (mm.check417Trigger2Seq1.Checked)
                        drawTrigger(gs, (int)ax.xIntv, (int)ax.yMax - 5);

                    break;

            }

            internalRefresh();
            bPainting = false;
        }
        /// <summary>
        /// Computes a rectified sine with a decaying hold level between peaks, draws it into rect,
        /// and records its key positions in ax for drawFig4_17. It must run before the ax fields
        /// are read, because xMin, xZero, yZero, xFull, xMax, xUdc, xLev, yMax, yMin, xIntv and
        /// yAve are all assigned here.
        /// </summary>
        public void drawFig4_17_Ripple1P(Graphics grp, Rectangle rect)
        {
            double height    = rect.Height;
            double Zero      = dxZero;
            // The baseline leaves 70 pixels below it for the arrows and controls placed under the
            // waveform.
            double yZero     = height - 70;
            ax.xMin      = (float)Zero;
            ax.xZero     = 10;
            ax.yZero     = (float)yZero;

            Pen penDot   = new Pen(Color.Gray,1);
            penDot.DashStyle = DashStyle.DashDot;
            Color color = Color.Navy;
            if (mm.tabSeq.TabPages[0].Enabled == true) 
                color = Color.Navy;
            else
                color = Color.Silver;
            Pen penWiery = new Pen(color, 2);
            penWiery.DashStyle = DashStyle.Solid;
        
            double   ripple;
            // Samples are negative offsets from the baseline, because upward on screen means
            // smaller y. The peak is 90% of the baseline height: yZero=330 gives swing=-297.
            double   swing   = yZero * 0.9 * -1 ;
            double   proce;
            int      sp             = 0;

            // a_swing holds the rectified sine and p_swing the repeating ramp. d_swing will hold
            // the sample-by-sample pick of the two.
            double[] a_swing = new double[10240];
            double[] d_swing = new double[10240];
            double[] p_swing = new double[10240];
            double[] swing_t = new double[512];
            
            ax.xFull      = rect.Width - 20;
            ax.yFull      = 10;
            ax.xMax       = ax.xFull - 10;

            // The ramp falls by a tenth of the peak over one period. With swing=-297, swing_t goes
            // from -297 at index 0 to about -267.4 at index 511.
            ripple  = swing / 10;

            for( sp = 0 ; sp < swing_t.Length; sp++)
            {
                swing_t[sp] = swing - sp * ripple / swing_t.Length;
            }
            // p_swing repeats swing_t every 512 samples, starting halfway through it at index 256.
            // The period of 512 matches one hump of the rectified sine below.
            Int32 id = 256;
            for( sp = 0; sp < p_swing.Length; sp++)
            {
                p_swing[sp] = swing_t[id++];
                if(id >= swing_t.Length)
                    id = 0;
            }

            // a_swing is still all zero here, so sub equals yZero. Adding sub turns each negative
            // sample into a screen y measured from the baseline.
            double sub      = yZero - a_swing[0];
            double yp;
            // Horizontal pixels per sample. A rect width of 3072 gives xr=1, so the 2048 samples
            // drawn cover two thirds of the width.
            double xr       = rect.Width / (double)3072;
            
            // Each block of 1024 samples is one full sine cycle. The absolute value gives two
            // humps per block, negated to point upward.
            for( int i = 0; i < 10; i++)
            {
                for( Int32 n = 0 ; n < 1024 ; n++)
                {
                    proce   = n * 360d / 1024d;
                    double time = proce * Math.PI / 180;
                    double sin  = Math.Sin(time) * swing ;
                    a_swing[i * 1024 + n]  = Math.Abs(sin)*-1;
                }
            }
            // The smaller, more negative value is the one higher on screen. The trace therefore
            // follows the sine humps and holds at the ramp level where the ramp is higher.
            for( Int32 i = 0 ; i < a_swing.Length ; i++)
            {
                if( a_swing[i] < p_swing[i])
                    d_swing[i] = a_swing[i];
                else
                    d_swing[i] = p_swing[i];
            }

            pos p1 = new pos();
            pos p2 = new pos();

            p1.ax      = (float)Zero;
            p1.ay      = (float)yZero;
            p2.ax      = p1.ax;
            p2.ay      = p1.ay;

            // The bare rectified sine is drawn dash-dot for 2049 segments. p2.ax is advanced
            // before each point is placed, so sample i lands at Zero+(i+1)*xr.
            for( Int32 i = 0 ; i <= 2048 ; i++ )
            {
                yp          = (float)a_swing[i] + sub;
                p2.ax  += (float)xr;
                p2.ay   = (float)yp;

                grp.DrawLine(penDot,
                                (float)p1.ax,
                                (float)p1.ay,
                                (float)p2.ax,
                                (float)p2.ay);

                p1.ax  = p2.ax;
                p1.ay  = p2.ay;

                // Index 256 is the top of the first hump (90 degrees), so the Udc arrow stands
                // there. Index 1280 is the top of the third hump, where the level arrow goes.
                if(i==256)

                    ax.xUdc     = p2.ax;

                if(i==1280)

                    ax.xLev     = p2.ax;


            }
            
            // The solid trace restarts at the left edge. yMax and yMin are seeded with its first
            // sample before being widened in the loop.
            p1.ax      = (float)Zero;
            p1.ay      = (float)(d_swing[0] + sub);
            p2.ax      = p1.ax;
            p2.ay      = p1.ay;
            ax.yMax      =(float) (d_swing[0] + sub);
            ax.yMin      = (float)(d_swing[0] + sub);

            // yMax keeps the smallest screen y seen (the ripple top) and yMin the largest (the
            // ripple bottom).
            for( Int32 i = 0 ; i < 2048 ; i++ )
            {
                yp          = (float)d_swing[i] + sub;
                p2.ax  += (float)xr;
                p2.ay   = (float)yp;

                grp.DrawLine(penWiery,
                                (float)p1.ax,
                                (float)p1.ay,
                                (float)p2.ax,
                                (float)p2.ay);

                p1.ax  = p2.ax;
                p1.ay  = p2.ay;
                if(ax.yMax > p2.ay)
                    ax.yMax = p2.ay;
                if(ax.yMin < p2.ay)
                    ax.yMin = p2.ay;
            }

            // A flat segment at the last sample's height extends the trace to xMax. It forms the
            // interval tail that the right-hand arrow spans.
            p2.ax  = ax.xMax;
            p2.ay  = p1.ay;

            grp.DrawLine(penWiery, (float)p1.ax, (float)p1.ay, (float)p2.ax, (float)p2.ay);

            // The tail's start becomes the boundary between the duration and interval arrows. Its
            // height becomes yAve, which drawFig4_17 uses for the solid line and the Udc arrow.
            ax.xIntv     = p1.ax;
            ax.yAve      = p1.ay;
            
        }
        
    }
}
