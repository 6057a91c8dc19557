/*
 * Light or dark theme; zero names no member, so default matches neither.
 */
namespace Common.DataModels
{
  public enum Theme
  {
    Light = 1,
    Dark = 2
  }
}
