/*
 * Builds a NormalForceUtilizationManager whose first constructor argument is fixed to true,
 * forwarding the unit of work and both edge connection managers unchanged.
 */
using Domain.Services.EdgeConnectionReactions;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.EdgeConnectionReactions.ForceTypes
{
    public class TensionUtilization : NormalForceUtilizationManager
    {
        public TensionUtilization(IUnitOfWork unitOfWork, IDesignEdgeConnectionManager designEdgeConnectionManager,
            IForceEdgeConnectionManager forceEdgeConnectionManager) : base(true, unitOfWork, designEdgeConnectionManager,
            forceEdgeConnectionManager)
        {
        }
    }
}
