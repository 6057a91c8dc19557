/*
 * Section parameter identifiers with explicit values, so the numbers stay fixed if members are
 * reordered. There is no zero member, so default(SectionStyleParameterType) has no name.
 */
namespace PribeDex.Eyeshot_src.Enums
{
    public enum SectionStyleParameterType
    {
        H = 1,
        B = 2,
        B1 = 3,
        B2 = 4,
        D = 5,
        D1 = 6,
        D2 = 7,
        T = 8,
        T1 = 9,
        T2 = 10,
        HF1 = 11,
        HW1 = 12,
        HF2 = 13,
        HW2 = 14,
        A1 = 15,
        A2 = 16,
        BB1 = 17,
        HFB1 = 18,
        HWB1 = 19,
        HWT1 = 20,
        HFT1 = 21,
        L1 = 22,
        L2 = 23,
        BB2 = 24,
        HFB2 = 25,
        HWB2 = 26,
        HWT2 = 27,
        HFT2 = 28,
        L3 = 29,
        L4 = 30,
        /// <summary>
        /// Recess parameters start at 100, leaving room after the 1–30 block; 108 and 109 are
        /// unused.
        /// </summary>
        RecessType = 100,
        RecessA = 101,
        RecessB = 102,
        RecessC = 103,
        RecessD = 104,
        RecessE = 105,
        RecessF = 106,
        RecessCores = 107,
        RecessDimType = 110,
        RecessDimTypeWidth = 111,
        RecessTypeWidth = 112
    }
}
