namespace Fluent.StruXML.Geometry
{
    /// <summary>
    /// The pattern follows the Clonable Interface Design Pattern, because .Clone() return Object must be avoided.
    /// </summary>
    public interface ICloneable<out T> where T : ICloneable<T>
    {
        /// <summary>
        /// Returns a typed copy, avoiding an object cast.
        /// </summary>
        T DeepCopy();
        T ShallowCopy();
    }
}
