using Common.Interfaces.Document;

namespace Common.Builders.Image
{
  /// <summary>
  /// Every format method returns IPathBuilder&lt;bool&gt;, so a format is always chosen before the
  /// path. The member names match the static properties of System.Drawing.Imaging.ImageFormat,
  /// including MemoryBmp, which has no file extension of its own.
  /// </summary>
  public interface IImageFormat
  {
    /// <summary>
    /// A Windows Bitmap Image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Bmp();

    /// <summary>
    /// An enhanced Windows Metafile image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Emf();

    /// <summary>
    /// A Exchangeable Image File format.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Exif();

    /// <summary>
    /// A Graphics Interchange Format.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Gif();

    /// <summary>
    /// A Windows Icon format.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Icon();

    /// <summary>
    /// A Joint Photographic Experts Group image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Jpeg();

    /// <summary>
    /// The in-memory representation of a Windows Bitmap Image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> MemoryBmp();

    /// <summary>
    /// A Portable Network Graphics image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Png();

    /// <summary>
    /// A Tagged Image File Format image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Tiff();

    /// <summary>
    /// A windows Metafile image.
    /// </summary>
    /// <returns></returns>
    IPathBuilder<bool> Wmf();
  }
}
