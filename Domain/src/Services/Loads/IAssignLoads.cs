/*
 * Two parameterless commands for line and point loads; they take no input and return nothing, so
 * any effect lands on state held by the implementation.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Material.Types;


namespace Domain.Services.Loads
{
    public interface IAssignLoads
    {
        void LineLoads();
        void PointLoads();
    }
}
