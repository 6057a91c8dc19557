/*
 * Wraps the load-combination load-case transfer object as a model that fills its fields from a
 * transfer object and serves as its own transfer object.
 */
using Domain.DataTransferObject.LoadCombination.LoadCase;

namespace Domain.Models.Dimension.LoadCombination.LoadCase
{
    public class LoadCombinationLoadCase : LoadCombinationLoadCaseDto, ILoadCombinationLoadCase, IDto<LoadCombinationLoadCaseDto>
    {
        public LoadCombinationLoadCase() { }
        /// <summary>
        /// Copies four fields from the given transfer object; the object itself is not kept.
        /// </summary>
        public LoadCombinationLoadCase(LoadCombinationLoadCaseDto dto)
        {
            Guid = dto.Guid;
            Coefficient = dto.Coefficient;
            LoadCase = dto.LoadCase;
            LoadCombination = dto.LoadCombination;
        }
        
        public LoadCombinationLoadCaseDto ConvertToDto()
        {
            // Returns this instance, not a copy.
            return this;
        }
    }
}
