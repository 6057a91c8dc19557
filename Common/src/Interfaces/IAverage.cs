namespace Common.Interfaces {

    /// <summary>
    /// Averages over the data held by the implementer.
    /// </summary>
    public interface IAverage {

        /// <summary>
        /// Get average value of the data
        /// </summary>
        /// <returns></returns>
        double GetAverage();

        /// <summary>
        /// Get the average absolute value of the data
        /// </summary>
        /// <returns></returns>
        double GetAverageAbsolute();

    }

}
