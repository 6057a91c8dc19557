/*
 * Sums line loads and point loads into one resultant force and one moment about a chosen point.
 * Both collection types follow the same pattern. Resultants count only Force loads. Moments take
 * each Force load's moment about the point and add each Moment load's vector unchanged, because a
 * pure moment has no lever arm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Forces;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Rotation2D.Loads.Line;

// ReSharper disable once CheckNamespace
namespace PrefabPrint.ExtensionMethods.Load
{
    public static class LoadExtensionMethods
    {
        public static Point3D GetResultant(this IEnumerable<ILineLoad3D> lineLoads)
        {
            Point3D resultant = new Point3D();
            // Moment-type loads are filtered out here, so a collection holding only moments yields
            // the initial new Point3D().
            foreach (ILineLoad3D lineLoad in lineLoads.Where(x => x.LoadType == LoadType.Force))
            {
                resultant.Add(lineLoad.GetResultantVector());
            }

            return resultant;
        }

        public static Point3D GetMomentAroundPoint(this IEnumerable<ILineLoad3D> lineLoads, Point3D origo)
        {
            Point3D moment = new Point3D();
            foreach (var lineLoad in lineLoads)
            {
                switch (lineLoad.LoadType)
                {
                    case LoadType.Force:
                        moment.Add(lineLoad.GetMomentAroundPoint(origo));
                        break;

                    case LoadType.Moment:
                        moment.Add(lineLoad.GetResultantVector());
                        break;

                    default:
                        // Any LoadType other than Force or Moment stops the whole summation with
                        // an exception instead of being skipped.
                        throw new ArgumentOutOfRangeException();
                }
            }

            return moment;
        }

        public static Point3D GetResultant(this IEnumerable<IPointLoad> pointLoads)
        {
            Point3D resultant = new Point3D();
            foreach (IPointLoad pointLoad in pointLoads.Where(x => x.LoadType == LoadType.Force))
            {
                resultant.Add(pointLoad.GetResultantVector());
            }

            return resultant;
        }

        /// <summary>
        /// Uses the same rule as the line-load overload: a Force adds its moment about origo, and a
        /// Moment adds its vector directly.
        /// </summary>
        public static Point3D GetMomentAroundPoint(this IEnumerable<IPointLoad> pointLoads, Point3D origo)
        {
            Point3D moment = new Point3D();
            foreach (var pointLoad in pointLoads)
            {
                switch (pointLoad.LoadType)
                {
                    case LoadType.Force:
                        moment.Add(pointLoad.GetMomentAroundPoint(origo));
                        break;

                    case LoadType.Moment:
                        moment.Add(pointLoad.GetResultantVector());
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return moment;
        }
    }
}
