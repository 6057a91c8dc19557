/*
 * Loads an image file named by a bound path string into a BitmapImage. When the path is null,
 * empty or names no existing file, it returns DependencyProperty.UnsetValue instead, which makes
 * the binding use its FallbackValue. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Common.ValueConverters
{
    using File = System.IO.File;
    public sealed class BitmapFrameConverter : BaseValueConverter<BitmapFrameConverter>
    {
        #region Field(s)

        #region With default Value(s)

        /// <summary>
        /// A DecodePixelWidth of zero makes the image decode at its natural width rather than being
        /// scaled.
        /// </summary>
        private double decodePixelWidth = 0;

        /// <summary>
        /// A DecodePixelHeight of zero likewise keeps the natural height, so with both at zero the
        /// full-size image is decoded.
        /// </summary>
        private double decodePixelHeight = 0;

        #endregion

        #endregion

        #region Method(s)

        #region Public

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            var path = value as string;
            if (path != null && path != "" && File.Exists(path))
            {
                var bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = new FileStream(path, FileMode.Open, FileAccess.Read);
                bi.DecodePixelWidth = (int)decodePixelWidth;
                bi.DecodePixelHeight = (int)decodePixelHeight;
                // OnLoad makes EndInit read the whole image into memory. That is why the stream
                // can be disposed two lines later without breaking the returned bitmap, and why
                // the file is not left locked.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
                bi.StreamSource.Dispose();
                return bi;
            }
            return DependencyProperty.UnsetValue;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}
