/*
 * Declares plain mutable data classes for preview results and test conditions; none of them has
 * any behaviour. TPreView holds 400 TPreViewInfo slots, and each of those can point to a THarm of
 * 400 parallel harmonic rows. structTTestCond groups eight per-class settings with ten-slot arrays
 * of condition objects for each test kind. Because these are classes, array slots and the Harm
 * field start as null and must be filled before use. Assigning one of these objects to another
 * variable shares it instead of copying it.
 */
using System.Windows.Forms;

namespace Talvabex
{
    // 2020/07/11 C#コード化
    #region THarm構造体
    public class THarm
    {
        /// <summary>
        /// Four parallel arrays indexed together: entry i of each describes the same harmonic row,
        /// so all four must be read and written with the same index below 400.
        /// </summary>
        public double[] dHarmOder = new double[400];
        public int[] nNumber = new int[400];
        public double[] dLevel = new double[400];
        public int[] nAngle = new int[400];
    }
    #endregion

    #region TPreViewInfo構造体
    /// <summary>
    /// Per-step preview values; the numeric fields default to 0 and the flags to false until set.
    /// </summary>
    public class TPreViewInfo
    {
        public double dGainA;   //Gain(VA)
        public double dGainB;   //Gain(VB)
        public double dCycle;
        public double dAngleA;  //Angle(VA)
        public double dAngleB;  //Angle(VB)
        public double dFreqA;   //幅(VA-Peak):Freq(VA)
        public double dFreqB;   //幅(VB-Peak):Freq(VB)
        public double dCf;

        public bool bStartTab;
        public bool bEndTab;

        // プリビューでのシーケンスの終端、複数回データ取り込むかのフラグ
        public bool bEndAll;

        /// <summary>
        /// Null until a THarm is assigned, so readers must create or check it before touching its
        /// arrays.
        /// </summary>
        public THarm Harm;
    }
    #endregion

    #region TPreView構造体    
    public class TPreView
    {
        /// <summary>
        /// new TPreViewInfo[400] creates 400 null slots, not 400 objects; each slot needs its own
        /// new TPreViewInfo before its fields are written.
        /// </summary>
        public TPreViewInfo[] Info = new TPreViewInfo[400];
    }
    #endregion

    #region TtestCond構造体
    public class structTTestCond
    {
        /// <summary>
        /// The index map ties each of the eight slots in these parallel arrays to one class, so
        /// slot 0 of sName, dNomVolt, dNomFreq, nRepeatAll and bSeqEndOutOff all belong to the same
        /// class.
        /// </summary>
        public int[] nClass = new int[8];  //0-Ir1,1-UA1,2-UA2,3-UA3,4-UA4,5-UB1,6-UB2,7-UB3
        public string[] sName = new string[8];
        public double[] dNomVolt = new double[8];
        public double[] dNomFreq = new double[8];
        public int[] nRepeatAll = new int[8];
        public bool[] bSeqEndOutOff = new bool[8];

