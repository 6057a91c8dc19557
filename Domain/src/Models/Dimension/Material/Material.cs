using Domain.DataTransferObject.Material;

namespace Domain.Models.Dimension.Material;

/// <summary>
/// One material of the model; its concrete, steel or timber properties are held in a separate
/// record that MaterialPropertyGuid refers to.
/// </summary>
public class Material : MaterialDto, IMaterial, IDto<MaterialDto>
{
    public Material()
    {
    }

    public Material(MaterialDto dto)
    {
        Guid = dto.Guid;
        Name = dto.Name;
        MaterialType = dto.MaterialType;
        MaterialPropertyGuid = dto.MaterialPropertyGuid;
    }

    public MaterialDto ConvertToDto()
    {
        return new MaterialDto
        {
            Guid = Guid,
            Name = Name,
            MaterialType = MaterialType,
            MaterialPropertyGuid = MaterialPropertyGuid
        };
    }
}
