/*
 * Points a point support's rigidity group at a reference identified by guid instead of giving it
 * stiffness values. The constructor replaces the group's items with this one reference, discarding
 * any rigidity set earlier. A later user-defined builder on the same group would replace the
 * reference in turn.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.PointSupport
{
    public class GroupSupportBuilder : IGroupSupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Reference_type reference;

        public GroupSupportBuilder(IFluentStruXML fluentStruXML, Support_rigidity_data_typeGroup pointSupport)
        {
            this.fluentStruXML = fluentStruXML;

            reference = new Reference_type();

            pointSupport.ItemsElementName = new[]
            {
                ItemsChoiceType5.Reference_guid
            };
            pointSupport.Items = new object[]
            {
                reference
            };
        }

        public IBuilder<IFluentStruXML> SetGuid(System.Guid guid)
        {
            reference.Guid = guid.ToString();
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }
    }
}
