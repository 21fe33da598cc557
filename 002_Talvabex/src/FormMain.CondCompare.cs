/*
 * Decides whether the conditions of the currently selected test differ from a stored reference
 * copy. It also reads the first voltage and frequency for that test. compCond loads the current
 * conditions into TTestCond, then compares refCond with TTestCond section by section, returning
 * true as soon as any section holds a difference. Every field comparison goes through a compValue
 * overload, and each overload returns true for "different", not for "equal". The overloads differ
 * in tolerance: doubles match to four decimals by truncation, object against double to one decimal
 * by rounding, and grid cells to five decimals. The two getters read TTestCond as it stands and do
 * not reload it.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Data.SqlClient;
using Ivi.Visa.Interop;

namespace Talvabex {

  public partial class FormMain : System.Windows.Forms.Form {

    #region metoder for å sjekke om det er gjort noen endringer

    /// <summary>
    /// Returns true when the standard or any compared condition value differs, and false only when
    /// every checked value matches. Sections are checked in a fixed order, and the first difference
    /// ends the method. Once retValue is set to true it is never reset, so any later loop
    /// iterations cannot turn a found difference back into "equal".
    /// </summary>
    public bool compCond() {   //compare conditions, return true if they not are equal
      // Starts as false, meaning no difference has been found yet.
      bool retValue = !true;
      int std = 0;
      int tItem = 0;

      // This must run first because std and tItem are filled here by reference. getTestCond
      // then uses them to load TTestCond, so the arrays compared below describe the currently
      // selected test.
      GetLargeBtnType(ref std, ref tItem);
      getTestCond(std, tItem);

      //compare standard
      if (compValue(refStd, std) == true) {
        // A different standard ends the check here, before any condition array is compared, since
        // the arrays of two standards are not compared against each other.
        retValue = true;
        return retValue;
      }

      //compare conditions
      for (int i = 0; i <= 7; i++) {
        // The loop runs over indexes 0 through 7, so dNomVolt, dNomFreq, nRepeatAll and
        // bSeqEndOutOff need at least eight entries in both refCond and TTestCond. The break
        // leaves the loop at the first differing index, and the check after the loop then returns.
        if (compValue(refCond.dNomVolt[i], TTestCond.dNomVolt[i]) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.dNomFreq[i], TTestCond.dNomFreq[i]) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.nRepeatAll[i], TTestCond.nRepeatAll[i]) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.bSeqEndOutOff[i], TTestCond.bSeqEndOutOff[i]) == true) {
          retValue = true;
          break;
        }
      }
      // Each section ends with this same test, so a difference found in one section skips all the
      // sections after it.
      if (retValue == true) {
        return retValue;
      }


      // Walks ten VoltDips entries, which both objects must hold. For each entry it compares the
      // scalar fields, then pMethod through the PMeth overload, then every bTrg flag.
      for (int i = 0; i < 10; i++) {
        //volatgeDips
        if (compValue(refCond.VoltDips[i].bChecked, TTestCond.VoltDips[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].nOption, TTestCond.VoltDips[i].nOption) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dUT, TTestCond.VoltDips[i].dUT) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dLevel, TTestCond.VoltDips[i].dLevel) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].nAngle, TTestCond.VoltDips[i].nAngle) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dCycle, TTestCond.VoltDips[i].dCycle) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dDips, TTestCond.VoltDips[i].dDips) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dFall, TTestCond.VoltDips[i].dFall) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dReduced, TTestCond.VoltDips[i].dReduced) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dRise, TTestCond.VoltDips[i].dRise) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].dInterval, TTestCond.VoltDips[i].dInterval) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].nRepeat, TTestCond.VoltDips[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips[i].pMethod, TTestCond.VoltDips[i].pMethod) == true) {
          retValue = true;
          break;
        }
        // The bound comes from TTestCond, so refCond's bTrg for the same entry must be at least as
        // long or indexing throws. The break here only leaves this inner loop.
        for (int j = 0; j < TTestCond.VoltDips[i].bTrg.Length; j++) {
          if (compValue(refCond.VoltDips[i].bTrg[j], TTestCond.VoltDips[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        // Carries the inner loop's result out, so the outer loop also stops at the first entry
        // whose bTrg differs.
        if (retValue == true) {
          break;
        }
        //--end voltagedips
      }
      if (retValue == true) {
        return retValue;
      }

      // Same shape as the VoltDips section over ten FlatCurve entries, with fewer scalar fields
      // before the bTrg flags.
      for (int i = 0; i < 10; i++) {
        //flatCurve
        if (compValue(refCond.FlatCurve[i].bChecked, TTestCond.FlatCurve[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FlatCurve[i].nOption, TTestCond.FlatCurve[i].nOption) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FlatCurve[i].dUT, TTestCond.FlatCurve[i].dUT) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FlatCurve[i].dFlat, TTestCond.FlatCurve[i].dFlat) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FlatCurve[i].dDuration, TTestCond.FlatCurve[i].dDuration) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FlatCurve[i].dInterval, TTestCond.FlatCurve[i].dInterval) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FlatCurve[i].nRepeat, TTestCond.FlatCurve[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.FlatCurve[i].bTrg.Length; j++) {
          if (compValue(refCond.FlatCurve[i].bTrg[j], TTestCond.FlatCurve[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //--end flatCurve
      }
      if (retValue == true) {
        return retValue;
      }

      // OverSwing entries have no bChecked or other scalar fields compared, only parallel arrays
      // walked by one index j. That index is bounded by TTestCond's nHarm length, so dLevel,
      // nAngle, dDuration, dInterval and bTrg in both objects must be at least that long. A break
      // leaves only the inner loop, so the outer loop goes on to the remaining entries, but the
      // result stays true.
      for (int i = 0; i < 10; i++) {
        //OverSwing
        for (int j = 0; j < TTestCond.OverSwing[i].nHarm.Length; j++) {
          if (compValue(refCond.OverSwing[i].nHarm[j], TTestCond.OverSwing[i].nHarm[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OverSwing[i].dLevel[j], TTestCond.OverSwing[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OverSwing[i].nAngle[j], TTestCond.OverSwing[i].nAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OverSwing[i].dDuration[j], TTestCond.OverSwing[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OverSwing[i].dInterval[j], TTestCond.OverSwing[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OverSwing[i].bTrg[j], TTestCond.OverSwing[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end OverSwing
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // The bound is TTestCond's df length, which all seven parallel arrays in both objects must
      // reach. As with OverSwing, a break ends only the inner loop, while the outer loop keeps
      // walking the remaining entries with retValue already true.
      for (int i = 0; i < 10; i++) {
        for (int j = 0; j < TTestCond.FreqSweepGrid[i].df.Length; j++) {
          if (compValue(refCond.FreqSweepGrid[i].df[j], TTestCond.FreqSweepGrid[i].df[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.FreqSweepGrid[i].dLevel[j], TTestCond.FreqSweepGrid[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.FreqSweepGrid[i].dAngle[j], TTestCond.FreqSweepGrid[i].dAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.FreqSweepGrid[i].dTimeStep[j], TTestCond.FreqSweepGrid[i].dTimeStep[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.FreqSweepGrid[i].dInterval[j], TTestCond.FreqSweepGrid[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.FreqSweepGrid[i].dDuration[j], TTestCond.FreqSweepGrid[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.FreqSweepGrid[i].bTrg[j], TTestCond.FreqSweepGrid[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end FreqSweepGrid
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // Same parallel-array comparison as OverSwing, keyed on TTestCond's nHarm length.
      for (int i = 0; i < 10; i++) {
        for (int j = 0; j < TTestCond.OddNon3xHarm[i].nHarm.Length; j++) {
          if (compValue(refCond.OddNon3xHarm[i].nHarm[j], TTestCond.OddNon3xHarm[i].nHarm[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OddNon3xHarm[i].dLevel[j], TTestCond.OddNon3xHarm[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OddNon3xHarm[i].nAngle[j], TTestCond.OddNon3xHarm[i].nAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OddNon3xHarm[i].dDuration[j], TTestCond.OddNon3xHarm[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OddNon3xHarm[i].dInterval[j], TTestCond.OddNon3xHarm[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.OddNon3xHarm[i].bTrg[j], TTestCond.OddNon3xHarm[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end OddNon3xHarm
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // Same parallel-array comparison as OverSwing, keyed on TTestCond's nHarm length.
      for (int i = 0; i < 10; i++) {
        for (int j = 0; j < TTestCond.Odd3xHarm[i].nHarm.Length; j++) {
          if (compValue(refCond.Odd3xHarm[i].nHarm[j], TTestCond.Odd3xHarm[i].nHarm[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.Odd3xHarm[i].dLevel[j], TTestCond.Odd3xHarm[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.Odd3xHarm[i].nAngle[j], TTestCond.Odd3xHarm[i].nAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.Odd3xHarm[i].dDuration[j], TTestCond.Odd3xHarm[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.Odd3xHarm[i].dInterval[j], TTestCond.Odd3xHarm[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.Odd3xHarm[i].bTrg[j], TTestCond.Odd3xHarm[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end Odd3xHarm
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // Same parallel-array comparison as OverSwing, keyed on TTestCond's nHarm length.
      for (int i = 0; i < 10; i++) {
        for (int j = 0; j < TTestCond.EvenHarm[i].nHarm.Length; j++) {
          if (compValue(refCond.EvenHarm[i].nHarm[j], TTestCond.EvenHarm[i].nHarm[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.EvenHarm[i].dLevel[j], TTestCond.EvenHarm[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.EvenHarm[i].nAngle[j], TTestCond.EvenHarm[i].nAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.EvenHarm[i].dDuration[j], TTestCond.EvenHarm[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.EvenHarm[i].dInterval[j], TTestCond.EvenHarm[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.EvenHarm[i].bTrg[j], TTestCond.EvenHarm[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end EvenHarm
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // Same seven-array comparison as FreqSweepGrid, bounded by TTestCond's df length.
      for (int i = 0; i < 10; i++) {
        for (int j = 0; j < TTestCond.InterHarmGrid[i].df.Length; j++) {
          if (compValue(refCond.InterHarmGrid[i].df[j], TTestCond.InterHarmGrid[i].df[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.InterHarmGrid[i].dLevel[j], TTestCond.InterHarmGrid[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.InterHarmGrid[i].dAngle[j], TTestCond.InterHarmGrid[i].dAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.InterHarmGrid[i].dTimeStep[j], TTestCond.InterHarmGrid[i].dTimeStep[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.InterHarmGrid[i].dInterval[j], TTestCond.InterHarmGrid[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.InterHarmGrid[i].dDuration[j], TTestCond.InterHarmGrid[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.InterHarmGrid[i].bTrg[j], TTestCond.InterHarmGrid[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end InterHarmGrid
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // Same seven-array comparison as FreqSweepGrid, bounded by TTestCond's df length.
      for (int i = 0; i < 10; i++) {
        for (int j = 0; j < TTestCond.MeisterGrid[i].df.Length; j++) {
          if (compValue(refCond.MeisterGrid[i].df[j], TTestCond.MeisterGrid[i].df[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.MeisterGrid[i].dLevel[j], TTestCond.MeisterGrid[i].dLevel[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.MeisterGrid[i].dAngle[j], TTestCond.MeisterGrid[i].dAngle[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.MeisterGrid[i].dTimeStep[j], TTestCond.MeisterGrid[i].dTimeStep[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.MeisterGrid[i].dInterval[j], TTestCond.MeisterGrid[i].dInterval[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.MeisterGrid[i].dDuration[j], TTestCond.MeisterGrid[i].dDuration[j]) == true) {
            retValue = true;
            break;
          }
          if (compValue(refCond.MeisterGrid[i].bTrg[j], TTestCond.MeisterGrid[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
          //--end MeisterGrid
        }
      }
      if (retValue == true) {
        return retValue;
      }

      // Ten VoltFluct entries are compared. Each entry's fields are checked one by one, then its
      // bTrg flags, with the same break and carry-out pattern as VoltDips.
      for (int i = 0; i < 10; i++) {
        //VoltFluct
        if (compValue(refCond.VoltFluct[i].bChecked, TTestCond.VoltFluct[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].nOption, TTestCond.VoltFluct[i].nOption) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dUtPer, TTestCond.VoltFluct[i].dUtPer) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dUtPerIntvl1, TTestCond.VoltFluct[i].dUtPerIntvl1) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dUtPerIntvl2, TTestCond.VoltFluct[i].dUtPerIntvl2) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dDelta1, TTestCond.VoltFluct[i].dDelta1) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dDelta2, TTestCond.VoltFluct[i].dDelta2) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dDelta3, TTestCond.VoltFluct[i].dDelta3) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dRepetition1, TTestCond.VoltFluct[i].dRepetition1) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dRepetition2, TTestCond.VoltFluct[i].dRepetition2) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dRepetition3, TTestCond.VoltFluct[i].dRepetition3) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dInterval1, TTestCond.VoltFluct[i].dInterval1) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].dInterval2, TTestCond.VoltFluct[i].dInterval2) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltFluct[i].nRepeat, TTestCond.VoltFluct[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.VoltFluct[i].bTrg.Length; j++) {
          if (compValue(refCond.VoltFluct[i].bTrg[j], TTestCond.VoltFluct[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //--end VoltFluct
      }
      if (retValue == true) {
        return retValue;
      }

      // Ten Ripple entries are compared with the VoltDips pattern: scalar fields first, then bTrg.
      for (int i = 0; i < 10; i++) {
        //Ripple
        if (compValue(refCond.Ripple[i].bChecked, TTestCond.Ripple[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Ripple[i].nOption, TTestCond.Ripple[i].nOption) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Ripple[i].dUT, TTestCond.Ripple[i].dUT) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Ripple[i].dLevel, TTestCond.Ripple[i].dLevel) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Ripple[i].dDuration, TTestCond.Ripple[i].dDuration) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Ripple[i].dInterval, TTestCond.Ripple[i].dInterval) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Ripple[i].nRepeat, TTestCond.Ripple[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.Ripple[i].bTrg.Length; j++) {
          if (compValue(refCond.Ripple[i].bTrg[j], TTestCond.Ripple[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //--end Ripple
      }
      if (retValue == true) {
        return retValue;
      }

      // Unbalance entries are compared without an nOption field. Besides the three levels, two
      // angles and the timing fields, the three radio427 flags and the two combo427 values are
      // also compared before bTrg.
      for (int i = 0; i < 10; i++) {
        //Unbalance
        if (compValue(refCond.Unbalance[i].bChecked, TTestCond.Unbalance[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].dUa, TTestCond.Unbalance[i].dUa) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].dUb, TTestCond.Unbalance[i].dUb) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].dUc, TTestCond.Unbalance[i].dUc) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].nAngleAB, TTestCond.Unbalance[i].nAngleAB) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].nAngleAC, TTestCond.Unbalance[i].nAngleAC) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].dDuration, TTestCond.Unbalance[i].dDuration) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].dInterval, TTestCond.Unbalance[i].dInterval) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].nRepeat, TTestCond.Unbalance[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].radio427RefPhaseUa, TTestCond.Unbalance[i].radio427RefPhaseUa) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].radio427RefPhaseUb, TTestCond.Unbalance[i].radio427RefPhaseUb) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].radio427RefPhaseUc, TTestCond.Unbalance[i].radio427RefPhaseUc) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].combo427RefStartPhase, TTestCond.Unbalance[i].combo427RefStartPhase) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.Unbalance[i].combo427RefEndPhase, TTestCond.Unbalance[i].combo427RefEndPhase) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.Unbalance[i].bTrg.Length; j++) {
          if (compValue(refCond.Unbalance[i].bTrg[j], TTestCond.Unbalance[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //End unbalance
      }
      if (retValue == true) {
        return retValue;


      }

      // FreqVari entries are compared on both frequency stages and their times, then on the bTrg
      // flags.
      for (int i = 0; i < 10; i++) {
        //FreqVari
        if (compValue(refCond.FreqVari[i].bChecked, TTestCond.FreqVari[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dFreq1, TTestCond.FreqVari[i].dFreq1) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dF1Time, TTestCond.FreqVari[i].dF1Time) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dTp1, TTestCond.FreqVari[i].dTp1) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dDeltaF, TTestCond.FreqVari[i].dDeltaF) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dDuration, TTestCond.FreqVari[i].dDuration) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dTp2, TTestCond.FreqVari[i].dTp2) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dFreq2, TTestCond.FreqVari[i].dFreq2) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].dF2Time, TTestCond.FreqVari[i].dF2Time) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.FreqVari[i].nRepeat, TTestCond.FreqVari[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.FreqVari[i].bTrg.Length; j++) {
          if (compValue(refCond.FreqVari[i].bTrg[j], TTestCond.FreqVari[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //--end FreqVari
      }
      if (retValue == true) {
        return retValue;
      }

      // DcVoltDips entries are compared on their level, impedance and ramp fields, then on the
      // bTrg flags.
      for (int i = 0; i < 10; i++) {
        //DcVoltDips
        if (compValue(refCond.DcVoltDips[i].bChecked, TTestCond.DcVoltDips[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].nOption, TTestCond.DcVoltDips[i].nOption) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].dUT, TTestCond.DcVoltDips[i].dUT) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].dLevel, TTestCond.DcVoltDips[i].dLevel) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].nImpedance, TTestCond.DcVoltDips[i].nImpedance) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].dDecreasing, TTestCond.DcVoltDips[i].dDecreasing) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].dReduced, TTestCond.DcVoltDips[i].dReduced) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].dIncreasing, TTestCond.DcVoltDips[i].dIncreasing) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].dInterval, TTestCond.DcVoltDips[i].dInterval) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.DcVoltDips[i].nRepeat, TTestCond.DcVoltDips[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.DcVoltDips[i].bTrg.Length; j++) {
          if (compValue(refCond.DcVoltDips[i].bTrg[j], TTestCond.DcVoltDips[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //--end DcVoltDips
      }
      if (retValue == true) {
        return retValue;
      }

      // Same fields as VoltDips except dCycle, which is not compared for VoltDips16A.
      for (int i = 0; i < 10; i++) {
        //VoltDips16A
        if (compValue(refCond.VoltDips16A[i].bChecked, TTestCond.VoltDips16A[i].bChecked) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].nOption, TTestCond.VoltDips16A[i].nOption) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dUT, TTestCond.VoltDips16A[i].dUT) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dLevel, TTestCond.VoltDips16A[i].dLevel) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].nAngle, TTestCond.VoltDips16A[i].nAngle) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dDips, TTestCond.VoltDips16A[i].dDips) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dFall, TTestCond.VoltDips16A[i].dFall) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dReduced, TTestCond.VoltDips16A[i].dReduced) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dRise, TTestCond.VoltDips16A[i].dRise) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].dInterval, TTestCond.VoltDips16A[i].dInterval) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].nRepeat, TTestCond.VoltDips16A[i].nRepeat) == true) {
          retValue = true;
          break;
        }
        if (compValue(refCond.VoltDips16A[i].pMethod, TTestCond.VoltDips16A[i].pMethod) == true) {
          retValue = true;
          break;
        }
        for (int j = 0; j < TTestCond.VoltDips16A[i].bTrg.Length; j++) {
          if (compValue(refCond.VoltDips16A[i].bTrg[j], TTestCond.VoltDips16A[i].bTrg[j]) == true) {
            retValue = true;
            break;
          }
        }
        if (retValue == true) {
          break;
        }
        //--end VoltDips16A
      }
      // Every earlier section matched if control reaches this line, so the result depends only on
      // the VoltDips16A comparison.
      return retValue;
    }

    /// <summary>
    /// Compares two doubles to four decimal places. Each value is scaled by 10000 and truncated
    /// toward zero, then the integers are compared. For example, 1.23451 and 1.23459 both become
    /// 12345 and count as equal. But 0.99999 and 1.0 become 9999 and 10000 and count as different,
    /// even though they are closer together.
    /// </summary>
    public bool compValue(double val1, double val2) {
      // Magnitudes above about 214748.3647 scale past int range. The language does not define the
      // result of such a cast in an unchecked context, so very large values do not compare
      // reliably.
      int l1 = (int)(val1 * (double)10000);
      int l2 = (int)(val2 * (double)10000);

      bool retValue = compValue(l1, l2);
      return retValue;
    }

    /// <summary>
    /// Returns true when the integers differ. Every numeric comparison in compCond ends here,
    /// either directly or through the double overload.
    /// </summary>
    public bool compValue(int val1, int val2) {
      bool retValue = !(val1 == val2);
      return retValue;
    }

    /// <summary>
    /// Returns true when the flags differ. The bChecked, bSeqEndOutOff and bTrg entries are
    /// compared through this overload when their declared type is bool.
    /// </summary>
    public bool compValue(bool val1, bool val2) {
      bool retValue = !(val1 == val2);
      return retValue;
    }

    /// <summary>
    /// String == compares contents ordinally, so case and whitespace differences count as changes,
    /// and two null strings count as equal.
    /// </summary>
    public bool compValue(string val1, string val2) {
      bool retValue = !(val1 == val2);
      return retValue;
    }

    /// <summary>
    /// Compares a boxed value with a double after rounding both to one decimal place. For example,
    /// 2.04 and 2.0 both give "2.0" and are equal, while 2.06 gives "2.1" and differs from 2.0.
    /// </summary>
    public bool compValue(object obj, double dbl) {
      // No format provider is passed, so both strings use the current culture. Because both sides
      // are formatted the same way, the decimal separator does not affect the comparison.
      string sobj = string.Format("{0:0.0}", obj);
      string sdbl = string.Format("{0:0.0}", dbl);

      bool retValue = compValue(sobj, sdbl);
      return retValue;
    }

    /// <summary>
    /// Two PMeth values count as different if any one of the seven flags compared here differs. The
    /// first mismatch returns at once, and false means all seven matched.
    /// </summary>
    public bool compValue(PMeth val1, PMeth val2) {
      if (val1.bLine != val2.bLine) {
        return true;
      }
      if (val1.bUa != val2.bUa) {
        return true;
      }
      if (val1.bUb != val2.bUb) {
        return true;
      }
      if (val1.bUc != val2.bUc) {
        return true;
      }
      if (val1.bUab != val2.bUab) {
        return true;
      }
      if (val1.bUbc != val2.bUbc) {
        return true;
      }
      if (val1.bUca != val2.bUca) {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Widens the int to double and defers to the double grid overload, so integer values get the
    /// same five-decimal text comparison.
    /// </summary>
    public bool compValue(System.Windows.Forms.DataGridView grid, int val, int nr, int nc) {
      return compValue(grid, (double)val, nr, nc);
    }
    /// <summary>
    /// Compares a DataGridView cell against a value at five decimal places, and returns true for
    /// "different" like the other overloads.
    /// </summary>
    public bool compValue(System.Windows.Forms.DataGridView grid, double val, int nr, int nc) {
      // The DataGridView indexer takes column first, so nc selects the column and nr the row. A
      // cell whose Value is null throws here, outside the try block.
      string str = grid[nc, nr].Value.ToString();
      // Removes every literal "/f" sequence from the cell text before parsing, so a cell holding
      // such a suffix can still parse as a number.
      str = str.Replace("/f", "");
      double gridVal;

      double t = val;

      try {
        // Parses with invCulture, not the current culture. Text that does not parse throws and
        // lands in the empty catch.
        gridVal = double.Parse(str, invCulture);
        // Both numbers are rounded to five decimals as text. For example, 1.000004 and 1.0 both
        // become "1.00000" and count as equal.
        string sGrid = string.Format("{0:f5}", gridVal);
        string sVal = string.Format("{0:f5}", t);

        bool retValue = !(sGrid == sVal);
        return retValue;
      }
      catch {
      }
      // Reached only when parsing failed, so an unparsable cell is reported as a change.
      return true;
    }


    #endregion

    #region getter es
    /// <summary>
    /// Returns the starting voltage for whichever large test button is checked. Some buttons read a
    /// per-sequence dUT at index nr, and others read a fixed slot of dNomVolt.
    /// </summary>
    public double getFirstVoltage()
    {
      // nr indexes the per-sequence arrays. There is no try block here, so an nr outside an
      // array's bounds throws to the caller.
      int nr = getFirstSeq();
      double voltage = 0.0;

      // The checks are independent ifs, so if several buttons are checked the last matching line
      // wins. If none of these buttons is checked, the method returns 0.0.
      if(LargeBtn411.Checked) voltage = TTestCond.VoltDips[nr].dUT;
      if(LargeBtn413.Checked) voltage = TTestCond.dNomVolt[1];
      if(LargeBtn414.Checked) voltage = TTestCond.dNomVolt[2];
      if(LargeBtn417.Checked) voltage = TTestCond.Ripple[nr].dUT;
      if(LargeBtn427.Checked) voltage = TTestCond.dNomVolt[4];
      if(LargeBtn428.Checked) voltage = TTestCond.dNomVolt[5];
      if(LargeBtn429.Checked) voltage = TTestCond.DcVoltDips[nr].dUT;
      if(LargeBtn434.Checked) voltage = TTestCond.VoltDips16A[nr].dUT;
      
      return voltage;
    }

    /// <summary>
    /// Returns the starting frequency for the checked large test button. It falls back to 50 when
    /// no listed button is checked or when reading throws.
    /// </summary>
    public double getFirstFrequency()
    {
      int nr = getFirstSeq();
      double frequency = 50;
      // Any exception while reading, such as an nr outside FreqVari's bounds, resets the result to
      // 50. This discards a value already assigned by an earlier line.
      try{
        if(LargeBtn411.Checked) frequency = TTestCond.dNomFreq[0];
        if(LargeBtn413.Checked) frequency = TTestCond.dNomFreq[1];
        if(LargeBtn414.Checked) frequency = TTestCond.dNomFreq[2];
        if(LargeBtn417.Checked) frequency = TTestCond.dNomFreq[3];
        if(LargeBtn427.Checked) frequency = TTestCond.dNomFreq[4];
        // This is the only branch that reads a per-sequence entry, using dFreq1 of sequence nr.
        // Every other listed button uses a fixed dNomFreq slot.
        if(LargeBtn428.Checked) frequency = TTestCond.FreqVari[nr].dFreq1;
        if(LargeBtn434.Checked) frequency = TTestCond.dNomFreq[7];
      }
      catch {
          frequency = 50;
      }
      
      return frequency;
    }
    #endregion
  }
}
