/*
 * National annex choices, with Common at zero as the default value.
 */
namespace Common.Enum
{
  public enum NationalAnnexEnum
  {
    Common,
    Denmark,
    Sweden,
    Norway,
    PL,
    NL,
    GD,
    No,
    NorwayStatensVegvesen
  }
}
