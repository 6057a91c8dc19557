/*
 * Fills one Line_load_type record through a chain of calls whose return types fix the order: guid,
 * load case, start location and value, end location and value, direction, then optional structure
 * and comment, and finally Build. StartLocation and EndLocation append to the record's Load list,
 * and StartValue and EndValue write Val at indices 0 and 1, so each value call relies on its
 * location call having come first. Build derives the normal and the edge from what was set and
 * hands back the root object.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Loads.LineLoad
{
    public class LineLoadBuilder : ILineLoad
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Line_load_type lineLoad;

        /// <summary>
        /// Marks the record for creation and stamps it with the local current time. The record is
        /// the object the caller passed in, so every setter below mutates it in place.
        /// </summary>
        public LineLoadBuilder(IFluentStruXML fluentStruXML, Line_load_type lineLoad)
        {
            this.fluentStruXML = fluentStruXML;
            this.lineLoad = lineLoad;

            lineLoad.Action = Modification_type.Create;
            lineLoad.Last_change = DateTime.Now;
        }

        public ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>> SetGuid(Guid guid)
        {
            lineLoad.Guid = guid.ToString();
            return this;
        }
        public IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>> LoadCase(Guid guid)
        {
            lineLoad.Load_case = guid.ToString();
            return this;
        }

        public IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>> StartLocation(double x, double y, double z)
        {
            // The list is created only when absent. On a fresh record this call adds entry 0 and
            // EndLocation adds entry 1.
            if (lineLoad.Load == null)
            {
                lineLoad.Load = new System.Collections.Generic.List<Location_value>();
            }

            lineLoad.Load.Add(new Location_value { X = x, Y = y, Z = z });
            return this;
        }

        public IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>> StartValue(double value)
        {
            // Index 0 is the start point only when StartLocation added the first entry to an empty
            // list.
            lineLoad.Load[0].Val = value;
            return this;
        }

        public IEndValue<IDirectionBuilder<ILineLoadBuilder>> EndLocation(double x, double y, double z)
        {
            lineLoad.Load.Add(new Location_value { X = x, Y = y, Z = z });
            return this;
        }

        public IDirectionBuilder<ILineLoadBuilder> EndValue(double value)
        {
            lineLoad.Load[1].Val = value;
            return this;
        }

        public ILineLoadBuilder Direction(double x, double y, double z)
        {
            lineLoad.Direction = new Point_type_3d(x, y, z);
            return this;
        }

        public ILineLoadBuilder AssignedToStructure(Guid assignedToElementGuid)
        {
            lineLoad.Assigned_structure = assignedToElementGuid.ToString();
            return this;
        }

        public ILineLoadBuilder Comment(string comment)
        {
            lineLoad.Comment = comment;
            return this;
        }

        public IFluentStruXML Build()
        {
            var start = lineLoad.Load[0];
            var end = lineLoad.Load[1];

            // The normal is the direction negated, e.g. Direction(0, 0, -1) gives Normal (0, 0,
            // 1), so Direction must have been called before Build.
            lineLoad.Normal = new Point_type_3d(-lineLoad.Direction.X, -lineLoad.Direction.Y, -lineLoad.Direction.Z);

            // The edge is the straight segment from the start location to the end location, with a
            // default-constructed normal. Load[0] and Load[1] must both exist.
            lineLoad.Edge = new Edge_type
            {
                Normal = new Point_type_3d(),
                Point = new System.Collections.Generic.List<Point_type_3d>
                {
                    new Point_type_3d(start.X, start.Y, start.Z),
                    new Point_type_3d(end.X, end.Y, end.Z),
                }
            };

            return fluentStruXML;
        }
    }
}
