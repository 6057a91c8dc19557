/*
 * Support entry points: PointSupport runs Guid, name, location, x direction and y direction;
 * DefinePointSupportGroup needs only Guid and name before the user-defined values.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.PointSupport;

namespace Fluent.StruXML.Supports
{
    public interface ISupportBuilder : IFluentInterface
    {
        IGuidBuilder<
            INameBuilder<
                ILocationBuilder<
                    IXDirectionBuilder<
                        IYDirectionBuilder<IPointSupportBuilder>>>>> PointSupport();

        IGuidBuilder<INameBuilder<IUserDefinedSupportBuilder>> DefinePointSupportGroup();
    }
}
