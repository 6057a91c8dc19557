/*
 * Position relative to a line: left of it, right of it, or on it.
 */
namespace Common.Enum
{
  public enum LocationToLine
  {
    Left,
    Right,
    OnLine
  }
}
