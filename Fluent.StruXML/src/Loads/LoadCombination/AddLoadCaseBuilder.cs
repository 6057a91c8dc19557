/*
 * Continues a load combination chain after its first load case: each AddLoadCase appends another
 * case, and GammaFactor sets the gamma of whichever case was added last.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Linq;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public class AddLoadCaseBuilder : IAddLoadCase
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Load_combination_type loadCombination;

        public AddLoadCaseBuilder(IFluentStruXML fluentStruXML, Load_combination_type loadCombination)
        {
            this.fluentStruXML = fluentStruXML;
            this.loadCombination = loadCombination;
        }

        public IAddLoadCaseBuilder GammaFactor(double factor)
        {
            // Last() throws InvalidOperationException on an empty list, so this relies on
            // AddLoadCase having added at least one case.
            loadCombination.Load_case.Last().Gamma = factor;

            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        public IGammaBuilder<IAddLoadCaseBuilder> AddLoadCase(Guid loadCaseGuid)
        {
            var loadCaseType = new Load_combination_typeLoad_case()
            {
                Guid = loadCaseGuid.ToString()
            };
            // The list already exists here because LoadCombinationBuilder.AddLoadCase created it
            // before handing over this builder.
            loadCombination.Load_case.Add(loadCaseType);

            return this;
        }
    }
}
