namespace Fluent.StruXML.Shells.Walls
{
    /// <summary>
    /// Marks the builder of the slab chain; SlabBuilder lists the steps it takes.
    /// </summary>
    public interface ISlab
    {
    }
}
