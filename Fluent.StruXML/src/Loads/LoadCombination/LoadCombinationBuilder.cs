/*
 * Starts a load combination. The constructor creates the record, marks it for creation, stamps it
 * with the local time and adds it to the database at once, creating any missing containers. Calls
 * then run SetGuid, SetName, Type and AddLoadCase in that order. AddLoadCase hands the same record
 * to an AddLoadCaseBuilder, which takes further cases and gamma factors.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public class LoadCombinationBuilder : ILoadCombinationBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Load_combination_type loadCombination;

        public LoadCombinationBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;

            loadCombination = new Load_combination_type()
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Create
            };

            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }

            if (database.Entities.Loads == null)
            {
                database.Entities.Loads = new DatabaseEntitiesLoads();
            }

            // Each null level is filled in turn, outermost first, so the Add below never meets a
            // null list. A builder that is created but never used still leaves an empty
            // combination in the list.
            if (database.Entities.Loads.Load_combination == null)
            {
                database.Entities.Loads.Load_combination = new System.Collections.Generic.List<Load_combination_type>();
            }

            database.Entities.Loads.Load_combination.Add(loadCombination);
        }

        public INameBuilder<ITypeBuilder<IAddLoadCaseGamma>> SetGuid(Guid guid)
        {
            loadCombination.Guid = guid.ToString();
            return this;
        }

        public ITypeBuilder<IAddLoadCaseGamma> SetName(string name)
        {
            loadCombination.Name = name;
            return this;
        }

        public IAddLoadCaseGamma Type(Loadcombtype type)
        {
            loadCombination.Type = type;
            return this;
        }

        public IGammaBuilder<IAddLoadCaseBuilder> AddLoadCase(Guid loadCaseGuid)
        {
            // The list is created lazily here, and AddLoadCaseBuilder appends to it without
            // checking for null.
            if (loadCombination.Load_case == null)
            {
                loadCombination.Load_case = new System.Collections.Generic.List<Load_combination_typeLoad_case>();
            }

            var loadCaseType = new Load_combination_typeLoad_case()
            {
                Guid = loadCaseGuid.ToString()
            };
            loadCombination.Load_case.Add(loadCaseType);
            // A new AddLoadCaseBuilder over the same record is returned rather than this, so later
            // cases and gamma factors go through its methods.
            return new AddLoadCaseBuilder(fluentStruXML, loadCombination);
        }

    }
}
