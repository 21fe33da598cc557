/*
 * Maps each ComboBox and each grid cell to the InputHistoryData behind it, and pushes histories,
 * defaults and sequence changes into those controls. Combo boxes get their items refilled on a
 * sequence change or a registry load, while cells only switch sequence and have their column items
 * edited by SetValue and SetDefaultValues. ResetFactoryDefault loads, resets and saves every
 * history, then fills the controls with defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Talvabex
{
	public class InputHistoryManager
	{
		//各入力項目で扱われる入力の選択状態
		public Dictionary<ComboBox, InputHistoryData> ComboInput = new Dictionary<ComboBox, InputHistoryData>();
		public Dictionary<DataGridViewCell, InputHistoryData> CellInput = new Dictionary<DataGridViewCell, InputHistoryData>();

		/// <summary>
		/// コンボネントの入力履歴を作成
		/// </summary>
		public void AddInputHistory(ComboBox combo, InputHistoryData input)
		{
			// A control registered twice keeps its first InputHistoryData.
			if (!ComboInput.ContainsKey(combo))
			{
				ComboInput.Add(combo, input);
			}
		}

		/// <summary>
		/// コンボネントの入力履歴を作成
		/// </summary>
		public void AddInputHistory(DataGridViewCell cell, InputHistoryData input)
		{
			if (!CellInput.ContainsKey(cell))
			{
				CellInput.Add(cell, input);
			}
		}

		public void ChangeSeq(int seq)
		{
			foreach (var kvp in ComboInput)
			{
				kvp.Value.ChangeSeq(seq);
				kvp.Key.Items.Clear();
				kvp.Key.Items.AddRange(kvp.Value.GetCurrentInputValues().ToArray());
			}
			foreach (var kvp in CellInput)
			{
				kvp.Value.ChangeSeq(seq);
			}
		}

		#region load/save
		/// <summary>
		/// レジストリから入力履歴を読み込む
		/// </summary>
		public void LoadRegistryAll()
		{
			foreach (var kvp in ComboInput)
			{
				kvp.Value.LoadRegistory();
				// After loading, every history points at sequence 0, so each combo shows the first
				// sequence's list.
				kvp.Value.ChangeSeq(0);
				kvp.Key.Items.Clear();
				kvp.Key.Items.AddRange(kvp.Value.GetCurrentInputValues().ToArray());
			}
			foreach (var kvp in CellInput)
			{
				kvp.Value.LoadRegistory();
				kvp.Value.ChangeSeq(0);
			}
		}

		#endregion
		
		/// <summary>
		/// 入力コントロールに値をセットする。
		/// </summary>
		public void SetValue(ComboBox combo, double value)
		{
			if (ComboInput.ContainsKey(combo))
				combo.Text = ComboInput[combo].ToFormatedString(value);
			else
				combo.Text = value.ToString();
		}

		/// <summary>
		/// 入力コントロールに値をセットする。
		/// </summary>
		public void SetValue(DataGridViewComboBoxCell combo, double value)
		{
			if (CellInput.ContainsKey(combo))
			{
				var newValue = CellInput[combo].ToFormatedString(value);
				var col = combo.DataGridView.Columns[combo.ColumnIndex] as DataGridViewComboBoxColumn;
				if (col != null)
				{
					// A value new to the column rebuilds the items from the values now in the
					// rows, last row first, and then appends the new value; 3 rows with 5 old
					// items end with 4 items. A value already listed is moved to the end.
					if (!col.Items.Contains(newValue))
					{
						var oldValue = new List<string>();
						for (int i = 0; i < combo.DataGridView.RowCount; i++)
						{
							oldValue.Add(string.Format("{0}", combo.DataGridView[combo.ColumnIndex, i].Value));
							col.Items.Insert(0, oldValue[i]);
						}
						for (int i = col.Items.Count, n = combo.DataGridView.RowCount; n < i; n++)
						{
							col.Items.RemoveAt(combo.DataGridView.RowCount);
						}
						col.Items.Add(newValue);
					}
					else
					{
						col.Items.Remove(newValue);
						col.Items.Add(newValue);
					}
				}
				// The value is set only once it is among the column items, since a combo cell
				// raises DataError for a value outside them.
				combo.Value = newValue;
				
			}
			else
				combo.Value = value.ToString();
		}

		/// <summary>
		/// 入力コントロールに値をセットする。
		/// </summary>
		public void SetDefaultValues()
		{
			foreach (var kvp in ComboInput)
			{
				kvp.Key.Text = kvp.Value.GetDefaultValue();
				kvp.Key.Items.Clear();
				foreach (var item in kvp.Value.GetCurrentInputValues())
				{
					kvp.Key.Items.Add(item);
				}
			}
			foreach (var kvp in CellInput)
			{
				var def = kvp.Value.GetDefaultValue();
				var col = kvp.Key.OwningColumn as DataGridViewComboBoxColumn;
				// A missing default is added to the column items before it becomes the cell value.
				if (col != null && !col.Items.Contains(def))
					col.Items.Add(def);
				kvp.Key.Value = def;
			}
		}

		/// <summary>
		/// レジストリの入力値を全て工場出荷状態にして、レジストリも書き換える
		/// </summary>
		public void ResetFactoryDefault()
		{
			// Loading first fills defaultValues, which each history's reset copies from.
			LoadRegistryAll();
			foreach (var kvp in ComboInput)
			{
				kvp.Value.ResetFactoryDefault();
				kvp.Key.Items.Clear();
			}
			foreach (var kvp in CellInput)
			{
				kvp.Value.ResetFactoryDefault();
				var column = kvp.Key.OwningColumn as DataGridViewComboBoxColumn;
				// The cell value is cleared before the column items, so no cell keeps a value its
				// column no longer lists.
				kvp.Key.Value = null;
				if (column != null)
					column.Items.Clear();
			}
			SetDefaultValues();
		}
	}

}
