/*
 * Adds a function graph from a double-to-double delegate and returns the graph builder.
 */
using System;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    public interface IFunctionBuilder : IFluentInterface
    {
        IGraphBuilder AddFunction(Func<double, double> function);
    }

}
