/*
 * A load case as a model with a settable name, duration class, self-weight flag and load case
 * type.
 */
using Domain.DataTransferObject.Enums;
using Common.Geometry;

namespace Domain.Models.Dimension.LoadCase
{
    public interface ILoadCase : IModel
    {
        #region Properties
        string Name { get; set; }
        DurationClass DurationClass { get; set; }
        bool SelfWeight { get; set; }
        LoadCaseType LoadCaseType { get; set; }

        #endregion
    }
}
