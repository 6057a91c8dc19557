namespace FluentPDF.Canvas.Shape.Path.Arc
{
    /// <summary>
    /// Marks the builder of an arc; ArcBuilder lists the steps it takes.
    /// </summary>
    public interface IArcBuilder
    {
    }
}
