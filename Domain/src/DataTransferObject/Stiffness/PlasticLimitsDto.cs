/*
 * Bundles one PlasticLimitDto for each of three local translations and three local rotations.
 * Every slot is null until assigned, so check the slot before reading Positive or Negative.
 */
namespace Domain.DataTransferObject.Stiffness
{
    public class PlasticLimitsDto
    {
        public PlasticLimitDto MovingLocalX
        {
            get;
            set;
        }
        public PlasticLimitDto MovingLocalY
        {
            get;
            set;
        }
        public PlasticLimitDto MovingLocalZ
        {
            get;
            set;
        }
        public PlasticLimitDto RotationLocalX
        {
            get;
            set;
        }
        public PlasticLimitDto RotationLocalY
        {
            get;
            set;
        }
        public PlasticLimitDto RotationLocalZ
        {
            get;
            set;
        }
    }
}
