/*
 * Fluent step that sets an icon from any enum value, returning T.
 */
using System;

namespace Common.Builders.Common
{
  public interface IIconBuilder<out T>
  {
    T SetIcon(System.Enum icon);
  }
}
