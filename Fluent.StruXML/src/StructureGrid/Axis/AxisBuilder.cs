/*
 * Creates one grid axis record and adds it to the database's axis list as soon as the builder is
 * constructed. It then fills the record field by field: GUID, numeric id, the letter flag, prefix,
 * start point and end point. Each setter writes straight into the stored record and returns the
 * same object under the next interface, so the chain of interface types fixes the call order.
 * Build only returns the root builder. If a chain is abandoned part way, the partly filled axis is
 * still in the list.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public class AxisBuilder : IAxis,
        Common.IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>>,
        Common.IFluentInterface,
        IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>,
        IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>,
        IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>,
        IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>,
        IEndPointBuilder<IAxisBuilder>,
        IAxisBuilder,
        Common.IBuilder<IFluentStruXML>
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly PribeDex.Interop.StruXml.Data.Axis_type axis;

        public AxisBuilder(IFluentStruXML fluentStruXML, PribeDex.Interop.StruXml.Data.Database database)
        {
            this.fluentStruXML = fluentStruXML;

            // The record is timestamped once, at construction, not when Build is called.
            axis = new PribeDex.Interop.StruXml.Data.Axis_type();
            axis.Last_change = System.DateTime.Now;
            axis.Action = PribeDex.Interop.StruXml.Data.Modification_type.Reference;

            // The entity containers are created on first use, so slabs and axes that other
            // builders added to the same database are kept.
            if (database.Entities == null)
            {
                database.Entities = new PribeDex.Interop.StruXml.Data.DatabaseEntities();
            }

            if (database.Entities.Axes == null)
            {
                database.Entities.Axes = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Axis_type>();
            }

            // The record joins the database here, before any of its fields are set.
            database.Entities.Axes.Add(axis);
        }

        public IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>> SetGuid(System.Guid guid)
        {
            axis.Guid = guid.ToString();
            return this;
        }

        public IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>> SetId(int id)
        {
            axis.Id = id;
            return this;
        }

        public IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>> SetIdIsLetter(bool isLetter)
        {
            // This flag is stored next to the numeric id, and the id keeps its integer value
            // either way.
            axis.Id_is_letter = isLetter;
            return this;
        }

        public IStartPointBuilder<IEndPointBuilder<IAxisBuilder>> SetPrefix(string prefix)
        {
            axis.Prefix = prefix;
            return this;
        }

        public IEndPointBuilder<IAxisBuilder> SetStartPoint(double x, double y)
        {
            // Start and end are 2D points, so the axis carries no height.
            axis.Start_point = new PribeDex.Interop.StruXml.Data.Point_type_2d(x, y);
            return this;
        }

        public IAxisBuilder SetEndPoint(double x, double y)
        {
            axis.End_point = new PribeDex.Interop.StruXml.Data.Point_type_2d(x, y);
            return this;
        }

        /// <summary>
        /// No validation happens here. The axis already holds whatever the chain has written so
        /// far.
        /// </summary>
        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        /// <summary>
        /// GetType resolves to object.GetType here and returns the runtime type, so the call does
        /// not recurse.
        /// </summary>
        System.Type Common.IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
