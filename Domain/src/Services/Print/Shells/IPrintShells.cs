using Common.Geometry;
using Common.Interfaces.Document;
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Services.Print.Shells
{
    /// <summary>
    /// Service that prints results in Shell elements: panels, plates and walls.
    /// </summary>
    public interface IPrintShells : IPathBuilder<IPrintShells>
    {
        /// <summary>
        /// Prints the edge connections of the given shells.
        /// </summary>
        void PrintShellsEdgeConnections(IEnumerable<Guid> elementGuids);

        void PrintShellDesignReport(IEnumerable<Guid> elementGuids);

        /// <summary>
        /// Prints each plane in turn.
        /// </summary>
        void PrintPlanesOneByOne(IEnumerable<Common.Geometry.Plane> planes);
    }
}
