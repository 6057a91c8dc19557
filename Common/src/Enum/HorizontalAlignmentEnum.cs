/*
 * Horizontal alignment options, with Unknown at zero as the default.
 */
namespace Common.Enum
{
  public enum HorizontalAlignmentEnum
  {
    Unknown,
    Left,
    Center,
    Right,
    Stretch
  }
}
