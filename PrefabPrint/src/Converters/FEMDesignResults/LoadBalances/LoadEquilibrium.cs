/*
 * Computes, for one element and one load combination, how far the applied loads differ from the
 * resultants stored along the element's edges. Each private helper reduces one load source to a
 * Point3D. Its X and Y are force components along the element's local x and y axes, and its Z is
 * the moment about the local z axis. Each helper also reports, through an out value, a positive
 * moment total. Load values are scaled by load-case coefficients read from the unit of work's
 * repositories and projected onto local axes by GetResultantX, GetResultantY and GetMomentZ. Lever
 * arms use points in element-local coordinates. LoadDifference adds every applied source and
 * subtracts the edge resultants from DimResultResultant.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult.Functions;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Converters.FEMDesignResults.LoadBalances
{
    /// <summary>
    /// Holds only the unit of work and the two services. Every call reads the repositories again,
    /// so results follow their current contents.
    /// </summary>
    public class LoadEquilibrium
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        private readonly IElementService elementService;

        public LoadEquilibrium(IUnitOfWork unitOfWork, IMaterialService materialService, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.elementService = elementService;
        }

        /// <summary>
        /// Returns applied resultants minus edge resultants, so a zero vector means they match.
        /// momzpos gathers the positive moment parts of each applied source. It also gains the size
        /// of the negative parts from DimResultResultant. The plane argument is used only to choose
        /// which truss ends count toward self weight.
        /// </summary>
        public Point3D LoadDifference(Plane plane,
            List<IPointLoad> pointLoadsAssignedToBar,
            List<IPointLoad> pointLoadsFromOtherPlanes,
            List<ILineLoad3D> lineLoadsFromOtherPlanes,
            List<ILineLoad3D> lineLoads,
            List<IPointLoad> pointLoads,
            List<ILineLoad3D> coverLineLoads,
            List<IPointLoad> coverPointLoads,
            IElement element,
            List<IElementDefinition<IBarMark>> trusses,
            ILoadCombination loadCombination,
            out double momzpos)
        {
            momzpos = 0;
            var resultantLineLoads = LineLoadResultant(lineLoads, element, loadCombination, out var momz1);
            momzpos += momz1;
            var resultantLineLoadsOtherPlanes = LineLoadResultant(lineLoadsFromOtherPlanes, element, loadCombination, out var momz1a);
            momzpos += momz1a;
            var resultantPointLoadsOtherPlanes = PointLoadResultant(pointLoadsFromOtherPlanes, element, loadCombination, out var momz2a);
            momzpos += momz2a;
            var resultantPointLoadsAssigned = PointLoadResultant(pointLoadsAssignedToBar, element, loadCombination, out var momz2b);
            momzpos += momz2b;
            var resultantPointLoads = PointLoadResultant(pointLoads, element, loadCombination, out var momz2c);
            momzpos += momz2c;
            var resultantCoverLineLoads = LineLoadResultant(coverLineLoads, element, loadCombination, out var momz3);
            momzpos += momz3;
            var resultantCoverPointLoads = PointLoadResultant(coverPointLoads, element, loadCombination, out var momz4);
            momzpos += momz4;
            var resultantSelfWeight = SelfWeightResultant(element, loadCombination, out var momz5);
            momzpos += momz5;
            var resultantSelfWeightTrusses = SelfWeightTrussesResultant(plane, element, trusses, loadCombination, out var momz6);
            momzpos += momz6;
            var resultantDimensionResult = DimResultResultant(element, loadCombination, out var momz7);
            // momz7 is a sum of values no greater than zero, so subtracting it adds its magnitude
            // to momzpos.
            momzpos -= momz7;
            var resultantPointConnections = PointConnectionResultant(element, loadCombination, out var momz8);
            momzpos += momz8;
            // The chain starts from a deep copy of the line-load resultant, adds every other
            // applied source and subtracts the edge resultant last.
            return
                resultantLineLoads.DeepCopy().
                Add(resultantPointLoadsAssigned).
                Add(resultantPointLoadsOtherPlanes).
                Add(resultantLineLoadsOtherPlanes).
                Add(resultantPointLoads).
                Add(resultantSelfWeight).
                Add(resultantSelfWeightTrusses).
                Add(resultantCoverPointLoads).
                Add(resultantCoverLineLoads).
                Add(resultantPointConnections).
                Subtract(resultantDimensionResult);
        }

        /// <summary>
        /// Force loads add their projected X and Y, plus the moment -Fx*y + Fy*x about the local
        /// origin, using the load point in element-local coordinates. For example, Fx = 0 and Fy =
        /// 2 at x = 3 adds 6. Moment loads add only their component about local z. Loads of any
        /// other type add nothing.
        /// </summary>
        private Point3D PointLoadResultant(List<IPointLoad> pointLoads,
            IElement element, ILoadCombination loadCombination, out double momzpos)
        { 
            var resultX = 0.0;
            var resultY = 0.0;
            var resultMomZ = 0.0;
            momzpos = 0.0;
            foreach (var pointLoad in pointLoads)
            {
                // The coefficient sums the factors of every case in the combination whose LoadCase
                // equals the load's LoadCaseGuid. If the load's guid is the combination's own
                // guid, the coefficient becomes 1 instead, provided the combination has at least
                // one case. A load matching no case gets 0 and contributes nothing.
                var coefficient = 0.0;
                foreach (var t in this.unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
                {
                    if (t.LoadCase == pointLoad.LoadCaseGuid)
                    {
                        coefficient += t.Coefficient;
                    }
                    if (loadCombination.Guid == pointLoad.LoadCaseGuid)
                    {
                        coefficient = 1;
                    }
                }

                if (pointLoad.LoadType == LoadType.Force)
                {
                    var resultantX = GetResultantX(
                        element,
                        pointLoad.Direction,
                        pointLoad.Value) * coefficient;
                    var resultantY = GetResultantY(
                        element,
                        pointLoad.Direction,
                        pointLoad.Value) * coefficient;
                    var lineCenter = pointLoad.Placement.TransformGlobalToLocal(
                        element.Quaternion,
                        element.Placement);

                    resultX += resultantX;
                    resultY += resultantY;
                    resultMomZ += -resultantX * lineCenter.Y + resultantY * lineCenter.X;
                    // Only the positive part of each load's moment goes into momzpos, so opposite
                    // moments do not cancel there as they do in resultMomZ.
                    momzpos += Math.Max(0,-resultantX * lineCenter.Y + resultantY * lineCenter.X);
                }

                if (pointLoad.LoadType == LoadType.Moment)
                {
                    resultMomZ += GetMomentZ(
                            element,
                            pointLoad.Direction,
                            pointLoad.Value)* coefficient;
                    momzpos += Math.Max(0, GetMomentZ(
                        element,
                        pointLoad.Direction,
                        pointLoad.Value) * coefficient);
                }
            }

            return new Point3D(resultX, resultY, resultMomZ);
        }

        /// <summary>
        /// Treats each line load as varying linearly from StartValue at Start to EndValue at End.
        /// It uses the same coefficient rule as PointLoadResultant.
        /// </summary>
        private Point3D LineLoadResultant(List<ILineLoad3D> lineLoads,
            IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            var resultX = 0.0;
            var resultY = 0.0;
            var resultMomZ = 0.0;
            momzpos = 0.0;
            foreach (var lineLoad in lineLoads)
            {
                var coefficient = 0.0;
                foreach (var t in this.unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
                {
                    if (t.LoadCase == lineLoad.LoadCaseGuid)
                    {
                        coefficient += t.Coefficient;
                    }
                    if (loadCombination.Guid == lineLoad.LoadCaseGuid)
                    {
                        coefficient = 1;
                    }
                }
                // Start and end values are projected separately, and the coefficient scales both.
                if (lineLoad.LoadType == LoadType.Force)
                {
                    var resultantXStart = GetResultantX(
                        element,
                        lineLoad.Direction,
                        lineLoad.StartValue) * coefficient;
                    var resultantXEnd = GetResultantX(
                        element,
                        lineLoad.Direction,
                        lineLoad.EndValue) * coefficient;
                    var resultantYStart = GetResultantY(
                        element,
                        lineLoad.Direction,
                        lineLoad.StartValue) * coefficient;
                    var resultantYEnd = GetResultantY(
                        element,
                        lineLoad.Direction,
                        lineLoad.EndValue * coefficient);
                    var lineLength = lineLoad.Start.LengthToPoint(lineLoad.End);
                    // Distance from Start to the centroid of the trapezoid: L/3 * (s + 2e)/(s +
                    // e). For example, L = 3, s = 1, e = 2 gives 1 * 5/3, about 1.67. If s + e is
                    // 0 the midpoint is used; a zero-length line divides by zero and gives NaN.
                    var lineFactor = (lineLoad.StartValue + lineLoad.EndValue) == 0
                        ? lineLength / 2
                        : (lineLength / 3) * (lineLoad.StartValue + (2 * lineLoad.EndValue)) /
                                    (lineLoad.StartValue + lineLoad.EndValue);
                    // The centroid point is found by moving lineFactor along Start to End in
                    // global coordinates. Only then is it transformed into element-local
                    // coordinates for the lever arm.
                    var lineCenter = new Point3D(
                            lineLoad.Start.X + ((lineLoad.End.X - lineLoad.Start.X) * lineFactor / lineLength),
                            lineLoad.Start.Y + ((lineLoad.End.Y - lineLoad.Start.Y) * lineFactor / lineLength),
                            lineLoad.Start.Z + (lineLoad.End.Z - lineLoad.Start.Z) * lineFactor / lineLength)
                        .TransformGlobalToLocal(
                            element.Quaternion,
                            element.Placement);
                    // The resultant is the trapezoid area L * (s + e) / 2 of the projected end
                    // values; for L = 3, s = 1 and e = 2 it is 4.5.
                    var resultantX = lineLength * (resultantXStart + resultantXEnd) / 2;
                    var resultantY = lineLength * (resultantYStart + resultantYEnd) / 2;

                    resultX += resultantX;
                    resultY += resultantY;
                    resultMomZ += -resultantX * lineCenter.Y + resultantY * lineCenter.X;
                    momzpos += Math.Max(0, -resultantX * lineCenter.Y + resultantY * lineCenter.X);
                }

                // Moment line loads add their integrated local z component, coefficient * L *
                // (start + end) / 2, with no lever arm.
                if (lineLoad.LoadType == LoadType.Moment)
                {
                    var momZStart = GetMomentZ(
                        element,
                        lineLoad.Direction,
                        lineLoad.StartValue);
                    var momZEnd = GetMomentZ(
                        element,
                        lineLoad.Direction,
                        lineLoad.EndValue);
                    var lineLength = lineLoad.Start.LengthToPoint(lineLoad.End);
                    
                    resultMomZ += coefficient * lineLength * (momZStart + momZEnd) / 2;
                    momzpos += Math.Max(0, coefficient * lineLength * (momZStart + momZEnd) / 2);
                }
            }

            return new Point3D(resultX, resultY, resultMomZ);
        }

        /// <summary>
        /// Collects point-connection results stored for this element (matched through ShellGuid)
        /// and this combination, scanning every stored result. Each global force component is
        /// projected onto local x and y, and each global moment component onto local z. No
        /// coefficient is applied, since the results are already filtered by combination.
        /// </summary>
        private Point3D PointConnectionResultant(IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            var resultX = 0.0;
            var resultY = 0.0;
            var resultMomZ = 0.0;
            momzpos = 0.0;
            foreach (var barShellResult in this.unitOfWork.BarShellResultRepository.GetAll())
            {
                var resultantX = 0.0;
                var resultantY = 0.0;
                if (barShellResult.ShellGuid == element.Guid &&
                    barShellResult.LoadCombinationGuid == loadCombination.Guid)
                {
                    var pointConnectionGuid = barShellResult.PointConnectionGuid;
                    var directionX = new Point3D(1, 0, 0);
                    var directionY = new Point3D(0, 1, 0);
                    var directionZ = new Point3D(0, 0, 1);

                    resultantX += GetResultantX(element, directionX, barShellResult.Force.X);
                    resultantX += GetResultantX(element, directionY, barShellResult.Force.Y);
                    resultantX += GetResultantX(element, directionZ, barShellResult.Force.Z);
                    resultantY += GetResultantY(element, directionX, barShellResult.Force.X);
                    resultantY += GetResultantY(element, directionY, barShellResult.Force.Y);
                    resultantY += GetResultantY(element, directionZ, barShellResult.Force.Z);

                    // The lever arm uses the first point of the point connection when the
                    // repository finds one, otherwise the point stored on the result.
                    var point = this.unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid) !=
                                null
                        ? this.unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid).Points[0]
                        : barShellResult.Point;
                    var lineCenter = point.TransformGlobalToLocal(element.Quaternion,
                        element.Placement);

                    resultX += resultantX;
                    resultY += resultantY;
                    resultMomZ += -resultantX * lineCenter.Y + resultantY * lineCenter.X;
                    momzpos += Math.Max(0, -resultantX * lineCenter.Y + resultantY * lineCenter.X);
                    resultMomZ += GetMomentZ(element, directionX, barShellResult.Moment.X);
                    resultMomZ += GetMomentZ(element, directionY, barShellResult.Moment.Y);
                    resultMomZ += GetMomentZ(element, directionZ, barShellResult.Moment.Z);

                    // The positive parts of the three projected moments are taken one by one, not
                    // of their sum.
                    momzpos += Math.Max(0, GetMomentZ(element, directionX, barShellResult.Moment.X));
                    momzpos += Math.Max(0, GetMomentZ(element, directionY, barShellResult.Moment.Y));
                    momzpos += Math.Max(0, GetMomentZ(element, directionZ, barShellResult.Moment.Z));
                }
            }

            return new Point3D(resultX, resultY, resultMomZ);
        }

        /// <summary>
        /// Models the element's own weight as one downward force of density * thickness * area *
        /// 9.81 (gravity) at the centre of gravity of its geometry. The force is scaled by the
        /// summed coefficients of the combination's self-weight load cases. A missing material
        /// gives density 0 and so a zero result.
        /// </summary>
        private Point3D SelfWeightResultant(IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            var resultX = 0.0;
            var resultY = 0.0;
            var resultMomZ = 0.0;

            // resultMomZ first accumulates the self-weight coefficient sum, for example 1.2 when
            // one such case has factor 1.2. It is overwritten with the moment further down.
            foreach (var t in this.unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
            {
                if (this.unitOfWork.LoadCaseRepository.Get(t.LoadCase).SelfWeight)
                {
                    resultMomZ += t.Coefficient;
                }
            }

            // Self weight always acts along global -Z.
            var direction = new Point3D(0, 0, -1);
            var area = this.elementService.GetGeometry(element).Area();
            var density = 0.0;
            var thickness = this.elementService.GetShellThickness(element.Guid);
            var material = this.elementService.GetMaterial(element.Guid);
            if (material == null)
            {
                density = 0.0;
            }
            else
            {
                density = this.materialService.GetDensity(material);
            }

            var value = density * thickness * area * 9.81;
            var lineCenter = this.elementService.GetGeometry(element).CenterOfGravity();

            var resultantX = GetResultantX(
                    element,
                    direction,
                    value) * resultMomZ;
            resultY = GetResultantY(
                    element,
                    direction,
                    value) * resultMomZ;

            // The lever arm is taken from the element's geometry, the same geometry the other
            // methods test in element-local coordinates.
            resultMomZ = -resultantX * lineCenter.Y + resultY * lineCenter.X;

            // With a single force, momzpos is simply the positive part of the whole moment.
            momzpos = Math.Max(0, resultMomZ);
            return new Point3D(resultantX, resultY, resultMomZ);
        }

        /// <summary>
        /// Adds half of each truss bar's weight at each end point that lies in this element. Such
        /// an end is on the plane within tolerance argument 5, inside the element's geometry in
        /// local coordinates, and not rejected by
        /// IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint. A bar with both ends inside gives its
        /// full weight, and one with a single end inside gives half. The factor is the summed
        /// self-weight coefficient, as in SelfWeightResultant.
        /// </summary>
        private Point3D SelfWeightTrussesResultant(Plane plane,
            IElement element, List<IElementDefinition<IBarMark>> trusses, ILoadCombination loadCombination, out double momzpos)
        {
            var resultX = 0.0;
            var resultY = 0.0;
            var resultMomZ = 0.0;
            momzpos = 0.0;
            var coefficient = 0.0;
            foreach (var t in this.unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
            {
                if (this.unitOfWork.LoadCaseRepository.Get(t.LoadCase).SelfWeight)
                {
                    coefficient += t.Coefficient;
                }
            }

            var direction = new Point3D(0, 0, -1);
            var geometry = this.elementService.GetGeometry(element);
            foreach (var truss in trusses)
            {
                // Edge points are in the truss element's local frame. Each is moved to global
                // coordinates for the plane test, then into this element's local frame for the
                // geometry tests and the lever arm.
                if (plane.IsPointOnPlane(truss.Mark.Edge.Points[0].
                    TransformLocalToGlobal(truss.Element.Quaternion,
                        truss.Element.Placement), 5) &&
                    geometry.IsPointInside(truss.Mark.Edge.Points[0].TransformLocalToGlobal
                        (truss.Element.Quaternion,
                        truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement)) &&
                    !geometry.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(truss.Mark.Edge.Points[0].
                        TransformLocalToGlobal
                        (truss.Element.Quaternion,
                            truss.Element.Placement).
                        TransformGlobalToLocal(element.Quaternion, element.Placement)))
                {
                    var length = truss.Mark.Edge.GetLength();
                    var material = this.elementService.GetMaterial(truss.Element.Guid);
                    var density = 0.0;
                    if (material == null)
                    {
                        density = 0.0;
                    }
                    else
                    {
                        density = this.materialService.GetDensity(material);
                    }

                    // The cross-section area comes from the first part of the bar's start section,
                    // so that section needs at least one part; First throws on an empty sequence.
                    var barMats = this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(
                        truss.Mark.StartSection);
                    var sectionGeometry =
                        this.unitOfWork.SectionRepository.Get(barMats.First()).Geometry;
                    var area = sectionGeometry.Area();

                    // This is half the bar weight, because the opposite end receives the other
                    // half when it also qualifies.
                    var value = 0.5 * density * length * area * 9.81;
                    var lineCenter = truss.Mark.Edge.Points[0].
                        TransformLocalToGlobal(truss.Element.Quaternion,
                            truss.Element.Placement).
                        TransformGlobalToLocal(element.Quaternion, element.Placement);

                    var resultantX = GetResultantX(
                            element,
                            direction,
                            value) * coefficient;
                    var resultantY = GetResultantY(
                            element,
                            direction,
                            value) * coefficient;

                    resultX += resultantX;
                    resultY += resultantY;
                    resultMomZ += -resultantX * lineCenter.Y + resultantY * lineCenter.X;
                    momzpos += Math.Max(0, -resultantX * lineCenter.Y + resultantY * lineCenter.X);
                }

                // Applies the same test and contribution to the second end point.
                if (plane.IsPointOnPlane(truss.Mark.Edge.Points[1].
                    TransformLocalToGlobal(truss.Element.Quaternion,
                        truss.Element.Placement), 5) &&
                    geometry.IsPointInside(truss.Mark.Edge.Points[1].
                        TransformLocalToGlobal
                        (truss.Element.Quaternion,
                            truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement)) &&
                    !geometry.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(truss.Mark.Edge.Points[1].
                        TransformLocalToGlobal
                        (truss.Element.Quaternion, truss.Element.Placement).
                        TransformGlobalToLocal(element.Quaternion, element.Placement)))
                {
                    var length = truss.Mark.Edge.GetLength();
                    var material = this.elementService.GetMaterial(truss.Element.Guid);
                    var density = 0.0;
                    if (material == null)
                    {
                        density = 0.0;
                    }
                    else
                    {
                        density = this.materialService.GetDensity(material);
                    }

                    var barMats = this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(
                        truss.Mark.StartSection);
                    var sectionGeometry =
                        this.unitOfWork.SectionRepository
                            .Get(barMats.First()).Geometry;
                    var area = sectionGeometry.Area();

                    var value = 0.5 * density * length * area * 9.81;
                    var lineCenter = truss.Mark.Edge.Points[1].
                        TransformLocalToGlobal(truss.Element.Quaternion,
                            truss.Element.Placement).
                        TransformGlobalToLocal(element.Quaternion, element.Placement);
                    var resultantX = GetResultantX(
                                 element,
                                 direction,
                                 value) * coefficient;
                    var resultantY = GetResultantY(
                            element,
                            direction,
                            value) * coefficient;

                    resultX += resultantX;
                    resultY += resultantY;
                    resultMomZ += -resultantX * lineCenter.Y + resultantY * lineCenter.X;
                    momzpos += Math.Max(0, -resultantX * lineCenter.Y + resultantY * lineCenter.X);
                }
            }

            return new Point3D(resultX, resultY, resultMomZ);
        }

        /// <summary>
        /// Turns the edge resultants stored for this element and combination into local X, Y and
        /// moment about local z. Each result is tied to an edge by LineIndex; ForceX acts along the
        /// edge and ForceY across it. momzneg sums only the negative part of each result's total
        /// moment. If the element has no geometry, every result is skipped.
        /// </summary>
        private Point3D DimResultResultant(IElement element, ILoadCombination loadCombination, out double momzneg)
        {
            var dimensionResults = this.unitOfWork.DimensionResultRepository.GetDimensionResults(
                loadCombination.Guid, element.Guid);
            var resultX = 0.0; 
            var resultY = 0.0;
            var resultMomZ = 0.0;
            momzneg = 0.0;

            foreach (var dimensionResult in dimensionResults)
            {
                var geometry = this.elementService.GetGeometry(element);
                if (geometry != null)
                {
                    var edge = geometry.GetEdge(dimensionResult.LineIndex);
                    var contour = geometry.GetContour(dimensionResult.LineIndex);
                    // y is the unit vector from the first to the second edge point. x is its
                    // perpendicular, turned counter-clockwise for a counter-clockwise contour and
                    // clockwise for a clockwise one.
                    var y = new Point2D(edge.Points[0], edge.Points[1]).ConvertToUnitVector();
                    Point2D x;
                    if (contour.Clockwise() == false)
                    {
                        x = y.DeepCopy().GetPerpendicularCounterClockwise();
                    }
                    else
                    {
                        x = y.DeepCopy().GetPerpendicularClockwise();
                    }

                    var resultantX = dimensionResult.GetResultant(ForceType.ForceX);
                    var resultantY = dimensionResult.GetResultant(ForceType.ForceY);
                    var momentXStart = dimensionResult.ResultantMomentBetweenPoints(ForceType.ForceX, 0.0,
                        dimensionResult.Length);
                    var momentYStart = dimensionResult.ResultantMomentBetweenPoints(ForceType.ForceY, 0.0,
                        dimensionResult.Length);
                    var resultantMomentZStart = dimensionResult.GetResultantBetweenPoints(
                        ForceType.MomentX, 0.0,
                        dimensionResult.Length);
                    // ForceX is applied against the edge direction (sign -1) and ForceY along x
                    // (sign +1). For an edge from (0,0) to (2,0) with ForceX 5, moveX is -5 and
                    // moveY is 0.
                    var forceXSign = -1;
                    var forceYSign = 1;
                    var moveX = forceXSign * resultantX * y.X;
                    var moveY = forceXSign * resultantX * y.Y;
                    // The point of action is the eccentricity from LineResultFunction plus half
                    // the length, measured from the first edge point. An eccentricity of 0 puts it
                    // at the midpoint, (1,0) in the example, where that force gives no moment
                    // about the origin.
                    var momentX = LineResultFunction.Eccentricity(resultantX, momentXStart, 0.0, dimensionResult.Length) +
                                  dimensionResult.Length / 2;
                    var momentXPoint = new Point2D(edge.Points[0].X + ((edge.Points[1].X - edge.Points[0].X) * momentX / dimensionResult.Length),
                        edge.Points[0].Y + ((edge.Points[1].Y - edge.Points[0].Y) * momentX / dimensionResult.Length));
                    var resultantMomZX = -moveX * momentXPoint.Y + moveY * momentXPoint.X;
                    var moveX2 = forceYSign * resultantY * x.X;
                    var moveY2 = forceYSign * resultantY * x.Y;
                    // ForceY's point of action is built the same way from its own moment, measured
                    // from the same first point.
                    var momentY = LineResultFunction.Eccentricity(resultantY, momentYStart, 0.0, dimensionResult.Length) +
                                  dimensionResult.Length / 2;
                    var momentYPoint = new Point2D(edge.Points[0].X + ((edge.Points[1].X - edge.Points[0].X) * momentY / dimensionResult.Length),
                        edge.Points[0].Y + ((edge.Points[1].Y - edge.Points[0].Y) * momentY/dimensionResult.Length));
                    var resultantMomZY = -moveX2 * momentYPoint.Y + moveY2 * momentYPoint.X;

                    resultX += moveX + moveX2;
                    resultY += moveY + moveY2;
                    // The MomentX resultant along the edge is added directly as moment about z.
                    resultMomZ += resultantMomZX + resultantMomZY +
                                  resultantMomentZStart;
                    momzneg += Math.Min(0, resultantMomZX + resultantMomZY + resultantMomentZStart);
                }
            }

            return new Point3D(resultX, resultY, resultMomZ);
        }

        /// <summary>
        /// Projects a load of size loadValue in direction loadDirection onto the element's local x
        /// axis. The local origin and local point (1,0) are moved to global coordinates, and the
        /// cosine of the angle between that axis and the direction scales the value. For example, a
        /// downward load of 10 on an element whose local x is horizontal gives cos 90° * 10 = 0.
        /// </summary>
        private static double GetResultantX(IElement element, Point3D loadDirection, double loadValue)
        {
            var globalPoint1 = new Point2D(0, 0).
                TransformLocalToGlobal(element.Quaternion, element.Placement);
            var globalPoint2 = new Point2D(1, 0).
                TransformLocalToGlobal(element.Quaternion, element.Placement);
            return Math.Cos(new Point3D(globalPoint1, globalPoint2).AngleBetweenVectors(loadDirection)) * loadValue;
        }

        /// <summary>
        /// Projects the load onto the local y axis in the same way. If the element's local y maps
        /// to global +Z, a (0,0,-1) load of 10 gives cos 180° * 10 = -10.
        /// </summary>
        private static double GetResultantY(IElement element, Point3D loadDirection, double loadValue)
        {
            var globalPoint1 = new Point2D(0, 0).
                TransformLocalToGlobal(element.Quaternion, element.Placement);
            var globalPoint2 = new Point2D(0, 1).
                TransformLocalToGlobal(element.Quaternion, element.Placement);
            return Math.Cos(new Point3D(globalPoint1, globalPoint2).AngleBetweenVectors(loadDirection)) * loadValue;
        }

        /// <summary>
        /// Projects onto the local z axis, found by rotating (0,0,1) with the element's quaternion
        /// and adding its placement. Only the component of a moment about the element's normal
        /// remains.
        /// </summary>
        private static double GetMomentZ(IElement element, Point3D loadDirection, double loadValue)
        {
            var globalPoint1 = new Point2D(0, 0).
                TransformLocalToGlobal(element.Quaternion, element.Placement);
            var globalPoint2 = new Point3D(0, 0, 1).
                TransformPoint(element.Quaternion).Add(element.Placement);
            return Math.Cos(new Point3D(globalPoint1, globalPoint2).AngleBetweenVectors(loadDirection)) * loadValue;
        }
    }
}
