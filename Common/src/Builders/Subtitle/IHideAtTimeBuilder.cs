using Common.InversionOfControl.FluentAPI;
using System;

namespace Common.Builders.Subtitle
{
  /// <summary>
  /// Interface method for hiding a subtitle at a given time.
  /// </summary>
  /// <typeparam name="TBuilder">The object that holds all methods for the builder.</typeparam>
  public interface IHideAtTimeBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Hide the subtitle at a specific time.
    /// </summary>
    /// <param name="time">Time of video to hide subtitle</param>
    /// <returns>The builder object</returns>
    TBuilder HideAtTime(TimeSpan time);

    /// <summary>
    /// Hide the subtitle at a specific time.
    /// </summary>
    /// <param name="seconds">Second in video to hide the subtitle.</param>
    /// <returns>The builder object</returns>
    TBuilder HideAtSeconds(int seconds);

    /// <summary>
    /// Hide the subtitle at a specific time (01.01)
    /// </summary>
    /// <param name="seconds">Second in video to hide the subtitle.</param>
    /// <returns>The builder object</returns>
    TBuilder HideAtSeconds(double seconds);
  }
}
