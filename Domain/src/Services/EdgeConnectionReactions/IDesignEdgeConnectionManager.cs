/*
 * Reads design values for edge connections, addressed by element Guid and line index: compression
 * and shear per load combination, their plastic limits, tension in Y and Z, and whether a
 * compression value equals its plastic limit. Shear comes in plain, NoDetach and detach forms. The
 * detach form is computed from a dimension result and an edge connection, optionally with a given
 * shear distribution.
 */
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using System;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IDesignEdgeConnectionManager
    {
        bool IsCompressionValuePlasticLimit(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);
        double Compression(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);
        double CompressionPlasticLimit(Guid elementGuid, int lineIndex);
        double TensionY(Guid elementGuid, int lineIndex);
        double TensionZ(Guid elementGuid, int lineIndex);
        double ShearNoDetach(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);
        double Shear(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);
        double ShearDetach(IDimensionResult dimensionResult, IEdgeConnection edgeConnection);
        double ShearDetach(ILineDistribution shearResult, IDimensionResult dimensionResult, IEdgeConnection edgeConnection);
        double ShearPlasticLimit(Guid elementGuid, int lineIndex);
    }
}
