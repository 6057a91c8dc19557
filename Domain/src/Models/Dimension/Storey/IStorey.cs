
/*
 * A named storey model with a height, which yields its plane.
 */
namespace Domain.Models.Dimension.Storey
{
    public interface IStorey : IModel
    {
        string Name { get; set; }

        double Height { get; set; }

        Common.Geometry.Plane GetStoreyPlane();
    }
}
