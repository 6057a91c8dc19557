/*
 * Load case setup in two steps: a LoadCaseType, then a Loadcasedurationtype, ending at
 * IBuilder<IFluentStruXML>.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCase
{
    /// <summary>
    /// Members start at 1, so default(LoadCaseType) names no member; SelfWeight equals DeadLoad (2)
    /// and Permanent equals Static (1), so those pairs cannot be told apart once stored.
    /// </summary>
    public enum LoadCaseType
    {
        Static = 1,
        DeadLoad = 2,
        Shrinkage = 3,
        SeisMax = 4,
        SeisSxp = 5,
        SeisSxm = 6,
        SeisSyp = 7,
        SeisSym = 8,
        SoilDeadLoad = 9,
        Prestressing = 10,
        Fire = 11,
        Deviation = 12,
        Notional = 13,
        Pile = 14,
        SelfWeight = DeadLoad,
        Permanent = Static
    }

    public interface IDurationClassBuilder
    {
        IBuilder<IFluentStruXML> DurationClass(Loadcasedurationtype durationClass);
    }

    public interface ILoadCaseTypeBuilder : IFluentInterface
    {
        IDurationClassBuilder SetLoadCaseType(LoadCaseType type);
    }
}
