/*
 * Entry points for point and line loads and moments, each returning nested step interfaces whose
 * nesting fixes the call order at compile time: every step returns the interface wrapped inside
 * it, outermost first.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Loads.LineLoad;
using Fluent.StruXML.Loads.PointLoad;

namespace Fluent.StruXML.Loads
{
    public interface ILoadBuilder : IFluentInterface
    {
        /// <summary>
        /// Order: Guid, load case, location, direction, value, then IPointLoadBuilder.
        /// </summary>
        IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>>
            PointLoad();
        IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>>
            PointMoment();

        /// <summary>
        /// Each location is followed by its own value, and direction comes only after both ends.
        /// </summary>
        IGuidBuilder<
            ILoadCaseGuidBuilder<
                IStartLocationBuilder<
                    IStartValue<
                        IEndLocationBuilder<
                            IEndValue<
                                IDirectionBuilder<ILineLoadBuilder>>>>>>>
            LineLoad();

        IGuidBuilder<
            ILoadCaseGuidBuilder<
                IStartLocationBuilder<
                    IStartValue<
                        IEndLocationBuilder<
                            IEndValue<
                                IDirectionBuilder<ILineLoadBuilder>>>>>>>
            LineMoment();
    }
}
