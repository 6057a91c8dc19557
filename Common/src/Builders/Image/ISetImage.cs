/*
 * Fluent step that sets a Bitmap image and returns the builder.
 */
using System.Drawing;

namespace Common.Builders.Image
{
  public interface ISetImage<out TBuilder>
  {
    TBuilder SetImage(Bitmap image);
  }
}
