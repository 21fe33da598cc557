namespace Talvabex
{
    /// <summary>
    /// Row counts and column indexes of the 4-13 grids, as setComboBoxValue lays them out.
    /// Column 0 is the trigger check box in every grid.
    /// </summary>
    static class mPubConst
    {
        public enum NUMPARA
        {
            ON_50_FSTEP_MAX = 5,
            ON_50_ODD_NONMULT_MAX = 14,
            ON_50_ODD_3XMULT_MAX = 9,
            ON_50_EVEN_HARM_MAX = 24,
            ON_50_INTERHARM_MAX = 5,
            ON_50_MEISTER_MAX = 4,
        }

        public enum GRID50Freq { TRIGGER = 0, FREQ = 2, TEST_LEVEL = 3, TIME_STEP = 4 }
        public enum GRID50Odd { TRIGGER = 0, HARMONICS = 2, PHASE = 3, DURATION = 4, INTERVAL = 5 }
        public enum GRID50Even { TRIGGER = 0, ORDER = 1, HARMONICS = 2, PHASE = 3, DURATION = 4, INTERVAL = 5 }
        public enum GRID50Inter { TRIGGER = 0, FREQ = 2, TEST_LEVEL = 3, TIME_STEP = 4, INTERVAL = 5 }
        public enum GRID50Meister { TRIGGER = 0, FREQ = 2, TEST_LEVEL = 3, TIME_STEP = 4 }
    }
}
