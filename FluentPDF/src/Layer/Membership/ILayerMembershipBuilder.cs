/*
 * Choose one visibility rule, all or any on or off, or And, Or, Not, before adding layers.
 */
namespace FluentPDF.Layer.Membership
{
    public interface ILayerMembershipBuilder
    {
        IAddLayerBuilder AllOn();
        IAddLayerBuilder AllOff();
        IAddLayerBuilder AnyOn();
        IAddLayerBuilder AnyOff();
        IAddLayerBuilder And();
        IAddLayerBuilder Or();
        IAddLayerBuilder Not();
    }
}
