/*
 * Writes a condition set to a temporary XML file with XmlTTestCond and reads it back, checking
 * that each field set comes back. It also checks that comma decimal points in the file read as the
 * same numbers. When the file's FileType is changed, Read must return -2 and fill neither the
 * conditions nor the kind. The second test edits the SeqNo attributes of the saved XML and expects
 * Read to place each section's element, trigger flags included, by that attribute rather than by
 * its position. Each test instance uses its own file name, which Dispose deletes.
 */
using System;
using System.IO;
using System.Xml;
using Talvabex;
using Xunit;

namespace Talvabex.Tests
{
    /// <summary>
    /// XmlTTestCond: a condition set written to a file reads back the same; a file of another
    /// type is refused and leaves the conditions as they were; each sequence, triggers included,
    /// lands in the slot its SeqNo names.
    /// </summary>
    public class ConditionFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance gives each test its own file, because xUnit builds a fresh
        /// instance for every test.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "talvabex-cond-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            if (File.Exists(path)) File.Delete(path);
        }

        /// <summary>
        /// Every condition set here starts from InitTestCond, so any field the test does not set
        /// keeps what InitTestCond gives it. The refused-file case relies on that being 0.0 for
        /// dNomVolt.
        /// </summary>
        private static structTTestCond NewCond()
        {
            structTTestCond c = new structTTestCond();
            XmlTTestCond.InitTestCond(ref c);
            return c;
        }

        [Fact]
        public void WrittenConditionsReadBackAndOtherFileTypesAreRefused()
        {
            structTTestCond cond = NewCond();
            // Values go into different standard slots and different sequence indexes, so a slot or
            // sequence mix-up on read shows as a wrong value.
            cond.nClass[FormMain.IEC61000411] = 3;
            cond.sName[FormMain.IEC61000411] = "Class 3";
            cond.dNomVolt[FormMain.IEC61000411] = 230.0;
            cond.dNomFreq[FormMain.IEC61000428] = 60.0;
            cond.nRepeatAll[FormMain.IEC61000434] = 5;
            cond.VoltDips[3].bChecked = true;
            cond.VoltDips[3].nOption = 2;
            cond.VoltDips[3].dLevel = 40.5;
            cond.VoltDips[3].nAngle = 270;
            cond.VoltDips[3].pMethod.bLine = true;
            // Only sequence 3 gets trigger 2. The later check that sequence 4's trigger 2 is false
            // catches flags spilling into the next sequence.
            cond.VoltDips[3].bTrg[2] = true;
            cond.FreqVari[9].dDuration = 12.25;
            // The kind travels by ref. backKind starts at -1, so a Read that left it untouched
            // fails the check against IEC61000428.
            int kind = FormMain.IEC61000428;

            // A result of 0 is what the test expects from a successful Write or Read.
            Assert.Equal(0, new XmlTTestCond().Write(path, ref cond, ref kind));

            structTTestCond back = NewCond();
            int backKind = -1;
            Assert.Equal(0, new XmlTTestCond().Read(path, ref back, ref backKind));
            Assert.Equal(FormMain.IEC61000428, backKind);
            Assert.Equal(3, back.nClass[FormMain.IEC61000411]);
            Assert.Equal("Class 3", back.sName[FormMain.IEC61000411]);
            Assert.Equal(230.0, back.dNomVolt[FormMain.IEC61000411]);
            Assert.Equal(60.0, back.dNomFreq[FormMain.IEC61000428]);
            Assert.Equal(5, back.nRepeatAll[FormMain.IEC61000434]);
            Assert.True(back.VoltDips[3].bChecked);
            Assert.Equal(2, back.VoltDips[3].nOption);
            Assert.Equal(40.5, back.VoltDips[3].dLevel);
            Assert.Equal(270, back.VoltDips[3].nAngle);
            Assert.True(back.VoltDips[3].pMethod.bLine);
            Assert.True(back.VoltDips[3].bTrg[2]);
            Assert.False(back.VoltDips[4].bTrg[2]);
            Assert.Equal(12.25, back.FreqVari[9].dDuration);

            // Written on a PC whose decimal point is a comma: the same values.
            File.WriteAllText(path, File.ReadAllText(path).Replace("\"40.5\"", "\"40,5\"").Replace("\"12.25\"", "\"12,25\""));
            // back is rebuilt before the reread, so values left by the first Read cannot satisfy
            // the asserts.
            back = NewCond();
            Assert.Equal(0, new XmlTTestCond().Read(path, ref back, ref backKind));
            Assert.Equal(40.5, back.VoltDips[3].dLevel);
            Assert.Equal(12.25, back.FreqVari[9].dDuration);

            // Another file type: -2, and nothing is taken from it.
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // Only /root/FileInfo/FileType changes. Every value checked above is still in the
            // file, so a Read that ignored the type would fill other.
            doc.SelectSingleNode("/root/FileInfo/FileType").InnerText = "Dravanix2TestResult";
            doc.Save(path);
            structTTestCond other = NewCond();
            int otherKind = -1;
            // otherKind staying -1 and dNomVolt staying at the InitTestCond value show that
            // nothing was copied, not even the kind.
            Assert.Equal(-2, new XmlTTestCond().Read(path, ref other, ref otherKind));
            Assert.Equal(-1, otherKind);
            Assert.Equal(0.0, other.dNomVolt[FormMain.IEC61000411]);
        }
            [Fact]
        public void TriggersFollowTheSequenceNumberTheFileGives()
        {
            // Trigger 1 is set on sequence 0 of all seven sections and on no sequence 5.
            structTTestCond cond = NewCond();
            cond.VoltDips[0].bTrg[1] = true;
            cond.VoltFluct[0].bTrg[1] = true;
            cond.Ripple[0].bTrg[1] = true;
            cond.Unbalance[0].bTrg[1] = true;
            cond.FreqVari[0].bTrg[1] = true;
            cond.DcVoltDips[0].bTrg[1] = true;
            cond.VoltDips16A[0].bTrg[1] = true;
            int kind = 0;
            Assert.Equal(0, new XmlTTestCond().Write(path, ref cond, ref kind));

            // The first element of each section says it is sequence 5, the sixth that it is 0.
            string[] sections = { "VoltDips", "VoltFluct", "Ripple", "Unbalance", "FreqVari", "DcVoltDips", "VoltDips16A" };
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (string name in sections)
            {
                // SelectNodes gives elements in document order. The test takes the first as
                // sequence 0 and the sixth as sequence 5, and swaps their SeqNo values.
                XmlNodeList seqs = doc.SelectNodes("//" + name);
                ((XmlElement)seqs[0]).SetAttribute("SeqNo", "5");
                ((XmlElement)seqs[5]).SetAttribute("SeqNo", "0");
            }
            doc.Save(path);

            // If Read places by SeqNo, the element carrying trigger 1 now says 5, so index 5 gets
            // the flag and index 0 gets the cleared flags of the element that now says 0.
            structTTestCond back = NewCond();
            Assert.Equal(0, new XmlTTestCond().Read(path, ref back, ref kind));
            bool[][] trg5 = { back.VoltDips[5].bTrg, back.VoltFluct[5].bTrg, back.Ripple[5].bTrg, back.Unbalance[5].bTrg,
                              back.FreqVari[5].bTrg, back.DcVoltDips[5].bTrg, back.VoltDips16A[5].bTrg };
            bool[][] trg0 = { back.VoltDips[0].bTrg, back.VoltFluct[0].bTrg, back.Ripple[0].bTrg, back.Unbalance[0].bTrg,
                              back.FreqVari[0].bTrg, back.DcVoltDips[0].bTrg, back.VoltDips16A[0].bTrg };
            for (int k = 0; k < sections.Length; k++)
            {
                // The section name is the assert message, so a failure names the section that was
                // misplaced.
                Assert.True(trg5[k][1], sections[k]);
                Assert.False(trg0[k][1], sections[k]);
            }
        }
    }
}
