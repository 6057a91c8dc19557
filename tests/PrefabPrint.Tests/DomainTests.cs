using System;
using System.Linq;
using System.Text.RegularExpressions;
using Common.InversionOfControl.Base;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Stiffness;
using Domain.Rotation2D.Reactions;
using Domain.Rotation2D.Reactions.Capacity;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The design rules of part 002 (Domain) that the print and the plastic optimisation rest on.
    /// </summary>
    [Collection("Kernel")]
    public class DomainTests
    {
        [Fact]
        public void ConcreteDesignStrengthUsesThePartialCoefficientOfTheCombinationType()
        {
            var concrete = new Concrete
            {
                CharacteristicCompressiveCylinderStrength = 30,
                AlphaCompression = 0.85,
                PartialCoefficientCompressionConcrete = 1.5,
                PartialServiceAccidentCoefficientCompressionConcrete = 1.2
            };

            Assert.Equal(17, concrete.GetDesignCompressiveCylinderStrength(LoadCombinationType.Ultimate), 9);
            Assert.Equal(21.25, concrete.GetDesignCompressiveCylinderStrength(LoadCombinationType.Accident), 9);
            Assert.Equal(21.25, concrete.GetDesignCompressiveCylinderStrength(LoadCombinationType.AccidentSeismic), 9);
            // Serviceability and unknown combinations take the characteristic strength unfactored.
            Assert.Equal(30, concrete.GetDesignCompressiveCylinderStrength(LoadCombinationType.Characteristic));
            Assert.Equal(30, concrete.GetDesignCompressiveCylinderStrength(LoadCombinationType.Unknown));
        }

        [Theory]
        [InlineData(LoadCombinationType.Ultimate, true, false, false)]
        [InlineData(LoadCombinationType.Accident, false, true, false)]
        [InlineData(LoadCombinationType.Characteristic, false, false, true)]
        [InlineData(LoadCombinationType.Unknown, false, false, false)]
        public void LoadCombinationsAreSortedIntoUltimateAccidentAndService(LoadCombinationType type, bool ultimate,
            bool accident, bool service)
        {
            var loadCombination = new LoadCombination { LoadCombinationType = type, Active = true };

            Assert.Equal(ultimate, loadCombination.IsUltimate());
            Assert.Equal(accident, loadCombination.IsTypeAccident());
            Assert.Equal(service, loadCombination.IsService());
            // A combination switched off is no longer printed.
            Assert.True(loadCombination.Print);
            loadCombination.Active = false;
            Assert.False(loadCombination.Print);
        }

        [Fact]
        public void EdgeConnectionCapacityIsThePlasticLimitWhereTheConnectionIsStiff()
        {
            var edgeConnection = new EdgeConnection
            {
                Stiffnesses = new Stiffnesses
                {
                    MovingLocalX = new Stiffness(1e7, 1e7),
                    // Compression is carried, tension is not.
                    MovingLocalY = new Stiffness(1e7, 0),
                    MovingLocalZ = new Stiffness(0, 0)
                },
                PlasticLimits = new PlasticLimits
                {
                    MovingLocalX = new PlasticLimit(300, 500),
                    MovingLocalY = new PlasticLimit(800, 200),
                    MovingLocalZ = new PlasticLimit(400, 400)
                }
            };

            var limits = edgeConnection.MergeStiffnessPlasticLimit();

            Assert.True(limits.HasShearLimit());
            Assert.Equal(300, limits.ShearLimit());
            Assert.True(limits.HasCompressionLimit());
            Assert.Equal(800, limits.CompressionNormalForceLimit());
            Assert.Equal(0, limits.TensionYNormalForceLimit());
            Assert.Equal(0, limits.TensionZNormalForceLimit());
            Assert.False(edgeConnection.Stiffnesses.IsFree());
            Assert.False(edgeConnection.Stiffnesses.IsOnlyShear());

            // A stiff connection without given limits has no plastic limit at all.
            var unlimited = new EdgeConnection
            {
                Stiffnesses = new Stiffnesses
                {
                    MovingLocalX = new Stiffness(1e7, 1e7),
                    MovingLocalY = new Stiffness(1e7, 1e7),
                    MovingLocalZ = new Stiffness(1e7, 1e7)
                }
            }.MergeStiffnessPlasticLimit();

            Assert.False(unlimited.HasShearLimit());
            Assert.False(unlimited.HasCompressionLimit());
            Assert.False(unlimited.HasTensionLimit());
            Assert.Equal(1e6, unlimited.ShearLimit());
        }

        [Fact]
        public void AnUnlimitedSideStaysUnlimitedAndLeavesTheOtherAxesAsGivenWhenTheLimitsTurnToAWallsAxes()
        {
            var stiff = new Stiffnesses
            {
                MovingLocalX = new Stiffness(1e7, 1e7),
                MovingLocalY = new Stiffness(1e7, 1e7),
                MovingLocalZ = new Stiffness(1e7, 1e7)
            };
            // Local y has no positive limit: it is unlimited.
            var limits = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(300, 500),
                MovingLocalY = new PlasticLimit(800, null),
                MovingLocalZ = new PlasticLimit(400, 400)
            };

            // A wall in the global xz plane, as the plastic optimisation turns an edge's limits.
            var global = limits.GetLimit(stiff).TransformToGlobal(
                new Common.Geometry.Quaternion(new Common.Geometry.Point3D(1, 0, 0), new Common.Geometry.Point3D(0, 0, 1)));

            Assert.Equal(300, global.MovingLocalX.Negative);
            Assert.Equal(500, global.MovingLocalX.Positive);
            Assert.Equal(400, global.MovingLocalY.Negative);
            Assert.Equal(400, global.MovingLocalY.Positive);
            Assert.Equal(800, global.MovingLocalZ.Negative);
            Assert.Equal(double.PositiveInfinity, global.MovingLocalZ.Positive);
        }

        [Fact]
        public void AnArcEdgeHoldsThePointsOnItsCurveAndItsCentreLiesOnIt()
        {
            // A quarter arc of radius 2 about (5, 5), from angle 0 to 90 degrees.
            var arc = new Domain.Models.Dimension.GeometryParts.Edge
            {
                EdgeType = Domain.DataTransferObject.Enums.EdgeType.Arc,
                Points = new System.Collections.Generic.List<Common.Geometry.Point2D> { new Common.Geometry.Point2D(5, 5) },
                Radius = 2,
                StartAngle = 0,
                EndAngle = Math.PI / 2
            };
            var onArc = new Common.Geometry.Point2D(5 + Math.Sqrt(2), 5 + Math.Sqrt(2));

            Assert.True(arc.IsPointOnEdge(onArc));
            Assert.True(arc.IsPointOnEdge(onArc, 1e-3));
            Assert.True(arc.IsPointOnEdge(new Common.Geometry.Point2D(5, 7)));
            // On the circle but outside the arc's angles.
            Assert.False(arc.IsPointOnEdge(new Common.Geometry.Point2D(5 - Math.Sqrt(2), 5 - Math.Sqrt(2))));
            Assert.True(arc.GetCenter().Equals(onArc, 1e-9), arc.GetCenter().ToString());
        }

        /// <summary>
        /// A constant 4 along 0..2: over a zero span the mean load and its moment are 0, as they
        /// are without added loads, and not a division by the zero span.
        /// </summary>
        [Fact]
        public void AZeroSpanGivesNoMeanLoadEvenWithAddedLoads()
        {
            var femResult = new Domain.Models.Dimension.FEMResult.FEMResult();
            femResult.LineResults.Add(new Domain.Models.Dimension.FEMResult.LineResult { Placement = 0, Force = new Domain.Models.Dimension.FEMResult.Force(4, 0, 0) });
            femResult.LineResults.Add(new Domain.Models.Dimension.FEMResult.LineResult { Placement = 2, Force = new Domain.Models.Dimension.FEMResult.Force(4, 0, 0) });
            var forceX = Domain.DataTransferObject.Enums.ForceType.ForceX;

            Assert.Equal(4, femResult.Resultant(forceX, 0, 2), 9);
            Assert.Equal(0, femResult.Resultant(forceX, 1, 1));
            Assert.Equal(0, femResult.Resultant(forceX, 1, 1, 5, 3));
            Assert.Equal(0, femResult.ResultantMoment(forceX, 1, 1, 5, 3, 2));
        }

        /// <summary>
        /// W1's and W2's top edges in the example model, their only connected lines (line 0),
        /// through the edge connection manager as the kernel joins it. W2's connection has no plastic limits, so its concrete
        /// governs compression: 20 MPa (C30/37, ULS) x 0.2 m x 1000 = 4000 kN/m. W1's connection
        /// is given limits of 200 kN/m in compression and 100 kN/m in tension.
        /// </summary>
        [Fact]
        public void EdgeUtilisationIsTheLoadOverTheGoverningCapacity()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(model => new Regex("</rigidity_data>")
                .Replace(model, "<plastic_limit_forces y_neg=\"200\" y_pos=\"100\" /></rigidity_data>", 1));
            var designEdgeConnectionManager = IoC.Get<IDesignEdgeConnectionManager>();
            Guid loadCombination = unitOfWork.LoadCombinationRepository.GetAll().Single().Guid;
            ReactionNormalCapacity TopEdge(Guid wall, double compression, double tension)
            {
                var topEdge = IoC.Get<IElementService>().GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(wall).MarkGuid).Geometry.GetEdge(0);
                return new ReactionNormalCapacity(designEdgeConnectionManager,
                    new ElementEdgeSelector(unitOfWork, wall, topEdge.EdgeConnectionType, 0), loadCombination, compression, tension);
            }

            // The concrete governs below the unlimited plastic limit; the sign of the load does
            // not count, and tension without a limit reports no utilisation.
            var withinCapacity = TopEdge(ResultsImportTests.W2, -3000, 50);
            Assert.Equal(3000, withinCapacity.Compression.GetLoad());
            Assert.False(withinCapacity.Compression.HasPlasticLimit());
            Assert.Equal(0.75, withinCapacity.Compression.Utilization(), 9);
            Assert.False(withinCapacity.Tension.HasPlasticLimit());
            Assert.Equal(0, withinCapacity.Tension.Utilization());
            Assert.True(withinCapacity.HasCapacity());

            // A plastic limit below the concrete's governs compression.
            var overloaded = TopEdge(ResultsImportTests.W1, -300, 50);
            Assert.True(overloaded.Compression.HasPlasticLimit());
            Assert.Equal(1.5, overloaded.Compression.Utilization(), 9);
            Assert.False(overloaded.Compression.HasCapacity());
            Assert.Equal(0.5, overloaded.Tension.Utilization(), 9);
            Assert.True(overloaded.Tension.HasCapacity());
            Assert.False(overloaded.HasCapacity());

            // Tension beyond its limit fails the edge on its own.
            var torn = TopEdge(ResultsImportTests.W1, 0, 150);
            Assert.True(torn.Compression.HasCapacity());
            Assert.False(torn.Tension.HasCapacity());
            Assert.False(torn.HasCapacity());
        }

        /// <summary>
        /// Two loads on the line y = 0 and the segment from x = 1 to x = 3: one rising from 2 at
        /// x = 0 to 6 at x = 4 (3 and 5 at the segment's ends), one of 4 from x = 2 to x = 6.
        /// </summary>
        [Fact]
        public void TheLeastAndGreatestLoadOnASegmentComeFromTheOverlappingLoads()
        {
            var decimals = new PrefabPrint.Implementations.Domain.Settings.DecimalSettings();
            var loads = new[]
            {
                new Domain.Rotation2D.Loads.Line.NormalLineLoad2D(decimals, new Common.Geometry.Point2D(0, 0), new Common.Geometry.Point2D(4, 0), 2, 6, Guid.NewGuid()),
                new Domain.Rotation2D.Loads.Line.NormalLineLoad2D(decimals, new Common.Geometry.Point2D(2, 0), new Common.Geometry.Point2D(6, 0), 4, 4, Guid.NewGuid())
            };
            var segment = Common.Geometry.LineSegment2D.NewLineSegment().Point1(new Common.Geometry.Point2D(1, 0)).Point2(new Common.Geometry.Point2D(3, 0));

            Assert.Equal(5, PrefabPrint.ExtensionMethods.Load.LineLoad2DExtensions.MaximumLoadOnLineSegment(loads, segment), 9);
            Assert.Equal(3, PrefabPrint.ExtensionMethods.Load.LineLoad2DExtensions.MinimumLoadOnLineSegment(loads, segment), 9);
        }

        [Fact]
        public void MovingTheEndsOfADeepCopiedLoadSegmentLeavesTheOriginalWhereItWas()
        {
            var location = new Domain.Rotation2D.Loads.Line.Location2D(new Common.Geometry.Point2D(0, 0), new Common.Geometry.Point2D(4, 0));
            var original = new Domain.Rotation2D.Loads.Line.LoadSegment2D(new PrefabPrint.Implementations.Domain.Settings.DecimalSettings(), 2, 6, location);

            original.DeepCopy().SetStartPoint(new Common.Geometry.Point2D(1, 0)).SetEndPoint(new Common.Geometry.Point2D(3, 0));

            Assert.Equal(0, original.GetStartPoint().X);
            Assert.Equal(4, original.GetEndPoint().X);
        }
    }
}
