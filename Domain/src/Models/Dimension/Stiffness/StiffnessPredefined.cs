/*
 * Named stiffness presets, numbered from 1, so the default value 0 matches no name.
 */
namespace Domain.Models.Dimension.Stiffness
{
    public enum StiffnessPredefined
    {
        Rigid = 1,
        Hinged = 2,
        FreeInZ = 3,
        Free = 4,
        UnknownStiffnessInAllDirections = 5,
    } 
}
