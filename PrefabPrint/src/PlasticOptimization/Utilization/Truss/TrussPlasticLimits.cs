/*
 * Looks up truss plastic limits by load combination type. TrussPlasticLimits takes the first
 * tension entry and the first compression entry of a matching type and wraps them in a
 * PlasticTrussMaterial2D. TrussPlasticLimitTypeCollection keeps IPlasticLimits paired with a type
 * in insertion order and returns the first match. With duplicate types, the earlier entry wins in
 * both.
 */
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Stiffness;
using System.Collections.Generic;
using System.Linq;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce;
using DataStructureDimension.Enums;

namespace PrefabPrint.PlasticOptimization.Utilization.Truss
{
    public class TrussPlasticLimits
    {
        private readonly IEnumerable<ITrussPlasticLimit> tension;
        private readonly IEnumerable<ITrussPlasticLimit> compression;

        public TrussPlasticLimits(IEnumerable<ITrussPlasticLimit> tension, IEnumerable<ITrussPlasticLimit> compression)
        {
            this.tension = tension;
            this.compression = compression;
        }

        public INormalForce2D GetPlasticLimitForLoadCombination(LoadCombinationType type)
        {
            // A type with no entry leaves that limit at positive infinity, for compression as well
            // as tension.
            double tensionLimit = double.PositiveInfinity;
            double compressionLimit = double.PositiveInfinity;

            // Any followed by First enumerates the sequence up to twice, so a lazily built
            // sequence is evaluated again.
            if (tension.Any(x => x.LoadCombinationType == type))
            {
                tensionLimit = GetTension(type);
            }

            if (compression.Any(x => x.LoadCombinationType == type))
            {
                compressionLimit = GetCompression(type);
            }

            return new PlasticTrussMaterial2D(tensionLimit, compressionLimit);
        }

        private double GetTension(LoadCombinationType type)
        {
            return tension.First(x => x.LoadCombinationType == type).PlasticLimit;
        }

        private double GetCompression(LoadCombinationType type)
        {
            return compression.First(x => x.LoadCombinationType == type).PlasticLimit;
        }
    }

    public class PlasticLimitType
    {
        internal IPlasticLimits PlasticLimits;
        internal LoadCombinationType LoadCombinationType;

        public PlasticLimitType(IPlasticLimits plasticLimits, LoadCombinationType loadCombinationType)
        {
            PlasticLimits = plasticLimits;
            LoadCombinationType = loadCombinationType;
        }
    }

    public class TrussPlasticLimitTypeCollection
    {
        internal List<PlasticLimitType> TrussPlasticLimitTypes = new List<PlasticLimitType>();

        public void AddCollection(IPlasticLimits plasticLimits, LoadCombinationType loadCombinationType)
        {
            TrussPlasticLimitTypes.Add(new PlasticLimitType(plasticLimits, loadCombinationType));
        }

        /// <summary>
        /// First throws InvalidOperationException when no pair was added for the type.
        /// </summary>
        public IPlasticLimits GetPlasticLimits(LoadCombinationType loadCombinationType)
        {
            return TrussPlasticLimitTypes.First(x => x.LoadCombinationType == loadCombinationType).PlasticLimits;
        }
    }
}
