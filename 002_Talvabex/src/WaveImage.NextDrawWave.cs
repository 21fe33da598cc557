/*
 * Returns the dip option of the first checked sequence after lastSeq, below slot 10, taken from
 * the dip table for the given standard; -1 means none was found or the standard is not handled.
 */
using System.Drawing.Imaging;

namespace Talvabex
{
	internal partial class WaveImage
	{
		public int getNextDrawWave(int std, int lastSeq)
		{
			int nCategory = -1;
			switch (std)
			{
				case FormMain.IEC61000411:
					// Passing -1 as lastSeq starts the scan at slot 0; 9 or higher skips it.
					for (int ix = (lastSeq + 1);ix < 10;ix++)
					{
						if (mm.aCheckSeq[ix] == true)
						{
							nCategory = mm.TTestCond.VoltDips[ix].nOption;
							break;
						}
					}
					break;
				case FormMain.IEC61000434:
					for (int ix = (lastSeq + 1);ix < 10;ix++)
					{
						if (mm.aCheckSeq[ix] == true)
						{
							nCategory = mm.TTestCond.VoltDips16A[ix].nOption;
							break;
						}
					}
					break;
				default:
					break;
			}
			return nCategory;
		}
	}
};
