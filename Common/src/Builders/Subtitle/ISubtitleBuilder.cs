using Common.Interfaces;

namespace Common.Builders.Subtitle
{
  /// <summary>
  /// Interface method for adding subtitle to a video.
  /// Holds all methods for the overall builder object.
  /// </summary>
  /// <typeparam name="TBuilder"> The type of object to hold back to the higher level builder.</typeparam>
  public interface ISubtitleBuilder<out TBuilder> : ITextBuilder<IShowAtTimeBuilder<ISubtitleBuilder<TBuilder>>>,
    IShowAtTimeBuilder<ISubtitleBuilder<TBuilder>>,
    IHideAtTimeBuilder<ISubtitleBuilder<TBuilder>>
  {
    /// <summary>
    /// Add a subtitle to the current subtitle.
    /// </summary>
    /// <returns>The shared memory object holding the text information of the subtitle.</returns>
    ITextBuilder<IShowAtTimeBuilder<ISubtitleBuilder<TBuilder>>> AddSubtitle();

    /// <summary>
    /// Return all the subtitles.
    /// </summary>
    /// <returns>The object holding back to the higher level builder.</returns>
    TBuilder BuildSubtitles();
  }
}
