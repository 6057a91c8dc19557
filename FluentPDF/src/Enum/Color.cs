/*
 * Named colours taken by the fill and stroke steps; numbering starts at 1, so the default value 0
 * names no member.
 */
using System;

namespace FluentPDF.Enum
{
    public enum Color
    {
        /// <summary>
        /// Later members count up from here, so Black is 2 and Wheat is 36.
        /// </summary>
        None = 1,
        Black,
        White,
        PribeDex,
        ToolTipBackground,
        Red,
        Green,
        Blue,
        Cyan,
        Magenta,
        Yellow,
        Gray,
        DarkGray,
        LightGray,
        Brown,
        Lime,
        Olive,
        Orange,
        Pink,
        Purple,
        Teal,
        Violet,
        BlueSteel,
        DarkGreen,
        DarkBlue,
        AquaMarine,
        BarLine,
        Black500,
        BlueViolet,
        DarkYellow,
        DimGray,
        GAINSBORO,
        GreenYellow,
        Khaki,
        Metalic,
        Wheat,
    }
}
