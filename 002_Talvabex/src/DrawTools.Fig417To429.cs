/*
 * Draws three explanatory figures with GDI+ onto a supplied Graphics and positions the form's
 * input controls (reached through mm) around them, with routines that show and dock the matching
 * panel. drawFig4_17_Ripple3P builds sample arrays for three rectified sine waves and an upper
 * envelope, draws them, and stores axis and marker positions in the shared ax object. drawFig4_27
 * draws a three-phase phasor star with angle arcs and lays out the voltage, angle,
 * reference-phase, duration and interval controls relative to it. drawFig4_28 draws one sine wave
 * whose horizontal step per sample changes over five equal sections, then centres a control group
 * under each section. The two control-layout figures share the bPainting flag, so a call made
 * while another is still running returns at once, and both call internalRefresh before clearing
 * that flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvabex
{
    /// <summary>
    /// 波形図等の作成関数
    /// </summary>
    public partial class DrawTools
    {
        /// <summary>
        /// Uses 1024 samples per 360°. Screen y grows downward, so every amplitude is negative and
        /// a peak lies ampRate pixels above yZero.
        /// </summary>
        public void drawFig4_17_Ripple3P(Graphics grp, Rectangle rect)
        {
            int w = rect.Width;
            double h = rect.Height;

            // The baseline sits 70 px above the bottom of rect, and the left edge comes from
            // dxZero.
            double xZero = dxZero;
            double yZero = h - 70.0;
            ax.xMin = (float)xZero;
            ax.xZero = 10;
            ax.yZero = (float)yZero;

            Pen penD = new Pen(Color.Gray, 1);
            penD.DashStyle = DashStyle.DashDot;
            Color color;
            // The curve pen is navy while the first sequence tab is enabled and silver otherwise.
            if (mm.tabSeq.TabPages[0].Enabled)
            {
                color = Color.Navy;
            }
            else
            {
                color = Color.Silver;
            }
            Pen penG = new Pen(color, 2);
            penG.DashStyle = DashStyle.Solid;


            int i, j;
            double n, rad;

            // The amplitude is 90% of the distance from the top to the baseline. It is negated so
            // that values point upward on screen.
            double ampRate = yZero * 0.9;
            ampRate *= -1.0;
            // Each array holds 10 cycles of 1024 samples.
            double[] uA = new double[1024 * 10];
            double[] uB = new double[1024 * 10];
            double[] uSum = new double[1024 * 10];
            // uAn holds one period of the sagging ramp. Its length of 171 matches the peak spacing
            // of three |sin| waves: |sin| repeats every 512 samples, and copies shifted by 341 and
            // 682 peak every 1024/6 ≈ 170.7 samples.
            double[] uAn = new double[171];

            ax.xFull = rect.Width - 20;
            ax.yFull = 10;
            ax.xMax = ax.xFull - 10;
            // inc20p is 10% of the amplitude and is still negative.
            double inc20p = ampRate * 10.0 / 100.0;
            // Each entry moves from the peak toward the baseline by inc20p/171 per step, and the
            // first five entries all take the value of entry 10. For example, with ampRate −300,
            // inc20p is −30, entry 5 is −300 and entry 170 is −300 + 165·30/171 ≈ −271, a sag of
            // about 10%.
            for (i = 0; i < uAn.Length; i++)
            {
                if (i < 5)
                {
                    uAn[i] = ampRate - 5.0 * inc20p / uAn.Length;
                }
                else
                {
                    uAn[i] = ampRate - (i - 5) * inc20p / uAn.Length;
                }
            }
            // uB repeats the ramp across all 10240 samples. It starts at ramp index 85, so sample
            // 0 falls mid-sag, and j wraps back to 0 at the end of uAn.
            for (i = 0, j = 85; i < uB.Length; i++)
            {
                uB[i] = uAn[j++];
                if (j >= uAn.Length)
                {
                    j = 0;
                }
            }

            // uA has not been filled yet and sin(0) is 0 anyway, so zero equals yZero. Adding it
            // places sample values relative to the baseline.
            double zero = yZero - uA[0];      //ゼロ点調整
            double zy;
            // 3072 is 3 × 1024, so the 2048 samples drawn below span two thirds of the width.
            double xInt = (double)rect.Width / 3072.0;
            for (i = 0; i < 10; i++)
            {
                for (j = 0; j < 1024; j++)
                {
                    n = (double)j * 360.0 / 1024.0;
                    rad = n * Math.PI / 180.0;
                    zy = Math.Sin(rad) * ampRate;
                    // Taking the absolute value and then negating gives a full-wave rectified
                    // shape that always points up on screen.
                    uA[i * 1024 + j] = Math.Abs(zy) * -1.0;
                }
            }
            // Offsets of 341 and 682 samples are 1024/3 and 2·1024/3, that is 120° and 240°.
            int iA = 0, iB = 682, iC = 341;
            // For each sample, the first phase in the order A, 682-shifted, 341-shifted whose
            // value is more negative (higher on screen) than the ramp is taken. If no phase is,
            // the ramp value is used, so uSum follows whichever wave rises above the sag.
            for (j = 0; j < uA.Length; j++)
            {
                if (uA[iA] < uB[j])
                {
                    uSum[j] = uA[iA];
                }
                else if (uA[iB] < uB[j])
                {
                    uSum[j] = uA[iB];
                }
                else if (uA[iC] < uB[j])
                {
                    uSum[j] = uA[iC];
                }
                else
                {
                    uSum[j] = uB[j];
                }
                // iB starts at 682, so it reaches the array end first, at j = 9558. uSum is filled
                // only through that index and later entries stay zero, which is harmless because
                // drawing reads only the first 2048 samples.
                if (++iA >= uA.Length)
                {
                    break;
                }
                if (++iB >= uA.Length)
                {
                    break;
                }
                if (++iC >= uA.Length)
                {
                    break;
                }
            }
            pos posBefore = new pos();
            pos posAfter = new pos();
            posBefore.ax = (float)xZero;
            posBefore.ay = (float)yZero;
            posAfter.ax = posBefore.ax;
            posAfter.ay = posBefore.ay;

            // Draws phase A over 2049 segments. ax.xUdc and ax.xLev take the x positions of
            // samples 256 and 1280, which are both peaks of |sin| (90° and 450°).
            for (i = 0; i <= 2048; i++)
            {
                zy = (float)uA[i] + zero;
                posAfter.ax += (float)xInt;
                posAfter.ay = (float)zy;
                grp.DrawLine(penD, (float)posBefore.ax, (float)posBefore.ay, (float)posAfter.ax, (float)posAfter.ay);

                posBefore.ax = posAfter.ax;
                posBefore.ay = posAfter.ay;
                if (i == 256)
                {
                    ax.xUdc = posAfter.ax;
                }
                if (i == 1280)
                {
                    ax.xLev = posAfter.ax;
                }
            }

            // Draws the wave starting at sample 682 from the same left edge, so it appears shifted
            // by 240°.
            posBefore.ax = (float)xZero;
            posBefore.ay = (float)(uA[682] + zero);
            posAfter.ax = posBefore.ax;
            posAfter.ay = posBefore.ay;
            for (i = 682; i <= 2730; i++)
            {
                zy = (float)uA[i] + zero;
                posAfter.ax += (float)xInt;
                posAfter.ay = (float)zy;
                grp.DrawLine(penD, (float)posBefore.ax, (float)posBefore.ay, (float)posAfter.ax, (float)posAfter.ay);

                posBefore.ax = posAfter.ax;
                posBefore.ay = posAfter.ay;
            }

            // Does the same starting at sample 341, giving the 120° phase.
            posBefore.ax = (float)xZero;
            posBefore.ay = (float)(uA[341] + zero);
            posAfter.ax = posBefore.ax;
            posAfter.ay = posBefore.ay;
            for (i = 341; i <= 2389; i++)
            {
                zy = (float)uA[i] + zero;
                posAfter.ax += (float)xInt;
                posAfter.ay = (float)zy;
                grp.DrawLine(penD, (float)posBefore.ax, (float)posBefore.ay, (float)posAfter.ax, (float)posAfter.ay);

                posBefore.ax = posAfter.ax;
                posBefore.ay = posAfter.ay;
            }


            posBefore.ax = (float)xZero;
            posBefore.ay = (float)(uSum[0] + zero);
            posAfter.ax = posBefore.ax;
            posAfter.ay = posBefore.ay;
            // yMax and yMin are screen coordinates. yMax keeps the smallest y (the highest point)
            // and yMin keeps the largest, and yAve is recomputed as their midpoint after each
            // sample.
            ax.yMax = (float)(uSum[0] + zero);
            ax.yMin = (float)(uSum[0] + zero);
            for (i = 0; i < 2048; i++)
            {
                zy = (float)uSum[i] + zero;
                posAfter.ax += (float)xInt;
                posAfter.ay = (float)zy;
                // In the last 84 samples (1964–2047), a point lower on screen than the current
                // midpoint is raised to the midpoint.
                if (i > 1963 && posAfter.ay > ax.yAve)
                {
                    posAfter.ay = ax.yAve;
                }
                grp.DrawLine(penG, (float)posBefore.ax, (float)posBefore.ay, (float)posAfter.ax, (float)posAfter.ay);

                posBefore.ax = posAfter.ax;
                posBefore.ay = posAfter.ay;
                if (ax.yMax > posAfter.ay)
                {
                    ax.yMax = posAfter.ay;
                }
                if (ax.yMin < posAfter.ay)
                {
                    ax.yMin = posAfter.ay;
                }
                ax.yAve = ax.yMax + (ax.yMin - ax.yMax) / 2.0;
            }
            ax.yAve = ax.yMax + (ax.yMin - ax.yMax) / 2.0;
            // posBefore.ax still holds the end of the envelope. A flat line at the midpoint runs
            // from there to ax.xMax, and ax.xIntv keeps that end x.
            posAfter.ax = ax.xMax;
            posBefore.ay = ax.yAve;
            posAfter.ay = posBefore.ay;
            grp.DrawLine(penG, (float)posBefore.ax, (float)posBefore.ay, (float)posAfter.ax, (float)posAfter.ay);
            ax.xIntv = posBefore.ax;
        }

        /// <summary>
        /// Shows the panel for figure 4.27 in front of the others, docks it and its transparent
        /// picture box to fill their parent, and shows the trigger group.
        /// </summary>
        public void draw4_27()
        {
            mm.picture427Unbalance.BackColor = Color.Transparent;
            mm.picture427Unbalance.Dock = DockStyle.Fill;
            mm.group427Trigger.Visible = true;
            mm.panel427Unbalance.Visible = true;
            mm.panel427Unbalance.BringToFront();
            mm.panel427Unbalance.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Draws a three-phase phasor star with angle arcs and arrowheads, then moves the related
        /// controls around it. The catch clears bPainting so that a failed call does not block
        /// later ones.
        /// </summary>
        public void drawFig4_27(Graphics gs, Rectangle rect)
        {
            try
            {
                if (bPainting)
                {
                    return;
                }
                bPainting = true;
                // Single-phase two-wire wiring gets the plain "UN [V]" label. Other wiring methods
                // insert uni.PhaseVolt into the text.
                if (mm.gWiringMethod == meth_1P2W)
                {
                    mm.labelBaseUT.Text = "UN [V]";
                }
                else
                {
                    mm.labelBaseUT.Text = string.Format("UN {0}[V]", uni.PhaseVolt);
                }
                mm.comboBaseUT.Visible = true;
                mm.labelBaseUT.Visible = true;
                mm.labelBaseFreq.Visible = true;
                mm.comboBaseFreq.Visible = true;

                int sq = mm.tabSeq.SelectedIndex;
                Pen penD = new Pen(Color.Gray, 1);
                penD.DashStyle = DashStyle.DashDot;
                Pen penGs = new Pen(Color.Gray, 1);
                penGs.DashStyle = DashStyle.Solid;
                Pen penN = new Pen(Color.Gray, 1);
                penN.DashStyle = DashStyle.Solid;
                Color color;
                color = mm.penWaveUa[sq].Color;
                color = mm.penWaveUb[sq].Color;
                color = mm.penWaveUc[sq].Color;
                if (mm.tabSeq.TabPages[0].Enabled)
                {
                    // OK. 使用可能
                }
                else
                {
                    color = Color.Silver;
                    color = Color.Silver;
                    color = Color.Silver;
                }
                Pen penTa = null;
                Pen penTb = null;
                Pen penTc = null;
                // setPenColor receives the three phase pens by ref for tab sq. They are disposed
                // at the end of the try block.
                setPenColor(sq, ref penTa, ref penTb, ref penTc);

                int[] x = new int[120];
                int[] y = new int[120];

                // get_X and get_Y are given the 120-entry arrays. The figure then reads x[40] as
                // the star centre x, y[69] as its centre y, y[65] as the phasor length and y[25]
                // for the duration row.
                get_X(rect, x);
                get_Y(rect, y);

                float r2 = (float)Math.Sqrt(3.0);
                float yAbcLen = y[65];
                // With length L, Ua ends L above the centre, while Ub and Uc end L·√3/2 to the
                // right or left and L/2 below it, which puts the three phasors 120° apart. For
                // example, L = 100 puts Ub at (+86.6, +50).
                float yInc = yAbcLen * r2 / 2;
                float gnd_x = x[40];
                float gnd_y = y[69];
                float ua0_x = gnd_x;
                float ua0_y = gnd_y - yAbcLen;
                float ub0_x = gnd_x + yInc;
                float ub0_y = gnd_y + yAbcLen / 2.0F;
                float uc0_x = gnd_x - yInc;
                float uc0_y = ub0_y;
                //描画
                gs.DrawLine(penTa, (float)gnd_x, gnd_y + 1, ua0_x, ua0_y);
                gs.DrawLine(penTb, (float)gnd_x, gnd_y, ub0_x, ub0_y);
                gs.DrawLine(penTc, (float)gnd_x, gnd_y, uc0_x, uc0_y);

                changeReference(rect, ref gs);

                //ラベルの座標位置
                float rsa_x = gnd_x - 30;
                float rsa_y = gnd_y - 30;
                float rsb_x = gnd_x - 50;
                float rsb_y = gnd_y - 50;
                // The Ccw arrowhead sits at 30° clockwise on a radius-30 circle, (30·√3/2, 15)
                // from the centre, at the end of the small arc drawn below.
                float state_x = gnd_x + 30 * r2 / 2 + 1;
                float state_y = gnd_y + 15;
                PointF[] spotCcw = {				// Ccw矢印
									   new PointF(state_x+0, state_y+0),
									   new PointF(state_x+7, state_y-7),
									   new PointF(state_x-2, state_y-10.0F),
									   new PointF(state_x+0, state_y+0),
								   };
                gs.FillPolygon(Brushes.Gray, spotCcw);
                // The Cw arrowhead sits at 150° on a radius-50 circle, (−50·√3/2, 25) from the
                // centre, at the end of the large arc.
                state_x = gnd_x - 50 * r2 / 2 + 0;
                state_y = gnd_y + 25 + 1;
                PointF[] spotCw = {					// Cw矢印
									  new PointF(state_x+0, state_y+0),
									  new PointF(state_x+2, state_y+9),
									  new PointF(state_x+9,state_y+4),
									  new PointF(state_x+0, state_y+0),
								  };
                gs.FillPolygon(Brushes.Gray, spotCw);

                // GDI+ measures angles clockwise from the +x axis, and both arcs start at −90°,
                // straight up along Ua. The radius-30 arc sweeps 118° to end at 28°, near Ub at
                // 30°. The radius-50 arc sweeps 238° to end at 148°, near Uc at 150°. The 60 and
                // 100 px boxes match the 30 and 50 offsets in rsa and rsb.
                gs.DrawArc(penN, rsa_x, rsa_y, 60, 60, -90, 118);
                gs.DrawArc(penN, rsb_x, rsb_y, 100, 100, -90, 238);

                int label_x, label_y, center_x, center_y, end_x, end_y;
                // The Ua controls start just right of and below the Ua tip. The Ub and Uc controls
                // are centred 6 px below their tips.
                label_x = (int)ua0_x + 3;
                label_y = (int)ua0_y + 5;
                center_x = (int)ub0_x;
                center_y = (int)ub0_y + 6;
                end_x = (int)uc0_x;
                end_y = (int)uc0_y + 6;

                layoutLabelComboUnit1line(label_x, label_y, mm.label427Ua1, mm.combo427Ua, mm.label427Ua2);
                layoutCenterLabelComboUnit1line(center_x, center_y, mm.label427Ub1, mm.combo427Ub, mm.label427Ub2);
                layoutCenterLabelComboUnit1line(end_x, end_y, mm.label427Uc1, mm.combo427Uc, mm.label427Uc2);

                mm.group427RefPhase.Width = 88;
                mm.group427RefPhase.Height = 90;
                // phase_x leaves room left of the Ua label for the start label width twice, the
                // degree label and 20 px. It is clamped to at least 1.
                int phase_x = label_x - mm.label427RefStartPhase.Width - mm.label427RefStartPhase.Width - mm.label427RefStartPhaseDeg.Width - 20;
                if (phase_x < 1)
                {
                    phase_x = 1;
                }
                int cmb_x = phase_x + (int)mm.label427RefStartPhase.Width;
                // The group's bottom edge is placed 10 px below the point 55% of the way down from
                // the Ua tip to the centre, and its top is kept at y ≥ 3. For example, a tip at 20
                // and a centre at 220 give 130, minus 90 plus 10, so the top is at 50.
                int phase_y = (int)(((gnd_y - ua0_y) * 0.55F) + ua0_y) - mm.group427RefPhase.Height + 10;
                if (phase_y < 3)
                {
                    phase_y = 3;
                }
                // The group's right edge lines up with the right edge of the start-phase combo.
                mm.group427RefPhase.Location = new Point(cmb_x + mm.combo427RefStartPhase.Width - mm.group427RefPhase.Width, phase_y);
                // The start row sits 8 px under the group and the end row 11 px under the start
                // label. Each combo is placed 3 px above its label.
                phase_y = mm.group427RefPhase.Location.Y + mm.group427RefPhase.Height + 8;
                mm.label427RefStartPhase.Location = new Point(phase_x, phase_y);
                mm.combo427RefStartPhase.Location = new Point(cmb_x, phase_y - 3);
                int deg_x = cmb_x + mm.combo427RefStartPhase.Width;
                mm.label427RefStartPhaseDeg.Location = new Point(deg_x, phase_y);
                phase_y = mm.label427RefStartPhase.Location.Y + mm.label427RefStartPhase.Height + 11;
                mm.label427RefEndPhase.Location = new Point(phase_x, phase_y);
                mm.combo427RefEndPhase.Location = new Point(cmb_x, phase_y - 3);
                mm.label427RefEndPhaseDeg.Location = new Point(deg_x, phase_y);

                // Setting SelectionLength to 0 removes highlighted text from the combos.
                mm.combo427RefStartPhase.SelectionLength = 0;
                mm.combo427RefEndPhase.SelectionLength = 0;

                //UaUb_, UaUc_相差角は、AB, AC線の少し上に表示する
                int labelW = mm.label427AngleAb.Width;
                // Two leader lines run from near the centre to the angle labels, and both end at
                // endX. The second label is stacked below the first by the combo height plus 3.
                int startX = (int)gnd_x + 24;
                int startY = (int)gnd_y - 18;
                int endX = startX + 50;
                int endY = startY - 10;
                gs.DrawLine(penGs, startX, startY, endX, endY);
                mm.label427AngleAb.Location = new Point(endX, endY - 7);
                layoutComboUnitLeftCenter(endX + labelW, endY, mm.combo427UaUbDeg, mm.label427UaUbDeg2);
                startX = (int)gnd_x + 50;
                startY = (int)gnd_y;
                endY += mm.combo427UaUbDeg.Height + 3;
                gs.DrawLine(penGs, startX, startY, endX, endY);
                mm.label427AngleAc.Location = new Point(endX, endY - 7);
                layoutComboUnitLeftCenter(endX + labelW, endY, mm.combo427UaUcDeg, mm.label427UaUcDeg2);

                endX += 3;
                // The duration and interval rows start 3 px right of the leader ends at grid row
                // y[25] and are stacked by the combo height plus 3.
                startY = y[25];
                endY = startY + mm.combo427Duration1.Height + 3;
                layoutComboBase1line(endX, startY, mm.label427Duration1, mm.combo427Duration1, mm.label427Duration2);
                layoutComboBase1line(endX, endY, mm.label427Interval1, mm.combo427Interval1, mm.label427Interval2);

                internalRefresh();
                bPainting = false;
                penTa.Dispose();
                penTb.Dispose();
                penTc.Dispose();
                penD.Dispose();
                penN.Dispose();
                penGs.Dispose();
            }
            catch
            {
                bPainting = false;
            }
        }


        /// <summary>
        /// Shows the panel for figure 4.28 in front of the others and docks it and its transparent
        /// picture box to fill their parent.
        /// </summary>
        public void draw4_28()
        {
            mm.picture428Variation.BackColor = Color.Transparent;
            mm.picture428Variation.Dock = DockStyle.Fill;
            mm.panel428Variation.Visible = true;
            mm.panel428Variation.BringToFront();
            mm.panel428Variation.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Draws one sine wave whose horizontal step per sample changes across five sections of
        /// equal nominal width. It marks the section borders with dashed lines and arrows, centres
        /// a control group under each section and draws trigger marks for checked boxes.
        /// </summary>
        public void drawFig4_28(Graphics gs, Rectangle rect)
        {
            if (bPainting)
            {
                return;
            }
            bPainting = true;
            if (mm.gWiringMethod == meth_1P2W)
            {
                mm.labelBaseUT.Text = "UT [V]";
            }
            else
            {
                mm.labelBaseUT.Text = string.Format("UT {0}[V]", uni.PhaseVolt);
            }
            mm.comboBaseUT.Visible = true;
            mm.labelBaseUT.Visible = true;
            // This figure hides the frequency controls and labels the voltage combo UT.
            mm.labelBaseFreq.Visible = false;
            mm.comboBaseFreq.Visible = false;

            Pen penD = new Pen(Color.Gray, 1);
            penD.DashStyle = DashStyle.DashDot;
            Pen penG = new Pen(Color.Gray, 1);
            penG.DashStyle = DashStyle.Solid;
            Pen penT = new Pen(Color.Gray, 1);
            penT.DashStyle = DashStyle.Dash;
            Color color;
            if (mm.tabSeq.TabPages[0].Enabled)
            {
                color = Color.Navy;
            }
            else
            {
                color = Color.Silver;
            }
            Pen penScd = new Pen(color, 2);
            penScd.DashStyle = DashStyle.Solid;

            int[] x_long = new int[5];
            int[] w_long = new int[5];
            int points = 64;
            // There are 64 samples per cycle, and 704 samples give 11 cycles, enough for the
            // longest section of 320 samples. Despite the array name, each value is a sine already
            // shifted onto the baseline.
            float[] cos = new float[points * 11];
            int i;
            double deg, rad;

            float xs;
            float xe, x;
            float ys, ye, y;

            // Each section is one fifth of the width less a 12 px margin. The wave's amplitude is
            // 80% of half the height left after 80 px is reserved for labels.
            float width = (rect.Width - 12) / (float)5;
            float hight = rect.Height - 80;


            float xZero = (float)5;
            float yZero = hight / (float)2;
            xe = xs = xZero;
            ys = ye = yZero;


            double ampRate = hight / 2.0 * 0.8;
            ampRate *= -1;
            for (i = 0; i < cos.Length; i++)
            {
                deg = i * 360.0 / points;
                rad = deg * Math.PI / 180.0;
                cos[i] = (float)(Math.Sin(rad) * ampRate);
                cos[i] += ye;
            }
            float[] rangeLine = new float[6];

            //左右の点線
            gs.DrawLine(penD, 2, ye, rect.Width, ye);
            //振幅データ作成
            float inc = width / points;
            // The dashed lead-in starts three steps left of xZero and draws samples 61 to 64 so
            // that the wave reaches the baseline. The solid wave then continues from sample 1.
            xs -= inc * 3;
            ye = cos[points - 3];
            for (i = (points - 3); i <= points; i++)
            {
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penT, xs, ye, xe, y);
                xs = xe;
                ye = y;
            }
            inc = width / points;
            // Section 1 is one cycle at the nominal step of width/64.
            rangeLine[0] = xs;
            for (i = 1; i < points; i++)
            {
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penScd, xs, ye, xe, y);
                xs = xe;
                ye = y;
            }
            // Section 2 uses 128 samples (two cycles) with the step falling linearly from width/80
            // to width/320, so the cycles shorten. The average step of width·2.5/320 times 128
            // equals width, so the section ends exactly one width later.
            float inc80 = (float)width / ((float)points * 1.25F);
            float inc96 = (float)width / ((float)points * 5.00F);
            float inc11 = (inc80 - inc96) / ((float)points * 2.00F);
            // inc is set before rangeLine[1] in this initializer, so that border mark sits one
            // step of width/80 inside the section.
            for (inc = inc80, rangeLine[1] = xs + inc, i = 0; i < points * 2; i++)
            {
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penScd, xs, ye, xe, y);
                xs = xe;
                ye = y;
                inc -= inc11;
            }
            // Section 3 uses 320 samples (five cycles) at a fixed width/320, exactly one section
            // width.
            for (inc = inc96, rangeLine[2] = xs, i = 0; i < points * 5; i++)
            {
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penScd, xs, ye, xe, y);
                xs = xe;
                ye = y;
            }
            // Section 4 uses 129 samples. inc11 is negative here, so the step grows from
            // width/358.4 to about width/80.64 and the cycles lengthen again.
            inc80 = (float)width / ((float)points * 5.60F);
            inc96 = (float)width / ((float)points * 1.26F);
            inc11 = (inc80 - inc96) / ((float)points * 2.00F);
            for (inc = inc80, rangeLine[3] = xs, i = 0; i <= points * 2; i++)
            {
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penScd, xs, ye, xe, y);
                xs = xe;
                ye = y;
                inc -= inc11;
            }
            // Section 5 blends the step from its last value toward width/64 in eighths for i from
            // 1 to 7, then uses width/64, for 64 samples in all.
            rangeLine[4] = xs;
            inc80 = inc;
            inc96 = (float)width / (float)points;
            inc11 = (inc96 - inc80) / 8F;
            for (i = 1; i <= points; i++)
            {
                if (i < points / 8)
                {
                    inc = inc80 + (inc11 * i);
                }
                else
                {
                    inc = inc96;
                }
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penScd, xs, ye, xe, y);
                xs = xe;
                ye = y;
            }
            rangeLine[5] = xs;

            // The dashed lead-out steps back one increment and draws samples 0 to 2.
            inc = (float)width / (float)points;
            xs -= inc;
            for (i = 0; i < 3; i++)
            {
                xe = xs + inc;
                y = cos[i];
                gs.DrawLine(penT, xs, ye, xe, y);
                xs = xe;
                ye = y;
            }

            float rangeY = rect.Height - 5.0F;
            float labelY = rangeY - 35.0F;
            int n;

            // Every border mark is shifted 1 px right before drawing.
            for (i = 0; i < 6; i++)
            {
                rangeLine[i]++;
            }

            // Dashed verticals run from the baseline to 15 px below the label row at all six
            // borders.
            gs.DrawLine(penT, (float)rangeLine[0], yZero, (float)rangeLine[0], labelY + 15);
            gs.DrawLine(penT, (float)rangeLine[1], yZero, (float)rangeLine[1], labelY + 15);
            gs.DrawLine(penT, (float)rangeLine[2], yZero, (float)rangeLine[2], labelY + 15);
            gs.DrawLine(penT, (float)rangeLine[3], yZero, (float)rangeLine[3], labelY + 15);
            gs.DrawLine(penT, (float)rangeLine[4], yZero, (float)rangeLine[4], labelY + 15);
            gs.DrawLine(penT, (float)rangeLine[5], yZero, (float)rangeLine[5], labelY + 15);

            // An arrow is drawn between each pair of borders. x_long stores each section's
            // midpoint and w_long its width for centring the controls.
            drawArrowH(gs, penG, rangeLine[0], rangeLine[1], labelY, 1.0f, 0);
            x_long[n = 0] = (int)((rangeLine[0] + rangeLine[1]) / 2.0F);
            w_long[n] = (int)(rangeLine[1] - rangeLine[0]);
            drawArrowH(gs, penG, rangeLine[1], rangeLine[2], labelY, 1.0f, 0);
            x_long[++n] = (int)((rangeLine[1] + rangeLine[2]) / 2.0F);
            w_long[n] = (int)(rangeLine[2] - rangeLine[1]);
            drawArrowH(gs, penG, rangeLine[2], rangeLine[3], labelY, 1.0f, 0);
            x_long[++n] = (int)((rangeLine[2] + rangeLine[3]) / 2.0F);
            w_long[n] = (int)(rangeLine[3] - rangeLine[2]);
            drawArrowH(gs, penG, rangeLine[3], rangeLine[4], labelY, 1.0f, 0);
            x_long[++n] = (int)((rangeLine[3] + rangeLine[4]) / 2.0F);
            w_long[n] = (int)(rangeLine[4] - rangeLine[3]);
            drawArrowH(gs, penG, rangeLine[4], rangeLine[5], labelY, 1.0f, 0);
            x_long[++n] = (int)((rangeLine[4] + rangeLine[5]) / 2.0F);
            w_long[n] = (int)(rangeLine[5] - rangeLine[4]);
            // The widest section width is passed to all five layout calls.
            int max = w_long[0];
            for (n = 1; n < w_long.Length; n++)
            {
                if (max < w_long[n])
                    max = w_long[n];
            }

            layoutLabelComboCombo(x_long[0], (int)labelY, max,
                mm.label428f1Title, mm.combo428f11, mm.label428f1Unit, mm.combo428f12, mm.label428f1Sec);
            layoutLabelComboCenter(x_long[1], (int)labelY, max,
                mm.label428tp1Title, mm.combo428tp1, mm.label428tp1Sec);
            layoutLabelComboCombo(x_long[2], (int)labelY, max,
                mm.label428dfTitle, mm.combo428df1, mm.label428dfPer, mm.combo428df2, mm.label428dfSec);
            layoutLabelComboCenter(x_long[3], (int)labelY, max,
                mm.label428tp2Title, mm.combo428tp2, mm.label428tp2Sec);
            layoutLabelComboCombo(x_long[4], (int)labelY, max,
                mm.label428f2Title, mm.combo428f21, mm.label428f2Unit, mm.combo428f22, mm.label428f2Sec);

            // A trigger mark is drawn at the start of each of sections 1 to 5 whose check box is
            // checked, and triPart (6% of the height) is passed with each.
            int triPart = rect.Height * 6 / 100;
            if (mm.check428Trigger1Seq1.Checked)
            {
                drawTrigger(gs, (int)rangeLine[0], triPart);
            }
            if (mm.check428Trigger2Seq1.Checked)
            {
                drawTrigger(gs, (int)rangeLine[1], triPart);
            }
            if (mm.check428Trigger3Seq1.Checked)
            {
                drawTrigger(gs, (int)rangeLine[2], triPart);
            }
            if (mm.check428Trigger4Seq1.Checked)
            {
                drawTrigger(gs, (int)rangeLine[3], triPart);
            }
            if (mm.check428Trigger5Seq1.Checked)
            {
                drawTrigger(gs, (int)rangeLine[4], triPart);
            }
            internalRefresh();
            bPainting = false;
        }

        /// <summary>
        /// Gives each of the three panels the Visible state of its radio button, then docks and
        /// brings forward the checked panel and clears its combo selections. Trigger boxes 3 and 4
        /// appear only in variations mode, and if no radio is checked all three panels are hidden.
        /// </summary>
        public void draw4_29()
        {
            mm.picture429Dips.BackColor = Color.Transparent;
            mm.picture429Short.BackColor = Color.Transparent;
            mm.picture429Variations.BackColor = Color.Transparent;
            mm.panel429Dips.Visible = mm.radio429Dips.Checked;
            mm.panel429Short.Visible = mm.radio429Short.Checked;
            mm.panel429Variations.Visible = mm.radio429variations.Checked;

            if (mm.radio429Dips.Checked)
            {
                mm.panel429Dips.BringToFront();
                mm.panel429Dips.Dock = DockStyle.Fill;
                mm.picture429Dips.Dock = DockStyle.Fill;
                mm.combo429dipsUT.SelectionLength = 0;
                mm.combo429dipsLevel.SelectionLength = 0;
                mm.combo429dipsDuration.SelectionLength = 0;
                mm.combo429dipsInterval.SelectionLength = 0;
                mm.check429Trigger1Seq1.Visible = true;
                mm.check429Trigger2Seq1.Visible = true;
                mm.check429Trigger3Seq1.Visible = false;
                mm.check429Trigger4Seq1.Visible = false;
            }
            if (mm.radio429Short.Checked)
            {
                mm.panel429Short.BringToFront();
                mm.panel429Short.Dock = DockStyle.Fill;
                mm.picture429Short.Dock = DockStyle.Fill;
                mm.combo429ShortUT.SelectionLength = 0;
                mm.combo429ShortImpedance.SelectionLength = 0;
                mm.combo429ShortDuration.SelectionLength = 0;
                mm.combo429ShortInterval.SelectionLength = 0;
                mm.check429Trigger1Seq1.Visible = true;
                mm.check429Trigger2Seq1.Visible = true;
                mm.check429Trigger3Seq1.Visible = false;
                mm.check429Trigger4Seq1.Visible = false;
            }
            if (mm.radio429variations.Checked)
            {
                mm.panel429Variations.BringToFront();
                mm.panel429Variations.Dock = DockStyle.Fill;
                mm.picture429Variations.Dock = DockStyle.Fill;
                mm.combo429VariUT.SelectionLength = 0;
                mm.combo429VariLevel.SelectionLength = 0;
                mm.combo429VariDec.SelectionLength = 0;
                mm.combo429VariRed.SelectionLength = 0;
                mm.combo429VariInc.SelectionLength = 0;
                mm.combo429VariInterval.SelectionLength = 0;
                mm.check429Trigger1Seq1.Visible = true;
                mm.check429Trigger2Seq1.Visible = true;
                mm.check429Trigger3Seq1.Visible = true;
                mm.check429Trigger4Seq1.Visible = true;
            }
        }
    }
}
