/*
 * Where a point lies against a line: clockwise 1, counterclockwise 2, on it 3.
 */
using System;

namespace FluentPDF.Enum
{
    public enum PointLocationToLine
    {
        ClockWise = 1,
        CounterClockwise = 2, 
        OnLine = 3,
    }
}
