/*
 * Chooses the x or y axis, each opening an axis builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Chart.Axis
{
    public  interface IAxisSelectorBuilder : IFluentInterface
    {
        IAxisBuilder X();

        IAxisBuilder Y();
      
    }
}
