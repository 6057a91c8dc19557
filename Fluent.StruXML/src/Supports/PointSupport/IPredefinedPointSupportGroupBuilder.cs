using Fluent.StruXML.Common;

namespace Fluent.StruXML.Supports.PointSupport
{
    /// <summary>
    /// Every step of a support group definition: guid, name, then the user-defined values.
    /// </summary>
    public interface IPredefinedPointSupportGroupBuilder :
        IGuidBuilder<INameBuilder<IUserDefinedSupportBuilder>>,
        INameBuilder<IUserDefinedSupportBuilder>,
        IUserDefinedSupportBuilder
    {
    }
}
