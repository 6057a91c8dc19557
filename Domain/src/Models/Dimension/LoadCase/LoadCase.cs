/*
 * Wraps a load case dto: the constructor copies its five fields into this instance, and
 * ConvertToDto hands back this object as the dto.
 */
using Domain.DataTransferObject.LoadCase;

namespace Domain.Models.Dimension.LoadCase
{
    public class LoadCase : LoadCaseDto, ILoadCase, IDto<LoadCaseDto>
    {
        public LoadCase() { }
        public LoadCase(LoadCaseDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            DurationClass = dto.DurationClass;
            SelfWeight = dto.SelfWeight;
            LoadCaseType = dto.LoadCaseType;
        }
        public LoadCaseDto ConvertToDto()
        {
            // Returns this object itself, not a copy, so edits to the result change this load
            // case.
            return this;
        }
    }
}
