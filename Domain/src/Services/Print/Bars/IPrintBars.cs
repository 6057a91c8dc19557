using Common.Interfaces.Document;
using System;
using System.Collections.Generic;

namespace Domain.Services.Print.Bars
{
    /// <summary>
    /// Service that prints results in Bar elements: beams, columns, truss.
    /// </summary>
    public interface IPrintBars : IPathBuilder<IPrintBars>
    {
        /// <summary>
        /// Prints the bar design report for the given elements; set the output path first through
        /// IPathBuilder.
        /// </summary>
        void PrintBarDesignReport(IEnumerable<Guid> elementGuids);
    }
}
