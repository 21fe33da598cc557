/*
 * Checks values typed into grid cells and combo boxes before they replace stored settings. Each
 * handler takes the setting by ref, formats the old and new values with the same format, and
 * passes both to compValue. It then runs a range or allowed-value check, which may show a warning,
 * and may ask for confirmation through chgValDialog depending on the dispOption flags. An accepted
 * edit is written back through the utl conversions. The wi.bShowChgDialogGrid and
 * wi.bShowChgDialogCombo flags gate that work: once a handler sets its flag, later calls skip the
 * gated steps. bOutRangeMessage limits warnings to one until it is cleared.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace Talvabex
{
	public partial class FormMain : Form
	{

		/// <summary>
		/// Holds the DSI model name. The round-down warning shows it in place of the IT01 name when
		/// bDsiUsed is set, and dispDsiItModeltoLargBtn prints it on the large button label.
		/// </summary>
		public string modelNameDsi = "";

		/// <summary>
		/// Checks a grid cell edit against the double it came from. The order is: format both
		/// values, then, only while wi.bShowChgDialogGrid is false, run the range check, the
		/// optional confirmation and the write-back. The flag is then set, so later calls skip all
		/// three. Any parse failure restores the old value and still marks the form edited.
		/// </summary>
		public void chgProcGridValue(ref double dBefor, DataGridViewCell cAfter, int row, string sFormat, string sItem, double min, double max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			// The old text is built before the try so the catch can always restore from it.
			string oldText = string.Format(sFormat, dBefor);
			try
			{
				// A null cell value throws here and falls to the catch, which restores the old
				// value.
				string newText = cAfter.Value.ToString();
				// Removes any "/f" text from the cell before it is parsed with the current
				// culture.
				newText = newText.Replace("/f", "");
				// Reformatting with sFormat puts old and new at the same precision before
				// comparison; with "{0:f1}", an entry of 5.04 becomes "5.0".
				string sval = string.Format(sFormat, double.Parse(newText, cultureInfo));
				string message = "";
				// Turns the zero-based row into a one-based number for the message. Row 0 becomes
				// 1 and picks the first-row text, and any index of 3 or more uses the generic
				// Xth-row text.
				row++;
				if (compValue(oldText, sval))
				{
					if (!wi.bShowChgDialogGrid)
					{
						// An out-of-range entry keeps the stored value. chkOverRange has already
						// shown its warning unless an earlier one was shown.
						if (chkOverRange(sval, min, max, sFormat))
						{
							dBefor = double.Parse(oldText, cultureInfo);
						}
						else if (dispOption.bChgValSeqTab)
						{
							if (row == 1)
							{
								message = string.Format(uni.infoChange1stRow, row, sItem);
							}
							if (row == 2)
							{
								message = string.Format(uni.infoChange2ndRow, row, sItem);
							}
							if (row == 3)
							{
								message = string.Format(uni.infoChange3rdRow, row, sItem);
							}
							if (row >= 4)
							{
								message = string.Format(uni.infoChangeXthRow, row, sItem);
							}
							// Only OK writes the cell value. Cancel leaves dBefor as it was, but
							// the dialog flag below is still set.
							if (chgValDialog(message, oldText, sval) == DialogResult.OK)
							{
								dBefor = utl.CellToDbl(cAfter, dBefor);
							}
						}
						else
						{
							dBefor = utl.CellToDbl(cAfter, dBefor);
						}
						wi.bShowChgDialogGrid = true;
					}
					// bEdit is set for any changed entry, including rejected or cancelled ones.
					bEdit = true;
				}
			}
			catch
			{
				// The stored value is reparsed from its own formatted text, so it also takes on
				// the precision of sFormat.
				dBefor = double.Parse(oldText, cultureInfo);
				bEdit = true;
			}
		}

		/// <summary>
		/// Integer version of the grid handler. The typed text is parsed as a double before
		/// formatting, while the range check and write-back use the int bounds and CellToInt.
		/// </summary>
		public void chgProcGridValue(ref int nBefor, DataGridViewCell cAfter, int row, string sFormat, string sItem, int min, int max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			string oldText = string.Format(sFormat, nBefor);
			try
			{
				string newText = cAfter.Value.ToString();
				newText = newText.Replace("/f", "");
				string sval = string.Format(sFormat, double.Parse(newText, cultureInfo));
				string message = "";
				row++;
				if (compValue(oldText, sval))
				{
					if (!wi.bShowChgDialogGrid)
					{
						if (chkOverRange(sval, min, max, sFormat))
						{
							nBefor = int.Parse(oldText, cultureInfo);
						}
						else if (dispOption.bChgValSeqTab)
						{
							if (row == 1)
							{
								message = string.Format(uni.infoChange1stRow, row, sItem);
							}
							if (row == 2)
							{
								message = string.Format(uni.infoChange2ndRow, row, sItem);
							}
							if (row == 3)
							{
								message = string.Format(uni.infoChange3rdRow, row, sItem);
							}
							if (row >= 4)
							{
								message = string.Format(uni.infoChangeXthRow, row, sItem);
							}
							if (chgValDialog(message, oldText, sval) == DialogResult.OK)
							{
								nBefor = utl.CellToInt(cAfter, nBefor);
							}
						}
						else if (!wi.bShowChgDialogGrid)
						{
							nBefor = utl.CellToInt(cAfter, nBefor);
							wi.bShowChgDialogGrid = true;
						}
						wi.bShowChgDialogGrid = true;
					}
					bEdit = true;
				}
			}
			catch
			{
				nBefor = int.Parse(oldText, cultureInfo);
				bEdit = true;
			}
		}

		/// <summary>
		/// Handles a combo box edit of a double setting with no sequence number. The maximum first
		/// passes through shiftMaxValue. The range check runs even when wi.bShowChgDialogCombo is
		/// already set; a failure restores the old value and returns focus to the combo. Any
		/// exception leaves the value untouched and bEdit unset.
		/// </summary>
		public void chgProcComboValue(ref double dBefor, ComboBox cAfter, string sFormat, string sItem, double min, double max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string oldText = string.Format(sFormat, dBefor);
				string newText = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string sval = "";
				if (compValue(oldText, newText))
				{
					max = shiftMaxValue(min, max);
					if (chkOverRange(newText, min, max, sFormat))
					{
						dBefor = double.Parse(oldText, cultureInfo);
						cAfter.Select();
					}
					else if (!wi.bShowChgDialogCombo)
					{
						// With bChgValAffectOutput on, sItem itself is the dialog message rather
						// than a formatted row message.
						if (dispOption.bChgValAffectOutput)
						{
							sval = sItem;
							if (chgValDialog(sval, oldText, newText) == DialogResult.OK)
							{
								dBefor = utl.CmbToDbl(cAfter, dBefor);
							}
						}
						else
						{
							dBefor = utl.CmbToDbl(cAfter, dBefor);
						}
						wi.bShowChgDialogCombo = true;
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Integer combo handler whose confirmation setting depends on the item: the repeat-all
		/// item follows bChgValRepeatAll, and every other item follows bChgValAffectOutput.
		/// </summary>
		public void chgProcComboValue(ref int nBefor, ComboBox cAfter, string sFormat, string sItem, int min, int max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string oldText = string.Format(sFormat, nBefor);
				string newText = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string message = "";
				bool confirm = false;
				if (compValue(oldText, newText))
				{
					if (chkOverRange(newText, min, max, sFormat))
					{
						nBefor = int.Parse(oldText, cultureInfo);
						cAfter.Select();
					}
					else
					{
						if (sItem == uni.infoChgRepAll)
						{
							confirm = dispOption.bChgValRepeatAll;
						}
						else
						{
							confirm = dispOption.bChgValAffectOutput;
						}
						if (!wi.bShowChgDialogCombo)
						{
							if (confirm)
							{
								message = sItem;
								if (chgValDialog(message, oldText, newText) == DialogResult.OK)
								{
									nBefor = utl.CmbToInt(cAfter, nBefor);
								}
							}
							else
							{
								nBefor = utl.CmbToInt(cAfter, nBefor);
							}
							wi.bShowChgDialogCombo = true;
						}
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles a per-sequence double combo value; seq is zero-based and shown as seq + 1. Here
		/// the range check sits inside the wi.bShowChgDialogCombo gate, so once the flag is set
		/// only bEdit changes.
		/// </summary>
		public void chgProcComboValue(ref double dBefor, ComboBox cAfter, int seq, string sFormat, string sItem, double min, double max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string oldText = string.Format(sFormat, dBefor);
				string newText = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string message = "";
				int selectedLargeBtn = getSelectedLargeBtn();
				if (compValue(oldText, newText))
				{
					max = shiftMaxValue(min, max);
					if (!wi.bShowChgDialogCombo)
					{
						if (chkOverRange(newText, min, max, sFormat))
						{
							dBefor = double.Parse(oldText, cultureInfo);
							cAfter.Select();
						}
						else
						{
							// A fractional entry is truncated only when large button 0 is
							// selected, a DSI or IT01 is in use, the item is the interval, and the
							// sequence's nOption is below 2. For example, 12.5 has a fraction of
							// 0.5, so the warning is shown and the value becomes 12 at the
							// precision of sFormat.
							if (selectedLargeBtn == 0 && (bDsiUsed || bIt01Used) && (sItem == uni.Interval && TTestCond.VoltDips[seq].nOption < 2) && double.Parse(newText, cultureInfo) - (double)((int)double.Parse(newText, cultureInfo)) > 0.0)
							{
								// The IT01 name is the default; a DSI in use replaces it with
								// modelNameDsi.
								string modelName = "IT01-PCR-L";
								if (bDsiUsed)
								{
									modelName = modelNameDsi;
								}
								message = string.Format(uni.warnRoundDown, modelName);
								using (FormDialog formDialog = new FormDialog("Warning", message, 0, getCenter()))
								{
									formDialog.ShowDialog();
								}
								newText = string.Format(sFormat, (int)double.Parse(newText, cultureInfo));
								// The truncated text is written back to the combo because the
								// write-back below reads cAfter, not newText.
								cAfter.Text = string.Format(sFormat, newText);
							}
							if (dispOption.bChgValSeqTab)
							{
								message = string.Format(uni.infoChangeTabValue, seq + 1, sItem);
								if (chgValDialog(message, oldText, newText) == DialogResult.OK)
								{
									dBefor = utl.CmbToDbl(cAfter, dBefor);
								}
							}
							else
							{
								dBefor = utl.CmbToDbl(cAfter, dBefor);
							}
						}
						wi.bShowChgDialogCombo = true;
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Integer per-sequence combo handler. seq is incremented once here, so the message shows
		/// the one-based number directly.
		/// </summary>
		public void chgProcComboValue(ref int nBefor, ComboBox cAfter, int seq, string sFormat, string sItem, int min, int max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string oldText = string.Format(sFormat, nBefor);
				string newText = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string message = "";
				seq++;
				if (compValue(oldText, newText))
				{
					if (!wi.bShowChgDialogCombo)
					{
						if (chkOverRange(newText, min, max, sFormat))
						{
							nBefor = int.Parse(oldText, cultureInfo);
							cAfter.Select();
						}
						else
						{
							if (dispOption.bChgValSeqTab)
							{
								message = string.Format(uni.infoChangeTabValue, seq, sItem);
								if (chgValDialog(message, oldText, newText) == DialogResult.OK)
								{
									nBefor = utl.CmbToInt(cAfter, nBefor);
								}
							}
							else
							{
								nBefor = utl.CmbToInt(cAfter, nBefor);
							}
							wi.bShowChgDialogCombo = true;
						}
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Maps a High/Low combo to a stored code: 0 means High and any other value means Low. Text
		/// other than those two labels returns at once, with no change and no edit flag.
		/// </summary>
		public void chgProcComboValue(ref int nBefor, ComboBox cAfter, int seq, string sItem, int min, int max)
		{
			try
			{
				string oldText = "";
				string newText = cAfter.Text;
				string sval = "";
				if (!(newText == uni.High) && !(newText == uni.Low))
				{
					return;
				}
				seq++;
				if (nBefor == 0)
				{
					oldText = uni.High;
				}
				else
				{
					oldText = uni.Low;
				}
				if (compValue(oldText, newText))
				{
					if (dispOption.bChgValSeqTab)
					{
						if (!wi.bShowChgDialogCombo)
						{
							sval = string.Format(uni.infoChangeTabValue, seq, sItem);
							if (chgValDialog(sval, oldText, newText) == DialogResult.OK)
							{
								oldText = newText;
							}
							wi.bShowChgDialogCombo = true;
						}
					}
					else if (!wi.bShowChgDialogCombo)
					{
						oldText = newText;
						wi.bShowChgDialogCombo = true;
					}
					// If the dialog is cancelled, oldText still holds the old level, so the stored
					// code stays the same.
					if (oldText == uni.High)
					{
						nBefor = 0;
					}
					else
					{
						nBefor = 1;
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Accepts only the discrete values listed in sVal, separated by semicolons, for example
		/// "50;60". Values are compared after formatting with sFormat. allowedTexts holds three
		/// entries, so sVal is expected to hold at most three values.
		/// </summary>
		public void chgProcComboValue(ref double dBefor, ComboBox cAfter, string sFormat, string sItem, string sVal)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string oldText = string.Format(sFormat, dBefor);
				string newText = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string message = "";
				bool allowed = false;
				string[] allowedTexts = new string[]
				{
					"",
					"",
					""
				};
				int count = 0;
				if (compValue(oldText, newText))
				{
					// An sVal without a semicolon skips the whole check, leaving only bEdit set.
					if (sVal.Contains(";"))
					{
						string[] values = sVal.Split(new char[]
						{
							';'
						});
						count = values.Length;
						for (int i = 0; i < count; i++)
						{
							// Each allowed value is reformatted with sFormat, so the match below
							// compares texts at the same precision as newText.
							allowedTexts[i] = string.Format(sFormat, double.Parse(values[i], cultureInfo));
						}
						for (int i = 0; i < count; i++)
						{
							if (newText == allowedTexts[i])
							{
								allowed = true;
								break;
							}
						}
						if (allowed)
						{
							if (dispOption.bChgValAffectOutput)
							{
								message = string.Format(uni.infoChangeFreq, sItem);
								if (chgValDialog(message, oldText, newText) == DialogResult.OK)
								{
									// The accepted value is parsed straight from the combo text,
									// so it keeps any digits beyond the precision of sFormat.
									dBefor = double.Parse(cAfter.Text, cultureInfo);
								}
							}
							else
							{
								dBefor = double.Parse(cAfter.Text, cultureInfo);
							}
							wi.bShowChgDialogCombo = true;
						}
						else
						{
							string[] messageParts = new string[]
							{
								"",
								""
							};
							// Builds the two halves of the warning. With three values the first
							// two are joined, so "50;60;70" gives "50, 60" and "70"; with two
							// values each half takes one.
							if (count > 2)
							{
								messageParts[0] = string.Format(sFormat, allowedTexts[0]) + ", ";
								messageParts[0] += string.Format(sFormat, allowedTexts[1]);
								messageParts[1] = string.Format(sFormat, allowedTexts[2]);
							}
							else
							{
								messageParts[0] = string.Format(sFormat, allowedTexts[0]);
								messageParts[1] = string.Format(sFormat, allowedTexts[1]);
							}
							message = string.Format(uni.warnSet2Value, messageParts[0], messageParts[1]);
							// The warning appears only if no out-of-range warning has been shown
							// yet; chkOverRange and the other handlers set the same
							// bOutRangeMessage flag.
							if (!bOutRangeMessage)
							{
								using (FormDialog formDialog = new FormDialog("Warning", message, 0, getCenter()))
								{
									formDialog.ShowDialog();
									bOutRangeMessage = true;
									dBefor = double.Parse(oldText, cultureInfo);
								}
							}
						}
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Per-sequence version of the discrete-value check, with room for four allowed values and
		/// confirmation governed by bChgValSeqTab. The warning text also receives the one-based
		/// sequence number.
		/// </summary>
		public void chgProcComboValue(ref double dBefor, ComboBox cAfter, int seq, string sFormat, string sItem, string sVal)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string oldText = string.Format(sFormat, dBefor);
				string newText = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string message = "";
				seq++;
				bool allowed = false;
				string[] allowedTexts = new string[]
				{
					"",
					"",
					"",
					""
				};
				int count = 0;
				if (compValue(oldText, newText))
				{
					if (sVal.Contains(";"))
					{
						string[] values = sVal.Split(new char[]
						{
							';'
						});
						count = values.Length;
						for (int i = 0; i < count; i++)
						{
							allowedTexts[i] = string.Format(sFormat, double.Parse(values[i], cultureInfo));
						}
						for (int i = 0; i < count; i++)
						{
							if (newText == allowedTexts[i])
							{
								allowed = true;
								break;
							}
						}
						if (allowed)
						{
							if (dispOption.bChgValSeqTab)
							{
								message = string.Format(uni.infoChangeTabValue, seq, sItem);
								if (chgValDialog(message, oldText, newText) == DialogResult.OK)
								{
									dBefor = double.Parse(cAfter.Text, cultureInfo);
								}
							}
							else
							{
								dBefor = double.Parse(cAfter.Text, cultureInfo);
							}
							wi.bShowChgDialogCombo = true;
						}
						else
						{
							string[] messageParts = new string[]
							{
								"",
								""
							};
							// Four values split as "a, b, c" and "d", three as "a, b" and "c", and
							// two as one each.
							if (count > 3)
							{
								messageParts[0] = string.Format(sFormat, allowedTexts[0]) + ", ";
								messageParts[0] += string.Format(sFormat, allowedTexts[1]) + ", ";
								messageParts[0] += string.Format(sFormat, allowedTexts[2]);
								messageParts[1] = string.Format(sFormat, allowedTexts[3]);
							}
							else if (count > 2)
							{
								messageParts[0] = string.Format(sFormat, allowedTexts[0]) + ", ";
								messageParts[0] += string.Format(sFormat, allowedTexts[1]);
								messageParts[1] = string.Format(sFormat, allowedTexts[2]);
							}
							else
							{
								messageParts[0] = string.Format(sFormat, allowedTexts[0]);
								messageParts[1] = string.Format(sFormat, allowedTexts[1]);
							}
							message = string.Format(uni.warnLevelDsiIt, messageParts[0], messageParts[1], seq);
							if (!bOutRangeMessage)
							{
								using (FormDialog formDialog = new FormDialog("Warning", message, 0, getCenter()))
								{
									formDialog.ShowDialog();
									bOutRangeMessage = true;
									dBefor = double.Parse(oldText, cultureInfo);
								}
							}
						}
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Per-sequence double handler whose check, through the six-argument chkOverRange, accepts
		/// the special values nval or pval, or a whole number from min to max.
		/// </summary>
		public void chgProcComboValue(ref double dBefor, ComboBox cAfter, int seq, string sFormat, string sItem, double nval, double pval, double min, double max)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string text = string.Format(sFormat, dBefor);
				string text2 = string.Format(sFormat, double.Parse(cAfter.Text, cultureInfo));
				string text3 = "";
				seq++;
				if (compValue(text, text2))
				{
					if (!wi.bShowChgDialogCombo)
					{
						if (chkOverRange(text2, nval, pval, min, max, sFormat))
						{
							dBefor = double.Parse(text, cultureInfo);
							cAfter.Select();
						}
						else
						{
							if (dispOption.bChgValSeqTab)
							{
								text3 = string.Format(uni.infoChangeTabValue, seq, sItem);
								if (chgValDialog(text3, text, text2) == DialogResult.OK)
								{
									dBefor = utl.CmbToDbl(cAfter, dBefor);
								}
							}
							else
							{
								dBefor = utl.CmbToDbl(cAfter, dBefor);
							}
							wi.bShowChgDialogCombo = true;
						}
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Acts only when sVal contains "x3"; the value must then be a multiple of three from 3 to
		/// 999. For example, 12 passes, 13 fails because 13 % 3 is 1, and 1000 fails the upper
		/// bound. int.Parse throws on text such as "12.0", which ends in the empty catch with
		/// nothing changed.
		/// </summary>
		public void chgProcComboValue(ref int nBefor, ComboBox cAfter, int seq, string sFormat, string sItem, string sVal)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			try
			{
				string text = string.Format(sFormat, nBefor);
				string text2 = string.Format(sFormat, int.Parse(cAfter.Text, cultureInfo));
				string text3 = "";
				seq++;
				int num = 3;
				int num2 = 999;
				if (compValue(text, text2))
				{
					if (sVal.Contains("x3"))
					{
						int num3 = int.Parse(text2, cultureInfo);
						if (num3 < num || num3 > num2 || num3 % 3 > 0)
						{
							text3 = string.Format(uni.warnRepeatIt01, seq) + "   ";
							if (!bOutRangeMessage)
							{
								using (FormDialog formDialog = new FormDialog("Warning", text3, 0, getCenter()))
								{
									formDialog.ShowDialog();
									bOutRangeMessage = true;
									nBefor = int.Parse(text, cultureInfo);
								}
							}
						}
						else
						{
							if (dispOption.bChgValSeqTab)
							{
								text3 = string.Format(uni.infoChangeTabValue, seq, sItem);
								if (chgValDialog(text3, text, text2) == DialogResult.OK)
								{
									nBefor = int.Parse(cAfter.Text, cultureInfo);
								}
							}
							else
							{
								nBefor = int.Parse(cAfter.Text, cultureInfo);
							}
							wi.bShowChgDialogCombo = true;
						}
					}
					bEdit = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Widens the int bounds to double and shares the warning logic.
		/// </summary>
		public bool chkOverRange(string sval, int min, int max, string sFormat)
		{
			return chkOverRange(sval, (double)min, (double)max, sFormat);
		}

		/// <summary>
		/// Returns true when sval parses outside min..max. The warning is shown only while
		/// bOutRangeMessage is false, so later out-of-range results return true silently.
		/// bOverRange is cleared on every call and takes the result only when bRunClicked is set.
		/// </summary>
		public bool chkOverRange(string sval, double min, double max, string sFormat)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			string text = string.Format(sFormat, min);
			string text2 = string.Format(sFormat, max);
			double num = double.Parse(sval, cultureInfo);
			bool result = false;
			bOverRange = false;
			if (num < min || num > max)
			{
				string text3 = string.Format(uni.warnSetMintoMax, text, text2);
				if (!bOutRangeMessage)
				{
					using (FormDialog formDialog = new FormDialog("Warning", text3, 0, getCenter()))
					{
						formDialog.ShowDialog();
						bOutRangeMessage = true;
					}
				}
				result = true;
			}
			if (bRunClicked)
			{
				bOverRange = result;
			}
			return result;
		}

		/// <summary>
		/// Flags a value outside min..max unless it equals the formatted mns or pls text, and flags
		/// any value within min..max that has a positive fraction. With min 1 and max 10, both 2.5
		/// and 12 are flagged and 4 is not. An in-range -2.5 leaves -0.5 and is not flagged. min
		/// and max are shown without decimals.
		/// </summary>
		public bool chkOverRange(string sval, double mns, double pls, double min, double max, string sFormat)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			string text = string.Format(sFormat, mns);
			string text2 = string.Format(sFormat, pls);
			string text3 = string.Format("{0:f0}", min);
			string text4 = string.Format("{0:f0}", max);
			double num = double.Parse(sval, cultureInfo);
			bool flag = false;
			bOverRange = false;
			if (!(sval == text2) && !(sval == text))
			{
				if (num < min || num > max)
				{
					flag = true;
				}
			}
			if (num >= min && num <= max)
			{
				double num2 = num - (double)((int)num);
				if (num2 > 0.0)
				{
					flag = true;
				}
			}
			if (flag)
			{
				string arg = string.Format("{0}, {1}", text, text2);
				string text5 = string.Format(uni.warnSetValorMintoMax, new object[]
				{
					arg,
					text3,
					text4
				});
				if (!bOutRangeMessage)
				{
					using (FormDialog formDialog = new FormDialog("Warning", text5, 0, getCenter()))
					{
						formDialog.ShowDialog();
						bOutRangeMessage = true;
					}
				}
			}
			if (bRunClicked)
			{
				bOverRange = flag;
			}
			return flag;
		}

		public double shiftMaxValue(double min, double max)
		{
			// Scales the bounds to tenths; the added 0.0001 makes a value stored just below its
			// decimal, such as 152.499999, still truncate to 1525.
			int num = (int)(min * 10.0 + 0.0001);
			int num2 = (int)(max * 10.0 + 0.0001);
			// Only the bound pairs 50.0–152.5, 10.0–152.5 and 0.0–215.5 change, and only when
			// gVoltageRange is 200. The new maximum is 305, which large button 3 raises to 360,
			// button 6 to 431, and button 0 with a DSI or IT01 sets to 288.
			if ((num == 500 && num2 == 1525) || (num == 100 && num2 == 1525) || (num == 0 && num2 == 2155))
			{
				int selectedLargeBtn = getSelectedLargeBtn();
				if (gVoltageRange == 200)
				{
					max = 305.0;
					if (selectedLargeBtn == 0)
					{
						if (bDsiUsed || bIt01Used)
						{
							max = 288.0;
						}
					}
					if (selectedLargeBtn == 3)
					{
						max = 360.0;
					}
					if (selectedLargeBtn == 6)
					{
						max = 431.0;
					}
				}
			}
			return max;
		}

		/// <summary>
		/// Adds 30 degrees and wraps once past 359, so 340 gives 10; the result carries the
		/// uni.AngleAB suffix.
		/// </summary>
		public string convLineAnbgle(int nAngle)
		{
			int num = nAngle + 30;
			if (num > 359)
			{
				num -= 360;
			}
			string result = string.Format("{0} {1}", num, uni.AngleAB);
			return result;
		}

		/// <summary>
		/// Picks the large-button label in priority order: a connected DSI, then a connected IT01,
		/// then simulation, else blank. In simulation with both in use, the DSI text wins because
		/// it is assigned last. The label is then right-aligned inside LargeBtn411, 2 pixels from
		/// the top.
		/// </summary>
		public void dispDsiItModeltoLargBtn()
		{
			string text = "";
			labelDsiIt.Text = "";
			if (bDsiUsed && bConnectDsi)
			{
				// Breaks the line after every "DSI" in the model name.
				text = modelNameDsi.Replace("DSI", "DSI\r\n");
				labelDsiIt.Text = text;
			}
			else if (bIt01Used && bConnectItAll)
			{
				labelDsiIt.Text = "IT01\r\n-PCR";
			}
			else if (bSimulation)
			{
				if (bIt01Used)
				{
					labelDsiIt.Text = "Sim\r\nIT01";
				}
				if (bDsiUsed)
				{
					labelDsiIt.Text = "Sim\r\nDSI";
				}
			}
			else
			{
				labelDsiIt.Text = "";
			}
			int width = LargeBtn411.Width;
			int width2 = labelDsiIt.Width;
			labelDsiIt.Location = new Point(width - width2, 2);
		}

		/// <summary>
		/// Returns 50 pixels unless the text, measured in the form's font, is wider; then it
		/// returns that width plus 8, so a 62-pixel text gives 70.
		/// </summary>
		public int getToolButtomWidth(ToolStripButton btn)
		{
			int result = 50;
			Size size = TextRenderer.MeasureText(btn.Text, Font);
			if (size.Width > 50)
			{
				result = size.Width + 8;
			}
			return result;
		}
	}
}
