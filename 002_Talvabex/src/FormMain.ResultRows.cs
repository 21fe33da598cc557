/*
 * Fills the test-result grid and drives the class/level edit menus of the main form. ResultDisp429
 * and ResultDisp434 each take the colon-separated entry for the current step from getExecList.
 * Each adds a row only when the loop/level pair differs from the grid's last row, then places the
 * entry's fields into columns according to the test type and, for the second method, the wiring
 * method. Smaller helpers work out the phase label, the standard group of the first result row,
 * grid row add/remove, the next visible column and a centre point for the form from the registry
 * or the screen. SetClassMenuStatus and SelectEditClassLevel both use GetLargeBtnType's standard
 * and test-item indices: the first enables the class menus, and the second parses class and level
 * from the clicked item's name and passes them to a SetClassLargeBtn method such as
 * SetClassLargeBtn411, which writes preset values into TTestCond.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using Ivi.Visa.Interop;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// ResultDisp429
        /// </summary>
        void ResultDisp429(int step)
        {
            // The current culture is used both to parse the integer fields of the entry and to
            // format the row number, loop and level written back, so parsing the grid's own cells
            // later matches how they were written.
            CultureInfo ci = CultureInfo.CurrentCulture;

            // An empty or null entry for this step means there is nothing to show, so the grid is
            // left untouched.
            string strList = getExecList(step);
            if (string.IsNullOrEmpty(strList)) return;

            // Field 2 of the entry indexes this array, so its order must match the test-type
            // numbering the entry uses: 0, 1 and 2 pick the three DC test names in this order.
            string[] strTest = { uni.DcVoltDips, uni.DcVoltShort, uni.DcVoltVari };

            // Field 1 is the level and fields 2 to 10 are read by fixed index, so an entry must
            // split into at least 11 parts or the reads below throw.
            string[] arr = strList.Split(':');
            int nLevel = int.Parse(arr[1], ci);
            // The loop number comes from last.Loop, not from the entry, so the loop/level pair
            // compared below mixes the two sources.
            int loop = last.Loop;
            string str3 = arr[3];	//初期値
            string str4 = arr[4];	//試験値
            string str5 = arr[5];	//終了電圧
            string str6 = arr[6];	//継続時間
            string str7 = arr[7];	//変動回数
            string str8 = arr[8];	//インターバル
            string str9 = arr[9];	//完了時刻
            string str10 = arr[10];	//校正値

            //直前レベルを取得
            int bef_loop = 0;
            int bef_nLeve = 0;
            // getCheckSeq runs before resultListCount is read, and resultListCount is then used
            // both as the index of the previous row (resultListCount - 1) and of the row to fill.
            getCheckSeq();
            if (resultListCount > 0)
            {
                // A previous row whose loop cell is null ends the method without adding a row;
                // otherwise its loop and level cells are parsed back as integers with the same
                // culture they were written with.
                if (gridResult[1, resultListCount - 1].Value == null) return;
                bef_loop = int.Parse(gridResult[1, resultListCount - 1].Value.ToString(), ci);
                bef_nLeve = int.Parse(gridResult[2, resultListCount - 1].Value.ToString(), ci);
            }

            //レベルに変更がない
            if (loop == bef_loop && nLevel == bef_nLeve) return;

            //試験項目
            string strTestName = strTest[int.Parse(arr[2])];

            // A new row is only reached when loop or level changed; for example a last row with
            // loop 2 and level 3 followed by an entry of loop 2, level 3 adds nothing, while level
            // 4 adds a row.
            gridResult.Rows.Add();
            resizeGridResult();

            // Column 0 is a 1-based row number: with resultListCount 0 the first row shows "1".
            gridResult[0, resultListCount].Value = (resultListCount + 1).ToString("f0", ci);
            gridResult[1, resultListCount].Value = loop.ToString("f0", ci);
            gridResult[2, resultListCount].Value = nLevel.ToString("f0", ci);
            gridResult[3, resultListCount].Value = strTestName;

            // The three branches fill columns 4 to 9 from different fields; " --- " marks columns
            // that do not apply to that test type, and the fields are copied as text without
            // parsing.
            if (strTestName == uni.DcVoltDips)
            {
                gridResult[4, resultListCount].Value = str3;
                gridResult[5, resultListCount].Value = str4;
                gridResult[6, resultListCount].Value = " --- ";
                gridResult[7, resultListCount].Value = str6;
                gridResult[8, resultListCount].Value = " --- ";
                gridResult[9, resultListCount].Value = str8;
            }
            if (strTestName == uni.DcVoltShort)
            {
                string str = "";
                // For this test type column 5 shows a fixed zero tagged High or Low, chosen by
                // whether field 9 contains the character '0' anywhere in its text.
                if (str9.Contains("0"))
                {
                    str = "0 (High)";
                }
                else
                {
                    str = "0 (Low)";
                }

                gridResult[4, resultListCount].Value = str3;
                gridResult[5, resultListCount].Value = str;
                gridResult[6, resultListCount].Value = " --- ";
                gridResult[7, resultListCount].Value = str6;
                gridResult[8, resultListCount].Value = " --- ";
                gridResult[9, resultListCount].Value = str8;
            }
            // Only this test type uses all six columns 4 to 9 with fields 3 to 8 in order.
            if (strTestName == uni.DcVoltVari)
            {
                gridResult[4, resultListCount].Value = str3;
                gridResult[5, resultListCount].Value = str4;
                gridResult[6, resultListCount].Value = str5;
                gridResult[7, resultListCount].Value = str6;
                gridResult[8, resultListCount].Value = str7;
                gridResult[9, resultListCount].Value = str8;
            }
        }

        /// <summary>
        /// ResultDisp434
        /// </summary>
        void ResultDisp434(int step)
        {
            //試験項目列挙
            CultureInfo ci = CultureInfo.CurrentCulture;

            // Same layout rule as in ResultDisp429: field 2 of the entry selects one of these
            // three names by position 0, 1 or 2.
            string[] strTest = { uni.VoltDips16A, uni.VoltShort16A, uni.VoltVari16A };

            // An empty entry returns before any grid access; the entry must split into at least 11
            // fields for the reads of arr[10] in the 3P branches.
            string strList = getExecList(step);
            if (string.IsNullOrEmpty(strList)) return;

            string[] arr = strList.Split(':');
            int nLevel = int.Parse(arr[1], ci);
            int loop = last.Loop;

            //直前のレベルを取得
            int bef_loop = 0;
            int bef_nLeve = 0;
            // As in ResultDisp429, resultListCount is read after getCheckSeq and then marks both
            // the previous row and the new row's index.
            getCheckSeq();
            if (resultListCount > 0)
            {
                // A null loop cell in the last row stops the method, and an unchanged loop/level
                // pair below also returns, so at most one row is added per change.
                if (gridResult[1, resultListCount - 1].Value == null) return;
                bef_loop = int.Parse(gridResult[1, resultListCount - 1].Value.ToString(), ci);
                bef_nLeve = int.Parse(gridResult[2, resultListCount - 1].Value.ToString(), ci);
            }

            //レベルに変更がない
            if (loop == bef_loop && nLevel == bef_nLeve) return;

            //試験項目
            string strTestName = strTest[int.Parse(arr[2])];

            // resizeGridResult is called right after the row is added and before any cell is
            // written, so the grid is resized for the new row count.
            gridResult.Rows.Add();
            resizeGridResult();

            gridResult[0, resultListCount].Value = (resultListCount + 1).ToString("f0", ci);
            gridResult[1, resultListCount].Value = loop.ToString("f0", ci);
            gridResult[2, resultListCount].Value = nLevel.ToString("f0", ci);
            gridResult[3, resultListCount].Value = strTestName;

            // The column layout depends on the wiring method: the 3P layout fills columns 4 to 10
            // plus the column indexed by WM_SETREDRAW, while the other layout fills only columns 4
            // to 10. Each branch returns after filling, so an unknown test name leaves the row
            // with only columns 0 to 3 set.
            if (gWiringMethod == meth_3P)
            {
                if (strTestName == uni.VoltDips16A)
                {
                    gridResult[4, resultListCount].Value = arr[3];
                    gridResult[5, resultListCount].Value = arr[4];
                    gridResult[6, resultListCount].Value = arr[5];
                    gridResult[7, resultListCount].Value = arr[6];
                    gridResult[8, resultListCount].Value = " --- ";
                    gridResult[9, resultListCount].Value = arr[8];
                    gridResult[10, resultListCount].Value = " --- ";
                    // This column index is the WM_SETREDRAW value used as an integer, and it
                    // always receives field 10 of the entry in the 3P layout.
                    gridResult[WM_SETREDRAW, resultListCount].Value = arr[10];
                    return;
                }
                if (strTestName == uni.VoltShort16A)
                {
                    // For this type the field-5 column shows zero formatted with one decimal
                    // place, so the current culture decides the separator, for example "0.0" or
                    // "0,0".
                    gridResult[4, resultListCount].Value = " --- ";
                    gridResult[5, resultListCount].Value = arr[4];
                    gridResult[6, resultListCount].Value = (0).ToString("f1", ci);
                    gridResult[7, resultListCount].Value = arr[6];
                    gridResult[8, resultListCount].Value = " --- ";
                    gridResult[9, resultListCount].Value = arr[8];
                    gridResult[10, resultListCount].Value = " --- ";
                    gridResult[WM_SETREDRAW, resultListCount].Value = arr[10];
                    return;
                }
                // In the 3P layout only this test type uses fields 7 and 9; the other two put "
                // --- " in columns 8 and 10.
                if (strTestName == uni.VoltVari16A)
                {
                    gridResult[4, resultListCount].Value = arr[3];
                    gridResult[5, resultListCount].Value = arr[4];
                    gridResult[6, resultListCount].Value = arr[5];
                    gridResult[7, resultListCount].Value = " --- ";

                    gridResult[8, resultListCount].Value = arr[7];
                    gridResult[9, resultListCount].Value = arr[8];
                    gridResult[10, resultListCount].Value = arr[9];
                    gridResult[WM_SETREDRAW, resultListCount].Value = arr[10];
                    return;
                }
            }
            else
            {
                // In the non-3P layout each field sits one column later than its index would
                // suggest, minus one: field 3 to column 4, field 5 to column 6, field 7 to column
                // 8 and field 9 to column 10, with fields 6, 8 and 10 unused for dips and short.
                if (strTestName == uni.VoltDips16A)
                {
                    gridResult[4, resultListCount].Value = arr[3];
                    gridResult[5, resultListCount].Value = arr[4];
                    gridResult[6, resultListCount].Value = arr[5];
                    gridResult[7, resultListCount].Value = " --- ";
                    gridResult[8, resultListCount].Value = arr[7];
                    gridResult[9, resultListCount].Value = " --- ";
                    gridResult[10, resultListCount].Value = arr[9];
                    return;
                }
                if (strTestName == uni.VoltShort16A)
                {
                    // Column 5 holds the culture-formatted zero here instead of field 4.
                    gridResult[4, resultListCount].Value = arr[3];
                    gridResult[5, resultListCount].Value = (0).ToString("f1", ci);
                    gridResult[6, resultListCount].Value = arr[5];
                    gridResult[7, resultListCount].Value = " --- ";
                    gridResult[8, resultListCount].Value = arr[7];
                    gridResult[9, resultListCount].Value = " --- ";
                    gridResult[10, resultListCount].Value = arr[9];
                    return;
                }
                if (strTestName == uni.VoltVari16A)
                {
                    gridResult[4, resultListCount].Value = arr[3];
                    gridResult[5, resultListCount].Value = arr[4];
                    gridResult[6, resultListCount].Value = " --- ";
                    gridResult[7, resultListCount].Value = arr[6];
                    gridResult[8, resultListCount].Value = arr[7];
                    gridResult[9, resultListCount].Value = arr[8];
                    gridResult[10, resultListCount].Value = arr[9];
                    return;
                }
            }
        }

        /// <summary>
        /// PhaseSelect
        /// </summary>
        public string getPhaseSelect(PMeth cond)
        {
            // The result stays empty unless the wiring method is meth_3P, and also when no flag
            // below is set.
            string strPhase = "";
            // In line mode the pair flags are tested in turn and the last true one wins: with bUab
            // and bUca both set the label is "Uc-Ua".
            if (gWiringMethod == meth_3P)
            {
                // 相間電圧
                if (cond.bLine)
                {
                    // bLine takes precedence over the single-phase flags, which are not looked at
                    // when it is true.
                    if (cond.bUab) strPhase = "Ua-Ub";
                    if (cond.bUbc) strPhase = "Ub-Uc";
                    if (cond.bUca) strPhase = "Uc-Ua";
                }
                // 相電圧
                else if (cond.bUa && cond.bUb && cond.bUc) strPhase = "Ua,Ub,Uc";
                else if (cond.bUa && cond.bUb) strPhase = "Ua,Ub";
                else if (cond.bUa && cond.bUc) strPhase = "Ua,Uc";
                else if (cond.bUb && cond.bUc) strPhase = "Ub,Uc";
                else if (cond.bUa) strPhase = "Ua";
                else if (cond.bUb) strPhase = "Ub";
                else if (cond.bUc) strPhase = "Uc";
            }

            // In phase mode the widest combination is matched first, so bUa, bUb and bUc all set
            // gives "Ua,Ub,Uc", and bUb alone gives "Ub".
            return strPhase;
        }

        /// <summary>
        /// Splits a number of seconds into hours, minutes and seconds, then sets labelRemain to
        /// uni.SimulationMode.
        /// </summary>
        void ByoToJi(int byo)
        {
            // Integer division and remainder do the split: 3725 gives hour 1, min (3725 % 3600) /
            // 60 = 2 and sec 125 % 60 = 5.
            int hour = byo / 3600;
            int min = (byo % 3600) / 60;
            int sec = (byo % 3600) % 60;

            labelRemain.Text = uni.SimulationMode;
        }

        /// <summary>
        /// Returns the index of the group below whose concatenated test names contain the test name
        /// in column 3 of the first grid row, or -1 when that cell is null or empty.
        /// </summary>
        public int getResultIecNum()
        {
            // The array position is the returned number, so groups must keep this order; position
            // 4 is an empty string and cannot match a non-empty name.
            string[] strInc =
            {
                uni.VoltDips+ uni.VoltShort+ uni.VoltVari,
                uni.HarmFlatCurve+ uni.HarmOverSwing+ uni.HarmFreqSweep+uni.HarmOddNonx3+uni.HarmOddx3+uni.HarmEven +uni.HarmInter+uni.HarmMeister,
                uni.VoltFluct+ uni.VoltFluctInterval,
                uni.Rectifier1P+ uni.Rectifier3P,
                "",
                uni.VariationFreq,
                uni.DcVoltDips+ uni.DcVoltShort+ uni.DcVoltVari,
                uni.VoltDips16A+ uni.VoltShort16A+ uni.VoltVari16A     // 瞬時電圧低下
            };

            //製品の試験項目名で規格を判別する。
            int chk = 0;
            //中身をチェックしていく
            string sList = "";
            // Only row 0 is examined, so the grid must have at least one row or the indexer
            // throws.
            if (gridResult[3, 0].Value != null)
            {
                sList = gridResult[3, 0].Value.ToString();
            }
            if (string.IsNullOrEmpty(sList))
            {
                chk = -1;
            }
            else
            {
                // The first group containing the name wins, and chk stays 0 when the name appears
                // in no group, the same value as a match in group 0.
                for (int i = 0; i < strInc.Length; i++)
                {
                    // This is a substring search in the joined names, so a name matches a group if
                    // it equals any of its parts or any stretch of the joined text.
                    if (strInc[i].IndexOf(sList) >= 0)
                    {
                        chk = i;
                        break;
                    }
                }
            }
            // Possible results are -1, or 0 to 7 for the array positions.
            return chk;
        }

        /// <summary>
        /// 新しく試験する試験名が登録されているので、１行追加する。
        /// </summary>
        public void gridResultRowsAdd()
        {
            // Reads the last row, so the grid must hold at least one row; a row is added only when
            // the last row's name in column 3 is non-empty text.
            int row_end = gridResult.RowCount - 1;
            string s = "";
            if (gridResult[3, row_end].Value != null)
            {
                s = gridResult[3, row_end].Value.ToString();
            }
            // A null or empty name cell means the last row is still unused, so no second empty row
            // is stacked after it.
            if (s.Length > 0)
            {
                gridResult.Rows.Add();
            }
        }

        /// <summary>
        /// 最終行が空なら削除する
        /// </summary>
        public void gridResultLastRowRemove()
        {
            // Uses the last row's index, so a grid with no rows would make row_end -1 and the
            // indexer throw.
            int row_end = gridResult.RowCount - 1;
            string s = "";
            if (gridResult[3, row_end].Value != null)
            {
                s = gridResult[3, row_end].Value.ToString();
                // The row is removed only when its name cell holds a value whose text is empty. A
                // null cell is left in place: that is the grid's new row, which cannot be deleted.
                if (string.IsNullOrEmpty(s))
                {
                    gridResult.Rows.RemoveAt(row_end);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first visible column after nx in gridResult, or -1 when none
        /// follows.
        /// </summary>
        public int getNextCol(DataGridView grd, int nx)
        {
            int ret = -1;
            // nx is advanced first so the column nx itself is never returned: with nx 3, column 4
            // hidden and column 5 visible the result is 5.
            nx++;

            // The scan runs over gridResult's columns up to ColumnCount - 1.
            for (int i = nx; i < gridResult.ColumnCount; i++)
            {
                if (gridResult.Columns[i].Visible)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// フォーム初期表示時のセンタを取得
        /// </summary>
        /// <returns></returns>
        public Point getCenter()
        {
            Point center = new Point(0, 0);

            // While bLoad is set the centre comes from the stored window geometry in the registry;
            // otherwise it is the centre of the form's current bounds.
            if (bLoad)
            {
                center = getCenterReg();
            }
            else
            {
                // Width and Height are halved with integer division: Left 100 and Width 920 give X
                // 560.
                center.X = this.Left + (int)(this.Width / 2);
                center.Y = this.Top + (int)(this.Height / 2);
            }
            return center;
        }

        /// <summary>
        /// レジストリ出力順
        /// "FormHeight", "FormWidth", "FormLeft", "FormTop", "WindowState"
        /// </summary>
        /// <returns></returns>
        public Point getCenterReg()
        {
            Point center = new Point(0, 0);
            string PathReg = @"Software\Dorvatix\Quick Immunity Sequencer 2";
            // The current-user key is opened read-only; when it does not exist the primary screen
            // centre is used instead of stored geometry.
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PathReg, false);
            if (rk == null)
            {//false ならKEYがないし、Filterを開いた時に作成する。
                center = PrimaryCenter();
            }
            else
            {
                // Each stored value is cast to int, so they must be DWORD values; missing values
                // take the defaults given here, with -1 for left and top.
                int Height = (int)rk.GetValue("FormHeight", 710);
                int Width = (int)rk.GetValue("FormWidth", 920);
                int FormLeft = (int)rk.GetValue("FormLeft", -1);
                int FormTop = (int)rk.GetValue("FormTop", -1);
                int WindowState = (int)rk.GetValue("WindowState", 0);
                // A non-zero stored window state, or a negative left or top (including the -1
                // defaults), also falls back to the primary screen centre.
                if (WindowState > 0)
                {
                    center = PrimaryCenter();
                    return center;
                }
                if (FormLeft < 0)
                {
                    center = PrimaryCenter();
                    return center;
                }
                if (FormTop < 0)
                {
                    center = PrimaryCenter();
                    return center;
                }
                // Stored Left 200, Top 100, Width 920 and Height 710 give the centre (660, 455).
                center.X = FormLeft + (int)(Width / 2);
                center.Y = FormTop + (int)(Height / 2);
            }
            return center;
        }

        //プライマリスクリーンのセンターを取得する
        public Point PrimaryCenter()
        {
            Point center = new Point(0, 0);

            // The centre is half the primary screen's size, for example 1920 by 1080 gives (960,
            // 540); the primary screen's bounds start at the origin.
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            center.X = rect.Width / 2;
            center.Y = Screen.PrimaryScreen.Bounds.Height / 2;
            return center;
        }

        /// <summary>
        /// メニューの選択が外れたときにチェックを消す
        /// </summary>
        public void ClearClassMenuCheck()
        {
            // All three class menus are cleared in the same way, leaving their top items as they
            // were and unchecking only their drop-down entries.
            ClearMenuItemChecked(this.menuEditClass1);
            ClearMenuItemChecked(this.menuEditClass2);
            ClearMenuItemChecked(this.menuEditClass3);
        }

        /// <param name="menu"></param>
        private void ClearMenuItemChecked(ToolStripMenuItem menu)
        {
            // Each drop-down entry is cast to ToolStripMenuItem, so these menus must hold only
            // such items or the loop throws on the first other kind.
            foreach (ToolStripMenuItem c in menu.DropDownItems)
            {
                c.Checked = false;
            }
        }

        /// <summary>
        /// クラス編集メニュー選択可不可を設定
        /// </summary>
        private void SetClassMenuStatus()
        {
            // Both indices start at 0 and are set by GetLargeBtnType through ref.
            int std = 0;
            int tItem = 0;
            // std selects the standard and tItem selects the test type. Combinations not
            // listed below leave the menu states unchanged.
            GetLargeBtnType(ref std, ref tItem);

            // std 0 and 7 share one table, std 1 depends on tItem, std 2 to 6 ignore tItem; an std
            // outside 0 to 7 leaves every menu as it was.
            switch (std)
            {
                case 0:
                case 7:
                    // Only tItem 0, 1 and 2 are handled for std 0 and 7; any other tItem leaves
                    // the menus unchanged.
                    switch (tItem)
                    {
                        case 0:
                            SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass2, true, true, true, true, true, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass3, true, true, true, true, true, true, true, true, true);
                            break;
                        case 1:
                            SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass2, true, true, true, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass3, true, true, true, false, false, false, false, false, false);
                            break;
                        case 2:
                            //全てのクラスのメニューを禁止する
                            SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass2, false, false, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass3, false, false, false, false, false, false, false, false, false);
                            break;
                    }
                    break;
                case 1:
                    switch (tItem)
                    {
                        case 0:
                            SetClassMenuItemStatus(this.menuEditClass1, true, true, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass2, true, true, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass3, true, true, false, false, false, false, false, false, false);
                            break;
                        // tItem 6 and 7 disable class 1 and keep classes 2 and 3 with two entries;
                        // every other tItem, including 0, takes the same settings as the default.
                        case 6:
                        case 7:
                            SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass2, true, true, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass3, true, true, false, false, false, false, false, false, false);
                            break;

                        // The default matches case 0 here, enabling each class menu and its first
                        // drop-down entry.
                        default:
                            SetClassMenuItemStatus(this.menuEditClass1, true, true, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass2, true, true, false, false, false, false, false, false, false);
                            SetClassMenuItemStatus(this.menuEditClass3, true, true, false, false, false, false, false, false, false);
                            break;
                    }
                    break;
                // For std 2 class 1 is disabled and classes 2 and 3 keep only their first entry,
                // the same pattern as std 1 with tItem 6 or 7.
                case 2:
                    SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass2, true, true, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass3, true, true, false, false, false, false, false, false, false);
                    break;
                case 3:
                    //クラス１以外は禁止とする
                    SetClassMenuItemStatus(this.menuEditClass1, true, true, true, true, true, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass2, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass3, false, false, false, false, false, false, false, false, false);
                    break;
                case 4:
                    //クラス１は禁止とする
                    SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass2, true, true, true, true, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass3, true, true, true, true, false, false, false, false, false);
                    break;
                // std 5 and std 6 both disable all three class menus and every entry.
                case 5:
                    SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass2, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass3, false, false, false, false, false, false, false, false, false);
                    break;
                case 6:
                    //全て禁止とする
                    SetClassMenuItemStatus(this.menuEditClass1, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass2, false, false, false, false, false, false, false, false, false);
                    SetClassMenuItemStatus(this.menuEditClass3, false, false, false, false, false, false, false, false, false);
                    break;
            }
        }

        /// <param name="menu"></param>
        private void SetClassMenuItemStatus(ToolStripMenuItem menu, bool i0, bool i1, bool i2, bool i3, bool i4, bool i5, bool i6, bool i7, bool i8)
        {
            // The first flag is the top menu item itself and the next eight map to drop-down
            // entries 0 to 7: the call (menu, true, true, true, false, ...) enables the menu and
            // its first two entries.
            menu.Enabled = i0;
            // Entries 0 to 7 are set by index, so each class menu must have at least eight
            // drop-down items.
            menu.DropDownItems[0].Enabled = i1;
            menu.DropDownItems[1].Enabled = i2;
            menu.DropDownItems[2].Enabled = i3;
            menu.DropDownItems[3].Enabled = i4;
            menu.DropDownItems[4].Enabled = i5;
            menu.DropDownItems[5].Enabled = i6;
            menu.DropDownItems[6].Enabled = i7;
            menu.DropDownItems[7].Enabled = i8;
        }

        /// <summary>
        /// Click handler for the class/level entries: it works out class and level from the
        /// sender's name, applies presets for the current standard, then returns the sequence tabs
        /// to the first page and refreshes them.
        /// </summary>
        private void SelectEditClassLevel(object sender, EventArgs e)
        {
            int std = 0;
            int tItem = 0;
            GetLargeBtnType(ref std, ref tItem);

            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            string name = toolStripMenuItem.Name;

            // The class and level are single characters at fixed positions 13 and 19 of the item's
            // name; a name whose character 13 is '2' and character 19 is '3' gives class 2, level
            // 3, and a shorter name throws.
            string str1 = name.Substring(13, 1);
            string str2 = name.Substring(19, 1);
            // Parsing uses invCulture, and a non-digit at either position makes short.Parse throw.
            short class_num = short.Parse(str1, invCulture);
            short level_num = short.Parse(str2, invCulture);

            // Only std 0, 1, 2, 3, 4 and 7 have a preset method; for any other std no preset is
            // written but the tab reset, setTestCond and refresh below still run.
            switch (std)
            {
                case 0:
                    SetClassLargeBtn411(tItem, class_num, level_num);
                    break;
                case 1:
                    SetClassLargeBtn413(tItem, class_num, level_num);
                    break;
                case 2:
                    SetClassLargeBtn414(tItem, class_num, level_num);
                    break;
                case 3:
                    SetClassLargeBtn417(tItem, class_num, level_num);
                    break;
                case 4:
                    SetClassLargeBtn427(tItem, class_num, level_num);
                    break;
                case 7:
                    SetClassLargeBtn434(tItem, class_num, level_num);
                    break;
            }
            // The first tab is selected after the presets are written and before wi.setTestCond
            // receives std and tItem; the tab control is refreshed last.
            tabSeq.SelectedIndex = 0;

            wi.setTestCond(std, tItem);
            tabSeq.Refresh();
        }

        /// <summary>
        /// SetClassLargeBtn411
        /// </summary>
        /// <param name="nOpt"></param>
        /// <param name="nClassNo"></param>
        /// <param name="nTestLevel"></param>
        void SetClassLargeBtn411(int nOpt, int nClassNo, int nTestLevel)
        {
            // nItem is the slot in TTestCond.VoltDips being written; it is 0 except in level 1 of
            // the first test type, which also writes slot 1.
            int nItem = 0;
            int nTab = 0;
            int nSub = 0;

            // nOpt 0 and 1 are handled; any other value writes nothing. Class and level ranges are
            // checked before any write, so an out-of-range pair leaves TTestCond unchanged.
            switch (nOpt)
            {
                case 0:	//瞬時電圧低下
                    // Class 2 accepts levels 1 to 4, and class 3 below accepts 1 to 8; other
                    // classes write nothing for this test type.
                    if (nClassNo == 2 && 1 <= nTestLevel && nTestLevel <= 4)
                    {
                        // A nominal frequency other than exactly 50.0 or 60.0 is replaced by 50.0,
                        // while 60.0 is kept.
                        if ((TTestCond.dNomFreq[0] != 50.0) && (TTestCond.dNomFreq[0] != 60.0)) TTestCond.dNomFreq[0] = 50.0;
                        TTestCond.VoltDips[nItem].bChecked = true;
                        TTestCond.VoltDips[nItem].nOption = 0;
                        // Each level sets setSeqTabCheck with tab 0 before writing the values;
                        // only level 1 passes sub index 1, the others 0.
                        switch (nTestLevel)
                        {
                            case 1:
                                // Level 1 fills two slots with the same level and dDips, differing
                                // only in nAngle 0 and 180.
                                nTab = 0;
                                nSub = 1;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].nAngle = 0;
                                TTestCond.VoltDips[nItem].dDips = 0.5;
                                nItem++;
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].nAngle = 180;
                                TTestCond.VoltDips[nItem].dDips = 0.5;
                                break;
                            case 2:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].dDips = 1.0;
                                break;
                            // Levels 3 and 4 of class 2 write the same pairs as levels 5 and 6 of
                            // class 3.
                            case 3:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 70.0;
                                TTestCond.VoltDips[nItem].dDips = 25.0;
                                break;
                            case 4:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 70.0;
                                TTestCond.VoltDips[nItem].dDips = 30.0;
                                break;
                        }
                    }
                    else if (nClassNo == 3 && 1 <= nTestLevel && nTestLevel <= 8)
                    {
                        if ((TTestCond.dNomFreq[0] != 50.0) && (TTestCond.dNomFreq[0] != 60.0)) TTestCond.dNomFreq[0] = 50.0;
                        TTestCond.VoltDips[nItem].bChecked = true;
                        TTestCond.VoltDips[nItem].nOption = 0;
                        switch (nTestLevel)
                        {
                            case 1:
                                nTab = 0;
                                nSub = 1;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].nAngle = 0;
                                TTestCond.VoltDips[nItem].dDips = 0.5;
                                nItem++;
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].nAngle = 180;
                                TTestCond.VoltDips[nItem].dDips = 0.5;
                                break;
                            case 2:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].dDips = 1.0;
                                break;
                            case 3:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 40.0;
                                TTestCond.VoltDips[nItem].dDips = 10.0;
                                break;
                            case 4:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 40.0;
                                TTestCond.VoltDips[nItem].dDips = 12.0;
                                break;
                            case 5:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 70.0;
                                TTestCond.VoltDips[nItem].dDips = 25.0;
                                break;
                            case 6:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 70.0;
                                TTestCond.VoltDips[nItem].dDips = 30.0;
                                break;
                            case 7:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 80.0;
                                TTestCond.VoltDips[nItem].dDips = 250.0;
                                break;
                            case 8:
                                nTab = 0;
                                nSub = 0;
                                setSeqTabCheck(nTab, nSub);
                                TTestCond.VoltDips[nItem].dLevel = 80.0;
                                TTestCond.VoltDips[nItem].dDips = 300.0;
                                break;
                        }
                    }
                    break;
                // This test type writes only slot 0 and marks it with nOption 1 instead of 0.
                case 1:	//瞬時停電
                    if (nClassNo == 2 && 1 <= nTestLevel && nTestLevel <= 2)
                    {
                        if ((TTestCond.dNomFreq[0] != 50.0) && (TTestCond.dNomFreq[0] != 60.0)) TTestCond.dNomFreq[0] = 50.0;
                        TTestCond.VoltDips[nItem].bChecked = true;
                        // setSeqTabCheck runs with tab 0 and sub 0 for both levels, before the
                        // level-specific values are set.
                        TTestCond.VoltDips[nItem].nOption = 1;
                        nTab = 0;
                        nSub = 0;
                        setSeqTabCheck(nTab, nSub);
                        switch (nTestLevel)
                        {
                            case 1:
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].dDips = 250.0;
                                break;
                            case 2:
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].dDips = 300.0;
                                break;
                        }
                    }
                    else if (nClassNo == 3 && 1 <= nTestLevel && nTestLevel <= 2)
                    {
                        if ((TTestCond.dNomFreq[0] != 50.0) && (TTestCond.dNomFreq[0] != 60.0)) TTestCond.dNomFreq[0] = 50.0;
                        TTestCond.VoltDips[nItem].bChecked = true;
                        TTestCond.VoltDips[nItem].nOption = 1;
                        nTab = 0;
                        nSub = 0;
                        setSeqTabCheck(nTab, nSub);
                        switch (nTestLevel)
                        {
                            case 1:
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].dDips = 250.0;
                                break;
                            case 2:
                                TTestCond.VoltDips[nItem].dLevel = 0.0;
                                TTestCond.VoltDips[nItem].dDips = 300.0;
                                break;
                        }
                    }
                    break;
            }
        }
    }
}
