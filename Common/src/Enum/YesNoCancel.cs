/*
 * Yes, no or cancel answer, numbered from 1 so zero names no member.
 */
namespace Common.Enum
{
  public enum YesNoCancel
  {
    Yes = 1,
    No = 2,
    Cancel = 3
  }
}
