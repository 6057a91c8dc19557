using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Video
{
  /// <summary>
  /// Interface method for setting the path to a given video item.
  /// </summary>
  public interface IVideoPathBuilder : IFluentInterface
  {
    /// <summary>
    /// Set the path to an video provided from on disk.
    /// <para>
    /// Your ready to call Build at this point. Given you want the default setting for:
    /// <para> Size </para>
    /// <para> MediaElement </para>
    /// </para>
    /// </summary>
    /// <param name="pathToVideo">The full path to the video.</param>
    /// <returns>A builder object</returns>
    ITitleBuilder<IVideoContentBuilder> VideoPath(string pathToVideo);
  }
}