        //PCR条件
        public structTTestCond_4_11[] VoltDips = new structTTestCond_4_11[10];
        /// <summary>
        /// Every condition array here has ten slots that start null. The Flag comments pair each
        /// array with a test kind, and the Datail and Grid arrays that share a flag number belong
        /// to that same flag.
        /// </summary>
        public structTTestCond_4_13_FlatCurve[] FlatCurve = new structTTestCond_4_13_FlatCurve[10];  //Flag1 ,電圧低下時制御偏差
        public structTTestCond_4_13_OverSwing[] OverSwing = new structTTestCond_4_13_OverSwing[10];  //Flag2 ,過渡時制御偏差
        public structTTestCond_4_13_InterDatail[] FreqSweepDatail = new structTTestCond_4_13_InterDatail[10];   // Flag3 ,周波数掃引 詳細
        public structTTestCond_4_13_InterGrid[] FreqSweepGrid = new structTTestCond_4_13_InterGrid[10];  // Flag3, 周波数掃引 表
        /// <summary>
        /// OddNon3xHarm, Odd3xHarm and EvenHarm share one type, so code written for one of them
        /// works on all three.
        /// </summary>
        public structTTestCond_4_13_EvenOdd[] OddNon3xHarm = new structTTestCond_4_13_EvenOdd[10]; //Flag4 ,奇数次非3倍数
        public structTTestCond_4_13_EvenOdd[] Odd3xHarm = new structTTestCond_4_13_EvenOdd[10];   //Flag5 ,奇数次3倍数
        public structTTestCond_4_13_EvenOdd[] EvenHarm = new structTTestCond_4_13_EvenOdd[10];    //Flag6 ,偶数次
        public structTTestCond_4_13_InterDatail[] InterHarmDatail = new structTTestCond_4_13_InterDatail[10];  //Flag7 ,高調波間イ 詳細
        public structTTestCond_4_13_InterGrid[] InterHarmGrid = new structTTestCond_4_13_InterGrid[10];   //Flag7, 高調波間イ 表
        public structTTestCond_4_13_InterDatail[] MeisterDatail = new structTTestCond_4_13_InterDatail[10];   // Flag8 ,MEISTER曲線 詳細
        public structTTestCond_4_13_InterGrid[] MeisterGrid = new structTTestCond_4_13_InterGrid[10];  // Flag8, MEISTER曲線 表
        public structTTestCond_4_14[] VoltFluct = new structTTestCond_4_14[10];
        public structTTestCond_4_17[] Ripple = new structTTestCond_4_17[10];
        public structTTestCond_4_27[] Unbalance = new structTTestCond_4_27[10];
        public structTTestCond_4_28[] FreqVari = new structTTestCond_4_28[10];
        public structTTestCond_4_29[] DcVoltDips = new structTTestCond_4_29[10]; 
        // 2016/01/07 SPEC20887対応
        public structTTestCond_4_34[] VoltDips16A = new structTTestCond_4_34[10]; 
    }
    #endregion

    #region 電圧低下エンベロープ：グリッドメソッドを保存するため
    /// <summary>
    /// Seven independent flags, all false by default; nothing here keeps them exclusive, so any
    /// number can be set at once.
    /// </summary>
    public class PMeth
    {
        public bool bLine;
        public bool bUa;
        public bool bUb;
        public bool bUc;
        public bool bUab;
        public bool bUbc;
        public bool bUca;
    }
    #endregion

    #region 4_11 電圧低下例情報
    public class structTTestCond_4_11
    {
        /// <summary>
        /// Field initializers supply the defaults a fresh condition starts with, such as level
        /// 70.0, cycle 0.5 and three repeats. Changing them changes every condition created
        /// afterwards.
        /// </summary>
        public bool bChecked = true;
        public int nOption;    //'0-定電圧信例,1-電圧低下例
        public int nAngle;
        //'電源
        public double dUT = 100.0;

        //'試験
        public double dLevel = 70.0;  //'振幅値
        public double dCycle = 0.5;   //'サイクル数
        public double dDips = 0.5;
        public double dFall = 2.0;
        public double dReduced = 1.0;  //'最小値の継続時間
        public double dRise = 2.0;
        public double dInterval = 10.0; //サンプリングレート

        //'繰り返し数
        public int nRepeat = 3;

        //'関係
        public PMeth pMethod = new  PMeth();

        //'グラフ操作
        public bool[] bTrg = new bool[5];  //Talvabex.ocx 4_11_3グリッド' //0-data1,1-data3,2-data5,3-data7,4-data8
    }
    #endregion

    #region 4_13 電圧低下時制御偏差
    public class structTTestCond_4_13_FlatCurve
    {
        /// <summary>
        /// Defaults give deviation 0.95 over duration 120.0 with interval 10.0 and three repeats;
        /// bTrg holds five flags to match the five-entry map in its comment.
        /// </summary>
        public bool bChecked = true;
        public int nOption;    //'0-定電圧，1-電圧低下
        //'電源
        public double dUT = 100.0;
        //'試験
        public double dFlat = 0.95;       //'偏差値
        public double dDuration = 120.0;  //'継続時間
        public double dInterval = 10.0;   //サンプリングレート
        //'繰り返し数
        public int nRepeat = 3;
        //'グラフ操作 '0-data1,1-data3,2-data5,3-data7,4-data8
        public bool[] bTrg = new bool[5];
    }

