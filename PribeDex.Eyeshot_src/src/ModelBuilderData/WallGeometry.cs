/*
 * Wall element that adds nothing to the shared element geometry.
 */
namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class WallGeometry : ElementGeometry
    {
        public WallGeometry()
        { }

        public WallGeometry(ElementGeometry baseGeometry) : base(baseGeometry)
        { }
    }
}
