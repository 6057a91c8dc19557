using Common.Builders.Size;
using Common.InversionOfControl.FluentAPI;
using Common.ViewModels.Video;

namespace Common.Builders.Video
{
  /// <summary>
  /// Builder for setting the size of a video.
  /// </summary>
  public interface IVideoSizeBuilder : IFluentInterface
  {
    /// <summary>
    /// Scales the video to the default size.
    /// </summary>
    /// <returns>VideoViewModel object.</returns>
    BaseVideoViewModel ScaleToDefaultSize();

    /// <summary>
    /// Set the video size equal to video frame size.
    /// </summary>
    /// <returns></returns>
    BaseVideoViewModel SizeEqualToVideoFrameSize();

    /// <summary>
    /// Custom video size. Set the width and height of the video.
    /// </summary>
    /// <returns>Returns the viewmodel housing the size of the video.</returns>
    IWidthBuilder<IHeightBuilder<BaseVideoViewModel>> SetVideoPlayerSize();
  }
}
