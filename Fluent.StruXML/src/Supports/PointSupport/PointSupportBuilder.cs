/*
 * Fills one point support that SupportBuilder has already added to the database: guid, name,
 * position, then the local axes. It then hands over to a builder that sets either a group
 * reference or user-defined rigidity.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.PointSupport
{
    public class PointSupportBuilder : IPointSupport
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Point_support_type pointSupport;
        /// <summary>
        /// Created by XDirection. YDirection, Detach, SupportGroup and UserDefinedSupport all use
        /// it, so XDirection must run before any of them.
        /// </summary>
        private Support_rigidity_data_typeGroup supportRigidityDataTypeGroup;

        public PointSupportBuilder(IFluentStruXML fluentStruXML, Point_support_type pointSupport)
        {
            this.fluentStruXML = fluentStruXML;
            this.pointSupport = pointSupport;
        }

        public INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>>> SetGuid(System.Guid guid)
        {
            pointSupport.Guid = guid.ToString();
            return this;
        }

        public ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>> SetName(string name)
        {
            pointSupport.Name = name;
            return this;
        }

        public IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>> Location(double x, double y, double z)
        {
            pointSupport.Position = new Point_type_3d(x, y, z);
            return this;
        }

        public IYDirectionBuilder<IPointSupportBuilder> XDirection(double x, double y, double z)
        {
            // A new group replaces any earlier one on the support, dropping its Local_y, Detach
            // and items.
            supportRigidityDataTypeGroup = new Support_rigidity_data_typeGroup
            {
                Local_x = new Point_type_3d(x, y, z)
            };
            pointSupport.Item = supportRigidityDataTypeGroup;
            return this;
        }

        public IPointSupportBuilder YDirection(double x, double y, double z)
        {
            supportRigidityDataTypeGroup.Local_y = new Point_type_3d(x, y, z);
            return this;
        }
        
        /// <summary>
        /// Set this before UserDefinedSupport so that the value is copied into the user-defined
        /// rigidity.
        /// </summary>
        public IPointSupportBuilder Detach(Detach_type detachType)
        {
            supportRigidityDataTypeGroup.Detach = detachType;
            return this;
        }

        public IGroupSupportBuilder SupportGroup()
        {
            return new GroupSupportBuilder(fluentStruXML, supportRigidityDataTypeGroup);
        }

        /// <summary>
        /// If both SupportGroup and UserDefinedSupport are called, the group keeps the items of
        /// whichever ran last.
        /// </summary>
        public IUserDefinedSupportBuilder UserDefinedSupport()
        {
            return new UserDefinedSupportBuilder(fluentStruXML, supportRigidityDataTypeGroup);
        }
    }
}
