/*
 * Exports the rows of a DataGridView of test results as an XML document. The document has a root
 * with a FileInfo block carrying the file type and version strings, then a TestResult block whose
 * child is named after the selected test standard. Write opens the target file, calls Convert in
 * write mode to fill the inherited doc through GetNode, then saves doc through an indented
 * XmlWriter. Convert picks one of eight per-standard methods by testtype. Each of these emits a
 * ResultTitle element of thirteen column captions, followed by one Result element per grid row
 * whose Column1 onward attributes hold the cell texts. InitTestCond separately fills a condition
 * structure's arrays with new elements.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Globalization;

namespace Talvabex {
	/*
	############################################################
	　テスト結果のエクスポートクラス
	############################################################
	*/
	public class XmlTestResult : XmlConvert {

		//　ファイルバージョン
		public const string fileType = "Dravanix2TestResult";
		/// <summary>
		/// Convert checks the FileType value against fileType and returns -2 on a mismatch; the
		/// FileVersion value goes through the same call but is never compared.
		/// </summary>
		public const string fileVer = "1.0";

		/*
		############################################################
			テストのエクスポート処理
		############################################################
		*/
		public int Write(string filepath, DataGridView data, int testtype) {

			// err stays -1 when an exception is raised before Convert returns, for example when
			// filepath cannot be opened; once Convert has returned, its 0 or -2 is what Write
			// reports.
			int err = -1;

			XmlWriterSettings set = new XmlWriterSettings();
			// Document conformance makes the writer require a well-formed XML document with a
			// single root element, which the root node built in Convert supplies.
			set.ConformanceLevel = System.Xml.ConformanceLevel.Document;
			set.Indent = true;

			try {
				// FileMode.Create replaces any existing file at filepath, so its previous contents
				// are gone as soon as the stream opens, before the document is built.
				using (FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write)) {
					using (XmlWriter wr = XmlWriter.Create(fs, set)) {
						// Convert must run before doc.Save so that doc holds the exported nodes;
						// Save is called whatever Convert returned, including -2.
						err = Convert(XmlConvert.ConvertType.Write, data, testtype);
						// Because Save runs inside both using blocks, wr and fs are closed even
						// when it throws; the exception is then swallowed by the empty catch and
						// Write simply returns err.
						doc.Save(wr);
					}
				}
			} catch {}

			// 結果を返す
			return(err);
		}

		/*
		############################################################
			Xml Convert
		############################################################
		*/
		public int Convert(XmlConvert.ConvertType type, DataGridView data, int testtype) {
			// root
			XmlElement nRoot = GetNode(type, doc, "root", -1);

			// FileInfo
			XmlElement nFI = GetNode(type, nRoot, "FileInfo", -1);
			{
				// s is seeded with fileType before the call; if it differs afterward, -2 is
				// returned before FileVersion or TestResult are touched.
				string s = fileType;
				Convert(type, GetNode(type, nFI, "FileType", -1), ref s);
				if (fileType != s) {
					return(-2);
				}
				// The version string is passed by ref in the same way, but nothing here inspects
				// its value afterward.
				s = fileVer;
				Convert(type, GetNode(type, nFI, "FileVersion", -1), ref s);
			}

			// TestResult
			XmlElement nTR = GetNode(type, nRoot, "TestResult", -1);
			{
				// testtype selects the standard: 0 is 4-11, 1 is 4-13, 2 is 4-14, 3 is 4-17, 4 is
				// 4-27, 5 is 4-28, 6 is 4-29 and 7 is 4-34. Any other value leaves TestResult
				// without a standard section, yet Convert still returns 0.
				if (testtype == 0){
					Convert411(type, data, nTR);
				}
				else if (testtype == 1) {
					Convert413(type, data, nTR);
				}
				else if (testtype == 2) {
					Convert414(type, data, nTR);
				}
				else if (testtype == 3) {
					Convert417(type, data, nTR);
				}
				else if (testtype == 4) {
					Convert427(type, data, nTR);
				}
				else if (testtype == 5) {
					Convert428(type, data, nTR);
				}
				else if (testtype == 6) {
					Convert429(type, data, nTR);
				}
				else if (testtype == 7) {
					Convert434(type, data, nTR);
				}
			}

			return(0);
		}

		System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;

		/*
		############################################################
			4.11 Write/Read
		############################################################
		*/
		void Convert411(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-11
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-11", -1);
			{
				// The loop starts at -1 so that the first pass writes the ResultTitle header with
				// index 0, and each later pass i writes grid row i as a Result element with index
				// i. With two grid rows this gives ResultTitle 0, Result 0, Result 1.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						// The header always sets thirteen caption attributes, whatever the grid's
						// ColumnCount; for this table Column12 and Column13 are left empty.
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No."	);
						nDD.SetAttribute("Column2", "Repeat all"	);
						nDD.SetAttribute("Column3", "Seq"	);
						nDD.SetAttribute("Column4", "Item"	);
						nDD.SetAttribute("Column5", "UT"	);
						nDD.SetAttribute("Column6", "Level"	);
						nDD.SetAttribute("Column7", "Angle"	);
						nDD.SetAttribute("Column8", "Decreasing"	);
						nDD.SetAttribute("Column9", "Reduced"	);
						nDD.SetAttribute("Column10", "Increasing"	);
						nDD.SetAttribute("Column11", "Interval");
						nDD.SetAttribute("Column12", "");
						nDD.SetAttribute("Column13", "");
					}
					else {
						// RowCount counts every row in the grid, so a new-row placeholder, if the
						// grid shows one, is exported as a Result as well.
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							// Attribute names are 1-based: data[0, 2], column 0 of row 2, becomes
							// Column1 on Result index 2. A grid with more than thirteen columns
							// would produce Column14 onward, which have no caption.
							for (int n = 0; n < data.ColumnCount; ++n) {
								// A null cell Value is written as an empty string, so each Result
								// carries one ColumnN attribute per grid column. Other values go
								// through ToString, so numbers follow the current culture's
								// formatting.
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.13 Write/Read
		############################################################
		*/
		void Convert413(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-13
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-13", -1);
			{
				// Same row layout as Convert411; only the element name IEC61000-4-13 and the
				// captions differ, with eleven captions filled and the last two empty.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "UT");
						nDD.SetAttribute("Column6", "Falt");
						nDD.SetAttribute("Column7", "Harm");
						nDD.SetAttribute("Column8", "Level");
						nDD.SetAttribute("Column9", "Angle");
						nDD.SetAttribute("Column10", "Duration");
						nDD.SetAttribute("Column11", "Interval");
						nDD.SetAttribute("Column12", "");
						nDD.SetAttribute("Column13", "");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.14 Write/Read
		############################################################
		*/
		void Convert414(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-14
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-14", -1);
			{
				// Unlike the 4-11 and 4-13 tables, all thirteen captions are filled here, covering
				// the test voltage in volts and percent and three delta/repetition pairs.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "UT [V]");
						nDD.SetAttribute("Column6", "UT [%]");
						nDD.SetAttribute("Column7", "UT [%] Interval2");
						nDD.SetAttribute("Column8", "Delta1");
						nDD.SetAttribute("Column9", "Repetition1");
						nDD.SetAttribute("Column10", "Delta2");
						nDD.SetAttribute("Column11", "Repetition2");
						nDD.SetAttribute("Column12", "Delta3");
						nDD.SetAttribute("Column13", "Repetition3");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.17 Write/Read
		############################################################
		*/
		void Convert417(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-17
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-17", -1);
			{
				// Only nine captions are filled; Column10 through Column13 are written empty,
				// although row cells still fill as many ColumnN attributes as the grid has
				// columns.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "Freq");
						nDD.SetAttribute("Column6", "Udc");
						nDD.SetAttribute("Column7", "Level");
						nDD.SetAttribute("Column8", "Duration");
						nDD.SetAttribute("Column9", "Interval");
						nDD.SetAttribute("Column10", "");
						nDD.SetAttribute("Column11", "");
						nDD.SetAttribute("Column12", "");
						nDD.SetAttribute("Column13", "");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.27 Write/Read
		############################################################
		*/
		void Convert427(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-27
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-27", -1);
			{
				// All thirteen captions are filled, listing three phase voltages and two angles,
				// followed by duration and interval.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "UT");
						nDD.SetAttribute("Column6", "Freq");
						nDD.SetAttribute("Column7", "Ua");
						nDD.SetAttribute("Column8", "Ub");
						nDD.SetAttribute("Column9", "Uc");
						nDD.SetAttribute("Column10", "UbAbgle");
						nDD.SetAttribute("Column11", "UcAngle");
						nDD.SetAttribute("Column12", "Duration");
						nDD.SetAttribute("Column13", "Interval");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.28 Write/Read
		############################################################
		*/
		void Convert428(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-28
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-28", -1);
			{
				// All thirteen captions are filled, naming the f1 and f2 frequencies with their
				// time columns and a duration between them.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "UT");
						nDD.SetAttribute("Column6", "f1");
						nDD.SetAttribute("Column7", "f1+delta f");
						nDD.SetAttribute("Column8", "f1 Time");
						nDD.SetAttribute("Column9", "tp1 Time");
						nDD.SetAttribute("Column10", "Duration");
						nDD.SetAttribute("Column11", "f2");
						nDD.SetAttribute("Column12", "tp2 Time");
						nDD.SetAttribute("Column13", "f2 Time");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.29 Write/Read
		############################################################
		*/
		void Convert429(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-29
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-29", -1);
			{
				// The captions are identical to those of Convert411; only the element name
				// IEC61000-4-29 distinguishes the two tables.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "UT");
						nDD.SetAttribute("Column6", "Level");
						nDD.SetAttribute("Column7", "Angle");
						nDD.SetAttribute("Column8", "Decreasing");
						nDD.SetAttribute("Column9", "Reduced");
						nDD.SetAttribute("Column10", "Increasing");
						nDD.SetAttribute("Column11", "Interval");
						nDD.SetAttribute("Column12", "");
						nDD.SetAttribute("Column13", "");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			4.34 Write/Read
		############################################################
		*/
		void Convert434(XmlConvert.ConvertType type, DataGridView data, XmlElement ttnode) {
			// IEC61000-4-34
			XmlElement nData = GetNode(type, ttnode, "IEC61000-4-34", -1);
			{
				// Also uses the 4-11 captions, under the element name IEC61000-4-34; rows are
				// exported with the same -1 header pass and per-row Result elements as the other
				// tables.
				for (int i = -1; i < data.RowCount; ++i) {
					if (i < 0) {
						XmlElement nDD = GetNode(type, nData, "ResultTitle", 0);
						nDD.SetAttribute("Column1", "No.");
						nDD.SetAttribute("Column2", "Repeat all");
						nDD.SetAttribute("Column3", "Seq");
						nDD.SetAttribute("Column4", "Item");
						nDD.SetAttribute("Column5", "UT");
						nDD.SetAttribute("Column6", "Level");
						nDD.SetAttribute("Column7", "Angle");
						nDD.SetAttribute("Column8", "Decreasing");
						nDD.SetAttribute("Column9", "Reduced");
						nDD.SetAttribute("Column10", "Increasing");
						nDD.SetAttribute("Column11", "Interval");
						nDD.SetAttribute("Column12", "");
						nDD.SetAttribute("Column13", "");
					}
					else {
						XmlElement nDD = GetNode(type, nData, "Result", i);
						{
							for (int n = 0; n < data.ColumnCount; ++n) {
								if (data[n, i].Value != null) {
									nDD.SetAttribute("Column" + (n+1), data[n, i].Value.ToString());
								} else {
									nDD.SetAttribute("Column" + (n+1), "");
								}
							}
						}
					}
				}
			}
		}

		/*
		############################################################
			条件構造体の初期化
		############################################################
		*/
		public static void InitTestCond(ref structTTestCond data) {
			// Fills indexes 0 through 9 of each of the eighteen arrays with a newly constructed
			// element. Every array must already exist with at least ten slots, or an exception is
			// thrown, and slots past index 9 are left untouched. Being static, it uses no XML
			// state and needs no instance.
			for (int i = 0; i < 10; ++i) {
				data.VoltDips[i]		= new structTTestCond_4_11();
				data.FlatCurve[i]		= new structTTestCond_4_13_FlatCurve();
				data.OverSwing[i]		= new structTTestCond_4_13_OverSwing();
				data.FreqSweepDatail[i] = new structTTestCond_4_13_InterDatail();
				data.FreqSweepGrid[i]	= new structTTestCond_4_13_InterGrid();
				// The three harmonic arrays share one element type, but each slot gets its own
				// newly constructed element; the Datail and Grid arrays of the frequency sweep,
				// interharmonic and Meister groups work the same way.
				data.OddNon3xHarm[i]	= new structTTestCond_4_13_EvenOdd();
				data.Odd3xHarm[i]		= new structTTestCond_4_13_EvenOdd();
				data.EvenHarm[i]		= new structTTestCond_4_13_EvenOdd();
				data.InterHarmDatail[i] = new structTTestCond_4_13_InterDatail();
				data.InterHarmGrid[i]	= new structTTestCond_4_13_InterGrid();
				data.MeisterDatail[i]	= new structTTestCond_4_13_InterDatail();
				data.MeisterGrid[i]		= new structTTestCond_4_13_InterGrid();
				data.VoltFluct[i]		= new structTTestCond_4_14();
				data.Ripple[i]			= new structTTestCond_4_17();
				data.Unbalance[i]		= new structTTestCond_4_27();
				data.FreqVari[i]		= new structTTestCond_4_28();
				data.DcVoltDips[i]		= new structTTestCond_4_29();
				data.VoltDips16A[i]		= new structTTestCond_4_34();
			}
		}
	}
}
