/*
 * Turns the text of combo boxes and grid cells into double or int values, and clamps numbers into
 * ranges. Each public Cmb/Cell method looks up its control in the main form's inputHistory
 * dictionaries. When an InputHistoryData entry exists, its ParseDouble does the parsing. Otherwise
 * an invariant-culture TryParse is used, and the caller's default is returned when it fails.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Talvabex {
	/*
	##################################################
		ユーティリティー クラス
	##################################################
	*/
	class Utils {
		// FormMain
		private FormMain mm;

		// 数字用フォーマット
		System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;

		/*
		------------------------------
			初期化
		------------------------------
		*/
		// Utils
		public Utils(Form fmMain) {
			// The cast throws InvalidCastException unless the form passed in is a FormMain, and mm
			// must be set, because every Cmb/Cell method reads mm.inputHistory.
			mm = (FormMain)fmMain;
		}

		/*
		------------------------------
			文字列を実数値に変換
		------------------------------
		*/
		private double StrToDbl(string str, double dDefault, InputHistoryData format) {

			// dDefault is returned when text without a registered format cannot be parsed.
			// With a registered format, parsing is left to format.ParseDouble.
			double dRes = dDefault;
			double dVal;

			if (format != null) {
				dVal = format.ParseDouble(str);
			}
			else {
				// Float plus AllowThousands with the invariant culture accepts "1,234.5" as 1234.5
				// and "-2e3" as -2000, while an empty or non-numeric text fails and yields
				// dDefault.
				if (!double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, invCulture, out dVal)) {
					dVal = dDefault;
				}
			}
			dRes = dVal;

			return(dRes);
		}

		/*
		------------------------------
			文字列を整数に変換
		------------------------------
		*/
		private int StrToInt(string str, int nDefault, InputHistoryData format) {

			int nRes = nDefault;
			int nVal;

			if (format != null) {
				// The int cast truncates toward zero, so a parsed 2.9 becomes 2 and -2.9 becomes
				// -2.
				nVal = (int)(format.ParseDouble(str));
			}
			else {
				// int.TryParse rejects "2.5" and nDefault is returned, whereas the format path above
				// accepts it.
				if (!int.TryParse(str, NumberStyles.Integer, invCulture, out nVal)) {
					nVal = nDefault;
				}
			}
			nRes = nVal;

			return(nRes);
		}

		/*
		------------------------------
			コンボを実数値に変換
		------------------------------
		*/
		public double CmbToDbl(ComboBox combo, double dDefault) {

			InputHistoryData format = null;

			if (mm.inputHistory.ComboInput.ContainsKey(combo)) {
				format = mm.inputHistory.ComboInput[combo];
			}

			return(StrToDbl(combo.Text, dDefault, format));
		}

		/*
		------------------------------
			コンボを整数に変換
		------------------------------
		*/
		public int CmbToInt(ComboBox combo, int nDefault) {

			InputHistoryData format = null;

			if (mm.inputHistory.ComboInput.ContainsKey(combo)) {
				format = mm.inputHistory.ComboInput[combo];
			}

			return(StrToInt(combo.Text, nDefault, format));
		}

		/*
		------------------------------
			セルを実数値に変換
		------------------------------
		*/
		public double CellToDbl(DataGridViewCell cell, double dDefault) {

			InputHistoryData format = null;

			if (mm.inputHistory.CellInput.ContainsKey(cell)) {
				format = mm.inputHistory.CellInput[cell];
			}

			// EditedFormattedValue includes an edit still in progress, and string.Format renders a
			// null value as an empty string, which the unformatted path cannot parse, so dDefault
			// comes back.
			return(StrToDbl(string.Format("{0}", cell.EditedFormattedValue), dDefault, format));
		}

		/*
		------------------------------
			セルを整数に変換
		------------------------------
		*/
		public int CellToInt(DataGridViewCell cell, int nDefault) {

			InputHistoryData format = null;

			if (mm.inputHistory.CellInput.ContainsKey(cell)) {
				format = mm.inputHistory.CellInput[cell];
			}

			return(StrToInt(string.Format("{0}", cell.EditedFormattedValue), nDefault, format));
		}

		/*
		------------------------------
			*.*を数値に変換
		------------------------------
		*/
		public double NumToFloat(string sStr) {

			double d;
			string str = sStr;

			// Only the text before the first '/' is parsed: "12.5/3" gives 12.5, while "/3" leaves
			// an empty string and gives -9999. A null sStr throws here.
			int index = str.IndexOf('/');
			if (index >= 0) {
				str = str.Substring(0, index);
			}

			// This TryParse uses the current culture rather than invCulture, so the accepted
			// decimal separator depends on the machine's regional settings.
			if (!double.TryParse(str, out d)) {
				d = -9999d;
			}

			return(d);
		}

		/*
		------------------------------
			Double Min Max
		------------------------------
		*/
		public double MinMaxDbl(double dVal, double dMin, double dMax) {

			double dRes = dVal;

			// Both checks compare the original dVal, so with dMin 10 and dMax 0 an input of 5
			// gives 0 while -1 gives 10. A NaN value fails both comparisons and is returned
			// unchanged.
			if (dVal < dMin) {
				dRes = dMin;
			}
			if (dVal > dMax) {
				dRes = dMax;
			}

			return(dRes);
		}
		/*
		------------------------------
			Long Min Max
		------------------------------
		*/
		public int MinMaxInt(int nVal, int nMin, int nMax) {

			int nRes = nVal;

			// Both checks compare the original nVal, so with nMin 10 and nMax 0 an input of 5
			// gives 0 while -1 gives 10.
			if (nVal < nMin) {
				nRes = nMin;
			}
			if (nVal > nMax) {
				nRes = nMax;
			}

			return(nRes);
		}
	}
}
