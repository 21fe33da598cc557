/*
 * Converts a test-condition record to and from the XML document `doc` held by the XmlConvert base.
 * Read loads a file into `doc` and then runs Convert in read mode; Write runs Convert in write
 * mode and then saves `doc`. Both directions therefore follow the same sequence of GetNode and
 * Convert calls, and that sequence defines the file layout. Convert checks the FileInfo header and
 * handles Kind, then passes each standard's section to its own ConvertXXX method inside a separate
 * try. Each section handles that standard's slot in the shared per-standard arrays, then ten
 * numbered sequences. InitTestCond is static, does not touch `doc`, and refills the sequence
 * arrays with default entries.
 */
using Ivi.Visa.Interop;
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Talvabex
{
    /// <summary>
    /// Inherits `doc`, GetNode and the typed Convert overloads from XmlConvert, and passes every
    /// value through them with a ConvertType that selects the direction.
    /// </summary>
    public class XmlTTestCond : XmlConvert
    {
        /// <summary>
        /// Expected content of FileInfo/FileType. Convert stops with -2 when a loaded file holds
        /// any other string here.
        /// </summary>
        public const string fileType = "Dravanix2TestCondition";
        /// <summary>
        /// Written into FileInfo/FileVersion. On read, the file's value goes into a local and is
        /// never compared, so a different version still loads.
        /// </summary>
        public const string fileVer = "1.0";

        private System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Returns -1 when the file cannot be opened or parsed, or when any other exception
        /// escapes, because the empty catch swallows it. Otherwise it returns Convert's result: -2
        /// for a wrong FileType and 0 for success. `kind` receives the TestCondition/Kind value.
        /// </summary>
        public int Read(string filepath, ref structTTestCond data, ref int kind)
        {
            // Stays -1 unless Convert returns, so every caught exception yields -1.
            int rev = -1;

            System.Xml.XmlReaderSettings s = new System.Xml.XmlReaderSettings();
            // Document conformance makes the reader reject input that is not a well-formed
            // document with a single root element.
            s.ConformanceLevel = System.Xml.ConformanceLevel.Document;

            try
            {
                // FileShare.Read lets other readers open the file while it is loaded, but blocks
                // writers.
                using (System.IO.FileStream stream = new System.IO.FileStream(filepath,
                System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, s))
                    {
                        // `doc` must be filled before Convert runs, because read mode looks up the
                        // root and every child in this loaded tree.
                        doc.Load(reader);
                        rev = Convert(XmlConvert.ConvertType.Read, ref data, ref kind);
                    }
                }
            }
            catch
            {
            }

            return rev;
        }

        /// <summary>
        /// Returns -1 if the file cannot be created or if an exception escapes Convert or Save.
        /// Otherwise it returns Convert's result. `data` and `kind` are the values passed in for
        /// writing.
        /// </summary>
        public int Write(string filepath, ref structTTestCond data, ref int kind)
        {
            int rev = -1;

            System.Xml.XmlWriterSettings s = new System.Xml.XmlWriterSettings();
            s.ConformanceLevel = System.Xml.ConformanceLevel.Document;
            // Indentation only affects layout. Read parses the file the same way either way.
            s.Indent = true;

            try
            {
                // FileMode.Create truncates an existing file before Convert runs, so a later
                // exception leaves a truncated or partial file behind while the method returns -1.
                using (System.IO.FileStream stream = new System.IO.FileStream(filepath,
                System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, s))
                    {
                        // Convert must fill `doc` before Save. Reversing these two lines would
                        // write out whatever `doc` held before.
                        rev = Convert(XmlConvert.ConvertType.Write, ref data, ref kind);
                        doc.Save(writer);
                    }
                }
            }
            catch
            {
            }

            return rev;
        }


        /// <summary>
        /// Returns 0 once all sections have been attempted, or -2 as soon as the FileType check
        /// fails. In that case Kind and the standard sections are left unprocessed.
        /// </summary>
        public int Convert(XmlConvert.ConvertType type, ref structTTestCond data, ref int kind)
        {
            // root
            System.Xml.XmlElement rootNode = GetNode(type, doc, "root", -1);

            // FileInfo
            System.Xml.XmlElement fileInfoNode = GetNode(type, rootNode, "FileInfo", -1);
            String file_Type = fileType;
            // `file_Type` starts as the expected constant. In write mode that is the value stored;
            // in read mode it is replaced by the file's text before the comparison below.
            Convert(type, GetNode(type, fileInfoNode, "FileType", -1), ref file_Type);
            // Example: a file whose FileType holds any other string returns -2 here, before the
            // Kind element is processed.
            if (fileType != file_Type) return -2;
            String file_Ver = fileVer;
            Convert(type, GetNode(type, fileInfoNode, "FileVersion", -1), ref file_Ver);

            // TestCondition
            System.Xml.XmlElement testConditionNode = GetNode(type, rootNode, "TestCondition", -1);
            // Kind travels through the caller's `ref int` rather than through `data`.
            Convert(type, GetNode(type, testConditionNode, "Kind", -1), ref kind);

            // IEC61000-4-11
            try
            {
                // Each section has its own try with an empty catch. An exception partway through a
                // section abandons the rest of that section only, and any values converted before
                // the failure stay in place. The FormMain constant selects which slot of the
                // shared per-standard arrays the section uses.
                Convert411(type, data, FormMain.IEC61000411, testConditionNode);
            }
            catch { }

            // IEC61000-4-13
            try
            {
                Convert413(type, data, FormMain.IEC61000413, testConditionNode);
            }
            catch { }

            // IEC61000-4-14
            try
            {
                Convert414(type, data, FormMain.IEC61000414, testConditionNode);
            }
            catch { }

            // IEC61000-4-17
            try
            {
                Convert417(type, data, FormMain.IEC61000417, testConditionNode);
            }
            catch { }

            // IEC61000-4-27
            try
            {
                Convert427(type, data, FormMain.IEC61000427, testConditionNode);
            }
            catch { }

            // IEC61000-4-28
            try
            {
                Convert428(type, data, FormMain.IEC61000428, testConditionNode);
            }
            catch { }

            // IEC61000-4-29
            try 
            {
                Convert429(type, data, FormMain.IEC61000429, testConditionNode);
            }
            catch { }

            // IEC61000-4-34
            try
            {
                Convert434(type, data, FormMain.IEC61000434, testConditionNode);
            }
            catch { }

            // Section failures have already been swallowed above, so reaching this line reports
            // success regardless of how many sections completed.
            return 0;
        }

        /// <summary>
        /// Indexes 0 through 9 of every per-sequence array, so each array in `data` must already be
        /// allocated with at least ten elements, or this throws. Existing entries are replaced, and
        /// earlier values in those slots are lost.
        /// </summary>
        public static void InitTestCond(ref structTTestCond data)
        {
            for (int i = 0; i < 10; i++)
            {
                data.VoltDips[i] = new structTTestCond_4_11();
                data.FlatCurve[i] = new structTTestCond_4_13_FlatCurve();
                data.OverSwing[i] = new structTTestCond_4_13_OverSwing();
                data.FreqSweepDatail[i] = new structTTestCond_4_13_InterDatail();
                data.FreqSweepGrid[i] = new structTTestCond_4_13_InterGrid();
                data.OddNon3xHarm[i] = new structTTestCond_4_13_EvenOdd();
                data.Odd3xHarm[i] = new structTTestCond_4_13_EvenOdd();
                data.EvenHarm[i] = new structTTestCond_4_13_EvenOdd();
                data.InterHarmDatail[i] = new structTTestCond_4_13_InterDatail();
                data.InterHarmGrid[i] = new structTTestCond_4_13_InterGrid();
                data.MeisterDatail[i] = new structTTestCond_4_13_InterDatail();
                data.MeisterGrid[i] = new structTTestCond_4_13_InterGrid();
                data.VoltFluct[i] = new structTTestCond_4_14();
                data.Ripple[i] = new structTTestCond_4_17();
                data.Unbalance[i] = new structTTestCond_4_27();
                data.FreqVari[i] = new structTTestCond_4_28();
                data.DcVoltDips[i] = new structTTestCond_4_29();
                data.VoltDips16A[i] = new structTTestCond_4_34();
            }
        }

        /// <summary>
        /// Each ConvertXXX method handles the same six per-standard fields (Class, Name, NormVolt,
        /// NormFreq, RepeatAll, SeqEndOutOff) at index IEC61000411. It then handles ten VoltDips
        /// elements, addressed by position 0 through 9.
        /// </summary>
        private void Convert411(XmlConvert.ConvertType type, structTTestCond data, int IEC61000411, XmlElement ttnode)
        {
            System.Xml.XmlElement node = GetNode(type, ttnode, "IEC61000-4-11", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000411]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000411]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000411]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000411]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000411]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000411]);

            for (int i = 0; i < 10; i++)
            {
                // The last argument picks the i-th VoltDips element, while -1 is used above for
                // single children.
                System.Xml.XmlElement node2 = GetNode(type, node, "VoltDips", i);
                int seqno = i;
                // `seqno` defaults to the loop position and is then passed through the SeqNo
                // element. In read mode the file's SeqNo decides which array slot receives the
                // values. For example, the third element holding SeqNo 7 fills VoltDips[7]. A
                // SeqNo outside the array bounds throws and ends this section.
                Convert(type, node2, "SeqNo", ref seqno);

                Convert(type, node2, "Checked", ref data.VoltDips[seqno].bChecked);
                Convert(type, node2, "Option", ref data.VoltDips[seqno].nOption);
                Convert(type, node2, "UT", ref data.VoltDips[seqno].dUT);
                Convert(type, node2, "Level", ref data.VoltDips[seqno].dLevel);
                Convert(type, node2, "Angle", ref data.VoltDips[seqno].nAngle);
                Convert(type, node2, "Cycle", ref data.VoltDips[seqno].dCycle);
                Convert(type, node2, "Dips", ref data.VoltDips[seqno].dDips);
                Convert(type, node2, "Fall", ref data.VoltDips[seqno].dFall);
                Convert(type, node2, "Reduced", ref data.VoltDips[seqno].dReduced);
                Convert(type, node2, "Rise", ref data.VoltDips[seqno].dRise);
                Convert(type, node2, "Interval", ref data.VoltDips[seqno].dInterval);
                Convert(type, node2, "Repeat", ref data.VoltDips[seqno].nRepeat);
                // The seven pMethod flags are stored as separate sibling elements of the sequence
                // element, not in a nested node.
                Convert(type, node2, "Line", ref data.VoltDips[seqno].pMethod.bLine);
                Convert(type, node2, "Ua", ref data.VoltDips[seqno].pMethod.bUa);
                Convert(type, node2, "Ub", ref data.VoltDips[seqno].pMethod.bUb);
                Convert(type, node2, "Uc", ref data.VoltDips[seqno].pMethod.bUc);
                Convert(type, node2, "Uab", ref data.VoltDips[seqno].pMethod.bUab);
                Convert(type, node2, "Ubc", ref data.VoltDips[seqno].pMethod.bUbc);
                Convert(type, node2, "Uca", ref data.VoltDips[seqno].pMethod.bUca);
                // The five trigger flags become elements named Trg0 through Trg4, matched by name
                // to bTrg[0] through bTrg[4].
                for (int j = 0; j < 5; j++)
                {
                   Convert(type, node2, "Trg" + j, ref data.VoltDips[seqno].bTrg[j]);
                }
            }
        }

        /// <summary>
        /// Each of the ten Harmonics elements carries one FlatCurve entry plus several tables of
        /// rows. The row counts are fixed here: OverSwing 2, SweepFreq 5, OddNon3x 14, Odd3x 9,
        /// Even 24, InterHarm 5, Meister 4. Any array indexed by row must therefore hold at least
        /// that many entries.
        /// </summary>
        private void Convert413(XmlConvert.ConvertType type, structTTestCond data, int IEC61000413, XmlElement ttnode)
        {
            System.Xml.XmlElement node = GetNode(type, ttnode, "IEC61000-4-13", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000413]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000413]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000413]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000413]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000413]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000413]);

            for (int i = 0; i < 10; i++)
            {
                System.Xml.XmlElement node2 = GetNode(type, node, "Harmonics", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

                // Checked, Option and UT are stored on FlatCurve even though they apply to the
                // whole Harmonics sequence. The tables below have no Checked flag of their own.
                Convert(type, node2, "Checked", ref data.FlatCurve[seqno].bChecked);
                Convert(type, node2, "Option", ref data.FlatCurve[seqno].nOption);
                Convert(type, node2, "UT", ref data.FlatCurve[seqno].dUT);

                // FlatCurveSeq is a single child, fetched with index 0 rather than -1.
                System.Xml.XmlElement node3 = GetNode(type, node2, "FlatCurveSeq", 0);
                Convert(type, node3, "Flat", ref data.FlatCurve[seqno].dFlat);
                Convert(type, node3, "Duration", ref data.FlatCurve[seqno].dDuration);
                Convert(type, node3, "Interval", ref data.FlatCurve[seqno].dInterval);
                Convert(type, node3, "Repeat", ref data.FlatCurve[seqno].nRepeat);
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node3, "Trg" + j, ref data.FlatCurve[seqno].bTrg[j]);
                }
                for (int j = 0; j < 2; j++)
                {
                    // Rows are 1-based in the file and 0-based in the arrays. For example, j = 0
                    // gives Row 1, stored at index 0. In read mode the file's Row value replaces
                    // `row`, so a row element holding Row 2 fills index 1.
                    int row = j + 1;
                    System.Xml.XmlElement node4 = GetNode(type, node2, "OverSwingSeq", j);
                    Convert(type, node4, "Row", ref row);
                	Convert(type, node4, "Harm", ref data.OverSwing[seqno].nHarm[row-1]);
                    Convert(type, node4, "Level", ref data.OverSwing[seqno].dLevel[row-1]);
                	Convert(type, node4, "Angle", ref data.OverSwing[seqno].nAngle[row-1]);
                	Convert(type, node4, "CellText", ref data.OverSwing[seqno].sCellText[row-1]);
                    // Each table row has one Trg flag rather than the five Trg0 to Trg4 flags used
                    // at sequence level.
                    Convert(type, node4, "Trg", ref data.OverSwing[seqno].bTrg[row - 1]);
                }
                for (int j = 0; j < 5; j++)
                {
                    int row = j + 1;
                    // Fills FreqSweepGrid only, with its six numeric columns plus Trg per row.
                    System.Xml.XmlElement node5 = GetNode(type, node2, "SweepFreqSeq", j);
                    Convert(type, node5, "Row", ref row);
                	Convert(type, node5, "f", ref data.FreqSweepGrid[seqno].df[row-1]);
                	Convert(type, node5, "Level", ref data.FreqSweepGrid[seqno].dLevel[row-1]);
                    Convert(type, node5, "Angle", ref data.FreqSweepGrid[seqno].dAngle[row-1]);
                    Convert(type, node5, "TimeStep", ref data.FreqSweepGrid[seqno].dTimeStep[row-1]);
                    Convert(type, node5, "Duration", ref data.FreqSweepGrid[seqno].dDuration[row-1]);
                    Convert(type, node5, "Interval", ref data.FreqSweepGrid[seqno].dInterval[row-1]);
                    Convert(type, node5, "Trg", ref data.FreqSweepGrid[seqno].bTrg[row - 1]);
                }
                // Harmonic rows keep Harm and Angle in integer arrays and Level, Duration and
                // Interval in double arrays. CellText travels with each row as a string.
                for (int j = 0; j < 14; j++)
                {
                    int row = j + 1;
                    System.Xml.XmlElement node6 = GetNode(type, node2, "OddNon3xSeq", j);
                    Convert(type, node6, "Row", ref row);
                	Convert(type, node6, "Harm", ref data.OddNon3xHarm[seqno].nHarm[row-1]);
                	Convert(type, node6, "Level", ref data.OddNon3xHarm[seqno].dLevel[row-1]);
                	Convert(type, node6, "Angle", ref data.OddNon3xHarm[seqno].nAngle[row-1]);
                	Convert(type, node6, "Duration", ref data.OddNon3xHarm[seqno].dDuration[row-1]);
                	Convert(type, node6, "Interval", ref data.OddNon3xHarm[seqno].dInterval[row-1]);
                	Convert(type, node6, "CellText", ref data.OddNon3xHarm[seqno].sCellText[row-1]);
                    Convert(type, node6, "Trg", ref data.OddNon3xHarm[seqno].bTrg[row - 1]);
                }
                for (int j = 0; j < 9; j++)
                {
                    int row = j + 1;
                    System.Xml.XmlElement node7 = GetNode(type, node2, "Odd3xSeq", j);
                    Convert(type, node7, "Row", ref row);
                	Convert(type, node7, "Harm", ref data.Odd3xHarm[seqno].nHarm[row-1]);
                	Convert(type, node7, "Level", ref data.Odd3xHarm[seqno].dLevel[row-1]);
                	Convert(type, node7, "Angle", ref data.Odd3xHarm[seqno].nAngle[row-1]);
                	Convert(type, node7, "Duration", ref data.Odd3xHarm[seqno].dDuration[row-1]);
                	Convert(type, node7, "Interval", ref data.Odd3xHarm[seqno].dInterval[row-1]);
                	Convert(type, node7, "CellText", ref data.Odd3xHarm[seqno].sCellText[row-1]);
                    Convert(type, node7, "Trg", ref data.Odd3xHarm[seqno].bTrg[row - 1]);
                }
                // The Even table has the most rows, at 24, so the EvenHarm arrays need at least 24
                // entries.
                for (int j = 0; j < 24; j++)
                {
                    int row = j + 1;
                    System.Xml.XmlElement node8 = GetNode(type, node2, "EvenSeq", j);
                    Convert(type, node8, "Row", ref row);
                	Convert(type, node8, "Harm", ref data.EvenHarm[seqno].nHarm[row-1]);
                	Convert(type, node8, "Level", ref data.EvenHarm[seqno].dLevel[row-1]);
                	Convert(type, node8, "Angle", ref data.EvenHarm[seqno].nAngle[row-1]);
                	Convert(type, node8, "Duration", ref data.EvenHarm[seqno].dDuration[row-1]);
                	Convert(type, node8, "Interval", ref data.EvenHarm[seqno].dInterval[row-1]);
                	Convert(type, node8, "CellText", ref data.EvenHarm[seqno].sCellText[row-1]);
                    Convert(type, node8, "Trg", ref data.EvenHarm[seqno].bTrg[row - 1]);
                }
                // InterHarm and Meister rows share the grid layout of SweepFreqSeq: f, Level,
                // Angle, TimeStep, Duration, Interval and Trg.
                for (int j = 0; j < 5; j++)
                {
                    int row = j + 1;
                    System.Xml.XmlElement node9 = GetNode(type, node2, "InterHarm", j);
                    Convert(type, node9, "Row", ref row);
                	Convert(type, node9, "f", ref data.InterHarmGrid[seqno].df[row-1]);
                	Convert(type, node9, "Level", ref data.InterHarmGrid[seqno].dLevel[row-1]);
                	Convert(type, node9, "Angle", ref data.InterHarmGrid[seqno].dAngle[row-1]);
                	Convert(type, node9, "TimeStep", ref data.InterHarmGrid[seqno].dTimeStep[row-1]);
                	Convert(type, node9, "Duration", ref data.InterHarmGrid[seqno].dDuration[row-1]);
                	Convert(type, node9, "Interval", ref data.InterHarmGrid[seqno].dInterval[row-1]);
                    Convert(type, node9, "Trg", ref data.InterHarmGrid[seqno].bTrg[row - 1]);
                }
                for (int j = 0; j < 4; j++)
                {
                    int row = j + 1;
                    System.Xml.XmlElement node10 = GetNode(type, node2, "Meister", j);
                    Convert(type, node10, "Row", ref row);
                	Convert(type, node10, "f", ref data.MeisterGrid[seqno].df[row-1]);
                	Convert(type, node10, "Level", ref data.MeisterGrid[seqno].dLevel[row-1]);
                	Convert(type, node10, "Angle", ref data.MeisterGrid[seqno].dAngle[row-1]);
                	Convert(type, node10, "TimeStep", ref data.MeisterGrid[seqno].dTimeStep[row-1]);
                	Convert(type, node10, "Duration", ref data.MeisterGrid[seqno].dDuration[row-1]);
                	Convert(type, node10, "Interval", ref data.MeisterGrid[seqno].dInterval[row-1]);
                    Convert(type, node10, "Trg", ref data.MeisterGrid[seqno].bTrg[row - 1]);
                }
            }
        }

        /// <summary>
        /// Same shape as Convert411: the per-standard slot at IEC61000414, then ten VoltFluct
        /// elements whose SeqNo selects the target slot.
        /// </summary>
        private void Convert414(XmlConvert.ConvertType type, structTTestCond data, int IEC61000414, XmlElement ttnode)
        {
            XmlElement node = GetNode(type, ttnode, "IEC61000-4-14", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000414]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000414]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000414]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000414]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000414]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000414]);

            for (int i = 0; i < 10; i++)
            {
                System.Xml.XmlElement node2 = GetNode(type, node, "VoltFluct", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

                Convert(type, node2, "Checked", ref data.VoltFluct[seqno].bChecked);
                Convert(type, node2, "Option", ref data.VoltFluct[seqno].nOption);
                // UtPer and its two interval values, along with the three Delta and three
                // Repetition values, each have their own numbered element name. Renaming any of
                // them breaks loading of existing files.
                Convert(type, node2, "UtPer", ref data.VoltFluct[seqno].dUtPer);
                Convert(type, node2, "UtPerIntvl1", ref data.VoltFluct[seqno].dUtPerIntvl1);
                Convert(type, node2, "UtPerIntvl2", ref data.VoltFluct[seqno].dUtPerIntvl2);
                Convert(type, node2, "Delta1", ref data.VoltFluct[seqno].dDelta1);
                Convert(type, node2, "Delta2", ref data.VoltFluct[seqno].dDelta2);
                Convert(type, node2, "Delta3", ref data.VoltFluct[seqno].dDelta3);
                Convert(type, node2, "Repetition1", ref data.VoltFluct[seqno].dRepetition1);
                Convert(type, node2, "Repetition2", ref data.VoltFluct[seqno].dRepetition2);
                Convert(type, node2, "Repetition3", ref data.VoltFluct[seqno].dRepetition3);
                Convert(type, node2, "Interval1", ref data.VoltFluct[seqno].dInterval1);
                Convert(type, node2, "Interval2", ref data.VoltFluct[seqno].dInterval2);
                Convert(type, node2, "Repeat", ref data.VoltFluct[seqno].nRepeat);
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node2, "Trg" + j, ref data.VoltFluct[seqno].bTrg[j]);
                }
            }
        }


        /// <summary>
        /// Handles the per-standard slot at IEC61000417 and ten Ripple sequences, each with a
        /// single level, duration, interval, repeat count and five trigger flags.
        /// </summary>
        private void Convert417(XmlConvert.ConvertType type, structTTestCond data, int IEC61000417, XmlElement ttnode)
        {
            XmlElement node = GetNode(type, ttnode, "IEC61000-4-17", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000417]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000417]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000417]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000417]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000417]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000417]);

            for (int i = 0; i < 10; i++)
            {
                System.Xml.XmlElement node2 = GetNode(type, node, "Ripple", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

                Convert(type, node2, "Checked", ref data.Ripple[seqno].bChecked);
                Convert(type, node2, "Option", ref data.Ripple[seqno].nOption);
                Convert(type, node2, "UT", ref data.Ripple[seqno].dUT);
                Convert(type, node2, "Level", ref data.Ripple[seqno].dLevel);
                Convert(type, node2, "Duration", ref data.Ripple[seqno].dDuration);
                Convert(type, node2, "Interval", ref data.Ripple[seqno].dInterval);
                Convert(type, node2, "Repeat", ref data.Ripple[seqno].nRepeat);
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node2, "Trg" + j, ref data.Ripple[seqno].bTrg[j]);
                }
            }
        }


        /// <summary>
        /// Handles the per-standard slot at IEC61000427 and ten Unbalance sequences. Each sequence
        /// carries three phase values, two angles and the reference-phase radio flags.
        /// </summary>
        private void Convert427(XmlConvert.ConvertType type, structTTestCond data, int IEC61000427, XmlElement ttnode)
        {
            XmlElement node = GetNode(type, ttnode, "IEC61000-4-27", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000427]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000427]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000427]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000427]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000427]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000427]);

            for (int i = 0; i < 10; i++)
            {
                // As in the other sections, the SeqNo read from each element, not its position,
                // picks the Unbalance slot.
                System.Xml.XmlElement node2 = GetNode(type, node, "Unbalance", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

                Convert(type, node2, "Checked", ref data.Unbalance[seqno].bChecked);
                Convert(type, node2, "Ua", ref data.Unbalance[seqno].dUa);
                Convert(type, node2, "Ub", ref data.Unbalance[seqno].dUb);
                Convert(type, node2, "Uc", ref data.Unbalance[seqno].dUc);
                Convert(type, node2, "AngleAB", ref data.Unbalance[seqno].nAngleAB);
                Convert(type, node2, "AngleAC", ref data.Unbalance[seqno].nAngleAC);
                Convert(type, node2, "Duration", ref data.Unbalance[seqno].dDuration);
                Convert(type, node2, "Interval", ref data.Unbalance[seqno].dInterval);
                Convert(type, node2, "Repeat", ref data.Unbalance[seqno].nRepeat);
                Convert(type, node2, "RefPhaseUa", ref data.Unbalance[seqno].radio427RefPhaseUa);
                Convert(type, node2, "RefPhaseUb", ref data.Unbalance[seqno].radio427RefPhaseUb);
                Convert(type, node2, "RefPhaseUc", ref data.Unbalance[seqno].radio427RefPhaseUc);
                // Guarantees at least one reference phase is set. If all three flags are false
                // after conversion, Ua is selected. This runs after the three flags have been
                // converted, so in write mode it changes only `data`, not the elements already
                // handled.
                if (data.Unbalance[seqno].radio427RefPhaseUa == false &&
                    data.Unbalance[seqno].radio427RefPhaseUb == false &&
                    data.Unbalance[seqno].radio427RefPhaseUc == false)
                {
                    data.Unbalance[seqno].radio427RefPhaseUa = true;
                }
                // The start and end reference-phase combo values come after the radio flags in
                // each Unbalance element.
                Convert(type, node2, "RefStartPhaseCmb", ref data.Unbalance[seqno].combo427RefStartPhase);
                Convert(type, node2, "RefEndPhaseCmb", ref data.Unbalance[seqno].combo427RefEndPhase);
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node2, "Trg" + j, ref data.Unbalance[seqno].bTrg[j]);
                }
            }
        }


        /// <summary>
        /// Handles the per-standard slot at IEC61000428 and ten FreqVari sequences.
        /// </summary>
        private void Convert428(XmlConvert.ConvertType type, structTTestCond data, int IEC61000428, XmlElement ttnode)
        {
            XmlElement node = GetNode(type, ttnode, "IEC61000-4-28", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000428]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000428]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000428]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000428]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000428]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000428]);

            for (int i = 0; i < 10; i++)
            {
                System.Xml.XmlElement node2 = GetNode(type, node, "FreqVari", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

				Convert(type, node2, "Checked", ref data.FreqVari[seqno].bChecked);
				Convert(type, node2, "Freq1", ref data.FreqVari[seqno].dFreq1);
				Convert(type, node2, "F1Time", ref data.FreqVari[seqno].dF1Time);
				Convert(type, node2, "Tp1", ref data.FreqVari[seqno].dTp1);
				Convert(type, node2, "DeltaF", ref data.FreqVari[seqno].dDeltaF);
				Convert(type, node2, "Tp2", ref data.FreqVari[seqno].dTp2);
				Convert(type, node2, "Freq2", ref data.FreqVari[seqno].dFreq2);
				Convert(type, node2, "Duration", ref data.FreqVari[seqno].dDuration);
				// The element named Interval holds dF2Time, not a field named Interval. Reads and
				// writes both go through this line, so files stay consistent as long as the
				// pairing is unchanged.
				Convert(type, node2, "Interval", ref data.FreqVari[seqno].dF2Time);
				Convert(type, node2, "Repeat", ref data.FreqVari[seqno].nRepeat);
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node2, "Trg" + j, ref data.FreqVari[seqno].bTrg[j]);
                }
            }
        }

        /// <summary>
        /// Handles the per-standard slot at IEC61000429 and ten DcVoltDips sequences.
        /// </summary>
        private void Convert429(XmlConvert.ConvertType type, structTTestCond data, int IEC61000429, XmlElement ttnode)
        {
            XmlElement node = GetNode(type, ttnode, "IEC61000-4-29", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000429]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000429]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000429]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000429]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000429]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000429]);

            for (int i = 0; i < 10; i++)
            {
                System.Xml.XmlElement node2 = GetNode(type, node, "DcVoltDips", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

                Convert(type, node2, "Checked", ref data.DcVoltDips[seqno].bChecked);
                Convert(type, node2, "Option", ref data.DcVoltDips[seqno].nOption);
                Convert(type, node2, "UT", ref data.DcVoltDips[seqno].dUT);
                Convert(type, node2, "Level", ref data.DcVoltDips[seqno].dLevel);
                // Impedance is held as an integer (nImpedance), while the Decreasing, Reduced and
                // Increasing values that follow are doubles.
                Convert(type, node2, "Impedance", ref data.DcVoltDips[seqno].nImpedance);
                Convert(type, node2, "Decreasing", ref data.DcVoltDips[seqno].dDecreasing);
                Convert(type, node2, "Reduced", ref data.DcVoltDips[seqno].dReduced);
                Convert(type, node2, "Increasing", ref data.DcVoltDips[seqno].dIncreasing);
                Convert(type, node2, "Interval", ref data.DcVoltDips[seqno].dInterval);
                Convert(type, node2, "Repeat", ref data.DcVoltDips[seqno].nRepeat);
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node2, "Trg" + j, ref data.DcVoltDips[seqno].bTrg[j]);
                }
            }
        }

        /// <summary>
        /// Handles the per-standard slot at IEC61000434 and ten VoltDips16A sequences. The layout
        /// matches Convert411 except that there is no Cycle element.
        /// </summary>
        private void Convert434(XmlConvert.ConvertType type, structTTestCond data, int IEC61000434, XmlElement ttnode)
        {
            XmlElement node = GetNode(type, ttnode, "IEC61000-4-34", -1);

            Convert(type, GetNode(type, node, "Class", -1), ref data.nClass[IEC61000434]);
            Convert(type, GetNode(type, node, "Name", -1), ref data.sName[IEC61000434]);
            Convert(type, GetNode(type, node, "NormVolt", -1), ref data.dNomVolt[IEC61000434]);
            Convert(type, GetNode(type, node, "NormFreq", -1), ref data.dNomFreq[IEC61000434]);
            Convert(type, GetNode(type, node, "RepeatAll", -1), ref data.nRepeatAll[IEC61000434]);
            Convert(type, GetNode(type, node, "SeqEndOutOff", -1), ref data.bSeqEndOutOff[IEC61000434]);

            for (int i = 0; i < 10; i++)
            {
                System.Xml.XmlElement node2 = GetNode(type, node, "VoltDips16A", i);
                int seqno = i;
                Convert(type, node2, "SeqNo", ref seqno);

                Convert(type, node2, "Checked", ref data.VoltDips16A[seqno].bChecked);
                Convert(type, node2, "Option", ref data.VoltDips16A[seqno].nOption);
                Convert(type, node2, "UT", ref data.VoltDips16A[seqno].dUT);
                Convert(type, node2, "Level", ref data.VoltDips16A[seqno].dLevel);
                Convert(type, node2, "Angle", ref data.VoltDips16A[seqno].nAngle);
                Convert(type, node2, "Dips", ref data.VoltDips16A[seqno].dDips);
                Convert(type, node2, "Fall", ref data.VoltDips16A[seqno].dFall);
                Convert(type, node2, "Reduced", ref data.VoltDips16A[seqno].dReduced);
                Convert(type, node2, "Rise", ref data.VoltDips16A[seqno].dRise);
                Convert(type, node2, "Interval", ref data.VoltDips16A[seqno].dInterval);
                Convert(type, node2, "Repeat", ref data.VoltDips16A[seqno].nRepeat);
                // As in Convert411, the pMethod flags are flat sibling elements of each
                // VoltDips16A element.
                Convert(type, node2, "Line", ref data.VoltDips16A[seqno].pMethod.bLine);
                Convert(type, node2, "Ua", ref data.VoltDips16A[seqno].pMethod.bUa);
                Convert(type, node2, "Ub", ref data.VoltDips16A[seqno].pMethod.bUb);
                Convert(type, node2, "Uc", ref data.VoltDips16A[seqno].pMethod.bUc);
                Convert(type, node2, "Uab", ref data.VoltDips16A[seqno].pMethod.bUab);
                Convert(type, node2, "Ubc", ref data.VoltDips16A[seqno].pMethod.bUbc);
                Convert(type, node2, "Uca", ref data.VoltDips16A[seqno].pMethod.bUca);
                // Trg0 through Trg4 map by name to bTrg[0] through bTrg[4], so the bTrg array of
                // each VoltDips16A entry needs at least five elements.
                for (int j = 0; j < 5; j++)
                {
                    Convert(type, node2, "Trg" + j, ref data.VoltDips16A[seqno].bTrg[j]);
                }
            }
        }
    }
}
