/*
 * Element geometry defined by a cross-section: its type, overall width and height, named
 * parameters, outline points, cores and a ridge setting. Both constructors start the section
 * collections empty.
 */
using System.Collections.Generic;
using PribeDex.Eyeshot_src.Enums;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class SectionGeometry : ElementGeometry
    {
        // Values of RidgeType.
        public const int RIDGE_ZERO = 0;
        public const int RIDGE_CENTER = 1;
        public const int RIDGE_VARIABLE = 2;
        public const int RIDGE_END = 3;

        public SectionGeometry()
        {
            Parameters = new Dictionary<SectionStyleParameterType, double>();
            SectionPoints = new List<GeometryPoint>();
            Cores = new List<CoreGeometry>();
        }

        /// <summary>
        /// Only the ElementGeometry fields are copied; section data of a SectionGeometry argument
        /// is not, which is why BeamGeometry copies it itself.
        /// </summary>
        public SectionGeometry(ElementGeometry baseGeometry) : base(baseGeometry)
        {
            Parameters = new Dictionary<SectionStyleParameterType, double>();
            SectionPoints = new List<GeometryPoint>();
            Cores = new List<CoreGeometry>();
        }

        public ModelSectionType ModelSectionType { get; set; }

        public double SectionWidth { get; set; }

        public double SectionHeight { get; set; }

        public Dictionary<SectionStyleParameterType, double> Parameters { get; set; }

        public List<GeometryPoint> SectionPoints { get; set; }

        public List<CoreGeometry> Cores { get; set; }

        /// <summary>
        /// A plain int meant to hold one of the RIDGE_ constants above; nothing here checks the
        /// range.
        /// </summary>
        public int RidgeType { get; set; }
        public double RidgeDistance { get; set; }
    }
}