    public class structTTestCond_4_13_OverSwing
    {
        // 2012.10.02 15行目の周波数掃引の座標にも応答。19行目までの15行が基本波記載だから、
        //3x[4]はそもそも不要　ConvertToDatum時のマジックナンバーにしなければ
        //OddNon3xHarm等と同様に14行目分だけ足りないのが厳密には正しい。
        public int[] nHarm = new int[25],  //3x[4]まで入るが、基本波行の4次目は無視される
                     nAngle = new int[25];
        /// <summary>
        /// All the arrays are 25 long and indexed by the same row, so a row's harmonic order,
        /// angle, level, timing, cell text and trigger flag sit at one index.
        /// </summary>
        public double[] dLevel = new double[25],
                        dDuration = new double[25],
                        dInterval = new double[25];
        public string[] sCellText = new string[25];

        public bool[] bTrg = new bool[25];
    }

    public class structTTestCond_4_13_EvenOdd
    {
        /// <summary>
        /// Same 25-row layout as structTTestCond_4_13_OverSwing, used by the three harmonic-order
        /// arrays in structTTestCond.
        /// </summary>
        public int[] nHarm = new int[25],
                     nAngle = new int[25];
        public double[] dLevel = new double[25],
                        dDuration = new double[25],
                        dInterval = new double[25];
        public string[] sCellText = new string[25];

        public bool[] bTrg = new bool[25];
    }

    public class structTTestCond_4_13_InterGrid
    {
        /// <summary>
        /// Six parallel rows per grid: element i of df, dLevel, dAngle, dTimeStep, dInterval,
        /// dDuration and bTrg together describe one row.
        /// </summary>
        public double[] df = new double[6],
                        dLevel = new double[6],
                        dAngle = new double[6],
                        dTimeStep = new double[6],
                        dInterval = new double[6],
                        dDuration = new double[6];
        public bool[] bTrg = new bool[6];
    }

    public class structTTestCond_4_13_InterDatail
    {
        /// <summary>
        /// Detail tables use 400 rows, the same length as THarm. nAngle is int while the order and
        /// level are double.
        /// </summary>
        public double[] dHarm = new double[400],
                        dLevel = new double[400];
        public int[] nAngle = new int[400];
        public double[] dDuration = new double[400],
                        dInterval = new double[400];
        public bool[] bTrg = new bool[400];
    }

    #endregion

    #region 4_14 電圧変動
    public class structTTestCond_4_14
    {
        /// <summary>
        /// dUtPerIntvl1 and dUtPerIntvl2 default to 90.0 against dUtPer 100.0. The three delta and
        /// repetition pairs default to 8.0 and 5, and the repetitions are stored as double.
        /// </summary>
        public bool bChecked = true;
        public int nOption;    //'0-定電圧，1-電圧変動
        //'電源
        public double dUtPer = 100.0;
        //‘試験
        public double dUtPerIntvl1 = 90.0;  //V1RMS
        public double dUtPerIntvl2 = 90.0;   //V2RMS
        public double dDelta1 = 8.0;
        public double dDelta2 = 8.0;
        public double dDelta3 = 8.0;
        public double dRepetition1 = 5;
        public double dRepetition2 = 5;
        public double dRepetition3 = 5;
        public double dInterval1 = 60.0;   //間隔１
        public double dInterval2 = 60.0;  //間隔２
        //’繰り返し数　
        public int nRepeat = 3;
        //'グラフ操作　//Qi2.ocx 0-data1, 1-data2など
        public bool[] bTrg = new bool[5];
    }
    #endregion

    #region 4_17 リプル
    public class structTTestCond_4_17
    {
        public bool bChecked = true;
        public int nOption;  //0-正弦波，1-保持モード
        //'電源
        public double dUT = 100.0;
        //'試験
        public double dLevel = 2.0;  // 振幅
        public double dDuration = 600.0;
        public double dInterval = 60.0;
        //'繰り返し数
        public int nRepeat = 3;
        //'グラフ操作  '//Talvabex.ocx 0-data1〜4-data5
        public bool[] bTrg = new bool[5];
    }
    #endregion

