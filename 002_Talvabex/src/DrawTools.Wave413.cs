/*
 * Draws one segment of a three-phase test waveform into a PictureBox during its Paint event,
 * continuing from where the previous segment stopped. Each of the three methods fills a
 * 10240-sample buffer at 1024 samples per cycle with a shaped wave: a sine with one harmonic, a
 * clipped or harmonic-distorted sine, or a plain sine. It scales that wave by the box's reference
 * gain, then walks the buffer for a number of cycles given by a time value times the nominal
 * frequency. Phase A reads from offset stOfs, and phases B and C read from about 240° and 120°
 * further in; B and C are drawn only under the meth_3P wiring method. Samples are collapsed into
 * min/max strokes through drawLineMinMax. The final pen positions, and after a partial cycle the
 * phase-A buffer offset, are written back through the ref parameters so that the next call carries
 * the trace on.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Talvabex
{
   // Common tool
   public partial class DrawTools
   {
      /// <summary>
      /// Draws the harmonic-step waveform for step: a fundamental plus one harmonic whose order,
      /// percentage and phase come from mm.getWiHarmWave(step). It returns without drawing, and
      /// without touching stPos or stOfs, when stPos.ax and stPos.ay are both zero, so the caller
      /// must seed a non-zero start point. On return stPos holds each phase's last sample point and
      /// the buffer index of its last stroke. When the segment ended partway through a cycle, stOfs
      /// holds the phase-A offset for the next segment.
      /// </summary>
      public void drawWaveHarm(
           PictureBox pic,        // picture box
           PaintEventArgs pe,    // draw event
           int step,               // sequence number
           ref dpos stPos,        // start position of draw
           ref int  stOfs )         // start offset of bufA
      {
         // One cycle spans bufSize samples, so every angle below is iPos * 360 / 1024, and each
         // phase reads exactly bufSize samples per cycle loop.
         const int bufSize = 1024;
      
         int nScan = 0;

         double dWinWidth   = (double)(pic.ClientSize.Width);
         double dWinHeight  = (double)(pic.ClientSize.Height);
         // Only the y of the returned pair is used below, as the vertical centre line of all three
         // traces (dyZero).
         posxy  stCur        =  getWaveZero( pic );

         double dVmRms = stCur.x;
         double dxZero = stCur.y;

         // Right-hand limit: a phase stops starting new cycles once its last drawn x passes dxMax
         // + 100, which is 90 px beyond the client width.
         double dxMax      = dWinWidth - 10.0;

         // Get parameter
         FormMain.interHa hm = mm.getWiHarmWave( step );
         // Index 1 of the nominal-frequency array sets both the number of cycles drawn and the
         // horizontal pitch per sample.
         double dNomFreq = (double)mm.TTestCond.dNomFreq[1];
         double dOdr     = (double)hm.dOdr;
         double dPer     = (double)hm.dPer;
         double dDeg     = (double)hm.dDeg;
         double dTime    = (double)hm.dTime;

         // Change Graphics to "System.Drawing.Graphics"
         System.Drawing.Graphics g = pe.Graphics;

         // Change Color to "System.Drawing.Pen"
         System.Drawing.Pen penWaveUa = 
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         // The pen actually used comes from mm's per-index pen arrays. nScan is 0 throughout this
         // method, so index 0 serves all three phases and is also the index passed to
         // drawLineMinMax.
         penWaveUa = mm.penWaveUa[nScan];

         System.Drawing.Pen penWaveUb = 
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUb = mm.penWaveUb[nScan];

         System.Drawing.Pen penWaveUc =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUc = mm.penWaveUc[nScan];

         // Ten cycles of room let phase B read up to stOfs + 682 + 1024 samples, so stOfs must
         // stay at or below 8534 for every index to fall inside the 10240-sample buffer.
         double[] dDblBuffer = new double[bufSize * 10];

         // Gain 
         double dGain =  getRefGain( pic );

         // Sin
         double dMax1 = 0.0;
         // Fills the buffer with a unit sine at 1024 samples per 360° and records its peak
         // magnitude, about 1, in dMax1.
         for ( int iPos = 0; iPos < dDblBuffer.Length; iPos++ )
         {
            double d1 = (double)(iPos * 360.0 / 1024.0);
            double rad = d1 * System.Math.PI / 180.0;
            dDblBuffer[ iPos ] = System.Math.Sin( rad );
            if ( dMax1 < System.Math.Abs( dDblBuffer[ iPos ] ) )
            {
               dMax1 = System.Math.Abs( dDblBuffer[ iPos ] );
            }
         }

         // Sin ( 1 time )
         double w1 = dGain;

         // Harmonic wave 
         double dMax2 = 0.0;
         for ( int iPos = 0; iPos < dDblBuffer.Length; iPos++ )
         {
            // Adds the harmonic at dOdr times the fundamental's angle, shifted by dDeg degrees,
            // with an amplitude of dPer percent. For example, dOdr 3, dPer 10 and dDeg 0 add 0.1 *
            // sin(3θ) to each sample. dMax2 records the peak of the summed wave.
            double d1 = (double)(iPos * 360.0 * dOdr / 1024.0 + dDeg);
            double rad = d1 * System.Math.PI / 180.0;
            dDblBuffer[ iPos ] += System.Math.Sin( rad ) * dPer / 100.0;
            if ( dMax2 < System.Math.Abs( dDblBuffer[ iPos ] ) )
            {
               dMax2 = System.Math.Abs( dDblBuffer[ iPos ] );
            }
         }

         // Ratio the amplitude of waveform
         double dAmpRito = (double)(dMax1 / dMax2);

         // RMS correct
         dAmpRito = (double)(dAmpRito * mm.getRmsMag(dOdr, dPer));

         // rippled wave 
         for ( int iPos = 0; iPos < dDblBuffer.Length; iPos++ )
         {
            // Each sample is multiplied by the reference gain and then by dMax1 / dMax2 times
            // mm.getRmsMag(dOdr, dPer). The dMax1 / dMax2 part brings the combined peak back to
            // the fundamental's peak: a combined peak of 1.2 against 1.0 gives about 0.83 before
            // the getRmsMag factor.
            dDblBuffer[ iPos ] *= (double)(w1);
            dDblBuffer[ iPos ] *= (double)(dAmpRito);
         }


         //   Time setting of display
         double dView   = (Math.Pow( 2.0, (double)mm.gPreViewRatio )) / 2.0;

         // getxPit turns the nominal frequency and the view factor into the x step per sample.
         // dView is 2^gPreViewRatio / 2, so a ratio of 1 gives 1 and a ratio of 3 gives 4.
         double dxPit =  getxPit( dNomFreq, dView );

         //   Vertical position of the center of the waveform 
         double dyZero = dxZero;

         // Stack area 
         dpos stP1 = new dpos();
         // For each phase, stP1 is the last point actually stroked and stP2 is the current sample
         // point, which advances by dxPit per sample. stP4 and stP3 hold the sample with the
         // largest y and the one with the smallest y seen since the last stroke.
         dpos stP2 = new dpos();
         dpos stP3 = new dpos();
         dpos stP4 = new dpos();

         //  Start when it is not zero position 
         if ( ( stPos.ax == 0.00 ) && ( stPos.ay == 0.00 ) )
         {
            return;
         }

         stP1.ax = (double)(stPos.ax);
         stP1.bx = (double)(stPos.bx);
         stP1.cx = (double)(stPos.cx);
         stP1.ay = (double)(stPos.ay);
         stP1.by = (double)(stPos.by);
         stP1.cy = (double)(stPos.cy);
         stP1.na = (int)(stPos.na);
         stP1.nb = (int)(stPos.nb);
         stP1.nc = (int)(stPos.nc);

         // stP2 starts on the stored point, so the first sample of the segment lands dxPit to its
         // right.
         stP2.ax = (double)(stP1.ax);
         stP2.bx = (double)(stP1.bx);
         stP2.cx = (double)(stP1.cx);
         stP2.ay = (double)(stP1.ay);
         stP2.by = (double)(stP1.by);
         stP2.cy = (double)(stP1.cy);
         stP2.na = (int)(stP1.na);
         stP2.nb = (int)(stP1.nb);
         stP2.nc = (int)(stP1.nc);

         // The max/min trackers start on the centre line. The first sample of the first cycle
         // overwrites them, so these values never reach a stroke.
         stP4.ax = (double)(stP1.ax);
         stP4.bx = (double)(stP1.bx);
         stP4.cx = (double)(stP1.cx);
         stP4.ay = (double)(dyZero);
         stP4.by = (double)(dyZero);
         stP4.cy = (double)(dyZero);

         stP3.ax = (double)(stP1.ax);
         stP3.bx = (double)(stP1.bx);
         stP3.cx = (double)(stP1.cx);
         stP3.ay = (double)(dyZero);
         stP3.by = (double)(dyZero);
         stP3.cy = (double)(dyZero);

         // Buffer parameter
         int arrayOfsetA = stOfs;
         // Phase B starts (int)(1024 / 1.5) = 682 samples after A, about 240° of the cycle. Phase
         // C starts (int)(1024 / 3.0) = 341 samples after A, about 120°. The three traces are
         // therefore shifted views of one buffer.
         int arrayOfsetB = (int)(bufSize / 1.5) + stOfs;
         int arrayOfsetC = (int)(bufSize / 3.0) + stOfs;

         // Each end index lies one full cycle past its own offset.
         int arrayEndA   = arrayOfsetA + bufSize;
         int arrayEndB   = arrayOfsetB + bufSize;
         int arrayEndC   = arrayOfsetC + bufSize;
         int arrayEnd = arrayEndA;

         // Set the output time 
         double dNowAmpTime = (double)(dTime * dNomFreq);
         // dNowAmpTime is the output time in cycles, and adding 0.99 before truncating counts a
         // trailing partial cycle as one more loop. For 0.25 s at 50 Hz it is 12.5, so nEndLoopCut
         // is 13 and the thirteenth loop stops halfway. A fraction below 0.01, as in 12.005,
         // truncates to 12 loops and that part is not drawn.
         int nEndLoopCut = (int)(dNowAmpTime + 0.99);

         // Draw wave
         // Screen update


         // Draw Trigger mark ( UA Only )
         if ( hm.bTrg == true )
         {
            // The trigger mark goes at the phase-A start x, before any of this segment is drawn.
            drawTrigger(g, (int)(stP1.ax), 20);
         }


         // Ua
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop++ )
         {
            // Once phase A's last stroke lies past the right-hand limit, no more of its cycles are
            // started.
            if ( stP1.ax > dxMax + 100.0 )
            {
               break;
            }
            
            // Sampling rate
            for ( int iPos = arrayOfsetA; iPos < arrayEndA; iPos++ )
            {
               
               // Adjustment of vertical width 
               double dypos = (double)(dDblBuffer[ iPos ]) + dyZero;
               
               // Adjustment of Time
               if ( out_loop >= (int)dNowAmpTime )
               {
                  // Only in the last, partial cycle does the loop end after the fractional share
                  // of the 1024 samples. With 12.5 cycles that share is 512, so iPos stops at
                  // arrayOfsetA + 512.
                  arrayEnd = (int)((arrayEndA - arrayOfsetA) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetA;
                  if ( iPos >= arrayEnd )
                  {
                     // Only phase A saves its stopping index, and only when a partial cycle ends
                     // the segment. Whole cycles finish on the phase they began with, so stOfs
                     // then keeps its value, and the next call starts all three phases from the
                     // stored point in the cycle.
                     stOfs = iPos;
                     break;
                  }
               }

               // Draw
               stP2.ax += dxPit;
               // y is the buffer value placed on the centre line. x advances by the pitch for
               // every sample, whether or not that sample starts a stroke.
               stP2.ay = dypos;

               // On the very first sample both trackers are set to that sample, replacing the
               // centre-line start values.
               if ( ( out_loop == 0 ) && ( iPos == arrayOfsetA ) )
               {
                  stP4.ax = (double)(stP2.ax);
                  stP4.ay = (double)(stP2.ay);
                  stP3.ax = (double)(stP2.ax);
                  stP3.ay = (double)(stP2.ay);
               }

               // Each tracker keeps both the x and the y of its extreme sample, so the stroke can
               // place the peak and the trough where they occurred.
               if ( stP4.ay < stP2.ay )
               {
                  stP4.ax = (double)(stP2.ax);
                  stP4.ay = (double)(stP2.ay);
               }
               if ( stP3.ay > stP2.ay )
               {
                  stP3.ax = (double)(stP2.ax);
                  stP3.ay = (double)(stP2.ay);
               }

               // Samples less than 0.3 px in x beyond the last stroke are only folded into the
               // trackers. This collapses several samples per pixel into one min/max stroke
               // instead of drawing each of them.
               if ( stP2.ax < ( stP1.ax + 0.3 ) )
               {
                  continue;
               }

               // drawLineMinMax gets the last stroked point and the max and min points for phase
               // index 0. The point it returns becomes the start of the next stroke.
               dposxy _stP = drawLineMinMax(g, penWaveUa, 0, nScan, stP1, stP4, stP3);

               // The trackers are reset to pictureMax and pictureMin before the next group of
               // samples is gathered.
               stP4.ay = pictureMax;
               stP3.ay = pictureMin;

               stP1.ax = _stP.x;
               stP1.ay = _stP.y;

               // na records the buffer index of the last stroked sample and is handed back through
               // stPos.na.
               stP1.na = iPos;
            }
         }

         // Ub 
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop ++)
         {
            // For any wiring method other than meth_3P this loop ends at once. stP2.bx then stays
            // equal to stP1.bx, so B's closing line is skipped and stPos keeps B's old position.
            if (!(mm.gWiringMethod == meth_3P) || ( stP1.bx > dxMax + 100.0 ))
            {
               break;
            }

            // Sampling rate
            for (int iPos = arrayOfsetB; iPos < arrayEndB; iPos++)
            {

               // Adjustment of vertical width
               double dypos = (double)(dDblBuffer[iPos]) + dyZero;

               // Adjustment of time 
               if (out_loop >= (int)dNowAmpTime)
               {
                  // Uses the same partial-cycle cut as phase A, measured from B's own offset. B
                  // never writes stOfs, because its start is always derived from A's offset.
                  arrayEnd = (int)((arrayEndB - arrayOfsetB) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetB;
                  if (iPos >= arrayEnd)
                  {
                     break;
                  }
               }

               // Draw
               stP2.bx += dxPit;
               stP2.by = dypos;

               if ((out_loop == 0) && (iPos == arrayOfsetB))
               {
                  stP4.bx = (double)(stP2.bx);
                  stP4.by = (double)(stP2.by);
                  stP3.bx = (double)(stP2.bx);
                  stP3.by = (double)(stP2.by);
               }

               if (stP4.by < stP2.by)
               {
                  stP4.bx = (double)(stP2.bx);
                  stP4.by = (double)(stP2.by);
               }
               if (stP3.by > stP2.by)
               {
                  stP3.bx = (double)(stP2.bx);
                  stP3.by = (double)(stP2.by);
               }


               if (stP2.bx < (stP1.bx + 0.3))
               {
                  continue;
               }
  
               // Phase index 1 tells drawLineMinMax this stroke belongs to B.
               dposxy _stP = drawLineMinMax(g, penWaveUb, 1, nScan, stP1, stP4, stP3);

               stP4.by = pictureMax;
               stP3.by = pictureMin;

               stP1.bx = _stP.x;
               stP1.by = _stP.y;

               stP1.nb = iPos;
            }
         }

         // Uc 
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop++)
         {
            // Phase C follows the same rules as B: it is drawn only under meth_3P and starts 341
            // samples after A.
            if (!(mm.gWiringMethod == meth_3P) || ( stP1.cx > dxMax + 100.0 ))
            {
               break;
            }
            // Sampling rate
            for (int iPos = arrayOfsetC; iPos < arrayEndC; iPos++)
            {

               // Adjustment of vertical width
               double dypos = (double)(dDblBuffer[iPos]) + dyZero;

               // Adjustment of time 
               if (out_loop >= (int)dNowAmpTime)
               {
                  arrayEnd = (int)((arrayEndC - arrayOfsetC) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetC;
                  if (iPos >= arrayEnd)
                  {
                     break;
                  }
               }

               // Draw
               stP2.cx += dxPit;
               stP2.cy = dypos;

               if ((out_loop == 0) && (iPos == arrayOfsetC))
               {
                  stP4.cx = (double)(stP2.cx);
                  stP4.cy = (double)(stP2.cy);
                  stP3.cx = (double)(stP2.cx);
                  stP3.cy = (double)(stP2.cy);
               }

               if (stP4.cy < stP2.cy)
               {
                  stP4.cx = (double)(stP2.cx);
                  stP4.cy = (double)(stP2.cy);
               }
               if (stP3.cy > stP2.cy)
               {
                  stP3.cx = (double)(stP2.cx);
                  stP3.cy = (double)(stP2.cy);
               }

               if (stP2.cx < (stP1.cx + 0.3))
               {
                  continue;
               }

               // Phase index 2 marks the stroke as C; the returned point again becomes the next
               // stroke's start.
               dposxy _stP = drawLineMinMax(g, penWaveUc, 2, nScan, stP1, stP4, stP3);

               stP4.cy = pictureMax;
               stP3.cy = pictureMin;

               stP1.cx = _stP.x;
               stP1.cy = _stP.y;

               stP1.nc = iPos;
            }
         }

         // Paint prosess
         if ( (int)(stP1.ax * 1000) != (int)(stP2.ax * 1000) )
         {
            // Closes each phase with a straight line from its last stroke to its final sample, so
            // a tail shorter than 0.3 px still shows. The comparison of x values truncated to
            // thousandths skips the line when both ends coincide, as with a phase that was not
            // drawn.
            dDrawLine(g, penWaveUa, 0, stP1.ax, stP1.ay, stP2.ax, stP2.ay);
         }

         if ( (int)(stP1.bx * 1000) != (int)(stP2.bx * 1000) )
         {
            dDrawLine(g, penWaveUb, 1, stP1.bx, stP1.by, stP2.bx, stP2.by);
         }
         if ( (int)(stP1.cx * 1000) != (int)(stP2.cx * 1000) )
         {
            dDrawLine(g, penWaveUc, 2, stP1.cx, stP1.cy, stP2.cx, stP2.cy);
         }

         // Substitution
         stPos.ax = (double)(stP2.ax);
         // The next segment starts at the final sample point, where the closing line ended. The
         // index fields, however, carry the index of the last stroked sample rather than that of
         // the final sample.
         stPos.ay = (double)(stP2.ay);
         stPos.na = (int)(stP1.na);

         stPos.bx = (double)(stP2.bx);
         stPos.by = (double)(stP2.by);
         stPos.nb = (int)(stP1.nb);

         stPos.cx = (double)(stP2.cx);
         stPos.cy = (double)(stP2.cy);
         stPos.nc = (int)(stP1.nc);

      } // End of drawWaveHarm

      /// <summary>
      /// Draws the segment for entry seq using the FlatCurve and OverSwing settings. Option 0 clips
      /// a sine at a fraction dFlat of its peak and scales it by mm.get413kFacter(seq); option 1
      /// adds 3rd and 5th harmonics at the OverSwing levels and angles. The duration comes from
      /// dDuration and the trigger from bTrg[0]. Continuation, phase offsets and the ref write-back
      /// follow the same rules as in drawWaveHarm, with the pens and drawLineMinMax indexed by seq.
      /// </summary>
      public void drawWaveFlatSwing(
           PictureBox pic,       // picture box
           PaintEventArgs pe,    // draw event
           int seq,               // sequence number
           ref dpos stPos,          // start position of draw
           ref int stOfs)        // start offset of bufA
      {
         const int bufSize = 1024;

         double dWinWidth = (double)(pic.ClientSize.Width);
         double dWinHeight = (double)(pic.ClientSize.Height);
         posxy stCur      = getWaveZero( pic );

         double dVmRms = stCur.x;
         double dxZero = stCur.y;

         double dxMax = dWinWidth - 10.0;

         // Get parameter
         double nomFreq = (double)mm.TTestCond.dNomFreq[1];

         // All settings are read from the seq entries of FlatCurve and OverSwing, so seq must be a
         // valid index of both and of the pen arrays.
         double dFlat     = (double)mm.TTestCond.FlatCurve[seq].dFlat;
         double dFlatK    = (double)mm.get413kFacter(seq);
         double dInterval = (double)mm.TTestCond.FlatCurve[seq].dInterval;
         double dLevelA   = (double)mm.TTestCond.OverSwing[seq].dLevel[0];
         double dLevelB   = (double)mm.TTestCond.OverSwing[seq].dLevel[1];
         double dAngleA   = (double)mm.TTestCond.OverSwing[seq].nAngle[0];
         double dAngleB   = (double)mm.TTestCond.OverSwing[seq].nAngle[1];
         bool trgA        = (bool)mm.TTestCond.FlatCurve[seq].bTrg[0];
         bool trgB        = (bool)mm.TTestCond.FlatCurve[seq].bTrg[1];
         double dDuration = (double)mm.TTestCond.FlatCurve[seq].dDuration;
         int nOption      = (int)mm.TTestCond.FlatCurve[seq].nOption;

      // Check 413 K option 

         if ( nOption != 0 &&  nOption != 1 )
         {
            // Any option other than 0 or 1 leaves the picture, stPos and stOfs unchanged.
            return;
         }

         // Change Graphics to "System.Drawing.Graphics"
         System.Drawing.Graphics g = pe.Graphics;

         // Change Color to "System.Drawing.Pen"
         System.Drawing.Pen penWaveUa =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         // The pens are chosen per seq, so each sequence entry can draw in its own colours.
         penWaveUa = mm.penWaveUa[seq];

         System.Drawing.Pen penWaveUb =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUb = mm.penWaveUb[seq];

         System.Drawing.Pen penWaveUc =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUc = mm.penWaveUc[seq];

         // dDblBufferWave holds the plain sine, and dDblBufferWaveCut holds the shaped wave, which
         // is the one that is drawn.
         double[] dDblBufferWave = new double[bufSize * 10];
         double[] dDblBufferWaveCut = new double[bufSize * 10];

         // Gain 
         double dGain = getRefGain( pic );
         double w1    = dGain;

         // Sinusle wave
         double bvA = 0.0;
         // In option 0, bvA is the peak of the gain-scaled sine, about w1. In option 1 it is the
         // peak of the unscaled sine, about 1, and bvB is the peak once the harmonics are added.
         double bvB = 0.0;
         double bvAp = 0.0;
         double bvAn = 0.0;
         if ( nOption == 0 )
         {
            for (int iPos = 0; iPos < dDblBufferWave.Length; iPos++)
            {
               double d1 = (double)(iPos * 360.0 / 1024.0);
               double rad = d1 * System.Math.PI / 180.0;
               double dDblVal = System.Math.Sin(rad);
               dDblBufferWave[iPos] = ((double)(dDblVal) * w1);
               if (bvA < System.Math.Abs(dDblBufferWave[iPos]))
               {
                  bvA = System.Math.Abs(dDblBufferWave[iPos]);
               }
            }

            // Cut process out of detection
            bvAp = (double)(((double)(bvA))   *    dFlat);
            // The clip levels are plus and minus dFlat times the scaled peak. With a gain of 100
            // and dFlat 0.8, any sample above 80 becomes 80 and any sample below -80 becomes -80.
            bvAn = (double)(((double)(-1.0))   *   bvAp);

            for (int iPos = 0; iPos < dDblBufferWaveCut.Length; iPos++)
            {
               dDblBufferWaveCut[iPos]  = dDblBufferWave[iPos];
               if ( dDblBufferWave[ iPos ] > bvAp )
               {
                  dDblBufferWaveCut[iPos] = bvAp;
               }
               if ( dDblBufferWave[ iPos ] < bvAn )
               {
                  dDblBufferWaveCut[iPos] = bvAn;
               }

            }

            // 413 K correction ratio
            for (int iPos = 0; iPos < dDblBufferWaveCut.Length; iPos++)
            {
               // The flattened wave is then multiplied by dFlatK after clipping, so with a factor
               // of 1.1 the 80 plateau is drawn at 88.
               dDblBufferWaveCut[iPos]  *= (double)(dFlatK);
            }
         }

         // Cut error wave
         if ( nOption == 1 )
         {
            // dDblBufferWaveCut starts as the unit sine, and the harmonics are added onto it.
            for (int iPos = 0; iPos < dDblBufferWave.Length; iPos++)
            {
               double d1 = (double)(iPos * 360.0 / 1024.0);
               double rad = d1 * System.Math.PI / 180.0;
               dDblBufferWave[iPos] = System.Math.Sin(rad);
               dDblBufferWaveCut[iPos]  = dDblBufferWave[iPos];
               if (bvA < System.Math.Abs(dDblBufferWave[iPos]))
               {
                  bvA = System.Math.Abs(dDblBufferWave[iPos]);
               }
            }

            for (int iPos = 0; iPos < dDblBufferWave.Length; ++iPos)
            {
               // Adds the third harmonic at dLevelA percent, shifted by dAngleA degrees; the angle
               // comes from the integer nAngle setting.
               double d1 = (double)(iPos * 360.0 * 3 / 1024.0 + dAngleA);
               double rad = d1 * System.Math.PI / 180.0;
               dDblBufferWaveCut[iPos] += System.Math.Sin(rad) * dLevelA / 100.0;
            }

            for (int iPos = 0; iPos < dDblBufferWave.Length; ++iPos)
            {
               // Adds the fifth harmonic at dLevelB percent and dAngleB degrees. bvB is measured
               // here, after both harmonics are in and before the gain is applied.
               double d1 = (double)(iPos * 360.0 * 5 / 1024.0 + dAngleB);
               double rad = d1 * System.Math.PI / 180.0;
               dDblBufferWaveCut[iPos] += System.Math.Sin(rad) * dLevelB / 100.0;
               if (bvB < System.Math.Abs(dDblBufferWaveCut[iPos]))
               {
                  bvB = System.Math.Abs(dDblBufferWaveCut[iPos]);
               }

            }
            for (int iPos = 0; iPos < dDblBufferWave.Length; iPos++)
            {
               // The gain is applied only after bvB is measured, so the ratio below stays
               // unitless.
               dDblBufferWaveCut[iPos] *= w1;
            }
            
            // bvA / bvB rescales the distorted wave so that its peak matches the unit sine, and
            // getRmsMagOverSwing then adjusts that factor. With both levels at 0 the wave is the
            // plain sine and bvA / bvB is 1.
            double ab = (bvA / bvB);

            ab = ab * mm.getRmsMagOverSwing(dLevelA, dAngleA, dLevelB, dAngleB);


            for (int iPos = 0; iPos < dDblBufferWaveCut.Length; ++iPos)
            {
               dDblBufferWaveCut[iPos] *= ab;
            }

         }
         // End of cut error wave

         //   Time setting of display
         double dView  = (Math.Pow( 2.0, (double)mm.gPreViewRatio )) / 2.0;
         // The pitch per sample is computed the same way as in drawWaveHarm.
         double dxPit = getxPit( nomFreq, dView );

         //   Vertical position of the center of the waveform 
         double dyZero = dxZero;

         // Stack area 
         dpos stP1 = new dpos();
         // The stroke points and trackers play the same roles as in drawWaveHarm.
         dpos stP2 = new dpos();
         dpos stP3 = new dpos();
         dpos stP4 = new dpos();

         //  Start when it is not zero position 
         if ( ( stPos.ax == 0.00 ) && ( stPos.ay == 0.00 ) )
         {
            return;
         }

         stP1.ax = (double)(stPos.ax);
         stP1.bx = (double)(stPos.bx);
         stP1.cx = (double)(stPos.cx);
         stP1.ay = (double)(stPos.ay);
         stP1.by = (double)(stPos.by);
         stP1.cy = (double)(stPos.cy);
         stP1.na = (int)(stPos.na);
         stP1.nb = (int)(stPos.nb);
         stP1.nc = (int)(stPos.nc);

         stP2.ax = (double)(stP1.ax);
         stP2.bx = (double)(stP1.bx);
         stP2.cx = (double)(stP1.cx);
         stP2.ay = (double)(stP1.ay);
         stP2.by = (double)(stP1.by);
         stP2.cy = (double)(stP1.cy);
         stP2.na = (int)(stP1.na);
         stP2.nb = (int)(stP1.nb);
         stP2.nc = (int)(stP1.nc);

         stP4.ax = (double)(stP1.ax);
         stP4.bx = (double)(stP1.bx);
         stP4.cx = (double)(stP1.cx);
         stP4.ay = (double)(dyZero);
         stP4.by = (double)(dyZero);
         stP4.cy = (double)(dyZero);

         stP3.ax = (double)(stP1.ax);
         stP3.bx = (double)(stP1.bx);
         stP3.cx = (double)(stP1.cx);
         stP3.ay = (double)(dyZero);
         stP3.by = (double)(dyZero);
         stP3.cy = (double)(dyZero);

         // Buffer parameter
         int arrayOfsetA = stOfs;
         // The phase offsets are again 682 and 341 samples, about 240° and 120° after A.
         int arrayOfsetB = (int)( bufSize / 1.5) + stOfs;
         int arrayOfsetC = (int)( bufSize / 3.0) + stOfs;

         int arrayEndA   = arrayOfsetA + bufSize;
         int arrayEndB   = arrayOfsetB + bufSize;
         int arrayEndC   = arrayOfsetC + bufSize;
         int arrayEnd = arrayEndA;

         // Set the output time 
         double dNowAmpTime = (double)(dDuration * nomFreq);
         // For 0.5 s at 50 Hz, dNowAmpTime is 25 cycles and nEndLoopCut is 25. No partial cycle is
         // drawn, so stOfs keeps its value.
         int nEndLoopCut = (int)(dNowAmpTime + 0.99);

            
         // Draw Trigger mark ( UA Only )
         if ( trgA )
         {
            // The mark uses the first trigger flag, bTrg[0].
            drawTrigger(g, (int)(stP1.ax), 20);
         }

         // Draw wave  
         // Screen update


         // Ua 
         for (int out_loop = 0; out_loop < nEndLoopCut; out_loop ++)
         {
            if ( stP1.ax > dxMax + 100.0 )
            {
               break;
            }

            // Sampling rate
            for (int iPos = arrayOfsetA; iPos < arrayEndA; iPos++)
            {

               // Adjustment of vertical width 
               double dypos = (double)(dDblBufferWaveCut[iPos]) + dyZero;

               // Adjustment of Time
               if (out_loop >= (int)dNowAmpTime)
               {
                  // In the final partial cycle only the fractional share of the cycle's samples is
                  // drawn.
                  arrayEnd = (int)((arrayEndA - arrayOfsetA) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetA;
                  if (iPos >= arrayEnd)
                  {
                     // Phase A keeps the position it reached in the cycle so the next segment
                     // continues from there.
                     stOfs = iPos;
                     break;
                  }
               }

               // Draw
               stP2.ax += dxPit;
               stP2.ay = dypos;

               if ((out_loop == 0) && (iPos == arrayOfsetA))
               {
                  stP4.ax = (double)(stP2.ax);
                  stP4.ay = (double)(stP2.ay);
                  stP3.ax = (double)(stP2.ax);
                  stP3.ay = (double)(stP2.ay);
               }

               if (stP4.ay < stP2.ay)
               {
                  stP4.ax = (double)(stP2.ax);
                  stP4.ay = (double)(stP2.ay);
               }
               if (stP3.ay > stP2.ay)
               {
                  stP3.ax = (double)(stP2.ax);
                  stP3.ay = (double)(stP2.ay);
               }

               if (stP2.ax < (stP1.ax + 0.3))
               {
                  continue;
               }
  
               // seq is passed as drawLineMinMax's index, where drawWaveHarm passes 0.
               dposxy _stP = drawLineMinMax(g, penWaveUa, 0, seq, stP1, stP4, stP3);

               stP4.ay = pictureMax;
               stP3.ay = pictureMin;

               stP1.ax = _stP.x;
               stP1.ay = _stP.y;

               stP1.na = iPos;
            }
         } // nEndLoopCut

         // Ub 
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop++)
         {
            // Phase B is skipped entirely unless the wiring method is meth_3P.
            if (!(mm.gWiringMethod == meth_3P) || ( stP1.bx > dxMax + 100.0 ))
            {
               break;
            }

            // Sampling rate
            for (int iPos = arrayOfsetB; iPos < arrayEndB; iPos++)
            {

               // Adjustment of vertical width
               double dypos = (double)(dDblBufferWaveCut[iPos]) + dyZero;

               // Adjustment of time 
               if (out_loop >= (int)dNowAmpTime)
               {
                  arrayEnd = (int)((arrayEndB - arrayOfsetB) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetB;
                  if (iPos >= arrayEnd)
                  {
                     break;
                  }
               }

               // Draw
               stP2.bx += dxPit;
               stP2.by = dypos;

               if ((out_loop == 0) && (iPos == arrayOfsetB))
               {
                  stP4.bx = (double)(stP2.bx);
                  stP4.by = (double)(stP2.by);
                  stP3.bx = (double)(stP2.bx);
                  stP3.by = (double)(stP2.by);
               }

               if (stP4.by < stP2.by)
               {
                  stP4.bx = (double)(stP2.bx);
                  stP4.by = (double)(stP2.by);
               }
               if (stP3.by > stP2.by)
               {
                  stP3.bx = (double)(stP2.bx);
                  stP3.by = (double)(stP2.by);
               }

               if (stP2.bx < (stP1.bx + 0.3))
               {
                  continue;
               }

               dposxy _stP = drawLineMinMax(g, penWaveUb, 1, seq, stP1, stP4, stP3);

               stP4.by = pictureMax;
               stP3.by = pictureMin;

               stP1.bx = _stP.x;
               stP1.by = _stP.y;

               stP1.nb = iPos;
            }
         }

         // Uc 
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop ++)
         {
            // Phase C has the same meth_3P condition and right-hand limit as B.
            if (!(mm.gWiringMethod == meth_3P) || ( stP1.cx > dxMax + 100.0))
            {
               break;
            }
            // Sampling rate
            for (int iPos = arrayOfsetC; iPos < arrayEndC; iPos++)
            {

               // Adjustment of vertical width
               double dypos = (double)(dDblBufferWaveCut[iPos]) + dyZero;

               // Adjustment of time 
               if (out_loop >= (int)dNowAmpTime)
               {
                  arrayEnd = (int)((arrayEndC - arrayOfsetC) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetC;
                  if (iPos >= arrayEnd)
                  {
                     break;
                  }
               }

               // Draw
               stP2.cx += dxPit;
               stP2.cy = dypos;

               if ((out_loop == 0) && (iPos == arrayOfsetC))
               {
                  stP4.cx = (double)(stP2.cx);
                  stP4.cy = (double)(stP2.cy);
                  stP3.cx = (double)(stP2.cx);
                  stP3.cy = (double)(stP2.cy);
               }

               if (stP4.cy < stP2.cy)
               {
                  stP4.cx = (double)(stP2.cx);
                  stP4.cy = (double)(stP2.cy);
               }
               if (stP3.cy > stP2.cy)
               {
                  stP3.cx = (double)(stP2.cx);
                  stP3.cy = (double)(stP2.cy);
               }

               if (stP2.cx < (stP1.cx + 0.3))
               {
                  continue;
               }

               dposxy _stP = drawLineMinMax(g, penWaveUc, 2, seq, stP1, stP4, stP3);

               stP4.cy = pictureMax;
               stP3.cy = pictureMin;

               stP1.cx = _stP.x;
               stP1.cy = _stP.y;

               stP1.nc = iPos;
            }
         }

         // Paint prosess
         if ( (int)(stP1.ax * 1000) != (int)(stP2.ax * 1000) )
         {
            // The closing lines draw each phase's sub-0.3 px tail up to its final sample.
            dDrawLine(g, penWaveUa, 0, stP1.ax, stP1.ay, stP2.ax, stP2.ay);
         }

         if ( (int)(stP1.bx * 1000) != (int)(stP2.bx * 1000) )
         {
            dDrawLine(g, penWaveUb, 1, stP1.bx, stP1.by, stP2.bx, stP2.by);
         }
         if ( (int)(stP1.cx * 1000) != (int)(stP2.cx * 1000) )
         {
            dDrawLine(g, penWaveUc, 2, stP1.cx, stP1.cy, stP2.cx, stP2.cy);
         }

         // Substitution
         stPos.ax = (double)(stP2.ax);
         // The final sample points become the next segment's start, with the last stroked indices
         // stored alongside them.
         stPos.ay = (double)(stP2.ay);
         stPos.na = (int)(stP1.na);

         stPos.bx = (double)(stP2.bx);
         stPos.by = (double)(stP2.by);
         stPos.nb = (int)(stP1.nb);

         stPos.cx = (double)(stP2.cx);
         stPos.cy = (double)(stP2.cy);
         stPos.nc = (int)(stP1.nc);
      } // End of drawWaveFlatSwing

      /// <summary>
      /// Draws the interval segment as a plain sine. The interval time comes from FlatCurve[seq]
      /// for options 0 and 1, or from mm.getWiHarmWave(step) for options 3, 4 and 5; any other
      /// option returns at once. When mm.pictureRunWave is visible, the segment gets two extra
      /// cycles, and each phase is cut off once its x passes mm.getSeqEndProgress(seq).
      /// </summary>
      public void drawWave413interval(
           PictureBox pic,       // picture box
           PaintEventArgs pe,    // draw event
           int seq,               // sequence number
           int step,               // harmonics number
           ref dpos stPos,          // start position of draw
           ref int stOfs)        // start offset of bufA
      {
         const int bufSize = 1024;

         double dWinWidth = (double)(pic.ClientSize.Width);
         double dWinHeight = (double)(pic.ClientSize.Height);
         double dxMax = dWinWidth - 10.0;
         // Unlike the other two methods, the centre line here is half the client height rather
         // than the getWaveZero value.
         double dVmRms = (double)(dWinHeight / 2);
         double dyZero = (double)(dVmRms);

         double dNomFreq = 0.0;
         double dInterval = 0.0;;
         bool bTrg1 = false;

         // Check 413 Interval option
         int nOption = (int)mm.TTestCond.FlatCurve[seq].nOption;
         

         if ((nOption != 0) &&
             (nOption != 1) &&
             (nOption != 3) &&
             (nOption != 4) &&
             (nOption != 5))
         {
            return;
         }


         // Get parameter
         dNomFreq = (double)mm.TTestCond.dNomFreq[1];
         if ( nOption == 0 || nOption == 1 )
         {
            // For options 0 and 1, both the interval and the trigger flag come from the seq entry,
            // using the second flag, bTrg[1].
            dInterval = (double)mm.TTestCond.FlatCurve[seq].dInterval;
            bTrg1 = (bool)mm.TTestCond.FlatCurve[seq].bTrg[1];
         }
         if ( nOption == 3 || nOption == 4 || nOption == 5 )
         {
            // For options 3 to 5, the interval comes from the step's harmonic settings and no
            // trigger mark is drawn.
            FormMain.interHa hm = mm.getWiHarmWave( step );
            dInterval = (double)hm.dIntv;
            bTrg1 = false;
         }

         // Change Graphics to "System.Drawing.Graphics"
         System.Drawing.Graphics g = pe.Graphics;

         // Change Color to "System.Drawing.Pen"
         System.Drawing.Pen penWaveUa =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUa = mm.penWaveUa[seq];

         System.Drawing.Pen penWaveUb =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUb = mm.penWaveUb[seq];

         System.Drawing.Pen penWaveUc =
             new System.Drawing.Pen(System.Drawing.Color.Navy, 2.0F);
         penWaveUc = mm.penWaveUc[seq];

         double[] dDblBufferWave = new double[bufSize * 10];

         // Gain
         double dGain = getRefGain( pic );
         double w1    = (double)(dGain);

         // Sinusle wave
         double dMax = 0.0;
         // Fills the buffer with a unit sine and records its peak in dMax.
         for (int iPos = 0; iPos < dDblBufferWave.Length; iPos++)
         {
            double d1  = (double)(iPos * 360.0 / 1024.0);
            double rad = d1 * System.Math.PI / 180.0;
            dDblBufferWave[iPos]  = System.Math.Sin(rad);
            if (dMax < System.Math.Abs( dDblBufferWave[iPos] ))
            {
               dMax = System.Math.Abs( dDblBufferWave[iPos] );
            }
         }

         // This second scan reads the same unchanged buffer, so dDblMax1 equals dMax and dAmpRito
         // is 1. The drawn peak is therefore set by the gain alone.
         double dDblMax1 = 0.0;
         for ( int iOfs = 0; iOfs < dDblBufferWave.Length; iOfs++ )
         {
            if ( dDblMax1 < System.Math.Abs(dDblBufferWave[iOfs]) )
            {
               dDblMax1 = System.Math.Abs(dDblBufferWave[iOfs]);
            }
         }

         double dAmpRito = (double)( dMax / dDblMax1);

         for (int iPos = 0; iPos < dDblBufferWave.Length; iPos++)
         {
            dDblBufferWave[iPos] *= w1;
            dDblBufferWave[iPos] *= dAmpRito;
         }

         //   Time setting of display
         double dView = (Math.Pow( 2.0, (double)mm.gPreViewRatio )) / 2;
         // The pitch per sample is derived from the nominal frequency and the view factor, as in
         // the other methods.
         double dxPit = getxPit( dNomFreq, dView );

         // Stack area 
         dpos stP1 = new dpos();
         dpos stP2 = new dpos();
         dpos stP3 = new dpos();
         dpos stP4 = new dpos();

         //  Start when it is not zero position 
         if ( ( stPos.ax == 0.00 ) && ( stPos.ay == 0.00 ) )
         {
            return;
         }

         stP1.ax = (double)(stPos.ax);
         stP1.bx = (double)(stPos.bx);
         stP1.cx = (double)(stPos.cx);
         stP1.ay = (double)(stPos.ay);
         stP1.by = (double)(stPos.by);
         stP1.cy = (double)(stPos.cy);
         stP1.na = (int)(stPos.na);
         stP1.nb = (int)(stPos.nb);
         stP1.nc = (int)(stPos.nc);

         stP2.ax = (double)(stP1.ax);
         stP2.bx = (double)(stP1.bx);
         stP2.cx = (double)(stP1.cx);
         stP2.ay = (double)(stP1.ay);
         stP2.by = (double)(stP1.by);
         stP2.cy = (double)(stP1.cy);
         stP2.na = (int)(stP1.na);
         stP2.nb = (int)(stP1.nb);
         stP2.nc = (int)(stP1.nc);

         stP4.ax = (double)(stP1.ax);
         stP4.bx = (double)(stP1.bx);
         stP4.cx = (double)(stP1.cx);
         stP4.ay = (double)(dyZero);
         stP4.by = (double)(dyZero);
         stP4.cy = (double)(dyZero);

         stP3.ax = (double)(stP1.ax);
         stP3.bx = (double)(stP1.bx);
         stP3.cx = (double)(stP1.cx);
         stP3.ay = (double)(dyZero);
         stP3.by = (double)(dyZero);
         stP3.cy = (double)(dyZero);

         // Buffer parameter
         int arrayOfsetA = stOfs;
         // B and C sit 682 and 341 samples after A, as in the other methods.
         int arrayOfsetB = (int)( bufSize / 1.5) + stOfs; 
         int arrayOfsetC = (int)( bufSize / 3.0) + stOfs;

         int arrayEndA   = arrayOfsetA + bufSize;
         int arrayEndB   = arrayOfsetB + bufSize;
         int arrayEndC   = arrayOfsetC + bufSize;
         int arrayEnd = arrayEndA;

         // Set the output time 
         double dNowAmpTime = (double)(dInterval * dNomFreq);
         // dropVal is used as an x position: the loops compare it with stP2 x values.
         double dropVal = mm.getSeqEndProgress( seq );
         if ( mm.pictureRunWave.Visible == true )
         {
            // With the run picture visible, two more cycles are allowed and the fraction is kept.
            // For 0.5 s at 50 Hz, 25 cycles become 27.
            dNowAmpTime += 2.0;
         }

         // Adding 0.99 again turns a fractional cycle count into one extra, partly drawn loop.
         int nEndLoopCut = (int)(dNowAmpTime + 0.99);

         // Draw wave
         // Screen update
         // Trigger Draw
         if (bTrg1 == true)
         {
            // The mark is drawn only when bTrg1 was set for options 0 or 1.
            drawTrigger(g, (int)(stP1.ax), 20);
         }

         // Ua
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop++ )
         {
            // Phase A stops starting cycles past the right-hand limit, or, in run mode, once its
            // current sample x has passed dropVal.
            if ( ( stP1.ax > dxMax + 100.0 ) ||
                 ( ( mm.pictureRunWave.Visible == true ) && ( stP2.ax > dropVal ) ) )
            {
               break;
            }
            
            // Sampling rate
            for ( int iPos = arrayOfsetA; iPos < arrayEndA; iPos++ )
            {
               // Adjustment of vertical width 
               double dypos = (double)(dDblBufferWave[ iPos ]) + dyZero;
               
               // Adjustment of time 
               if ( out_loop >= (int)dNowAmpTime )
               {
                  arrayEnd = (int)((arrayEndA - arrayOfsetA) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetA;
                  if ( iPos >= arrayEnd )
                  {
                     // As in the other methods, phase A records where the partial cycle stopped.
                     stOfs = iPos;
                     break;
                  }
               }

               // Draw
               stP2.ax += dxPit;
               stP2.ay = dypos;

               // I speed action
               if ( ( mm.pictureRunWave.Visible == true ) &&
                    ( stP2.ax > dropVal ) )
               {
                  // In run mode, the sample that crosses dropVal ends the cycle before it enters
                  // the trackers or a stroke. stP2 keeps that x, so the closing line still reaches
                  // it, and no further cycle of this phase starts.
                  break;
               }

               if ( ( out_loop == 0 ) && ( iPos == arrayOfsetA ) )
               {
                  stP4.ax = (double)(stP2.ax);
                  stP4.ay = (double)(stP2.ay);
                  stP3.ax = (double)(stP2.ax);
                  stP3.ay = (double)(stP2.ay);
               }

               if ( stP4.ay < stP2.ay )
               {
                  stP4.ax = (double)(stP2.ax);
                  stP4.ay = (double)(stP2.ay);
               }
               if ( stP3.ay > stP2.ay )
               {
                  stP3.ax = (double)(stP2.ax);
                  stP3.ay = (double)(stP2.ay);
               }

               if ( stP2.ax < ( stP1.ax + 0.3 ) )
               {
                  continue;
               }
  
               // Strokes are made as in the other methods, with seq as drawLineMinMax's index.
               dposxy _stP = drawLineMinMax(g, penWaveUa, 0, seq, stP1, stP4, stP3);

               stP4.ay = pictureMax;
               stP3.ay = pictureMin;

               stP1.ax = _stP.x;
               stP1.ay = _stP.y;

               stP1.na = iPos;
            }
         }

         // Ub 
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop ++ )
         {
            // Phase B requires meth_3P and also stops at the right-hand limit or at dropVal in run
            // mode.
            if (!(mm.gWiringMethod == meth_3P) || ( stP1.bx > dxMax + 100.0 ) ||
                ( ( mm.pictureRunWave.Visible == true ) && ( stP2.bx > dropVal ) ))
            {
               break;
            }

            // Sampling rate
            for ( int iPos = arrayOfsetB; iPos < arrayEndB; iPos++ )
            {
               // Adjustment of vertical width
               double dypos = (double)(dDblBufferWave[ iPos ]) + dyZero;

               // Adjustment of time 
               if ( out_loop >= (int)dNowAmpTime )
               {
                  arrayEnd = (int)((arrayEndB - arrayOfsetB) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetB;
                  if ( iPos >= arrayEnd )
                  {
                     break;
                  }
               }

               // Draw
               stP2.bx += dxPit;
               stP2.by = dypos;

               // I speed action
               if ( ( mm.pictureRunWave.Visible == true ) &&
                    ( stP2.bx > dropVal ) )
               {
                  // Phase B is cut at dropVal the same way as phase A.
                  break;
               }

               if ( ( out_loop == 0 ) && ( iPos == arrayOfsetB ) )
               {
                  stP4.bx = (double)(stP2.bx);
                  stP4.by = (double)(stP2.by);
                  stP3.bx = (double)(stP2.bx);
                  stP3.by = (double)(stP2.by);
               }

               if ( stP4.by  < stP2.by )
               {
                  stP4.bx = (double)(stP2.bx);
                  stP4.by = (double)(stP2.by);
               }
               if ( stP3.by  > stP2.by )
               {
                  stP3.bx = (double)(stP2.bx);
                  stP3.by = (double)(stP2.by);
               }


               if ( stP2.bx < ( stP1.bx + 0.3 ) )
               {
                  continue;
               }

               dposxy _stP = drawLineMinMax(g, penWaveUb, 1, seq, stP1, stP4, stP3);

               stP4.by = pictureMax;
               stP3.by = pictureMin;

               stP1.bx = _stP.x;
               stP1.by = _stP.y;

               stP1.nb = iPos;
            }
         }

         // Uc 
         for ( int out_loop = 0; out_loop < nEndLoopCut; out_loop ++ )
         {
            // Phase C uses the same three stop conditions as phase B.
            if (!(mm.gWiringMethod == meth_3P) || ( stP1.cx > dxMax + 100.0 ) ||
                ( ( mm.pictureRunWave.Visible == true ) && ( stP2.cx > dropVal ) ))
            {
               break;
            }
            // Sampling rate
            for ( int iPos = arrayOfsetC; iPos < arrayEndC; iPos++ )
            {

               // Adjustment of vertical width
               double dypos = (double)(dDblBufferWave[ iPos ]) + dyZero;

               // Adjustment of time 
               if ( out_loop >= (int)dNowAmpTime )
               {
                  arrayEnd = (int)((arrayEndC - arrayOfsetC) * (dNowAmpTime - (int)dNowAmpTime));
                  arrayEnd += arrayOfsetC;
                  if ( iPos >= arrayEnd )
                  {
                     break;
                  }
               }

               // Draw
               stP2.cx += dxPit;
               stP2.cy = dypos;

               // I speed action
               if ( ( mm.pictureRunWave.Visible == true ) &&
                    ( stP2.cx > dropVal ) )
               {
                  break;
               }

               if ( ( out_loop == 0 ) && ( iPos == arrayOfsetC ) )
               {
                  stP4.cx = (double)(stP2.cx);
                  stP4.cy = (double)(stP2.cy);
                  stP3.cx = (double)(stP2.cx);
                  stP3.cy = (double)(stP2.cy);
               }

               if ( stP4.cy < stP2.cy )
               {
                  stP4.cx = (double)(stP2.cx);
                  stP4.cy = (double)(stP2.cy);
               }
               if ( stP3.cy > stP2.cy )
               {
                  stP3.cx = (double)(stP2.cx);
                  stP3.cy = (double)(stP2.cy);
               }

               if ( stP2.cx < ( stP1.cx + 0.3 ) )
               {
                  continue;
               }

               dposxy _stP = drawLineMinMax(g, penWaveUc, 2, seq, stP1, stP4, stP3);

               stP4.cy = pictureMax;
               stP3.cy = pictureMin;

               stP1.cx = _stP.x;
               stP1.cy = _stP.y;

               stP1.nc = iPos;
            }
         }

         // Paint prosess
         if ( (int)(stP1.ax * 1000) != (int)(stP2.ax * 1000) )
         {
            // The closing lines reach each phase's final sample, including a sample that crossed
            // dropVal.
            dDrawLine(g, penWaveUa, 0, stP1.ax, stP1.ay, stP2.ax, stP2.ay);
         }

         if ( (int)(stP1.bx * 1000) != (int)(stP2.bx * 1000) )
         {
            dDrawLine(g, penWaveUb, 1, stP1.bx, stP1.by, stP2.bx, stP2.by);
         }
         if ( (int)(stP1.cx * 1000) != (int)(stP2.cx * 1000) )
         {
            dDrawLine(g, penWaveUc, 2, stP1.cx, stP1.cy, stP2.cx, stP2.cy);
         }

         // Substitution
         stPos.ax = (double)(stP2.ax);
         // The stored x and y values are the final sample points, and the indices are those of the
         // last strokes, ready for the next call.
         stPos.ay = (double)(stP2.ay);
         stPos.na = (int)(stP1.na);

         stPos.bx = (double)(stP2.bx);
         stPos.by = (double)(stP2.by);
         stPos.nb = (int)(stP1.nb);

         stPos.cx = (double)(stP2.cx);
         stPos.cy = (double)(stP2.cy);
         stPos.nc = (int)(stP1.nc);
      } // End of drawWave413interval

   } // End of "DrawTool.cs"
}
