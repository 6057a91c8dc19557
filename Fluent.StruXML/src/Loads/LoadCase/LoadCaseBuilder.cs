/*
 * Adds a new load case to the database's load list as soon as it is constructed, stamped with the
 * current time and a create action. The chained calls then fill guid, name, type and duration
 * class on that same object already in the list. A chain stopped partway therefore leaves the load
 * case in the list with only the fields set so far. Build hands back the model the builder was
 * made from.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCase
{
    /// <summary>
    /// Adds a load case to the database when constructed; the chain then fills guid, name, type and
    /// duration class in that order.
    /// </summary>
    public class LoadCaseBuilder : IGuidBuilder<INameBuilder<ILoadCaseTypeBuilder>>, INameBuilder<ILoadCaseTypeBuilder>,
        ILoadCaseTypeBuilder, IDurationClassBuilder, IBuilder<IFluentStruXML>
    {
        /// <summary>
        /// Returned by Build, so the chain ends back at the model.
        /// </summary>
        private readonly IFluentStruXML fluentStruXML;
        /// <summary>
        /// The instance appended in the constructor; every setter writes straight into it.
        /// </summary>
        private readonly Load_case_type loadCase;

        public LoadCaseBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;

            loadCase = new Load_case_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Create
            };

            // Each container is created only when it is null, so load cases added earlier are kept
            // and the new one goes after them.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }

            if (database.Entities.Loads == null)
            {
                database.Entities.Loads = new DatabaseEntitiesLoads();
            }

            if (database.Entities.Loads.Load_case == null)
            {
                database.Entities.Loads.Load_case = new System.Collections.Generic.List<Load_case_type>();
            }

            database.Entities.Loads.Load_case.Add(loadCase);
        }

        public INameBuilder<ILoadCaseTypeBuilder> SetGuid(Guid guid)
        {
            loadCase.Guid = guid.ToString();
            return this;
        }

        public ILoadCaseTypeBuilder SetName(string name)
        {
            loadCase.Name = name;
            return this;
        }

        /// <summary>
        /// LoadCaseType and Loadcasetype_type share their numbers, so the value carries over as is.
        /// </summary>
        public IDurationClassBuilder SetLoadCaseType(LoadCaseType type)
        {
            loadCase.Type = (Loadcasetype_type)type;
            return this;
        }

        /// <summary>
        /// Named without a Set prefix, but it is the last required step and leads only to Build.
        /// </summary>
        public IBuilder<IFluentStruXML> DurationClass(Loadcasedurationtype durationClass)
        {
            loadCase.Duration_class = durationClass;
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }
    }
}
