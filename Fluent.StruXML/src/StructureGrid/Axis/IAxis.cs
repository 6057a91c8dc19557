namespace Fluent.StruXML.StructureGrid.Axis
{
    /// <summary>
    /// Marks the builder of the axis chain; AxisBuilder lists the steps it takes.
    /// </summary>
    public interface IAxis
    {
    }
}
