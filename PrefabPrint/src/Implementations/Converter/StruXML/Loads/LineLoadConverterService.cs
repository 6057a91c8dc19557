/*
 * Reads the line loads from the StruXML database and turns each one into a domain line load.
 * Convert keeps only entries that have some non-zero value and an edge whose type is
 * CATEGORY_NOT_SET. It passes each kept entry to ConvertLineLoad, which parses the identifiers and
 * uses the shared load and geometry converters for values, points and direction. Loads whose start
 * and end points are equal are left out.
 */
using System;
using System.Collections.Generic;
using Domain.Converter.StruXML.Loads;
using Domain.File.IO;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension.Loads.LineLoad;
using PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter;

namespace PrefabPrint.Implementations.Converter.StruXML.Loads
{
    public class LineLoadConverterService : ILineLoadConverterService, IEnumerableConverter<ILineLoad3D>
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly StruXMLLoadConverter struXMLLoadConverter;

        public LineLoadConverterService(
            IDatabaseStruXML databaseStruXML, 
            StruXMLGeometryConverter struXMLGeometryConverter,
            StruXMLLoadConverter struXMLLoadConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.struXMLLoadConverter = struXMLLoadConverter;
        }

        public IEnumerable<ILineLoad3D> Convert()
        {
            // A missing collection gives null rather than an empty list, so callers must check for
            // null.
            if (databaseStruXML.GetLineLoads() == null) 
            {
                return null;
            }

            List<ILineLoad3D> lineLoads = new List<ILineLoad3D>();
            foreach (PribeDex.Interop.StruXml.Data.Line_load_type caselessLineLoadType in databaseStruXML.GetLineLoads())
            {
                // Starts true and flips once any value lies outside the near-zero tolerance; a
                // load with no values stays true and is skipped, which also keeps ConvertLineLoad
                // from calling First on an empty list.
                bool loadIs0 = true;
                foreach (PribeDex.Interop.StruXml.Data.Location_value location_Value in caselessLineLoadType.Load)
                {
                    if (!struXMLLoadConverter.LoadIsApproximately0(location_Value.Val))
                    {
                        loadIs0 = false;
                    }
                }

                if (!loadIs0 && caselessLineLoadType.Edge.Type == PribeDex.Interop.StruXml.Data.Edgetype.CATEGORY_NOT_SET)
                {
                    ILineLoad3D lineload = ConvertLineLoad(caselessLineLoadType);
                    // Drops zero-length loads whose first and last edge points coincide.
                    if (!lineload.Start.Equals(lineload.End))
                    {
                        lineLoads.Add(ConvertLineLoad(caselessLineLoadType));
                    }
                }
            }

            return lineLoads;
        }

        private ILineLoad3D ConvertLineLoad(PribeDex.Interop.StruXml.Data.Line_load_type lineLoad)
        {
            // A load without an assigned structure keeps Guid.Empty; a present but malformed
            // string makes the Guid constructor throw.
            Guid assignedElementGuid = Guid.Empty;
            if (lineLoad.Assigned_structure != null)
            {
                assignedElementGuid = new Guid(lineLoad.Assigned_structure);
            }

            // Only the first and last load values and edge points are used, so any middle entries
            // are ignored; an edge with no points makes First throw.
            return new LineLoad3D
            {
                Guid = new Guid(lineLoad.Guid),
                AssignedToElementGuid = assignedElementGuid,
                LoadCaseGuid = new Guid(lineLoad.Load_case),
                LoadType = struXMLLoadConverter.ConvertLoadType(lineLoad.Load_type),
                StartValue = struXMLLoadConverter.LoadValue(lineLoad.Load.First()),
                EndValue = struXMLLoadConverter.LoadValue(lineLoad.Load.Last()),
                Start = struXMLGeometryConverter.Point3D(lineLoad.Edge.Point.First()),
                End = struXMLGeometryConverter.Point3D(lineLoad.Edge.Point.Last()),
                Direction = struXMLGeometryConverter.Point3D(lineLoad.Direction)
            };
        }
    }
}
