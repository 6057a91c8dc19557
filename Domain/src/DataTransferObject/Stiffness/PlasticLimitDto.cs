/*
 * Both limits are nullable, so null (no limit given) stays distinct from a limit of 0.
 */
namespace Domain.DataTransferObject.Stiffness
{
    public class PlasticLimitDto
    {
        public double? Positive
        {
            get;
            set;
        }
        public double? Negative
        {
            get;
            set;
        }
    }
}
