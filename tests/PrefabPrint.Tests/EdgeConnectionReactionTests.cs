using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Rotation2D.Reactions;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Settings;
using Domain.UnitOfWork;
using PrefabPrint.Services.Reactions;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The edge connection reactions that the report's reaction tables rest on (job 6), built from
    /// the example model's results as GetEdgeConnection2DLineLoads builds them.
    /// </summary>
    [Collection("Kernel")]
    public class EdgeConnectionReactionTests
    {
        /// <summary>
        /// W1's top joint has one edge connection, W1's own: a shear reaction there keeps it, a
        /// normal reaction joins no second connection and is not selected.
        /// </summary>
        [Fact]
        public void ShearAndNormalSelectionDifferOnAJointWithOneConnection()
        {
            new ResultsImportTests().ResultFilesBecomeFemAndDesignResultsForEachElement();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            var buildingSelector = IoC.Get<IBuildingSelector>();
            Guid loadCombination = unitOfWork.LoadCombinationRepository.GetAll().Single().Guid;
            var wall = IoC.Get<IElementService>().GetUniquePlanes()
                .Select(plane => buildingSelector.Clear().Location.Set.Plane(plane).SetLocation().Shells().GetFEMMarks().SingleOrDefault())
                .First(shell => shell?.Element.Name == "W1");
            buildingSelector.Loads.Set.LoadCombination(loadCombination);
            var contour = wall.Mark.Geometry.DeepCopy().Add(wall.Element.GetPlacement2D()).OuterGeometry;
            var edge = contour.Edges.Single(x => x.EdgeConnectionType != Guid.Empty);
            var result = unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombination, wall.Element.Guid, 0);
            var force = result.ForceDistribution.Y.First();
            var connection = new ElementEdgeSelector(unitOfWork, wall.Element.Guid, edge.EdgeConnectionType, result.LineIndex);
            var shear = new ReactionShearLoad2D(unitOfWork, IoC.Get<IDecimalSettings>(), IoC.Get<IDesignEdgeConnectionManager>(), loadCombination, edge, force, connection, wall);
            var normal = new ReactionNormalLoad2D(loadCombination, edge, force, contour.Clockwise(), connection, wall);
            var selectEdgeConnection = new SelectEdgeConnection(unitOfWork);

            Assert.Equal(new[] { connection }, selectEdgeConnection.GetReactions(new List<ReactionShearLoad2D> { shear }, buildingSelector).Single().EdgeConnections);
            Assert.Empty(selectEdgeConnection.GetReactions(new List<ReactionNormalLoad2D> { normal }, buildingSelector));
        }
    }
}
