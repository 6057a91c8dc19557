namespace Common.FileManagement
{
  //Used to provide support for copying and cloning. Mostly used on storage items and Id's
  public interface ICloneable<out T>
  {
    /// <summary>
    /// Separate from System.ICloneable. It is generic and covariant, so the copies need no cast.
    /// </summary>
    T DeepCopy();
    T ShallowCopy();
  }
}
