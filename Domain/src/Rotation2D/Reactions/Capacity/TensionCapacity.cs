/*
 * Checks a tension load on one element edge against the connection's plastic tension limit. That
 * limit is fetched from the connection manager on first use and then cached. No design value and
 * no load combination are involved.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public class TensionCapacity : IEdgeCapacity
    {
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly ElementEdgeSelector          elementEdgeSelector;
        private readonly double                       load;

        private double? plasticDesignValue;

        public TensionCapacity(IDesignEdgeConnectionManager designEdgeConnectionManager,
                               ElementEdgeSelector          elementEdgeSelector,
                               double                       load)
        {
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.elementEdgeSelector         = elementEdgeSelector;
            // Only the magnitude is stored, so tension given with either sign is checked the same
            // way.
            this.load                        = Math.Abs(load);
        }

        public Guid   GetElementGuid()
            => elementEdgeSelector.GetElementGuid();

        public double GetLoad() { return load; }

        public double GetPlasticLimit()
        {
            // The limit depends only on element and line index, so one lookup serves every later
            // call.
            if (!plasticDesignValue.HasValue)
                plasticDesignValue =
                    designEdgeConnectionManager.TensionY(elementEdgeSelector.GetElementGuid(),
                                                         elementEdgeSelector
                                                             .GetLineIndex());
            return plasticDesignValue.Value;
        }

        /// <summary>
        /// A limit whose magnitude is 990000 or more counts as no limit.
        /// </summary>
        public bool HasPlasticLimit()
            => Math.Abs(GetPlasticLimit()) < Math.Pow(10, 6) * 0.99;

        /// <summary>
        /// Only the plastic limit governs here, unlike compression, which also takes the smaller
        /// design value.
        /// </summary>
        public bool HasCapacity()
            => GetLoad() <= GetPlasticLimit();

        public double Utilization()
            => GetPlasticLimit() >= Math.Pow(10, 6) ? 0 : GetLoad() / GetPlasticLimit();
    }
}
