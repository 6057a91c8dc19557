/*
 * Two styles for drawing line loads, graph or intensity, numbered from 1.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum FloorPlanLineLoadStyle
    {
        Graph = 1,
        Intensity = 2
    }
}
