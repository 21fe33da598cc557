/*
 * Maps the form's eight large buttons, and the radio buttons under each one, to index pairs. It
 * also converts between those indexes and the standard name strings. The order is the same
 * everywhere: LargeBtn411, 413, 414, 417, 427, 428, 429 and 434 give 0 through 7, which matches
 * the order of names in getIecName. initTestCond fills every condition array of TTestCond with new
 * entries and defaults, then passes the current button and sub-item to wi, while initRefCond gives
 * refCond fresh entries with no defaults. copytoRefCond then writes TTestCond's values field by
 * field into refCond's existing entries, so those entries must be created first, as initRefCond
 * does.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace Talvabex
{
    public partial class FormMain : Form
    {
        //---------------------
        //  図を取得
        //---------------------
        public int getSelectedLargeBtn(){

            // The buttons are tested in a fixed order and the first checked one decides. If none
            // is checked the result is 0, which cannot be told apart from LargeBtn411 being
            // checked. GetLargeBtnType repeats this same mapping.
            int std = 0;

            if( LargeBtn411.Checked)
            {
                std = 0;
            }
            else if( LargeBtn413.Checked)
            {
                std = 1;
            }
            else if( LargeBtn414.Checked)
            {
                std = 2;
            }
            else if( LargeBtn417.Checked)
            {
                std = 3;
            }
            else if( LargeBtn427.Checked)
            {
                std = 4;
            }
            else if( LargeBtn428.Checked)
            {
                std = 5;
            }
            else if( LargeBtn429.Checked)
            {
                std = 6;
            }
            else if( LargeBtn434.Checked)
            {
                std = 7;
            }
            return std;
        }

        //--------------
        //  整数に変換
        //--------------
        public int getIecNum(string sIec){
            int num = 0; 
            // Each name is compared exactly and case-sensitively in separate if blocks, so at most
            // one can match. An unknown, empty or differently spelled string leaves num at 0, the
            // same as "IEC61000-4-11". For example, "IEC61000-4-28" gives 5, and getIecName(5)
            // returns that string again.
            if( sIec == "IEC61000-4-11")
            {
                num = 0;
            }
            if( sIec == "IEC61000-4-13")
            {
                num = 1;
            }
            if( sIec == "IEC61000-4-14")
            {
                num = 2;
            }
            if( sIec == "IEC61000-4-17")
            {
                num = 3;
            }
            if( sIec == "IEC61000-4-27")
            {
                num = 4;
            }
            if( sIec == "IEC61000-4-28")
            {
                num = 5;
            }
            if( sIec == "IEC61000-4-29")
            {
                num = 6;
            }
            if( sIec == "IEC61000-4-34")
            {
                num = 7;
            }

            return num;
        }

        //-------------------------
        //  文字データをゲットする
        //-------------------------
        public string getIecName(int num){
            // This is the inverse of getIecNum and uses the same 0 to 7 order. The array is
            // rebuilt on each call, and a num outside 0 to 7 throws IndexOutOfRangeException
            // instead of returning a default.
            string[] sIec = new string[]{"IEC61000-4-11", "IEC61000-4-13","IEC61000-4-14","IEC61000-4-17","IEC61000-4-27","IEC61000-4-28","IEC61000-4-29","IEC61000-4-34"};

            return sIec[num];
        }

        //-------------------------------------
        //  選択している図からタイプを取得する
        //-------------------------------------
        public void GetLargeBtnType(ref int kind, ref int subKind)
        {
            // Whatever the caller passed in kind and subKind is discarded. kind is reset to 0 here
            // and found by the same first-checked-wins order as getSelectedLargeBtn, so when no
            // button is checked the result is also 0.
            kind = 0;
            if( LargeBtn411.Checked)
            {
                kind = 0;
            }
            else if( LargeBtn413.Checked)
            {
                kind = 1;
            }
            else if( LargeBtn414.Checked)
            {
                kind = 2;
            }
            else if( LargeBtn417.Checked)
            {
                kind = 3;
            }
            else if( LargeBtn427.Checked)
            {
                kind = 4;
            }
            else if( LargeBtn428.Checked)
            {
                kind = 5;
            }
            else if( LargeBtn429.Checked)
            {
                kind = 6;
            }
            else if( LargeBtn434.Checked)
            {
                kind = 7;
            }

            // The sub-item depends on kind, so it must be read after kind is settled. For example,
            // LargeBtn413 with radio413FreqSweep1 checked gives kind 1 and subKind 2.
            subKind = GetLargeBtnSubType(kind);
        }

        //-------------------------------------
        //  図からタイプを取得する
        //  under private process
        //-------------------------------------
        public int GetLargeBtnSubType(int kind)
        {
            // Starts at 0, which is what comes back when kind is outside 0 to 7 or when no radio
            // button of that group is checked.
            int ikind = 0;

            // Within a case the tests are separate ifs, not else-ifs, so if more than one button
            // in a group were checked, the last one tested would win. Kinds 4 and 5 have no
            // sub-item group and always give 0.
            switch(kind)
            {
                case 0:
                    if(radioDips1.Checked       == true)   ikind = 0;
                    if(radioShort1.Checked     == true)    ikind = 1;
                    if(radioVariation1.Checked == true)    ikind = 2;    
                    break;
                case 1:
                    if(radio413FlatCurve1.Checked   == true) ikind = 0;
                    if(radio413OverSwing1.Checked   == true) ikind = 1;
                    if(radio413FreqSweep1.Checked   == true) ikind = 2;
                    if(radio413OddNonMultiple31.Checked   == true) ikind = 3;
                    if(radio413OddMultiple31.Checked   == true) ikind = 4;
                    if(radio413EvenHarmonics1.Checked   == true) ikind = 5;
                    if(radio413Interharmonics1.Checked   == true) ikind = 6;
                    if(radio413MeisterCurve1.Checked   == true) ikind = 7;
                    break;
                case 2:
                    // 4_14 and 4_17 each offer two choices, so their sub-item is 0 or 1. If
                    // neither is checked, the starting 0 stands.
                    if(radio414VoltageFluctuation1.Checked == true) ikind = 0;
                    if(radio414Interval1.Checked == true) ikind = 1;
                    break;
                case 3:
                    if(radio417Rectifier1P.Checked == true) ikind = 0;
                    if(radio417Rectifier3P.Checked == true) ikind = 1;
                    break;
                case 4:
                    ikind =  0;
                    break;
                case 5:    // important, Not Used, but Declared
                    ikind =  0;    
                    break;
                case 6:
                    // 4_29 and 4_34 use the same three-way order as case 0, giving 0, 1 and 2.
                    if(radio429Dips.Checked    == true)  ikind = 0;
                    if(radio429Short.Checked   == true)  ikind = 1;
                    if(radio429variations.Checked == true)  ikind = 2; 
                    break;
                case 7:
                    if(radio434Dips.Checked    == true) ikind = 0;
                    if(radio434Short.Checked   == true) ikind = 1;
                    if(radio434Voltage.Checked == true) ikind = 2;
                    break;
            }
            return ikind;
        }
        
        //---------------------
        //  TTestCond を初期化
        //---------------------
        public void initTestCond()
        {
            int i = 0;
            // 4_11
            for(i=0; i< 10; i++){
                // Each condition array gets ten new entries, which replaces any earlier settings.
                // The arrays themselves must already exist with at least ten slots, or the
                // assignment throws.
                TTestCond.VoltDips[i] = new structTTestCond_4_11();
            }
            // 4_13
            for(i=0; i< 10; i++){
                TTestCond.FlatCurve[i]  = new structTTestCond_4_13_FlatCurve();
                TTestCond.OverSwing[i]  = new structTTestCond_4_13_OverSwing();
                // Only OverSwing gets non-default values here: row 0 becomes level 4.0 at angle
                // 180, and row 1 becomes level 3.0 at angle 0, so dLevel and nAngle must hold at
                // least two items. initRefCond sets no such values, but copytoRefCond carries
                // these across.
                TTestCond.OverSwing[i].dLevel[0] = 4.0f;
                TTestCond.OverSwing[i].dLevel[1] = 3.0f;
                TTestCond.OverSwing[i].nAngle[0] = 180;
                TTestCond.OverSwing[i].nAngle[1] = 0;
                TTestCond.FreqSweepDatail[i] = new structTTestCond_4_13_InterDatail();
                TTestCond.FreqSweepGrid[i] = new structTTestCond_4_13_InterGrid();
                TTestCond.OddNon3xHarm[i]= new structTTestCond_4_13_EvenOdd();
                TTestCond.Odd3xHarm[i]= new structTTestCond_4_13_EvenOdd();
                TTestCond.EvenHarm[i]= new structTTestCond_4_13_EvenOdd();
                TTestCond.InterHarmDatail[i] = new structTTestCond_4_13_InterDatail();
                TTestCond.InterHarmGrid[i] = new structTTestCond_4_13_InterGrid();
                TTestCond.MeisterDatail[i] = new structTTestCond_4_13_InterDatail();
                TTestCond.MeisterGrid[i] = new structTTestCond_4_13_InterGrid();
            }
                // others
            for(i=0; i< 10; i++){
                // Each remaining standard gets one entry type, again ten per array. VoltDips16A is
                // also touched later by the phase-flag defaults.
                TTestCond.VoltFluct[i]   = new structTTestCond_4_14();
                TTestCond.Ripple[i]      = new structTTestCond_4_17();
                TTestCond.Unbalance[i]   = new structTTestCond_4_27();
                TTestCond.FreqVari[i]    = new structTTestCond_4_28();
                TTestCond.DcVoltDips[i]  = new structTTestCond_4_29();
                TTestCond.VoltDips16A[i] = new structTTestCond_4_34();
            }
            //  TTestCond　の構造体を初期化
            for(i=0; i< 8; i++){
                // The common settings have eight slots, one per large-button index, not ten. Each
                // slot gets dNomFreq 50.0, dNomVolt 100.0 and nRepeatAll 3. bSeqEndOutOff is not
                // set here and keeps whatever value it already had, although copytoRefCond copies
                // it.
                TTestCond.dNomFreq[i]  = 50.0f;
                TTestCond.dNomVolt[i]  = 100.0f;
                TTestCond.nRepeatAll[i]   = 3;
            }


            // 四か所のラジオボタンの chcek を入れておかないと null のエラーが出る
            // combobox ,textbox についてはとりあえず使わないので checked入れない。
            for(i=0; i< 10; i++)
            {
                // bLine is forced off for VoltDips only; VoltDips16A keeps the value its new entry
                // starts with.
                TTestCond.VoltDips[i].pMethod.bLine = false;
                // Each three-flag group must have at least one flag set. If bUa, bUb and bUc are
                // all false, bUa is chosen, and if bUab, bUbc and bUca are all false, bUab is
                // chosen. A group that already has a flag set, for instance by the entry's
                // constructor, is left unchanged.
                if (TTestCond.VoltDips[i].pMethod.bUa==false && TTestCond.VoltDips[i].pMethod.bUb==false && TTestCond.VoltDips[i].pMethod.bUc==false)
                {
                    TTestCond.VoltDips[i].pMethod.bUa = true;
                }
                if (TTestCond.VoltDips[i].pMethod.bUab==false && TTestCond.VoltDips[i].pMethod.bUbc==false && TTestCond.VoltDips[i].pMethod.bUca==false)
                {
                    TTestCond.VoltDips[i].pMethod.bUab = true;
                }
                // The same one-flag-minimum rule is applied to VoltDips16A in the same pass over
                // the ten entries.
                if (TTestCond.VoltDips16A[i].pMethod.bUa==false && TTestCond.VoltDips16A[i].pMethod.bUb==false && TTestCond.VoltDips16A[i].pMethod.bUc==false)
                {
                    TTestCond.VoltDips16A[i].pMethod.bUa = true;
                }
                if (TTestCond.VoltDips16A[i].pMethod.bUab==false && TTestCond.VoltDips16A[i].pMethod.bUbc==false && TTestCond.VoltDips16A[i].pMethod.bUca==false)
                {
                    TTestCond.VoltDips16A[i].pMethod.bUab = true;
                }
            }



            // Runs only after every TTestCond entry and default above is in place; after it, the
            // current selection is passed on. std and tItem start at 0, but GetLargeBtnType
            // overwrites both before setTestCond receives them.
            wi.setGridInitData();

            // wi表示条件をSETする
            int std = 0; 
            int tItem = 0;
            GetLargeBtnType(ref std, ref tItem);
            wi.setTestCond( std, tItem );
        }
        
        //------------------------
        //  refCond を初期化
        //------------------------
        public void initRefCond()
        {
            int i = 0;
            // 4_11
            for(i=0; i< 10; i++){
                // Allocates the same ten entries per array as initTestCond but applies none of its
                // defaults: no OverSwing levels or angles and no phase flags. The eight common
                // slots, such as dNomVolt and nRepeatAll, are not touched here at all.
                refCond.VoltDips[i] = new structTTestCond_4_11();
            }
            // 4_13
            for(i=0; i< 10; i++){
                refCond.FlatCurve[i]  = new structTTestCond_4_13_FlatCurve();
                refCond.OverSwing[i]  = new structTTestCond_4_13_OverSwing();
                refCond.FreqSweepDatail[i] = new structTTestCond_4_13_InterDatail();
                refCond.FreqSweepGrid[i] = new structTTestCond_4_13_InterGrid();
                refCond.OddNon3xHarm[i]= new structTTestCond_4_13_EvenOdd();
                refCond.Odd3xHarm[i]= new structTTestCond_4_13_EvenOdd();
                refCond.EvenHarm[i]= new structTTestCond_4_13_EvenOdd();
                refCond.InterHarmDatail[i] = new structTTestCond_4_13_InterDatail();
                refCond.InterHarmGrid[i] = new structTTestCond_4_13_InterGrid();
                refCond.MeisterDatail[i] = new structTTestCond_4_13_InterDatail();
                refCond.MeisterGrid[i] = new structTTestCond_4_13_InterGrid();
            }
                // others
            for(i=0; i< 10; i++){
                refCond.VoltFluct[i]   = new structTTestCond_4_14();
                refCond.Ripple[i]      = new structTTestCond_4_17();
                refCond.Unbalance[i]   = new structTTestCond_4_27();
                refCond.FreqVari[i]    = new structTTestCond_4_28();
                refCond.DcVoltDips[i]  = new structTTestCond_4_29();
                refCond.VoltDips16A[i] = new structTTestCond_4_34();
            }
        }

        /// <summary>
        /// //  TTestCond と　wi のデータ を一致させる
        /// </summary>
        /// <param name="std"></param>
        /// <param name="tItem"></param>
        public void getTestCond(int std, int tItem)
        {
            // wi表示条件をSETする        
            GetLargeBtnType(ref std, ref tItem);
            // The incoming std and tItem are overwritten by GetLargeBtnType, so wi always receives
            // the current button and sub-item rather than the caller's values. Because both are
            // value parameters of this method, the caller's own variables stay unchanged.
            wi.getTestCond(std, tItem);
        }


        /// <summary>
        /// TTestCondからrefCondにコピー
        /// </summary>
        /// <param name="lBtn">ラージボタン番号</param>
        public void copytoRefCond(int lBtn)
        {
            int i;
            // lBtn is only stored in refStd; the copy below covers every standard, whichever
            // button lBtn names.
            refStd = lBtn;
            // 共通のコピー
            for(i=0; i <= 7; i++)
            {
            // Indexes 0 to 7 inclusive: the eight common slots that initTestCond fills.
            refCond.dNomVolt[i]    = TTestCond.dNomVolt[i];
            refCond.dNomFreq[i]    = TTestCond.dNomFreq[i];
            refCond.nRepeatAll[i]  = TTestCond.nRepeatAll[i];
            refCond.bSeqEndOutOff[i]= TTestCond.bSeqEndOutOff[i];
            }
            
            // 4_11
            for(i=0; i < 10; i++){
                // Fields are assigned into refCond's existing entries rather than replacing the
                // entries, and bTrg is copied element by element into refCond's own array.
                refCond.VoltDips[i].bChecked   = TTestCond.VoltDips[i].bChecked;
                refCond.VoltDips[i].nOption    = TTestCond.VoltDips[i].nOption;    // Phase/Random
                refCond.VoltDips[i].dUT        = TTestCond.VoltDips[i].dUT;
                refCond.VoltDips[i].dLevel     = TTestCond.VoltDips[i].dLevel;     // %
                refCond.VoltDips[i].nAngle     = TTestCond.VoltDips[i].nAngle;     //°
                refCond.VoltDips[i].dCycle     = TTestCond.VoltDips[i].dCycle;     // Cycle
                refCond.VoltDips[i].dDips      = TTestCond.VoltDips[i].dDips;  
                refCond.VoltDips[i].dFall      = TTestCond.VoltDips[i].dFall;  
                refCond.VoltDips[i].dReduced   = TTestCond.VoltDips[i].dReduced;  
                refCond.VoltDips[i].dRise      = TTestCond.VoltDips[i].dRise;  
                refCond.VoltDips[i].dInterval  = TTestCond.VoltDips[i].dInterval;  
                refCond.VoltDips[i].nRepeat    = TTestCond.VoltDips[i].nRepeat;  
                refCond.VoltDips[i].pMethod.bLine = TTestCond.VoltDips[i].pMethod.bLine;
                refCond.VoltDips[i].pMethod.bUa = TTestCond.VoltDips[i].pMethod.bUa;
                refCond.VoltDips[i].pMethod.bUb = TTestCond.VoltDips[i].pMethod.bUb;
                refCond.VoltDips[i].pMethod.bUc = TTestCond.VoltDips[i].pMethod.bUc;
                refCond.VoltDips[i].pMethod.bUab = TTestCond.VoltDips[i].pMethod.bUab;
                refCond.VoltDips[i].pMethod.bUbc = TTestCond.VoltDips[i].pMethod.bUbc;
                refCond.VoltDips[i].pMethod.bUca = TTestCond.VoltDips[i].pMethod.bUca;
                // The loop bound comes from the TTestCond array, so refCond's bTrg must be at
                // least as long or the copy throws IndexOutOfRangeException.
                for(int j=0; j < TTestCond.VoltDips[i].bTrg.Length; j++)
                {
                    refCond.VoltDips[i].bTrg[j] = TTestCond.VoltDips[i].bTrg[j];
                }
            }
            // 4_13
            for(i=0; i < 10; i++){
                // FlatCurve copies its scalar settings and its bTrg triggers, with the bound again
                // taken from TTestCond.
                refCond.FlatCurve[i].bChecked      = TTestCond.FlatCurve[i].bChecked;
                refCond.FlatCurve[i].nOption       = TTestCond.FlatCurve[i].nOption;  // Flat/Linear
                refCond.FlatCurve[i].dUT           = TTestCond.FlatCurve[i].dUT;
                refCond.FlatCurve[i].dFlat         = TTestCond.FlatCurve[i].dFlat;    // Flat            //  TTestCond_4_13_FlatCurve
                refCond.FlatCurve[i].dDuration     = TTestCond.FlatCurve[i].dDuration;// Duration
                refCond.FlatCurve[i].dInterval     = TTestCond.FlatCurve[i].dInterval;// Interval
                refCond.FlatCurve[i].nRepeat       = TTestCond.FlatCurve[i].nRepeat;  // Rep                //  TTestCond_4_13_FlatCurve
                for(int j=0; j < TTestCond.FlatCurve[i].bTrg.Length; j++)
                {
                    refCond.FlatCurve[i].bTrg[j] = TTestCond.FlatCurve[i].bTrg[j];
                }
            }
            // All seven OverSwing arrays are walked with the bound taken from nHarm in TTestCond,
            // so each of them, in both objects, must be at least that long.
            for(i=0; i < 10; i++){
                for(int j=0; j < TTestCond.OverSwing[i].nHarm.Length; j++)
                {
                    refCond.OverSwing[i].nHarm[j]      = TTestCond.OverSwing[i].nHarm[j];          //  TTestCond_4_13_OverSwing
                    refCond.OverSwing[i].dLevel[j]     = TTestCond.OverSwing[i].dLevel[j];
                    refCond.OverSwing[i].nAngle[j]     = TTestCond.OverSwing[i].nAngle[j];
                    refCond.OverSwing[i].dDuration[j]  = TTestCond.OverSwing[i].dDuration[j];
                    refCond.OverSwing[i].dInterval[j]  = TTestCond.OverSwing[i].dInterval[j];
                    refCond.OverSwing[i].sCellText[j]  = TTestCond.OverSwing[i].sCellText[j];
                    refCond.OverSwing[i].bTrg[j]       = TTestCond.OverSwing[i].bTrg[j];
                }
            }
            for(i=0; i < 10; i++){
                // Only the Grid data of the frequency sweep is copied, with df setting the bound
                // for all seven arrays. FreqSweepDatail entries in refCond keep whatever values
                // they had, and the same holds below for InterHarmDatail and MeisterDatail.
                for(int j=0; j < TTestCond.FreqSweepGrid[i].df.Length; j++)
                {
                    refCond.FreqSweepGrid[i].df[j]       = TTestCond.FreqSweepGrid[i].df[j];       // TTEstCond_4_13_FreqSweep
                    refCond.FreqSweepGrid[i].dLevel[j]   = TTestCond.FreqSweepGrid[i].dLevel[j];
                    refCond.FreqSweepGrid[i].dAngle[j]   = TTestCond.FreqSweepGrid[i].dAngle[j];
                    refCond.FreqSweepGrid[i].dTimeStep[j]   = TTestCond.FreqSweepGrid[i].dTimeStep[j];
                    refCond.FreqSweepGrid[i].dInterval[j]   = TTestCond.FreqSweepGrid[i].dInterval[j];
                    refCond.FreqSweepGrid[i].dDuration[j]   = TTestCond.FreqSweepGrid[i].dDuration[j];
                    refCond.FreqSweepGrid[i].bTrg[j]   = TTestCond.FreqSweepGrid[i].bTrg[j];
                }
            }
            for(i=0; i < 10; i++){
                // The three harmonic tables are copied with the same pattern, each bounded by its
                // own nHarm length in TTestCond.
                for(int j=0; j < TTestCond.OddNon3xHarm[i].nHarm.Length; j++)
                {
                    refCond.OddNon3xHarm[i].nHarm[j]   = TTestCond.OddNon3xHarm[i].nHarm[j];   // OddNon3xHarm
                    refCond.OddNon3xHarm[i].dLevel[j]  = TTestCond.OddNon3xHarm[i].dLevel[j];
                    refCond.OddNon3xHarm[i].nAngle[j]  = TTestCond.OddNon3xHarm[i].nAngle[j];
                    refCond.OddNon3xHarm[i].dDuration[j] = TTestCond.OddNon3xHarm[i].dDuration[j];
                    refCond.OddNon3xHarm[i].dInterval[j] = TTestCond.OddNon3xHarm[i].dInterval[j];
                    refCond.OddNon3xHarm[i].sCellText[j] = TTestCond.OddNon3xHarm[i].sCellText[j];
                    refCond.OddNon3xHarm[i].bTrg[j]      = TTestCond.OddNon3xHarm[i].bTrg[j];
                }
            }
            for(i=0; i < 10; i++){
                for(int j=0; j < TTestCond.Odd3xHarm[i].nHarm.Length; j++)
                {
                    refCond.Odd3xHarm[i].nHarm[j]   = TTestCond.Odd3xHarm[i].nHarm[j];   // Odd3xHarm
                    refCond.Odd3xHarm[i].dLevel[j]  = TTestCond.Odd3xHarm[i].dLevel[j];
                    refCond.Odd3xHarm[i].nAngle[j]  = TTestCond.Odd3xHarm[i].nAngle[j];
                    refCond.Odd3xHarm[i].dDuration[j] = TTestCond.Odd3xHarm[i].dDuration[j];
                    refCond.Odd3xHarm[i].dInterval[j] = TTestCond.Odd3xHarm[i].dInterval[j];
                    refCond.Odd3xHarm[i].sCellText[j] = TTestCond.Odd3xHarm[i].sCellText[j];
                    refCond.Odd3xHarm[i].bTrg[j]      = TTestCond.Odd3xHarm[i].bTrg[j];
                }
             }
            for(i=0; i < 10; i++){
                for(int j=0; j < TTestCond.EvenHarm[i].nHarm.Length; j++)
                {
                    refCond.EvenHarm[i].nHarm[j]   = TTestCond.EvenHarm[i].nHarm[j];   // EvenHarm
                    refCond.EvenHarm[i].dLevel[j]  = TTestCond.EvenHarm[i].dLevel[j];
                    refCond.EvenHarm[i].nAngle[j]  = TTestCond.EvenHarm[i].nAngle[j];
                    refCond.EvenHarm[i].dDuration[j] = TTestCond.EvenHarm[i].dDuration[j];
                    refCond.EvenHarm[i].dInterval[j] = TTestCond.EvenHarm[i].dInterval[j];
                    refCond.EvenHarm[i].sCellText[j] = TTestCond.EvenHarm[i].sCellText[j];
                    refCond.EvenHarm[i].bTrg[j]      = TTestCond.EvenHarm[i].bTrg[j];
                }
             }
            for(i=0; i < 10; i++){
                for(int j=0; j < TTestCond.InterHarmGrid[i].df.Length; j++)
                {
                    refCond.InterHarmGrid[i].df[j]       = TTestCond.InterHarmGrid[i].df[j];   // InterHarmGrid
                    refCond.InterHarmGrid[i].dLevel[j]   = TTestCond.InterHarmGrid[i].dLevel[j];
                    refCond.InterHarmGrid[i].dAngle[j]   = TTestCond.InterHarmGrid[i].dAngle[j];
                    refCond.InterHarmGrid[i].dTimeStep[j] = TTestCond.InterHarmGrid[i].dTimeStep[j];
                    refCond.InterHarmGrid[i].dInterval[j] = TTestCond.InterHarmGrid[i].dInterval[j];
                    refCond.InterHarmGrid[i].dDuration[j] = TTestCond.InterHarmGrid[i].dDuration[j];
                    refCond.InterHarmGrid[i].bTrg[j]       = TTestCond.InterHarmGrid[i].bTrg[j];
                }
            }
            for(i=0; i < 10; i++){
                for(int j=0; j < TTestCond.MeisterGrid[i].df.Length; j++)
                {
                    refCond.MeisterGrid[i].df[j]       = TTestCond.MeisterGrid[i].df[j];   // MeisterGrid
                    refCond.MeisterGrid[i].dLevel[j]   = TTestCond.MeisterGrid[i].dLevel[j];
                    refCond.MeisterGrid[i].dAngle[j]   = TTestCond.MeisterGrid[i].dAngle[j];
                    refCond.MeisterGrid[i].dTimeStep[j] = TTestCond.MeisterGrid[i].dTimeStep[j];
                    refCond.MeisterGrid[i].dInterval[j] = TTestCond.MeisterGrid[i].dInterval[j];
                    refCond.MeisterGrid[i].dDuration[j] = TTestCond.MeisterGrid[i].dDuration[j];
                    refCond.MeisterGrid[i].bTrg[j]       = TTestCond.MeisterGrid[i].bTrg[j];
                }
            }
            // 4_14
            for(i=0; i < 10; i++){
                // 4_14 through 4_34 are each plain field copies plus a bTrg loop bounded by the
                // source length. The field list differs per standard, and a field not listed here
                // is not carried into refCond.
                refCond.VoltFluct[i].bChecked = TTestCond.VoltFluct[i].bChecked;
                refCond.VoltFluct[i].nOption = TTestCond.VoltFluct[i].nOption;        // ChnageVoltage/DoubleCycle/RepeatedCycle
                refCond.VoltFluct[i].dUtPer = TTestCond.VoltFluct[i].dUtPer;
                refCond.VoltFluct[i].dUtPerIntvl1 = TTestCond.VoltFluct[i].dUtPerIntvl1;
                refCond.VoltFluct[i].dUtPerIntvl2 = TTestCond.VoltFluct[i].dUtPerIntvl2;
                refCond.VoltFluct[i].dDelta1 = TTestCond.VoltFluct[i].dDelta1;
                refCond.VoltFluct[i].dDelta2 = TTestCond.VoltFluct[i].dDelta2;
                refCond.VoltFluct[i].dDelta3 = TTestCond.VoltFluct[i].dDelta3;
                refCond.VoltFluct[i].dRepetition1 = TTestCond.VoltFluct[i].dRepetition1;
                refCond.VoltFluct[i].dRepetition2 = TTestCond.VoltFluct[i].dRepetition2;
                refCond.VoltFluct[i].dRepetition3 = TTestCond.VoltFluct[i].dRepetition3;
                refCond.VoltFluct[i].dInterval1 = TTestCond.VoltFluct[i].dInterval1;
                refCond.VoltFluct[i].dInterval2 = TTestCond.VoltFluct[i].dInterval2;
                refCond.VoltFluct[i].nRepeat = TTestCond.VoltFluct[i].nRepeat;
                for(int j=0; j < TTestCond.VoltFluct[i].bTrg.Length; j++)
                {
                    refCond.VoltFluct[i].bTrg[j] = TTestCond.VoltFluct[i].bTrg[j];
                }
            }
            // 4_17
            for(i=0; i < 10; i++){
                refCond.Ripple[i].bChecked    = TTestCond.Ripple[i].bChecked;
                refCond.Ripple[i].nOption     = TTestCond.Ripple[i].nOption;     // 1P/3P
                refCond.Ripple[i].dUT         = TTestCond.Ripple[i].dUT;         // Harmonics mode
                refCond.Ripple[i].dLevel      = TTestCond.Ripple[i].dLevel;      // Level (%)
                refCond.Ripple[i].dDuration   = TTestCond.Ripple[i].dDuration;   // Duration (s)
                refCond.Ripple[i].dInterval   = TTestCond.Ripple[i].dInterval;   // Interval
                refCond.Ripple[i].nRepeat     = TTestCond.Ripple[i].nRepeat;     // Repeat
                for(int j=0; j < TTestCond.Ripple[i].bTrg.Length; j++)
                {
                    refCond.Ripple[i].bTrg[j] = TTestCond.Ripple[i].bTrg[j];
                }
            }
            // 4_27
            for(i=0; i < 10; i++){
                // Besides levels and timing, the stored reference-phase radio states and the start
                // and end phase combo values are copied too.
                refCond.Unbalance[i].bChecked              = TTestCond.Unbalance[i].bChecked;
                refCond.Unbalance[i].dUa                   = TTestCond.Unbalance[i].dUa;
                refCond.Unbalance[i].dUb                   = TTestCond.Unbalance[i].dUb;
                refCond.Unbalance[i].dUc                   = TTestCond.Unbalance[i].dUc;
                refCond.Unbalance[i].nAngleAB              = TTestCond.Unbalance[i].nAngleAB;
                refCond.Unbalance[i].nAngleAC              = TTestCond.Unbalance[i].nAngleAC;
                refCond.Unbalance[i].dDuration             = TTestCond.Unbalance[i].dDuration;
                refCond.Unbalance[i].dInterval             = TTestCond.Unbalance[i].dInterval;
                refCond.Unbalance[i].nRepeat               = TTestCond.Unbalance[i].nRepeat;
                refCond.Unbalance[i].radio427RefPhaseUa    = TTestCond.Unbalance[i].radio427RefPhaseUa;
                refCond.Unbalance[i].radio427RefPhaseUb    = TTestCond.Unbalance[i].radio427RefPhaseUb;
                refCond.Unbalance[i].radio427RefPhaseUc    = TTestCond.Unbalance[i].radio427RefPhaseUc;
                refCond.Unbalance[i].combo427RefStartPhase = TTestCond.Unbalance[i].combo427RefStartPhase;
                refCond.Unbalance[i].combo427RefEndPhase   = TTestCond.Unbalance[i].combo427RefEndPhase;
                for(int j=0; j < TTestCond.Unbalance[i].bTrg.Length; j++)
                {
                    refCond.Unbalance[i].bTrg[j] = TTestCond.Unbalance[i].bTrg[j];
                }
            }
            // 4_28
            for(i=0; i < 10; i++){
                refCond.FreqVari[i].bChecked = TTestCond.FreqVari[i].bChecked;
                refCond.FreqVari[i].dFreq1 = TTestCond.FreqVari[i].dFreq1;
                refCond.FreqVari[i].dF1Time = TTestCond.FreqVari[i].dF1Time;
                refCond.FreqVari[i].dTp1 = TTestCond.FreqVari[i].dTp1;
                refCond.FreqVari[i].dDeltaF = TTestCond.FreqVari[i].dDeltaF;
                refCond.FreqVari[i].dDuration = TTestCond.FreqVari[i].dDuration;
                refCond.FreqVari[i].dTp2 = TTestCond.FreqVari[i].dTp2;
                refCond.FreqVari[i].dFreq2 = TTestCond.FreqVari[i].dFreq2;
                refCond.FreqVari[i].dF2Time = TTestCond.FreqVari[i].dF2Time;
                refCond.FreqVari[i].nRepeat = TTestCond.FreqVari[i].nRepeat;
                for(int j=0; j < TTestCond.FreqVari[i].bTrg.Length; j++)
                {
                    refCond.FreqVari[i].bTrg[j] = TTestCond.FreqVari[i].bTrg[j];
                }
            }
            // 4_29
            for(i=0; i < 10; i++){
                refCond.DcVoltDips[i].bChecked = TTestCond.DcVoltDips[i].bChecked;
                refCond.DcVoltDips[i].nOption = TTestCond.DcVoltDips[i].nOption;    // phase/random
                refCond.DcVoltDips[i].dUT = TTestCond.DcVoltDips[i].dUT;
                refCond.DcVoltDips[i].dLevel = TTestCond.DcVoltDips[i].dLevel;     // %
                refCond.DcVoltDips[i].nImpedance = TTestCond.DcVoltDips[i].nImpedance;
                refCond.DcVoltDips[i].dDecreasing = TTestCond.DcVoltDips[i].dDecreasing;  // Decreasing/ms
                refCond.DcVoltDips[i].dReduced = TTestCond.DcVoltDips[i].dReduced;     // Reduced/ms
                refCond.DcVoltDips[i].dIncreasing = TTestCond.DcVoltDips[i].dIncreasing;  // Increasing/ms
                refCond.DcVoltDips[i].dInterval = TTestCond.DcVoltDips[i].dInterval;    // Interval
                refCond.DcVoltDips[i].nRepeat = TTestCond.DcVoltDips[i].nRepeat;    // Rep.
                for(int j=0; j < TTestCond.DcVoltDips[i].bTrg.Length; j++)
                {
                    refCond.DcVoltDips[i].bTrg[j] = TTestCond.DcVoltDips[i].bTrg[j];
                }
            }
            
            // 4_34
            for(i=0; i < 10; i++){
                // VoltDips16A also carries its pMethod phase flags, so the defaults that
                // initTestCond chose for them reach refCond through this copy.
                refCond.VoltDips16A[i].bChecked = TTestCond.VoltDips16A[i].bChecked;
                refCond.VoltDips16A[i].nOption = TTestCond.VoltDips16A[i].nOption;    // phase/random
                refCond.VoltDips16A[i].dUT = TTestCond.VoltDips16A[i].dUT;
                refCond.VoltDips16A[i].dLevel = TTestCond.VoltDips16A[i].dLevel;     // %
                refCond.VoltDips16A[i].nAngle = TTestCond.VoltDips16A[i].nAngle;     // ﾟ
                refCond.VoltDips16A[i].dDips = TTestCond.VoltDips16A[i].dDips;  // Dips/Cycle
                refCond.VoltDips16A[i].dFall = TTestCond.VoltDips16A[i].dFall;  // Fall/Cycle
                refCond.VoltDips16A[i].dReduced = TTestCond.VoltDips16A[i].dReduced;     // Reduced
                refCond.VoltDips16A[i].dRise = TTestCond.VoltDips16A[i].dRise;  // Rise/Cycle
                refCond.VoltDips16A[i].dInterval = TTestCond.VoltDips16A[i].dInterval;    // Interval
                refCond.VoltDips16A[i].nRepeat = TTestCond.VoltDips16A[i].nRepeat;    // Rep.
                refCond.VoltDips16A[i].pMethod.bLine = TTestCond.VoltDips16A[i].pMethod.bLine;
                refCond.VoltDips16A[i].pMethod.bUa = TTestCond.VoltDips16A[i].pMethod.bUa;
                refCond.VoltDips16A[i].pMethod.bUb = TTestCond.VoltDips16A[i].pMethod.bUb;
                refCond.VoltDips16A[i].pMethod.bUc = TTestCond.VoltDips16A[i].pMethod.bUc;
                refCond.VoltDips16A[i].pMethod.bUab = TTestCond.VoltDips16A[i].pMethod.bUab;
                refCond.VoltDips16A[i].pMethod.bUbc = TTestCond.VoltDips16A[i].pMethod.bUbc;
                refCond.VoltDips16A[i].pMethod.bUca = TTestCond.VoltDips16A[i].pMethod.bUca;
                for(int j=0; j < TTestCond.VoltDips16A[i].bTrg.Length; j++)
                {
                    refCond.VoltDips16A[i].bTrg[j] = TTestCond.VoltDips16A[i].bTrg[j];
                }
            }
        }
    }
}
