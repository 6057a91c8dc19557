/*
 * Adds each load case to the StruXML model with its GUID and name and with its duration class
 * translated to the StruXML duration type. The case is typed as self-weight when its SelfWeight
 * flag is set and as permanent otherwise.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCase;
using Fluent.StruXML;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace PrefabPrint.StruXML.Loads
{
    public class LoadCaseStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;

        public LoadCaseStruXMLBuilder(IFluentStruXML fluentStruXML)
        {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddLoadCases(IEnumerable<ILoadCase> loadCases)
        {
            foreach (var loadCase in loadCases)
            {
                // Only two load case types are produced. A case without the self-weight flag is
                // always written as permanent, whatever it contains.
                fluentStruXML.AddLoadCase()
                    .SetGuid(loadCase.Guid)
                    .SetName(loadCase.Name)
                    .SetLoadCaseType(loadCase.SelfWeight 
                        ? global::Fluent.StruXML.Loads.LoadCase.LoadCaseType.SelfWeight
                        : global::Fluent.StruXML.Loads.LoadCase.LoadCaseType.Permanent)
                    .DurationClass(ConvertDurationClass(loadCase.DurationClass))
                    .Build();
            }
        }

        /// <summary>
        /// Each of the five duration classes maps to its namesake; any other value falls back to
        /// Permanent rather than failing.
        /// </summary>
        private Loadcasedurationtype ConvertDurationClass(DurationClass durationClass)
        {
            switch (durationClass)
            {
                case DurationClass.Permanent:
                    return Loadcasedurationtype.Permanent;
                case DurationClass.LongTerm:
                    return Loadcasedurationtype.Longterm;
                case DurationClass.MediumTerm:
                    return Loadcasedurationtype.Mediumterm;
                case DurationClass.ShortTerm:
                    return Loadcasedurationtype.Shortterm;
                case DurationClass.Instantaneous:
                    return Loadcasedurationtype.Instantaneous;
                default:
                    return Loadcasedurationtype.Permanent;
            }

        }
    }
}
