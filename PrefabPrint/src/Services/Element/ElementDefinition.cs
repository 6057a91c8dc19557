/*
 * Wraps one placed structural element and its mark, and answers geometric and physical questions
 * about it: material, weight, bounding boxes, plane membership, point containment and line
 * intersection. Marks that lie in a plane (covers) are handled through their 2D outline geometry
 * in the element's local frame. Bar marks are handled through a segment that runs from the
 * element's placement to the mapped end point of the mark's edge. Material and section data are
 * read through the unit of work. Weight and both bounding boxes are cached in fields after the
 * first call, and Rotate clears only the two boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Common.ExtensionMethods.Geometry;


namespace PrefabPrint.Services.Element
{
    public class ElementDefinition<TMark> : IElementDefinition<TMark> where TMark : IElementMark
    {
        /// <summary>
        /// Cached result of GetWeight; null until the first call, and a computed zero is cached
        /// like any other value.
        /// </summary>
        private double? weight;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Cached results of the bounding box methods; Rotate resets both to null so they are
        /// rebuilt.
        /// </summary>
        private BoundingBox2D boundingBox2D;
        private BoundingBox3D boundingBox3D;

        public ElementDefinition(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public IElement Element { get; set; }
        public TMark Mark { get; set; }
        public IStorey GetStorey()
        {
            return unitOfWork.StoreyRepository.Get(Element.Storey);
        }
        public IMaterial GetMaterial()
        {
            // Section-bearing types are checked first, so Timber, which also has a thickness,
            // takes its material from its section; FictitiousBar also takes this path even though
            // HasMaterial is false for it.
            if (HasSection())
            {
                // Takes the first section material of the bar's start section; LINQ First throws
                // if that section has none.
                var materialMaterialSection = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(CastMark<IBarMark>().StartSection).First();
                return unitOfWork.MaterialRepository.Get(materialMaterialSection.MaterialGuid);
            }

            if (HasMaterial())
            {
                return unitOfWork.MaterialRepository.Get(CastMark<ISlabMark>().Material);
            }

            // Reached only by Unknown, which is excluded by both checks.
            return null;
        }

        public bool IsOnPlane(Plane plane)
        {
            // Six decimals gives a tolerance of 10^-6.
            return IsOnPlane(plane, 6);
        }

        public bool IsOnPlane(Plane plane, int decimalTolerance)
        {
            // Turns a decimal count into an absolute tolerance, e.g. 3 becomes 0.001.
            return IsOnPlane(plane, Math.Pow(10, -decimalTolerance));
        }

        public bool IsOnPlane(Plane plane, double tolerance)
        {
            // A planar mark matches when the element's own plane equals the given one; a bar
            // matches when its placement and left vector both lie on that plane.
            if (Mark.IsPlane())
            {
                if (plane.Equals(Element.GetPlane(), tolerance))
                {
                    return true;
                }
            }
            else if (plane.IsOnPlane(Element.Placement, Element.Quaternion.GetLeftVector(), tolerance))
            {
                return true;
            }
            return false;
        }

        public bool HasSection()
        {
            return Mark.Type == ElementType.Beam
                    || Mark.Type == ElementType.Column
                    || Mark.Type == ElementType.Timber
                    || Mark.Type == ElementType.Truss
                    || Mark.Type == ElementType.FictitiousBar;
        }

        public bool HasMaterial()
        {
            // Every type except these three carries a material; GetWeight uses this to decide
            // between material-based and fictitious weights.
            return Mark.Type != ElementType.FictitiousBar
                    && Mark.Type != ElementType.Unknown
                    && Mark.Type != ElementType.FictitiousShell;
        }

        public bool HasThickness()
        {
            return Mark.Type == ElementType.Slab
                    || Mark.Type == ElementType.Wall
                    || Mark.Type == ElementType.Timber
                    || Mark.Type == ElementType.Plate;
        }

        public double GetWeight()
        {
            if (weight != null)
            {
                return (double)weight;
            }

            // Unknown and FictitiousBar end up with weight 0; only FictitiousShell gets a weight
            // from its own density and area.
            if (!HasMaterial())
            {
                if (Mark.Type == ElementType.FictitiousShell)
                {
                    var fictitiousShellMark = CastMark<IFictitiousShellMark>();
                    weight = fictitiousShellMark.Density * fictitiousShellMark.Geometry.Area() * 9.81;
                    return (double)weight;
                }

                weight = 0;
                return (double)weight;
            }

            // Bars: length times the average section weight from the bar section service, scaled
            // by 9.81.
            if (Mark.IsPhysicalBar())
            {
                var barMark = CastMark<IBarMark>();
                var sectionService = IoC.Get<IBarSectionService>();
                weight = barMark.GetLength() * sectionService.GetAverageWeightSections(barMark) * 9.81;
                return (double)weight;
            }

            // Slab
            {
                var coverMark = CastMark<ISlabMark>();
                var density = GetDensity(coverMark.Material);
                var volume = (coverMark.Geometry.Area() * coverMark.Thickness);
                weight = (density * volume) * 9.81;
                return (double)weight;
            }
        }
        public T CastMark<T>() where T : IElementMark
        {
            // Casting through object allows any target type; InvalidCastException is raised if the
            // mark does not implement T.
            return (T)(object)Mark;
        }
        public IElementDefinition<T> CastElementDefinition<T>() where T : IElementMark
        {
            // The new definition shares this instance's Element and Mark objects but starts with
            // empty caches.
            return new ElementDefinition<T>(unitOfWork)
            {
                Element = Element,
                Mark = (T)(object)Mark
            };
        }
        public Point2D GetMinimumPoint2D()
        {
            var location = Element.GetPlacement2D();

            if (Mark.IsPlane())
            {
                // Each branch shifts a deep copy of the geometry by the 2D placement, so the
                // mark's own geometry is not moved, and then returns its smallest X and Y.
                return CastMark<ICoverMark>().Geometry.DeepCopy().Add(location).GetMinimumSizesXY();
            }

            if (Mark.Type == ElementType.FictitiousBar)
            {
                return CastMark<IFictitiousBarMark>().Edge.DeepCopy().Add(location).GetMinimumSizesXY();
            }

            return CastMark<IBarMark>().Edge.DeepCopy().Add(location).GetMinimumSizesXY();
        }

        public BoundingBox2D GetBoundingBox2D(Quaternion quaternion)
        {
            // Once a box is cached it is returned whatever quaternion is passed; the quaternion is
            // only used by the fictitious-bar and bar paths on the first call.
            if (boundingBox2D != null)
            {
                return boundingBox2D;
            }

            if (Mark.IsPlane())
            {
                var maxPointGeometry = CastMark<ICoverMark>().Geometry.OuterGeometry.GetMaximumSizesXY();
                var location = Element.GetPlacement2D();

                // The box spans from the placement to the placement plus the outline's largest X
                // and Y. For example, placement (2,3) and maximum (5,1) give a box from (2,3) to
                // (7,4).
                boundingBox2D =  new BoundingBox2D(new List<Point2D>
                {
                    new Point2D(location.X,location.Y),
                    new Point2D(location.X + maxPointGeometry.X,location.Y + maxPointGeometry.Y)
                });
                return boundingBox2D;
            }

            var bars = new List<Point2D>();

            if (Mark.Type == ElementType.FictitiousBar)
            {
                // The service receives a deep copy of the Element, so this instance's element is
                // not the one it is handed.
                var fictitiousBarDefinition = new ElementDefinition<IFictitiousBarMark>(unitOfWork)
                {
                    Mark = CastMark<IFictitiousBarMark>(),
                    Element = Element.DeepCopy()
                };

                foreach (var edge in IoC.Get<IBarService>().GetFictitiousBarContour(fictitiousBarDefinition, quaternion).Edges)
                {
                    // The box is built from the first point of each contour edge.
                    bars.Add(edge.Points[0]);
                }

                boundingBox2D = new BoundingBox2D(bars);
                return boundingBox2D;
            }

            var barDefinition = new ElementDefinition<IBarMark>(unitOfWork)
            {
                Mark = CastMark<IBarMark>(),
                Element = Element.DeepCopy()
            };

            // This result is returned without being stored in boundingBox2D, so each call goes to
            // the bar service again.
            var bar = IoC.Get<IBarService>().GetBarBoundingBox(barDefinition, quaternion);

            return bar;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            if (boundingBox3D != null)
            {
                return boundingBox3D;
            }

            if (Mark.IsPlane())
            {
                // A cover's local box runs from the local origin to the largest point of its outer
                // outline, and is then mapped into 3D by the element.
                var greatestPoint = CastMark<ICoverMark>().Geometry.OuterGeometry.GetBoundingBox2D().MaximumPoint;
                var boundingBoxCover = new BoundingBox2D(new Point2D(0, 0), greatestPoint);
                boundingBox3D = Element.Get3DLocation(boundingBoxCover);
                return boundingBox3D;
            }

            var boundingBox2DBar = CastMark<IBarLocationMark>().GetBoundingBox2D();
            boundingBox3D = Element.Get3DLocation(boundingBox2DBar);
            return boundingBox3D;
        }
        public Point2D Get2DLocation(Point3D point)
        {
            return Element.Get2DLocation(point);
        }
        public LineSegment3D TransformLocalToGlobal(LineSegment2D lineSegment)
        {
            return lineSegment.TransformLocalToGlobal(Element.Quaternion, Element.Placement);
        }
        public Point3D TransformLocalToGlobal(Point2D point2D)
        {
            return Element.Get3DLocation(point2D);
        }

        public LineSegment2D TransformGlobalToLocal(LineSegment3D lineSegment)
        {
            return lineSegment.TransformGlobalToLocal(Element.Quaternion, Element.Placement);
        }

        public Point2D TransformGlobalToLocal(Point3D point2D)
        {
            return Element.Get2DLocation(point2D);
        }
        public Plane GetPlane()
        {
            return Element.GetPlane();
        }
        public bool IsPointOnElement(Point3D point)
        {
            // The checks go from cheap to exact: plane within five decimals, then the 3D box, and
            // only then the local 2D test.
            if (GetPlane().IsPointOnPlane(point, 5) == false)
            {
                return false;
            }

            if (GetBoundingBox3D().IsPointInside(point) == false)
            {
                return false;
            }

            var local = Get2DLocation(point);

            if (Mark.IsPlane())
            {
                return CastMark<ICoverMark>().Geometry.OuterGeometry.IsPointInside(local);
            }

            // Bars count a point only if it lies on their local line segment within the default
            // tolerance.
            return CastMark<IBarLocationMark>().GetLineSegment().IsOn(local).ToleranceDefault();
        }

        public bool IsPointInsideElement(Point3D point)
        {
            if (GetPlane().IsPointOnPlane(point, 5) == false)
            {
                return false;
            }

            if (GetBoundingBox3D().IsPointInside(point) == false)
            {
                return false;
            }

            var local = Get2DLocation(point);

            // Bars have no interior, so this method returns false for them; covers also reject
            // points lying on the outline's edge.
            if (Mark.IsPlane() == false)
            {
                return false;
            }

            return CastMark<ICoverMark>().Geometry.OuterGeometry.IsPointInsideNotOnEdge(local);
        }

        public bool IsIntersectingElement(Line3D line)
        {
            // Uses the same default tolerance of 10^-6 as IsOnPlane.
            return IsIntersectingElement(line, Math.Pow(10, -6));
        }

        public bool IsIntersectingElement(Line3D line, double tolerance)
        {
            return GetIntersectingPoint(line, tolerance) != null;
        }

        public bool IsIntersectingElement(LineSegment3D lineSegment)
        {
            return IsIntersectingElement(lineSegment, Math.Pow(10, -6));
        }

        public bool IsIntersectingElement(LineSegment3D lineSegment, double tolerance)
        {
            return GetIntersectingPoint(lineSegment, tolerance) != null;
        }
        public Point3D GetIntersectingPoint(Line3D line, double tolerance)
        {
            if (Mark.IsPlane())
            {
                // For covers, the line is met with the element's plane, and the hit is kept only
                // if its local position falls inside the cover geometry.
                var result = GetPlane().GetIntersectionPoint(line, tolerance);

                if (result == null)
                {
                    return null;
                }

                var local = result.TransformGlobalToLocal(Element.Quaternion, Element.Placement);
                if (CastMark<ICoverMark>().Geometry.IsPointInside(local))
                {
                    return result;
                }

                return null;
            }
            // For bars, the result is the intersection with the bar's 3D segment built by
            // GetBarLineSegment3D.
            return GetBarLineSegment3D().GetIntersection(line, tolerance);
        }
        public Point3D GetIntersectingPoint(LineSegment3D lineSegment, double tolerance)
        {
            // The infinite line is intersected first, and the hit is then rejected if it lies
            // outside the given segment.
            var point = GetIntersectingPoint(lineSegment.GetLine(), tolerance);

            if (lineSegment.IsOnSegment(point, tolerance) == false)
            {
                return null;
            }

            return point;
        }
        public bool IsLineIntersectingInPlane(LineSegment3D lineSegment)
        {
            // The segment must lie in the element's plane to six decimals and overlap its 3D box
            // before the exact test runs.
            if (GetPlane().IsOnPlane(lineSegment, 6) == false)
            {
                return false;
            }

            if (GetBoundingBox3D().IsIntersecting(lineSegment.GetBoundingBox3D()) == false)
            {
                return false;
            }

            if (Mark.IsPlane())
            {
                var local = lineSegment.TransformGlobalToLocal(Element.Quaternion, Element.Placement);
                return CastMark<ICoverMark>().Geometry.IsLineSegmentIntersecting(local, 6);
            }

            var barLocationMark = CastMark<IBarLocationMark>();

            // This builds the same placement-to-end-point bar segment as GetBarLineSegment3D.
            return LineSegment3D.NewLineSegment().Point1(Element.Placement)
                .Point2(barLocationMark.Edge.GetEndPoint2D().TransformLocalToGlobal(Element.Quaternion, Element.Placement))
                .IsIntersecting(lineSegment);
        }

        public Point3D Get3DPointAtPlacement(double placement)
        {
            // Starts from a copy of the placement and moves along the bar's 3D direction scaled by
            // the given value; the copy keeps Element.Placement itself unchanged.
            return Element.Placement.DeepCopy().Add(GetBarLineSegment3D().Get3DDirection().Scale(placement));
        }

        public IElementDefinition<TMark> DeepCopy()
        {
            // A full copy: mark and element are deep-copied and the caches start empty.
            return new ElementDefinition<TMark>(unitOfWork)
            {
                Mark = Mark.DeepCopy<TMark>(),
                Element = Element.DeepCopy()
            };
        }

        public IElementDefinition<TMark> ShallowCopy()
        {
            // MemberwiseClone shares the Element and Mark objects and copies the cached weight and
            // boxes. Rotating through either instance therefore rotates the shared Element but
            // clears only that instance's caches.
            return (IElementDefinition<TMark>)MemberwiseClone();
        }

        /// <summary>
        /// Rotates in place and returns this instance. The cached boxes are cleared so they are
        /// rebuilt for the new rotation. The cached weight is kept, since rotation does not change it.
        /// </summary>
        public IElementDefinition<TMark> Rotate(Quaternion quaternion)
        {
            Element.Rotate(quaternion);
            boundingBox2D = null;
            boundingBox3D = null;
            return this;
        }
        internal double GetDensity(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);

            // All four steel types read density from the steel repository; concrete and timber use
            // their own repositories. Any other material type throws ArgumentOutOfRangeException.
            switch (material.MaterialType)
            {
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                case MaterialType.Steel:
                    return unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid).Density;

                case MaterialType.Concrete:
                    return unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid).Density;

                case MaterialType.Timber:
                    return unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid).Density;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only the section is returned; the section-material lookup result is not used.
        /// </summary>
        private ISection GetSection(Guid sectionGuid)
        {
            var sectionMaterial = unitOfWork.SectionMaterialRepository.Get(sectionGuid);
            var section = unitOfWork.SectionRepository.Get(sectionGuid);
            return section;
        }
        private LineSegment3D GetBarLineSegment3D()
        {
            var barLocationMark = CastMark<IBarLocationMark>();

            // The segment starts at the element's placement and ends at the end point of the
            // mark's local edge, mapped through the element's rotation and placement.
            return LineSegment3D.NewLineSegment().Point1(Element.Placement)
                .Point2(barLocationMark.Edge.GetEndPoint2D().TransformLocalToGlobal(Element.Quaternion, Element.Placement));

        }
    }
}
