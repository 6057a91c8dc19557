/*
 * Groups the edge results that belong to one element and exposes the element, its plane and the
 * largest normal force resultant over its edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PrefabPrint.Converters.FEMDesignResults.FixEquilibrium
{
    public class ElementResult3D : IPlaneExtension
    {
        private readonly IElementDefinition<ICoverMark> element;
        private readonly IEnumerable<DimensionResult3D> edgeResults;

        public ElementResult3D(IElementDefinition<ICoverMark> element, IEnumerable<DimensionResult3D> loads)
        {
            this.element = element;
            // Where is deferred, so the filter runs again on each enumeration and follows the
            // passed sequence; edges of other elements are left out.
            edgeResults = loads.Where(x => x.GetElementGuid() == element.Element.Guid);
        }

        public IEnumerable<DimensionResult3D> GetEdgeResults()
        {
            return edgeResults;
        }

        public IElementDefinition<ICoverMark> GetElement()
        {
            return element;
        }

        /// <summary>
        /// Takes the largest per-edge maximum; the result is 0 when the element has no edges.
        /// </summary>
        public double GetMaximumAbsoluteEdgeNormalForceResultant()
        {
            var max = 0.0;
            foreach (var edgeResult in edgeResults) max = Math.Max(max, edgeResult.GetMaximumAbsoluteNormalForceResultant());

            return max;
        }

        public Plane GetPlane()
        {
            return element.GetPlane();
        }
    }
}
