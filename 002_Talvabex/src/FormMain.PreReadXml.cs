/*
 * Reads a test-condition XML file to fill the shared preCond table and find the largest AC and DC
 * voltages it asks for. It also asks before copying one tab's phase/line choice to all ten tabs of
 * VoltDips or VoltDips16A. It maps a FlatCurve sequence's dFlat to a paired level/factor through a
 * step table. It builds the before/after confirmation shown when a value changes. preReadXml
 * writes into preCond by the index getIecNum returns and by the SeqNo attribute, so both must be
 * valid indices before any UT or Level attribute is read. The dialog methods read TTestCond, the
 * store SeqTabPaste also writes, and chgValDialog turns wave painting off through bWavePaintEnable
 * while it waits.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        #region Xmlæ¬ååæããè¾¼ã¿ãxmlæãåå®³ã®ç¸½å
        /// <summary>
        /// Every call starts the outputs from zero. numAc and numDc hold {iec, seqNo} of the entry
        /// that last raised dAcMax or dDcMax, and stay {0, 0} if nothing beats zero. The
        /// comparisons use strict &lt;, so on a tie the entry read first wins.
        /// </summary>
        public void preReadXml(string xmlPath, ref double dAcMax, ref double dDcMax, out int[] numAc, out int[] numDc)
        {
            // eleName keeps the last element whose name contains "IEC61000-4-" and is never
            // cleared; eleName2 keeps the last other element. seqNo and iec likewise carry over
            // from earlier elements until an attribute or a new standard element replaces them.
            String eleName = "";
            String eleName2 = "";
            int seqNo = 0;
            int iec = 0;
            numAc = new int[2];
            numDc = new int[2];
            dAcMax = 0;
            dDcMax = 0;
            XmlTextReader reader = new XmlTextReader(xmlPath);
            // With no resolver the reader does not fetch external DTDs or entities that the file
            // names.
            reader.XmlResolver = null;
            try
            {
                // Read only stops on nodes such as elements and text. Attributes are visited by
                // hand inside the Element case, so the Attribute case below does no work.
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.Name.IndexOf("IEC61000-4-") >= 0)
                            {
                                eleName = reader.Name;
                                // Every later attribute and text node writes to preCond[iec] until
                                // another standard element appears.
                                iec = getIecNum(eleName);
                            }
                            else
                            {
                                eleName2 = reader.Name;
                            }

                            if (reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    if (reader.Name == "SeqNo")
                                    {
                                        // SeqNo selects the row in dUt and dLv. An attribute
                                        // placed before it in the same element uses the seqNo left
                                        // from the previous element.
                                        seqNo = int.Parse(reader.Value, invCulture);
                                    }
                                    if (reader.Name == "UT")
                                    {
                                        // UT must come before Level in the element's attributes,
                                        // because the Level step scales the dUt already stored for
                                        // this row.
                                        preCond[iec].dUt[seqNo] = double.Parse(reader.Value, invCulture);
                                    }
                                    if (reader.Name == "Level")
                                    {
                                        // For iec 0, IEC61000429 and IEC61000434 the level is a
                                        // percentage of UT. Example: UT 230 with Level 70 gives
                                        // 230 × 0.70 = 161.
                                        switch (iec)
                                        {
                                            case 0:         // é»å§éå£è©¦é¨
                                            case IEC61000429:    // DCé»å§ä½ä¸
                                            case IEC61000434:  // çªå¥é»æµDipsï¼16A
                                                preCond[iec].dLv[seqNo] = preCond[iec].dUt[seqNo] * ((double.Parse(reader.Value, invCulture)) / 100);
                                                break;
                                            default:
                                                // IEC61000417 adds the percentage on top of UT.
                                                // Example: UT 24 with Level 10 gives 24 × (0.10 + 1)
                                                // = 26.4. Every other standard stores 0, which can
                                                // never raise a maximum that starts at zero.
                                                if (iec == IEC61000417)
                                                {
                                                    preCond[iec].dLv[seqNo] = preCond[iec].dUt[seqNo] * ((double.Parse(reader.Value, invCulture)) / 100 + 1);
                                                }
                                                else
                                                {
                                                    preCond[iec].dLv[seqNo] = 0;
                                                }
                                                break;
                                        }
                                    }
                                    #region é»æºç'æ°æé¨
                                    // Acãµã¼ãå¤å¥ç¨MAXå¤åå¾ï¼
                                    if (gWiringMethod == meth_3P)
                                    {
                                        // This block runs after every attribute, not once per
                                        // element, so a row is compared again as its UT and Level
                                        // fill in. With meth_3P wiring dDcMax is held at zero, and
                                        // IEC61000417 and IEC61000429 rows are left out of the AC
                                        // maximum.
                                        dDcMax = 0;
                                        switch (iec)
                                        {
                                            case IEC61000417:   //ãªãããå°
                                            case IEC61000429: //DCã®å ´å
                                                break;
                                            default:
                                                // devUt, devLvã®maxå¤ã«ãªã£ã¦ããæå®å¤ã
                                                // å¿è¦ãªã©ã­
                                                if (dAcMax < preCond[iec].dUt[seqNo])
                                                {
                                                    dAcMax = preCond[iec].dUt[seqNo];
                                                    numAc[0] = iec;
                                                    numAc[1] = seqNo;
                                                }
                                                // The derived level is also a candidate, so a row
                                                // whose level is above its UT can set the maximum
                                                // through dLv.
                                                if (dAcMax < preCond[iec].dLv[seqNo])
                                                {
                                                    dAcMax = preCond[iec].dLv[seqNo];
                                                    numAc[0] = iec;
                                                    numAc[1] = seqNo;
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {    // ãã©ãã¸ã®å ´å
                                        //DCæã®MAXå¤åå¾
                                        if (iec != IEC61000429)
                                        {     //DCä»¥å¤
                                            // Outside meth_3P every standard except IEC61000429
                                            // counts toward the AC maximum, IEC61000417 included.
                                            if (dAcMax < preCond[iec].dUt[seqNo])
                                            {
                                                dAcMax = preCond[iec].dUt[seqNo];
                                                numAc[0] = iec;
                                                numAc[1] = seqNo;
                                            }
                                            if (dAcMax < preCond[iec].dLv[seqNo])
                                            {
                                                dAcMax = preCond[iec].dLv[seqNo];
                                                numAc[0] = iec;
                                                numAc[1] = seqNo;
                                            }
                                        }
                                        else
                                        {
                                            // IEC61000429 rows feed the DC maximum by magnitude.
                                            // Example: a dUt of -48 counts as 48, and numDc
                                            // records that row.
                                            if (dDcMax < Math.Abs(preCond[iec].dUt[seqNo]))
                                            {
                                                dDcMax = Math.Abs(preCond[iec].dUt[seqNo]);
                                                numDc[0] = iec;
                                                numDc[1] = seqNo;
                                            }
                                            if (dDcMax < Math.Abs(preCond[iec].dLv[seqNo]))
                                            {
                                                dDcMax = Math.Abs(preCond[iec].dLv[seqNo]);
                                                numDc[0] = iec;
                                                numDc[1] = seqNo;
                                            }
                                        }
                                    }
                                    #endregion
                                } while (reader.MoveToNextAttribute()); // èªãè¾¼ã¿å¯è½ãªã¢ãªã¥ã¼ãå­å¨ãããã¨ãã§ããªãã¨ãªãã¾ã§ãæ¬¡ã®å±æ§ã«ç§»ã 
                            }
                            break;
                        case XmlNodeType.Text:  // ãã¿ã¤ãd"IEC61000-4-"ã«+ãã¢ãªã¥ã¼ãã¤kindã®å ´åã«ã ãè¡ãã
                            if (eleName == "" && eleName2 == "Kind")
                            {
                                int.Parse(reader.Value, invCulture);
                            }
                            // NormVolt text is stored only once an IEC element has been seen. It
                            // is parsed as an integer, so text such as "230.5" throws and ends the
                            // scan.
                            if (eleName != "" && eleName2 == "NormVolt")
                            {
                                preCond[iec].dNomi = int.Parse(reader.Value, invCulture);
                            }
                            #region é»æºç'æ°æé¨
                            // This switch runs for every text node, not only NormVolt, and
                            // compares the current standard's stored dNomi with the AC maximum.
                            switch (iec)
                            {
                                case IEC61000417:   //ãªãããå°
                                    break;
                                case IEC61000411://é»å§éå£è©¦é¨
                                    break;
                                case IEC61000429:  //DCã®å ´å
                                    break;
                                case IEC61000434:  //VoltDips16Aã®å ´å
                                    break;
                                default:
                                    // For standards without their own case the nominal voltage can
                                    // set the AC maximum. numAc[1] then holds 10 instead of a
                                    // seqNo.
                                    if (dAcMax < preCond[iec].dNomi)
                                    {
                                        dAcMax = preCond[iec].dNomi;
                                        numAc[0] = iec;
                                        numAc[1] = 10;
                                    }
                                    break;
                            }
                            #endregion
                            break;
                        case XmlNodeType.Attribute:
                            break;
                        case XmlNodeType.EndElement:
                            break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This runs both after a normal end and after the swallowed exception, so the file
                // is released either way. The outputs keep whatever was gathered before any
                // failure.
                reader.Close();
            }
        }
        #endregion

        #region ä½æ°ç·¨ãææ³é¸æææé£æ¨ãä¸æãã
        /// <summary>
        /// std picks the condition array and the pair of radio buttons whose text labels the
        /// prompt; tab is the source sequence. Any std other than IEC61000411 or IEC61000434
        /// returns without showing a dialog.
        /// </summary>
        public void linkagePhaseLineSelect(int std, int tab)
        {
            DialogResult answer = new DialogResult();
            string sMsg = "";
            string con1 = "";
            string con2 = "";
            // These starting values are replaced in the switch and only give the locals a definite
            // value.
            PMeth ppMethod = TTestCond.VoltDips[tab].pMethod;
            RadioButton RadioPhase = radio411PhaseVolt;
            RadioButton RadioLine = radio411LineVolt;

            switch (std)
            {
                case IEC61000411:   // é»å§éå£è©¦é¨
                    ppMethod = TTestCond.VoltDips[tab].pMethod;
                    RadioPhase = radio411PhaseVolt;
                    RadioLine = radio411LineVolt;
                    break;
                case IEC61000434:   // çªå¥é»æµDipsï¼62A
                    ppMethod = TTestCond.VoltDips16A[tab].pMethod;
                    RadioPhase = radio434PhaseVolt;
                    RadioLine = radio434LineVolt;
                    break;
                default: return;
            }

            // In line mode the label is the last selected pair in the order Uab, Ubc, Uca, because
            // each later true flag overwrites con2.
            if (ppMethod.bLine == true)
            {
                con1 = RadioLine.Text;
                if (ppMethod.bUab == true)
                {
                    con2 = " Ua - Ub";
                }
                if (ppMethod.bUbc == true)
                {
                    con2 = " Ub - Uc";
                }
                if (ppMethod.bUca == true)
                {
                    con2 = " Uc - Ua";
                }
            }
            else
            {
                con1 = RadioPhase.Text;
                // ã©ãã1ã¤ãæªé¸æã®å ´åä½æ¯å¯¾å¿2011/04/15
                if (ppMethod.bUa == false && ppMethod.bUb == false && ppMethod.bUc == false)
                {
                    sMsg = uni.warnPhaseUnchecked;
                    using (FormDialog chg = new FormDialog("Warn", sMsg, (int)FormDialog.dlgBtn.OK, getCenter()))
                    {
                        answer = chg.ShowDialog();
                    }
                    if (answer == DialogResult.OK)
                    {
                        return;
                    }
                }

                // The seven checks cover each non-empty combination of Ua, Ub and Uc, so exactly
                // one matches whenever any phase is set.
                if (ppMethod.bUa == true && ppMethod.bUb == true && ppMethod.bUc == true)
                {
                    con2 = " Ua, Ub, Uc";
                }
                if (ppMethod.bUa == true && ppMethod.bUb == true && ppMethod.bUc == false)
                {
                    con2 = " Ua, Ub";
                }
                if (ppMethod.bUa == true && ppMethod.bUb == false && ppMethod.bUc == true)
                {
                    con2 = " Ua, Uc";
                }
                if (ppMethod.bUa == false && ppMethod.bUb == true && ppMethod.bUc == true)
                {
                    con2 = " Ub, Uc";
                }
                if (ppMethod.bUa == true && ppMethod.bUb == false && ppMethod.bUc == false)
                {
                    con2 = " Ua";
                }
                if (ppMethod.bUa == false && ppMethod.bUb == true && ppMethod.bUc == false)
                {
                    con2 = " Ub";
                }
                if (ppMethod.bUa == false && ppMethod.bUb == false && ppMethod.bUc == true)
                {
                    con2 = " Uc";
                }
                // ã©ãã1ã¤ãæªé¸æã®å ´åä½æ¯å¯¾å¿2011/04/15
                if (ppMethod.bUa == false && ppMethod.bUb == false && ppMethod.bUc == false)
                {
                    // Keeps the label empty for a no-phase case that got past the warning.
                    con2 = "";
                }
            }

            // uni.quesPhaseSelect receives the radio-button text as {0} and the phase or line list
            // as {1}.
            sMsg = String.Format(uni.quesPhaseSelect, con1, con2);
            using (FormDialog chg = new FormDialog("Ques", sMsg, (int)FormDialog.dlgBtn.YesNo, getCenter()))
            {
                answer = chg.ShowDialog();
            }
            if (answer == DialogResult.Yes)
            {
                // On Yes the seven flags of tab are copied to sequences 0 through 9, the source
                // tab included, so every sequence of that standard uses the same method. The loops
                // assume each array holds at least ten entries.
                switch (std)
                {
                    case IEC61000411:   // é»å§éå£è©¦é¨
                        ppMethod = TTestCond.VoltDips[tab].pMethod;
                        for (int i = 0; i < 10; i++)
                        {
                            TTestCond.VoltDips[i].pMethod.bLine = ppMethod.bLine;
                            TTestCond.VoltDips[i].pMethod.bUa = ppMethod.bUa;
                            TTestCond.VoltDips[i].pMethod.bUb = ppMethod.bUb;
                            TTestCond.VoltDips[i].pMethod.bUc = ppMethod.bUc;
                            TTestCond.VoltDips[i].pMethod.bUab = ppMethod.bUab;
                            TTestCond.VoltDips[i].pMethod.bUbc = ppMethod.bUbc;
                            TTestCond.VoltDips[i].pMethod.bUca = ppMethod.bUca;
                        }
                        break;
                    case IEC61000434:   // çªå¥é»æµDipsï¼62A
                        ppMethod = TTestCond.VoltDips16A[tab].pMethod;
                        for (int i = 0; i < 10; i++)
                        {
                            TTestCond.VoltDips16A[i].pMethod.bLine = ppMethod.bLine;
                            TTestCond.VoltDips16A[i].pMethod.bUa = ppMethod.bUa;
                            TTestCond.VoltDips16A[i].pMethod.bUb = ppMethod.bUb;
                            TTestCond.VoltDips16A[i].pMethod.bUc = ppMethod.bUc;
                            TTestCond.VoltDips16A[i].pMethod.bUab = ppMethod.bUab;
                            TTestCond.VoltDips16A[i].pMethod.bUbc = ppMethod.bUbc;
                            TTestCond.VoltDips16A[i].pMethod.bUca = ppMethod.bUca;
                        }
                        break;
                }
            }
        }
        #endregion

        #region ä½æ°ç·¨ãææ³é¸æææé£æ¨ä»¥ä¸ãã

        #region Kåå­åä»£ã¼ã¨å¨æ³¢æ°ååé¨å¤§ãããåã£ã¡ãã
        /// <summary>
        /// Both getters go through get413FlatVal, so the pair always comes from the same band of
        /// the table.
        /// </summary>
        public double get413PcLevel(int seq)
        {
            return get413FlatVal(seq, "pcLevel");
        }
        public double get413kFacter(int seq)
        {
            return get413FlatVal(seq, "kFacter");
        }

        /// <summary>
        /// Finds the band of TTestCond.FlatCurve[seq].dFlat in an ascending step table; the first
        /// upper bound the value falls below picks the pair. Example: 0.5 is not below 0.482 but is
        /// below 0.513, giving pcLevel 1.13 and kFacter 1.608. Values under 0.418, negatives
        /// included, take the first row, and 0.993 or more take 1.41 and 1.
        /// </summary>
        public double get413FlatVal(int seq, string getVal)
        {
            double pcLevel;
            double kFacter;
            double flat = TTestCond.FlatCurve[seq].dFlat;

            if (flat < 0.418)
            {
                pcLevel = 1.1;
                kFacter = 1.928;
            }
            else if (flat < 0.451)
            {
                pcLevel = 1.11;
                kFacter = 1.803;
            }
            else if (flat < 0.482)
            {
                pcLevel = 1.12;
                kFacter = 1.698;
            }
            else if (flat < 0.513)
            {
                pcLevel = 1.13;
                kFacter = 1.608;
            }
            else if (flat < 0.541)
            {
                pcLevel = 1.14;
                kFacter = 1.526;
            }
            else if (flat < 0.568)
            {
                pcLevel = 1.15;
                kFacter = 1.465;
            }
            else if (flat < 0.595)
            {
                pcLevel = 1.16;
                kFacter = 1.406;
            }
            else if (flat < 0.622)
            {
                pcLevel = 1.17;
                kFacter = 1.359;
            }
            else if (flat < 0.646)
            {
                pcLevel = 1.18;
                kFacter = 1.315;
            }
            else if (flat < 0.671)
            {
                pcLevel = 1.19;
                kFacter = 1.276;
            }
            else if (flat < 0.694)
            {
                pcLevel = 1.2;
                kFacter = 1.242;
            }
            else if (flat < 0.715)
            {
                pcLevel = 1.21;
                kFacter = 1.214;
            }
            else if (flat < 0.737)
            {
                pcLevel = 1.22;
                kFacter = 1.188;
            }
            else if (flat < 0.756)
            {
                pcLevel = 1.23;
                kFacter = 1.165;
            }
            else if (flat < 0.777)
            {
                pcLevel = 1.24;
                kFacter = 1.143;
            }
            else if (flat < 0.795)
            {
                pcLevel = 1.25;
                kFacter = 1.125;
            }
            else if (flat < 0.813)
            {
                pcLevel = 1.26;
                kFacter = 1.108;
            }
            else if (flat < 0.831)
            {
                pcLevel = 1.27;
                kFacter = 1.093;
            }
            else if (flat < 0.847)
            {
                pcLevel = 1.28;
                kFacter = 1.079;
            }
            else if (flat < 0.862)
            {
                pcLevel = 1.29;
                kFacter = 1.068;
            }
            else if (flat < 0.878)
            {
                pcLevel = 1.3;
                kFacter = 1.057;
            }
            else if (flat < 0.892)
            {
                pcLevel = 1.31;
                kFacter = 1.047;
            }
            else if (flat < 0.905)
            {
                pcLevel = 1.32;
                kFacter = 1.039;
            }
            else if (flat < 0.918)
            {
                pcLevel = 1.33;
                kFacter = 1.031;
            }
            else if (flat < 0.931)
            {
                pcLevel = 1.34;
                kFacter = 1.025;
            }
            else if (flat < 0.943)
            {
                pcLevel = 1.35;
                kFacter = 1.019;
            }
            else if (flat < 0.954)
            {
                pcLevel = 1.36;
                kFacter = 1.014;
            }
            else if (flat < 0.965)
            {
                pcLevel = 1.37;
                kFacter = 1.01;
            }
            else if (flat < 0.975)
            {
                pcLevel = 1.38;
                kFacter = 1.006;
            }
            else if (flat < 0.984)
            {
                pcLevel = 1.39;
                kFacter = 1.004;
            }
            else if (flat < 0.993)
            {
                pcLevel = 1.4;
                kFacter = 1.001;
            }
            else
            {
                pcLevel = 1.41;
                kFacter = 1;
            }

            // getVal is matched by substring and later matches win. "Level" gives pcLevel,
            // "Facter" gives kFacter and "Clip" gives the raw dFlat. A name that matches none also
            // returns dFlat.
            double ret = flat;
            if (getVal.IndexOf("Level") >= 0)
                ret = pcLevel;
            if (getVal.IndexOf("Facter") >= 0)
                ret = kFacter;
            if (getVal.IndexOf("Clip") >= 0)
                ret = flat;

            return ret;
        }
        #endregion

        #region å¤ãå¤æ´ãã¤ã¢ã­ã°

        /// <summary>
        /// er.chgVal1.Text+"ãï¼ã"+dBefore.ToString("f"+strPrc)+"ã¯ã£ã¦ã dAfter.ToString("f"+strPrc)+"ã¯ã£(ç·æ¬æ¡ç¨ã®å ´åã¯%ã«è¡¨è¨) ã«å¤æ´ãã¾ããï¼
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="befor"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        public DialogResult chgValDialog(string msg, string befor, string after)
        {
            // Only under IEC61000413, with the Meister option and column index 3 current in the
            // grid, are values relabelled: "/f" is stripped and values above 99.9 get it back.
            // Example: "150" becomes "150/f" and "50/f" becomes "50".
            int largeBtnNum = getSelectedLargeBtn();
            //ç·æ¬æ¡ç¨ã®å ´åã¯%ã«è¡¨è¨
            if (largeBtnNum == IEC61000413 &&
                TTestCond.FlatCurve[0].nOption == (int)e413.Meister && dataGrid413MeisterCurve.CurrentCell.ColumnIndex == 3)
            {
                if (befor.Contains("/f")) { befor = befor.Replace("/f", ""); }
                if (after.Contains("/f")) { after = after.Replace("/f", ""); }
                // Here befor and after must parse as invariant-culture numbers, and text that does
                // not parse throws.
                if (double.Parse(befor, invCulture) > 99.9)
                {
                    befor = String.Format("{0}/f", double.Parse(befor, invCulture));
                }
                if (double.Parse(after, invCulture) > 99.9)
                {
                    after = String.Format("{0}/f", double.Parse(after, invCulture));
                }
            }
            // kome0ãkome1(å ·ä½çå¤)ãkome2ï¼kome0å ·ä½çå¤é¤å¤åå¥ï¼
            Boolean bChk = msg.Contains("kome");
            // A "kome" marker anywhere in msg is removed from the text and adds the
            // uni.kome0isSkip note after a blank line.
            if (bChk)
            {
                msg = msg.Replace("kome", "");
            }

            // uni.chgBeforAfter receives a line break plus indent as {0}, then the old and new
            // values as {1} and {2}.
            string str = msg + String.Format(uni.chgBeforAfter, "\r\n        ", befor, after);
            if (bChk)
            {
                str += "\r\n\r\n";
                str += uni.kome0isSkip;
            }

            // The preview is not painted while the question is open: its paint puts the stored
            // conditions back into the boxes (wi.setTestCond), and the answer reads the edited box.
            bool bPaint = bWavePaintEnable;
            bWavePaintEnable = false;
            using (FormDialog chg = new FormDialog("Infomation", str, (int)FormDialog.dlgBtn.OKCancel, getCenter()))
            {
                DialogResult answer = chg.ShowDialog();
                // The earlier paint setting is restored before returning, whatever the answer.
                // Returning from inside using still disposes the dialog.
                bWavePaintEnable = bPaint;
                return answer;
            }
        }
        public DialogResult chgValDialog(string msg, double dBefor, double dAfter, int decimals)
        {
            // decimals is the number of decimal places in a fixed-point format. Example: 2 turns 1.5 into
            // "1.50". Invariant culture keeps "." as the separator so the string overload can
            // parse it back.
            string str = "f" + decimals.ToString();
            string befor = dBefor.ToString(str, invCulture);
            string after = dAfter.ToString(str, invCulture);
            // Hands off to the string overload, which applies the /f relabelling and shows the
            // dialog.
            return this.chgValDialog(msg, befor, after);
        }
        #endregion

        #endregion
    }
}
