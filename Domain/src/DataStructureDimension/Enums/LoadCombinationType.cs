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
        AccidentSeismic,

        /// <summary>
        /// Normal load combination
        /// </summary>
        NormLC,

        /// <summary>
        /// Load group combination
        /// </summary>
        Combination,

        /// <summary>
        /// Load group envelope
        /// </summary>
        Envelope,

        /// <summary>
        /// Load group exclusion
        /// </summary>
        Exclusion,

        /// <summary>
        /// General load combination
        /// </summary>
        GeneralLC,

        /// <summary>
        /// Eurocode earthquake load combination
        /// </summary>
        EuroNormLC,

        /// <summary>
        /// Extreme SLS, detailed
        /// </summary>
        ExtremeSLSDetailed,

        /// <summary>
        /// Extreme SLS, simplified
        /// </summary>
        ExtremeSLSSimplified,

        /// <summary>
        /// Simple SLS, detailed
        /// </summary>
        SimpleSLSDetailed,

        /// <summary>
        /// Simple SLS, simplified
        /// </summary>
        SimpleSLSSimplified,

        /// <summary>
        /// Resonant SLS
        /// </summary>
        ResonantSLS
    }
}
