/*
 * Immutable record of one bar result: a name, a 2D location, a 2D force, a scalar moment, the
 * element it belongs to and a placement value. All are fixed by the constructor and read back only
 * through the getter methods, because the class exposes no setters.
 */
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;

namespace PrefabPrint.Print.Tables.Bars
{
    internal class PdfBarResult
    {
        private readonly string barName;
        private readonly Point2D locationPoint2D;
        /// <summary>
        /// Force is kept as a Point2D, so its two components travel together as one value rather
        /// than as separate doubles.
        /// </summary>
        private readonly Point2D force;
        private readonly double moment;
        private readonly IElement element;
        private readonly double placement;

        internal PdfBarResult(string barName, Point2D locationPoint2D, Point2D force, double moment,
            IElement element, double placement)
        {
            this.barName = barName;
            this.locationPoint2D = locationPoint2D;
            this.force = force;
            this.moment = moment;
            this.element = element;
            this.placement = placement;
        }

        internal string GetBarName()
        {
            return barName;
        }

        internal Point2D GetLocation()
        {
            return locationPoint2D;
        }

        internal Point2D GetForce()
        {
            return force;
        }

        internal double GetMoment()
        {
            return moment;
        }

        internal IElement GetElement()
        {
            return element;
        }

        internal double GetPlacement()
        {
            return placement;
        }
    }
}
