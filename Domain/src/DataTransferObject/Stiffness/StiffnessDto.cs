/*
 * Unlike in PlasticLimitDto, Positive and Negative are not nullable here, so an unset value reads
 * as 0.
 */
namespace Domain.DataTransferObject.Stiffness
{
    public class StiffnessDto
    {
        public double Positive
        {
            get;
            set;
        }
        public double Negative
        {
            get;
            set;
        }
    }
}
