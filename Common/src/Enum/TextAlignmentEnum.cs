/*
 * Text alignment options, with Unknown at zero as the default.
 */
namespace Common.Enum
{
  public enum TextAlignmentEnum
  {
    Unknown,
    Left,
    Center,
    Right,
    Justify
  }
}
