/*
 * Beam section geometry with a vertical angle at each end, buildable from an existing
 * SectionGeometry.
 */
namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class BeamGeometry : SectionGeometry
    {
        public BeamGeometry()
        { }

        /// <summary>
        /// The section fields are set after base() because that constructor starts them empty;
        /// Parameters, Cores and SectionPoints then share the source's collections rather than
        /// copies.
        /// </summary>
        public BeamGeometry(SectionGeometry baseGeometry) : base(baseGeometry)
        {
            Parameters = baseGeometry.Parameters;
            Cores = baseGeometry.Cores;
            SectionPoints = baseGeometry.SectionPoints;
            SectionHeight = baseGeometry.SectionHeight;
            SectionWidth = baseGeometry.SectionWidth;
            ModelSectionType = baseGeometry.ModelSectionType;
            RidgeType = baseGeometry.RidgeType;
            RidgeDistance = baseGeometry.RidgeDistance;
        }

        public double VerticalAngleLeft { get; set; }

        public double VerticalAngleRight { get; set; }
    }
}
