/*
 * Renders test-condition waveforms onto a PictureBox during its Paint event. One path draws the
 * opening cycles of a three-phase sine from the plot origin. Another continues that sine part by
 * part through a five-part frequency change. A third draws a single DC level that ramps between a
 * full and a reduced value. The sine renderers step through a table of 1024 samples per cycle,
 * collapse samples into min/max columns through drawLineMinMax, and close the gap with a final
 * dDrawLine. Progress passes between calls through the ref dpos stPos, and for the frequency
 * renderer also through next[] and stOfs, so the first-cycle drawing comes before the parts, which
 * follow in order with the same objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex {
	public partial class DrawTools {

		public class rippleAxis {
			public double xZero;
			public double yZero;
			public double xFull;
			public double yFull;
			public double xMax;
			public double xMin;
			public double yMax;
			public double yMin;
			public double yAve;

			public double xUdc;
			public double xLev;
			public double xIntv;

		}

		/// <summary>
		/// Per-phase point holder: x/y for phases a, b and c plus an integer index for each, laid
		/// out like dpos.
		/// </summary>
		public class pos {
			public double ax;
			public double ay;
			public double bx;
			public double by;
			public double cx;
			public double cy;
			public int na;
			public int nb;
			public int nc;
		}
		public class posxy {
			public double x;
			public double y;
		}
		/// <summary>
		/// Per-phase drawing state used by the renderers here: ax/ay, bx/by and cx/cy are the pixel
		/// point of phases A, B and C, and na/nb/nc the sine-table index of the last column drawn.
		/// </summary>
		public class dpos {
			public double ax;
			public double ay;
			public double bx;
			public double by;
			public double cx;
			public double cy;
			public int na;
			public int nb;
			public int nc;
		}
		public class dposxy {
			public double x;
			public double y;
		}
		public class nstpos {
			public int ax;
			public int bx;
			public int cx;
		}

		/// <summary>
		/// Continues the three-phase sine for one part (0 to 4) of a frequency-variation sequence
		/// from where stPos stopped, so the instantaneous frequency widens or narrows each x step.
		/// next[k] holds the table index where phase k stopped in the previous call, and stOfs the
		/// index where phase A stopped; both are rewritten so the following part resumes mid-cycle.
		/// </summary>
		public void drawWave428(PictureBox pic, PaintEventArgs pe, int seq, int part, ref int[] next, ref dpos stPos, ref int stOfs) {
            double width = pic.ClientSize.Width;
			double height = pic.ClientSize.Height;
            structTTestCond_4_28 freqVali = mm.TTestCond.FreqVari[seq];
            posxy waveZero = getWaveZero(pic);
			double xZero = waveZero.x;
			double yZero = waveZero.y;
			double xFull = width - 10;

			Graphics g = pe.Graphics;
			Pen penCh1 = new Pen(Color.Navy, 2);
			Pen penCh2 = new Pen(Color.Navy, 2);
			Pen penCh3 = new Pen(Color.Navy, 2);
			penCh1 = mm.penWaveUa[seq];
			penCh2 = mm.penWaveUb[seq];
			penCh3 = mm.penWaveUc[seq];

            // Phases B and C are drawn only for meth_3P wiring; otherwise only phase A is drawn.
            bool rowWiring = mm.gWiringMethod == meth_3P;

			int i;
			double angle, xRad, yPos;
			// Ten cycles of 1024 samples; index i maps to i*360/1024 degrees, so index 256 is 90°
			// and 1024 is back at 0°.
			double[] cyc = new double[1024 * 10];

			double refGain = getRefGain(pic);
			double yGain = refGain;
			for(i=0; i< cyc.Length; i++) {
				angle = i * 360 / 1024.0;
				xRad = angle * Math.PI / 180.0;
				yPos = Math.Sin(xRad);
				cyc[i] = yPos * yGain;
			}
			
			// gPreViewRatio 0 gives 0.5, 1 gives 1 and 3 gives 4.
			double speedFactor = Math.Pow(2.0d, (double)mm.gPreViewRatio) / 2;
			double xPit = getxPit(freqVali.dFreq1, speedFactor);

			// cyc[0] is sin 0 = 0, so yPit equals yZero and table values are offsets from that
			// line.
			double yPit = yZero - cyc[0];

			dpos pb = new dpos();
			dpos pos = new dpos();
			dpos pmax = new dpos();
			dpos pmin = new dpos();

			// Nothing is drawn until an earlier call, such as drawWaveFirst, has stored a non-zero
			// starting point.
			if((stPos.ax==0)&&(stPos.ay==0))
				return;

			pb.ax = stPos.ax;
			pb.bx = stPos.bx;
			pb.cx = stPos.cx;
			pb.ay = stPos.ay;
			pb.by = stPos.by;
			pb.cy = stPos.cy;
			pb.na = stPos.na;
			pb.nb = stPos.nb;
            pb.nc = stPos.nc;

			pos.ax = pb.ax;
			pos.bx = pb.bx;
			pos.cx = pb.cx;
			pos.ay = pb.ay;
			pos.by = pb.by;
			pos.cy = pb.cy;
			pos.na = pb.na;
			pos.nb = pb.nb;
			pos.nc = pb.nc;

			// pmax/pmin collect the highest and lowest sample of the column being built, so dense
			// samples still show their full swing.
			pmax.ax = pb.ax;
			pmax.bx = pb.bx;
			pmax.cx = pb.cx;
			pmax.ay = yZero;
			pmax.by = yZero;
			pmax.cy = yZero;

			pmin.ax = pb.ax;
			pmin.bx = pb.bx;
			pmin.cx = pb.cx;
			pmin.ay = yZero;
			pmin.by = yZero;
			pmin.cy = yZero;

			int startA = stOfs;
			// B starts 682 samples (about 240°) and C 341 samples (about 120°) after A, because
			// 1024/3 truncates to 341.
			int startB = (1024/3 * 2) + stOfs;
			int startC = (1024/3) + stOfs;

			int endA = startA + 1024;
			int endB = startB + 1024;
			int endC = startC + 1024;

			int cyclesNumer = 0;
			double cyclesDenom = 0;

			// With dFreq1 50 and dDeltaF -4, freqMin1 is 48; freqDeltaMedia (49) and freqMin2 are
			// the average frequencies of the two ramps.
			double freqMin1 = freqVali.dFreq1 + (freqVali.dFreq1 * freqVali.dDeltaF / 100);
			double freqDeltaMedia = (freqVali.dFreq1 + freqMin1) / 2;
			double freqMin2 = (freqVali.dFreq2 + freqMin1) / 2;

            // cyclesDenom is seconds times Hz, the number of cycles the part lasts; for example,
            // dF1Time 0.2 at 50 Hz gives 10.
            switch((int)part) { 
			case 0:
				cyclesDenom = freqVali.dF1Time * freqVali.dFreq1;
				break;
			case 1:
				cyclesDenom = freqVali.dTp1 * freqDeltaMedia;
				break;
			case 2:
				cyclesDenom = freqVali.dDuration * freqMin1;
				break;
			case 3:
				cyclesDenom = freqVali.dTp2 * freqMin2;
				break;
			case 4:
				cyclesDenom = freqVali.dF2Time * freqVali.dFreq2;
				break;
			}

			double endProgress = mm.getSeqEndProgress(seq);
			// The run view gets two extra cycles so the trace can reach endProgress.
			if (mm.pictureRunWave.Visible == true){
				cyclesDenom += 2.0;
			}

            // Rounds up and adds one: 10 becomes 11 and 2.5 becomes 4.
            cyclesNumer = (int)(cyclesDenom + 0.99) + 1;
            double vCyclesPerSeg = 0;
			// Ramp parts only: the Hz change per cycle. For example, 50 to 48 over dTp1 = 1 gives
			// cyclesDenom 49 and about -0.0408 Hz per cycle. The other parts keep 0, so their
			// frequency stays constant.
			switch((int)part) {
			case 1:
				vCyclesPerSeg = (freqMin1 - freqVali.dFreq1) / cyclesDenom;
				break;
			case 3:
				vCyclesPerSeg = (freqVali.dFreq2 - freqMin1) / cyclesDenom;
				break;
			}

            // The trigger mark goes at the x where this part starts.
            if (freqVali.bTrg[part]) {
                drawTrigger(g, (int)pb.ax, 20);
            }

            // Step width relative to 50 Hz: 25 Hz doubles each step and 100 Hz halves it.
            double pixelSpacing = 1;
            double pixelSpaecingDefault = 50;
			double freqPitch = pixelSpaecingDefault;
            double elapsed = 0;
			bool endFlag = false;
			// j counts the samples each phase processes in the current outer cycle.
			int[] j = { 0, 0, 0 };
			

			for(int kk = 0; kk < cyclesNumer; kk++) {
				j[0] = 0;
				for(i = startA; i < endA; i++) {
                    if (pb.ax > xFull + 20)				//グラフ範囲外で処理終了
						break;
					// Samples before next[0] were drawn by the previous call. Clearing next[0] on
					// the first new sample makes later cycles start at startA.
					if(i >= next[0]) {
                        next[0] = 0;
						j[0]++;
						// Accumulated frequency offset: kk whole cycles plus the fraction j/1024
						// of the current one, each cycle worth vCyclesPerSeg Hz.
						double variElapse = kk * vCyclesPerSeg + vCyclesPerSeg * j[0] / 1024.0;
						freqPitch = getVariFreq428(freqVali, part, vCyclesPerSeg, variElapse);
						pixelSpacing = pixelSpaecingDefault / freqPitch;	// 50Hz基準の間隔
						// elapsed gains one sample's duration, period/1024; at 50 Hz that is about
						// 19.5 µs.
						elapsed += ( 1.0 / freqPitch) / 1024.0;
						endFlag = getPartEnd428(freqVali, part, elapsed);

						// In the run view the part ends at the x of current progress, not at its
						// duration.
						if (mm.pictureRunWave.Visible == true){
							endFlag = (pos.ax >= endProgress);
						}
						// Storing the stopping index lets the next part resume phase A at the same
						// angle.
						if(endFlag==true){
							stOfs = i;
							next[0] = i;
							break;
						}
						
                        double yRollingA = cyc[i] + yPit;
						
						pos.ax += xPit * pixelSpacing;
						pos.ay = yRollingA;

						// The first sample seeds both extremes.
						if((kk==0)&&(i==startA)) {
							pmax.ax = pos.ax;
							pmax.ay = pos.ay;
							pmin.ax = pos.ax;
							pmin.ay = pos.ay;

						}
						if(i<=startA+2048) {
							if(pmax.ay < pos.ay) {
								pmax.ax = pos.ax;
								pmax.ay = pos.ay;
							}
							if(pmin.ay > pos.ay) {
								pmin.ax = pos.ax;
								pmin.ay = pos.ay;
							}
						}
						// Once the sample is at least 0.3 px past the last drawn x, the column is
						// drawn and pb moves to the point drawLineMinMax returns. The extremes are
						// then reset to pictureMax/pictureMin for the next column.
						if(pos.ax >= (pb.ax + 0.3)) {
							dposxy v = drawLineMinMax(g, penCh1, 0, seq, pb, pmax, pmin);
							pmax.ay = pictureMax;
							pmin.ay = pictureMin;
							pb.ax = v.x;
							pb.ay = v.y;
							pb.na = i;
						}

					}
				}

				if(endFlag)
					break;
			}

            // B and C are timed from zero with the same end logic as A, but only next[1] and
            // next[2] record where they stop.
            elapsed = 0;
			endFlag = false;
			for(int kk = 0; kk < cyclesNumer; kk++) {
				j[1] = 0;
				for(i = startB; i < endB; i++) {
					if (rowWiring == false || pb.bx > xFull + 20)		// 2線方式では描かない
						break;
					if(i >= next[1]) {
                        next[1] = 0;
						j[1]++;
						double variElapse = kk * vCyclesPerSeg + vCyclesPerSeg * j[1] / 1024.0;
						freqPitch = getVariFreq428(freqVali, part, vCyclesPerSeg, variElapse);
						pixelSpacing = pixelSpaecingDefault / freqPitch;	// 50Hz基準の間隔
						elapsed += (1.0 / freqPitch) / 1024.0;
						endFlag = getPartEnd428(freqVali, part, elapsed);

						if (mm.pictureRunWave.Visible == true){
							endFlag = (pos.bx >= endProgress);
						}
						if (endFlag == true){
							next[1] = i;
							break;
						}

                        double yRollingB = cyc[i] + yPit;

						pos.bx += xPit * pixelSpacing;
						pos.by = yRollingB;

						if((kk == 0) && ( i == startB)) {
							pmax.bx = pos.bx;
							pmax.by = pos.by;
							pmin.bx = pos.bx;
							pmin.by = pos.by;
						}
						if(i <= startB + 1024) {
							if(pmax.by < pos.by) {
								pmax.bx = pos.bx;
								pmax.by = pos.by;
							}
							if(pmin.by > pos.by) {
								pmin.bx = pos.bx;
								pmin.by = pos.by;
							}
						}
						if(pos.bx >= (pb.bx + 0.3)) {
							dposxy v = drawLineMinMax(g, penCh2, 1, seq, pb, pmax, pmin);
							pmax.by = pictureMax;
							pmin.by = pictureMin;
							pb.bx = v.x;
							pb.by = v.y;
							pb.nb = i;
						}
					}
				}
				if(endFlag)
					break;
			}

            elapsed = 0;
			endFlag = false;

			for(int kk = 0; kk < cyclesNumer; kk++) {
				j[2] = 0;
				for(i = startC; i < endC; i++) {
                    if (rowWiring == false || pb.cx > xFull + 20)		// 2線方式では描かない
						break;
					if(i >= next[2]) {
                        next[2] = 0;
						j[2]++;
						double variElapse = kk * vCyclesPerSeg + vCyclesPerSeg * j[2] / 1024.0;
						freqPitch = getVariFreq428(freqVali, part, vCyclesPerSeg, variElapse);
                        pixelSpacing = pixelSpaecingDefault / freqPitch;	// 50Hz基準の間隔
						elapsed += (1.0 / freqPitch) / 1024.0;
						endFlag = getPartEnd428(freqVali, part, elapsed);

						if (mm.pictureRunWave.Visible == true){
							endFlag = (pos.cx >= endProgress);
						}
						if (endFlag == true){
							next[2] = i;
							break;
						}

                        double yRollingC = cyc[i] + yPit;

						pos.cx += xPit * pixelSpacing;
						pos.cy = yRollingC;

						if((kk == 0) && ( i == startC)) {
							pmax.cx = pos.cx;
							pmax.cy = pos.cy;
							pmin.cx = pos.cx;
							pmin.cy = pos.cy;
						}
						if(i <= startC + 1024) {
							if(pmax.cy < pos.cy) {
								pmax.cx = pos.cx;
								pmax.cy = pos.cy;
							}
							if(pmin.cy > pos.cy) {
								pmin.cx = pos.cx;
								pmin.cy = pos.cy;
							}
						}
						if(pos.cx >= (pb.cx + 0.3)) {
							dposxy v = drawLineMinMax(g, penCh3, 2, seq, pb, pmax, pmin);
							pmax.cy = pictureMax;
							pmin.cy = pictureMin;
							pb.cx = v.x;
							pb.cy = v.y;
							pb.nc = i;
						}
					}
				}
				if(endFlag)
					break;
			}
			// An index at or past a cycle's last sample would make the next call skip that whole
			// cycle, so it is cleared instead.
			if(next[0] >= startA + 1023)
                next[0] = 0;
			if(next[1] >= startB + 1023)
                next[1] = 0;
			if(next[2] >= startC + 1023)
                next[2] = 0;

            // 描画
			if((int)(pb.ax*1000) != (int)(pos.ax*1000)) dDrawLine(g, penCh1, 0, pb.ax, pb.ay, pos.ax, pos.ay);
			// As for A on the line above, a closing segment to the final sample is drawn only when
			// the x values differ at 0.001 px resolution.
			if((int)(pb.bx*1000) != (int)(pos.bx*1000)) dDrawLine(g, penCh2, 1, pb.bx, pb.by, pos.bx, pos.by);
			if((int)(pb.cx*1000) != (int)(pos.cx*1000)) dDrawLine(g, penCh3, 2, pb.cx, pb.cy, pos.cx, pos.cy);

			// for xy graph
			stPos.ax = pos.ax;
			// stPos keeps the final sample point together with the table index of the last drawn
			// column.
			stPos.ay = pos.ay;
			stPos.na = pb.na;

			stPos.bx = pos.bx;
			stPos.by = pos.by;
			stPos.nb = pb.nb;

			stPos.cx = pos.cx;
			stPos.cy = pos.cy;
			stPos.nc = pb.nc;
		}

        /// <summary>
        /// Returns the instantaneous frequency for a part. It is constant for parts 0, 2 and 4. For
        /// ramp parts 1 and 3 it is the start frequency plus the accumulated offset tpFreq, clamped
        /// at the ramp's target in the direction given by the sign of freqPit. Example: dFreq1 50,
        /// freqMin1 48, freqPit -0.04 and tpFreq -2.5 give 47.5, clamped up to 48. A part outside 0
        /// to 4 yields 50.
        /// </summary>
        public double getVariFreq428(structTTestCond_4_28 cond,int part,double freqPit,double tpFreq) {
			double variFreqGain = 50;
			double freqMin1 = cond.dFreq1 + (cond.dFreq1 * cond.dDeltaF / 100);

            switch((int)part) {
			case 0:
				variFreqGain = cond.dFreq1;
				break;
			case 1:
				variFreqGain = cond.dFreq1 + tpFreq;
				break;
			case 2:
				variFreqGain = freqMin1;
				break;
			case 3:
				variFreqGain = freqMin1 + tpFreq;
				break;
			case 4:
				variFreqGain = cond.dFreq2;
				break;
			}

			switch((int)part) {
			case 1:
				if(freqPit>0)
					if(variFreqGain > freqMin1)
						variFreqGain = freqMin1;
				if(freqPit<0)
					if(variFreqGain < freqMin1)
						variFreqGain = freqMin1;
				break;
			case 3:
				if(freqPit>0)
					if(variFreqGain > cond.dFreq2)
						variFreqGain = cond.dFreq2;
				if(freqPit<0)
					if(variFreqGain < cond.dFreq2)
						variFreqGain = cond.dFreq2;
				break;
			}

			return(variFreqGain);
		}

        /// <summary>
        /// True once the elapsed seconds reach the duration field of the given part; any other part
        /// value returns false.
        /// </summary>
        public bool getPartEnd428(structTTestCond_4_28 cond,int part,double variElapse) {
			bool endFlag = false;
			switch((int)part) {
			case 0:
                endFlag = variElapse >= cond.dF1Time;
				break;
			case 1:
                endFlag = variElapse >= cond.dTp1;
				break;
			case 2:
                endFlag = variElapse >= cond.dDuration;
				break;
			case 3:
                endFlag = variElapse >= cond.dTp2;
				break;
			case 4:
                endFlag = variElapse >= cond.dF2Time;
				break;
			}
			return(endFlag);
		}

        /// <summary>
        /// Draws phase A only, as a DC level for one part of a level sequence: full in parts 0 and
        /// 4, ramping down in part 1, reduced in part 2 and ramping up in part 3. It continues from
        /// stPos, or from the origin when stPos is zero.
        /// </summary>
        public void drawWave429(PictureBox pic, PaintEventArgs pe, structTTestCond_4_29 cond, int seq, double dcVoltMax, int part, ref dpos stPos) {
			double width = pic.ClientSize.Width;
			double height = pic.ClientSize.Height;
            posxy waveZero = getWaveZero(pic);
            double xZero = waveZero.x;
            // The base line sits at 70% of the height rather than at getWaveZero's y.
            double yZero = height * 0.7f;
			double xFull = width - 10;
			double xExpo = xZero - 1;

			Graphics g = pe.Graphics;
			Pen penCh1 = new Pen(Color.Navy, 2);
			penCh1 = mm.penWaveUa[seq];

			// x steps here always use a 50 Hz timebase.
			double freq = 50;

			int opt = cond.nOption; // 0=OFF,1=soft,2=hard

			double refGain = getRefGain(pic);
			double yGain = refGain;
			// Picks a full-scale range from dcVoltMax: 110 gives 100, 30 gives 50, and 12 gives 10
			// because the test is strictly greater. yGain is then scaled by dUT/upDc, so dUT 110
			// on the 100 scale gives 1.1 times refGain.
			int upDc = 100;
			if(dcVoltMax > 240)
				upDc = 500;
			else if(dcVoltMax > 120)
				upDc = 200;
			else if(dcVoltMax > 60)
				upDc = 100;
			else if(dcVoltMax > 24)
				upDc = 50;
			else if(dcVoltMax > 12)
				upDc = 20;
			else
				upDc = 10;
			yGain = yGain * (cond.dUT / upDc);

			double speedFactor = Math.Pow(2.0d, (double)mm.gPreViewRatio) / 2;
			double xPit = getxPit(freq,speedFactor);

			double yPit = yZero;

			dpos pb = new dpos();
			dpos pos = new dpos();
			if(stPos.ax == 0 && stPos.ay == 0) {
				pb.ax = xZero;
				pb.ay = yZero;
				pb.na = 0;
			}
			else {
				pb.ax = stPos.ax;
				pb.ay = stPos.ay;
				pb.na = stPos.na;
			}

			pos.ax = pb.ax;
			pos.ay = pb.ay;
			pos.na = pb.na;

			int next = 0;
			int end = 1024;

			int cyclesNumer = 0;
			double cyclesDenom = 0;

			// Number of 50 Hz cycles in the part: dDecreasing 0.1 gives 5, and part 0 is always
			// one cycle.
			switch((int)part) {
			case 0:
				cyclesDenom = 1.0;
				break;
			case 1:
				cyclesDenom = cond.dDecreasing * freq;
				break;
			case 2:
				cyclesDenom = cond.dReduced * freq;
				break;
			case 3:
				cyclesDenom = cond.dIncreasing * freq;
				break;
			case 4:
				cyclesDenom = cond.dInterval * freq;
				break;
			}

            // Rounds up without the extra cycle used in drawWave428: 5 stays 5 and 2.3 becomes 3.
            cyclesNumer = (int)(cyclesDenom + 0.99);
            double vCyclesPerSeg = 0;
			double vLevel = cond.dLevel / 100.0;
			// With the soft option the reduced level is forced to 0.
			if(cond.nOption==1) // ソフトの場合
				vLevel = 0;

			double fullDcVolt = yGain *	1;
			double reducedDcVolt = yGain *	vLevel;

			double startDcVolt = fullDcVolt;
			switch((int)part) {
			case 0:
				startDcVolt = fullDcVolt;
				break;
			case 1:
				startDcVolt = fullDcVolt;
				break;
			case 2:
				startDcVolt = reducedDcVolt;
				break;
			case 3:
				startDcVolt = reducedDcVolt;
				break;
			case 4:
				startDcVolt = fullDcVolt;
				break;
			}

			// Per-sample step. With full 100, reduced 40 and 5 cycles it is 60/5/1024, about
			// 0.0117, so part 1 reaches 40 after 5120 samples. Part 3 gets the negative step, so
			// subtracting it climbs back to full.
			switch((int)part) {
			case 1:
				vCyclesPerSeg = (fullDcVolt - reducedDcVolt) / cyclesDenom / 1024;
				break;
			case 3:
				vCyclesPerSeg = (reducedDcVolt - fullDcVolt) / cyclesDenom / 1024;
				break;
			}

            // Which trigger flag marks which part depends on the option.
            switch((int)opt) {
            case 0: // OFF
            case 1: // ソフト
                if (cond.bTrg[0] && part == 2) {
                    drawTrigger(g, (int)pb.ax, 20);
                }
                if (cond.bTrg[1] && part == 4) {
                    drawTrigger(g, (int)pb.ax, 20);
                }
                break;
            case 2:  // ハード
                if (cond.bTrg[0] && part == 1) {
                    drawTrigger(g, (int)pb.ax, 20);
                }
                if (cond.bTrg[1] && part == 2) {
                    drawTrigger(g, (int)pb.ax, 20);
                }
                if (cond.bTrg[2] && part == 3) {
                    drawTrigger(g, (int)pb.ax, 20);
                }
                if (cond.bTrg[3] && part == 4) {
                    drawTrigger(g, (int)pb.ax, 20);
                }
                break;
            }

			double yRolling = 0;
			int cntSequence = 0;

			double endProgress = mm.getSeqEndProgress(seq);

			// The inner loop stops past xFull+100, once the fractional cycle count kk + j/1024
			// reaches cyclesDenom, or past progress in the run view.
			for(int kk = 0; kk < cyclesNumer; kk++) {
				for(int j = next; j < end; j++) {
                    if (pb.ax > xFull + 100 || (kk + (double)j / (end - next)) >= cyclesDenom
                        || (mm.pictureRunWave.Visible == true && pos.ax > endProgress)) {
						break;
					}
					// cntSequence counts samples across all cycles of the part, so the ramp stays
					// continuous between cycles.
					cntSequence++;
					yRolling = startDcVolt;
					switch((int)part) {
					case 1:
						yRolling -= vCyclesPerSeg * cntSequence;
						break;
					case 3:
						yRolling -= vCyclesPerSeg * cntSequence;
						break;
					}
					yRolling += yPit;

					pos.ax += xPit;
					pos.ay = yRolling;
					if(mm.pictureRunWave.Visible == true && pos.ax > endProgress){
						break;
					}

					// When starting at the origin, pb.ay is moved to the first level so no
					// vertical line is drawn up from yZero.
					if (kk == 0 && j == next && pb.ax == xZero && pb.ay == yZero) {
						pb.ay = pos.ay;
					}

					// A segment is drawn each time x advances at least 0.1 px beyond the last
					// drawn x. xExpo starts one pixel left of xZero, so the first sample from the
					// origin is drawn.
					if(pos.ax >= (xExpo + 0.1)) {
						dDrawLine(g, penCh1, 0, pb.ax, pb.ay, pos.ax, pos.ay);
						xExpo = pos.ax;

						pb.ax = pos.ax;
						pb.ay = pos.ay;
						pb.na = j;
					}
				}
			}
			// Closing segment, drawn when the last drawn x and the final sample x differ at 0.001
			// px resolution.
			if((int)(pb.ax*1000) != (int)(pos.ax*1000)) dDrawLine(g, penCh1, 0, pb.ax, pb.ay, pos.ax, pos.ay);

            // for xy graph
            stPos.ax = pos.ax;
            // Only phase A state is carried forward.
            stPos.ay = pos.ay;
            stPos.na = pb.na;
		}

		/// <summary>
		/// Shorthand that draws a single opening cycle.
		/// </summary>
		public void drawWaveFirst(int std, PictureBox pic, PaintEventArgs pe, int seq, double dFreq, ref dpos stPos) {

			double dCycle = 1; // 初期値1サイクル。
			drawWaveFirst(std, pic, pe, seq, dFreq, dCycle, ref stPos);
		}

		/// <summary>
		/// Draws the opening dCycle cycles of all three phases from the plot origin, advancing x by
		/// a fixed xPit per sample, and seeds stPos. A starts at table index 0, B at 682 and C at
		/// 341.
		/// </summary>
		public void drawWaveFirst(int std, PictureBox pic, PaintEventArgs pe, int seq, double dFreq, double dCycle, ref dpos stPos) {
			double width = pic.ClientSize.Width;
			double height = pic.ClientSize.Height;
			posxy waveZero = getWaveZero(pic);
			double xZero = waveZero.x;
			double yZero = waveZero.y;
			Graphics g = pe.Graphics;

			Pen penCh1 = new Pen(Color.Navy, 2);
			Pen penCh2 = new Pen(Color.Navy, 2);
			Pen penCh3 = new Pen(Color.Navy, 2);
			penCh1 = mm.penWaveUa[seq];
			penCh2 = mm.penWaveUb[seq];
			penCh3 = mm.penWaveUc[seq];

			int i;
			double angle, xRad, yPos;
			// Five cycles of 1024 samples.
			double[] cyc = new double[1024*5];
			double refGain = getRefGain(pic);
			double yGain = refGain;
			for(i=0; i< cyc.Length; i++) {
				angle = i * 360 / 1024.0;
				xRad = angle * Math.PI / 180.0;
				yPos = Math.Sin(xRad);
				cyc[i] = yPos * yGain;
			}
			double speedFactor = Math.Pow(2.0d, (double)mm.gPreViewRatio) / 2;
			double xPit = getxPit(dFreq, speedFactor);
			double yPit = yZero - cyc[0];

			dpos pb = new dpos();
			dpos pos = new dpos();
			dpos pmax = new dpos();
			dpos pmin = new dpos();

			pb.ax = xZero;
			pb.bx = xZero;
			pb.cx = xZero;

			pb.ay = yZero;
			// B and C start at the y of their phase offset so their first segment joins the curve.
			pb.by = cyc[(1024 / 3 * 2)] + yPit;
			pb.cy = cyc[(1024 / 3)] + yPit;

			pb.na = 0;
			pb.nb = 1024 / 3 * 2;
			pb.nc = 1024 / 3;

			pos.ax = pb.ax;
			pos.bx = pb.bx;
			pos.cx = pb.cx;

			pos.ay = pb.ay;
			pos.by = pb.by;
			pos.cy = pb.cy;

			pos.na = pb.na;
			pos.nb = pb.nb;
			pos.nc = pb.nc;

			pmax.ax = pb.ax;
			pmax.bx = pb.bx;
			pmax.cx = pb.cx;
			pmax.ay = yZero;
			pmax.by = yZero;
			pmax.cy = yZero;

			pmin.ax = pb.ax;
			pmin.bx = pb.bx;
			pmin.cx = pb.cx;
			pmin.ay = yZero;
			pmin.by = yZero;
			pmin.cy = yZero;

			int startA = 0;
			int startB = 1024 / 3 * 2;
			int startC = 1024 / 3;

			int endA = startA + 1024;
			int endB = startB + 1024;
			int endC = startC + 1024;

			// For IEC61000427 each phase's sample range grows by getRefExtentFirst(seq). This also
			// stretches the denominator of the fractional-cycle checks below.
			if(std == IEC61000427) {
				endA += getRefExtentFirst(seq);
				endB += getRefExtentFirst(seq);
				endC += getRefExtentFirst(seq);
			}
			
			double endProgress = mm.getSeqEndProgress(seq);

			// dCycle 1.5 gives cyclesNumer 2. With no extension, the second pass stops when
			// (i-startA)/(endA-startA) reaches 0.5, after 512 samples.
			int cyclesNumer = (int)(dCycle + 0.99);
			bool rowWiring = mm.gWiringMethod == meth_3P;

			// The phases are drawn one after another within each outer cycle. Each keeps its own
			// pos and pb fields, so their traces do not mix.
			for(int kk = 0; kk < cyclesNumer; kk++) {
				for(i = startA; i < endA; i++) {
                    if (kk + (double)(i - startA) / (endA - startA) >= dCycle) {
                        break;
                    }
                    double yRollingA = cyc[i] + yPit;

					pos.ax += xPit;
					pos.ay = yRollingA;
					if(mm.pictureRunWave.Visible == true && pos.ax > endProgress){
						break;
					}
					
					if((kk == 0) && ( i == startA)) {
						pmax.ax = pos.ax;
						pmax.ay = pos.ay;
						pmin.ax = pos.ax;
						pmin.ay = pos.ay;

					}
					// The extremes update on every sample here.
					if(pmax.ay < pos.ay) {
						pmax.ax = pos.ax;
						pmax.ay = pos.ay;
					}
					if(pmin.ay > pos.ay) {
						pmin.ax = pos.ax;
						pmin.ay = pos.ay;
					}
					if(pos.ax >= (pb.ax + 0.3)) {
						dposxy v = drawLineMinMax(g, penCh1, 0, seq, pb, pmax, pmin);
						pmax.ay = pictureMax;
						pmin.ay = pictureMin;
						pb.ax = v.x;
						pb.ay = v.y;
						pb.na = i;
					}

				}
				for(i = startB; i < endB; i++) {
                    if (rowWiring == false || (kk + (double)(i - startB) / (endB - startB) >= dCycle))
                        break;
                    double yRollingB = cyc[i] + yPit;

					pos.bx += xPit;
					pos.by = yRollingB;
					if(mm.pictureRunWave.Visible == true && pos.bx > endProgress){
						break;
					}

					if((kk == 0) && ( i == startB)) {
						pmax.bx = pos.bx;
						pmax.by = pos.by;
						pmin.bx = pos.bx;
						pmin.by = pos.by;
					}
					if(pmax.by < pos.by) {
						pmax.bx = pos.bx;
						pmax.by = pos.by;
					}
					if(pmin.by > pos.by) {
						pmin.bx = pos.bx;
						pmin.by = pos.by;
					}
					if(pos.bx >= (pb.bx + 0.3)) {
						dposxy v = drawLineMinMax(g, penCh2, 1, seq, pb, pmax, pmin);
						pmax.by = pictureMax;
						pmin.by = pictureMin;
						pb.bx = v.x;
						pb.by = v.y;
						pb.nb = i;
					}
				}
				for(i = startC; i < endC; i++) {
                    if (rowWiring == false || (kk + (double)(i - startC) / (endC - startC) >= dCycle))
                        break;
                    double yRollingC = cyc[i] + yPit;

					pos.cx += xPit;
					pos.cy = yRollingC;
					if(mm.pictureRunWave.Visible == true && pos.cx > endProgress){
						break;
					}

					if((kk == 0) && ( i == startC)) {
						pmax.cx = pos.cx;
						pmax.cy = pos.cy;
						pmin.cx = pos.cx;
						pmin.cy = pos.cy;
					}
					if(pmax.cy < pos.cy) {
						pmax.cx = pos.cx;
						pmax.cy = pos.cy;
					}
					if(pmin.cy > pos.cy) {
						pmin.cx = pos.cx;
						pmin.cy = pos.cy;
					}
					if(pos.cx >= (pb.cx + 0.3)) {
						dposxy v = drawLineMinMax(g, penCh3, 2, seq, pb, pmax, pmin);
						pmax.cy = pictureMax;
						pmin.cy = pictureMin;
						pb.cx = v.x;
						pb.cy = v.y;
						pb.nc = i;
					}
				}
			}

			// Closing segments, drawn when the last drawn x and the final sample x differ at 0.001
			// px resolution.
			if((int)(pb.ax*1000) != (int)(pos.ax*1000)) dDrawLine(g, penCh1, 0, pb.ax, pb.ay, pos.ax, pos.ay);
			if((int)(pb.bx*1000) != (int)(pos.bx*1000)) dDrawLine(g, penCh2, 1, pb.bx, pb.by, pos.bx, pos.by);
			if((int)(pb.cx*1000) != (int)(pos.cx*1000)) dDrawLine(g, penCh3, 2, pb.cx, pb.cy, pos.cx, pos.cy);

			// for xy graph
			stPos.ax = pos.ax;
			// The stored points give drawWave428 the non-zero start it needs before it draws
			// anything.
			stPos.ay = pos.ay;
			stPos.na = pb.na;

			stPos.bx = pos.bx;
			stPos.by = pos.by;
			stPos.nb = pb.nb;

			stPos.cx = pos.cx;
			stPos.cy = pos.cy;
			stPos.nc = pb.nc;
		}

	}
}
