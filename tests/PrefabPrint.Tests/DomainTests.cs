using System;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Stiffness;
using Domain.Rotation2D.Reactions;
using Domain.Rotation2D.Reactions.Capacity;
using Domain.Services.EdgeConnectionReactions;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The design rules of part 002 (Domain) that the print and the plastic optimisation rest on.
    /// </summary>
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
        [InlineData(LoadCombinationType.AccidentSeismic, false, true, false)]
        [InlineData(LoadCombinationType.Characteristic, false, false, true)]
        [InlineData(LoadCombinationType.Frequent, false, false, true)]
        [InlineData(LoadCombinationType.QuasiPermanent, false, false, true)]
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
        public void EdgeUtilisationIsTheLoadOverTheGoverningCapacity()
        {
            var selector = new ElementEdgeSelector(null, Guid.NewGuid(), Guid.NewGuid(), 0);
            var loadCombination = Guid.NewGuid();

            // The compression design value governs below an unlimited plastic limit; the sign of
            // the load does not count.
            var withinCapacity = new ReactionNormalCapacity(
                new DesignValues(compression: 400, compressionPlasticLimit: 1e6, tension: 100), selector,
                loadCombination, -300, 50);
            Assert.Equal(300, withinCapacity.Compression.GetLoad());
            Assert.False(withinCapacity.Compression.HasPlasticLimit());
            Assert.Equal(0.75, withinCapacity.Compression.Utilization(), 9);
            Assert.True(withinCapacity.Tension.HasPlasticLimit());
            Assert.Equal(0.5, withinCapacity.Tension.Utilization(), 9);
            Assert.True(withinCapacity.HasCapacity());

            // A plastic limit below the design value governs compression, and an unlimited tension
            // limit reports no utilisation.
            var overloaded = new ReactionNormalCapacity(
                new DesignValues(compression: 400, compressionPlasticLimit: 200, tension: 1e6), selector,
                loadCombination, -300, 50);
            Assert.True(overloaded.Compression.HasPlasticLimit());
            Assert.Equal(1.5, overloaded.Compression.Utilization(), 9);
            Assert.False(overloaded.Compression.HasCapacity());
            Assert.Equal(0, overloaded.Tension.Utilization());
            Assert.True(overloaded.Tension.HasCapacity());
            Assert.False(overloaded.HasCapacity());

            // Tension beyond its limit fails the edge on its own.
            var torn = new ReactionNormalCapacity(
                new DesignValues(compression: 400, compressionPlasticLimit: 1e6, tension: 40), selector,
                loadCombination, 0, 50);
            Assert.True(torn.Compression.HasCapacity());
            Assert.False(torn.Tension.HasCapacity());
            Assert.False(torn.HasCapacity());
        }

        /// <summary>
        /// Design values of one edge, as the edge connection manager gives them.
        /// </summary>
        private sealed class DesignValues : IDesignEdgeConnectionManager
        {
            private readonly double compression;
            private readonly double compressionPlasticLimit;
            private readonly double tension;

            public DesignValues(double compression, double compressionPlasticLimit, double tension)
            {
                this.compression = compression;
                this.compressionPlasticLimit = compressionPlasticLimit;
                this.tension = tension;
            }

            public double Compression(Guid elementGuid, int lineIndex, Guid loadCombinationGuid) => compression;

            public double CompressionPlasticLimit(Guid elementGuid, int lineIndex) => compressionPlasticLimit;

            public double TensionY(Guid elementGuid, int lineIndex) => tension;

            public bool IsCompressionValuePlasticLimit(Guid elementGuid, int lineIndex, Guid loadCombinationGuid) =>
                throw new NotSupportedException();

            public double TensionZ(Guid elementGuid, int lineIndex) => throw new NotSupportedException();

            public double ShearNoDetach(Guid elementGuid, int lineIndex, Guid loadCombinationGuid) =>
                throw new NotSupportedException();

            public double Shear(Guid elementGuid, int lineIndex, Guid loadCombinationGuid) =>
                throw new NotSupportedException();

            public double ShearDetach(IDimensionResult dimensionResult, IEdgeConnection edgeConnection) =>
                throw new NotSupportedException();

            public double ShearDetach(ILineDistribution shearResult, IDimensionResult dimensionResult,
                IEdgeConnection edgeConnection) => throw new NotSupportedException();

            public double ShearPlasticLimit(Guid elementGuid, int lineIndex) => throw new NotSupportedException();
        }
    }
}
