/*
 * Creates load records inside a Database and hands each one to a builder that fills it. The
 * constructor makes sure the Entities and Loads containers exist. Each factory method lazily
 * creates the matching list, adds a new record with its Force_load_type already set, and returns a
 * builder over that same record. Because the record is added before the builder runs, a chain that
 * is never finished still leaves a partly filled record in the database.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Loads.LineLoad;
using Fluent.StruXML.Loads.PointLoad;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace Fluent.StruXML.Loads
{
    public class LoadBuilder : ILoadBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        /// <summary>
        /// The containers are created once here so that the helper methods below can index
        /// database.Entities.Loads directly.
        /// </summary>
        public LoadBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;

            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }

            if (database.Entities.Loads == null)
            {
                database.Entities.Loads = new DatabaseEntitiesLoads();
            }
        }

        /// <summary>
        /// PointLoad and PointMoment differ only in the Force_load_type, Force or Moment, which is
        /// written before the builder sees the record.
        /// </summary>
        public IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>> PointLoad()
        {
            var pointload = PointLoadType(Force_load_type.Force);
            return new PointLoadBuilder(fluentStruXML, pointload);
        }

        public IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>> PointMoment()
        {
            var pointload = PointLoadType(Force_load_type.Moment);
            return new PointLoadBuilder(fluentStruXML, pointload);
        }

        public IGuidBuilder<ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>>> LineLoad()
        {
            var lineload = LineLoadType(Force_load_type.Force);
            return new LineLoadBuilder(fluentStruXML, lineload);
        }

        public IGuidBuilder<ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>>> LineMoment()
        {
            var lineload = LineLoadType(Force_load_type.Moment);
            return new LineLoadBuilder(fluentStruXML, lineload);
        }

        /// <summary>
        /// Shared by both point factories: a null Point_load list is replaced by an empty one and
        /// then the new record is appended. Repeated calls therefore add one record each and never
        /// reuse an earlier one.
        /// </summary>
        private Point_load_type PointLoadType(Force_load_type forceLoadType)
        {
            if (database.Entities.Loads.Point_load == null)
            {
                database.Entities.Loads.Point_load = new List<Point_load_type>();
            }

            var pointload = new Point_load_type
            {
                Load_type = forceLoadType
            };

            database.Entities.Loads.Point_load.Add(pointload);
            return pointload;
        }

        /// <summary>
        /// Follows the same pattern as PointLoadType for the Line_load list. The record is appended
        /// here, and LineLoadBuilder fills its Load list of start and end points afterwards.
        /// </summary>
        private Line_load_type LineLoadType(Force_load_type forceLoadType)
        {
            if (database.Entities.Loads.Line_load == null)
            {
                database.Entities.Loads.Line_load = new List<Line_load_type>();
            }

            var pointload = new Line_load_type
            {
                Load_type = forceLoadType
            };
            database.Entities.Loads.Line_load.Add(pointload);
            return pointload;
        }
    }
}
