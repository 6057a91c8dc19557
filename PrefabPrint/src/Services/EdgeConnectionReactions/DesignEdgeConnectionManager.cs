/*
 * Derives capacity values for slab element edges from the edge connection type assigned to each
 * edge, the slab's material and thickness, and a load combination's analysis results. Each public
 * capacity follows the same path: resolve the element's cover mark, take the edge at the line
 * index, fetch its edge connection from the repository, and take the minimum of the candidate
 * limits that apply. A missing edge, connection or limit yields 10^6, which acts as an effectively
 * unbounded capacity inside those minimums.
 */
using System;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.EdgeConnectionReactions
{
    public class DesignEdgeConnectionManager : IDesignEdgeConnectionManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IConcreteDesignValues concreteDesignValues;

        public DesignEdgeConnectionManager(IUnitOfWork unitOfWork, IElementService elementService, IElementJoinedMarkService elementJoinedMarkService, IConcreteDesignValues concreteDesignValues)
        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.concreteDesignValues = concreteDesignValues;
        }

        /// <summary>
        /// Returns true when Compression equals the plastic compression limit within 10^-6, meaning
        /// the plastic limit governs. For example, a limit of 200 against a zone value of 350 gives
        /// Compression 200 and true, while a zone value of 150 gives false. A missing edge,
        /// connection or limit gives false.
        /// </summary>
        public Boolean IsCompressionValuePlasticLimit(Guid elementGuid, Int32 lineIndex, Guid loadCombinationGuid)
        {
            var check = GetPlasticLimits(elementGuid, lineIndex)?.CompressionNormalForceLimit();

            if (check == null)
                return false;

            return Math.Abs((Double) check!.Value - Compression(elementGuid, lineIndex, loadCombinationGuid)) < Math.Pow(10, -6);
        }

        public Double Compression(Guid elementGuid, Int32 lineIndex, Guid loadCombinationGuid)
        {
            // Stays at 10^6 when no physical shell mark matches the element, so only the plastic
            // limit can govern.
            var compressionZone = Math.Pow(10, 6);

            var mark = GetSlabMark(elementGuid);

            if (mark != null)
            {
                // The slab material's design compression zone value for this load combination,
                // multiplied by thickness and by 1000.
                compressionZone = concreteDesignValues.DesignCompressionZoneValue(mark.Material, loadCombinationGuid) * mark.Thickness * 1000;
            }

            return Math.Min(CompressionPlasticLimit(elementGuid, lineIndex), compressionZone);
        }

        public Double CompressionPlasticLimit(Guid elementGuid, Int32 lineIndex)
        {
            var edgeConnection = GetEdgeConnection(elementGuid, lineIndex);

            // The stiffness check runs before the limit lookup, so near-zero negative local Y
            // stiffness yields 0 even when a compression limit is defined.
            if (edgeConnection != null && Math.Abs(edgeConnection.Stiffnesses.MovingLocalY.Negative) < Math.Pow(10, -6))
                return 0;

            var check = edgeConnection?.PlasticLimits?.CompressionNormalForceLimit();

            if (check != null)
                return (Double) check!.Value;

            return Math.Pow(10, 6);
        }

        public Double TensionY(Guid elementGuid, Int32 lineIndex)
        {
            var edgeConnection = GetEdgeConnection(elementGuid, lineIndex);

            // Same pattern as CompressionPlasticLimit, but uses the positive local Y stiffness and
            // the Y tension limit.
            if (edgeConnection != null && Math.Abs(edgeConnection.Stiffnesses.MovingLocalY.Positive) < Math.Pow(10, -6))
                return 0;

            var check = edgeConnection?.PlasticLimits?.TensionYNormalForceLimit();

            if (check != null)
                return (Double) check!.Value;

            return Math.Pow(10, 6);
        }

        public Double TensionZ(Guid elementGuid, Int32 lineIndex)
        {
            var edgeConnection = GetEdgeConnection(elementGuid, lineIndex);

            // Near-zero positive local Z stiffness yields 0 ahead of any Z tension limit.
            if (edgeConnection != null && Math.Abs(edgeConnection.Stiffnesses.MovingLocalZ.Positive) < Math.Pow(10, -6))
                return 0;

            var check = edgeConnection?.PlasticLimits?.TensionZNormalForceLimit();

            if (check != null)
                return (Double) check!.Value;

            return Math.Pow(10, 6);
        }

        /// <summary>
        /// Returns the lower of the plastic shear limit and, for concrete slabs only, the upper
        /// shear limit scaled by thickness and 1000. Other materials, or marks without material,
        /// leave that term at 10^6.
        /// </summary>
        public Double ShearNoDetach(Guid elementGuid, Int32 lineIndex, Guid loadCombinationGuid)
        {
            var femMark = GetFEMMark(elementGuid);

            if (femMark?.Mark?.Geometry.GetEdge(lineIndex) == null)
                return Math.Pow(10, 6);

            var upperShearLimit = Math.Pow(10, 6);

            if (femMark.HasMaterial())
            {
                var slabMark = femMark.CastMark<ISlabMark>();

                if (unitOfWork.MaterialRepository.Get(slabMark.Material).MaterialType == MaterialType.Concrete)
                {
                    upperShearLimit = concreteDesignValues.UpperShearLimit(slabMark.Material) * slabMark.Thickness * 1000;
                }
            }

            return Math.Min(ShearPlasticLimit(elementGuid, lineIndex), upperShearLimit);
        }

        /// <summary>
        /// Like ShearNoDetach, but also takes the detach capacity from this load combination's
        /// dimension result on the edge, and returns the smallest of the three terms.
        /// </summary>
        public Double Shear(Guid elementGuid, Int32 lineIndex, Guid loadCombinationGuid)
        {
            var femMark = GetFEMMark(elementGuid);

            var edge = femMark?.Mark?.Geometry.GetEdge(lineIndex);

            if (edge == null)
                return Math.Pow(10, 6);

            var upperShearLimit = Math.Pow(10, 6);

            if (femMark.HasMaterial())
            {
                var slabMark = femMark.CastMark<ISlabMark>();

                if (unitOfWork.MaterialRepository.Get(slabMark.Material).MaterialType == MaterialType.Concrete)
                {
                    upperShearLimit = concreteDesignValues.UpperShearLimit(slabMark.Material) * slabMark.Thickness * 1000;
                }
            }

            var dimensionResult = unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
            var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

            return Math.Min(Math.Min(ShearDetach(dimensionResult, edgeConnection), ShearPlasticLimit(elementGuid, lineIndex)), upperShearLimit);
        }

        /// <summary>
        /// Only connections whose Detach is YLocalDirectionTension get a detach capacity: the
        /// smallest per-segment value over the X force distribution. An empty X distribution or any
        /// other Detach setting returns 10^6.
        /// </summary>
        public Double ShearDetach(IDimensionResult dimensionResult, IEdgeConnection edgeConnection)
        {
            var shearDetach = Math.Pow(10, 6);

            if (edgeConnection.Detach == DetachEnum.YLocalDirectionTension)
            {
                foreach (var xLineDistribution in dimensionResult.ForceDistribution.X)
                {
                    shearDetach = Math.Min(shearDetach, ShearDetach(xLineDistribution, dimensionResult, edgeConnection));
                }
            }

            return shearDetach;
        }

        /// <summary>
        /// Friction capacity for one X segment: sums the resultant of every Y force segment between
        /// the segment's x1 and x2, multiplies by the friction coefficient, divides by the segment
        /// length and takes the magnitude. Example: a summed resultant of -40 over length 2 with
        /// coefficient 0.5 gives 10, capped at 10^6.
        /// </summary>
        public Double ShearDetach(ILineDistribution shearResult, IDimensionResult dimensionResult, IEdgeConnection edgeConnection)
        {
            var shearDetach = Math.Pow(10, 6);

            if (edgeConnection.Detach == DetachEnum.YLocalDirectionTension)
            {
                var normalForce = 0.0;

                var frictionCoefficient = edgeConnection.FrictionCoefficient;

                foreach (var yLineDistribution in dimensionResult.ForceDistribution.Y)
                    normalForce += yLineDistribution.GetResultantBetweenPoints(shearResult.x1, shearResult.x2);

                shearDetach = Math.Min(shearDetach, Math.Abs(normalForce * frictionCoefficient / shearResult.GetLength()));
            }

            return shearDetach;
        }

        /// <summary>
        /// Returns the plastic shear limit of the edge's connection, or 10^6 when the edge,
        /// connection or limit is missing.
        /// </summary>
        public Double ShearPlasticLimit(Guid elementGuid, Int32 lineIndex)
        {
            var check = GetPlasticLimits(elementGuid, lineIndex)?.ShearLimit();

            if (check != null)
                return (Double) check!.Value;

            return Math.Pow(10, 6);
        }

        private IPlasticLimits? GetPlasticLimits(Guid elementGuid, Int32 lineIndex)
        {
            var femMark = GetFEMMark(elementGuid);

            var edge = femMark?.Mark?.Geometry.GetEdge(lineIndex);

            // Null when the line index has no edge; the edge's EdgeConnectionType is the key into
            // the edge connection repository.
            return edge == null ? null : unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType)?.PlasticLimits;
        }

        private IEdgeConnection? GetEdgeConnection(Guid elementGuid, Int32 lineIndex)
        {
            var femMark = GetFEMMark(elementGuid);

            var edge = femMark?.Mark?.Geometry.GetEdge(lineIndex);

            return edge == null ? null : unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
        }

        private ISlabMark? GetSlabMark(Guid elementGuid)
        {
            // First physical shell mark joined to this element, or null when none matches.
            return elementJoinedMarkService?.GetPhysicalShellMarks()?.FirstOrDefault(x => x.Element.Guid == elementGuid)?.Mark;
        }

        /// <summary>
        /// Builds a fresh element definition on every call from the repository element and the
        /// cover mark resolved from its MarkGuid. It never returns null itself, so callers' null
        /// checks act on its Mark and the edge.
        /// </summary>
        private IElementDefinition<ICoverMark>? GetFEMMark(Guid elementGuid)
        {
            var element = unitOfWork.ElementRepository.Get(elementGuid);

            return new Services.Element.ElementDefinition<ICoverMark>(unitOfWork)
            {
                Element = element,
                Mark = elementService.GetCoverMarkFromMark(element.MarkGuid)
            };
        }
    }
}