    #region 4_27 不平衡
    public class structTTestCond_4_27
    {
        public bool bChecked = true;
        /// <summary>
        /// Only Ua starts set among the three reference-phase flags. Code that changes the phase
        /// must clear the other two itself, because nothing here keeps them exclusive.
        /// </summary>
        public bool radio427RefPhaseUa = true;
        public bool radio427RefPhaseUb = false;
        public bool radio427RefPhaseUc = false;
        //'電源
        public double dUa = 100.0;
        public double dUb = 100.0;
        public double dUc = 100.0;
        /// <summary>
        /// Defaults give three equal 100.0 voltages with angles 120 and 240.
        /// </summary>
        public int nAngleAB = 120,
                   nAngleAC = 240;
        //’試験
        public int combo427RefStartPhase = 0,
                   combo427RefEndPhase = 0;
        //'継続時間、間隔
        public double dDuration = 30.0,
                      dInterval = 180.0;
        //’繰り返し数
        public int nRepeat = 3;
        //'グラフ操作
        public bool[] bTrg = new bool[5];  //'Talvabex.ocx　0-data1〜4-data5
    }
    #endregion

    #region 4_28 周波数変動
    public class structTTestCond_4_28
    {
        public bool bChecked = true;
        /// <summary>
        /// Both frequencies default to 50.0 and dDeltaF to 3.0. Each timing value has its own
        /// default, and no field is derived from another.
        /// </summary>
        public double dFreq1 = 50.0,
                      dF1Time = 60.0,
                      dTp1 = 1.0,
                      dDeltaF = 3.0,
                      dDuration = 60.0,
                      dTp2 = 1.0,
                      dFreq2 = 50.0,
                      dF2Time = 60.0;
        public int nRepeat = 3;
        //'グラフ操作
        public bool[] bTrg = new bool[5];  //'Talvabex.ocx　0-data1〜4-data5
    }
    #endregion

    #region 4_29 直流電圧急変
    public class structTTestCond_4_29
    {
        public bool bChecked = true;
        /// <summary>
        /// nImpedance selects between the two listed cases, while nImpedanceStr is a separate text
        /// field that starts empty.
        /// </summary>
        public int nOption;     //'0-定電圧，1-直流電圧急変
        public int nImpedance;  //'0-インピーダンス，1-負荷
        //'電源
        public double dUT = 100.0;
        //'試験
        public double dLevel = 70.0;  //'振幅
        public string nImpedanceStr = "";
        public double dDecreasing = 2.0;   //ｰKルピン
        /// <summary>
        /// dReduced defaults to 0.001, far smaller than dDecreasing and dIncreasing at 2.0.
        /// </summary>
        public double dReduced = 0.001;     //'最小値の継続時間
        public double dIncreasing = 2.0;   //'ｳKルピン
        public double dInterval = 10.0;    //'間隔
        
        //'繰り返し数
        public int nRepeat = 3;
        
        //'グラフ操作
        public bool[] bTrg = new bool[5];  //'Talvabex.ocx  0-data1〜4-data5
    }
    #endregion

    #region 4_34 電圧低下試験(16A・i類)
    public class structTTestCond_4_34
    {
        /// <summary>
        /// Mirrors structTTestCond_4_11 without dCycle, with the same defaults and its own new
        /// PMeth, so no two conditions share a PMeth instance.
        /// </summary>
        public bool bChecked = true;
        public int nOption;   //'0-定電圧信例,1-電圧低下例
        public int nAngle;

        //'電源
        public double dUT = 100.0;

        //'試験
        public double dLevel = 70.0,   //'振幅値
                        dDips = 0.5,
                        dFall = 2.0,
                        dReduced = 1.0,
                        dRise = 2.0,
                        dInterval = 10.0;

        //'繰り返し数
        public int nRepeat = 3;

        //'関係
        public PMeth pMethod = new PMeth();  //グラフ操作

        /// <summary>
        /// Five trigger flags start false; indexes above 4 throw IndexOutOfRangeException.
        /// </summary>
        public bool[] bTrg = new bool[5];  //'Talvabex.ocx　0-data1〜4-data5
    }
    #endregion
}
