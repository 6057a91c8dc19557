/*
 * Adds a load case by Guid to a combination; its gamma factor must follow before the next step.
 */
using System;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public interface IAddLoadCaseGamma
    {
        IGammaBuilder<IAddLoadCaseBuilder> AddLoadCase(Guid loadCaseGuid);
    }
}
