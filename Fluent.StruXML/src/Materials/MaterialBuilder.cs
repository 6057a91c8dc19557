/*
 * Creates one material record in a shared StruXML database through a chain of calls. SetName
 * creates the record and appends it to the database's material list, SetGuid writes an identifier
 * onto that same record, and Concrete attaches a concrete sub-object and hands control to a
 * ConcreteBuilder. The record is held in a field, so SetName must run before SetGuid or Concrete.
 * A second SetName starts a fresh record and leaves the earlier one in the list.
 */
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete;

namespace Fluent.StruXML.Materials
{
    public class MaterialBuilder : IMaterial,
        Fluent.StruXML.Common.INameBuilder<Fluent.StruXML.Common.IGuidBuilder<IMaterialBuilder>>,
        Fluent.StruXML.Common.IFluentInterface,
        Fluent.StruXML.Common.IGuidBuilder<IMaterialBuilder>,
        IMaterialBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly PribeDex.Interop.StruXml.Data.Database database;
        private PribeDex.Interop.StruXml.Data.Material_type material;

        public MaterialBuilder(IFluentStruXML fluentStruXML, PribeDex.Interop.StruXml.Data.Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }

        public Fluent.StruXML.Common.IGuidBuilder<IMaterialBuilder> SetName(string name)
        {
            // The material container is created on first use, so materials added by earlier
            // builders on the same database are kept.
            if (database.Materials == null)
            {
                database.Materials = new PribeDex.Interop.StruXml.Data.DatabaseMaterials
                {
                    Material = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Material_type>()
                };
            }

            // Country and standard are copied from the database, and Last_change is stamped with
            // local time when the name is set.
            material = new PribeDex.Interop.StruXml.Data.Material_type
            {
                Name = name,
                Country = database.Country,
                Action = PribeDex.Interop.StruXml.Data.Modification_type.Reference,
                Last_change = System.DateTime.Now,
                Standard = database.Standard
            };

            database.Materials.Material.Add(material);

            return this;
        }

        public IMaterialBuilder SetGuid(System.Guid guid)
        {
            // SetGuid only works after SetName, because the material field is null until SetName
            // assigns it.
            material.Guid = guid.ToString();
            return this;
        }

        public IMassBuilder<Concrete.Builders.IConcreteCharacteristicCompression> Concrete()
        {
            PribeDex.Interop.StruXml.Data.Material_typeConcrete concrete = new PribeDex.Interop.StruXml.Data.Material_typeConcrete();
            // Setting Item replaces whatever sub-object the material held before.
            material.Item = concrete;
            return new ConcreteBuilder(fluentStruXML, concrete);
        }

        /// <summary>
        /// Inside this explicit implementation, GetType resolves to object.GetType and returns the
        /// runtime type, so the call does not recurse.
        /// </summary>
        System.Type Fluent.StruXML.Common.IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
