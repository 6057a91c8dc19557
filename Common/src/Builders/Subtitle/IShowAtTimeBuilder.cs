using Common.InversionOfControl.FluentAPI;
using System;

namespace Common.Builders.Subtitle
{
  /// <summary>
  /// Interface method for showing a subtitle at a given time.
  /// </summary>
  /// <typeparam name="TBuilder">The object that holds all methods for the builder.</typeparam>
  public interface IShowAtTimeBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Show the subtitle at a specific time.
    /// </summary>
    /// <param name="time">Time of video to display subtitle</param>
    /// <returns>The builder object</returns>
    IHideAtTimeBuilder<TBuilder> ShowAtTime(TimeSpan time);

    /// <summary>
    /// Show the subtitle at a specific time.
    /// </summary>
    /// <param name="seconds">Second in video to show the subtitle.</param>
    /// <returns>The builder object</returns>
    IHideAtTimeBuilder<TBuilder> ShowAtSeconds(int seconds);

    /// <summary>
    /// Show the subtitle at a specific time (01.01)
    /// </summary>
    /// <param name="seconds">Second in video to show the subtitle.</param>
    /// <returns>The builder object</returns>
    IHideAtTimeBuilder<TBuilder> ShowAtSeconds(double seconds);
  }
}
