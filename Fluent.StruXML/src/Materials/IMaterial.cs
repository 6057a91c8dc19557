namespace Fluent.StruXML.Materials
{
    /// <summary>
    /// Marks the builder of the material chain; MaterialBuilder lists the steps it takes.
    /// </summary>
    public interface IMaterial
    {
    }
}
