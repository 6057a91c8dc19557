namespace FluentPDF.Common
{
    /// <summary>
    /// Bounds used to place and size objects in PDF points.
    /// </summary>
    public interface IBoundingBox : IFluentInterface
    {
        /// <summary>
        ///     Runs through all objects in the current builder and compares the found Points of the LeftLowerCorner
        ///     and returns the smallest found points positions/Dimensions.
        /// </summary>
        /// <returns>
        ///     LeftLowerCorner PdfPoint with Positions/Dimension in Pdf-Points.
        ///     Especially useful to get the starting-point of a canvas in complex situations.
        /// </returns>
        PdfPoint LeftLowerCorner();

        /// <summary>
        ///     Runs through all objects in the current builder and compares the found Points of the RightUpperCorner
        ///     and returns the biggest found one.
        /// </summary>
        /// <returns>RightUpperCorner with PdfPoint Positions/Dimension in Pdf-Points.</returns>
        PdfPoint RightTopCorner();
    }
}
