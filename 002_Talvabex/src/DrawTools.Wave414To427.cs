/*
 * Draws preview waveforms for three kinds of test into a PictureBox during its Paint event. Each
 * method walks a precomputed sine table, where 1024 entries make one cycle, once per phase and
 * advances an x position by the getxPit step per sample. For each 0.3-pixel step it collects the
 * highest and lowest y and hands them to drawLineMinMax, so dense cycles become vertical strokes.
 * Drawing stops past the right edge, or past getSeqEndProgress when pictureRunWave is visible. The
 * ref stPos (and stOfs) carries pen positions and table offset between calls, so a caller must
 * pass back what the previous call left there.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Talvabex
{
	public partial class DrawTools
	{
		/// <summary>
		/// Draws interval 1 or 2 of a voltage-fluctuation sequence for phases A, B and C as sines
		/// of amplitude gain × dUtPer/100 around the zero line, lasting dur × nominal-frequency
		/// cycles. stPos supplies the starting pen positions and receives the ending ones; stOfs
		/// supplies the table phase and, after a partial last cycle, receives where phase A
		/// stopped.
		/// </summary>
		public void drawWave414interval(
      PictureBox pic,
      PaintEventArgs pe,
      int seq,
      int intvNo,
      double lastLevel,
      ref dpos stPos,
      ref int stOfs)
		{
			double xW = pic.ClientSize.Width;
			double yH = pic.ClientSize.Height;
			posxy ps = getWaveZero(pic);
			double x0 = ps.x;
			double y0 = ps.y;
			double x, y;
			x = xW - 10;
			Graphics g = pe.Graphics;
			// Each new Navy pen is replaced at once by the sequence's pen from mm.penWaveUa,
			// penWaveUb or penWaveUc.
			Pen penA = new Pen(Color.Navy, 2);
			penA = mm.penWaveUa[seq];
			Pen penB = new Pen(Color.Navy, 2);
			penB = mm.penWaveUb[seq];
			Pen penC = new Pen(Color.Navy, 2);
			penC = mm.penWaveUc[seq];
			double dur = 0.0;
			bool trg = false;
			// Fallback percentage: an intvNo other than 1 or 2 keeps it, with dur 0 and no
			// trigger, so only the two pictureRunWave extra cycles, if any, are drawn.
			double dUtPer = mm.TTestCond.VoltFluct[seq].dUtPer;
			double freq = mm.TTestCond.dNomFreq[2];
			switch (intvNo)
			{
				case 1:
					dUtPer = mm.TTestCond.VoltFluct[seq].dUtPerIntvl1;
					dur = mm.TTestCond.VoltFluct[seq].dInterval1;
					trg = mm.TTestCond.VoltFluct[seq].bTrg[0];
					break;
				case 2:
					dUtPer = mm.TTestCond.VoltFluct[seq].dUtPerIntvl2;
					dur = mm.TTestCond.VoltFluct[seq].dInterval2;
					trg = mm.TTestCond.VoltFluct[seq].bTrg[1];
					break;
			}
			//==========
			const int n = 7168;
			// Seven cycles, well above the highest index read, which is 682 + 1023 + 1023 for
			// phase B.
			var sound = new Double[n];
			double gain = getRefGain(pic);
			double range = gain;
			double deltaU = (dUtPer / 100.0);
			for (var index = 0; index < sound.Length; index++)
			{
				double dd;
				// index × 360/1024 degrees gives one full period per 1024 entries; entry 256 is
				// the positive peak.
				dd = index * 360.0 / 1024.0;
				double yyy;
				double rr;
				rr = dd * Math.PI / 180.0;
				yyy = Math.Sin(rr);
				sound[index] = yyy * range * deltaU;
			}
			double zoom;
			// Example: gPreViewRatio 3 gives zoom 2^3/2 = 4; getxPit turns it and the frequency
			// into the x step per sample.
			zoom = Math.Pow(2, mm.gPreViewRatio) / 2;
			double xPit = getxPit(freq, zoom);
			double xBase;
			xBase = y0;
			dpos dPos = new dpos();
			dpos dPosA = new dpos();
			dpos dPosMax = new dpos();
			dpos dPosMin = new dpos();
			// dPos is the latest sample and dPosA the last point actually drawn; both start where
			// the previous call ended.
			dPos.ax = stPos.ax;
			dPos.bx = stPos.bx;
			dPos.cx = stPos.cx;
			dPos.ay = stPos.ay;
			dPos.by = stPos.by;
			dPos.cy = stPos.cy;
			dPos.na = stPos.na;
			dPos.nb = stPos.nb;
			dPos.nc = stPos.nc;
			//-----
			dPosA.ax = dPos.ax;
			dPosA.bx = dPos.bx;
			dPosA.cx = dPos.cx;
			dPosA.ay = dPos.ay;
			dPosA.by = dPos.by;
			dPosA.cy = dPos.cy;
			dPosA.na = dPos.na;
			dPosA.nb = dPos.nb;
			dPosA.nc = dPos.nc;
			//-----
			dPosMax.ax = dPos.ax;
			dPosMax.bx = dPos.bx;
			dPosMax.cx = dPos.cx;
			dPosMax.ay = y0;
			dPosMax.by = y0;
			dPosMax.cy = y0;
			//-----
			dPosMin.ax = dPos.ax;
			dPosMin.bx = dPos.bx;
			dPosMin.cx = dPos.cx;
			dPosMin.ay = y0;
			dPosMin.by = y0;
			dPosMin.cy = y0;
			//-------
			stOfs = stOfs % 1024;
			int startxa = 0;
			// 682 and 341 entries are about 240 and 120 degrees of the 1024-entry cycle, giving B
			// and C their phase shift from A.
			int startxb = startxa + 682;
			int startxc = startxa + 341;
			startxa += stOfs;
			startxb += stOfs;
			startxc += stOfs;
			int endxa = startxa + 1024;
			int endxb = startxb + 1024;
			int endxc = startxc + 1024;
			int endx = endxa;
			int icnt = 0;
			bool threePhase = (mm.gWiringMethod == meth_3P);
			if (trg)
				drawTrigger(g, (int)dPos.ax, 20);
			//==========
			double dEnd = dur * freq;
			double mgn = mm.getSeqEndProgress(seq);
			if (mm.pictureRunWave.Visible)
			{
				dEnd += 2;
			}
			icnt = (int)(dEnd + .99);

			// Every pass walks the same 1024 entries because the table is periodic; only the x
			// position moves on.
			for (var cnt = 0; cnt < icnt; cnt++)
			{
				for (var idx = startxa; idx < endxa; idx++)
				{
					// Stop once the last drawn point is 100 pixels beyond x (width + 90), or in
					// the run view once the sample passes the sequence progress mgn.
					if (dPosA.ax > x + 100 || (mm.pictureRunWave.Visible && dPos.ax > mgn)) break;
					// Last, partial pass: with dEnd 25.4 and startxa 0, endx is (int)(1024 × 0.4)
					// = 409, so entries 0..408 are drawn and stOfs ends at 409, where the next
					// call resumes.
					if (cnt >= (int)dEnd)
					{
						stOfs = idx;
						endx = (int)((endxa-startxa)*(dEnd-(int)dEnd));
						endx += startxa;
						if (idx >= endx)
							break;
					}
					double yy = sound[idx] + xBase;
					dPos.ax = dPos.ax + xPit;
					dPos.ay = yy;
					if (mm.pictureRunWave.Visible && dPos.ax > mgn) break;
					//--
					if (cnt == 0 && idx == startxa)
					{
						dPosMax.ax = dPos.ax;
						dPosMax.ay = dPos.ay;
						dPosMin.ax = dPos.ax;
						dPosMin.ay = dPos.ay;
					}
					if (dPosMax.ay < dPos.ay)
					{
						dPosMax.ax = dPos.ax;
						dPosMax.ay = dPos.ay;
					}
					if (dPosMin.ay > dPos.ay)
					{
						dPosMin.ax = dPos.ax;
						dPosMin.ay = dPos.ay;
					}
					// Once x is 0.3 pixels past the last drawn point, the group's extremes go to
					// drawLineMinMax, which returns the point to continue from; the extremes are
					// then reset to DrawTools.pictureMax and pictureMin.
					if (dPos.ax >= (dPosA.ax + 0.3))
					{
						dposxy pos;
						pos = drawLineMinMax(g, penA, 0, seq, dPosA,	dPosMax, dPosMin);
						dPosMax.ay = DrawTools.pictureMax;
						dPosMin.ay = DrawTools.pictureMin;
						dPosA.ax = pos.x;
						dPosA.ay = pos.y;
						// na keeps the table index of the last drawn group and reaches the caller
						// through stPos.na.
						dPosA.na = idx;
					}
				}
			}
			// Phases B and C repeat the A pass with their own start index, pen and channel number
			// 1 or 2, using their own letter's fields of dPosA, dPosMax and dPosMin. Unless wiring
			// is meth_3P they break at once and draw nothing.
			for (var cnt = 0; cnt < icnt; cnt++)
			{
				for (var idx = startxb; idx < endxb; idx++)
				{
					if (!threePhase) break;
					if (dPosA.bx > x + 100 || (mm.pictureRunWave.Visible && dPos.bx > mgn)) break;
					// Same partial-cycle cut as phase A, but stOfs keeps what phase A stored.
					if (cnt >= (int)dEnd)
					{
						endx = (int)((endxb - startxb) * (dEnd - (int)dEnd));
						endx += startxb;
						if (idx >= endx)
							break;
					}
					double yy = sound[idx] + xBase;
					dPos.bx = dPos.bx + xPit;
					dPos.by = yy;
					if (mm.pictureRunWave.Visible && dPos.bx > mgn) break;
					//--
					if (cnt == 0 && idx == startxb)
					{
						dPosMax.bx = dPos.bx;
						dPosMax.by = dPos.by;
						dPosMin.bx = dPos.bx;
						dPosMin.by = dPos.by;
					}
					if (dPosMax.by < dPos.by)
					{
						dPosMax.bx = dPos.bx;
						dPosMax.by = dPos.by;
					}
					if (dPosMin.by > dPos.by)
					{
						dPosMin.bx = dPos.bx;
						dPosMin.by = dPos.by;
					}
					if (dPos.bx >= (dPosA.bx + 0.3))
					{
						dposxy pos;
						pos = drawLineMinMax(g, penB, 1, seq, dPosA,	dPosMax, dPosMin);
						dPosMax.by = DrawTools.pictureMax;
						dPosMin.by = DrawTools.pictureMin;
						dPosA.bx = pos.x;
						dPosA.by = pos.y;
						dPosA.nb = idx;
					}
				}
			}
			for (var cnt = 0; cnt < icnt; cnt++)
			{
				for (var idx = startxc; idx < endxc; idx++)
				{
					if (!threePhase) break;
					if (dPosA.cx > x + 100 || (mm.pictureRunWave.Visible && dPos.cx > mgn)) break;
					if (cnt >= (int)dEnd)
					{
						endx = (int)((endxc - startxc) * (dEnd - (int)dEnd));
						endx += startxc;
						if (idx >= endx)
							break;
					}
					double yy = sound[idx] + xBase;
					dPos.cx = dPos.cx + xPit;
					dPos.cy = yy;
					if (mm.pictureRunWave.Visible && dPos.cx > mgn) break;
					//--
					if (cnt == 0 && idx == startxc)
					{
						dPosMax.cx = dPos.cx;
						dPosMax.cy = dPos.cy;
						dPosMin.cx = dPos.cx;
						dPosMin.cy = dPos.cy;
					}
					if (dPosMax.cy < dPos.cy)
					{
						dPosMax.cx = dPos.cx;
						dPosMax.cy = dPos.cy;
					}
					if (dPosMin.cy > dPos.cy)
					{
						dPosMin.cx = dPos.cx;
						dPosMin.cy = dPos.cy;
					}
					if (dPos.cx >= (dPosA.cx + 0.3))
					{
						dposxy pos;
						pos = drawLineMinMax(g, penC, 2,seq, dPosA,	dPosMax, dPosMin);
						dPosMax.cy = DrawTools.pictureMax;
						dPosMin.cy = DrawTools.pictureMin;
						dPosA.cx = pos.x;
						dPosA.cy = pos.y;
						dPosA.nc = idx;
					}
				}
			}
			// Close the gap from the last drawn group to the last sample. The ×1000 truncation
			// treats x values equal to the thousandth as unmoved, so a phase that did not advance,
			// such as B and C on single-phase wiring, draws nothing.
			if ((int)(dPosA.ax*1000) != (int)(dPos.ax*1000))
				dDrawLine(g,penA,0,dPosA.ax,dPosA.ay,dPos.ax,dPos.ay);
			if ((int)(dPosA.bx*1000) != (int)(dPos.bx*1000))
				dDrawLine(g,penB,1,dPosA.bx,dPosA.by,dPos.bx,dPos.by);
			if ((int)(dPosA.cx*1000) != (int)(dPos.cx*1000))
				dDrawLine(g,penC,2,dPosA.cx,dPosA.cy,dPos.cx,dPos.cy);
			// x and y come from the last sample, but the index comes from the last drawn group.
			stPos.ax = dPos.ax;
			stPos.ay = dPos.ay;
			stPos.na = dPosA.na;
			stPos.bx = dPos.bx;
			stPos.by = dPos.by;
			stPos.nb = dPosA.nb;
			stPos.cx = dPos.cx;
			stPos.cy = dPos.cy;
			stPos.nc = dPosA.nc;
		}

		/// <summary>
		/// Draws one part of a 4_17 test for phase A only: part 0 is one cycle at the level of
		/// sound[0], part 1 is dDuration × dFreq cycles of the shaped wave, part 2 is dInterval ×
		/// dFreq cycles at the level of sound[1024]; other parts draw nothing.
		/// </summary>
		public void drawWave417(
      PictureBox pic,
			PaintEventArgs pe,
			structTTestCond_4_17 cond,
      int seq,
      double dcVoltMax,
			double dFreq,
			int part,
			ref dpos stPos)
		{
			double xW = pic.ClientSize.Width;
			double yH = pic.ClientSize.Height;
			posxy ps = getWaveZero(pic);
			double x0 = ps.x;
			// The baseline sits at 70% of the height, not at getWaveZero's y.
			double yBase = yH * 0.7f;
			double x, y;
			x = xW - 10;
			Graphics g = pe.Graphics;
			Pen penA = new Pen(Color.Navy, 2);
			penA = mm.penWaveUa[seq];
			bool upMode = (cond.nOption == 0);
			double[] sound = new Double[3072];
			double[] source = new Double[3072];
			double[] mask = new Double[3072];
			double[] upPart = new Double[512];
			double[] upMinus = new Double[171];
			double gain = getRefGain(pic);
			double range = gain;
			// Full-scale divisor chosen from the DC maximum. Example: dcVoltMax 100 picks 100, so
			// dUT 50 gives range = gain × 0.5; dcVoltMax 12 or less picks 10.
			double scale = 100.0;
			if (dcVoltMax > 240.0)
			{
				scale = 500.0;
			}
			else if (dcVoltMax > 120.0)
			{
				scale = 200.0;
			}
			else if (dcVoltMax > 60.0)
			{
				scale = 100.0;
			}
			else if (dcVoltMax > 24.0)
			{
				scale = 50.0;
			}
			else if (dcVoltMax > 12.0)
			{
				scale = 20.0;
			}
			else
			{
				scale = 10.0;
			}
			range = range * cond.dUT / scale;
			// Ramp depth: dLevel percent of range.
			double thead = range * cond.dLevel / 100.0;
			int upLength = 0;
			// nOption 0: a 512-entry ramp from range down to range − thead × 511/512, repeated
			// every 512 entries (half a cycle) and started at its middle entry 256.
			if (upMode)
			{
				upLength = upPart.Length;
				for (int i = 0; i < upLength; i++)
				{
					upPart[i] = range - (i * thead / upLength);
				}
				int i0 = 256;
				for (var i = 0; i < mask.Length; i++)
				{
					mask[i] = upPart[i0];
					i0++;
					if (i0 >= upLength) i0 = 0;
				}
			}
			else
			{
				// Otherwise a 171-entry ramp, about a sixth of a cycle. Its first five entries
				// hold range − 5 × thead/171, then it falls from range at entry 5 to range − 165 ×
				// thead/171 at entry 170; the mask repeats it from entry 85.
				upLength = upMinus.Length;
				for (int i = 0; i < upLength; i++)
				{
					if (i < 5)
					{
						upMinus[i] = range - (5 * thead / upLength);
					}
					else
					{
						upMinus[i] = range - ((i - 5) * thead / upLength);
					}
				}
				int i0 = 85;
				for (var i = 0; i < mask.Length; i++)
				{
					mask[i] = upMinus[i0];
					i0++;
					if (i0 >= upLength) i0 = 0;
				}
			}

			double dd;
			double yyy;
			double rr;
			double sinValue;
			// source is −|sin| × range, so every value is zero or negative and repeats every 512
			// entries; source[0] is 0, which makes xBase equal yBase.
			for (var i = 0; i < source.Length; i++)
			{
				dd = i * 360.0 / 1024.0;
				rr = dd * Math.PI / 180.0;
				sinValue = Math.Sin(rr)*range;
				source[i] = Math.Abs(sinValue)*(-1);
			}
			if (upMode)
			{
				// Each entry takes whichever of source and mask is lower.
				for (var i = 0; i < source.Length; i++)
				{
					if (source[i] < mask[i])
						sound[i] = source[i];
					else
						sound[i] = mask[i];
				}
			}
			else
			{
				// Three copies of source offset by 0, 682 and 341 entries, like three phases; each
				// entry takes the first copy below the mask, else the mask. The loop ends when r1
				// passes the end at i = 2390, leaving later entries zero; drawing reads only
				// sound[0] to sound[1024].
				int r0 = 0;
				int r1 = 682;
				int r2 = 341;
				for (var i = 0; i < source.Length; i++)
				{
					if (source[r0] < mask[i])
						sound[i] = source[r0];
					else if (source[r1] < mask[i])
						sound[i] = source[r1];
					else if (source[r2] < mask[i])
						sound[i] = source[r2];
					else
						sound[i] = mask[i];
					r0++; if (r0 >= source.Length) break;
					r1++; if (r1 >= source.Length) break;
					r2++; if (r2 >= source.Length) break;
				}
			}

			double zoom;
			zoom = Math.Pow(2, mm.gPreViewRatio) / 2;
			double xPit = getxPit(dFreq, zoom);
			double xBase = yBase - source[0];
			dpos dPos = new dpos();
			dpos dPosA = new dpos();
			dpos dPosMax = new dpos();
			dpos dPosMin = new dpos();
			//===
			if (stPos.ax == 0 && stPos.ay == 0)
			{
				dPos.ax = x0;
				dPos.ay = yBase;
				dPos.na = 0;
			}
			else
			{
				dPos.ax = stPos.ax;
				dPos.ay = stPos.ay;
				dPos.na = stPos.na;
			}
			//-----
			dPosA.ax = dPos.ax;
			dPosA.ay = dPos.ay;
			dPosA.na = dPos.na;
			//-----
			dPosMax.ax = dPos.ax;
			dPosMax.ay = yBase;
			//-----
			dPosMin.ax = dPos.ax;
			dPosMin.ay = yBase;
			//-------
			int startxa = 0;
			int endxa = startxa + 1024;
			int icnt = 0;
			double dEnd = 0;
			switch (part)
			{
				case 0:
					dEnd = 1;
					break;
				case 1:
					dEnd = cond.dDuration * dFreq;
					break;
				case 2:
					dEnd = cond.dInterval * dFreq;
					break;
			}
			double mgn = mm.getSeqEndProgress(seq);
			// icnt rounds dEnd up and every pass covers a full 1024 entries, so dEnd 2.3 draws
			// three whole cycles; there is no partial pass and no pictureRunWave extra here.
			icnt = (int)(dEnd + .99);
			// The mark uses bTrg[0] for the duration part and bTrg[1] for the interval part.
			if ((cond.bTrg[0] && part == 1) || (cond.bTrg[1] && part == 2))
				drawTrigger(g, (int)dPos.ax, 20);
			for (var cnt = 0; cnt < icnt; cnt++)
			{
				for (var idx = startxa; idx < endxa; idx++)
				{
					if (dPosA.ax > x + 100 || (mm.pictureRunWave.Visible && dPos.ax > mgn)) break;
					// Part 0 holds the level of sound[0]; part 2 holds sound[1024], one entry past
					// the cycle.
					double yy = sound[0] + xBase;
					switch (part)
					{
						case 1:
							yy = sound[idx] + xBase;
							break;
						case 2:
							yy = sound[endxa] + xBase;
							break;
					}
					dPos.ax = dPos.ax + xPit;
					dPos.ay = yy;
					if (mm.pictureRunWave.Visible && dPos.ax > mgn) break;
					//--
					if (cnt == 0 && idx == startxa)
					{
						dDrawLine(g, penA, 0, dPosA.ax, dPosA.ay, dPos.ax, dPos.ay);
						dPosMax.ax = dPos.ax;
						dPosMax.ay = dPos.ay;
						dPosMin.ax = dPos.ax;
						dPosMin.ay = dPos.ay;
						dPosA.ay = dPos.ay;
					}
					if (dPosMax.ay < dPos.ay)
					{
						dPosMax.ax = dPos.ax;
						dPosMax.ay = dPos.ay;
					}
					if (dPosMin.ay > dPos.ay)
					{
						dPosMin.ax = dPos.ax;
						dPosMin.ay = dPos.ay;
					}
					if (dPos.ax >= (dPosA.ax + 0.3))
					{
						dposxy pos;
						pos = drawLineMinMax(g, penA, 0, seq, dPosA,	dPosMax, dPosMin);
						dPosMax.ay = DrawTools.pictureMax;
						dPosMin.ay = DrawTools.pictureMin;
						dPosA.ax = pos.x;
						dPosA.ay = pos.y;
						dPosA.na = idx;
					}
				}
			}
			if ((int)(dPosA.ax*1000) != (int)(dPos.ax*1000))
				dDrawLine(g, penA, 0, dPosA.ax, dPosA.ay, dPos.ax, dPos.ay);

			// Only the phase A fields of stPos are written.
			stPos.ax = dPos.ax;
			stPos.ay = dPos.ay;
			stPos.na = dPosA.na;
		}
		/// <summary>
		/// Draws one part of a 4_27 unbalance sequence for three phases from
		/// mm.TTestCond.Unbalance[seq]. Part 0 is dDuration × dFreq cycles with each phase scaled
		/// by getdUa, getdUb or getdUc percent; part 1 is dInterval × dFreq cycles at full
		/// amplitude.
		/// </summary>
		public void drawWave427(
      PictureBox pic,
			PaintEventArgs pe,
      int seq,
			double dFreq,
			int part,
			int rep,
			ref dpos stPos,
			ref int stOfs)
		{
			double xW = pic.ClientSize.Width;
			double yH = pic.ClientSize.Height;
			structTTestCond_4_27 cond = mm.TTestCond.Unbalance[seq];
			posxy ps = getWaveZero(pic);
			double x0 = ps.x;
			double xBase = ps.y;
			double x, y;
			x = xW - 10;
			Graphics g = pe.Graphics;
			Pen penA = new Pen(Color.Navy, 2);
			Pen penB = new Pen(Color.Navy, 2);
			Pen penC = new Pen(Color.Navy, 2);
			penA = mm.penWaveUa[seq];
			penB = mm.penWaveUb[seq];
			penC = mm.penWaveUc[seq];
			// Five cycles of a sine of amplitude gain; part 0's percentage scaling is applied per
			// sample below.
			double[] sound = new Double[5120];
			double gain = getRefGain(pic);
			double range = gain;
			int i;
			double dd;
			double yyy;
			double rr;
			for (i = 0; i < sound.Length; i++)
			{
				dd = i * 360.0 / 1024.0;
				rr = dd * Math.PI / 180.0;
				yyy = Math.Sin(rr);
				sound[i] = yyy * range;
			}
			double zoom;
			zoom = Math.Pow(2, mm.gPreViewRatio) / 2;
			double xPit = getxPit(dFreq, zoom);
			double xBase2 = xBase - sound[0];
			dpos dPos = new dpos();
			dpos dPosA = new dpos();
			dpos dPosMax = new dpos();
			dpos dPosMin = new dpos();
			// The finally block runs on the early return and on any exception, so the closing
			// segments and the stPos write-back are always attempted.
			try
			{
				//===
				if (stPos.ax == 0 && stPos.ay == 0)
				{
					return;
				}
				dPos.ax = stPos.ax;
				dPos.bx = stPos.bx;
				dPos.cx = stPos.cx;
				dPos.ay = stPos.ay;
				dPos.by = stPos.by;
				dPos.cy = stPos.cy;
				dPos.na = stPos.na;
				dPos.nb = stPos.nb;
				dPos.nc = stPos.nc;
				//-----
				dPosA.ax = dPos.ax;
				dPosA.bx = dPos.bx;
				dPosA.cx = dPos.cx;
				dPosA.ay = dPos.ay;
				dPosA.by = dPos.by;
				dPosA.cy = dPos.cy;
				dPosA.na = dPos.na;
				dPosA.nb = dPos.nb;
				dPosA.nc = dPos.nc;
				//-----
				dPosMax.ax = dPos.ax;
				dPosMax.bx = dPos.bx;
				dPosMax.cx = dPos.cx;
				dPosMax.ay = xBase;
				dPosMax.by = xBase;
				dPosMax.cy = xBase;
				//-----
				dPosMin.ax = dPos.ax;
				dPosMin.bx = dPos.bx;
				dPosMin.cx = dPos.cx;
				dPosMin.ay = xBase;
				dPosMin.by = xBase;
				dPosMin.cy = xBase;
				//-------
				int startxa = 0;
				int startxb = 682;
				int startxc = 341;
				// Part 0 derives start indices from the AB and AC angles through setStartx; other
				// parts use setStartxInterval. stOfs is added without reduction and is only read
				// here.
				if (part == 0)
				{
					setStartx(cond.nAngleAB, cond.nAngleAC, seq,
						ref startxa, ref startxb, ref startxc);
				}
				else
				{
					setStartxInterval(
						ref startxa, ref startxb, ref startxc);
				}
				startxa += stOfs;
				startxb += stOfs;
				startxc += stOfs;
				int endxa = startxa + 1024;
				int endxb = startxb + 1024;
				int endxc = startxc + 1024;
				int icnt = 0;
				double dEnd = 0;
				switch (part)
				{
					case 0:
						dEnd = cond.dDuration * dFreq;
						break;
					case 1:
						dEnd = cond.dInterval * dFreq;
						break;
				}
				// Example: dInterval 0.1 s at 50 Hz gives 5 cycles, or 7 with the run view.
				double mgn = mm.getSeqEndProgress(seq);
				if (mm.pictureRunWave.Visible)
				{
					dEnd += 2;
				}
				icnt = (int)(dEnd + .99);
				bool threePhase = (mm.gWiringMethod == meth_3P);
				if (cond.bTrg[part])
					drawTrigger(g, (int)dPos.ax, 20);
				// Before each pass setEndPos may reset endxa, told whether this is the last pass.
				// Its angle is 0 for the reference phase: with Ua as reference A, B, C get 0, AB,
				// AC; with Ub, AC, 0, AB; otherwise AB, AC, 0.
				for (var cnt = 0; cnt < icnt; cnt++)
				{
					if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUa)
					{
						setEndPos(((icnt-1) <= cnt), 0, part, dEnd, seq, startxa,
							ref endxa);
					}
					else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb)
					{
						setEndPos(((icnt-1) <= cnt), cond.nAngleAC, part, dEnd, seq, startxa,
							ref endxa);
					}
					else
					{
						setEndPos(((icnt-1) <= cnt), cond.nAngleAB, part, dEnd, seq, startxa,
							ref endxa);
					}
					for (var idx = startxa; idx < endxa; idx++)
					{
						if (dPosA.ax > x + 100 || (mm.pictureRunWave.Visible && dPos.ax > mgn)) break;
						double yy = sound[idx] + xBase2;
						// Part 0 scales the sample by getdUa percent; for example 90 gives 0.9 of
						// full amplitude.
						if (part == 0)
						{
							yy = sound[idx]*getdUa(cond,seq)/100 + xBase2;
						}
						dPos.ax = dPos.ax + xPit;
						dPos.ay = yy;
						if (mm.pictureRunWave.Visible && dPos.ax > mgn) break;
						//--
						if (cnt == 0 && idx == startxa)
						{
							dPosMax.ax = dPos.ax;
							dPosMax.ay = dPos.ay;
							dPosMin.ax = dPos.ax;
							dPosMin.ay = dPos.ay;
						}
						if (dPosMax.ay < dPos.ay)
						{
							dPosMax.ax = dPos.ax;
							dPosMax.ay = dPos.ay;
						}
						if (dPosMin.ay > dPos.ay)
						{
							dPosMin.ax = dPos.ax;
							dPosMin.ay = dPos.ay;
						}
						if (dPos.ax >= (dPosA.ax + 0.3))
						{
							dposxy pos;
							pos = drawLineMinMax(g, penA, 0,seq, dPosA,	dPosMax, dPosMin);
							dPosMax.ay = DrawTools.pictureMax;
							dPosMin.ay = DrawTools.pictureMin;
							dPosA.ax = pos.x;
							dPosA.ay = pos.y;
							dPosA.na = idx;
						}
					}
				}
				// Phase B and C passes mirror phase A with their own start, end, scaling and pen.
				// Their inner loops stop at once unless wiring is meth_3P, though setEndPos is
				// still called.
				for (var cnt = 0; cnt < icnt; cnt++)
				{
					if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUa)
					{
						setEndPos(((icnt-1) <= cnt), cond.nAngleAB, part, dEnd, seq, startxb,
							 ref endxb);
					}
					else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb)
					{
						setEndPos(((icnt-1) <= cnt), 0, part, dEnd, seq, startxb,
							 ref endxb);
					}
					else
					{
						setEndPos(((icnt-1) <= cnt), cond.nAngleAC, part, dEnd, seq, startxb,
							 ref endxb);
					}
					for (var idx = startxb; idx < endxb; idx++)
					{
						if (!threePhase) break;
						if (dPosA.bx > x + 100 || (mm.pictureRunWave.Visible && dPos.bx > mgn)) break;
						double yy = sound[idx] + xBase2;
						if (part == 0)
						{
							yy = sound[idx]*getdUb(cond,seq) / 100 + xBase2;
						}
						dPos.bx = dPos.bx + xPit;
						dPos.by = yy;
						if (mm.pictureRunWave.Visible && dPos.bx > mgn) break;
						//--
						if (cnt == 0 && idx == startxb)
						{
							dPosMax.bx = dPos.bx;
							dPosMax.by = dPos.by;
							dPosMin.bx = dPos.bx;
							dPosMin.by = dPos.by;
						}
						if (dPosMax.by < dPos.by)
						{
							dPosMax.bx = dPos.bx;
							dPosMax.by = dPos.by;
						}
						if (dPosMin.by > dPos.by)
						{
							dPosMin.bx = dPos.bx;
							dPosMin.by = dPos.by;
						}
						if (dPos.bx >= (dPosA.bx + 0.3))
						{
							dposxy pos;
							pos = drawLineMinMax(g, penB, 1,seq, dPosA,	dPosMax, dPosMin);
							dPosMax.by = DrawTools.pictureMax;
							dPosMin.by = DrawTools.pictureMin;
							dPosA.bx = pos.x;
							dPosA.by = pos.y;
							dPosA.nb = idx;
						}
					}
				}
				for (var cnt = 0; cnt < icnt; cnt++)
				{
					if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUa)
					{
						setEndPos(((icnt-1) <= cnt), cond.nAngleAC, part, dEnd, seq, startxc,
							 ref endxc);
					}
					else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb)
					{
						setEndPos(((icnt-1) <= cnt), cond.nAngleAB, part, dEnd, seq, startxc,
							 ref endxc);
					}
					else
					{
						setEndPos(((icnt-1) <= cnt), 0, part, dEnd, seq, startxc,
							 ref endxc);
					}
					for (var idx = startxc; idx < endxc; idx++)
					{
						if (!threePhase) break;
						if (dPosA.cx > x + 100 || (mm.pictureRunWave.Visible && dPos.cx > mgn)) break;
						double yy = sound[idx] + xBase2;
						if (part == 0)
						{
							yy = sound[idx]*getdUc(cond,seq) / 100 + xBase2;
						}
						dPos.cx = dPos.cx + xPit;
						dPos.cy = yy;
						if (mm.pictureRunWave.Visible && dPos.cx > mgn) break;
						//--
						if (cnt == 0 && idx == startxc)
						{
							dPosMax.cx = dPos.cx;
							dPosMax.cy = dPos.cy;
							dPosMin.cx = dPos.cx;
							dPosMin.cy = dPos.cy;
						}
						if (dPosMax.cy < dPos.cy)
						{
							dPosMax.cx = dPos.cx;
							dPosMax.cy = dPos.cy;
						}
						if (dPosMin.cy > dPos.cy)
						{
							dPosMin.cx = dPos.cx;
							dPosMin.cy = dPos.cy;
						}
						if (dPos.cx >= (dPosA.cx + 0.3))
						{
							dposxy pos;
							pos = drawLineMinMax(g, penC, 2,seq, dPosA,	dPosMax, dPosMin);
							dPosMax.cy = DrawTools.pictureMax;
							dPosMin.cy = DrawTools.pictureMin;
							dPosA.cx = pos.x;
							dPosA.cy = pos.y;
							dPosA.nc = idx;
						}
					}
				}
			}
			finally
			{
				// Same closing segments and write-back as in drawWave414interval, here placed in
				// finally.
				if ((int)(dPosA.ax*1000) != (int)(dPos.ax*1000))
					dDrawLine(g,penA,0,dPosA.ax,dPosA.ay,dPos.ax,dPos.ay);
				if ((int)(dPosA.bx*1000) != (int)(dPos.bx*1000))
					dDrawLine(g,penB,1,dPosA.bx,dPosA.by,dPos.bx,dPos.by);
				if ((int)(dPosA.cx*1000) != (int)(dPos.cx*1000))
					dDrawLine(g,penC,2,dPosA.cx,dPosA.cy,dPos.cx,dPos.cy);
				stPos.ax = dPos.ax;
				stPos.ay = dPos.ay;
				stPos.na = dPosA.na;
				stPos.bx = dPos.bx;
				stPos.by = dPos.by;
				stPos.nb = dPosA.nb;
				stPos.cx = dPos.cx;
				stPos.cy = dPos.cy;
				stPos.nc = dPosA.nc;
			}
		}
	}
}
