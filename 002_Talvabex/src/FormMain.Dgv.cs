/*
 * Builds the result grid one row per test step and later exports it as a delimited text file. Each
 * ResultDisp method takes a step number and fetches that step's colon-separated list from
 * getExecList. Most of them skip the row when its loop and main value equal those in the grid's
 * last row; otherwise they append a row whose cells come from fixed list positions.
 * resultListCount is shared by all of them: the skip tests read row resultListCount-1, and new
 * cells are written to row resultListCount. saveTestResult reads the grid back and exports only
 * columns with header text, using separator, encoding and extension options from the registry.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Talvabex
{
	partial class FormMain
	{
		/// <summary>
		/// Returns No without opening the save dialog when the grid holds no result, and otherwise
		/// returns whatever the save dialog returned; the file is written only on OK. The option
		/// locals start at the same defaults the registry reads fall back to, so a missing key
		/// still gives comma plus space, UTF-8 and .csv.
		/// </summary>
		public DialogResult saveTestResult()
		{
			string		szInit, szName;
			int	resultOptionSep = 3, resultOptionCode = 0, resultOptionExt = 0;
			Microsoft.Win32.RegistryKey key;

			// Only a grid of at most one row is checked: if its type cell in column 3 is empty,
			// nothing has been recorded yet. A grid with two or more rows is always offered for
			// export.
			if( gridResult.RowCount < 2 )
			{
				string szFirstData = "";
				if( gridResult[3, 0].Value != null ) szFirstData = gridResult[3,0].Value.ToString();
				if( string.IsNullOrEmpty(szFirstData) )
				{
					using( dlg = new FormDialog( "Information", uni.infoNoResult, 0, getCenter() ) )
					{
						dlg.ShowDialog();
						this.Refresh();
					}
					return System.Windows.Forms.DialogResult.No;
				}
			}
			// With no saved test-condition name (empty, or the Untitled placeholder), the dialog
			// opens with a blank name and folder; otherwise it suggests the condition file's own
			// folder and base name.
			if( string.IsNullOrEmpty(fileNameSaveTestCond) || fileNameSaveTestCond == uni.Untitled )
			{
				szName = "";
				szInit = "";
			}
			else {
				szName = System.IO.Path.GetFileNameWithoutExtension( fileNameSaveTestCond );
				szInit = System.IO.Path.GetDirectoryName( fileNameSaveTestCond );
			}
			//ResultOptionSeprator 0 : Comma(CSV) 1 : SemiColon 2:TAB 3:Comma+SPACE 4:SemiColon+SPACE
			//ResultOptionCharCode 0 : UTF-8 1 : SJIS
			//ResultOptionExtension 0 : *.csv* 1 : *.txt*
			saveResultFileDialog.InitialDirectory = szInit;
			saveResultFileDialog.FileName = szName;

			// A missing key leaves all defaults. A value that does not parse jumps to the empty
			// catch. That keeps any options parsed before it and the defaults for the rest, and it
			// also skips setting FilterIndex.
			key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(g_sRegKey);
			try
			{
				if(key != null){
					resultOptionSep   = int.Parse( (string)key.GetValue("ResultOptionSeprator", "3") ); //Default : Comma+SPACE 
					resultOptionCode  = int.Parse( (string)key.GetValue("ResultOptionCharCode", "0") ); //Default : UTF-8
					resultOptionExt   = int.Parse( (string)key.GetValue("ResultOptionExtension", "0") ); //Default : *.csv* 	
				}
				// FilterIndex is 1-based, so extension option 0 (*.csv) selects the first filter
				// and option 1 (*.txt) the second.
				saveResultFileDialog.FilterIndex = resultOptionExt + 1; 
			}
			catch{}
			finally{ if(key != null) key.Close(); }

			var userSelected = saveResultFileDialog.ShowDialog();
			if( userSelected == System.Windows.Forms.DialogResult.OK )
			{
				string saveFileName = saveResultFileDialog.FileName;
				// Any nonzero character-code option selects code page 932 (Shift-JIS).
				// Encoding.UTF8 carries a byte-order mark, which StreamWriter writes at the start
				// of the file.
				System.Text.Encoding sjis = System.Text.Encoding.UTF8;
				if( resultOptionCode > 0) sjis = System.Text.Encoding.GetEncoding(932);

				// Separator option 0 to 4 picks the string; any other value keeps the
				// comma-plus-space default set here.
				string delimitString = ", ";
				if( resultOptionSep == 0) delimitString = ",";
				if( resultOptionSep == 1) delimitString = ";";
				if( resultOptionSep == 2) delimitString = "\t";
				if( resultOptionSep == 3) delimitString = ", ";
				if( resultOptionSep == 4) delimitString = "; ";

				string[] dummyString = new string[16];
				string iecString = "";
				int valCnt = 0;
				// The file is overwritten, not appended to (second argument false).
				using( var sw = new System.IO.StreamWriter( saveFileName, false, sjis ) )
				{
					// The first line names the standard the result belongs to; an index outside 0
					// to 7 writes an empty first line.
					int ladNum = getResultIecNum();
					switch( ladNum )
					{
						case 0: iecString = "IEC61000-4-11"; break;
						case 1: iecString = "IEC61000-4-13"; break;
						case 2: iecString = "IEC61000-4-14"; break;
						case 3: iecString = "IEC61000-4-17"; break;
						case 4: iecString = "IEC61000-4-27"; break;
						case 5: iecString = "IEC61000-4-28"; break;
						case 6: iecString = "IEC61000-4-29"; break;
						case 7: iecString = "IEC61000-4-34"; break;
						default: break;
					}
					sw.WriteLine( iecString );
					iecString = "";
					// Header line: only columns with non-empty header text are exported, and the
					// same test picks the data columns below. The trailing separator is cut off
					// afterwards, e.g. "No, Loop, " becomes "No, Loop".
					for(int col=0; col<gridResult.ColumnCount; col++)
					{
						if( gridResult.Columns[col].HeaderText.Length > 0 ){
							iecString += gridResult.Columns[col].HeaderText;
							iecString += delimitString;
						}
					}
					int length = iecString.Length;
					iecString = iecString.Remove( length - delimitString.Length );
					sw.WriteLine( iecString );

					for(int row=0; row<gridResult.RowCount; row++)
					{
						// Export stops at the first row whose number cell in column 0 is null; no
						// row after it is written.
						if( gridResult[0, row].Value == null ) break;
						{
							// dummyString is cleared for each row and then filled with one value
							// per column that has header text, in column order, up to its 16
							// slots.
							for(int i=0; i<dummyString.Length; i++) dummyString[i] = "";
							valCnt = 0;
							for(int col=0; col<gridResult.ColumnCount; col++)
							{
								if( gridResult.Columns[col].HeaderText.Length > 0 ){
									dummyString[valCnt] = gridResult[col, row].Value.ToString();
									valCnt++;
								}
							}
							iecString = "";
							// Values whose text is empty are left out rather than written as empty
							// fields, so such a row has fewer fields than the header. The " --- "
							// placeholders are not empty and are kept.
							for(int i=0; i<valCnt; i++)
							{
								if( dummyString[i].Length > 0 )
								{
									iecString += dummyString[i];
									iecString += delimitString;
								}
							}
							length = iecString.Length;
							// A row is written only when at least one value was non-empty. E.g.
							// values "1", "2", "" with ", " build "1, 2, " (6 characters), which
							// is trimmed to "1, 2"; all-empty values build "" and nothing is
							// written.
							if( length > delimitString.Length )
							{
								iecString = iecString.Remove( length - delimitString.Length );
								sw.WriteLine( iecString );
							}
						}
					}
					sw.Close();
					// bBusy stays true while the confirmation dialog is open; bSavedResult is set
					// only after that dialog closes.
					bBusy = true;
					string sz = string.Format( uni.infoResultFileSave, saveFileName );
					using( dlg = new FormDialog( "Information", sz, 4, getCenter() ) )
					{
						dlg.ShowDialog();
						this.Refresh();
					}
					bSavedResult = true;
					bBusy = false;
				}
			}
			return userSelected;
		}

#region ResultDisp411
		/// <summary>
		/// Adds one grid row for a voltage dip, short interruption or variation step. It returns
		/// without adding a row when the step list is empty or both the loop and the amplitude
		/// match the last row's (for the step just left, the amplitude alone).
		/// </summary>
		private void ResultDisp411( int step )
		{
			// Integers from the step list and from the grid are parsed and formatted with the
			// current culture, so the values written and the values compared later use the same
			// format.
			CultureInfo	ci = CultureInfo.CurrentCulture;
			string[]		strMode = { uni.VoltDips, uni.VoltShort, uni.VoltVari };
			string		strList;
			string[]		strItem;
			int			nextMain;
			int			nextSub, currMain, currSub;
			string		testType;

			// Step list fields used: [1] amplitude, [2] index into strMode (dips, short,
			// variation), and [3] onward the values placed in columns 4 and up.
			strList = getExecList( step );
			if( string.IsNullOrEmpty(strList) ) return; 

			strItem = strList.Split(':');
			nextMain = int.Parse( strItem[1], ci );										// Amplitude
			nextSub  = exec.Loop;													// Loop
			currMain = 0;
			currSub  = 0;

			getCheckSeq();
			// The previous row's loop (column 1) and amplitude (column 2) are compared with this
			// step's. If that row's loop cell is null, the call ends without adding a row. With no
			// rows yet both stay 0.
			if( resultListCount > 0 )
			{
				if( gridResult[1, resultListCount-1].Value == null ) return;
				currSub = int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
				currMain = int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
			}
			if( LargeBtn411.Checked )
			{
				//DSI, IT01について特別処理
				//exec.Loopが同一でLoop=0の時は次ステップが続かないの条件発生・・・・
				//次ステップが続かないとLoopのみ＋１されてでは対応できない
				if( bDsiUsed || bIt01Used ) last.Loop = exec.Loop;
			}
			// A row is skipped only when both the loop and the amplitude match the previous row.
			// progMon shows the step just left once more on a step change; at a loop wrap
			// exec.Loop already counts the new loop, so that call compares the amplitude only.
			bool bLeftStep = !( bDsiUsed || bIt01Used ) && step != exec.Step;
			// E.g. the last row has loop 2 and amplitude 70. exec.Loop 2 with amplitude 70 adds
			// nothing. exec.Loop 3 for the current step adds a row. exec.Loop 3 for a step other
			// than exec.Step adds nothing, since only the amplitude is compared.
			if( nextMain == currMain && ( nextSub == currSub || bLeftStep ) ) return; //一致した場合は表示しない
			// strItem[2] is parsed without a culture and must be 0, 1 or 2 to index strMode.
			testType = strMode[ int.Parse( strItem[2] ) ];

			gridResult.Rows.Add();
			resizeGridResult();
			gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
			// The loop column shows last.Loop, raised to 1 when below 1, not the exec.Loop used in
			// the skip test above.
			if( last.Loop < 1 ) gridResult[1, resultListCount].Value = 1.ToString( "f0", ci );
			else gridResult[1, resultListCount].Value = last.Loop.ToString( "f0", ci );
			gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
			gridResult[3, resultListCount].Value = testType;
			// Three-phase wiring fills columns 4 to 11 from fields 3 to 10; other wiring fills
			// columns 4 to 10 from fields 3 to 9. Cells that do not apply to the type hold " ---
			// ". A short interruption shows a fixed 0.0 in the current culture's format, e.g.
			// "0,0" where the comma is the decimal mark.
			if( gWiringMethod == meth_3P )
			{
				if( testType == uni.VoltDips )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = strItem[4];
					gridResult[6, resultListCount].Value = strItem[5];
					gridResult[7, resultListCount].Value = strItem[6];
					gridResult[8, resultListCount].Value = " --- ";
					gridResult[9, resultListCount].Value = strItem[8];
					gridResult[10, resultListCount].Value = " --- ";
					gridResult[11, resultListCount].Value = strItem[10];
				}
				else if( testType == uni.VoltShort )
				{
					gridResult[4, resultListCount].Value = " --- ";
					gridResult[5, resultListCount].Value = strItem[4];
					gridResult[6, resultListCount].Value = 0.0.ToString("f1", ci);
					gridResult[7, resultListCount].Value = strItem[6];
					gridResult[8, resultListCount].Value = " --- ";
					gridResult[9, resultListCount].Value = strItem[8];
					gridResult[10, resultListCount].Value = " --- ";
					gridResult[11, resultListCount].Value = strItem[10];
				}
				else if( testType == uni.VoltVari )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = strItem[4];
					gridResult[6, resultListCount].Value = strItem[5];
					gridResult[7, resultListCount].Value = " --- ";
					gridResult[8, resultListCount].Value = strItem[7];
					gridResult[9, resultListCount].Value = strItem[8];
					gridResult[10, resultListCount].Value = strItem[9];
					gridResult[11, resultListCount].Value = strItem[10];
				}
			}
			else {
				if( testType == uni.VoltDips )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = strItem[4];
					gridResult[6, resultListCount].Value = strItem[5];
					gridResult[7, resultListCount].Value = " --- ";
					gridResult[8, resultListCount].Value = strItem[7];
					gridResult[9, resultListCount].Value = " --- ";
					gridResult[10, resultListCount].Value = strItem[9];
				}
				else if( testType == uni.VoltShort )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = 0.0.ToString("f1", ci);
					gridResult[6, resultListCount].Value = strItem[5];
					gridResult[7, resultListCount].Value = " --- ";
					gridResult[8, resultListCount].Value = strItem[7];
					gridResult[9, resultListCount].Value = " --- ";
					gridResult[10, resultListCount].Value = strItem[9];
				}
				else if( testType == uni.VoltVari )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = strItem[4];
					gridResult[6, resultListCount].Value = " --- ";
					gridResult[7, resultListCount].Value = strItem[6];
					gridResult[8, resultListCount].Value = strItem[7];
					gridResult[9, resultListCount].Value = strItem[8];
					gridResult[10, resultListCount].Value = strItem[9];
				}
			}
		}
#endregion ResultDisp411
#region ResultDisp413
		/// <summary>
		/// Adds result rows for the harmonics tests. The branch is chosen by the nOption of
		/// FlatCurve entry 0, not by the step list. Options 0 and 1 add one row per step with a
		/// loop and voltage skip test, and options 3 to 5 build a row from two consecutive steps.
		/// Options 2, 6 and 7 build a row from the inter table instead; any other option adds
		/// nothing.
		/// </summary>
		private void ResultDisp413( int step )
		{
			CultureInfo	ci = CultureInfo.CurrentCulture;
			int			nOption = 0;
			int			interNum;
			int			flatV = 0;
			string[]		strMode = { uni.HarmFlatCurve, uni.HarmOverSwing, uni.HarmFreqSweep, uni.HarmOddNonx3, uni.HarmOddx3, uni.HarmEven, uni.HarmInter, uni.HarmMeister };
			string		strList;
			string[]		strItem;
			int			nextMain;
			int			nextSub, currMain, currSub;
			string		testType;
			string		strListA, strListB;

			nOption = TTestCond.FlatCurve[flatV].nOption;

			if( nOption == 0 || nOption == 1 )
			{
				strList = getExecList( step );
				if( string.IsNullOrEmpty(strList) ) return; 
				strItem = strList.Split(':');
				nextMain = int.Parse( strItem[1], ci );				// 電圧値
				nextSub  = exec.Loop;									// loop
				currMain = 0;
				currSub  = 0;

				if( resultListCount > 0 )
				{
					if( gridResult[1, resultListCount-1].Value == null ) return;
					currSub = int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
					currMain = int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
				}
				// Unlike ResultDisp411, there is no getCheckSeq call and no left-step exception,
				// and the loop column shows exec.Loop itself.
				if( nextSub == currSub && nextMain == currMain ) return; //一致した場合は表示しない
				testType = strMode[ int.Parse( strItem[2] ) ];

				gridResult.Rows.Add();
				resizeGridResult();
				gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
				gridResult[1, resultListCount].Value = nextSub.ToString( "f0", ci );
				gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
				gridResult[3, resultListCount].Value = testType;
				// Mode indexes other than flat curve and overswing still get a row, but only
				// columns 0 to 3 are filled.
				if( testType == uni.HarmFlatCurve )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = strItem[4];
					gridResult[6, resultListCount].Value = " --- ";
					gridResult[7, resultListCount].Value = " --- ";
					gridResult[8, resultListCount].Value = " --- ";
					gridResult[9, resultListCount].Value = " --- ";
					gridResult[10, resultListCount].Value = strItem[9];
					gridResult[11, resultListCount].Value = strItem[10];
				}
				else if( testType == uni.HarmOverSwing )
				{
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = " --- ";
					gridResult[6, resultListCount].Value = " --- ";
					// Overswing puts the fixed text " 3  5" in column 7 and joins fields 5/6 and
					// 7/8 with two spaces, e.g. "10" and "5" give "10  5".
					gridResult[7, resultListCount].Value = " 3  5";
					gridResult[8, resultListCount].Value = strItem[5] + "  " + strItem[6];
					gridResult[9, resultListCount].Value = strItem[7] + "  " + strItem[8];
					gridResult[10, resultListCount].Value = strItem[9];
					gridResult[11, resultListCount].Value = strItem[10];
				}
			}
			else if( nOption == 3 || nOption == 4 || nOption == 5)
			{
				try{
					strList = getExecList( step );
					if( string.IsNullOrEmpty(strList) ) return; 
					strItem = strList.Split(':');
					nextMain = int.Parse( strItem[1], ci );				// 電圧値
					nextSub  = exec.Loop;									// loop
					// Here currMain and currSub hold fields 11 and 14 of this step, not grid
					// values. A row is added only when both are above 0 and the next step's field
					// 14 is 0. Column 10 then gets this step's field 15 and column 11 the next
					// step's field 15. E.g. 11 = 2, 14 = 1 and next 14 = 0 adds a row; if next 14
					// = 1, strListB stays empty and nothing is added.
					currMain = int.Parse( strItem[11], ci );
					currSub  = int.Parse( strItem[14], ci );
					strListA = "";
					strListB = "";
					if( currMain > 0 && currSub > 0 )
					{
						strListA = strItem[15];
						strList = getExecList( step + 1 );
						if( string.IsNullOrEmpty(strList) ) return; 
						string[] nextItem = strList.Split(':');
						if( int.Parse( nextItem[14], ci ) == 0 ) strListB = nextItem[15];
					}
					if( string.IsNullOrEmpty(strListA) ) return;
					if( string.IsNullOrEmpty(strListB) ) return;

					if( resultListCount > 0 )
					{
						if( gridResult[1, resultListCount-1].Value == null ) return;
						// The previous row's loop and voltage are parsed and the results
						// discarded. A non-numeric cell throws into the catch below, and this
						// branch makes no duplicate test.
						int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
						int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
					}
					testType = strMode[ int.Parse( strItem[2] ) ];

					gridResult.Rows.Add();
					resizeGridResult();
					gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
					gridResult[1, resultListCount].Value = nextSub.ToString( "f0", ci );
					gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
					gridResult[3, resultListCount].Value = testType;
					gridResult[4, resultListCount].Value = strItem[3];
					gridResult[5, resultListCount].Value = " --- ";
					gridResult[6, resultListCount].Value = " --- ";
					gridResult[7, resultListCount].Value = currMain.ToString( "f0", ci );
					gridResult[8, resultListCount].Value = strItem[12];
					gridResult[9, resultListCount].Value = strItem[13];
					gridResult[10, resultListCount].Value = strListA;
					gridResult[11, resultListCount].Value = strListB;
				}
				catch
				{
					// Any exception in this branch ends up here, e.g. a list with fewer than 16
					// fields or a non-numeric field; cells not yet written stay unset. bdlgShow is
					// true only while the warning is open, and a call reaching here in that time
					// shows no second warning.
					if( !bdlgShow )
					{
						using( var dlg = new FormDialog( "Warning", "Index.....", 0, getCenter() ))
						{
							bdlgShow = true;
							dlg.ShowDialog();
						}
					}
					bdlgShow = false;
				}
			}

			// Runs after the branches above but acts only for options 2, 6 and 7, which they do
			// not handle. Columns 0 to 2 receive boxed integers here rather than formatted
			// strings.
			switch( nOption )
			{
				case 2:	//INTERHARMONICS
				{
					// Option 2 reads the previous entry inter[interNum-1] for dF, dPer and dTime,
					// and takes only dOdr from the current entry, shown after "~ ". So interNum
					// must be at least 1; e.g. interExeCnt 3 reads inter[1] and inter[2].
					interNum = interExeCnt - 1;
					if( interNum <= 0 || inter[interNum].dOdr <= 0.0) break;

					gridResult.Rows.Add();
					resizeGridResult();
					gridResult[0, resultListCount].Value = (resultListCount+1);
					gridResult[1, resultListCount].Value = 1;
					gridResult[2, resultListCount].Value = 1;
					gridResult[3, resultListCount].Value = uni.HarmFreqSweep;
					gridResult[4, resultListCount].Value = TTestCond.dNomVolt[1].ToString("f1", ci);
					gridResult[5, resultListCount].Value = " --- ";
					gridResult[6, resultListCount].Value = inter[interNum-1].dF.ToString("f1", ci);
					gridResult[7, resultListCount].Value = "~ " + inter[interNum].dOdr.ToString("f1", ci);
					gridResult[8, resultListCount].Value = inter[interNum-1].dPer.ToString("f1", ci);
					gridResult[9, resultListCount].Value = " --- ";
					gridResult[10, resultListCount].Value = inter[interNum-1].dTime.ToString("f1", ci);
					gridResult[11, resultListCount].Value = " --- ";
				}
					break;
				case 6:
				{ //Inter
					// Option 6 reads only the current entry, so interNum 0 (interExeCnt 1) is
					// accepted; the row is skipped when that entry's dOdr is not positive.
					interNum = interExeCnt - 1;
					if( interNum < 0 || inter[interNum].dOdr <= 0.0) break;

					gridResult.Rows.Add();
					resizeGridResult();
					gridResult[0, resultListCount].Value = (resultListCount+1);
					gridResult[1, resultListCount].Value = 1;
					gridResult[2, resultListCount].Value = 1;
					gridResult[3, resultListCount].Value = uni.HarmInter;
					gridResult[4, resultListCount].Value = TTestCond.dNomVolt[1].ToString("f1", ci);
					gridResult[5, resultListCount].Value = " --- ";
					gridResult[6, resultListCount].Value = inter[interNum].dF.ToString("f1", ci);
					gridResult[7, resultListCount].Value = inter[interNum].dOdr.ToString("f1", ci);
					gridResult[8, resultListCount].Value = inter[interNum].dPer.ToString("f1", ci);
					gridResult[9, resultListCount].Value = " --- ";
					gridResult[10, resultListCount].Value = inter[interNum].dTime.ToString("f1", ci);
					gridResult[11, resultListCount].Value = inter[interNum].dIntv.ToString("f1", ci);
				}
					break;
				case 7:
					// Option 7 takes dF from the previous entry but dOdr, dPer and dTime from the
					// current one, so it also needs interNum of at least 1.
					interNum = interExeCnt - 1;
					if( interNum > 0 && inter[interNum].dOdr > 0.0 ){
						gridResult.Rows.Add();
						resizeGridResult();
						gridResult[0, resultListCount].Value = (resultListCount+1);
						gridResult[1, resultListCount].Value = 1;
						gridResult[2, resultListCount].Value = 1;
						gridResult[3, resultListCount].Value = uni.HarmMeister;
						gridResult[4, resultListCount].Value = TTestCond.dNomVolt[1].ToString("f1", ci);
						gridResult[5, resultListCount].Value = " --- ";
						gridResult[6, resultListCount].Value = inter[interNum-1].dF.ToString("f1", ci);
						gridResult[7, resultListCount].Value = "~ " + inter[interNum].dOdr.ToString("f1", ci);
						gridResult[8, resultListCount].Value = inter[interNum].dPer.ToString("f1", ci);
						gridResult[9, resultListCount].Value = " --- ";
						gridResult[10, resultListCount].Value = inter[interNum].dTime.ToString("f1", ci);
						gridResult[11, resultListCount].Value = " --- ";
					}
					break;
				default:
					break;
			}
		}
#endregion ResultDisp413
#region ResultDisp414
		/// <summary>
		/// Adds one row per step for the voltage fluctuation tests. The loop column and the skip
		/// test use last.Loop, whereas ResultDisp411's skip test and the 413 option 0/1 branch use
		/// exec.Loop.
		/// </summary>
		private void ResultDisp414( int step )
		{
			CultureInfo	ci = CultureInfo.CurrentCulture;
			string[]		strMode = { uni.VoltFluct, uni.VoltFluctInterval };
			string		strList;
			string[]		strItem;
			int			nextMain;
			int			nextSub;
			string		rmsValue, minValue, maxValue, sigmaValue, sobValue, plt0;
			string		plt10, plt30, plt50, value12, value13;
			int			currMain, currSub;
			string		testType;

			strList = getExecList( step );
			if( string.IsNullOrEmpty(strList) ) return; 
			// Fields 1 to 13 are all read before the skip test, so a list with fewer than 14
			// fields throws even when the row would have been skipped.
			strItem = strList.Split(':');
			nextMain = int.Parse( strItem[1], ci );			// Voltage
			nextSub  = last.Loop;							// Loop
			rmsValue = strItem[3];
			minValue = strItem[4];
			maxValue = strItem[5];
			sigmaValue = strItem[6];
			sobValue = strItem[7];
			plt0 = strItem[8];
			plt10 = strItem[9];
			plt30 = strItem[10];
			plt50 = strItem[11];
			value12 = strItem[12];
			value13 = strItem[13];

			currMain = 0;
			currSub  = 0;

			getCheckSeq();
			if( resultListCount > 0 )
			{
				if( gridResult[1, resultListCount-1].Value == null ) return;
				currSub = int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
				currMain = int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
			}
			if( nextSub == currSub && nextMain == currMain ) return; //一致した場合は表示しない
			testType = strMode[ int.Parse( strItem[2] ) ];

			gridResult.Rows.Add();
			resizeGridResult();
			gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
			gridResult[1, resultListCount].Value = nextSub.ToString( "f0", ci );
			gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
			gridResult[3, resultListCount].Value = testType;
			// Column 4 shows nominal voltage entry 2 of the test conditions. A fluctuation row
			// fills columns 5 to 11 and an interval row columns 12 to 15, each leaving the other
			// range as " --- ".
			gridResult[4, resultListCount].Value = TTestCond.dNomVolt[2].ToString("f1", ci);

			if( testType == uni.VoltFluct )
			{
				gridResult[5, resultListCount].Value = rmsValue;
				gridResult[6, resultListCount].Value = minValue;
				gridResult[7, resultListCount].Value = maxValue;
				gridResult[8, resultListCount].Value = sigmaValue;
				gridResult[9, resultListCount].Value = sobValue;
				gridResult[10, resultListCount].Value = plt0;
				gridResult[11, resultListCount].Value = plt10;
				gridResult[12, resultListCount].Value = " --- ";
				gridResult[13, resultListCount].Value = " --- ";
				gridResult[14, resultListCount].Value = " --- ";
				gridResult[15, resultListCount].Value = " --- ";
			}
			else if( testType == uni.VoltFluctInterval )
			{
				gridResult[5, resultListCount].Value = " --- ";
				gridResult[6, resultListCount].Value = " --- ";
				gridResult[7, resultListCount].Value = " --- ";
				gridResult[8, resultListCount].Value = " --- ";
				gridResult[9, resultListCount].Value = " --- ";
				gridResult[10, resultListCount].Value = " --- ";
				gridResult[11, resultListCount].Value = " --- ";
				gridResult[12, resultListCount].Value = plt30;
				gridResult[13, resultListCount].Value = plt50;
				gridResult[14, resultListCount].Value = value12;
				gridResult[15, resultListCount].Value = value13;
			}
		}
#endregion ResultDisp414
#region ResultDisp417
		/// <summary>
		/// Adds one row per step for the rectifier tests. Fields 3 to 6 go to columns 4 to 7
		/// unchanged, and the skip test uses last.Loop and field 1.
		/// </summary>
		private void ResultDisp417( int step )
		{
			CultureInfo	ci = CultureInfo.CurrentCulture;
			string[]		strMode = { uni.Rectifier1P, uni.Rectifier3P };
			string		strList;
			string[]		strItem;
			int			nextMain;
			int			nextSub;
			string		ut, level, duration, interval;
			int			currMain, currSub;
			string		testType;

			strList = getExecList( step );
			if( string.IsNullOrEmpty(strList) ) return; 
			strItem = strList.Split(':');
			nextMain = int.Parse( strItem[1], ci );			// Voltage
			nextSub  = last.Loop;							// Loop
			ut = strItem[3];
			level = strItem[4];
			duration = strItem[5];
			interval = strItem[6];

			currMain = 0;
			currSub  = 0;

			getCheckSeq();
			if( resultListCount > 0 )
			{
				if( gridResult[1, resultListCount-1].Value == null ) return;
				currSub = int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
				currMain = int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
			}
			if( nextSub == currSub && nextMain == currMain ) return; //一致した場合は表示しない
			testType = strMode[ int.Parse( strItem[2] ) ];

			gridResult.Rows.Add();
			resizeGridResult();
			gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
			gridResult[1, resultListCount].Value = nextSub.ToString( "f0", ci );
			gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
			gridResult[3, resultListCount].Value = testType;

			gridResult[4, resultListCount].Value = ut;
			gridResult[5, resultListCount].Value = level;
			gridResult[6, resultListCount].Value = duration;
			gridResult[7, resultListCount].Value = interval;
		}
#endregion ResultDisp417
#region ResultDisp427
		/// <summary>
		/// Adds one unbalance row per step. There is no mode field: field 1 is the main value,
		/// field 2 starts the displayed values, and the type text is fixed.
		/// </summary>
		private void ResultDisp427( int step )
		{
			CultureInfo	ci = CultureInfo.CurrentCulture;
			string		strList;
			string[]		strItem;
			int			nextMain;
			int			nextSub;
			string		neg, pos, phaState, seqValue, ph, ns;
			string		ps, nps, zbld;
			int			currMain, currSub;
			string		testType;

			strList = getExecList( step );
			if( string.IsNullOrEmpty(strList) ) return; 

			strItem = strList.Split(':');
			nextMain = int.Parse( strItem[1], ci );			// Transient freq.
			nextSub  = last.Loop;							// Loop
			neg = strItem[2];
			pos = strItem[3];
			phaState = strItem[4];
			seqValue = strItem[5];
			ph = strItem[6];
			ns = strItem[7];
			ps = strItem[8];
			nps = strItem[9];
			zbld = strItem[10];

			currMain = 0;
			currSub  = 0;

			getCheckSeq();
			if( resultListCount > 0 )
			{
				if( gridResult[1, resultListCount-1].Value == null ) return;
				currSub = int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
				currMain = int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
			}
			if( nextSub == currSub && nextMain == currMain ) return; //一致した場合は表示しない
			testType = uni.Unbalance;

			gridResult.Rows.Add();
			resizeGridResult();
			gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
			gridResult[1, resultListCount].Value = nextSub.ToString( "f0", ci );
			gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
			gridResult[3, resultListCount].Value = testType;
			// Nominal voltage and frequency come from entry 4 of the test conditions, with the
			// frequency shown to two decimals.
			gridResult[4, resultListCount].Value = TTestCond.dNomVolt[4].ToString("f1", ci);
			gridResult[5, resultListCount].Value = TTestCond.dNomFreq[4].ToString("f2", ci);
			// Fields 2 and 3 are parsed in the current culture and rounded to whole numbers, e.g.
			// "12.6" shows "13" where the point is the decimal mark. The remaining fields are
			// copied as text.
			gridResult[6, resultListCount].Value = double.Parse(neg, ci).ToString("f0", ci);
			gridResult[7, resultListCount].Value = double.Parse(pos, ci).ToString("f0", ci);
			gridResult[8, resultListCount].Value = phaState;
			gridResult[9, resultListCount].Value = seqValue;
			gridResult[10, resultListCount].Value = ph;
			gridResult[11, resultListCount].Value = ns;
			gridResult[12, resultListCount].Value = ps;
			gridResult[13, resultListCount].Value = nps;
			gridResult[14, resultListCount].Value = zbld;
		}
#endregion ResultDisp427
#region ResultDisp428
		/// <summary>
		/// Adds one frequency-variation row per step. Column 4 shows nominal voltage entry 5, and
		/// fields 2 to 9 are copied to columns 5 to 12 as text; field 1 and last.Loop drive the
		/// skip test.
		/// </summary>
		private void ResultDisp428( int step )
		{
			CultureInfo	ci = CultureInfo.CurrentCulture;
			string		strList;
			string[]		strItem;
			int			nextMain;
			int			nextSub;
			string		vTest, vmin, vmax, fmin, fmax, dmin, dmax, value9;
			int			currMain, currSub;
			string		testType;

			strList = getExecList( step );
			if( string.IsNullOrEmpty(strList) ) return; 

			strItem = strList.Split(':');
			nextMain = int.Parse( strItem[1], ci );			// Transient Volt.
			nextSub  = last.Loop;							// Loop
			vTest = strItem[2];
			vmin = strItem[3];
			vmax = strItem[4];
			fmin = strItem[5];
			fmax = strItem[6];
			dmin = strItem[7];
			dmax = strItem[8];
			value9 = strItem[9];

			currMain = 0;
			currSub  = 0;

			getCheckSeq();
			if( resultListCount > 0 )
			{
				if( gridResult[1, resultListCount-1].Value == null ) return;
				currSub = int.Parse( gridResult[1, resultListCount-1].Value.ToString(), ci );
				currMain = int.Parse( gridResult[2, resultListCount-1].Value.ToString(), ci );
			}
			if( nextSub == currSub && nextMain == currMain ) return; //一致した場合は表示しない
			testType = uni.VariationFreq;

			gridResult.Rows.Add();
			resizeGridResult();
			gridResult[0, resultListCount].Value = (resultListCount+1).ToString( "f0", ci );
			gridResult[1, resultListCount].Value = nextSub.ToString( "f0", ci );
			gridResult[2, resultListCount].Value = nextMain.ToString( "f0", ci );
			gridResult[3, resultListCount].Value = testType;

			gridResult[4, resultListCount].Value = TTestCond.dNomVolt[5].ToString("f1", ci);
			gridResult[5, resultListCount].Value = vTest;
			gridResult[6, resultListCount].Value = vmin;
			gridResult[7, resultListCount].Value = vmax;
			gridResult[8, resultListCount].Value = fmin;
			gridResult[9, resultListCount].Value = fmax;
			gridResult[10, resultListCount].Value =  dmin;
			gridResult[11, resultListCount].Value =  dmax;
			gridResult[12, resultListCount].Value = value9;
		}
#endregion ResultDisp428
	}
}
