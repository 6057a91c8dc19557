/*
 * Normal or bold weight, numbered from 1 so a zero default is unnamed.
 */
namespace Common.Enum
{
  public enum FontWeightEnum
  {
    Normal = 1,
    Bold = 2
  }
}
