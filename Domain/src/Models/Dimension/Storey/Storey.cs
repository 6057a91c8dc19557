/*
 * A storey level defined by a Height, with conversion to and from its DTO and a horizontal plane
 * at that height.
 */
using Common.Geometry;
using Domain.DataTransferObject.Storey;

namespace Domain.Models.Dimension.Storey
{
    /// <summary>
    ///     Story for Stories in Buildings
    /// </summary>
    public class Storey: StoreyDto, IStorey, IDto<StoreyDto>
    {
        public Storey()
        {
        }

        public Storey(StoreyDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            Height = dto.Height;
        }

        public Plane GetStoreyPlane()
        {
            // The plane passes through (0, 0, Height) with normal +Z, so Height 3 gives the plane
            // z = 3.
            return Plane.NewPlane()
                .PointOnPlane(0, 0, Height)
                .NormalVector(0, 0, 1);
        }

        public StoreyDto ConvertToDto()
        {
            return this;
        }
    }
}
