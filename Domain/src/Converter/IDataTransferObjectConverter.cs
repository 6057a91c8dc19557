/*
 * Declares turning one DimensionContextDto into the DimensionContext domain model.
 */
using Domain.DataTransferObject;
using Domain.Models.Dimension;

namespace Domain.Converter
{
    public interface IDataTransferObjectConverter
    {
        DimensionContext ConvertDtoToContext(DimensionContextDto dto);
    }
}
