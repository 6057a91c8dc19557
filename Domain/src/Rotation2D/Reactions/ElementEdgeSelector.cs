/*
 * Identifies one edge line of an element by three keys: an element Guid, an edge connection Guid
 * and a line index. It resolves that identity on demand through the unit of work. The edge
 * connection and its friction coefficient come from the edge connection repository, and dimension
 * results come from the dimension result repository for each load combination. Nothing is cached,
 * so every call reads the repositories again.
 */
using Common.FileManagement;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.UnitOfWork;
using System;

namespace Domain.Rotation2D.Reactions
{
    public class ElementEdgeSelector : IEquatable<ElementEdgeSelector>, ICloneable<ElementEdgeSelector>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly Guid elementGuid;
        private readonly Guid edgeConnectionGuid;
        private readonly int lineIndex;

        public ElementEdgeSelector(IUnitOfWork unitOfWork, Guid elementGuid, Guid edgeConnectionGuid, int lineIndex)
        {
            this.unitOfWork = unitOfWork;
            this.elementGuid = elementGuid;
            this.edgeConnectionGuid = edgeConnectionGuid;
            this.lineIndex = lineIndex;
        }

        public IEdgeConnection GetEdgeConnection()
        {
            return unitOfWork.EdgeConnectionRepository.Get(edgeConnectionGuid);
        }

        public double GetFrictionCoefficient()
        {
            return GetEdgeConnection().FrictionCoefficient;
        }

        public Guid GetElementGuid()
        {
            return elementGuid;
        }

        public Guid GetEdgeConnectionGuid()
        {
            return edgeConnectionGuid;
        }

        public int GetLineIndex()
        {
            return lineIndex;
        }

        /// <summary>
        /// Two selectors are equal when all three identifiers match; the unit of work is not
        /// compared.
        /// </summary>
        public bool Equals(ElementEdgeSelector other)
        {
            if (other == null) return false;
            if (elementGuid != other.elementGuid) return false;
            if (edgeConnectionGuid != other.edgeConnectionGuid) return false;
            if (lineIndex != other.lineIndex) return false;
            return true;
        }

        /// <summary>
        /// The lookup key is the load combination plus this element and line index; the edge
        /// connection Guid plays no part in it.
        /// </summary>
        public IDimensionResult GetDimensionResult(Guid loadCombinationGuid)
        {
            return unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
        }

        public IForceDistribution GetForceDistribution(Guid loadCombinationGuid)
        {
            return GetDimensionResult(loadCombinationGuid).ForceDistribution;
        }

        /// <summary>
        /// The copy holds the same unit of work reference and equal identifiers, so it compares
        /// equal to this selector.
        /// </summary>
        public ElementEdgeSelector DeepCopy()
        {
            return new ElementEdgeSelector(unitOfWork, elementGuid, edgeConnectionGuid, lineIndex);
        }

        public ElementEdgeSelector ShallowCopy()
        {
            return (ElementEdgeSelector)this.MemberwiseClone();
        }
    }
}
