/*
 * Sets up the 413 interharmonics and Meister curve input tables, gives any grid a common style and
 * edit handlers, and keeps an input history behind each registered combo box and grid combo cell.
 * The setup methods attach an InputHistoryData object to each editable cell through inputHistory.
 * Later the combo and cell handlers use that object to parse the typed or picked text and format
 * it. They add the result to the history and rebuild the item list with the history values first.
 * Edit status reaches the rest of the form through the wi flags, bCellEditing, lastRow and
 * lastCol, and the file also holds the stop and abort paths, the phase-select visibility switches
 * and a copy helper for harmonic wave entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Talvabex
{
public partial class FormMain : Form
{
    /* ================================================ */
    /* DataGridViewの設定                               */
    /* ================================================ */
    #region SetDataGrid

    //---------------------------------
    // 413 Interharmonics テーブル
    //---------------------------------
    #region SetDataGrid413InterValue

    public void SetDataGrid413InterValue()
    {
        // Header texts come from uni. Below, column 1 gets a fixed range label and columns 2 to 5
        // get history objects; column 0 is not filled here.
        dataGrid413InterHarm.RowHeadersVisible = false;
        dataGrid413InterHarm.Columns[0].HeaderText = uni.Trigger;
        dataGrid413InterHarm.Columns[1].HeaderText = uni.HarmOrder;
        dataGrid413InterHarm.Columns[2].HeaderText = uni.deltaf2;
        dataGrid413InterHarm.Columns[3].HeaderText = uni.Level;
        dataGrid413InterHarm.Columns[4].HeaderText = uni.TimeStep;
        dataGrid413InterHarm.Columns[5].HeaderText = uni.Interval2;

        // SetDataGridStyle subscribes the shared edit handlers with +=, so it should run once per
        // grid, or each handler fires once per call. RowCount is set after it so that rows 0 to 4
        // exist before the cells are indexed below.
        this.SetDataGridStyle(dataGrid413InterHarm);
        dataGrid413InterHarm.RowCount = 5;

        // The four variables are reused for every row, but each row builds new objects, so no two
        // cells share one history.
        InputHistoryData hIhdDeff, hIhdLvl, hIhdDur, hIhdItv;
        // The default strings are fixed literals with a dot and do not follow the current culture.
        String sDefDEFF = "0.0";
        String sDefLVL = "0.0";
        String sDefDUR = "0.000";
        String sDefITV = "0.000";


        // The row index is appended to the end of each path string, so the Delta path for row 2
        // ends in "Delta2" and every row keeps a key of its own.
        String sRegDefDEFF = g_sRegKey + "\\Combo413\\InterHarmonics\\Seq{0}\\Delta";
        String sRegDefLVL = g_sRegKey + "\\Combo413\\InterHarmonics\\Seq{0}\\Level";
        String sRegDefDUR = g_sRegKey + "\\Combo413\\InterHarmonics\\Seq{0}\\Duration";
        String sRegDefITV = g_sRegKey + "\\Combo413\\InterHarmonics\\Seq{0}\\Interval";

        // Culture for the range labels: under en-US row 0 reads "0.33 ~ 2.0", and under a
        // comma-decimal culture it reads "0,33 ~ 2,0".
        CultureInfo c = CultureInfo.CurrentCulture;
        //Grid 0行目
        int row = 0;
        this.dataGrid413InterHarm[1, row].Value = string.Format("{0} ~ {1}", (0.33).ToString("f2", c), (2f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        // Factory values are added before the object is registered with the cell. Level histories
        // get two values and the other three get one each.
        hIhdDeff.AddFactoryValue(0.1);
        //Level [%]
        hIhdLvl = new InputHistoryData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(2.5);
        hIhdLvl.AddFactoryValue(4.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(5.0);
        //Time-interval [s]
        hIhdItv = new InputHistoryData(10, sDefITV, sRegDefITV + row, 0);
        hIhdItv.AddFactoryValue(1.0);

        //グリッドセルを登録　2列,3列,4列,5列
        inputHistory.AddInputHistory(dataGrid413InterHarm[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413InterHarm[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413InterHarm[4, row], hIhdDur);
        inputHistory.AddInputHistory(dataGrid413InterHarm[5, row], hIhdItv);

        //Grid 1行目
        row++;
        // Rows 1 to 4 repeat the row 0 pattern and change only the label and the factory values.
        // The ranges chain end to start: 2.0~10.0, 10.0~15.0, 15.0~20.0, 20.0~40.0.
        this.dataGrid413InterHarm[1, row].Value = string.Format("{0} ~ {1}", (2f).ToString("f1", c), (10f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.2);
        //Level [%]
        hIhdLvl = new InputHistoryData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(5.0);
        hIhdLvl.AddFactoryValue(9.0);

        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(5.0);
        hIhdItv = new InputHistoryData(10, sDefITV, sRegDefITV + row, 0);
        hIhdItv.AddFactoryValue(1.0);

        inputHistory.AddInputHistory(dataGrid413InterHarm[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413InterHarm[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413InterHarm[4, row], hIhdDur);
        inputHistory.AddInputHistory(dataGrid413InterHarm[5, row], hIhdItv);

        //Grid 2行目
        row++;
        this.dataGrid413InterHarm[1, row].Value = string.Format("{0} ~ {1}", (10f).ToString("f1", c), (15f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.2);
        //Level [%]
        hIhdLvl = new InputHistoryData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(3.5);
        hIhdLvl.AddFactoryValue(5.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(5.0);
        //Time-interval [s]
        hIhdItv = new InputHistoryData(10, sDefITV, sRegDefITV + row, 0);
        hIhdItv.AddFactoryValue(1.0);

        inputHistory.AddInputHistory(dataGrid413InterHarm[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413InterHarm[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413InterHarm[4, row], hIhdDur);
        inputHistory.AddInputHistory(dataGrid413InterHarm[5, row], hIhdItv);

        //Grid 3
        row++;
        this.dataGrid413InterHarm[1, row].Value = string.Format("{0} ~ {1}", (15f).ToString("f1", c), (20f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.5);
        //Level [%]
        hIhdLvl = new InputHistoryData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(2.0);
        hIhdLvl.AddFactoryValue(3.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(5.0);
        //Time-interval [s]
        hIhdItv = new InputHistoryData(10, sDefITV, sRegDefITV + row, 0);
        hIhdItv.AddFactoryValue(1.0);

        inputHistory.AddInputHistory(dataGrid413InterHarm[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413InterHarm[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413InterHarm[4, row], hIhdDur);
        inputHistory.AddInputHistory(dataGrid413InterHarm[5, row], hIhdItv);

        //Grid 4
        row++;
        // The last row fills index 4. With RowCount 5, another block with row++ would index past
        // the grid.
        this.dataGrid413InterHarm[1, row].Value = string.Format("{0} ~ {1}", (20f).ToString("f1", c), (40f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.5);
        //Level [%]
        hIhdLvl = new InputHistoryData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(1.5);
        hIhdLvl.AddFactoryValue(2.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(5.0);
        //Time-interval [s]
        hIhdItv = new InputHistoryData(10, sDefITV, sRegDefITV + row, 0);
        hIhdItv.AddFactoryValue(1.0);

        inputHistory.AddInputHistory(dataGrid413InterHarm[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413InterHarm[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413InterHarm[4, row], hIhdDur);
        inputHistory.AddInputHistory(dataGrid413InterHarm[5, row], hIhdItv);
    }

    #endregion

    //---------------------------------
    // 413 Meister Curve テーブル
    //---------------------------------
    #region SetDataGrid413MeisterCurve

    public void SetDataGrid413MeisterSize(Rectangle rect)
    {
        // The grid is 15 pixels narrower than the given rectangle and is placed at (10, 10) inside
        // it.
        int GridWidth = rect.Width - 15;

        //ボーダーライン
        dataGrid413MeisterCurve.Location = new Point(10, 10);

        //Meister グリッドサイズ
        int height = (getGridHeight(dataGrid413MeisterCurve) + 2);

        dataGrid413MeisterCurve.Width = GridWidth;
        // The height is getGridHeight plus 2 pixels, taken before the column widths are set.
        dataGrid413MeisterCurve.Height = height;

        // Columns get shares of tenths of GridWidth. With rect.Width 515, GridWidth is 500 and
        // dCellSize is 50, so columns 0, 2, 3 and 4 get 65, 80, 105 and 145. Column 1's first
        // width of 100 is then replaced by 500 - 65 - 80 - 105 - 145 - 3 = 102, so truncation
        // losses land in one column and the five widths add up to GridWidth less 3.
        double dCellSize = GridWidth / 10.0;

        dataGrid413MeisterCurve.Columns[0].Width = (int)(dCellSize * 1.3);
        dataGrid413MeisterCurve.Columns[1].Width = (int)(dCellSize * 2.0);
        dataGrid413MeisterCurve.Columns[2].Width = (int)(dCellSize * 1.6);
        dataGrid413MeisterCurve.Columns[3].Width = (int)(dCellSize * 2.1);
        dataGrid413MeisterCurve.Columns[4].Width = (int)(dCellSize * 2.9);

        //残りの幅はカラム1で調整
        dataGrid413MeisterCurve.Columns[1].Width =
                        GridWidth - dataGrid413MeisterCurve.Columns[0].Width - dataGrid413MeisterCurve.Columns[2].Width
                        - dataGrid413MeisterCurve.Columns[3].Width - dataGrid413MeisterCurve.Columns[4].Width - 3;

        //Meister下のk表示ライン
        int NumX = dataGrid413MeisterCurve.Location.X;
        // Bounds.Bottom already reflects the new Height set above, so the label sits 5 pixels
        // under the resized grid, aligned with its left edge.
        int NumY = (dataGrid413MeisterCurve.Bounds.Bottom + 5);
        label413MeisterCurve2.Location = new Point(NumX, NumY);
    }

    /// <summary>
    /// Follows the same pattern as the interharmonics table, but with four rows and three history
    /// columns (delta, level, duration) and no interval column.
    /// </summary>
    public void SetDataGrid413MeisterValue()
    {
        dataGrid413MeisterCurve.RowHeadersVisible = false;
        dataGrid413MeisterCurve.Columns[0].HeaderText = uni.Trigger;
        dataGrid413MeisterCurve.Columns[1].HeaderText = uni.HarmOrder;
        dataGrid413MeisterCurve.Columns[2].HeaderText = uni.deltaf2;
        dataGrid413MeisterCurve.Columns[3].HeaderText = uni.Level;
        dataGrid413MeisterCurve.Columns[4].HeaderText = uni.TimeBlock;

        this.SetDataGridStyle(dataGrid413MeisterCurve);
        dataGrid413MeisterCurve.RowCount = 4;

        InputHistoryData hIhdDeff, hIhdLvl, hIhdDur;
        String sDefDEFF = "0.0";
        String sDefLVL = "0.0";
        String sDefDUR = "0.000";

        String sRegDefDEFF = g_sRegKey + "\\Combo413\\MeisterCurve\\Seq{0}\\Delta";
        String sRegDefLVL = g_sRegKey + "\\Combo413\\MeisterCurve\\Seq{0}\\Level";
        String sRegDefDUR = g_sRegKey + "\\Combo413\\MeisterCurve\\Seq{0}\\Duration";

        CultureInfo c = CultureInfo.CurrentCulture;
        //Grid 0
        int row = 0;
        this.dataGrid413MeisterCurve[1, row].Value = string.Format("{0} ~ {1}", (0.33).ToString("f2", c), (2f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.1);
        //Level [%]
        hIhdLvl = new InputHistory4500FData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(3.0);
        hIhdLvl.AddFactoryValue(4.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(300.0);

        //グリッドセルを登録　2列,3列,4列
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[4, row], hIhdDur);

        //Grid 1
        row++;
        this.dataGrid413MeisterCurve[1, row].Value = string.Format("{0} ~ {1}", (2f).ToString("f1", c), (10f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.2);
        //Level [%]
        hIhdLvl = new InputHistory4500FData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(9.0);
        hIhdLvl.AddFactoryValue(10.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(150.0);

        inputHistory.AddInputHistory(dataGrid413MeisterCurve[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[4, row], hIhdDur);

        //Grid 2
        row++;
        this.dataGrid413MeisterCurve[1, row].Value = string.Format("{0} ~ {1}", (10f).ToString("f1", c), (20f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.2);
        //Level [%]
        hIhdLvl = new InputHistory4500FData(10, sDefLVL, sRegDefLVL + row, 0);
        // Rows 2 and 3 get a single level factory value, unlike rows 0 and 1, which get two.
        hIhdLvl.AddFactoryValue(4500.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(150.0);

        inputHistory.AddInputHistory(dataGrid413MeisterCurve[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[4, row], hIhdDur);

        //Grid 3
        row++;
        this.dataGrid413MeisterCurve[1, row].Value = string.Format("{0} ~ {1}", (20f).ToString("f1", c), (40f).ToString("f1", c));
        //Delta f2 [kHz]
        hIhdDeff = new InputHistoryData(10, sDefDEFF, sRegDefDEFF + row, 0);
        hIhdDeff.AddFactoryValue(0.5);
        //Level [%]
        hIhdLvl = new InputHistory4500FData(10, sDefLVL, sRegDefLVL + row, 0);
        hIhdLvl.AddFactoryValue(4500.0);
        //Duration [s]
        hIhdDur = new InputHistoryData(10, sDefDUR, sRegDefDUR + row, 0);
        hIhdDur.AddFactoryValue(300.0);

        inputHistory.AddInputHistory(dataGrid413MeisterCurve[2, row], hIhdDeff);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[3, row], hIhdLvl);
        inputHistory.AddInputHistory(dataGrid413MeisterCurve[4, row], hIhdDur);
    }

    #endregion

    /// <summary>
    /// Every grid passed in gets centered cells and headers and fixed column and row sizes. Users
    /// cannot add or delete rows. Combo columns show as combo boxes with no autocomplete and up to
    /// 100 drop-down items.
    /// </summary>
    public void SetDataGridStyle(DataGridView grid)
    {
        grid.EnableHeadersVisualStyles = false;
        grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        grid.BackgroundColor = Color.White;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.Resizable = DataGridViewTriState.False;

            // Only combo columns get the combo settings; other column types keep their defaults.
            DataGridViewComboBoxColumn combo = column as DataGridViewComboBoxColumn;
            if (combo != null)
            {
                combo.AutoComplete = false;
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                combo.MaxDropDownItems = 100;
            }
        }
        grid.ShowCellToolTips = false;
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.AllowUserToResizeColumns = false;
        grid.AllowUserToResizeRows = false;
        grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        //datagrid 編集設定
        grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
        // These are the handlers in this file. Together they open combo cells for editing on
        // click, give the editor its history items, commit the value on Enter or Tab, and record
        // it in CellValidating.
        grid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
        grid.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
        grid.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
        grid.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
    }
    #endregion

    /* ================================================ */
    /* ComboBoxイベント                                 */
    /* ================================================ */
    #region ComboBoxイベント
    private void combo_KeyDown(object sender, KeyEventArgs e)
    {
        //Enterで履歴更新
        if (e.KeyCode == Keys.Return)
        {
            // Enter clears these four wi flags before the history update. bShowChgDialogGrid is
            // not cleared on this path, unlike in combo_Leave.
            wi.bShowChgDialogAffOutput = false;
            wi.bShowChgDialogSeqTabVal = false;
            wi.bShowChgDialogRepeatAll = false;
            wi.bShowChgDialogCombo = false;

            this.SetComboHistory(sender as ComboBox);
        }
    }
    /// <summary>
    /// Char.IsNumber accepts any Unicode numeric character, not only ASCII 0-9, and comma, minus,
    /// period and backspace also pass. Any other key is marked handled and dropped. Pasted text
    /// does not raise KeyPress, so it is not filtered here.
    /// </summary>
    private void combo_KeyPress(object sender, KeyPressEventArgs e)
    {
        //0-9 , - . BackSpace のみ入力可能とする
        if (!Char.IsNumber(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '-' && e.KeyChar != '.')
        {
            if (e.KeyChar == '\b')
            {
            }
            else
            {
                e.Handled = true;
            }
        }
    }
    private void combo_Leave(object sender, System.EventArgs e)
    {
        // Wave painting is turned off while the history updates and turned back on before Refresh,
        // so the form redraws once with the new value.
        bWavePaintEnable = false;
        // A typed value leaves SelectedItem null, and only then is the text recorded. If the focus
        // leaves while a list item is selected, the history is left unchanged.
        ComboBox combo = sender as ComboBox;

        //選択状態でフォーカスがはずれた場合履歴は更新しない
        if (combo.SelectedItem == null)
        {
            wi.bShowChgDialogAffOutput = false;
            wi.bShowChgDialogSeqTabVal = false;
            wi.bShowChgDialogRepeatAll = false;
            wi.bShowChgDialogGrid = false;
            wi.bShowChgDialogCombo = false;

            this.SetComboHistory(combo);
        }
        bWavePaintEnable = true;
        this.Refresh();
    }

    private void combo_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
        ComboBox combo = sender as ComboBox;
        wi.bShowChgDialogAffOutput = false;
        wi.bShowChgDialogSeqTabVal = false;
        wi.bShowChgDialogRepeatAll = false;
        wi.bShowChgDialogGrid = false;
        wi.bShowChgDialogCombo = false;

        if (combo.SelectedItem != null)
        {//コンボボックスの選択によるイベントならリストから選択値をコピーする
            // SetComboHistory reads combo.Text. Copying the picked item into Text first makes the
            // history record the chosen value rather than the text shown before the pick.
            combo.Text = combo.SelectedItem.ToString();
        }
        this.SetComboHistory(combo);
    }

    /// <summary>
    /// Does nothing for a combo box that is not registered in inputHistory.ComboInput. An exception
    /// from any step is swallowed, so the steps before it stay in effect.
    /// </summary>
    private void SetComboHistory(ComboBox combo)
    {
        try
        {
            if (inputHistory.ComboInput.ContainsKey(combo))
            {
                // The change flag and the wave redraw come before parsing, so they run even when a
                // later step throws.
                setValueChanged();
                ReflashPictureWave();
                // Text is parsed and then formatted again, so the history and the list hold the
                // normalized form rather than the raw typed text.
                double dInputValue = inputHistory.ComboInput[combo].ParseDouble(combo.Text);
                String inputValueStr = inputHistory.ComboInput[combo].ToFormatedString(dInputValue);
                // The drop-down is closed before its item list is rewritten.
                combo.DroppedDown = false;
                inputHistory.ComboInput[combo].AddInputHistoryValue(inputValueStr);

                List<String> values = inputHistory.ComboInput[combo].GetCurrentInputValues();
                // History values are inserted in front of the old items, and then everything past
                // values.Count is removed. Example: items [a, b] with values [x, a, b] become [x,
                // a, b, a, b] after the inserts, and removing at index 3 twice leaves [x, a, b].
                for (int i = 0; i < values.Count; i++)
                {
                    combo.Items.Insert(i, values[i]);
                }
                while (combo.Items.Count > values.Count)
                {
                    combo.Items.RemoveAt(values.Count);
                }
                // Selecting the formatted string makes the box show the normalized value. The
                // check skips the assignment when that item is already selected.
                if (!object.Equals(combo.SelectedItem, inputValueStr))
                {
                    combo.SelectedItem = inputValueStr;
                }
            }
        }
        catch
        {
        }
    }
    #endregion

    /* ================================================ */
    /* DataGridViewイベント                             */
    /* ================================================ */
    #region DataGridViewイベント

    private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        DataGridView grid = (DataGridView)sender;

        // RowIndex is -1 for a column header click, so header clicks are skipped. BeginEdit(true)
        // opens a combo cell for editing on a single click, with its text selected.
        if (e.RowIndex >= 0 && (grid[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)){
            grid.BeginEdit(true);
        }
    }

    private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        DataGridView grid = (DataGridView)sender;

        // A checkbox toggle does not go through CellValidating, so the change flag and the wave
        // redraw are raised here.
        if (e.RowIndex >= 0 && (grid[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell)){
            setValueChanged();
            ReflashPictureWave();
        }
    }

    private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        DataGridView grid = (DataGridView)sender;

        // Only cells registered in inputHistory.CellInput get the history list and the key
        // handlers. Other cells keep the editor the grid gives them.
        if (inputHistory.CellInput.ContainsKey(grid.CurrentCell))
        {
            DataGridViewComboBoxEditingControl combo = e.Control as DataGridViewComboBoxEditingControl;
            if (combo != null)
            {
                // The grid reuses its editing control from cell to cell, so these handlers are
                // removed before being added again. Without the removal, each edit would add one
                // more subscription.
                combo.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.dataGridViewCombo_PreviewKeyDown);
                combo.SelectionChangeCommitted -= new EventHandler(this.dataGridViewCombo_SelectionChangeCommitted);
                // DropDown style lets the user type a value that is not in the list.
                // CellValidating then adds such a value to the column items.
                combo.DropDownStyle = ComboBoxStyle.DropDown;
                inputHistory.CellInput[grid.CurrentCell].SetComboItems(combo);
                combo.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dataGridViewCombo_PreviewKeyDown);
                combo.SelectionChangeCommitted += new EventHandler(this.dataGridViewCombo_SelectionChangeCommitted);
                combo.KeyPress += new KeyPressEventHandler(combo_KeyPress);
            }
        }
    }

    private void dataGridViewCombo_SelectionChangeCommitted(object sender, EventArgs e)
    {
        //テーブルの変化時のイベント見直す
        wi.bShowChgDialogSeqTabVal = false;

        // The picked item is copied into the editor text, the formatted value and the cell. If
        // SelectedItem is null, ToString throws and the catch skips the rest of this block.
        DataGridViewComboBoxEditingControl editControl = sender as DataGridViewComboBoxEditingControl;
        try
        {
            editControl.EditingControlFormattedValue = editControl.SelectedItem;
            editControl.Text = editControl.SelectedItem.ToString();
            if (editControl.EditingControlDataGridView.CurrentCell != null)
            {
                editControl.EditingControlDataGridView.CurrentCell.Value = editControl.EditingControlFormattedValue;
            }
        }
        catch
        {
        }
        // Setting CurrentCell to null ends the edit, which commits the value and runs
        // CellValidating. Setting it back reselects the same cell, so the user stays in place.
        DataGridViewCell x = editControl.EditingControlDataGridView.CurrentCell;
        try
        {
            editControl.EditingControlDataGridView.CurrentCell = null;
            editControl.EditingControlDataGridView.CurrentCell = x;
        }
        catch
        {
        }
    }

    private void dataGridViewCombo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Enter or Tab ends the editing state and commits the value by resetting the current cell.
        // Arrow keys fall through both branches.
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
        {
            //Appの編集モード終了
            bCellEditing = false;
            //テーブルの値変化チェック開始
            if (dispOption.bChgValSeqTab)
            {
                // The flag is cleared and then set, so it always ends up true whenever the option
                // is on.
                wi.bShowChgDialogSeqTabVal = false;
                wi.bShowChgDialogSeqTabVal = true;
            }

            //セル編集棟Controlにてリターンまたはタブキーを押した場合操作対象のセルを移動する
            DataGridViewComboBoxEditingControl editControl = sender as DataGridViewComboBoxEditingControl;
            DataGridViewCell c = editControl.EditingControlDataGridView.CurrentCell;
            editControl.EditingControlDataGridView.CurrentCell = null;
            editControl.EditingControlDataGridView.CurrentCell = c;
        }
        else if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
        {
            // Any key other than Enter, Tab or an arrow marks editing as in progress and records
            // which cell is being typed into.
            bCellEditing = true;

            // The target grid defaults to dataGrid413Sweep and is then replaced by each checked
            // radio in turn, so the last checked one in this order wins. If only FlatCurve is
            // checked, grid stays null and no position is recorded.
            DataGridView grid = dataGrid413Sweep;
            if (radio413FlatCurve1.Checked)
            {
                grid = null;
            }
            if (radio413OverSwing1.Checked)
            {
                grid = dataGrid413Swing;
            }
            if (radio413FreqSweep1.Checked)
            {
                grid = dataGrid413Sweep;
            }
            if (radio413OddNonMultiple31.Checked)
            {
                grid = dataGrid413OddNonMultiple;
            }
            if (radio413OddMultiple31.Checked)
            {
                grid = dataGrid413OddMultiple;
            }
            if (radio413EvenHarmonics1.Checked)
            {
                grid = dataGrid413EvenHarmonics;
            }
            if (radio413Interharmonics1.Checked)
            {
                grid = dataGrid413InterHarm;
            }
            if (radio413MeisterCurve1.Checked)
            {
                grid = dataGrid413MeisterCurve;
            }

            if (grid != null)
            {
                // lastRow and lastCol take the current cell position in the table of the selected
                // 413 mode.
                lastRow = grid.CurrentCell.RowIndex;
                lastCol = grid.CurrentCell.ColumnIndex;
            }
        }
        // This runs for every key, arrows included.
        wi.bShowChgDialogGrid = false;

    }

    /// <summary>
    /// Records a value typed or picked in a registered combo cell when the cell is left while its
    /// editor is open. The value is written to the cell, added to the cell's history and used to
    /// rebuild the cell's item list.
    /// </summary>
    private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        try
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.EditingControl != null)
            {
                DataGridViewComboBoxCell curCell = grid[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
                // Cells that are not combo cells, are not registered, or are left empty are
                // ignored, so clearing a cell does not add to its history.
                if (curCell != null && inputHistory.CellInput.ContainsKey(curCell) && (!string.IsNullOrEmpty(e.FormattedValue.ToString())))
                {
                    setValueChanged();

                    String inputValueStr = e.FormattedValue.ToString();
                    DataGridViewComboBoxColumn comboCol = grid.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
                    if (comboCol != null)
                    {
                        // A combo cell's value must be among its items, or the grid raises
                        // DataError. The typed text is therefore added to the column's item list
                        // before it is assigned.
                        if (!comboCol.Items.Contains(inputValueStr))
                        {
                            comboCol.Items.Add(inputValueStr);
                        }
                    }

                    // This is a one-shot flag and is cleared here. When it is set, the text is
                    // already in the column list but is not written to the cell or the history.
                    if (this.isDatagridUpdateCansel)
                    {
                        this.isDatagridUpdateCansel = false;
                        return;
                    }

                    // The raw text is written first, then parsed, formatted and written again
                    // below in its normalized form.
                    curCell.Value = inputValueStr;

                    ReflashPictureWave();

                    double dInputValue = inputHistory.CellInput[curCell].ParseDouble(curCell.Value.ToString());
                    String inputValueStr2 = inputHistory.CellInput[curCell].ToFormatedString(dInputValue);
                    inputHistory.CellInput[curCell].AddInputHistoryValue(inputValueStr2);

                    // The item list is rebuilt the same way as in SetComboHistory: history values
                    // first, old items after them removed.
                    List<String> values = inputHistory.CellInput[curCell].GetCurrentInputValues();
                    for (int i = 0; i < values.Count; i++)
                    {
                        curCell.Items.Insert(i, values[i]);
                    }
                    while (curCell.Items.Count > values.Count)
                    {
                        curCell.Items.RemoveAt(values.Count);
                    }
                    // The cell ends up holding the formatted string that is now first in its
                    // history list.
                    if (!object.Equals(curCell.Value, inputValueStr2))
                    {
                        curCell.Value = inputValueStr2;
                    }
                }
            }
        }
        catch
        {
        }
    }

    private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        // Handling this event keeps the grid from showing its default error dialog. Cancel stays
        // false, so the failed operation is not held.
        e.Cancel = false;
    }

    #endregion

    /* ================================================ */
    /* 動作ボタン ON/OFF操作                            */
    /* ================================================ */
    #region commitEdittingComboBox

    private void commitEdittingComboBox()
    {
        // When a grid cell editor has focus, clearing CurrentCell ends the edit and runs
        // CellValidating, so the pending value is committed.
        IDataGridViewEditingControl editControl = this.ActiveControl as IDataGridViewEditingControl;
        if (editControl != null)
        {
            editControl.EditingControlDataGridView.CurrentCell = null;
        }
        // A plain combo box with focus has its current text recorded in its history.
        ComboBox combo = this.ActiveControl as ComboBox;
        if (combo != null)
        {
            SetComboHistory(combo);
        }
    }
    #endregion

    #region   checkClick
    //Checkボックスクリックで画面データの更新通知
    private void checkClick(object sender, EventArgs e)
    {
        // Marks the screen data as changed on every checkbox click, with no check of the new
        // state.
        setValueChanged();
    }
    #endregion

    #region  disableUpdate

    public void disableUpdate()
    {
        // WM_SETREDRAW with 0 stops the form from painting. It must be paired with enableUpdate,
        // or the form stays unpainted.
        FormMain.SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
    }
    #endregion

    #region  enableUpdate

    public void enableUpdate()
    {
        // WM_SETREDRAW with 1 lets the form paint again. Any changes made in between show on the
        // next repaint.
        FormMain.SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
    }
    #endregion

    /// <summary>
    /// Sets bStopClicked and, outside simulation, asks the running background workers to cancel.
    /// For an immediate-device run in 411 mode it also sends a device stop command, and otherwise
    /// it clears bRunInterHarm. enableControl runs in every case.
    /// </summary>
    public void procStop()
    {
        // bImm is true when either the DSI or the IT01 is in use.
        bool bImm = bDsiUsed || bIt01Used;
        bStopClicked = true;

        if (!bSimulation)
        {
            if (bBusy)
            {//動作中
                // CancelAsync only requests cancellation, and the worker stops when it checks for
                // it. The button is disabled before the request is made.
                this.toolButtonStop.Enabled = false;
                this.backgroundSend.CancelAsync();

            }
            if (bNextInter)
            {//移動中
                this.toolButtonStop.Enabled = false;
                this.backgroundNext.CancelAsync();

            }
            // A stop is sent to the devices only when LargeBtn411 is checked and an immediate
            // device is used. Any other case only clears bRunInterHarm.
            if (LargeBtn411.Checked && bImm==true)
            {//動作終了
                if (bDsiUsed == true)
                {
                    // During a bVariRun run, the DSI is stopped with a command string through
                    // wtPcr instead of wtDsiAbort.
                    if (bVariRun == true)
                    {
                        io.wtPcr("PROG:STAT STOP");
                    }
                    else
                    {
                        io.wtDsiAbort();    //PCR DSI
                    }
                }
                if (bIt01Used == true)
                {
                    io.wtItAbort();     //IT01
                }
            }
            else
            {
                bRunInterHarm = false;
            }
        }

        this.enableControl();
    }

    /// <summary>
    /// Same cancel and device-stop steps as procStop, with these differences: OutpOff is called in
    /// both branches, the other branch also sends the stop command string, and more commands follow
    /// the pause.
    /// </summary>
    public void procAbort()
    {
        bool bImm = bDsiUsed || bIt01Used;
        bAbortClicked = true;

        if (!bSimulation)
        {
            if (bBusy)
            {//動作中
                this.toolButtonAbort.Enabled = false;
                this.backgroundSend.CancelAsync();
            }
            if (bNextInter)
            {//移動中
                this.toolButtonAbort.Enabled = false;
                this.backgroundNext.CancelAsync();

            }
            if (LargeBtn411.Checked && bImm == true)
            {
                if (bDsiUsed == true)
                {
                    if (bVariRun == true)
                    {
                        io.wtPcr("PROG:STAT STOP");
                    }
                    else
                    {
                        io.wtDsiAbort();    //PCR DSI
                    }
                }
                if (bIt01Used == true)
                {
                    io.wtItAbort();     //IT01
                }
                OutpOff();        //PCRのReverse出力を一時停止
            }
            else
            {
                // In this branch the stop command is sent whatever device is used.
                io.wtPcr("PROG:STAT STOP");
                OutpOff();        //PCRのReverse出力を一時停止
                bRunInterHarm = false;
            }

            // The 200 ms pause, the two io.err calls and the final wave command run after either
            // branch, but never in simulation.
            System.Threading.Thread.Sleep(200);
            io.err();

            io.wtPcr("WAVE:GEN:SIN 0");
            io.err();
        }
        this.enableControl();
    }

    /* ================================================ */
    /* 411 Phase Select                                 */
    /* ================================================ */
    #region    chkRadio411PhaseSelect
    //<ラジオボタンのイベントハンドラ>

    public void chkRadio411PhaseSelect()
    {
        // The current tab index selects the VoltDips entry. The copy loop below writes entries 0
        // to 9, so VoltDips needs at least ten entries.
        int index = this.tabSeq.SelectedIndex;

        bool bLine = TTestCond.VoltDips[index].pMethod.bLine;
        bool bPhase = !bLine;

        check411PhaseSelectUa.Visible = bPhase;
        check411PhaseSelectUb.Visible = bPhase;
        check411PhaseSelectUc.Visible = bPhase;

        panel411LineVoltSelect.Visible = bLine;
        radio411PhaseSelectUab.Visible = bLine;
        radio411PhaseSelectUbc.Visible = bLine;
        radio411PhaseSelectUca.Visible = bLine;

        // While bLoad is set, the per-step values stay as loaded. Otherwise the current tab's line
        // or phase choice is copied to steps 0 to 9, except when the DSI is used, where each step
        // keeps its own.
        if (bLoad)          //bLoad ? → ロードか設定後か
        {
            //なにもしない
        }
        else
        {
            if (!bDsiUsed)  //PCRDSIは除外
            {
                for (int step = 0; step < 10; step++)
                {
                    TTestCond.VoltDips[step].pMethod.bLine = bLine; 
                }
            }
        }
        this.enableControl();           // Form02.cs
    }
    #endregion

    /* ================================================ */
    /* EN61000-4-34 Phase Select                        */
    /* ================================================ */
    #region chkRadio434PhaseSelect
    public void chkRadio434PhaseSelect()
    {
        int index = this.tabSeq.SelectedIndex;

        bool bLine = TTestCond.VoltDips16A[index].pMethod.bLine;
        bool bPhase = !bLine;

        check434PhaseSelectUa.Visible = bPhase;
        check434PhaseSelectUb.Visible = bPhase;
        check434PhaseSelectUc.Visible = bPhase;

        panel434LineVoltSelect.Visible = bLine;
        radio434PhaseSelectUab.Visible = bLine;
        radio434PhaseSelectUbc.Visible = bLine;
        radio434PhaseSelectUca.Visible = bLine;

        // Unlike the 411 version, this copy runs always, even while loading.
        for (int step = 0; step < 10; step++)
        {
            TTestCond.VoltDips16A[step].pMethod.bLine = bLine;
        }

        this.enableControl();           // Form02.cs
    }
    #endregion

    /* ================================================ */
    /* 波形パネル　構造体を変換                         */
    /* ================================================ */
    #region getWiHarmWave
    /// <summary>
    /// 構造体変換
    /// </summary>
    /// <param name="step">変換ステップ</param>
    public interHa getWiHarmWave(int step)
	{
		// Copies six fields of wi.harmWave[step] into a new interHa. step must be a valid index
		// into wi.harmWave.
		interHa interTmp = new interHa();
		interTmp.dOdr = wi.harmWave[step].dOdr;
		interTmp.dPer = wi.harmWave[step].dPer;
		interTmp.dDeg = wi.harmWave[step].dDeg;
		interTmp.dTime = wi.harmWave[step].dTime;
		interTmp.dIntv = wi.harmWave[step].dIntv;
        interTmp.bTrg = wi.harmWave[step].bTrg;
		return interTmp;
	}
    #endregion
}
}
