/*
 * Grid-axis step taking a flag that marks the id as a letter.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IIdIsLetterBuilder<out TBuilder>
    {
        TBuilder SetIdIsLetter(bool isLetter);
    }
}
