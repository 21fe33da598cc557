/*
 * Keeps, for one input field, a separate input history for each sequence, plus a list of default
 * values and one of factory values. It stores them through ComboBoxUtility under keys built from
 * the RegistryKey format string: index 0 for the defaults and 1 to inputArrayCount for the
 * sequences. LoadRegistory must run before GetDefaultValue, since defaultValues starts empty.
 * ChangeSeq picks the list that the history and combo methods use, and values pass through
 * ParseDouble and ToFormatedString so stored entries share one display format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talvabex
{
	public class InputHistoryData
	{
		public virtual string FormatString { get; set; }
		private System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;
		public int inputArrayCount = 1;

		public const string regNameDefault = "default{0}";
		public const string regNameInput = "{0}";
		public string RegistryKey { get; set; }
		protected const int inputMaxCount = 8;
		public int DefaultIndex { get; set; }
		protected int seqIndex = 0;

		/// <summary>
		/// One list per sequence, indexed by sequence number; seqIndex selects the active list.
		/// </summary>
		public List<string>[] InputValuesArray;

		/// <summary>
		/// Words typed in place of a number, each with the value it stands for, are checked before
		/// numeric parsing.
		/// </summary>
		protected Dictionary<string, double> parseStrings = new Dictionary<string, double>();

		protected List<string> factoryValues = new List<string>();
		protected List<string> defaultValues = new List<string>();

		public InputHistoryData(int arraycount, string format, string regkey, int defindex = 0)
		{
			inputArrayCount = arraycount;
			InputValuesArray = new List<string>[inputArrayCount];
			for (int i = 0; i < InputValuesArray.Length; i++)
			{
				InputValuesArray[i] = new List<string>();
			}
			FormatString = format;
			RegistryKey = regkey;
			DefaultIndex = defindex;
		}

		/// <summary>
		/// 標準値を返す
		/// </summary>
		/// <returns>標準値</returns>
		public string GetDefaultValue()
		{
			// defaultValues is empty until LoadRegistory runs, so calling this earlier, or with
			// DefaultIndex past the end of the defaults, throws.
			return defaultValues[DefaultIndex];
		}
		/// <summary>
		/// 標準値を返す
		/// </summary>
		/// <returns>標準値</returns>
		public double GetDefaultValueDouble()
		{
			return ParseDouble(defaultValues[DefaultIndex]);
		}

		public List<string> GetCurrentInputValues()
		{
			return InputValuesArray[seqIndex];
		}

		/// <summary>
		/// 工場出荷値を登録
		/// </summary>
		/// <param name="value">値</param>
		public void AddFactoryValue(string value)
		{
			factoryValues.Add(value);
		}
		/// <summary>
		/// 工場出荷値を登録
		/// </summary>
		/// <param name="value">値</param>
		public void AddFactoryValue(double value)
		{
			AddFactoryValue(ToFormatedString(value));
		}
		/// <summary>
		/// 文字列で入力された際に、指定した値で数値化
		/// </summary>
		/// <param name="str">入力された文字列</param>
		/// <param name="value">入力値；正規の値</param>
		public void AddParseString(string str, double value)
		{
			// A repeated word keeps its first value, and later calls for it are ignored.
			if (!parseStrings.ContainsKey(str))
			{
				parseStrings.Add(str, value);
			}
		}

		public virtual double ParseDouble(string s)
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			if (parseStrings.ContainsKey(s))
			{
				return parseStrings[s];
			}
			// Parsing, formatting with FormatString and parsing again rounds the input to the
			// shown precision; with format 0.0, "12.34" gives 12.3. Text that is neither a
			// registered word nor a number throws FormatException.
			return double.Parse(this.ToFormatedString(double.Parse(s, culture)), culture);
		}



		#region レジストリ操作関連

		/// <summary>
		/// レジストリから値を取得する。入力がない場合は、デフォルト値で初期化する。
		/// </summary>
		public void LoadRegistory()
		{
			string key = string.Format(RegistryKey, 0);
			defaultValues.Clear();
			foreach (var item in ComboBoxUtility.getRegistryValues(key, inputMaxCount, regNameDefault))
			{
				defaultValues.Add(item);
			}
			// On a first run the factory values become the defaults and are written back, so later
			// runs read them from the registry.
			if (defaultValues.Count == 0)//レジストリがない場合
			{
				defaultValues.AddRange(this.factoryValues);
				ComboBoxUtility.setRegistryValues(key, defaultValues.ToArray(), regNameDefault);
			}

			for (int i = 0; i < inputArrayCount; i++)
			{
				// Sequence i is stored at index i+1, so sequence 0 uses the key formatted with 1.
				key = string.Format(RegistryKey, i + 1);
				string v;
				bool bSv;
				bSv = false;
				InputValuesArray[i].Clear();
				foreach (var item in ComboBoxUtility.getRegistryValues(key, inputMaxCount, regNameInput))
				{
					// Impedance histories can hold words saved under the other display language,
					// and each is mapped to the current uni.High or uni.Low. For example, "高"
					// becomes uni.High when uni.High is "High", and an entry already in the list
					// is not added twice.
					if (key.Contains("Impedance")) //強弱のある拡張出力箇所の例外対処
					{
						v = item;
						bSv = false;
						// If an item matches neither language, it is kept as it was stored.
						if(item != uni.High && item != uni.Low)//表示言語の異なる値が混ざることがある
						{
							if(uni.High == "High")
							{
								if(item == "高") v = uni.High;
								if(item == "低") v = uni.Low;
							}
							else
							{
								if(item == "High") v = uni.High;
								if(item == "Low") v = uni.Low;
							}
							bSv = true;
						}
						else
						{
							v = item;
							bSv = true;
						}
						if(bSv)
						{
							bSv = false;
							for (int iRegVal = 0; iRegVal < InputValuesArray[i].Count; iRegVal++)
							{
								if (InputValuesArray[i][iRegVal] == v)
								{
									bSv = true;
									break;
								}
							}
							if(bSv == false)
								InputValuesArray[i].Add(v);
						}
					}
					else
						InputValuesArray[i].Add(item);
				}
				// A sequence with nothing stored starts as a copy of the defaults, which is
				// written back at once.
				if (InputValuesArray[i].Count == 0)//レジストリがない場合
				{
					InputValuesArray[i].AddRange(this.defaultValues);
					ComboBoxUtility.setRegistryValues(key, InputValuesArray[i].ToArray(), regNameInput);
				}
			}
		}

		/// <summary>
		/// 入力値をレジストリに書き込み
		/// </summary>
		public void SaveRegistry()
		{
			for (int i = 0; i < inputArrayCount; i++)
			{
				SaveRegistry(i);
			}

		}

		/// <summary>
		/// 入力値をレジストリに書き込み
		/// </summary>
		public void SaveRegistry(int seq)
		{
			var key = string.Format(RegistryKey, seq + 1);
			ComboBoxUtility.setRegistryValues(key, InputValuesArray[seq].ToArray(), regNameInput);
		}

		/// <summary>
		/// 工場出荷値でリセット
		/// </summary>
		public void ResetFactoryDefault()
		{
			// Each sequence list is refilled from defaultValues as last loaded from key 0, then
			// every list is saved.
			for (int i = 0; i < inputArrayCount; i++)
			{
				InputValuesArray[i].Clear();
				InputValuesArray[i].AddRange(this.defaultValues);
			}
			SaveRegistry();
		}

		#endregion

		#region 入力履歴関連

		/// <summary>
		/// 入力値を入力履歴として保存する
		/// </summary>
		/// <param name="str">文字列</param>
		public void AddInputHistoryValue(string str)
		{
			// Reformatting first makes "1.50" and "1.5" one entry under format 0.0. A matching
			// entry moves to the front instead of being duplicated, the list is cut to 8, and only
			// the current sequence is saved.
			var value = ParseDouble(str);
			var formated = ToFormatedString(value);
			int max = 8;
			if (InputValuesArray[this.seqIndex].Contains(formated))
			{
				InputValuesArray[this.seqIndex].Remove(formated);
			}
			InputValuesArray[this.seqIndex].Insert(0, formated);
			if (max > 0)
			{
				for (int i = InputValuesArray[this.seqIndex].Count; i > 8; i--)
				{
					InputValuesArray[this.seqIndex].RemoveAt(i - 1);
				}
			}
			SaveRegistry(this.seqIndex);

		}

		/// <summary>
		/// New items are inserted ahead of the old ones, and the old tail is then removed, leaving
		/// exactly the current history; the typed text is put back afterwards.
		/// </summary>
		public void SetComboItems(DataGridViewComboBoxEditingControl combo)
		{
			var str = combo.Text;
			var items = new List<string>();
			items.AddRange(this.InputValuesArray[this.seqIndex]);
			for (int i = 0; i < items.Count; i++)
			{
				combo.Items.Insert(i, items[i]);
			}
			while (combo.Items.Count > items.Count)
			{
				combo.Items.RemoveAt(items.Count);
			}
			combo.Text = str;
		}
		public void ChangeSeq(int seq)
		{
			// A seq at or above inputArrayCount is ignored, and the previous sequence stays
			// selected.
			if (seq < inputArrayCount)
			{
				seqIndex = seq;
			}
		}

		#endregion
		/// <summary>
		/// 出力とは異なる、表示専用の書式設定
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual string ToFormatedString(double value)
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			var str = value.ToString(FormatString, culture);
			return str;
		}
	}

//==============================================================4502F==
	public class InputHistory4500FData : InputHistoryData
	{
		private System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;

		public InputHistory4500FData(int arraycount, string format, string regkey, int defindex)
			: base(arraycount, format, regkey, defindex)
		{
		}

		/// <summary>
		/// 出力とは異なる、表示専用の書式設定
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override string ToFormatedString(double value)
		{
			// Values above 99.9 show as a whole number followed by "/f", so 120.0 gives "120/f".
			// Adding 0.0001 before truncating keeps 119.99999 from becoming 119.
			if (value > 99.9)
				return string.Format("{0}/f", ((int)(value + 0.0001)));
			else
				return base.ToFormatedString(value);
		}

		/// <summary>
		/// 文字列から
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public override double ParseDouble(string s)
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			var ss = s;
			if (parseStrings.ContainsKey(ss))
			{
				return parseStrings[ss];
			}
			// Text from "/" on is dropped, so "120/f" parses to 120; unlike the base version, the
			// result is not rounded to FormatString.
			if (ss.Contains("/"))
			{
				ss = s.Substring(0, ss.IndexOf("/"));
			}
			return double.Parse(ss, culture);
		}
	}
}
