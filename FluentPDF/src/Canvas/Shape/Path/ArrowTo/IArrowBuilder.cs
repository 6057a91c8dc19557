namespace FluentPDF.Canvas.Shape.Path.ArrowTo
{
    /// <summary>
    /// A line ending in an arrow head of default or given size.
    /// </summary>
    public interface IArrowBuilder : IArrowSizeBuilder<IPathBuilder>
    {
    }
}
