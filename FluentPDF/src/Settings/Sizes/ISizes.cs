using FluentPDF.Common;

namespace FluentPDF.Settings.Sizes
{
    /// <summary>
    /// Sets the limits used when scaling load symbols; the defaults are in the comments below.
    /// </summary>
    public interface ISizes : IFluentInterface
    {
        /// <summary>
        /// Default is 1000 kN
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        ISizes SetMaximumPointForceSize(double value);
        /// <summary>
        /// Default is 10 N
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        ISizes SetMinimumPointForceSize(double value);
        /// <summary>
        /// Default is 0.01 N/m
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        ISizes SetMaximumLineLoadSize(double value);
        /// <summary>
        /// Default is 1m
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        ISizes SetMinimumLineLoadSize(double value);
        /// <summary>
        /// Returns the line load limits to their default values.
        /// </summary>
        ISizes SetLineLoadDefaultSize();
        /// <summary>
        /// Returns the point load limits to their default values.
        /// </summary>
        ISizes SetPointLoadDefaultSize();
        double GetMaximumPointForceSize();
        double GetMinimumPointForceSize();
        double GetMaximumLineLoadSize();
        double GetMinimumLineLoadSize();
        /// <summary>
        /// Returns a single overall maximum for load sizes.
        /// </summary>
        double GetMaximumLoadSize();
        /// <summary>
        /// Scales a point force against maximumValue into a symbol size.
        /// </summary>
        double ConvertPointForce(double value, double maximumValue);
        /// <summary>
        /// The same scaling as ConvertPointForce, applied to line loads.
        /// </summary>
        double ConvertLineForce(double value, double maximumValue);
    }
}
