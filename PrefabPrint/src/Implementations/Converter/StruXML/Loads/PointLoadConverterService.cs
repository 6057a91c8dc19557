/*
 * Turns the StruXML point loads into domain point loads. Convert drops entries whose value is near
 * zero and maps the rest through ConvertPointLoad. ConvertPointLoad parses the identifiers and
 * uses the shared load and geometry converters for the type, value, placement and direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Loads;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.File.IO;
using Domain.Models.Dimension.Loads.PointLoad;
using PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.Loads
{
    public class PointLoadConverterService : IPointLoadConverterService, IEnumerableConverter<IPointLoad>
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly StruXMLLoadConverter struXMLLoadConverter;

        public PointLoadConverterService(
            IDatabaseStruXML databaseStruXML, 
            StruXMLGeometryConverter struXMLGeometryConverter,
            StruXMLLoadConverter struXMLLoadConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.struXMLLoadConverter = struXMLLoadConverter;
        }

        public IEnumerable<IPointLoad> Convert()
        {
            // A missing collection gives null, not an empty list; the getter is called again below
            // for the actual query.
            if (databaseStruXML.GetPointLoads() == null) 
            {
                return null;
            }

            // The filter runs before conversion, so zero loads are never parsed; ToList evaluates
            // everything at once, so a bad Guid fails inside this call rather than during later
            // enumeration.
            return databaseStruXML.GetPointLoads()
                .Where(pointLoad => !struXMLLoadConverter.LoadIsApproximately0(pointLoad.Load.Val))
                .Select(ConvertPointLoad)
                .ToList();
        }

        private IPointLoad ConvertPointLoad(Point_load_type pointLoad)
        {
            // Without an assigned structure the load keeps Guid.Empty.
            Guid assignedElementGuid = Guid.Empty;
            if (pointLoad.Assigned_structure != null)
            {
                assignedElementGuid = new Guid(pointLoad.Assigned_structure);
            }

            // Value and Placement both come from the single Load entry, which is read once for its
            // magnitude and once as a point.
            return new PointLoad
            {
                Guid = new Guid(pointLoad.Guid),
                AssignedToElementGuid = assignedElementGuid,
                LoadCaseGuid = new Guid(pointLoad.Load_case),
                LoadType = struXMLLoadConverter.ConvertLoadType(pointLoad.Load_type),
                Value = struXMLLoadConverter.LoadValue(pointLoad.Load),
                Placement = struXMLGeometryConverter.Point3D(pointLoad.Load),
                Direction = struXMLGeometryConverter.Point3D(pointLoad.Direction)
            };
        }
    }
}
