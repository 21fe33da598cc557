/*
 * Draws the live voltage trace of a test sequence into a PictureBox during a paint event, one
 * piece per call, continuing from where the previous call stopped. Each method takes a ref dpos
 * cursor: a cursor of exactly zero x and y starts at the wave's zero point, any other value
 * resumes there, and on exit the cursor is rewritten with the reached point and the last drawn
 * sample index. drawRunWaveSin traces a sampled sine (or a line-to-line difference with
 * three-phase wiring) for a number of cycles, drawRunWaveRipple draws a band of fixed height, and
 * drawWaveToZero draws one or three phases up to the next 1024-sample boundary. All three turn
 * samples into x steps from getxPit, pass each column's extremes to drawLineMinMax and stop at the
 * progress limit from mm.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvabex
{
	public partial class DrawTools
	{
		//sin波掃引
		public void drawRunWaveSin(PictureBox pic, PaintEventArgs pe, 
			int std, int seq, double dLevel, 
			double dCycle, ref dpos stPos) 
		{
			double ww = pic.ClientSize.Width;
			double hh = pic.ClientSize.Height;

			posxy pxy = getWaveZero(pic);
			double dZeroX = pxy.x;
			double dZeroY = pxy.y;

			double dKeepX = ww - 10;
			double dTzx = dZeroX;
			bool bList = false;

			bool bLine = false;

			// One pixel short of the progress limit, a cursor has nothing left to draw, so the
			// call returns without touching stPos.
			double dMax = this.mm.getWaveProgressMaxX();
			-- dMax;
			if(stPos.ax >= dMax){
				return;
			}

			double dMaxEnd = this.mm.getSeqEndProgress(seq);
			if(stPos.ax >= dMaxEnd){
				return;
			}

			// bLine is only read for the two voltage-dip standards; for any other std it stays
			// false and the line-to-line trace is never chosen.
			if(std == IEC61000411){
				bLine = mm.TTestCond.VoltDips[seq].pMethod.bLine;
			}

			if(std == IEC61000434){
				bLine = mm.TTestCond.VoltDips16A[seq].pMethod.bLine;
			}




			double dCkHz = mm.TTestCond.dNomFreq[std];

			structTTestCond_4_28 FreqVari = mm.TTestCond.FreqVari[seq];
			double dFreq1 = 0;
			if(std == IEC61000428){
				// dFreqDelta is dFreq1 shifted by dDeltaF percent, e.g. 50 with -10 gives 45; the
				// ramps use the mean of their end frequencies and each segment time is weighted by
				// its frequency.
				double dFreqDelta = FreqVari.dFreq1 + FreqVari.dFreq1 * FreqVari.dDeltaF / 100;
				double dFreq2 = (FreqVari.dFreq1 + dFreqDelta) / 2;
				double dFreq3 = (FreqVari.dFreq2 + dFreqDelta) / 2;

				dFreq1 += FreqVari.dF1Time * FreqVari.dFreq1;
				dFreq1 += FreqVari.dTp1  * dFreq2;
				dFreq1 += FreqVari.dDuration  * dFreqDelta;
				dFreq1 += FreqVari.dTp2 * dFreq3;
				dFreq1 += FreqVari.dF2Time * FreqVari.dFreq2;
			}


			switch(std){
				case 3:
					dCkHz = mm.TTestCond.dNomFreq[3];
					break;
				case 5:		
					// For std 5 dFreq1 becomes the total of the five segment times, so dCkHz is
					// cycles per unit of that time: 300 cycles over 6 gives 50.
					dFreq1 = FreqVari.dF1Time + FreqVari.dTp1 
						+ FreqVari.dDuration + FreqVari.dTp2 + FreqVari.dF2Time;
					dCkHz = dCycle / dFreq1;
					break;
				case 6:
					dCkHz = 50;
					break;
				default:
					break;
			}

			// Any frequency outside 45..65 Hz falls back to 50. The std 5 result dCycle / duration
			// is the frequency the caller counted the cycles at; the one-cycle lead-in gives far
			// below 45, so it ends up as 50.
			if(dCkHz < 45){
				dCkHz = 50;
			}
			if(dCkHz > 65){
				dCkHz = 50;
			}

			Graphics g = pe.Graphics;
			Pen pPen = new System.Drawing.Pen(System.Drawing.Color.Navy, 2);
			bool bDraw = false;
			// The last phase that getbDraw allows sets the pen, so with several enabled the later
			// phase's pen wins; with none enabled the local Navy pen stays.
			for(int ii = 0; ii <= 2; ii ++){
				bDraw = this.getbDraw(std, ii, seq);
				if(bDraw == true){
					switch(ii){
						case 0:		//U v T1-N1
							pPen = mm.penWaveUa[seq];
							break;
						case 1:		//U v T1-N2
							pPen = mm.penWaveUb[seq];	
							break;
						case 2:		//U v T2-N1
							pPen = mm.penWaveUc[seq];
							break;
						default:
							break;
					}
				}
			}

			// The line-to-line trace needs both three-phase wiring and the dip's bLine flag.
			bool bV50 = (mm.gWiringMethod == meth_3P);

			// Six 1024-sample spans keep the shifted reads for dV50 inside the array: the largest
			// index reached is 682 + 5120 = 5802.
			double[] dWave = new double[6144];
			double[] dV50 = new double[5120];

			bool b50 = bV50 ? bLine: false;

			double dRefGain = this.getRefGain(pic);
			double dRefGain2 = dRefGain;

			int ii0;

			for(ii0 = 0; ii0 < dWave.Length; ii0 ++){

				dWave[ii0] = mm.dSinRef[ii0] * dRefGain2;
			}
			

			// dV50 subtracts the sample 682 steps ahead, two thirds of the 1024 samples the loops
			// treat as a cycle; both indices grow before the first read, so dV50[0] is dWave[1] -
			// dWave[683].
			int ii1 = 0;
			int ii2 = 341 + 341;
			for(ii0 = 0; ii0 < dV50.Length; ii0 ++){
				ii1 ++;
				ii2 ++;

				dV50[ii0] = (dWave[ii1] - dWave[ii2]) * dLevel / 100;
			}

			// The level scaling of dWave is applied after dV50 is built, so dV50 is scaled by
			// dLevel where it is filled.
			for(ii0 = 0; ii0 < dWave.Length; ii0 ++){

				dWave[ii0] = dWave[ii0] * dLevel / 100;
			}

			int pixel = 1024;
			// Half of two to the preview ratio, e.g. ratio 3 gives 4; getxPit turns it and the
			// frequency into the x advance per sample.
			double dKeepSweep = System.Math.Pow(2,(double)mm.gPreViewRatio) / 2;

			double pit = this.getxPit(dCkHz, dKeepSweep);

			double dTzy = dZeroY;



			double dMaxEndX = this.mm.getSeqEndProgress(seq);

			dpos pPre = new DrawTools.dpos();
			dpos pHere = new DrawTools.dpos();
			dpos pMin = new DrawTools.dpos();
			dpos pMax = new DrawTools.dpos();
			double dy = 0;


			// Exactly (0, 0) means nothing has been drawn yet; a fresh line-to-line trace starts
			// at dV50[0], any other at the zero line.
			if((stPos.ax == 0 && stPos.ay == 0) ){
				pPre.ax = dZeroX;

				if(b50){
					pPre.ay = dV50[0] + dTzy;
				}
				else{
					pPre.ay = dZeroY;
				}
				pPre.na = 0;

			}
			else{
				pPre.ax = stPos.ax;
				pPre.ay = stPos.ay;
				pPre.na = stPos.na;
			}

			pHere.ax = pPre.ax;
			pHere.ay = pPre.ay;
			pHere.na = pPre.na;


			pMax.ax = pPre.ax;
			pMax.ay = dZeroY;
			pMin.ax = pPre.ax;
			pMin.ay = dZeroY;

			try{
				// With more than two cycles the trace becomes a band: the extremes of the first
				// 1024 samples are found once, then drawLineMinMax is called every 0.1 px with
				// those fixed extremes.
				if(dCycle > 2){
					double dMaxPix = dCycle * 1024;
					// dTick is the x length of all cycles, e.g. 10 cycles with pit 0.01 give 10 *
					// 1024 * 0.01 = 102.4 px.
					double dTick = dMaxPix * pit;

					double ddd = pPre.ax;
					int ii3;
					for(ii3 = 0; ii3 < 2; ii3 ++){
						for(ii1 = 0; ii1 < 1024; ii1 ++){

							if(b50){
								dy = dV50[ii1] + dTzy;
							}
							else{
								dy = dWave[ii1] + dTzy;
							}
							pHere.ay = dy;
							// The first sample seeds both extremes; in this branch pMin ends with
							// the smaller y and pMax with the larger.
							if(ii3 == 0 && ii1 == 0){
								pMin.ay = pHere.ay;
								pMax.ay = pHere.ay;
							}

							//min
							if(pMin.ay > pHere.ay){
								pMin.ay = pHere.ay;
							}

							if(pMax.ay < pHere.ay){
								pMax.ay = pHere.ay;
							}
						}
					}

					// Stops at the sequence end, the progress limit, or once the returned point
					// passes the start x plus dTick; pPre follows the point drawLineMinMax
					// returns.
					do{
						//--------------------draw------------
						pHere.ax += 0.1;
						pMax.ax = pHere.ax;
						pMin.ax = pHere.ax;
						if(pHere.ax >= dMaxEnd){
							break;
						}
						if(pHere.ax >= this.mm.getWaveProgressMaxX()){
							break;
						}

						dposxy pCross = drawLineMinMax(g, pPen, 0, seq, pPre, pMin, pMax);

						pPre.ax = pCross.x;
						pPre.ay = pCross.y;

						if(pPre.ax > (ddd + dTick)){
							break;
						}
					}while(true);

				}
				else{
					// Passes are rounded up only for fractions above 0.01, with at least one: 1.5
					// gives 2, 2.0 gives 2, 0.3 gives 1.
					int iSu = (int)(dCycle + 0.99);
					if(iSu < 1){
						iSu = 1;
					}
					int jj;
					for(jj = 0; jj < iSu; jj ++){
						for(ii1 = 0; ii1 < 1024; ii1 ++){
							if(pPre.ax > dKeepX + 100){
								break;
							}
							// In the last, partial pass only the fractional share of 1024 samples
							// is drawn: for dCycle 1.5 the second pass stops at sample 512.
							if(jj >= (int)((double)dCycle)){
								pixel = (int)(1024.0 * (dCycle - (int)dCycle));
								if(ii1 >= pixel){
									break;
								}
							}

							if(b50){
								dy = dV50[ii1] + dTzy;
							}
							else{
								dy = dWave[ii1] + dTzy;
							}

							pHere.ax += pit;
							pHere.ay = dy;
							if(pHere.ax >= dMaxEnd){
								break;
							}

							if(ii1 == 0 && jj == 0){
								pMax.ax = pHere.ax;
								pMax.ay = pHere.ay;
								pMin.ax = pHere.ax;
								pMin.ay = pHere.ay;
							}
							

							//min
							if(pMin.ay < pHere.ay){
								pMin.ax = pHere.ax;
								pMin.ay = pHere.ay;
							}

							if(pMax.ay > pHere.ay){
								pMax.ax = pHere.ax;
								pMax.ay = pHere.ay;
							}
			
			

							// A column is drawn for the very first sample and then only when x is
							// more than 1 px past the last drawn point dTzx, so the samples inside
							// one pixel collapse into one min/max stroke.
							if(jj == 0 && ii1 == 0){
								bList = true;
							}
							else if(pHere.ax > dTzx + 1){
								bList = true;
							}
							else{
								bList = false;
							}

							if(bList){
								if(pHere.ax >= this.mm.getWaveProgressMaxX()){
									break;
								}

								dposxy pMid = this.drawLineMinMax(g, pPen, 0, seq, pPre, pMin, pMax);

								// The extremes are reset to pictureMax and pictureMin before the
								// next column gathers samples.
								pMin.ay = pictureMax;
								pMax.ay = pictureMin;

								dTzx = pMid.x;

								pPre.ax = pMid.x;
								pPre.ay = pMid.y;
								// na becomes the sample index of the last drawn point and is what
								// stPos.na receives.
								pPre.na = ii1;
							}
						}
					}
				}
			}
			finally{
				//------------------------
				if((int)(pPre.ax * 1000) != (int)(pHere.ax * 1000)){
					// Runs even after a break or return inside try: the gap from the last drawn
					// point to the current sample is closed when their x differs after truncation
					// to thousandths of a pixel.
					dDrawLine(g, pPen, 0, seq, pPre.ax, pPre.ay, pHere.ax, pHere.ay);
				}
				
				// x and y come from the current sample but na from the last drawn point, so the
				// next call resumes at pHere.
				stPos.ax = pHere.ax;
				stPos.ay = pHere.ay;
				stPos.na = pPre.na;
			}
		}

		/// <summary>
		/// Draws a ripple sequence as a band of constant height rather than as samples.
		/// </summary>
		public void drawRunWaveRipple(PictureBox pic, PaintEventArgs pe, 
			int std, int seq, double dLevel, 
			double dCycle, ref dpos stPos) 
		{
			double ww = pic.ClientSize.Width;
			double hh = pic.ClientSize.Height;

			posxy pxy = getWaveZero(pic);
			double dZeroX = pxy.x;
	
			// The zero line here sits at 70 % of the client height instead of getWaveZero's y,
			// e.g. 210 in a 300 px tall box.
			double dZeroY = hh * 0.70f;

			double dMax = this.mm.getWaveProgressMaxX();
			-- dMax;
			if(stPos.ax >= dMax){
				return;
			}
			double dCkHz = mm.TTestCond.dNomFreq[std];

			double dMaxEnd = this.mm.getSeqEndProgress(seq);
			if(stPos.ax >= dMaxEnd){
				return;
			}

			Graphics g = pe.Graphics;
			Pen pPen = new System.Drawing.Pen(System.Drawing.Color.Navy, 2);
			pPen = mm.penWaveUa[seq];

			double dRefGain = this.getRefGain(pic);
			double dRefGain2 = dRefGain;

			double dKeepSweep = System.Math.Pow(2,(double)mm.gPreViewRatio) / 2;
			double pit = this.getxPit(dCkHz, dKeepSweep);

			double dTzy = dZeroY;
			// dTop, dRefGain from the zero line, is the band's centre and the start y of a fresh
			// trace.
			double dTop = dRefGain2 + dTzy;

			dpos pPre = new DrawTools.dpos();
			dpos pHere = new DrawTools.dpos();
			dpos pMin = new DrawTools.dpos();
			dpos pMax = new DrawTools.dpos();


			if((stPos.ax == 0 && stPos.ay == 0) ){
				pPre.ax = dZeroX;
				pPre.ay = dTop;
				pPre.na = 0;
			}
			else{
				pPre.ax = stPos.ax;
				pPre.ay = stPos.ay;
				pPre.na = stPos.na;
			}

			pHere.ax = pPre.ax;
			pHere.ay = pPre.ay;
			pHere.na = pPre.na;


			pMax.ax = pPre.ax;
			pMin.ax = pPre.ax;

			int ii0 = 0;
			int ii1 = ii0 + 1024;
			// x length of dCycle cycles of 1024 samples each.
			double dTick = dCycle * 1024 * pit;
			double ddd = pPre.ax;

			// Every call resets the y values to dTop, so a resumed cursor keeps only its x.
			pPre.ay = dTop;
			pHere.ay = dTop;
			pMax.ay = dTop;
			pMin.ay = dTop;

			// dy equals |dRefGain2|; scaled by dLevel/200 it is half the band height, so gain 100
			// and level 10 put the edges 5 px either side of dTop.
			double dy = System.Math.Abs(pMax.ay - dZeroY);


			dy = dy * dLevel /200;
			pMin.ay = dTop - dy;
			pMax.ay = dTop + dy;

			// Only the progress limit and dTick end this loop; the sequence end is checked once on
			// entry.
			do{
				//--------------------draw------------
				pHere.ax += 0.1;
				pMax.ax = pHere.ax;
				pMin.ax = pHere.ax;
				if(pHere.ax >= this.mm.getWaveProgressMaxX()){
					break;
				}

				dposxy pCross = drawLineMinMax(g, pPen, 0, seq, pPre, pMin, pMax);

				pPre.ax = pCross.x;
				pPre.ay = pCross.y;

				if(pPre.ax > (ddd + dTick)){
					break;
				}
			}while(true);

			//------------------------
			if((int)(pPre.ax * 1000) != (int)(pHere.ax * 1000)){
				// Closes the last stretch the same way as drawRunWaveSin before the cursor is
				// saved.
				dDrawLine(g, pPen, 0, seq, pPre.ax, pPre.ay, pHere.ax, pHere.ay);
			}
			
			stPos.ax = pHere.ax;
			stPos.ay = pHere.ay;
			stPos.na = pPre.na;
		}

	
		//sag等指定位置まで
		public void drawWaveToZero(PictureBox pic, PaintEventArgs pe, 
			int std, int seq, double acVoltMax, double dFreq, ref dpos stPos, ref int stOfs) 
		{
			// A zero offset returns at once without drawing or changing stPos.
			if(stOfs == 0){
				return;
			}

			double ww = pic.ClientSize.Width;
			double hh = pic.ClientSize.Height;

			posxy pxy = getWaveZero(pic);
			double dZeroX = pxy.x;
			double dZeroY = pxy.y;

			double dKeepX = ww - 10;


			bool bLine = false;

			// dVt defaults to 100 and comes from the dip's dUT for the two dip standards.
			double dVt = 100;

			if(std == IEC61000411){
				bLine = mm.TTestCond.VoltDips[seq].pMethod.bLine;
				dVt = mm.TTestCond.VoltDips[seq].dUT;
			}

			if(std == IEC61000434){
				bLine = mm.TTestCond.VoltDips16A[seq].pMethod.bLine;
				dVt = mm.TTestCond.VoltDips16A[seq].dUT;
			}


	
			Graphics g = pe.Graphics;
			Pen pPenA = new System.Drawing.Pen(System.Drawing.Color.Navy, 2);
			pPenA = mm.penWaveUa[seq];

			Pen pPenB = new System.Drawing.Pen(System.Drawing.Color.Navy, 2);
			pPenB = mm.penWaveUb[seq];
				
			Pen pPenC = new System.Drawing.Pen(System.Drawing.Color.Navy, 2);
			pPenC = mm.penWaveUc[seq];

			bool bV50 = (mm.gWiringMethod == meth_3P);

			double[] dWave = new double[6144];

			double[] dU50a = new double[5120];
			double[] dU50b = new double[5120];
			double[] dU50c = new double[5120];

			bool b50 = bV50 ? bLine: false;

			double dRefGain = this.getRefGain(pic);
			double dRefGain2 = dRefGain;

			int ii0 = 0;
			int ii1 = 0;
			int ii2 = 341 + 341;
			int ii3 = 341;
		

			//振幅の最大値を要求
			double dAmpMax = 100;
			// The first step whose threshold acVoltMax exceeds sets dAmpMax: 230 gives 200, 10
			// gives 10.
			if(acVoltMax > 240){
				dAmpMax = 500;
			}
			else if(acVoltMax > 120){
				dAmpMax = 200;
			}
			else if(acVoltMax > 60){
				dAmpMax = 100;
			}
			else if(acVoltMax > 24){
				dAmpMax = 50;
			}
			else if(acVoltMax > 12){
				dAmpMax = 20;
			}
			else{
				dAmpMax = 10;
			}

			// The gain is scaled by dVt over that step, e.g. dVt 100 with dAmpMax 200 halves it.
			dRefGain2 = dRefGain2 * (dVt/dAmpMax);

			// The sine is computed here, 1024 samples per 360 degrees, six cycles in all.
			for(ii0 = 0; ii0 < dWave.Length; ii0 ++){

				double dDeg = (ii0 * 360.0/ 1024.0);
				double dRange = (dDeg) * System.Math.PI / 180;
				double dSin = System.Math.Sin(dRange);

				dWave[ii0] = dSin * dRefGain2;
			}

			double dMaxEndX = this.mm.getSeqEndProgress(seq);


			ii1 = 0;
			ii2 = 341 + 341;
			ii3 = 341;
			// Offsets 341 and 682 are one and two thirds of a cycle; each U50 array is the
			// difference of two of those phases, starting one sample in as in drawRunWaveSin.
			for(ii0 = 0; ii0 < dU50a.Length; ii0 ++){
				ii1 ++;
				ii2 ++;
				ii3 ++;

				dU50a[ii0] = dWave[ii1] - dWave[ii2] ;
				dU50b[ii0] =  dWave[ii2] - dWave[ii3];
				dU50c[ii0] =  dWave[ii3] - dWave[ii1];
			}

			double dKeepSweep = System.Math.Pow(2,(double)mm.gPreViewRatio) / 2;
			
			double pit = this.getxPit(dFreq, dKeepSweep);

			//Y軸はかならずサインの中心　波形の合成状態はシート上で行っているため
			dpos pPre = new DrawTools.dpos();
			dpos pHere = new DrawTools.dpos();
			dpos pMax = new DrawTools.dpos();
			dpos pMin = new DrawTools.dpos();


			// A fresh cursor starts each phase at its own sine point: a at sample 0, b at 682, c
			// at 341, with y values to match.
			if(stPos.ax == 0 && stPos.ay == 0 ){

				pPre.ax = dZeroX;
				pPre.bx = dZeroX;
				pPre.cx = dZeroX;

				pPre.ay = dZeroY;
				pPre.by = dWave[341 + 341] + dZeroY;
				pPre.cy = dWave[341] + dZeroY;

				pPre.na = 0;
				pPre.nb = 341 + 341;
				pPre.nc = 341;

			}
			else{
				pPre.ax = stPos.ax;
				pPre.bx = stPos.bx;
				pPre.cx = stPos.cx;

				pPre.ay = stPos.ay;
				pPre.by = stPos.by;
				pPre.cy = stPos.cy;

				pPre.na = stPos.na;
				pPre.nb = stPos.nb;
				pPre.nc = stPos.nc;
			}

			pHere.ax = pPre.ax;
			pHere.bx = pPre.bx;
			pHere.cx = pPre.cx;

			pHere.ay = pPre.ay;
			pHere.by = pPre.by;
			pHere.cy = pPre.cy;

			pHere.na = pPre.na;
			pHere.nb = pPre.nb;
			pHere.nc = pPre.nc;


			pMin.ax = pPre.ax;
			pMin.bx = pPre.bx;
			pMin.cx = pPre.cx;
			pMin.ay = dZeroY;
			pMin.by = dZeroY;
			pMin.cy = dZeroY;

			pMax.ax = pPre.ax;
			pMax.bx = pPre.bx;
			pMax.cx = pPre.cx;
			pMax.ay = dZeroY;
			pMax.by = dZeroY;
			pMax.cy = dZeroY;

			int ofs = stOfs;
			// Each phase reads dWave from its own offset; with line-to-line data all three start
			// at stOfs because the U50 arrays already carry the shift.
			int ofs2 = 341 + 341 + stOfs;
			int ofs3 = 341 + stOfs;

		

			if(b50){
				//U50の場合はポインタを常に先頭にする
				ofs = stOfs;
				ofs2 = stOfs;
				ofs3 = stOfs;
			}

			int iNum = ofs + 1024;
			int iNum2 = ofs2 + 1024;
			int iNum3 = ofs3 + 1024;

			// ii4 becomes the number of samples phase a draws and limits phases b and c to the
			// same count; it keeps ofs + 1024 if phase a leaves early at the right edge.
			int ii4 = iNum;

			for(ii0 = 0; ii0 < 1; ii0 ++){

				for(ii1 = ofs; ii1 < iNum; ii1 ++){

					if(pPre.ax > dKeepX + 100){
						break;
					}

					// Phase a stops at the next multiple of 1024: with stOfs 300 it draws samples
					// 300 to 1023, sets ii4 to 724 and stOfs to 1024. An offset that is already a
					// multiple breaks at once with ii4 0.
					if((ii1 % 1024) == 0){
						ii4 = ii1 - ofs;
						stOfs = ii1;
						break;
					}

					double dy = 0;
					if(b50){
						dy = dU50a[ii1] + dZeroY;
					}
					else{
						dy = dWave[ii1] + dZeroY;
					}

					pHere.ax += pit;
					pHere.ay = dy;

					if(ii1 == ofs){
						pMin.ax = pHere.ax;
						pMin.ay = pHere.ay;
						pMax.ax = pHere.ax;
						pMax.ay = pHere.ay;
					}

					//min
					if(pMin.ay < pHere.ay){
						pMin.ax = pHere.ax;
						pMin.ay = pHere.ay;
					}

					if(pMax.ay > pHere.ay){
						pMax.ax = pHere.ax;
						pMax.ay = pHere.ay;
					}
					
					// A column is drawn once x is at least 0.3 px past the last drawn point; until
					// then samples only widen the extremes.
					if(pHere.ax < pPre.ax + 0.3){
					}
					else{
						dposxy pMid = this.drawLineMinMax(g, pPenA, 0, seq, pPre, pMin, pMax);

						pMin.ay = pictureMax;
						pMax.ay = pictureMin;
						pPre.ax = pMid.x;
						pPre.ay = pMid.y;
						pPre.na = ii1;
					}
				}

				//========================
				for(ii1 = ofs2; ii1 < iNum2; ii1 ++){
					

					// Phases b and c are drawn only with three-phase wiring, using line indices 1
					// and 2 instead of 0.
					if(!bV50 || pPre.bx > dKeepX + 100){
						break;
					}

					if((ii1 - ofs2) >= ii4){
						break;
					}

					double dy = 0;
					if(b50){
						dy = dU50b[ii1] + dZeroY;
					}
					else{
						dy = dWave[ii1] + dZeroY;
					}
					
					pHere.bx += pit;
					pHere.by = dy;

					if(ii1 == ofs2){
						pMin.bx = pHere.bx;
						pMin.by = pHere.by;
						pMax.bx = pHere.bx;
						pMax.by = pHere.by;
					}

					//min
					if(pMin.by < pHere.by){
						pMin.bx = pHere.bx;
						pMin.by = pHere.by;
					}
					if(pMax.by > pHere.by){
						pMax.bx = pHere.bx;
						pMax.by = pHere.by;
					}
					
					if(pHere.bx < pPre.bx + 0.3){
					}
					else{

						dposxy pMid = this.drawLineMinMax(g, pPenB, 1, seq, pPre, pMin, pMax);


						pMin.by = pictureMax;
						pMax.by = pictureMin;

						pPre.bx = pMid.x;
						pPre.by = pMid.y;
						pPre.nb = ii1;
					}
				}


				//========================
				for(ii1 = ofs3; ii1 < iNum3; ii1 ++){

					if(!bV50 || pPre.cx > dKeepX+ 100){
						break;
					}

					if((ii1 - ofs3) >= ii4){
						break;
					}

					double dy = 0;
					if(b50){
						dy = dU50c[ii1] + dZeroY;
					}
					else{
						dy = dWave[ii1] + dZeroY;
					}


					pHere.cx += pit;
					pHere.cy = dy;

					if(ii1 == ofs3){
						pMin.cx = pHere.cx;
						pMin.cy = pHere.cy;
						pMax.cx = pHere.cx;
						pMax.cy = pHere.cy;
					}

					//min
					if(pMin.cy < pHere.cy){
						pMin.cx = pHere.cx;
						pMin.cy = pHere.cy;
					}
					if(pMax.cy > pHere.cy){
						pMax.cx = pHere.cx;
						pMax.cy = pHere.cy;
					}
					
					if(pHere.cx < pPre.cx + 0.3){
					}
					else{

						dposxy pMid = this.drawLineMinMax(g, pPenC, 2, seq, pPre, pMin, pMax);


						pMin.cy = pictureMax;
						pMax.cy = pictureMin;

						pPre.cx = pMid.x;
						pPre.cy = pMid.y;
						pPre.nc = ii1;
					}
				}
			}



			//------------------------
			if((int)(pPre.ax * 1000) != (int)(pHere.ax * 1000)){
				// Each phase's last stretch is closed separately with its own pen and line index.
				dDrawLine(g, pPenA, 0, seq, pPre.ax, pPre.ay, pHere.ax, pHere.ay);
			}
			
			if((int)(pPre.bx * 1000) != (int)(pHere.bx * 1000)){
				dDrawLine(g, pPenB, 1, seq, pPre.bx, pPre.by, pHere.bx, pHere.by);
			}

			if((int)(pPre.cx * 1000) != (int)(pHere.cx * 1000)){
				dDrawLine(g, pPenC, 2, seq, pPre.cx, pPre.cy, pHere.cx, pHere.cy);
			}


			
			// All three phase cursors are saved, x and y from the current sample and the index
			// from the last drawn point.
			stPos.ax = pHere.ax;
			stPos.ay = pHere.ay;
			stPos.na = pPre.na;

			stPos.bx = pHere.bx;
			stPos.by = pHere.by;
			stPos.nb = pPre.nb;

			stPos.cx = pHere.cx;
			stPos.cy = pHere.cy;
			stPos.nc = pPre.nc;

		}
	}
}
