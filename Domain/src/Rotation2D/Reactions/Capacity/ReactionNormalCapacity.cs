/*
 * Builds a compression check and a tension check for the same element edge. The edge has capacity
 * only when both checks pass. Only the compression check uses the load combination.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public class ReactionNormalCapacity
    {
        public ReactionNormalCapacity(IDesignEdgeConnectionManager designEdgeConnectionManager,
                                      ElementEdgeSelector          elementEdgeSelector,
                                      Guid loadCombinationGuid, double compressionDesignLoad,
                                      double tensionDesignLoad)
        {
            Compression = new CompressionCapacity(designEdgeConnectionManager, elementEdgeSelector,
                                                  loadCombinationGuid, compressionDesignLoad);
            // Tension takes no load combination, because its limit comes only from the element and
            // line index.
            Tension     = new TensionCapacity(designEdgeConnectionManager, elementEdgeSelector, tensionDesignLoad);
        }

        public CompressionCapacity Compression { get; }
        public TensionCapacity     Tension { get; }

        /// <summary>
        /// Both checks fetch and cache their limits on first call, so this first evaluation
        /// triggers the manager lookups.
        /// </summary>
        public bool HasCapacity()
            => Compression.HasCapacity() && Tension.HasCapacity();
    }
}
