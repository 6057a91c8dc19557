namespace DataStructureDimension.Enums
{
    /// <summary>
    /// Load combination type
    /// </summary>
    public enum LoadCombinationType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Characteristic
        /// </summary>
        Characteristic,

        /// <summary>
        /// Frequent
        /// </summary>
        Frequent,

        /// <summary>
        /// Quasi-permanent
        /// </summary>
        QuasiPermanent,

        /// <summary>
        /// Ultimate
        /// </summary>
        Ultimate,

        /// <summary>
        /// Accident
        /// </summary>
        Accident,

        /// <summary>
        /// Accident - seismic
        /// </summary>
        AccidentSeismic
    }
}
