/*
 * Named colors, with Unknown at zero as the default value.
 */
namespace Common.Enum
{
  public enum Color
  {
    Unknown,
    None,
    Transparent,
    PribeDexColor,
    MaterialDesignBody,
    MaterialDesignPaper,
    Orange
  }
}
