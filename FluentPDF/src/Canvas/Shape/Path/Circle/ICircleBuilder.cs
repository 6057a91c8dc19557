namespace FluentPDF.Canvas.Shape.Path.Circle
{
    /// <summary>
    /// A circle: centre, then radius.
    /// </summary>
    public interface ICircleBuilder : ICenterBuilder<IRadiusBuilder<IPathBuilder>>
    {
    }
}
