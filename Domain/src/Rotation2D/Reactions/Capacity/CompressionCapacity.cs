/*
 * Checks whether a compression load on one element edge stays within what the edge connection can
 * take. The load is stored as an absolute value. The plastic limit and the design value are
 * fetched from the connection manager on first use and then cached. The check uses the smaller of
 * these two.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public class CompressionCapacity : IEdgeCapacity
    {
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly Guid                         loadCombinationGuid;
        private readonly ElementEdgeSelector          elementEdgeSelector;
        private readonly double                       load;

        private double? designValue;
        private double? plasticDesignValue;

        public CompressionCapacity(IDesignEdgeConnectionManager designEdgeConnectionManager,
                                   ElementEdgeSelector          elementEdgeSelector,
                                   Guid loadCombinationGuid, double load)
        {
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.elementEdgeSelector         = elementEdgeSelector;
            this.loadCombinationGuid         = loadCombinationGuid;
            // Only the magnitude is kept, so a load of -30 and a load of 30 give the same check.
            this.load                        = Math.Abs(load);
        }

        public Guid   GetElementGuid()
            => elementEdgeSelector.GetElementGuid();

        public double GetLoad()
        {
            return load;
        }

        public double GetPlasticLimit()
        {
            // The plastic limit depends only on the element and its line index, so it is fetched
            // once and reused for the life of this object.
            if (!plasticDesignValue.HasValue)
                plasticDesignValue =
                    designEdgeConnectionManager.CompressionPlasticLimit(elementEdgeSelector.GetElementGuid(),
                                                                        elementEdgeSelector
                                                                            .GetLineIndex());
            return plasticDesignValue.Value;
        }

        /// <summary>
        /// A limit whose magnitude is 990000 or more counts as no limit.
        /// </summary>
        public bool HasPlasticLimit()
            => Math.Abs(GetPlasticLimit()) < Math.Pow(10, 6) * 0.99;

        public double GetDesignValue()
        {
            // Unlike the plastic limit, this lookup also depends on the load combination given to
            // the constructor.
            if (!designValue.HasValue)
                designValue =
                    designEdgeConnectionManager.Compression(elementEdgeSelector.GetElementGuid(),
                                                            elementEdgeSelector
                                                                .GetLineIndex(),
                                                            loadCombinationGuid);
            return designValue.Value;
        }

        /// <summary>
        /// Take load 30, plastic limit 50 and design value 40: the governing value is 40, so the
        /// load fits.
        /// </summary>
        public bool HasCapacity()
            => GetLoad() <= Math.Min(GetPlasticLimit(), GetDesignValue());

        /// <summary>
        /// With the same numbers, 30 / 40 gives 0.75. Results above 1 mean the load exceeds the
        /// governing value.
        /// </summary>
        public double Utilization()
            => GetLoad() / Math.Min(GetPlasticLimit(), GetDesignValue());
    }
}
