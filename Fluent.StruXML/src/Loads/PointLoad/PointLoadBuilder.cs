/*
 * Fills one Point_load_type record that LoadBuilder has already added to the database. The order
 * is fixed: guid, load case, location, direction and value, then optional structure and comment.
 * Every setter mutates the shared record and returns this under the next interface. Build adds
 * nothing and just returns the root object.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Loads.PointLoad
{
    public class PointLoadBuilder : IPointLoad
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Point_load_type pointLoad;

        /// <summary>
        /// Marks the record for creation with the local current time, overwriting any Action or
        /// Last_change it already had.
        /// </summary>
        public PointLoadBuilder(IFluentStruXML fluentStruXML, Point_load_type pointLoad)
        {
            this.fluentStruXML = fluentStruXML;
            this.pointLoad = pointLoad;

            pointLoad.Action = Modification_type.Create;
            pointLoad.Last_change = DateTime.Now;
        }

        public ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>> SetGuid(Guid guid)
        {
            pointLoad.Guid = guid.ToString();
            return this;
        }

        public ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>> LoadCase(Guid guid)
        {
            pointLoad.Load_case = guid.ToString();
            return this;
        }

        public IDirectionBuilder<IValueBuilder<IPointLoadBuilder>> Location(double x, double y, double z)
        {
            // Unlike the line load, a point load holds a single Location_value, so a second call
            // replaces the location and drops any value set on the old one.
            pointLoad.Load = new Location_value { X = x, Y = y, Z = z };
            return this;
        }

        public IValueBuilder<IPointLoadBuilder> Direction(double x, double y, double z)
        {
            pointLoad.Direction = new Point_type_3d(x, y, z);
            return this;
        }

        public IPointLoadBuilder SetValue(double value)
        {
            // Writes onto the Location_value made by Location, so Location must come first.
            pointLoad.Load.Val = value;
            return this;
        }

        public IPointLoadBuilder AssignedToStructure(Guid assignedToElementGuid)
        {
            pointLoad.Assigned_structure = assignedToElementGuid.ToString();
            return this;
        }


        public IPointLoadBuilder Comment(string comment)
        {
            pointLoad.Comment = comment;
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }
    }
}
