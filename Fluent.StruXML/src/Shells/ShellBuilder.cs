/*
 * Starts a shell definition. The name and GUID are kept in fields, and Wall or Plate then creates
 * a slab record of that type, appends it to the database's slab list, and passes its single slab
 * part to a SlabBuilder. SlabPart reads Name and Guid, so SetName and SetGuid must run before Wall
 * or Plate. The slab gets a freshly generated GUID, while the part carries the GUID given to
 * SetGuid.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells
{
    public class ShellBuilder : IShell, INameBuilder<IGuidBuilder<IShellBuilder>>, IFluentInterface, IGuidBuilder<IShellBuilder>, IShellBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly PribeDex.Interop.StruXml.Data.Database database;

        /// <summary>
        /// These fields stay null and Guid.Empty until the fluent chain sets them, and SlabPart
        /// copies whatever they hold at that moment.
        /// </summary>
        protected string Name;
        protected System.Guid Guid;

        public ShellBuilder(IFluentStruXML fluentStruXML, PribeDex.Interop.StruXml.Data.Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }

        public IGuidBuilder<IShellBuilder> SetName(string name)
        {
            Name = name;
            return this;
        }

        public IShellBuilder SetGuid(System.Guid guid)
        {
            Guid = guid;
            return this;
        }

        public IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<Geometry.IOuterGeometry<Walls.ISlabBuilder>>>>>> Wall()
        {
            // Wall and Plate differ only in the Slabtype written to the new slab.
            PribeDex.Interop.StruXml.Data.Slab_part_type slabPartType = SlabPart(PribeDex.Interop.StruXml.Data.Slabtype.Wall);

            return new Walls.SlabBuilder(fluentStruXML, slabPartType);
        }

        public IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<Geometry.IOuterGeometry<Walls.ISlabBuilder>>>>>> Plate()
        {
            PribeDex.Interop.StruXml.Data.Slab_part_type slabPartType = SlabPart(PribeDex.Interop.StruXml.Data.Slabtype.Plate);

            return new Walls.SlabBuilder(fluentStruXML, slabPartType);
        }

        /// <summary>
        /// Each call appends another slab with exactly one part, and returns that part for the
        /// caller to fill in.
        /// </summary>
        private PribeDex.Interop.StruXml.Data.Slab_part_type SlabPart(PribeDex.Interop.StruXml.Data.Slabtype type)
        {
            PribeDex.Interop.StruXml.Data.Slab_type slab = new PribeDex.Interop.StruXml.Data.Slab_type();
            slab.Last_change = System.DateTime.Now;
            slab.Action = PribeDex.Interop.StruXml.Data.Modification_type.Reference;
            slab.Guid = System.Guid.NewGuid().ToString();
            slab.Name = Name;
            slab.Type = type;
            slab.Slab_part = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Slab_part_type>();
            slab.End = new PribeDex.Interop.StruXml.Data.Empty_type();

            // The entity containers are created on first use, so slabs and axes added earlier to
            // the same database are kept.
            if (database.Entities == null)
            {
                database.Entities = new PribeDex.Interop.StruXml.Data.DatabaseEntities();
            }

            if (database.Entities.Slab == null)
            {
                database.Entities.Slab = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Slab_type>();
            }

            database.Entities.Slab.Add(slab);

            PribeDex.Interop.StruXml.Data.Slab_part_type slabPartType = new PribeDex.Interop.StruXml.Data.Slab_part_type();
            slabPartType.Last_change = System.DateTime.Now;
            slabPartType.Action = PribeDex.Interop.StruXml.Data.Modification_type.Reference;
            slabPartType.Guid = Guid.ToString();
            // The part name is the shell name with ".1" appended, so a shell named "W1" has a part
            // named "W1.1".
            slabPartType.Name = Name + ".1";
            slabPartType.End = new PribeDex.Interop.StruXml.Data.Empty_type();

            // The part is attached to the slab before it is returned, so everything the
            // SlabBuilder writes later already lives inside the database.
            slab.Slab_part.Add(slabPartType);
            return slabPartType;
        }

        /// <summary>
        /// GetType here resolves to object.GetType and returns the runtime type, so the call does
        /// not recurse.
        /// </summary>
        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
