/*
 * Turns each axis record from the StruXML database into a GridLine, parsing its text guid into a
 * Guid and copying its start and end coordinates into two 2D points.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Axis;
using Domain.File.IO;
using Domain.Models.Dimension.Axis;

namespace PrefabPrint.Implementations.Converter.StruXML
{
	public class AxisConverterService : IAxisConverterService
	{
		private readonly IDatabaseStruXML databaseStruXML;

		public AxisConverterService(IDatabaseStruXML databaseStruXML)
		{
			this.databaseStruXML = databaseStruXML;
		}

		public IEnumerable<IGridLine> Convert()
		{
			// ToList reads the database once, when Convert is called; a guid string that Guid
			// cannot parse throws here and stops the whole conversion.
			return this.databaseStruXML.GetAxes().Select(axisType => new GridLine()
			{
				Guid = new System.Guid(axisType.Guid),
				Id = axisType.Id,
				IdIsLetter = axisType.Id_is_letter,
				Prefix = axisType.Prefix,
				StartPoint = new Point2D(axisType.Start_point.X, axisType.Start_point.Y),
				EndPoint = new Point2D(axisType.End_point.X, axisType.End_point.Y),
			}).Cast<IGridLine>().ToList();
		}
	}
}
