/*
 * Tree node kinds; Invalid is zero and therefore the default.
 */
namespace PribeDex.Eyeshot_src.Enums
{
    public enum NodeType
    {
        Invalid,
        Project,
        Storey,
        ElementType,
        ElementId,
        ElementList
    }
}
