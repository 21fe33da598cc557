/*
 * Builds the test settings and the waveform sample banks that the form hands to the `io` object.
 * Preset routines write fixed dip and interruption levels into `TTestCond`. `setInterHarm` expands
 * grid rows into stepped order entries, and `addResult413inter` logs results into the first free
 * slot left by `initResult413inter`. The per-phase buffers `UserUa`/`UserUb`/`UserUc` are shared
 * state: `initBankUser` clears them, then each `addHarm` call adds one sine and rescales the
 * buffer. `sendBankHarmonics` then copies them out in 1024-sample banks. The `getRmsMag*` helpers
 * give the ratio of half the peak-to-peak swing to the RMS factor of a distorted unit sine.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// `nOpt` 0 writes dip presets and `nOpt` 1 writes short-interruption presets into
        /// `VoltDips16A`. Only class 2 (levels 1-4 for dips, 1-2 for interruptions) and class 3
        /// (levels 1-8 for dips, 1-2 for interruptions) are handled. Any other combination changes
        /// nothing.
        /// </summary>
        private void SetClassLargeBtn434(int nOpt, int nClassNo, int nTestLevel)
		{
			int nSeq;

			nSeq = 0;				//*** Imd.Test:== 0
			switch (nOpt){
			case 0:					// Volt.Dips.&Short break
				// Each handled case first coerces `dNomFreq[7]` to 50 unless it is already 50 or
				// 60, so a value such as 0 or 55 becomes 50.
				if (nClassNo == 2 && (1 <= nTestLevel && nTestLevel <= 4)){
					if (TTestCond.dNomFreq[7] != 50 && TTestCond.dNomFreq[7] != 60)
						TTestCond.dNomFreq[7] = 50;		// Hz

					// Only entry 0 gets `bChecked` and `nOption` here, including in the level-1
					// case that also fills entry 1.
					TTestCond.VoltDips16A[nSeq].bChecked = true;
					TTestCond.VoltDips16A[nSeq].nOption = 0;
					// Level 1 is the only case with two entries: 0% level for 0.5 at 0° and again
					// at 180°. It also passes 1 rather than 0 as the second argument of
					// `setSeqTabCheck`.
					if (nTestLevel == 1){
						setSeqTabCheck(0,1);
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].nAngle = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 0.5;
						nSeq++;
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].nAngle = 180;
						TTestCond.VoltDips16A[nSeq].dDips = 0.5;
					} else if (nTestLevel == 2){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 1;
					} else if (nTestLevel == 3){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 70;
						TTestCond.VoltDips16A[nSeq].dDips = 25;
					} else if (nTestLevel == 4){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 70;
						TTestCond.VoltDips16A[nSeq].dDips = 30;
					}
				} else if (nClassNo == 3 && (1 <= nTestLevel && nTestLevel <= 8)){
					if (TTestCond.dNomFreq[7] != 50 && TTestCond.dNomFreq[7] != 60)
						TTestCond.dNomFreq[7] = 50;		// Hz

					TTestCond.VoltDips16A[nSeq].bChecked = true;
					TTestCond.VoltDips16A[nSeq].nOption = 0;

					if (nTestLevel == 1){
						setSeqTabCheck(0,1);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].nAngle = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 0.5;
						nSeq++;					//*** 1
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].nAngle = 180;
						TTestCond.VoltDips16A[nSeq].dDips = 0.5;
					} else if (nTestLevel == 2){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 1;
					} else if (nTestLevel == 3){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 40;
						TTestCond.VoltDips16A[nSeq].dDips = 10;
					} else if (nTestLevel == 4){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 40;
						TTestCond.VoltDips16A[nSeq].dDips = 12;
					} else if (nTestLevel == 5){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 70;
						TTestCond.VoltDips16A[nSeq].dDips = 25;
					} else if (nTestLevel == 6){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 70;
						TTestCond.VoltDips16A[nSeq].dDips = 30;
					} else if (nTestLevel == 7){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 80;
						TTestCond.VoltDips16A[nSeq].dDips = 250;
					} else if (nTestLevel == 8){
						setSeqTabCheck(0,0);		// TabNo, nNo
						TTestCond.VoltDips16A[nSeq].dLevel = 80;
						TTestCond.VoltDips16A[nSeq].dDips = 300;
					}
				}
				break;
			case 1:				// Short interruptions
				// Classes 2 and 3 get identical interruption presets: level 0 with `dDips` 250 for
				// level 1 or 300 for level 2.
				if (nClassNo == 2 && (1 <= nTestLevel && nTestLevel <= 2)){
					if (TTestCond.dNomFreq[7] != 50 && TTestCond.dNomFreq[7] != 60)
						TTestCond.dNomFreq[7] = 50;		// Hz

					TTestCond.VoltDips16A[nSeq].bChecked = true;
					TTestCond.VoltDips16A[nSeq].nOption = 1;
					setSeqTabCheck(0,0);			// TabNo, nNo
					if (nTestLevel == 1){
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 250;
					} else if (nTestLevel == 2){
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 300;
					}
				} else if (nClassNo == 3 && (1 <= nTestLevel && nTestLevel <= 2)){
					if (TTestCond.dNomFreq[7] != 50 && TTestCond.dNomFreq[7] != 60)
						TTestCond.dNomFreq[7] = 50;		// Hz

					TTestCond.VoltDips16A[nSeq].bChecked = true;
					TTestCond.VoltDips16A[nSeq].nOption = 1;
					setSeqTabCheck(0,0);			// TabNo, nNo
					if (nTestLevel == 1){
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 250;
					} else if (nTestLevel == 2){
						TTestCond.VoltDips16A[nSeq].dLevel = 0;
						TTestCond.VoltDips16A[nSeq].dDips = 300;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Uses -1 as the marker for an unfilled entry in every numeric field and sets `bTrg` to
		/// false. This covers the whole array, so stale entries past those written by
		/// `setInterHarm` read as -1.
		/// </summary>
		public void initInterHarm(ref interHa[] intHa)
		{
			for (int i = 0; i < intHa.Length; i++) {
				intHa[i].nOdr10 = -1;
				intHa[i].dOdr = -1.0;
				intHa[i].dF = -1.0;
				intHa[i].dPer = -1.0;
				intHa[i].dTime = -1.0;
				intHa[i].dIntv = -1.0;
				intHa[i].bTrg = false;
			}
		}

		/// <summary>
		/// An empty `item` marks a free slot, and `addResult413inter` relies on that marker to find
		/// where to write.
		/// </summary>
		public void initResult413inter()
		{
			for (int i = 0; i < result413inter.Length; i++) {
				result413inter[i].item = "";
				result413inter[i].dAcv = -1.0;
				result413inter[i].dF = -1.0;
				result413inter[i].dOdr = -1.0;
				result413inter[i].dPer = -1.0;
				result413inter[i].dTime = -1.0;
			}
		}

		/// <summary>
		/// Writes into the first slot whose `item` is null or empty. When every slot is taken, the
		/// call stores nothing.
		/// </summary>
		public void addResult413inter(string item, double dAcv, interHa inter)
		{
			for (int i = 0; i < result413inter.Length; i++) {
				if (result413inter[i].item == null || result413inter[i].item == "") {
					result413inter[i].item = item;
					result413inter[i].dAcv = dAcv;
					result413inter[i].dF = inter.dF;
					result413inter[i].dOdr = inter.dOdr;
					result413inter[i].dPer = inter.dPer;
					result413inter[i].dTime = inter.dTime;
					break;
				}
			}
		}

		/// <summary>
		/// The grid is chosen by the `FlatCurve[seq]` option: 2 uses the sweep grid, 6 the
		/// fixed-RMS grid and 7 the Meister grid. Any other option returns without touching
		/// `intHa`. `cnt` runs across all rows, so `intHa` must hold every step generated from the
		/// whole grid.
		/// </summary>
		public void setInterHarm(int seq, ref interHa[] intHa)
		{
			int nOption;
			int num;
			DataGridView dg;
			double df;
			string hzStr;
			int intTime = 0;
			int tmp;
			double dE;
			double dS;
			double dH;
			double dType;
			string[] sArry;
			int cnt;
			string separator;
			int i;
			int n;
			double dSlope;
			System.Globalization.CultureInfo ci;
			double dFund;

			separator = " ~ ";
			sArry = new string[]{separator};
			cnt = 0;
			ci = System.Globalization.CultureInfo.CurrentCulture;
			// `dFund` is only used for Meister rows whose level is above 100.
			dFund = TTestCond.dNomFreq[1];

			nOption = TTestCond.FlatCurve[seq].nOption;
			switch (nOption) {
			case 2:
				// Sweep
				dg = dataGrid413Sweep;
				break;
			case 6:
				// Interharmonic(Fixed RMS)
				dg = dataGrid413InterHarm;
				break;
			case 7:
				// Meister curve
				dg = dataGrid413MeisterCurve;
				break;
			default:
				return;
			}
			num = dg.RowCount;
			for (i = 0; i < num; i++) {
				switch (nOption) {
				case 2:
					// Sweep
					df = TTestCond.FreqSweepGrid[seq].df[i];
					hzStr = dataGrid413Sweep[1, i].Value.ToString();
					break;
				case 6:
					// Interharmonic(Fixed RMS)
					df = TTestCond.InterHarmGrid[seq].df[i];
					hzStr = dg[1,i].Value.ToString();
					break;
				case 7:
					// Meister curve
					df = TTestCond.MeisterGrid[seq].df[i];
					hzStr = dg[1,i].Value.ToString();
					break;
				default:
					return;
				}
				// Column 1 must hold text of the form "start ~ end", parsed in the current
				// culture. For example "1.5 ~ 2.5" gives `dS` = 1.5 and `dE` = 2.5.
				sArry = hzStr.Split(new string[]{" ~ "}
						, StringSplitOptions.RemoveEmptyEntries);
				dS = double.Parse(sArry[0], ci);
				dE = double.Parse(sArry[1], ci);
				// `dSlope` is the number of `df` steps in the row. For example (2.5-1.5)/0.5 = 2.
				// The sweep and Meister branches divide the row's time by it to get the time per
				// step.
				dSlope = (dE - dS)/df;
				n = 0;
				// Orders are stepped in tenths (`intTime` = order×10), and the 0.0001 guards
				// against values like 14.999 truncating down. When a step crosses an integer, its
				// tenth digit is no larger than the previous one. In that case the value is cut
				// down to the integer. Example with `df` 0.3 from 1.0: 10, 13, 16, 19, then 22 has
				// 2 ≤ 9, so it becomes 20, and the steps continue 23, 26…
				while (true) {
					if (n < 1) {
						tmp = 0;
						intTime = (int)(dS*10 + 0.0001);
					} else {
						tmp = intTime;
						intTime = (int)(tmp + df*10 + 0.0001);
					}
					if (intTime % 10 > 0 && (intTime % 10 <= tmp % 10)) {
						intTime /= 10;
						intTime *= 10;
					} else {
						n++;
					}
					dH = intTime/10.0;
					// For ends below 39 the end order itself is excluded, while for ends at or
					// above 39 it is included. Example: "1.5 ~ 2.5" with `df` 0.5 yields 1.5 and
					// 2.0 only.
					if (dE < 39) {
						if (dH >= dE) {
							break;
						}
					} else {
						if (dH > dE) {
							break;
						}
					}
					switch (nOption) {
					case 2:
						// Sweep
						intHa[cnt].nOdr10 = intTime;
						intHa[cnt].dOdr = dH;
						intHa[cnt].dF = TTestCond.FreqSweepGrid[seq].df[i];
						intHa[cnt].dPer = TTestCond.FreqSweepGrid[seq].dLevel[i];
						intHa[cnt].dTime = TTestCond.FreqSweepGrid[seq].dTimeStep[i]/dSlope;
						intHa[cnt].bTrg = TTestCond.FreqSweepGrid[seq].bTrg[i];
						break;
					case 6:
						// Interharmonic(Fixed RMS)
						intHa[cnt].nOdr10 = intTime;
						intHa[cnt].dOdr = dH;
						intHa[cnt].dF = TTestCond.InterHarmGrid[seq].df[i];
						intHa[cnt].dPer = TTestCond.InterHarmGrid[seq].dLevel[i];
						intHa[cnt].dTime = TTestCond.InterHarmGrid[seq].dTimeStep[i];
						intHa[cnt].dIntv = TTestCond.InterHarmGrid[seq].dInterval[i];
						intHa[cnt].bTrg = TTestCond.InterHarmGrid[seq].bTrg[i];
						break;
					case 7:
						// Meister curve
						intHa[cnt].nOdr10 = intTime;
						intHa[cnt].dOdr = dH;
						intHa[cnt].dF = TTestCond.MeisterGrid[seq].df[i];
						dType = TTestCond.MeisterGrid[seq].dLevel[i];
						// A Meister level above 100 is divided by order times the fundamental.
						// Example: 500/(2.0×50) = 5. Levels up to 100 are used as they are.
						if (dType > 100) {
							intHa[cnt].dPer = dType/(dH*dFund);
						} else {
							intHa[cnt].dPer = dType;
						}
						intHa[cnt].dTime = TTestCond.MeisterGrid[seq].dTimeStep[i]/dSlope;
						intHa[cnt].bTrg = TTestCond.MeisterGrid[seq].bTrg[i];
						break;
					}
					// A tenths value of 3 (order 0.3) is stored as 0.33. `getInterBankNum` maps
					// exactly this value to 3 banks.
					if (intHa[cnt].nOdr10 == 3) {
						intHa[cnt].dOdr = 0.33;
					}
					cnt++;
				}
			}
		}

		/// <summary>
		/// Works in hundredths of an order. Integer orders give 1, multiples of 0.5 give 2,
		/// multiples of 0.2 give 5, 0.33 gives 3, anything else 10, and zero gives 0. Examples: 2.5
		/// → 250 → 2, and 1.4 → 140 → 5. Since `addHarm` puts `dHarmOrder` cycles in each 1024
		/// samples, these counts make the wave repeat after a whole number of banks. For example,
		/// 2.5 cycles per bank completes after 2 banks.
		/// </summary>
		public int getInterBankNum(double dOrder)
		{
			int order;
			int num;

			order = (int)(dOrder*100 + 0.0001);
			num = 10;
			if (order == 0) {
				num = 0;
			} else if (((order%100) == 0)) {
				num = 1;
			} else if (((order%50) == 0)) {
				num = 2;
			} else if (((order%20) == 0)) {
				num = 5;
			} else if (order == 33) {
				num = 3;
			} else {
				num = 10;
			}
			return(num);
		}

		/// <summary>
		/// `addHarm` adds onto the existing samples, so this must run before the first component is
		/// added.
		/// </summary>
		public void initBankUser()
		{
			for (int seq=0; seq<UserUa.Length; seq++) {
				UserUa[seq] = 0;
				UserUb[seq] = 0;
				UserUc[seq] = 0;
			}
		}

		/// <summary>
		/// `Ux` 0/1/2 selects the phase buffer. Any other value starts from zeros and writes
		/// nothing back. The amplitude is `dPer` percent of 8191, so 10% gives about 819.
		/// </summary>
		public void addHarm(int Ux, double dHarmOrder,
							       double dPer, double shift)
		{
			double z;
			double sin;
			double i;
			double angle;
			int[] userDat = new int[UserUa.Length];
			int seq;
			int Umax = 0;
			
			for (seq=0; seq<UserUa.Length;seq++) {
				switch (Ux) {
				case 0:
					userDat[seq] = UserUa[seq];
					break;
				case 1:
					userDat[seq] = UserUb[seq];
					break;
				case 2:
					userDat[seq] = UserUc[seq];
					break;
				}
			}

			i = dPer*8191/100;
			for (seq=0; seq<userDat.Length; seq++) {
				// Orders below 0.39 use one fixed cycle per 3072 samples (three banks), whatever
				// the exact value. Other orders place `dHarmOrder` cycles in every 1024 samples.
				if (dHarmOrder < 0.39) {	// Subharmonic
					angle = seq*360.0/(1024.0*3.0) + shift;
				} else {					// Harmonic & Interharmonic
					angle = seq*360.0*dHarmOrder/1024.0 + shift;
				}
				z = angle * Math.PI / 180;
				sin = Math.Sin(z) * i;
				userDat[seq] += (int)sin;
			}
			
			// After each addition the whole buffer is rescaled so its largest magnitude is 8191.
			// Each new component's percent is therefore relative to the already-normalized sum,
			// not to the fundamental alone.
			for (seq=0;seq<userDat.Length; seq++) {
				if (Umax < (int)Math.Abs(userDat[seq])) {
					Umax = (int)Math.Abs(userDat[seq]);
				}
			}
			i = 8191.0/Umax;
			for (seq=0;seq<userDat.Length; seq++) {
				userDat[seq] = (int)(userDat[seq]*i);
			}

			for (seq=0; seq<UserUa.Length;seq++) {
				switch (Ux) {
				case 0:
					UserUa[seq] = userDat[seq];
					break;
				case 1:
					UserUb[seq] = userDat[seq];
					break;
				case 2:
					UserUc[seq] = userDat[seq];
					break;
				}
			}
		}
        
		/// <summary>
		/// Builds one 1024-sample cycle of a unit sine plus 3rd and 5th harmonics at the given
		/// percents and phase shifts. It returns (|max|+|min|)/2 divided by √(1+a²+b²), where a and
		/// b are the percents as fractions. With both percents at 0 the result is 1.
		/// </summary>
		public double getRmsMagOverSwing(double d3rdPer,double d3rdDeg,
										 double d5thPer, double d5thDeg)
		{
			double z;
			double sin;
			double angle;
			double[] userDat = new double[1024];
			int seq;
			double rms;
			double max;
			double min;
			double dOrder;
			
			d3rdPer *= 0.01;
			d5thPer *= 0.01;


			for (seq=0; seq<1024;seq++) {
				angle = seq*360.0*1.0/1024.0;
				z = angle * Math.PI / 180;
				userDat[seq] = Math.Sin(z);
			}

			dOrder = 3.0;
			for (seq=0; seq<1024; seq++) {
				angle = seq*360.0*dOrder/1024.0;
				angle += d3rdDeg;
				z = angle * Math.PI / 180;
				sin = Math.Sin(z)*d3rdPer;
				userDat[seq] += sin;
			}

			dOrder = 5.0;
			for (seq=0; seq<1024; seq++) {
				angle = seq*360.0*dOrder/1024.0;
				angle += d5thDeg;
				z = angle * Math.PI / 180;
				sin = Math.Sin(z)*d5thPer;
				userDat[seq] += sin;
			}
			
			max = min = 0;
			for (seq=0;seq<userDat.Length; seq++) {
				if (max < userDat[seq]) {
					max = userDat[seq];
				}
				if (min > userDat[seq]) {
					min = userDat[seq];
				}
			}
			rms = 2 / (Math.Abs(max) + Math.Abs(min));
			rms *= Math.Sqrt(1+d3rdPer*d3rdPer+d5thPer*d5thPer);
			rms = 1.0/rms;
			return(rms);
		}
        
		/// <summary>
		/// Same calculation as the two-harmonic version, with one integer-order harmonic.
		/// </summary>
		public double getRmsMag(int nOrder, double dPer, double dDeg)
		{
			double z;
			double sin;
			double angle;
			double[] userDat = new double[1024];
			int seq;
			double rms;
			double max;
			double min;
			
			dPer *= 0.01;


			for (seq=0; seq<1024;seq++) {
				angle = seq*360.0/(1024.0);
				z = angle * Math.PI / 180;
				userDat[seq] = Math.Sin(z);
			}

			for (seq=0; seq<1024; seq++) {
				angle = seq*360.0*nOrder/1024.0;
				angle += dDeg;
				z = angle * Math.PI / 180;
				sin = Math.Sin(z)*dPer;
				userDat[seq] += sin;
			}
			
			max = min = 0;
			for (seq=0;seq<userDat.Length; seq++) {
				if (max < userDat[seq]) {
					max = userDat[seq];
				}
				if (min > userDat[seq]) {
					min = userDat[seq];
				}
			}
			rms = 2 / (Math.Abs(max) + Math.Abs(min));
			rms *= Math.Sqrt(1+dPer*dPer);
			rms = 1.0/rms;
			return(rms);
		}

		/// <summary>
		/// Spans 10 cycles (10240 samples) so non-integer orders reach their extremes, and it
		/// applies no phase shift. Any order whose integer part is 1, such as 1.5, returns 1.0
		/// without computing.
		/// </summary>
		public double getRmsMag(double dOrder, double dPer)
		{
			double z;
			double sin;
			double angle;
			double[] userDat = new double[10*1024];
			int seq;
			double rms;
			double max;
			double min;
			
			if ((int)dOrder == 1) {
				return(1.0);
			}
			dPer *= 0.01;


			for (seq=0; seq<userDat.Length;seq++) {
				angle = seq*360.0/1024.0;
				z = angle * Math.PI / 180;
				userDat[seq] = Math.Sin(z);
			}
            
			for (seq=0; seq<userDat.Length; seq++) {
				angle = seq*360.0*dOrder/1024.0;
				z = angle * Math.PI / 180;
				sin = Math.Sin(z)*dPer;
				userDat[seq] += sin;
			}
			
			max = min = 0;
			for (seq=0;seq<userDat.Length; seq++) {
				if (max < userDat[seq]) {
					max = userDat[seq];
				}
				if (min > userDat[seq]) {
					min = userDat[seq];
				}
			}
			rms = 2 / (Math.Abs(max) + Math.Abs(min));
			rms *= Math.Sqrt(1+dPer*dPer);
			rms = 1.0/rms;
			return(rms);
		}
        
		/// <summary>
		/// Sends `bankNum` banks starting at `staBank`. The bank index wraps modulo 64 above 63, so
		/// bank 70 goes to slot 6, and the shared field `realBank` holds it. Progress is reported
		/// once per bank and once at the end, while cancellation is read from `backgroundNext`
		/// between transfers. Any exception ends the method without being reported.
		/// </summary>
		public void sendBankHarmonics(BackgroundWorker backGnd, int staBank, int bankNum)
		{
			int i;
			int staSample;
			int[] bankVol = new int[1024];

			try {
				if (gWiringMethod == meth_3P) {
					// For three-phase wiring, all `bankNum`×1024 samples of each phase are copied
					// up front. Each bank is then sent per channel 0, 1 and 2 with its sample
					// offset.
					int bankSamp = bankNum*1024;
					int[] boolA = new int[bankSamp];
					int[] boolB = new int[bankSamp];
					int[] boolC = new int[bankSamp];

					for (int seq=0; seq<bankSamp; seq++) {
						boolA[seq]= UserUa[seq];
						boolB[seq]= UserUb[seq];
						boolC[seq]= UserUc[seq];
					}

					for (i=staBank; i<staBank+bankNum; i++) {
						if (i > 63) {
							realBank = i % 64;
						} else {
							realBank = i;
						}
						backGnd.ReportProgress(1);
						updateProgressBar();
						if (backgroundNext.CancellationPending)
							return;

						staSample = (i-staBank)*1024;
						io.setBankData(realBank, boolA, 0, staSample);
						io.err();
						if (backgroundNext.CancellationPending)
							return;
						io.setBankData(realBank, boolB, 1, staSample); 
						io.err();
						if (backgroundNext.CancellationPending)
							return;
						io.setBankData(realBank, boolC, 2, staSample); 
						io.err();
						if (backgroundNext.CancellationPending)
							return;
					}
				} else {
					// Other wiring sends only `UserUa`, copying each 1024-sample slice into
					// `bankVol` before the transfer.
					for (i=staBank; i<staBank+bankNum; i++) {
						if (i > 63) {
							realBank = i % 64;
						} else {
							realBank = i;
						}
						backGnd.ReportProgress(1);
						updateProgressBar();
						if (backgroundNext.CancellationPending)
							return;

						staSample = (i-staBank)*1024;
						for (int seq=staSample; seq<staSample+1024; seq++) {
							if (backgroundNext.CancellationPending)
								return;
							bankVol[seq%1024] = UserUa[seq];
						}
						io.setBankData(realBank,bankVol);
						io.err();
					}
				}
				backGnd.ReportProgress(1);	// プログレスバー送り		
			} catch {}
		}
	}
}
