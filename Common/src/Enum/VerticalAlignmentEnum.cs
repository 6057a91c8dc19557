/*
 * Vertical alignment options, with Unknown at zero as the default.
 */
namespace Common.Enum
{
  public enum VerticalAlignmentEnum
  {
    Unknown,
    Top,
    Center,
    Bottom,
    Stretch
  }
}
