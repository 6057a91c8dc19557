/*
 * Converts the line-distributed reaction results of one support into total forces and moments
 * about the origin. Each force distribution becomes a point force at the distribution's centre
 * along the support, and its moment about the origin is added. Moment distributions add only a
 * moment. The six components are then combined by chaining Forces3D.Add.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Support;
using System.Collections.Generic;

namespace PrefabPrint.Services.Supports.Objects
{
    public class LineSupportWithLoadCombinationResult
    {
        private readonly ILineSupport support;
        private readonly IDimensionResult result;
        private readonly Point3D start;
        private readonly Point3D direction;

        public LineSupportWithLoadCombinationResult(ILineSupport support, IDimensionResult result)
        {
            this.support = support;
            this.result = result;
            start = support.Start;
            direction = support.Get3DDirection();
        }

        public Forces3D GetForcesAroundOrigo()
        {
            return AddLineDistributionResult(result.ForceDistribution.X, ForceType.ForceX)
                .Add(AddLineDistributionResult(result.ForceDistribution.Y, ForceType.ForceY))
                .Add(AddLineDistributionResult(result.ForceDistribution.Z, ForceType.ForceZ))
                .Add(AddMomentDistributionResult(result.MomentDistribution.X, ForceType.MomentX))
                .Add(AddMomentDistributionResult(result.MomentDistribution.Y, ForceType.MomentY))
                .Add(AddMomentDistributionResult(result.MomentDistribution.Z, ForceType.MomentZ));

        }

        private Forces3D AddLineDistributionResult(IEnumerable<ILineDistribution> lineResults, ForceType forceType)
        {
            var forces3D = new Forces3D();

            Point3D forceDirection = support.ForceDirection(forceType);

            // Each step works on DeepCopy results, so start, direction and the force direction
            // stay reusable across iterations even if Add and Scale change the point they are
            // called on.
            foreach (var lineDistribution in lineResults)
            {
                // Example: start (0,0,0), direction (1,0,0), centre 2, resultant 5 and force
                // direction (0,0,1) give location (2,0,0) and force (0,0,-5). The moment is
                // (2,0,0) × (0,0,-5) = (0,10,0).
                Point3D location = start
                    .DeepCopy()
                    .Add(direction.DeepCopy().Scale(lineDistribution.GetCenterX()));


                Point3D force = forceDirection.DeepCopy().Scale(-lineDistribution.GetResultant());
                Point3D moment = location.CrossProduct(force);

                forces3D.Force.Add(force);
                forces3D.Moment.Add(moment);
            }

            return forces3D;
        }

        private Forces3D AddMomentDistributionResult(IEnumerable<ILineDistribution> lineResults, ForceType forceType)
        {

            var forces3D = new Forces3D();

            Point3D forceDirection = support.ForceDirection(forceType);

            foreach (var lineDistribution in lineResults)
            {
                // A distributed moment has no lever arm, so only its negated resultant along the
                // axis is added, with no force term.
                Point3D moment = forceDirection.DeepCopy().Scale(-lineDistribution.GetResultant());

                forces3D.Moment.Add(moment);
            }

            return forces3D;
        }
    }
}
