using FluentPDF.Common;

namespace FluentPDF.Layer.Membership
{
    /// <summary>
    /// A layer membership: its name, its policy or expression, then its layers.
    /// </summary>
    public interface ILayerMembershipFacadeBuilder : INameBuilder<ILayerMembershipBuilder>, ILayerMembershipBuilder, IAddLayerBuilder
    {
    }
}
