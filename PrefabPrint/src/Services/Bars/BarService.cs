/*
 * Derives bar data from the section, material and load-case repositories reached through the unit
 * of work. It resolves the section parts and materials of a bar, builds self-weight line loads,
 * and projects bars onto a view plane given by a quaternion. For ordinary bars, each section part
 * is cut into visible 1D intervals and drawn as a segment pair at the bar's two ends. For
 * fictitious bars, a four-edge contour is spanned between the bar's start and end points. The only
 * shared state is the two injected services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.LineRayCalculations;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.GeometryParts;
using Domain.UnitOfWork;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Services.Bar;
using LoadType = Domain.DataTransferObject.Enums.LoadType;
using EdgeType = Domain.DataTransferObject.Enums.EdgeType;
using Domain.Models.Dimension.LoadCase;
using Domain.Services.Material;
using Domain.Services.Element;
using PrefabPrint.Converters.Section;
using Common.Geometry.Builder;
using PrefabPrint.Services.Section;

namespace PrefabPrint.Services.Bars
{
    public class BarService : IBarService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;

        public BarService(IUnitOfWork unitOfWork, IMaterialService materialService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
        }

        /// <summary>
        /// Materials are taken from the start section only; Select is lazy, so repository lookups
        /// run each time the result is enumerated.
        /// </summary>
        public IEnumerable<IMaterial> GetMaterials(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection).Select(x => unitOfWork.MaterialRepository.Get(x));
        }

        public IEnumerable<ISection> GetStartSections(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.StartSection).Select(x => unitOfWork.SectionRepository.Get(x));
        }

        public IEnumerable<ISection> GetEndSections(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.EndSection).Select(x => unitOfWork.SectionRepository.Get(x));
        }
        
        /// <summary>
        /// One load is produced per section part and per load case that has SelfWeight set, so the
        /// count is parts × self-weight cases and the list is empty if no case has it set.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetDeadLoads(IElementDefinition<IBarMark> bar)
        {
            var startSections = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.StartSection).ToList();
            var endSections = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.EndSection).ToList();
            var materialSections = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.Mark.EndSection).ToList();
            var lineLoads = new List<ILineLoad3D>();
            
            // End sections and materials are read with the same index i as the start sections, so
            // both lists need at least as many entries as startSections or the indexer throws.
            for (var i = 0; i < startSections.Count; i++)
            {
                var start = unitOfWork.SectionRepository.Get(startSections[i]);
                var end = unitOfWork.SectionRepository.Get(endSections[i]);
                var material = unitOfWork.MaterialRepository.Get(materialSections[i]);

                var massDensity = this.materialService.GetDensity(material.MaterialPropertyGuid);
                // The bar's local segment is moved into global coordinates with the element's
                // rotation and placement, so every load lies on the bar's real position.
                var lineSegment = bar.Mark.GetLineSegment().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
                var loadCases = unitOfWork.LoadCaseRepository.GetAll();

                DeltaBeamTypes type;
                // The enum name is built from NameType followed by NameSize with hyphens removed;
                // if parsing fails, type keeps the enum's default value.
                Enum.TryParse(start.NameType + start.NameSize.Replace("-", ""), out type);
                var deltaBeamMass = 0.0;
                
                // A catalogue unit mass replaces the area-based mass only when the type parsed to
                // something other than None and NameCode contains "Delta".
                if (type != DeltaBeamTypes.None && start.NameCode.Contains("Delta"))
                {
                    deltaBeamMass = new DeltaBeam(type).UnitMass;
                }
                
                foreach (var loadCase in loadCases)
                {
                    // Load cases without SelfWeight get no dead load from this bar.
                    if (!loadCase.SelfWeight)
                    {
                        continue;
                    }
                    
                    // Mass per length is area × density, or the catalogue mass, times 9.81,
                    // pointing down (0,0,-1); e.g. area 0.02 and density 2500 give 50 × 9.81 =
                    // 490.5 at that end.
                    lineLoads.Add(new LineLoad3D
                    {
                        LoadType = LoadType.Force,
                        LoadCaseGuid = loadCase.Guid,
                        Start = lineSegment.Point1,
                        End = lineSegment.Point2,
                        StartValue = (deltaBeamMass == 0.0 ? start.Geometry.Area() * massDensity : deltaBeamMass) * 9.81,
                        EndValue = (deltaBeamMass == 0.0 ? end.Geometry.Area() * massDensity : deltaBeamMass) * 9.81,
                        Direction = new Point3D(0, 0, -1)
                    });
                }
            }
            return lineLoads;
        }

        /// <summary>
        /// The box is built from the first point of every edge of every visible contour.
        /// </summary>
        public BoundingBox2D GetBarBoundingBox(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion)
        {
            return new BoundingBox2D(GetVisibleBarContours(bar, planeQuaternion).SelectMany(x => x.GetContour().Edges).Select(edge => edge.Points[0]).ToList());
        }

        /// <summary>
        /// Each returned item pairs a material GUID with the visible outline segment at the bar
        /// start and the matching one at the bar end.
        /// </summary>
        public IEnumerable<ContourWithMaterial> GetVisibleBarContours(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion)
        {
            var startSectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.Mark.StartSection).ToList();
            var endSectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.Mark.EndSection).ToList();

            var startSections = startSectionMaterials.Select(x => unitOfWork.SectionRepository.Get(x.SectionGuid));
            var endSections = endSectionMaterials.Select(x => unitOfWork.SectionRepository.Get(x.SectionGuid));
            var materials = startSectionMaterials.Select(x => unitOfWork.MaterialRepository.Get(x.MaterialGuid)).ToList();

            // Section geometries are offset by the first alignment point at the start and the last
            // one at the end before being projected.
            var startSectionRotatedToPlaneQuaternion = startSections
                .Select(x => x.Geometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.First())).ToList();
            var endSectionRotatedToPlaneQuaternion = endSections
                .Select(x => x.Geometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.Last())).ToList();
            
            // The plane's forward vector is measured against the bar's up and forward axes,
            // negated and normalised, giving the 2D direction in which section edges are tested
            // for visibility.
            var cosPhiForPlane = new Point2D(
                planeQuaternion.GetForwardVector().DotProduct(bar.Element.Quaternion.GetUpVector()),
                planeQuaternion.GetForwardVector().DotProduct(bar.Element.Quaternion.GetForwardVector())
                ).Scale(-1)
                .ConvertToUnitVector();
            
            // The drawing direction is perpendicular to both the bar's left axis and the plane
            // normal, then expressed in plane coordinates by the inverse plane rotation.
            var lineDirectionStart = bar.Element.Quaternion.GetLeftVector().CrossProduct(planeQuaternion.GetForwardVector())
                .Rotate(planeQuaternion.DeepCopy().Inverse());

            var barContours = new List<ContourWithMaterial>();
            // A zero direction means the plane normal has no component along the bar's up or
            // forward axes, and an empty list is returned.
            if (cosPhiForPlane.IsZero())
            {
                return barContours;
            }

            {
                var startSectionDto2DMaterialListRotatedToPlaneQuaternion = new GeometryMaterial(startSectionRotatedToPlaneQuaternion, materials);
                var endSectionDto2DMaterialListRotatedToPlaneQuaternion = new GeometryMaterial(endSectionRotatedToPlaneQuaternion, materials);
                // Each entry holds a visible interval along the viewing direction and the index of
                // the edge it came from.
                var visiblePartsStart = startSectionDto2DMaterialListRotatedToPlaneQuaternion.GetAllEdges().CommonGeometry2D().Get1DVisibleParts(cosPhiForPlane).ToleranceDefault().ToList();
                var visiblePartsEnd = endSectionDto2DMaterialListRotatedToPlaneQuaternion
                    .GetAllEdges().CommonGeometry2D().Get1DVisibleParts(cosPhiForPlane).ToleranceDefault()
                    .ToList();
                // The start is the element placement; the end is the mark edge's last point moved
                // to global coordinates; both are projected into the plane.
                var positionOfBarStart = bar.Element.Placement.DeepCopy().TransformToPoint2D(planeQuaternion);
                var positionOfBarEnd = bar.Mark.Edge.Points.Last()
                    .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)
                    .TransformToPoint2D(planeQuaternion);
                // Start and end parts are paired by position i, so the end list needs at least as
                // many entries as the start list.
                for (var i = 0; i < visiblePartsStart.Count; i++)
                {
                    var part1DFromDirectionStart = visiblePartsStart[i];
                    var part1DFromDirectionEnd = visiblePartsEnd[i];
                    // Intervals shorter than 1e-6 are dropped so that degenerate zero-length
                    // segments are not drawn.
                    if (Math.Abs(part1DFromDirectionStart.VisiblePart1D[0] - part1DFromDirectionStart.VisiblePart1D[1]) < Math.Pow(10, -6))
                    {
                        continue;
                    }

                    // An interval [a, b] becomes the points a·d and b·d on the drawing direction
                    // d, shifted to the bar start; e.g. [0.1, 0.4] gives 0.1·d and 0.4·d plus the
                    // start position.
                    var lineSegmentStart = LineSegment2D.NewLineSegment()
                        .Point1(lineDirectionStart.DeepCopy().Scale(part1DFromDirectionStart.VisiblePart1D[0]))
                        .Point2(lineDirectionStart.DeepCopy().Scale(part1DFromDirectionStart.VisiblePart1D[1]))
                        .Add(positionOfBarStart);
                    
                    var lineSegmentEnd = LineSegment2D.NewLineSegment()
                        .Point1(lineDirectionStart.DeepCopy().Scale(part1DFromDirectionEnd.VisiblePart1D[0]))
                        .Point2(lineDirectionStart.DeepCopy().Scale(part1DFromDirectionEnd.VisiblePart1D[1]))
                        .Add(positionOfBarEnd);
                    // The material is looked up through the edge index of the start-side part, so
                    // both segments carry the start section's material.
                    var material = startSectionDto2DMaterialListRotatedToPlaneQuaternion.GetMaterialWithEdgeIndex(part1DFromDirectionStart.IndexLineRayIntersectionCountPart);
                    barContours.Add(new ContourWithMaterial(material.Guid, lineSegmentStart, lineSegmentEnd));
                }
            }
            return barContours;
        }

        /// <summary>
        /// The same section outline is used at both ends, rotated by the angle between the bar's up
        /// axis and the plane normal, then spanned between lines through the start and end points.
        /// </summary>
        public IContour GetFictitiousBarContour(IElementDefinition<IFictitiousBarMark> fictitiousBar, Quaternion planeQuaternion)
        {
            var lineDirection = planeQuaternion.GetForwardVector().CrossProduct(fictitiousBar.Element.Quaternion.GetLeftVector()).ConvertToUnitVector();
            var contour = fictitiousBar.Mark.ConvertPropertiesToSection().Geometry;
            // Rounding the dot product to six places keeps a value such as 1.0000000001 at 1.0, so
            // Acos does not return NaN.
            var alphaAngle = Math.Acos(Math.Round(fictitiousBar.Element.Quaternion.GetUpVector().DotProduct(planeQuaternion.GetForwardVector()), 6));
            contour.Rotate(alphaAngle);
            var startPoint = fictitiousBar.Element.Placement;
            var endPoint = fictitiousBar.Mark.Edge.Points.Last().TransformLocalToGlobal(fictitiousBar.Element.Quaternion, fictitiousBar.Element.Placement);
            var lineStart = GeometryBuilder.Line3D().StartPoint(startPoint).Direction(lineDirection);
            var lineEnd = GeometryBuilder.Line3D().StartPoint(endPoint).Direction(lineDirection);
            return GetBarContour(lineStart, lineEnd, contour, contour, planeQuaternion);
        }

        /// <summary>
        /// Returns a copy of the stored section, offset by the alignment point, then rotated and
        /// mirrored to the orientation in which the bar crosses the plane.
        /// </summary>
        public ISection GetRotatedBarIntersectingPlaneSection(Guid sectionGuid, Point2D physicalAlignment, Quaternion barQuaternion, Quaternion plane)
        {
            var section = unitOfWork.SectionRepository.Get(sectionGuid).DeepCopy();
            var cosAlpha = plane.GetForwardVector().DotProduct(barQuaternion.GetLeftVector());
            var upVector = barQuaternion.GetUpVector().DeepCopy().TransformToPoint2D(plane);
            // The in-plane up vector sets the angle; e.g. an up vector of (0, 1) gives Atan2(1,
            // -0) = π/2.
            var alphaAngle = Math.Atan2(upVector.Y, -upVector.X);
            section.Geometry.Add(physicalAlignment);
            // The sign of the plane normal's component along the bar's left axis decides which
            // side is seen, and with it the rotation sign and whether Y is also mirrored.
            if (cosAlpha > 0)
            {
                section.Geometry.Rotate(-alphaAngle).MirrorX().MirrorY();
            }
            else
            {
                section.Geometry.Rotate(alphaAngle).MirrorX();
            }
            return section;
        }

        /// <summary>
        /// Builds a closed quadrilateral from start-min to start-max to end-max to end-min and back
        /// to start-min, each point projected into the plane.
        /// </summary>
        private static IContour GetBarContour(Line3D lineStart, Line3D lineEnd, IGeometry startSectionRotatedToPlaneQuaternion, IGeometry endSectionRotatedToPlaneQuaternion, Quaternion planeQuaternion)
        {
            // The Y extents of the outer geometry, negated, become distances along the lines; if
            // the reported Y values are 0.3 and -0.2, the points lie at -0.3 and 0.2.
            var maxStartValue = -startSectionRotatedToPlaneQuaternion.OuterGeometry.GetMaximumSizesXY().Y;
            var minStartValue = -startSectionRotatedToPlaneQuaternion.OuterGeometry.GetMinimumSizesXY().Y;
            var maxEndValue = -endSectionRotatedToPlaneQuaternion.OuterGeometry.GetMaximumSizesXY().Y;
            var minEndValue = -endSectionRotatedToPlaneQuaternion.OuterGeometry.GetMinimumSizesXY().Y;
            var contour = new Contour();
            var lines = new List<IEdge>();
            lines.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(lineStart.GetPointOnLine(minStartValue).TransformToPoint2D(planeQuaternion)),
                    new Point2D(lineStart.GetPointOnLine(maxStartValue).TransformToPoint2D(planeQuaternion))
                }
            });
            lines.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(lineStart.GetPointOnLine(maxStartValue).TransformToPoint2D(planeQuaternion)),
                    new Point2D(lineEnd.GetPointOnLine(maxEndValue).TransformToPoint2D(planeQuaternion))
                }
            });
            lines.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(lineEnd.GetPointOnLine(maxEndValue).TransformToPoint2D(planeQuaternion)),
                    new Point2D(lineEnd.GetPointOnLine(minEndValue).TransformToPoint2D(planeQuaternion))
                }
            });
            lines.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(lineEnd.GetPointOnLine(minEndValue).TransformToPoint2D(planeQuaternion)),
                    new Point2D(lineStart.GetPointOnLine(minStartValue).TransformToPoint2D(planeQuaternion))
                }
            });
            contour.Edges = lines;
            return contour;
        }
    }
}
