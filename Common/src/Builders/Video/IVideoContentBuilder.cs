using Common.Builders.Common;
using Common.Builders.Subtitle;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Video
{
  /// <summary>
  /// Interface method for setting adding content to the video.
  /// </summary>
  public interface IVideoContentBuilder : IBuild<IVideoSizeBuilder>
  {
    /// <summary>
    /// Add subtitles to your video
    /// </summary>
    /// <returns>A subtitle object holding all related methods to subtitles.</returns>
    ISubtitleBuilder<IVideoContentBuilder> AddSubtitles();
    /// <summary>
    /// Returns a keyword builder whose result is IVideoContentBuilder, so the chain comes back here
    /// once keywords are done.
    /// </summary>
    IKeyWordBuilder<IVideoContentBuilder> SetKeyWordsPriorityHighestFirst();
  }
}
