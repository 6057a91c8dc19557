/*
 * Entry point for supports in one database. The constructor makes sure the entity containers
 * exist. PointSupport adds a new point support under the entities and returns its builder.
 * DefinePointSupportGroup adds a rigidity library entry to the database's own group types list,
 * which is kept apart from the entities, and returns the builder for that entry.
 */
using System.Collections.Generic;
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.PointSupport;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports
{
    public class SupportBuilder : ISupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        public SupportBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;

            if (database.Entities == null)
                database.Entities = new DatabaseEntities();

            if (database.Entities.Supports == null)
                database.Entities.Supports = new DatabaseEntitiesSupports();
        }

        public IGuidBuilder<INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>>>> PointSupport()
        {
            // The list is created when the first point support is added.
            if (database.Entities.Supports.Point_support == null)
                database.Entities.Supports.Point_support = new List<Point_support_type>();

            var supportType = new Point_support_type
            {
                Last_change = System.DateTime.Now,
                Action = Modification_type.aNew
            };

            // The support is added before any of its fields are set, so an abandoned chain still
            // leaves a support holding only its timestamp and action.
            database.Entities.Supports.Point_support.Add(supportType);

            return new PointSupportBuilder(fluentStruXML, supportType);
        }

        public IGuidBuilder<INameBuilder<IUserDefinedSupportBuilder>> DefinePointSupportGroup()
        {
            // The same lazy creation, but this list lives directly on the database rather than
            // under Entities.
            if (database.Point_support_group_types == null)
            {
                database.Point_support_group_types = new List<Rigidity_datalib_type2>();
            }

            var rigidityDataLibType2 = new Rigidity_datalib_type2();
            database.Point_support_group_types.Add(rigidityDataLibType2);

            return new PredefinedPointSupportGroupBuilder(fluentStruXML, rigidityDataLibType2);
        }
    }
}
