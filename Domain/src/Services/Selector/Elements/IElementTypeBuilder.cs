using Common.InversionOfControl.FluentAPI;
using System;
using System.Collections.Generic;

namespace Domain.Services.Selector.Elements
{
    /// <summary>
    /// Selector of elements.
    /// </summary>
    public interface IElementTypeBuilder : IFluentInterface
    {
        /// <summary>
        /// Selector of shell elements.
        /// </summary>
        IShellSelector Shells();
        /// <summary>
        /// Selector of bar elements.
        /// </summary>
        IBarSelector Bars();
        /// <summary>
        /// Guids of every FEM element, shells and bars together.
        /// </summary>
        IEnumerable<Guid> SelectAllFEMGuids();
    }
}
