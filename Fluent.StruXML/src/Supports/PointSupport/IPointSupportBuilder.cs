/*
 * End steps for a point support: after the shared chain, SupportGroup or UserDefinedSupport picks
 * how the support is described. The user-defined builder offers 24 setters, four families for six
 * directions each, plus Detach. All of them return the same builder, so any subset can be set in
 * any order before the inherited IBuilder<IFluentStruXML> step finishes.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;

namespace Fluent.StruXML.Supports.PointSupport
{
    public interface IPointSupportBuilder
    {
        IGroupSupportBuilder SupportGroup();
        IUserDefinedSupportBuilder UserDefinedSupport();
    }

    /// <summary>
    /// Also reached directly from DefinePointSupportGroup, so a group uses the same setters.
    /// </summary>
    public interface IUserDefinedSupportBuilder : IBuilder<IFluentStruXML>, IDetachBuilder<IUserDefinedSupportBuilder>
    {
        /// <summary>
        /// Motion values per axis and sign; the negative and positive sides are set separately.
        /// </summary>
        IUserDefinedSupportBuilder MotionXNegative(double motion);
        IUserDefinedSupportBuilder MotionXPositive(double motion);
        IUserDefinedSupportBuilder MotionYNegative(double motion);
        IUserDefinedSupportBuilder MotionYPositive(double motion);
        IUserDefinedSupportBuilder MotionZNegative(double motion);
        IUserDefinedSupportBuilder MotionZPositive(double motion);

        IUserDefinedSupportBuilder RotationXNegative(double rotation);
        IUserDefinedSupportBuilder RotationXPositive(double rotation);
        IUserDefinedSupportBuilder RotationYNegative(double rotation);
        IUserDefinedSupportBuilder RotationYPositive(double rotation);
        IUserDefinedSupportBuilder RotationZNegative(double rotation);
        IUserDefinedSupportBuilder RotationZPositive(double rotation);

        /// <summary>
        /// Force limits per axis and sign, with separate negative and positive sides like motion.
        /// </summary>
        IUserDefinedSupportBuilder PlasticLimitForceXNegative(double force);
        IUserDefinedSupportBuilder PlasticLimitForceXPositive(double force);
        IUserDefinedSupportBuilder PlasticLimitForceYNegative(double force);
        IUserDefinedSupportBuilder PlasticLimitForceYPositive(double force);
        IUserDefinedSupportBuilder PlasticLimitForceZNegative(double force);
        IUserDefinedSupportBuilder PlasticLimitForceZPositive(double force);

        IUserDefinedSupportBuilder PlasticLimitMomentXNegative(double force);
        IUserDefinedSupportBuilder PlasticLimitMomentXPositive(double force);
        IUserDefinedSupportBuilder PlasticLimitMomentYNegative(double force);
        IUserDefinedSupportBuilder PlasticLimitMomentYPositive(double force);
        IUserDefinedSupportBuilder PlasticLimitMomentZNegative(double force);
        IUserDefinedSupportBuilder PlasticLimitMomentZPositive(double force);
    }
}
