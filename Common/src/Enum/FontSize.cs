/*
 * Font size steps, with Unknown at zero as the default value.
 */
namespace Common.Enum
{
  public enum FontSize
  {
    Unknown,
    None,
    XXSmall,
    XSmall,
    Small,
    Regular,
    Large,
    XLarge,
    XXLarge
  }
}
