/*
 * Holds one StiffnessDto for each of three local translations and three local rotations. Each slot
 * is null until assigned, while the values inside an assigned StiffnessDto default to 0.
 */
namespace Domain.DataTransferObject.Stiffness
{
    public class StiffnessesDto
    {
        public StiffnessDto MovingLocalX
        {
            get;
            set;
        }
        public StiffnessDto MovingLocalY
        {
            get;
            set;
        }
        public StiffnessDto MovingLocalZ
        {
            get;
            set;
        }
        public StiffnessDto RotationLocalX
        {
            get;
            set;
        }
        public StiffnessDto RotationLocalY
        {
            get;
            set;
        }
        public StiffnessDto RotationLocalZ
        {
            get;
            set;
        }
    }
}
