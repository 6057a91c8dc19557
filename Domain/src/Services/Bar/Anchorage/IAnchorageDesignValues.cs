/*
 * Supplies design values for anchorages: design compression and tension forces, the partial
 * coefficient and yield strengths. Forces come either as a list of truss plastic limits or as one
 * number picked by a load combination Guid or a load combination type. The characteristic yield
 * strength can be read from the anchorage or directly from a bar mark.
 */
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using DataStructureDimension.Enums;
using System;
using System.Collections.Generic;

namespace Domain.Services.Bar.Anchorage
{
    public interface IAnchorageDesignValues
    {
        IList<ITrussPlasticLimit> GetDesignCompressionForce(IAnchorage anchorage);
        IList<ITrussPlasticLimit> GetDesignTensionForce(IAnchorage anchorage);

        double GetDesignCompressionForce(IAnchorage anchorage, Guid loadCombinationGuid);
        double GetDesignTensionForce(IAnchorage anchorage, Guid loadCombinationGuid);
        double GetDesignCompressionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType);
        double GetDesignTensionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType);
        double GetPartialCoefficient(IAnchorage anchorage, Guid loadCombinationGuid);
        double GetPartialCoefficient(IAnchorage anchorage, LoadCombinationType loadCombinationType);

        double GetCharacteristicYieldStrength(IBarMark truss);
        double GetCharacteristicYieldStrength(IAnchorage anchorage);
        double GetYieldStrength(IAnchorage anchorage, Guid loadCombinationGuid);
    }
}
