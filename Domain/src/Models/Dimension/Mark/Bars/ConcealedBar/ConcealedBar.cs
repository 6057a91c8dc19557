using Common.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using System;

namespace Domain.Models.Dimension.Mark.Bars.ConcealedBar
{
    /// <summary>
    /// Represents a concealed bar with geometry, direction, and parent shell association.
    /// </summary>
    /// <param name="parentShell">Shell surface the bar is located in.</param>
    /// <param name="geometry">Contour of the concealed bar.</param>
    /// <param name="direction">Vector defining the direction of the concealed bar.</param>
    /// <remarks>
    /// Generated when RC beam deformation is distributed into a 3D model, used to add temporary bars until a numerical
    /// solution is reached. After this process, these bars will remain in the results to ensure the calculation
    /// is robust and verifiable.
    /// </remarks>
    public class ConcealedBar
    {
        private readonly Guid guid;

        private readonly ISlabMark parentShell;

        public readonly IGeometry Geometry;

        public readonly Point2D Direction;

        /// <summary>
        /// A new Guid is made on every construction, so two bars built from the same inputs never
        /// share an identity.
        /// </summary>
        public ConcealedBar(ISlabMark parentShell, IGeometry geometry, Point2D direction)
        {
            this.parentShell = parentShell;
            Geometry = geometry;
            Direction = direction;
            guid = Guid.NewGuid();
        }
    }
}
