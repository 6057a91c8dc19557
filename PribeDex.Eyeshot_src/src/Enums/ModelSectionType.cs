/*
 * Cross-section shape kinds. Invalid is zero, so an unassigned field reads as Invalid rather than
 * as a real shape.
 */
namespace PribeDex.Eyeshot_src.Enums
{
    public enum ModelSectionType
    {
        Invalid,
        Rectangular,
        VariableRectangular,
        SingleTee,
        VariableSingleTee,
        IShape,
        Ledged,
        SlopedRectangular,
        Circular,
        SlopedIShape,
        SlopedIShape2,
        UserDefined,
        InvertedTee,
        SlopedUserDefined
    }
}
