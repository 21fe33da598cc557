/*
 * Lays out and paints the settings screens for two test families. For the IEC 61000-4-11 screen,
 * it positions the phase-selection controls and shows the panel for whichever of the dips,
 * short-interruption or variation radios is checked. It then draws that pattern's waveform sketch
 * and moves the value combos onto it. For the IEC 61000-4-13 screen, it picks the panel for the
 * checked curve type and decides which repeat, trigger and sequence controls are shown or enabled.
 * draw4_11 sets the panels and trigger checkbox visibility, and drawFig4_11 later reads those
 * checkboxes while painting. State is read from and written to the controls reached through mm,
 * plus the control arrays held as fields, and these must be filled before any of these methods
 * run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Talvabex
{
    public partial class DrawTools
    {
        /// <summary>
        /// Integer codes 0 to 7 for the test types named in the constants; each value is distinct,
        /// so they can serve as indexes or switch labels.
        /// </summary>
        public const int IEC61000411 = 0;
        public const int IEC61000413 = 1;
        public const int IEC61000414 = 2;
        public const int IEC61000417 = 3;
        public const int IEC61000427 = 4;
        public const int IEC61000428 = 5;
        public const int IEC61000429 = 6;
        public const int IEC61000434 = 7;

        /// <summary>
        /// Phase indices 0 to 2.
        /// </summary>
        public const int U = 0;
        public const int V = 1;
        public const int W = 2;

        /// <summary>
        /// Wiring-method codes compared against mm.gWiringMethod. meth_3P shows the phase-select
        /// group in draw4_11, and meth_3P and meth_1P3W both change the UT and level label texts in
        /// drawFig4_11.
        /// </summary>
        public const int meth_1P2W = 0;
        public const int meth_1P3W = 1;
        public const int meth_3P = 2;

        /// <summary>
        /// Indices 0 to 3 for the variation segments, matching the left-to-right order in which
        /// drawFig4_11 places the fall, reduced, rise and interval combos.
        /// </summary>
        public const int FALL = 0;
        public const int REDU = 1;
        public const int RISE = 2;
        public const int INTV = 3;

        /// <summary>
        /// Square roots of 2 and 3, rounded to eight decimal places.
        /// </summary>
        const double sqrt2 = 1.41421356;
        const double sqrt3 = 1.73205081;

        public const double pictureMax = -9999.0;
        public const double pictureMin = 9999.0;

        FormMain mm;

        /// <summary>
        /// The length of largeBtn, not that of tabRepeatLabel or tabRepeatCombo, bounds the loop in
        /// set413InterVisible, so those two arrays must be at least as long.
        /// </summary>
        RadioButton[] largeBtn;
        System.Windows.Forms.Panel[] seqBasePanel;
        /// <summary>
        /// Re-entry guard for drawFig4_11: while it is true, any nested call returns without
        /// drawing or moving controls.
        /// </summary>
        bool bPainting = false;
        /// <summary>
        /// draw4_11 sizes the phase-select group from element 0's width, so this array needs at
        /// least one entry before that call.
        /// </summary>
        System.Windows.Forms.Panel[] seqLeftPanel;
        Label[] tabRepeatLabel;
        ComboBox[] tabRepeatCombo;
        GroupBox[] tabTriggerGroup;

        #region Make IEC61000-4-11 &  Draw Picture

        /// <summary>
        /// Prepares the 4-11 screen before painting: shows the panel of the checked pattern, lays
        /// out the phase-select group for three-phase wiring, and sets how many trigger checkboxes
        /// appear (two for dips and short interruptions, four for variation), matching the trigger
        /// points drawFig4_11 can mark.
        /// </summary>
        public void draw4_11()
        {
            mm.picture411Dips1.BackColor = Color.Transparent;
            mm.picture411Short1.BackColor = Color.Transparent;
            mm.picture411Variation1.BackColor = Color.Transparent;

            // Each panel's visibility follows its radio, so unchecked patterns are hidden rather
            // than just covered.
            mm.panel411Dips1.Visible = mm.radioDips1.Checked;
            mm.panel411Short1.Visible = mm.radioShort1.Checked;
            mm.panel411Variation1.Visible = mm.radioVariation1.Checked;

            // Phase selection only applies to three-phase wiring; with the other methods the group
            // stays hidden, but it is still laid out below.
            bool res3P = mm.gWiringMethod == DrawTools.meth_3P;
            mm.group411PhaseSelect.Visible = res3P;

            // Fixed position and height; the width tracks the left sequence panel minus 17 px, so
            // the group fits inside it.
            mm.group411PhaseSelect.Location = new System.Drawing.Point(5, 70);
            mm.group411PhaseSelect.Width = seqLeftPanel[0].Width - 17;
            mm.group411PhaseSelect.Height = 111;

            int x, y, h2;
            // Stacks the two voltage radios one control height apart. With a height of 20, they
            // land at y 16 and 36.
            x = 10; y = 16; h2 = mm.radio411PhaseVolt.Height;
            mm.radio411PhaseVolt.Location = new System.Drawing.Point(x, y);
            y += h2;
            mm.radio411LineVolt.Location = new System.Drawing.Point(x, y);
            y += h2;

            // The Ua/Ub/Uc checkboxes are indented 22 px under the radios and spaced one pixel
            // tighter. With a height of 20, they land at y 58, 77 and 96.
            x += 22; y += 2; h2 = mm.radio411PhaseVolt.Height - 1;
            mm.check411PhaseSelectUa.Location = new System.Drawing.Point(x, y);
            y += h2;
            mm.check411PhaseSelectUb.Location = new System.Drawing.Point(x, y);
            y += h2;
            mm.check411PhaseSelectUc.Location = new System.Drawing.Point(x, y);
            y += h2;

            x = 5;
            // Uses h2, now the radio height minus 1, so the line-voltage panel starts just under
            // the line-voltage radio. With Y 36 and height 20, that is y 55.
            mm.panel411LineVoltSelect.Location =
                        new System.Drawing.Point(x, mm.radio411LineVolt.Location.Y + h2);
            // Reads Uab's location as it stands before it is moved a few lines below; from the
            // second call on, its X is 21, so the width becomes 21 + Uab width + 3.
            mm.panel411LineVoltSelect.Width =	mm.radio411PhaseSelectUab.Location.X +
                                                mm.radio411PhaseSelectUab.Width + 3;
            // Fills the rest of the 111 px group, leaving 3 px. With the panel at y 55, the height
            // is 111 - 55 - 3 = 53.
            mm.panel411LineVoltSelect.Height = mm.group411PhaseSelect.Height -
                                                    mm.panel411LineVoltSelect.Location.Y - 3;

            // These coordinates are inside the line-voltage panel, so y restarts at 1 and x is 5 +
            // 16 = 21.
            x += 16; y = 1; h2 = mm.radio411PhaseSelectUab.Height;
            mm.radio411PhaseSelectUab.Location = new System.Drawing.Point(x, y);
            y += h2;
            mm.radio411PhaseSelectUbc.Location = new System.Drawing.Point(x, y);
            y += h2;
            mm.radio411PhaseSelectUca.Location = new System.Drawing.Point(x, y);
            y += h2;

            // Puts the copy button just right of the line-voltage panel, with its bottom 3 px
            // above the panel's bottom edge.
            x = mm.panel411LineVoltSelect.Location.X + mm.panel411LineVoltSelect.Width;
            y = mm.panel411LineVoltSelect.Location.Y + mm.panel411LineVoltSelect.Height -
                                                                                mm.button411PheseSelectCopy.Height - 3;
            mm.button411PheseSelectCopy.Location = new System.Drawing.Point(x, y);

            // These three checks are independent; the last checked pattern's panel is the one
            // brought to the front and docked.
            if (mm.radioDips1.Checked)
            {
                mm.check411Trigger1Seq1.Visible = true;
                mm.check411Trigger2Seq1.Visible = true;
                mm.check411Trigger3Seq1.Visible = false;
                mm.check411Trigger4Seq1.Visible = false;
                mm.panel411Dips1.BringToFront();
                mm.panel411Dips1.Dock = DockStyle.Fill;
                mm.picture411Dips1.Dock = DockStyle.Fill;
            }
            if (mm.radioShort1.Checked)
            {
                mm.check411Trigger1Seq1.Visible = true;
                mm.check411Trigger2Seq1.Visible = true;
                mm.check411Trigger3Seq1.Visible = false;
                mm.check411Trigger4Seq1.Visible = false;
                mm.panel411Short1.BringToFront();
                mm.panel411Short1.Dock = DockStyle.Fill;
                mm.picture411Short1.Dock = DockStyle.Fill;
            }
            if (mm.radioVariation1.Checked)
            {
                mm.check411Trigger1Seq1.Visible = true;
                mm.check411Trigger2Seq1.Visible = true;
                mm.check411Trigger3Seq1.Visible = true;
                mm.check411Trigger4Seq1.Visible = true;
                mm.panel411Variation1.BringToFront();
                mm.panel411Variation1.Dock = DockStyle.Fill;
                mm.picture411Variation1.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Paints the sketch for pattern type 0 (dips), 1 (short interruption) or 2 (variation)
        /// inside rect. It computes grid positions, draws two lines mirrored about the centre line,
        /// adds marker lines and trigger marks, and, when the geometry has changed, moves each
        /// pattern's labels and combos onto the sketch. It finishes with internalRefresh.
        /// </summary>
        public void drawFig4_11(System.Drawing.Graphics gs, System.Drawing.Rectangle rect, int type)
        {
            // Set before any control is moved, so a paint reached again through internalRefresh or
            // a layout change returns at once instead of recursing.
            if ( bPainting ) return;
            bPainting = true;

            // On the 4-11 screen, the base UT label and combo are hidden while the base frequency
            // controls are shown.
            mm.labelBaseUT.Text = "UT [V]";
            mm.comboBaseUT.Visible = false;
            mm.labelBaseUT.Visible = false;
            mm.labelBaseFreq.Visible = true;
            mm.comboBaseFreq.Visible = true;

            Pen penCenter;
            penCenter = new Pen(Color.Gray, 1);
            penCenter.DashStyle = DashStyle.DashDot;
            Pen penLabel = new Pen(Color.Gray, 1);
            penLabel.DashStyle = DashStyle.Solid;

            SolidBrush brush = new SolidBrush(Color.Red);
            Color color = Color.Navy;
            // The waveform is navy, or silver when the radio for this type is disabled; the
            // selection does not depend on whether the radio is checked.
            switch (type)
            {
                case 0:
                    if (!mm.radioDips1.Enabled) color = Color.Silver;
                    break;

                case 1:
                    if (!mm.radioShort1.Enabled) color = Color.Silver;
                    break;

                case 2:
                    if (!mm.radioVariation1.Enabled) color = Color.Silver;
                    break;
            }

            Pen pen = new Pen(color, 2);
            pen.DashStyle = DashStyle.Solid;

            // The 120-entry arrays are passed with rect to get_X and get_Y; after that, every
            // point below uses them as grid positions, with indices 0 to 95.
            int[] x, y;
            x = new int[120];
            y = new int[120];
            get_X(rect, x);
            get_Y(rect, y);

            // Upper and lower envelopes mirror each other about y[45]: 5 pairs with 85 and 25 with
            // 65. Each drops from full level to the dip level between x[29] and x[65], recovers,
            // and drops again at x[90].
            Point[] pointLineV0 = new Point[] {
                new Point(x[0],y[5]), new Point(x[29],y[5]), new Point(x[29],y[25]),
                new Point(x[65],y[25]), new Point(x[65],y[5]), new Point(x[90],y[5]),
                new Point(x[90],y[25]), new Point(x[95],y[25])};

            Point[] pointLineV1 = new Point[] {
                new Point(x[0],y[85]), new Point(x[29],y[85]), new Point(x[29],y[65]),
                new Point(x[65],y[65]), new Point(x[65],y[85]), new Point(x[90],y[85]),
                new Point(x[90],y[65]), new Point(x[95],y[65])};

            // Same timing as the dip, but both envelopes fall all the way to the centre line
            // y[45].
            Point[] pointLineShort0 = new Point[] {
                new Point(x[0],y[5]), new Point(x[29],y[5]), new Point(x[29],y[45]),
                new Point(x[65],y[45]), new Point(x[65],y[5]), new Point(x[90],y[5]),
                new Point(x[90],y[45]), new Point(x[95],y[45])};

            Point[] pointLineShort1 = new Point[] {
                new Point(x[0],y[85]), new Point(x[29],y[85]), new Point(x[29],y[45]),
                new Point(x[65],y[45]), new Point(x[65],y[85]), new Point(x[90],y[85]),
                new Point(x[90],y[45]), new Point(x[95],y[45])};

            // Variation ramps instead of stepping: it falls from x[10] to x[30], holds to x[50],
            // rises to x[70], holds to x[90], and then starts the next fall at x[95].
            Point[] pointLineVariation0 = new Point[] {
                new Point(x[0],y[5]), new Point(x[10],y[5]), new Point(x[30],y[25]),
                new Point(x[50],y[25]), new Point(x[70],y[5]),
                new Point(x[90],y[5]), new Point(x[95],y[10])};

            Point[] pointLineVariation1 = new Point[] {
                new Point(x[0],y[85]), new Point(x[10],y[85]), new Point(x[30],y[65]),
                new Point(x[50],y[65]), new Point(x[70],y[85]),
                new Point(x[90],y[85]), new Point(x[95],y[80])};

            // Dash-dot centre line at y[45], which is the axis both envelopes mirror about.
            int cy = y[45];
            gs.DrawLine(penCenter, x[0], cy, x[95], cy);

            // Single-phase two-wire keeps a plain "UT" caption; the other wiring methods append
            // uni.PhaseVolt.
            if (mm.gWiringMethod == meth_1P2W)
            {
                mm.label411DipsUT1.Text = "UT";
                mm.label411ShortUT1.Text = "UT";
                mm.label411VariationUT1.Text = "UT";
            }
            else
            {
                mm.label411DipsUT1.Text = "UT " + uni.PhaseVolt;
                mm.label411ShortUT1.Text = "UT " + uni.PhaseVolt;
                mm.label411VariationUT1.Text = "UT " + uni.PhaseVolt;
            }

            // The inner if-else is complete, so the following else if pairs with the outer
            // three-phase test. Three-phase with line voltage uses LevelLine; three-phase with
            // phase voltage or 1P3W uses LevelPhase + uni.sou; 1P2W uses LevelPhase.
            if (type == 0)
            {
                if (mm.gWiringMethod == DrawTools.meth_3P)
                    if (mm.radio411LineVolt.Checked) mm.label411DipsLevel1.Text = uni.LevelLine;
                    else mm.label411DipsLevel1.Text = uni.LevelPhase + uni.sou;

                else if (mm.gWiringMethod == DrawTools.meth_1P3W)
                    mm.label411DipsLevel1.Text = uni.LevelPhase + uni.sou;

                else mm.label411DipsLevel1.Text = uni.LevelPhase;
            }
            if (type == 2)
            {
                if (mm.gWiringMethod == DrawTools.meth_3P)
                    if (mm.radio411LineVolt.Checked) mm.label411VariationLevel1.Text = uni.LevelLine;
                    else mm.label411VariationLevel1.Text = uni.LevelPhase + uni.sou;

                else if (mm.gWiringMethod == DrawTools.meth_1P3W)
                    mm.label411VariationLevel1.Text = uni.LevelPhase + uni.sou;

                else mm.label411VariationLevel1.Text = uni.LevelPhase;
            }

            int	xTemp, yTemp;
            switch (type)
            {
                case 0:
                    gs.DrawLines(pen, pointLineV0);
                    gs.DrawLines(pen, pointLineV1);

                    // Short diagonal from the start of the lower dip at x[29] down toward the
                    // angle controls, which are laid out at x[34]+5, y[95].
                    gs.DrawLine(penLabel, x[29], y[85], x[34], y[95]-3);

                    // The vertical markers span the full swing between the two envelopes (y[5] to
                    // y[85]) and, at x[38], the dip level (y[25] to y[65]).
                    drawArrowV(gs, penLabel, x[5], y[5], y[85], 0);
                    drawArrowV(gs, penLabel, x[38], y[25], y[65], 0);

                    drawArrowH(gs, penLabel, x[29], x[65], y[18]-2, 2, 0);
                    drawArrowH(gs, penLabel, x[65], x[90], y[18]-2, 2, 0);

                    // The wait-phase-angle marker runs leftward from x[29] for the label width
                    // minus 5. With a label width of 85, it spans x[29]-80 to x[29].
                    int lenWaitStr;
                    lenWaitStr = mm.label411DipsWaitPhaseAngle.Width - 5;
                    drawArrowH(gs,penLabel,x[29]-lenWaitStr, x[29], y[90],0,0);

                    // Trigger marks sit on the upper envelope where the dip starts (x[29]) and
                    // where it ends (x[65]).
                    if (mm.check411Trigger1Seq1.Checked) drawTrigger(gs,x[29],y[5]);
                    if (mm.check411Trigger2Seq1.Checked) drawTrigger(gs,x[65],y[5]);

                    // Relayout is skipped when the UT combo already sits within 2 px of (x[8],
                    // y[45]+2), so repainting at an unchanged size leaves the controls alone. Any
                    // other position, such as after rect changes the grid, moves every control of
                    // this pattern.
                    xTemp = x[8];
                    yTemp = y[45]+2;
                    if ( (Math.Abs(mm.combo411DipsUT1.Location.X - xTemp) < 2) &&
                         (Math.Abs(mm.combo411DipsUT1.Location.Y - yTemp) < 2) )
                    {
                    }
                    else
                    {
                        layoutLabelComboLabelLeft(x[5]+5, y[45], mm.label411DipsUT1,mm.combo411DipsUT1,
                                                mm.label411DipsUTUnit1, mm.label411DipsUt_LineVolt);
                        layoutLabelComboLeftCenter(x[38]+5, y[45], mm.label411DipsLevel1, mm.combo411DipsLevel1,
                                                mm.label411DipsLevelUnit1, 7);
                        layoutLabelComboLabelLeft(x[34]+5, y[95], mm.label411DipsAngle1, mm.combo411DipsAngle1,
                                                mm.label411DipsAngleUnit1, mm.label411DipsAngleAB_Line);

                        // lenWaitStr is reused as a segment width so the cycle controls centre
                        // over the dip (x[29] to x[65]) and the interval controls over x[65] to
                        // x[90].
                        lenWaitStr = x[65] - x[29];
                        layoutLabelComboLabelCenter(x[29]+lenWaitStr/2, y[18], lenWaitStr,
                                                        mm.label411DipsCycle1, mm.combo411DipsCycle1,
                                                        mm.label411DipsCycleUnit1, mm.label411Dips_sec);

                        lenWaitStr = x[90] - x[65];
                        layoutLabelComboCenter(x[65]+lenWaitStr/2, y[18]-2, lenWaitStr,
                                                mm.label411DipsInterval1, mm.combo411DipsInterval1,
                                                mm.label411DipsIntervalUnit1);

                        // Reset to the label width so the wait label ends 2 px left of the arrow
                        // start. With width 85, its left edge is x[29]-82.
                        lenWaitStr = mm.label411DipsWaitPhaseAngle.Width - 5;
                        mm.label411DipsWaitPhaseAngle.Location = new System.Drawing.Point( x[29]-lenWaitStr-2, y[92]);
                    }
                    break;

                // Same layout as the dip except that there is no level marker or level combo,
                // since both envelopes reach the centre line.
                case 1:
                    gs.DrawLines(pen, pointLineShort0);
                    gs.DrawLines(pen, pointLineShort1);

                    gs.DrawLine(penLabel, x[29], y[85], x[34], y[95]-3);
                    drawArrowV(gs, penLabel, x[5], y[5], y[85], 0);

                    drawArrowH(gs, penLabel, x[29], x[65], y[18]-2, 2, 0);
                    drawArrowH(gs, penLabel, x[65], x[90], y[18]-2, 2, 0);

                    lenWaitStr = mm.label411ShortWaitPhaseAngle.Width - 5;
                    drawArrowH(gs,penLabel,x[29]-lenWaitStr, x[29], y[90],0,0);

                    if (mm.check411Trigger1Seq1.Checked) drawTrigger(gs,x[29],y[5]);
                    if (mm.check411Trigger2Seq1.Checked) drawTrigger(gs,x[65],y[5]);

                    xTemp = x[8];
                    yTemp = y[45]+2;
                    if ( (Math.Abs(mm.combo411ShortUT1.Location.X - xTemp) < 2) &&
                         (Math.Abs(mm.combo411ShortUT1.Location.Y - yTemp) < 2) )
                    {
                    }
                    else
                    {
                        layoutLabelComboLabelLeft(x[5]+5, y[45], mm.label411ShortUT1,
                                                mm.combo411ShortUT1, mm.label411ShortUTUnit1, mm.label411ShortUt_LineVolt);
                        layoutLabelComboLabelLeft(x[34]+5, y[95], mm.label411ShortAngle1, mm.combo411ShortAngle1,
                                                mm.label411ShortAngleUnit1, mm.label411ShortAngleAB_Line);

                        lenWaitStr = x[65] - x[29];
                        layoutLabelComboLabelCenter(x[29]+lenWaitStr/2, y[18], lenWaitStr,
                                                    mm.label411ShortCycle1, mm.combo411ShortCycle1,
                                                    mm.label411ShortCycleUnit1, mm.label411Short_sec);

                        lenWaitStr = x[90] - x[65];
                        layoutLabelComboCenter(x[65]+lenWaitStr/2, y[18]-2, lenWaitStr,
                                                mm.label411ShortInterval1, mm.combo411ShortInterval1, mm.label411ShortIntervalUnit1);

                        lenWaitStr = mm.label411ShortWaitPhaseAngle.Width - 5;
                        mm.label411ShortWaitPhaseAngle.Location =
                                    new System.Drawing.Point( x[29]-lenWaitStr-2, y[92]);
                    }
                    break;

                case 2:
                    gs.DrawLines(pen, pointLineVariation0);
                    gs.DrawLines(pen, pointLineVariation1);

                    // The vertical markers match the dip sketch: the full swing at x[5] and the
                    // reduced level at x[38].
                    drawArrowV(gs,penLabel, x[5], y[5], y[85],0);
                    drawArrowV(gs,penLabel, x[38], y[25], y[65],0);

                    // Ticks drop from each segment boundary to y[95]; the arrows between them at
                    // y[90] mark the four segment durations.
                    gs.DrawLine(penLabel, x[10], y[85], x[10], y[95]);
                    gs.DrawLine(penLabel, x[30], y[65], x[30], y[95]);
                    gs.DrawLine(penLabel, x[50], y[65], x[50], y[95]);
                    gs.DrawLine(penLabel, x[70], y[85], x[70], y[95]);
                    gs.DrawLine(penLabel, x[90], y[85], x[90], y[95]);

                    drawArrowH(gs, penLabel, x[10], x[30], y[90], 1, 0);
                    drawArrowH(gs, penLabel, x[30], x[50], y[90], 1, 0);
                    drawArrowH(gs, penLabel, x[50], x[70], y[90], 1, 0);
                    drawArrowH(gs, penLabel, x[70], x[90], y[90], 1, 0);

                    // Each of the four trigger marks sits at the start of a segment, matching the
                    // four checkboxes draw4_11 shows for variation.
                    if (mm.check411Trigger1Seq1.Checked) drawTrigger(gs,x[10],y[5]);
                    if (mm.check411Trigger2Seq1.Checked) drawTrigger(gs,x[30],y[5]);
                    if (mm.check411Trigger3Seq1.Checked) drawTrigger(gs,x[50],y[5]);
                    if (mm.check411Trigger4Seq1.Checked) drawTrigger(gs,x[70],y[5]);

                    xTemp = x[8];
                    yTemp = y[45]+2;
                    if ( (Math.Abs(mm.combo411VariationUT1.Location.X - xTemp) < 2) &&
                         (Math.Abs(mm.combo411VariationUT1.Location.Y - yTemp) < 2) )
                    {
                    }
                    else
                    {
                        layoutLabelComboLabelLeft(x[5]+5, y[45], mm.label411VariationUT1,
                                                            mm.combo411VariationUT1, mm.label411VariationUTUnit1, mm.label411VariUt_LineVolt);
                        layoutLabelComboLeftCenter(x[38]+5, y[45], mm.label411VariationLevel1, mm.combo411VariationLevel1,
                                                            mm.labelVariationLevelUnit1, 7);

                        // The segment combos go one label height plus 5 px below the duration
                        // arrows at y[90].
                        yTemp = y[90] + mm.label411VariationFall1.Height+5;

                        // Each combo is centred under its segment. With x[10]=100, x[30]=300 and a
                        // combo width of 60, the middle is 200 and the combo's left edge is 170.
                        int deltaWidth;
                        deltaWidth = x[30] - x[10];
                        xTemp = x[10]+deltaWidth/2;
                        xTemp -= mm.combo411VariationFall1.Width/2;
                        layoutLabelComboLeftCenter(xTemp, yTemp, mm.label411VariationFall1,
                                                    mm.combo411VariationFall1, mm.label411VariationFallUnit1, 1);

                        deltaWidth = x[50] - x[30];
                        xTemp = x[30]+deltaWidth/2;
                        xTemp -= mm.combo411VariationReduced1.Width/2;
                        layoutLabelComboLeftCenter(xTemp, yTemp, mm.label411VariationReduced1,
                                                    mm.combo411VariationReduced1, mm.label411VariationReducedUnit1, 1);

                        deltaWidth = x[70] - x[50];
                        xTemp = x[50]+deltaWidth/2;
                        xTemp -= mm.combo411VariationRise1.Width/2;
                        layoutLabelComboLeftCenter(xTemp, yTemp, mm.label411VariationRise1,
                                                    mm.combo411VariationRise1, mm.label411VariationRiseUnit1, 1);

                        deltaWidth = x[90] - x[70];
                        xTemp = x[70]+deltaWidth/2;
                        xTemp -= mm.combo411VariationInterval1.Width/2;
                        layoutLabelComboLeftCenter(xTemp, yTemp, mm.label411VariationInterval1,
                                                   mm.combo411VariationInterval1, mm.label411VariationIntervalUnit1, 1);
                    }
                    break;
                default:
                    break;
            }
            // bPainting is cleared only after the refresh, so a paint triggered by internalRefresh
            // itself is ignored by the guard.
            internalRefresh();
            bPainting = false;
        }
        #endregion

        #region Make IEC61000-4-13 & Draw Picture

        /// <summary>
        /// Shows the 4-13 panel for the checked curve radio. The checks run in a fixed order and
        /// each branch returns, so the first checked radio wins; if none is checked, only the
        /// background and visibility settings apply. Flat curve and over-swing get the repeat
        /// controls and the per-sequence trigger group with two checkboxes. The other five types
        /// hide repeat and show the all-trigger group instead.
        /// </summary>
        public void draw4_13()
        {
            mm.picture413Flat.BackColor = Color.Transparent;
            mm.picture413Swing.BackColor = Color.Transparent;
            mm.picture413Sweep.BackColor = Color.Transparent;
            mm.picture413OddNonMultiple.BackColor = Color.Transparent;
            mm.picture413OddMultiple.BackColor = Color.Transparent;
            mm.picture413EvenHarmonics.BackColor = Color.Transparent;
            mm.picture413InterHarmonics.BackColor = Color.Transparent;
            mm.picture413MeisterCurve.BackColor = Color.Transparent;

            mm.panel413Flat.Visible = mm.radio413FlatCurve1.Checked;
            mm.panel413Swing.Visible = mm.radio413OverSwing1.Checked;
            mm.panel413Sweep.Visible = mm.radio413FreqSweep1.Checked;
            mm.panel413OddNonMultiple.Visible = mm.radio413OddNonMultiple31.Checked;
            mm.panel413OddMultiple.Visible = mm.radio413OddMultiple31.Checked;
            mm.panel413EvenHarmonics.Visible = mm.radio413EvenHarmonics1.Checked;
            mm.panel413InterHarmonics.Visible = mm.radio413Interharmonics1.Checked;
            mm.panel413MeisterCurve.Visible = mm.radio413MeisterCurve1.Checked;

            // The all-trigger group is placed 20 px below the last curve radio. With Y 200 and
            // height 24, it sits at y 244.
            int yPosTrigger = mm.radio413MeisterCurve1.Location.Y +
                                mm.radio413MeisterCurve1.Height + 20;
            if (mm.radio413FlatCurve1.Checked)
            {
                mm.panel413Flat.BringToFront();
                mm.panel413Flat.Dock = DockStyle.Fill;
                mm.picture413Flat.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = true;
                mm.combo413Repeat.Visible = true;
                mm.group413Trigger.Visible = true;
                mm.check413Trigger1Seq1.Visible = true;
                mm.check413Trigger2Seq1.Visible = true;
                mm.check413Trigger3Seq1.Visible = false;
                mm.check413Trigger4Seq1.Visible = false;
                mm.group413AllTrigger.Visible = false;

                // Clearing the selection length stops the combos' text from appearing selected
                // when the panel is shown.
                mm.combo413FlatUT.SelectionLength = 0;
                mm.combo413FlatDuration.SelectionLength = 0;
                mm.combo413FlatInterval.SelectionLength = 0;
                return;
            }

            if (mm.radio413OverSwing1.Checked)
            {
                mm.panel413Swing.BringToFront();
                mm.panel413Swing.Dock = DockStyle.Fill;
                mm.picture413Swing.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = true;
                mm.combo413Repeat.Visible = true;
                mm.group413Trigger.Visible = true;
                mm.check413Trigger1Seq1.Visible = true;
                mm.check413Trigger2Seq1.Visible = true;
                mm.check413Trigger3Seq1.Visible = false;
                mm.check413Trigger4Seq1.Visible = false;
                mm.group413AllTrigger.Visible = false;

                mm.combo413SwingDuration.SelectionLength = 0;
                mm.combo413SwingInterval.SelectionLength = 0;
                return;
            }

            if (mm.radio413FreqSweep1.Checked)
            {
                mm.panel413Sweep.BringToFront();
                mm.panel413Sweep.Dock = DockStyle.Fill;
                mm.picture413Sweep.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = false;
                mm.combo413Repeat.Visible = false;
                mm.group413AllTrigger.Location = new System.Drawing.Point( 5, yPosTrigger);
                mm.group413Trigger.Visible = false;
                mm.group413AllTrigger.Visible = true;
                return;
            }

            if (mm.radio413OddNonMultiple31.Checked)
            {
                mm.panel413OddNonMultiple.BringToFront();
                mm.panel413OddNonMultiple.Dock = DockStyle.Fill;
                mm.picture413OddNonMultiple.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = false;
                mm.combo413Repeat.Visible = false;
                mm.group413AllTrigger.Location = new System.Drawing.Point( 5, yPosTrigger);
                mm.group413Trigger.Visible = false;
                mm.group413AllTrigger.Visible = true;
                return;
            }

            if (mm.radio413OddMultiple31.Checked)
            {
                mm.panel413OddMultiple.BringToFront();
                mm.panel413OddMultiple.Dock = DockStyle.Fill;
                mm.picture413OddMultiple.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = false;
                mm.combo413Repeat.Visible = false;
                mm.group413AllTrigger.Location = new System.Drawing.Point( 5, yPosTrigger);
                mm.group413Trigger.Visible = false;
                mm.group413AllTrigger.Visible = true;
                return;
            }

            if (mm.radio413EvenHarmonics1.Checked)
            {
                mm.panel413EvenHarmonics.BringToFront();
                mm.panel413EvenHarmonics.Dock = DockStyle.Fill;
                mm.picture413EvenHarmonics.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = false;
                mm.combo413Repeat.Visible = false;
                mm.group413AllTrigger.Location = new System.Drawing.Point( 5, yPosTrigger);
                mm.group413Trigger.Visible = false;
                mm.group413AllTrigger.Visible = true;
                return;
            }

            if (mm.radio413Interharmonics1.Checked)
            {
                mm.panel413InterHarmonics.BringToFront();
                mm.panel413InterHarmonics.Dock = DockStyle.Fill;
                mm.picture413InterHarmonics.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = false;
                mm.combo413Repeat.Visible = false;
                mm.group413AllTrigger.Location = new System.Drawing.Point( 5, yPosTrigger);
                mm.group413Trigger.Visible = false;
                mm.group413AllTrigger.Visible = true;
                return;
            }

            // The last check needs no return, since nothing follows it.
            if (mm.radio413MeisterCurve1.Checked)
            {
                mm.panel413MeisterCurve.BringToFront();
                mm.panel413MeisterCurve.Dock = DockStyle.Fill;
                mm.picture413MeisterCurve.Dock = DockStyle.Fill;

                mm.label413Repeat.Visible = false;
                mm.combo413Repeat.Visible = false;
                mm.group413AllTrigger.Location = new System.Drawing.Point( 5, yPosTrigger);
                mm.group413Trigger.Visible = false;
                mm.group413AllTrigger.Visible = true;
            }
        }

        /// <summary>
        /// Shows or enables the per-sequence repeat controls for the 4-13 test. When LargeBtn413 is
        /// checked, visi is true only for flat curve and over-swing, and visi1 is also true for the
        /// odd non-multiple, odd multiple and even harmonic types. Both stay true when LargeBtn413
        /// is unchecked.
        /// </summary>
        public void set413InterVisible()
        {
            bool visi, visi1;
            visi = true;
            visi1 = true;
            // For example, with LargeBtn413 checked and interharmonics selected, both flags are
            // false, so every repeat control is hidden and sequences 2 to 10 are disabled.
            if (mm.LargeBtn413.Checked)
            {
                visi = (mm.radio413FlatCurve1.Checked || mm.radio413OverSwing1.Checked);
                visi1 = (mm.radio413FlatCurve1.Checked ||
                            mm.radio413OverSwing1.Checked ||
                            mm.radio413OddNonMultiple31.Checked ||
                            mm.radio413OddMultiple31.Checked ||
                            mm.radio413EvenHarmonics1.Checked);
            }
            else
            {
                visi = true;
                visi1 = true;
            }

            // Tab 0 follows visi1, so the first sequence keeps its repeat control for the harmonic
            // types.
            tabRepeatLabel[0].Visible = visi1;
            tabRepeatCombo[0].Visible = visi1;

            // Starts at 1 because tab 0 was handled above; tabRepeatLabel and tabRepeatCombo must
            // have at least largeBtn.Length entries.
            for ( int i=1; i<largeBtn.Length; i++)
            {
                tabRepeatLabel[i].Visible = visi;
                tabRepeatCombo[i].Visible = visi;
            }

            // checkSeq1 is never disabled here; sequences 2 to 10 are usable only when visi allows
            // more than the first sequence.
            mm.checkSeq2.Enabled = visi;
            mm.checkSeq3.Enabled = visi;
            mm.checkSeq4.Enabled = visi;
            mm.checkSeq5.Enabled = visi;
            mm.checkSeq6.Enabled = visi;
            mm.checkSeq7.Enabled = visi;
            mm.checkSeq8.Enabled = visi;
            mm.checkSeq9.Enabled = visi;
            mm.checkSeq10.Enabled = visi;

            mm.labelRepeatAll.Visible = visi1;
            mm.comboRepeatAll.Visible = visi1;
        }
        #endregion   
    }
}
