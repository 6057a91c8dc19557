/*
 * Information kinds for messages, with None at zero as the default.
 */
namespace Common.Enum
{
  public enum InformationTypeEnum
  {
    None,
    Info,
    Warning,
    Error
  }
}
