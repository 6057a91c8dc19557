/*
 * Layer kind stage: a name gives ILayerBuilder, membership and JavaScript layers take their own
 * paths, and Exists returns a bool for a layer name.
 */
using FluentPDF.Common;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;

namespace FluentPDF.Layer
{
    public interface ILayerTypeBuilder : INameBuilder<ILayerBuilder>, IFluentInterface
    {
        INameBuilder<ILayerMembershipBuilder> AddLayerMembership();
        IReferenceName AddJavaScriptLayer();
        bool Exists(string layerName); 
    }
}
