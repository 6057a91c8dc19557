/*
 * Adds one storey to a database and fills it through a chain of setters. Their return types fix
 * the order: guid, name, x and y dimensions, origin, direction, then Build. The constructor
 * already appends the storey, so it appears in the output even if the chain stops early, holding
 * only its timestamp and action.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.StructureGrid.Storeys
{
    public class StoreyBuilder :IStorey
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Storey_type storey;

        public StoreyBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;

            storey = new Storey_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.aNew
            };

            // Entities and the storey list are created on first use, so this works on a database
            // that has no entities yet.
            if (database.Entities == null)
                database.Entities = new DatabaseEntities();

            if (database.Entities.Storeys == null)
                database.Entities.Storeys = new System.Collections.Generic.List<Storey_type>();

            database.Entities.Storeys.Add(storey);
        }

        /// <summary>
        /// Stored as the guid's string form; each setter returns the same object typed as the next
        /// step.
        /// </summary>
        public INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>>> SetGuid(System.Guid guid)
        {
            storey.Guid = guid.ToString();
           return this;
        }

        public IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>> SetName(string name)
        {
            storey.Name = name;
            return this;
        }

        public IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>> SetXDimension(double xDimension)
        {
            storey.Dimension_x = xDimension;
            return this;
        }

        public IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>> SetYDimension(double yDimension)
        {
            storey.Dimension_y = yDimension;
            return this;
        }

        public IDirectionBuilder<IStoreyBuilder> SetOrigo(double x, double y, double z)
        {
            storey.Origo = new Point_type_3d(x, y, z);
            return this;
        }

        public IStoreyBuilder SetDirection(double x, double y)
        {
            storey.Direction = new Point_type_2d(x, y);
            return this;
        }

        /// <summary>
        /// Only returns the root builder; there is nothing to commit, since the storey was added in
        /// the constructor.
        /// </summary>
        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }
    }
}
