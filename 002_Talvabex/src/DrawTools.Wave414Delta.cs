/*
 * Draws a preview of one voltage-fluctuation step on a PictureBox, as up to three phase traces
 * built from precomputed 1024-sample sine tables and advanced by a fixed x pitch per sample. A
 * call first draws a ramp from the previous level, but only when deltaNo is below 2. It then ramps
 * up by the selected delta over five cycles, holds for 2*nomFreq cycles, ramps back over five
 * cycles and fills the rest of the repetition time at the plain level. Every sample goes through
 * the same min/max grouping, which hands a group to drawLineMinMax once the cursor is 0.3 px past
 * the last drawn point. The stPos and stOfs references carry the pen position and sine phase from
 * one call to the next, so successive calls continue one trace.
 */
namespace Talvabex {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class DrawTools {
        /// <summary>
        /// The method returns nothing; its results are the drawn lines plus the updated stPos and
        /// stOfs. deltaNo picks one of three steps from VoltFluct[seq], and any other value falls
        /// through the switch with zero delta and zero repetition. lastLevel is the previous
        /// amplitude in percent, and it and the reference gain need to be nonzero for the
        /// transition slope to be finite. stOfs is expected to be non-negative, because C# % keeps
        /// the sign and a negative offset would index before the tables.
        /// </summary>
        public void drawWave414delta(PictureBox pic, PaintEventArgs pe, int seq, int deltaNo, double lastLevel, ref DrawTools.dpos stPos, ref int stOfs) {
            double width = (double)pic.ClientSize.Width;
            double height = (double)pic.ClientSize.Height;
            // The y of this origin becomes baseY, the vertical zero that every sample level is
            // added to.
            DrawTools.posxy waveZero = this.getWaveZero(pic);
            double x = waveZero.x;
            double y = waveZero.y;
            // Drawing runs past the visible area: each loop stops once its anchor x exceeds
            // rightEdge + 100, which is 90 px beyond the client width, e.g. x > 890 for an 800 px
            // wide box.
            double rightEdge = width - 10.0;
            Graphics graphics = pe.Graphics;
            Pen penA = new Pen(Color.Navy, 2f);
            // Phase A draws with the per-sequence pen held by mm, and B and C follow the same
            // pattern on the lines below.
            penA = this.mm.penWaveUa[seq];
            Pen penB = new Pen(Color.Navy, 2f);
            penB = this.mm.penWaveUb[seq];
            Pen penC = new Pen(Color.Navy, 2f);
            penC = this.mm.penWaveUc[seq];
            // These defaults remain when deltaNo is not 1, 2 or 3: a delta of 0 gives flat ramps,
            // a repetition of 0 gives no plain-level cycles, and no trigger mark is drawn.
            double repetition = 0.0;
            double delta = 0.0;
            bool trigger = false;
            // dUtPer sets the target amplitude in percent. nomFreq, read from index 2 of dNomFreq,
            // turns time values into counts of 1024-sample cycles.
            double dUtPer = this.mm.TTestCond.VoltFluct[seq].dUtPer;
            double nomFreq = this.mm.TTestCond.dNomFreq[2];
            // This switch picks delta, repetition and trigger for the selected step; bTrg is
            // zero-based, so deltaNo 1 reads bTrg[0].
            switch (deltaNo) {
                case 1:
                    delta = this.mm.TTestCond.VoltFluct[seq].dDelta1;
                    // This is the time left after the fixed sections: 2.0 pays for the 2*nomFreq
                    // hold cycles and 10/nomFreq for the 5 ramp-up plus 5 ramp-down cycles.
                    // Example: dRepetition1 = 5 and nomFreq = 50 give 5 - 2 - 0.2 = 2.8, i.e. 140
                    // plain cycles, and 5 + 100 + 5 + 140 = 250 = 5*50 cycles in total.
                    repetition = (this.mm.TTestCond.VoltFluct[seq].dRepetition1 - 2.0) - (10.0 / nomFreq);
                    trigger = this.mm.TTestCond.VoltFluct[seq].bTrg[0];
                    break;

                case 2:
                    delta = this.mm.TTestCond.VoltFluct[seq].dDelta2;
                    repetition = (this.mm.TTestCond.VoltFluct[seq].dRepetition2 - 2.0) - (10.0 / nomFreq);
                    trigger = this.mm.TTestCond.VoltFluct[seq].bTrg[1];
                    break;

                case 3:
                    delta = this.mm.TTestCond.VoltFluct[seq].dDelta3;
                    repetition = (this.mm.TTestCond.VoltFluct[seq].dRepetition3 - 2.0) - (10.0 / nomFreq);
                    trigger = this.mm.TTestCond.VoltFluct[seq].bTrg[2];
                    break;
            }
            // One sine period is 1024 samples, and the tables hold 7 periods so that offset
            // indexes stay in range; the largest index reached, 0x3FF + 0x2AA + 0x800 = 3753, is
            // inside the 7168 entries.
            int period = 0x400;
            double[] wave = new double[7 * period];
            double[] lastWave = new double[7 * period];
            // Both tables use the same gain. wave is the target level (dUtPer percent) and
            // lastWave the previous level (lastLevel percent), so at any nonzero sample their
            // ratio is dUtPer / lastLevel.
            double refGain = this.getRefGain(pic);
            double gain = refGain;
            // deltaStep is the per-sample share of the ramps: over 5120 samples (5 cycles) the
            // factor 1 + deltaStep*count climbs from 1 to 1 + delta/100, e.g. 1.10 for a delta of
            // 10.
            double deltaStep = (delta / 100.0) / 5120.0;
            double utRatio = dUtPer / 100.0;
            for (int i = 0; i < wave.Length; i++) {
                // Degrees are 1024 samples per 360°, so index 0x300 = 768 is 270° and each value
                // repeats exactly at i + 1024.
                double deg = (((double)i) * 360.0) / ((double)period);
                double rad = (deg * 3.1415926535897931) / 180.0;
                double sinValue = Math.Sin(rad);
                wave[i] = (sinValue * gain) * utRatio;
                lastWave[i] = ((sinValue * gain) * lastLevel) / 100.0;
            }
            // This is the preview zoom: ratio = 2^gPreViewRatio / 2, so 0 gives 0.5 and 3 gives 4.
            // getxPit combines it with nomFreq into the x step between samples.
            double ratio = Math.Pow(2.0, (double)this.mm.gPreViewRatio) / 2.0;
            double xPitch = this.getxPit(nomFreq, ratio);
            double baseY = y;
            // posA is the anchor, the last point returned by drawLineMinMax. posB is the cursor at
            // the newest sample, and posHigh and posLow hold the largest and smallest y since the
            // anchor. Fields a, b and c belong to the three phases, and na, nb and nc hold the
            // sample index at the last grouped draw.
            DrawTools.dpos posA = new DrawTools.dpos();
            DrawTools.dpos posB = new DrawTools.dpos();
            DrawTools.dpos posHigh = new DrawTools.dpos();
            DrawTools.dpos posLow = new DrawTools.dpos();
            // Anchor and cursor both start where the previous call stopped, so the new trace joins
            // the old one without a gap.
            posA.ax = stPos.ax;
            posA.bx = stPos.bx;
            posA.cx = stPos.cx;
            posA.ay = stPos.ay;
            posA.by = stPos.by;
            posA.cy = stPos.cy;
            posA.na = stPos.na;
            posA.nb = stPos.nb;
            posA.nc = stPos.nc;
            posB.ax = posA.ax;
            posB.bx = posA.bx;
            posB.cx = posA.cx;
            posB.ay = posA.ay;
            posB.by = posA.by;
            posB.cy = posA.cy;
            posB.na = posA.na;
            posB.nb = posA.nb;
            posB.nc = posA.nc;
            // The extremes start on the baseline; each section overwrites them with its own first
            // sample before any comparison.
            posLow.ax = posA.ax;
            posLow.bx = posA.bx;
            posLow.cx = posA.cx;
            posLow.ay = y;
            posLow.by = y;
            posLow.cy = y;
            posHigh.ax = posA.ax;
            posHigh.bx = posA.bx;
            posHigh.cx = posA.cx;
            posHigh.ay = y;
            posHigh.by = y;
            posHigh.cy = y;
            // This keeps the carried phase within one period; for example, 1300 becomes 276.
            stOfs %= 0x400;
            int startA = 0;
            // B and C lag A by 0x2AA = 682 and 0x155 = 341 samples, about 2/3 and 1/3 of the
            // 1024-sample period, and then all three shift by the carried offset.
            int startB = startA + 0x2aa;
            int startC = startA + 0x155;
            startA += stOfs;
            startB += stOfs;
            startC += stOfs;
            // The transition may scan up to two periods (0x800 samples), but the A loop always
            // stops earlier, at 0x300 or 0x700.
            int endA = startA + 0x800;
            int endB = startB + 0x800;
            int endC = startC + 0x800;
            // Phases B and C are drawn only for this wiring method; otherwise each of their loops
            // breaks on its first sample.
            bool threePhase = this.mm.gWiringMethod == meth_3P;
            // The trigger mark is placed at the x where this step's trace begins.
            if (trigger) {
                this.drawTrigger(graphics, (int)posA.ax, 20);
            }
            int cycles = 1;
            int count = 0;
            // This transition blends from lastLevel to the new level and runs only before the
            // first delta, or for any deltaNo below 2.
            if (deltaNo < 2) {
                double slope = 0.0;
                // span counts the samples from the carried offset to the next 270° point. Offsets
                // past 0x200 leave fewer than 256 samples, so the ramp runs to the same phase one
                // period later. Example: stOfs 0x100 gives 512; stOfs 0x280 gives 128, which is
                // raised to 1152.
                int span = 0x300 - stOfs;
                if (span < 0x100) {
                    span += 0x400;
                }
                // slope makes lastWave*(1 + slope*count) equal wave when count = span. At 270° the
                // ratio is dUtPer/lastLevel, so 110 over 100 spread across 512 samples gives a
                // slope of 0.1/512.
                slope = ((wave[0x300] / lastWave[0x300]) - 1.0) / ((double)span);
                cycles = 1;
                count = 0;
                for (int cycle = 0; cycle < cycles; cycle++) {
                    for (int idx = startA; idx <= endA; idx++) {
                        // The stop index agrees with span: offsets above 0x200 run to 0x700 and
                        // the others to 0x300, both at 270°, the phase where the later sections
                        // begin. The stOfs written here is what the B and C loops and the caller
                        // read.
                        if (startA > 0x200) {
                            if ((idx > startA) && (idx == 0x700)) {
                                stOfs = idx;
                                break;
                            }
                        } else if ((idx > startA) && (idx == 0x300)) {
                            stOfs = idx;
                            break;
                        }
                        count++;
                        // count is 1 on the first sample, so the last sample before the stop
                        // (count = span) lands exactly on the new level.
                        double level = (lastWave[idx] * ((slope * count) + 1.0)) + baseY;
                        posB.ax += xPitch;
                        posB.ay = level;
                        // The extremes are seeded with this section's first sample so that the
                        // baseline start values are never treated as samples.
                        if ((cycle == 0) && (idx == startA)) {
                            posHigh.ax = posB.ax;
                            posHigh.ay = posB.ay;
                            posLow.ax = posB.ax;
                            posLow.ay = posB.ay;
                        }
                        if (posHigh.ay < posB.ay) {
                            posHigh.ax = posB.ax;
                            posHigh.ay = posB.ay;
                        }
                        if (posLow.ay > posB.ay) {
                            posLow.ax = posB.ax;
                            posLow.ay = posB.ay;
                        }
                        // Once the cursor is 0.3 px right of the anchor, the group goes to
                        // drawLineMinMax with phase index 0. The returned point becomes the new
                        // anchor, and the extremes restart from pictureMax and pictureMin. Many
                        // samples within one pixel thus collapse into one call.
                        if (posB.ax >= (posA.ax + 0.3)) {
                            DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penA, 0, seq, posA, posHigh, posLow);
                            posHigh.ay = pictureMax;
                            posLow.ay = pictureMin;
                            posA.ax = drawn.x;
                            posA.ay = drawn.y;
                            // na records the sample the anchor reached, and it is passed back
                            // through stPos.
                            posA.na = idx;
                        }
                    }
                }
                // B stops after the span A covered, computed from the stOfs the A loop just wrote,
                // so the A loop has to run first.
                count = 0;
                for (int cycle = 0; cycle < cycles; cycle++) {
                    for (int idx = startB; idx <= endB; idx++) {
                        if (!threePhase || ((idx - startB) > (stOfs - startA))) {
                            break;
                        }
                        count++;
                        // B reuses A's slope because every phase has the same amplitude ratio and
                        // differs only by its index shift.
                        double level = (lastWave[idx] * ((slope * count) + 1.0)) + baseY;
                        posB.bx += xPitch;
                        posB.by = level;
                        if ((cycle == 0) && (idx == startB)) {
                            posHigh.bx = posB.bx;
                            posHigh.by = posB.by;
                            posLow.bx = posB.bx;
                            posLow.by = posB.by;
                        }
                        if (posHigh.by < posB.by) {
                            posHigh.bx = posB.bx;
                            posHigh.by = posB.by;
                        }
                        if (posLow.by > posB.by) {
                            posLow.bx = posB.bx;
                            posLow.by = posB.by;
                        }
                        // This is the same grouping as phase A, using phase index 1 and the B
                        // fields.
                        if (posB.bx >= (posA.bx + 0.3)) {
                            DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penB, 1, seq, posA, posHigh, posLow);
                            posHigh.by = pictureMax;
                            posLow.by = pictureMin;
                            posA.bx = drawn.x;
                            posA.by = drawn.y;
                            posA.nb = idx;
                        }
                    }
                }
                count = 0;
                for (int cycle = 0; cycle < cycles; cycle++) {
                    for (int idx = startC; idx <= endC; idx++) {
                        // C is limited by the same span as B and is also taken from the stOfs
                        // written by the A loop.
                        if (!threePhase || ((idx - startC) > (stOfs - startA))) {
                            break;
                        }
                        count++;
                        double level = (lastWave[idx] * ((slope * count) + 1.0)) + baseY;
                        posB.cx += xPitch;
                        posB.cy = level;
                        if ((cycle == 0) && (idx == startC)) {
                            posHigh.cx = posB.cx;
                            posHigh.cy = posB.cy;
                            posLow.cx = posB.cx;
                            posLow.cy = posB.cy;
                        }
                        if (posHigh.cy < posB.cy) {
                            posHigh.cx = posB.cx;
                            posHigh.cy = posB.cy;
                        }
                        if (posLow.cy > posB.cy) {
                            posLow.cx = posB.cx;
                            posLow.cy = posB.cy;
                        }
                        // This is the same grouping again, using phase index 2 and the C fields.
                        if (posB.cx >= (posA.cx + 0.3)) {
                            DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penC, 2, seq, posA, posHigh, posLow);
                            posHigh.cy = pictureMax;
                            posLow.cy = pictureMin;
                            posA.cx = drawn.x;
                            posA.cy = drawn.y;
                            posA.nc = idx;
                        }
                    }
                }
            }
            // From here each section starts at 270° (index 0x300) and draws whole 1024-sample
            // cycles, so cycles and sections join at the same phase.
            startA = 0x300;
            startB = startA + 0x2aa;
            startC = startA + 0x155;
            endA = startA + 0x400;
            endB = startB + 0x400;
            endC = startC + 0x400;
            // steps is the ramp length in samples (5 cycles × 1024) and matches the divisor inside
            // deltaStep.
            double steps = 5120.0;
            count = 0;
            // Ramp up: across five cycles count runs from 1 to 5120, lifting the amplitude factor
            // from just above 1 to 1 + delta/100.
            cycles = 5;
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startA; idx < endA; idx++) {
                    count++;
                    // The break ends only the current cycle; every later cycle breaks at once
                    // because the anchor no longer moves.
                    if (posA.ax > (rightEdge + 100.0)) {
                        break;
                    }
                    // With a delta of 10, count 2560 gives a factor of 1.05, halfway up the ramp.
                    double level = (wave[idx] * ((deltaStep * count) + 1.0)) + baseY;
                    posB.ax += xPitch;
                    posB.ay = level;
                    if ((cycle == 0) && (idx == startA)) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posHigh.ay < posB.ay) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                    }
                    if (posLow.ay > posB.ay) {
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    // Ramp samples are grouped exactly as in the transition, so the ramp's
                    // extremes stay visible at any zoom.
                    if (posB.ax >= (posA.ax + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penA, 0, seq, posA, posHigh, posLow);
                        posHigh.ay = pictureMax;
                        posLow.ay = pictureMin;
                        posA.ax = drawn.x;
                        posA.ay = drawn.y;
                        posA.na = idx;
                    }
                }
            }
            count = 0;
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startB; idx < endB; idx++) {
                    // B and C keep their own count, so each ramps over its own 5120 samples.
                    if (!threePhase) {
                        break;
                    }
                    count++;
                    // The edge test uses B's own anchor x, so each phase is clipped on its own.
                    if (posA.bx > (rightEdge + 100.0)) {
                        break;
                    }
                    double level = (wave[idx] * ((deltaStep * count) + 1.0)) + baseY;
                    posB.bx += xPitch;
                    posB.by = level;
                    if ((cycle == 0) && (idx == startB)) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posHigh.by < posB.by) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                    }
                    if (posLow.by > posB.by) {
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    // Phase B groups are drawn with phase index 1.
                    if (posB.bx >= (posA.bx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penB, 1, seq, posA, posHigh, posLow);
                        posHigh.by = pictureMax;
                        posLow.by = pictureMin;
                        posA.bx = drawn.x;
                        posA.by = drawn.y;
                        posA.nb = idx;
                    }
                }
            }
            count = 0;
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startC; idx < endC; idx++) {
                    if (!threePhase) {
                        break;
                    }
                    count++;
                    if (posA.cx > (rightEdge + 100.0)) {
                        break;
                    }
                    double level = (wave[idx] * ((deltaStep * count) + 1.0)) + baseY;
                    posB.cx += xPitch;
                    posB.cy = level;
                    if ((cycle == 0) && (idx == startC)) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posHigh.cy < posB.cy) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                    }
                    if (posLow.cy > posB.cy) {
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    // Phase C groups are drawn with phase index 2.
                    if (posB.cx >= (posA.cx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penC, 2, seq, posA, posHigh, posLow);
                        posHigh.cy = pictureMax;
                        posLow.cy = pictureMin;
                        posA.cx = drawn.x;
                        posA.cy = drawn.y;
                        posA.nc = idx;
                    }
                }
            }
            // The hold lasts 2*nomFreq cycles, e.g. 100 when nomFreq = 50; the added 0.01 keeps a
            // product such as 99.9999 from truncating to 99.
            cycles = (int)((2.0 * nomFreq) + 0.01);
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startA; idx < endA; idx++) {
                    if (posA.ax > (rightEdge + 100.0)) {
                        break;
                    }
                    // deltaStep*steps equals delta/100, so the factor stays at the peak the ramp
                    // reached.
                    double level = (wave[idx] * ((deltaStep * steps) + 1.0)) + baseY;
                    posB.ax += xPitch;
                    posB.ay = level;
                    if ((cycle == 0) && (idx == startA)) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posHigh.ay < posB.ay) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                    }
                    if (posLow.ay > posB.ay) {
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posB.ax >= (posA.ax + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penA, 0, seq, posA, posHigh, posLow);
                        posHigh.ay = pictureMax;
                        posLow.ay = pictureMin;
                        posA.ax = drawn.x;
                        posA.ay = drawn.y;
                        posA.na = idx;
                    }
                }
            }
            // The B and C hold loops use steps rather than count, so they need no counter reset.
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startB; idx < endB; idx++) {
                    if (!threePhase || (posA.bx > (rightEdge + 100.0))) {
                        break;
                    }
                    double level = (wave[idx] * ((deltaStep * steps) + 1.0)) + baseY;
                    posB.bx += xPitch;
                    posB.by = level;
                    if ((cycle == 0) && (idx == startB)) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posHigh.by < posB.by) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                    }
                    if (posLow.by > posB.by) {
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posB.bx >= (posA.bx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penB, 1, seq, posA, posHigh, posLow);
                        posHigh.by = pictureMax;
                        posLow.by = pictureMin;
                        posA.bx = drawn.x;
                        posA.by = drawn.y;
                        posA.nb = idx;
                    }
                }
            }
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startC; idx < endC; idx++) {
                    if (!threePhase || (posA.cx > (rightEdge + 100.0))) {
                        break;
                    }
                    double level = (wave[idx] * ((deltaStep * steps) + 1.0)) + baseY;
                    posB.cx += xPitch;
                    posB.cy = level;
                    if ((cycle == 0) && (idx == startC)) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posHigh.cy < posB.cy) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                    }
                    if (posLow.cy > posB.cy) {
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posB.cx >= (posA.cx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penC, 2, seq, posA, posHigh, posLow);
                        posHigh.cy = pictureMax;
                        posLow.cy = pictureMin;
                        posA.cx = drawn.x;
                        posA.cy = drawn.y;
                        posA.nc = idx;
                    }
                }
            }
            // Ramp down: across five cycles the factor 1 + deltaStep*(5120 - count) falls from
            // just under the peak to exactly 1 on the last sample.
            count = 0;
            cycles = 5;
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startA; idx < endA; idx++) {
                    count++;
                    if (posA.ax > (rightEdge + 100.0)) {
                        break;
                    }
                    // For a delta of 10, count 1 gives 1.09998 and count 5120 gives 1.0, the plain
                    // wave level.
                    double level = (wave[idx] * ((deltaStep * (steps - count)) + 1.0)) + baseY;
                    posB.ax += xPitch;
                    posB.ay = level;
                    if ((cycle == 0) && (idx == startA)) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posHigh.ay < posB.ay) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                    }
                    if (posLow.ay > posB.ay) {
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posB.ax >= (posA.ax + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penA, 0, seq, posA, posHigh, posLow);
                        posHigh.ay = pictureMax;
                        posLow.ay = pictureMin;
                        posA.ax = drawn.x;
                        posA.ay = drawn.y;
                        posA.na = idx;
                    }
                }
            }
            count = 0;
            for (int cycle = 0; cycle < cycles; cycle++) {
                // B restarts its own count so its ramp-down also ends at factor 1.
                for (int idx = startB; idx < endB; idx++) {
                    if (!threePhase) {
                        break;
                    }
                    count++;
                    if (posA.bx > (rightEdge + 100.0)) {
                        break;
                    }
                    double level = (wave[idx] * ((deltaStep * (steps - count)) + 1.0)) + baseY;
                    posB.bx += xPitch;
                    posB.by = level;
                    if ((cycle == 0) && (idx == startB)) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posHigh.by < posB.by) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                    }
                    if (posLow.by > posB.by) {
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posB.bx >= (posA.bx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penB, 1, seq, posA, posHigh, posLow);
                        posHigh.by = pictureMax;
                        posLow.by = pictureMin;
                        posA.bx = drawn.x;
                        posA.by = drawn.y;
                        posA.nb = idx;
                    }
                }
            }
            // C restarts its own count in the same way.
            count = 0;
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startC; idx < endC; idx++) {
                    if (!threePhase) {
                        break;
                    }
                    count++;
                    if (posA.cx > (rightEdge + 100.0)) {
                        break;
                    }
                    double level = (wave[idx] * ((deltaStep * (steps - count)) + 1.0)) + baseY;
                    posB.cx += xPitch;
                    posB.cy = level;
                    if ((cycle == 0) && (idx == startC)) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posHigh.cy < posB.cy) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                    }
                    if (posLow.cy > posB.cy) {
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posB.cx >= (posA.cx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penC, 2, seq, posA, posHigh, posLow);
                        posHigh.cy = pictureMax;
                        posLow.cy = pictureMin;
                        posA.cx = drawn.x;
                        posA.cy = drawn.y;
                        posA.nc = idx;
                    }
                }
            }
            // This fills the rest of the repetition time with (int)(repetition*nomFreq + 0.01)
            // cycles of the plain wave; a zero or negative result draws none.
            cycles = (int)((repetition * nomFreq) + 0.01);
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startA; idx < endA; idx++) {
                    if (posA.ax > (rightEdge + 100.0)) {
                        break;
                    }
                    // No factor is applied here, so the level is the wave itself at dUtPer percent
                    // of the reference gain.
                    double level = wave[idx] + baseY;
                    posB.ax += xPitch;
                    posB.ay = level;
                    if ((cycle == 0) && (idx == startA)) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posHigh.ay < posB.ay) {
                        posHigh.ax = posB.ax;
                        posHigh.ay = posB.ay;
                    }
                    if (posLow.ay > posB.ay) {
                        posLow.ax = posB.ax;
                        posLow.ay = posB.ay;
                    }
                    if (posB.ax >= (posA.ax + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penA, 0, seq, posA, posHigh, posLow);
                        posHigh.ay = pictureMax;
                        posLow.ay = pictureMin;
                        posA.ax = drawn.x;
                        posA.ay = drawn.y;
                        posA.na = idx;
                    }
                }
            }
            // B and C fill the same number of plain cycles, limited only by their own right-edge
            // tests.
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startB; idx < endB; idx++) {
                    if (!threePhase || (posA.bx > (rightEdge + 100.0))) {
                        break;
                    }
                    double level = wave[idx] + baseY;
                    posB.bx += xPitch;
                    posB.by = level;
                    if ((cycle == 0) && (idx == startB)) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posHigh.by < posB.by) {
                        posHigh.bx = posB.bx;
                        posHigh.by = posB.by;
                    }
                    if (posLow.by > posB.by) {
                        posLow.bx = posB.bx;
                        posLow.by = posB.by;
                    }
                    if (posB.bx >= (posA.bx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penB, 1, seq, posA, posHigh, posLow);
                        posHigh.by = pictureMax;
                        posLow.by = pictureMin;
                        posA.bx = drawn.x;
                        posA.by = drawn.y;
                        posA.nb = idx;
                    }
                }
            }
            // The C fill is the last sampled section; anything still collected is flushed below.
            for (int cycle = 0; cycle < cycles; cycle++) {
                for (int idx = startC; idx < endC; idx++) {
                    if (!threePhase || (posA.cx > (rightEdge + 100.0))) {
                        break;
                    }
                    double level = wave[idx] + baseY;
                    posB.cx += xPitch;
                    posB.cy = level;
                    if ((cycle == 0) && (idx == startC)) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posHigh.cy < posB.cy) {
                        posHigh.cx = posB.cx;
                        posHigh.cy = posB.cy;
                    }
                    if (posLow.cy > posB.cy) {
                        posLow.cx = posB.cx;
                        posLow.cy = posB.cy;
                    }
                    if (posB.cx >= (posA.cx + 0.3)) {
                        DrawTools.dposxy drawn = this.drawLineMinMax(graphics, penC, 2, seq, posA, posHigh, posLow);
                        posHigh.cy = pictureMax;
                        posLow.cy = pictureMin;
                        posA.cx = drawn.x;
                        posA.cy = drawn.y;
                        posA.nc = idx;
                    }
                }
            }
            // This flushes samples gathered since the last grouped draw as a straight line from
            // anchor to cursor. Positions are compared in thousandths of a pixel, so 123.4567
            // against 123.4569, which both truncate to 123456, draws nothing.
            if (((int)(posA.ax * 1000.0)) != ((int)(posB.ax * 1000.0))) {
                this.dDrawLine(graphics, penA, 0, posA.ax, posA.ay, posB.ax, posB.ay);
            }
            // A phase that was never drawn still has anchor and cursor at stPos, so its comparison
            // is equal and no line is added.
            if (((int)(posA.bx * 1000.0)) != ((int)(posB.bx * 1000.0))) {
                this.dDrawLine(graphics, penB, 1, posA.bx, posA.by, posB.bx, posB.by);
            }
            if (((int)(posA.cx * 1000.0)) != ((int)(posB.cx * 1000.0))) {
                this.dDrawLine(graphics, penC, 2, posA.cx, posA.cy, posB.cx, posB.cy);
            }
            // The cursor position is handed back together with the index of the last grouped draw,
            // so the next call starts its anchor and cursor at the latest sample.
            stPos.ax = posB.ax;
            stPos.ay = posB.ay;
            stPos.na = posA.na;
            stPos.bx = posB.bx;
            stPos.by = posB.by;
            stPos.nb = posA.nb;
            stPos.cx = posB.cx;
            stPos.cy = posB.cy;
            stPos.nc = posA.nc;
        }
    }
}
