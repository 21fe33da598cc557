/*
 * Tests InputHistoryData and InputHistory4500FData against a registry subkey that is unique to
 * each test instance under HKCU\Software\Talvabex.Tests. The constructor sets the thread culture
 * to invariant, so '.' is the decimal separator in both parsing and formatting. Dispose restores
 * the culture and deletes the instance's subkey. It removes the shared parent key only when no
 * other subkey is left under it.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using Talvabex;
using Xunit;

namespace Talvabex.Tests
{
    /// <summary>
    /// InputHistoryData as FormMain.setComboBoxValue registers a field: the factory values are the
    /// first history, the default is the first of them, entered values are rounded to the field's
    /// format, go to the front of that sequence's history (at most 8) and come back from the
    /// registry.
    /// </summary>
    public class InputHistoryTests : IDisposable
    {
        private const string testsKey = @"Software\Talvabex.Tests";
        private readonly string root = testsKey + @"\" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// The culture is captured before the constructor replaces it, so Dispose can put the
        /// original back.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public InputHistoryTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Registry.CurrentUser.DeleteSubKeyTree(root, false);
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(testsKey))
            {
                if (k == null || k.SubKeyCount > 0) return;
            }
            Registry.CurrentUser.DeleteSubKey(testsKey, false);
        }

        private InputHistoryData NewLevelHistory()
        {
            // The history has 10 sequences and format "0.0" (one decimal). The {0} in the key path
            // is where the sequence number goes, so each sequence keeps its own entries.
            InputHistoryData h = new InputHistoryData(10, "0.0", root + @"\Combo411\Dips\Seq{0}\Level");
            h.AddFactoryValue(70);
            h.AddFactoryValue(40);
            h.AddFactoryValue(0);
            // LoadRegistory runs after the factory values are added. A second instance built the
            // same way sees what an earlier one stored.
            h.LoadRegistory();
            return h;
        }

        [Fact]
        public void HistoryStartsFromFactoryValuesKeepsEntriesPerSequenceAndPersists()
        {
            InputHistoryData h = NewLevelHistory();
            Assert.Equal("70.0", h.GetDefaultValue());
            Assert.Equal(new[] { "70.0", "40.0", "0.0" }, h.GetCurrentInputValues().ToArray());

            h.ChangeSeq(4);
            // Under format "0.0", the input "12.34" comes back as 12.3.
            Assert.Equal(12.3, h.ParseDouble("12.34"));
            // The entries "1.04" to "9.04" round to "1.0" to "9.0", each going to the front. "40"
            // then becomes "40.0" at the front. At most 8 entries are kept, so "2.0", "1.0" and
            // all of sequence 4's factory values drop out.
            for (int i = 1; i <= 9; i++)
            {
                h.AddInputHistoryValue(i + ".04");
            }
            h.AddInputHistoryValue("40");
            Assert.Equal(new[] { "40.0", "9.0", "8.0", "7.0", "6.0", "5.0", "4.0", "3.0" }, h.GetCurrentInputValues().ToArray());

            InputHistoryData again = NewLevelHistory();
            again.ChangeSeq(4);
            Assert.Equal(new[] { "40.0", "9.0", "8.0", "7.0", "6.0", "5.0", "4.0", "3.0" }, again.GetCurrentInputValues().ToArray());
            again.ChangeSeq(0);
            Assert.Equal(new[] { "70.0", "40.0", "0.0" }, again.GetCurrentInputValues().ToArray());
            // A sequence beyond the field's count keeps the current one.
            again.ChangeSeq(10);
            Assert.Equal("70.0", again.GetCurrentInputValues()[0]);
        }

        [Fact]
        public void LevelsAboveThe4500FLimitShowAsPerFrequency()
        {
            InputHistory4500FData h = new InputHistory4500FData(10, "0.0", root + @"\Meister\Seq{0}", 0);
            // 119.99995 formats as "120/f", and "120/f" parses back to 120.0, while 99.9 stays a
            // plain number.
            Assert.Equal("120/f", h.ToFormatedString(119.99995));
            Assert.Equal(120.0, h.ParseDouble("120/f"));
            Assert.Equal("99.9", h.ToFormatedString(99.9));
        }
    }
}
