/*
 * Chart graph kinds, numbered from one, so zero names no member.
 */
namespace FluentPDF.Chart.Graph.Enum
{
    public enum GraphTypeEnum
    {
        PointGraph = 1,
        FunctionGraph = 2,
        MaxMinGraph = 3
    }
}
