/*
 * Copies StruXML 3D points into the application's Point3D, singly or as a list, and rejects null
 * input with ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter
{
    public class StruXMLGeometryConverter
    {
        public Point3D Point3D(Point_type_3d point)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            return new Point3D(point.X, point.Y, point.Z);
        }

        public List<Point3D> Point3DList(IEnumerable<Point_type_3d> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            // The list constructor enumerates at once, so a null element throws here through
            // Point3D; input order is kept.
            return new List<Point3D>(points.Select(Point3D));
        }
    }
}
