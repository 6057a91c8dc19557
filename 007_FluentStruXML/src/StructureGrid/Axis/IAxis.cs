using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Axis
{
    /// <summary>
    /// Every step of the axis chain: guid, id, letter flag, prefix, start point, end point, Build.
    /// </summary>
    public interface IAxis :
        IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>>,
        IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>,
        IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>,
        IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>,
        IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>,
        IEndPointBuilder<IAxisBuilder>,
        IAxisBuilder
    {
    }
}
