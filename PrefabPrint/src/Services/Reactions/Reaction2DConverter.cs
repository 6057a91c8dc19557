/*
 * Turns 3D dimension results of one load combination into 2D normal and shear reactions on the
 * plane faced by the given quaternion, plus line loads from results lying in other planes. The
 * constructor does all the work. It drops results with a zero direction and splits the rest by
 * whether their global Z is parallel to the quaternion's forward vector. It then walks every
 * unique line and each unique segment on it, gathering the on-plane results that overlap that
 * segment. The three getters only return the lists filled there, so they return empty lists when
 * the input is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Math;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Reactions;
using Domain.Services.EdgeConnectionReactions;
using Domain.Settings;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;

namespace PrefabPrint.Services.Reactions
{
    public class Reaction2DConverter
    {
        /// <summary>
        /// Results whose global Z is parallel to the plane's forward vector; these carry the 2D
        /// reactions. Left null when the constructor gets an empty list.
        /// </summary>
        private readonly IList<DimensionResult3D> loadsOnPlane;
        /// <summary>
        /// Non-zero results facing another direction; they only feed the support loads.
        /// </summary>
        private readonly IList<DimensionResult3D> loadsOtherPlanes;
        private readonly IUnitOfWork unitOfWork = IoC.Get<IUnitOfWork>();
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager = IoC.Get<IDesignEdgeConnectionManager>();
        private readonly IDecimalSettings decimalSettings = IoC.Get<IDecimalSettings>();
        private readonly Quaternion quaternion;
        private readonly System.Guid loadCombinationGuid;
        /// <summary>
        /// The output lists are created before the empty check, so the getters never return null.
        /// </summary>
        private readonly List<ILineLoad3D> otherPlaneReactions;
        private readonly IList<ReactionNormalLoad2D> normalReactions;
        private readonly IList<ReactionShearLoad2D> shearReactions;

        public Reaction2DConverter(IList<DimensionResult3D> loadsOnPlane, Quaternion quaternion, System.Guid loadCombinationGuid)
        {
            normalReactions = new List<ReactionNormalLoad2D>();
            shearReactions = new List<ReactionShearLoad2D>();
            otherPlaneReactions = new List<ILineLoad3D>();
            if (loadsOnPlane.Any())
            {
                // Results with a zero 3D direction are dropped from both lists before the split.
                this.loadsOnPlane = loadsOnPlane.Where(x => !x.Get3DDirection().IsZero())
                    .Where(dimensionResult3D => dimensionResult3D.GetGlobalZ().IsParallel(quaternion.GetForwardVector())).ToList();
                loadsOtherPlanes = loadsOnPlane.Where(x => !x.Get3DDirection().IsZero())
                    .Where(dimensionResult3D => !dimensionResult3D.GetGlobalZ().IsParallel(quaternion.GetForwardVector())).ToList();
                this.quaternion = quaternion;
                this.loadCombinationGuid = loadCombinationGuid;
                // The lines come from the constructor argument, not the filtered field, so they
                // also include zero-direction and other-plane results.
                var lines = loadsOnPlane.GetUniqueLines();
                foreach (var line in lines)
                {
                    GetLoadsOnPlane(line);
                }
            }
        }

        public IList<ReactionNormalLoad2D> GetNormalReactions()
        {
            return normalReactions;
        }

        public IList<ReactionShearLoad2D> GetShearReactions()
        {
            return shearReactions;
        }

        public IList<ILineLoad3D> GetOtherPlaneReactions()
        {
            return otherPlaneReactions;
        }

        private void GetLoadsOnPlane(Line3D line)
        {
            // Only the on-plane results lying on the line are split into unique segments, and each
            // segment is then handled on its own.
            var loadsOnLine = loadsOnPlane.ToList().GetOnLine(line).ToList();
            var lineSegments = loadsOnLine.GetUnique3DLineSegments();
            foreach (var segment in lineSegments)
            {
                Get2DReactionsOnSegment(segment, GetLoadsOnSegment(segment, loadsOnLine));
            }
        }

        private IList<DimensionResult3D> GetLoadsOnSegment(LineSegment3D segment, IEnumerable<DimensionResult3D> loadsOnLine)
        {
            var loadsOnSegment = new List<DimensionResult3D>();
            // The box test only narrows the candidates; a result is kept when its own segment has
            // exactly two parallel intersection points with the segment.
            var intersectingLoadsOnLine = loadsOnLine.Where(x => x.IsBoxIntersecting(segment));
            foreach (var dimensionResult in intersectingLoadsOnLine)
            {
                var intersections = segment.GetParallelIntersections(dimensionResult.Get3DLineSegment());
                if (intersections.Count == 2)
                {
                    loadsOnSegment.Add(dimensionResult);
                }
            }
            return loadsOnSegment;
        }

        private void Get2DReactionsOnSegment(LineSegment3D segment, IList<DimensionResult3D> loadsOnSegment)
        {
            // Other-plane results count for this segment when they meet it at more than one
            // parallel intersection.
            var loadsOtherPlanesForSegment = new List<DimensionResult3D>(loadsOtherPlanes.Where(x => x.GetParallelIntersections(segment).Count > 1));
            // Two or more on-plane results form a joint between elements, and a single one takes
            // support loads from other-plane results. A segment with no result adds nothing.
            if (loadsOnSegment.Count > 1)
            {
                // The carrier is the first PDF reaction, or the first result when none is a PDF
                // reaction; its edge, direction and forces define every reaction built below.
                var dimensionResultPdfElement = loadsOnSegment.FirstOrDefault(x => x.IsPdfReaction());
                if (dimensionResultPdfElement == null)
                {
                    dimensionResultPdfElement = loadsOnSegment.FirstOrDefault(x => !x.IsPdfReaction());
                }
                if (dimensionResultPdfElement == null)
                {
                    return;
                }
                var pdfDirection = dimensionResultPdfElement.GetYDirection2D();
                // Results of length 0.0001 or shorter are left out of the support loads.
                var otherLoadsOnSegment = new List<DimensionResult3D>(loadsOtherPlanesForSegment.Where(x => 0.0001 < x.GetLength()));
                // Non-PDF results on this plane, other than the carrier, are passed as support
                // loads together with the other-plane results.
                otherLoadsOnSegment.AddRange(loadsOnSegment.Where(x => !x.IsPdfReaction() && !ReferenceEquals(x, dimensionResultPdfElement)).Where(x => 0.0001 < x.GetLength()));
                if (0 != otherLoadsOnSegment.Count)
                {
                    otherPlaneReactions.AddRange(dimensionResultPdfElement.GetSupportLoad(otherLoadsOnSegment, loadCombinationGuid, segment));
                }
                // Each Y-force part of the carrier is clipped to the segment, and parts whose
                // absolute resultant is under 0.5 are skipped; for example, 0.4 is dropped and 0.6
                // builds a reaction.
                var forceX = dimensionResultPdfElement.GetForceY(loadCombinationGuid);
                foreach (var loadGlobalY in forceX)
                {
                    loadGlobalY.SelectPart(segment);
                    if (loadGlobalY.GetResultantAbsolute() < 0.5)
                    {
                        continue;
                    }
                    var reaction = new ReactionNormalLoad2D(loadCombinationGuid, loadGlobalY, quaternion, dimensionResultPdfElement.IsClockwise(),
                        new ElementEdgeSelector(unitOfWork, dimensionResultPdfElement.GetElementGuid(), dimensionResultPdfElement.GetEdge().EdgeConnectionType, dimensionResultPdfElement.GetLineIndex()),
                        pdfDirection);
                    // The normal load segment is always reversed here, unlike the shear case
                    // below, where reversing depends on the carrier's winding.
                    reaction.LoadSegment.SwitchDirection();
                    // minNormal keeps the most negative and maxNormal the most positive Y force of
                    // the other non-PDF results, both starting at 0; for example, minimums -3 and
                    // 2 with maximums 1 and 5 give -3 and 5.
                    double minNormal = 0;
                    double maxNormal = 0;
                    // PDF reactions other than the carrier add no edge connection and no force
                    // bound.
                    foreach (var dimensionResult in loadsOnSegment.Where(x => !x.IsPdfReaction() && !ReferenceEquals(x, dimensionResultPdfElement)))
                    {
                        reaction.AddReaction(new ElementEdgeSelector(unitOfWork, dimensionResult.GetElementGuid(), dimensionResult.GetEdge().EdgeConnectionType, dimensionResult.GetLineIndex()));
                        var forceOtherPlane = dimensionResult.GetForceY(loadCombinationGuid);
                        foreach (var loadOtherPlane in forceOtherPlane)
                        {
                                loadOtherPlane.SelectPart(segment);
                            if (loadOtherPlane.GetMinimum() < 0)
                            {
                                minNormal = System.Math.Min(minNormal, loadOtherPlane.GetMinimum());
                            }
                            if (0 < loadOtherPlane.GetMaximum())
                            {
                                maxNormal = System.Math.Max(maxNormal, loadOtherPlane.GetMaximum());
                            }
                        }
                    }
                    // A normal reaction is stored, with its connected loads set, only when it
                    // lists more than one edge connection.
                    if (1 < reaction.EdgeConnections.Count)
                    {
                        reaction.SetConnectedLoads(minNormal, maxNormal);
                        normalReactions.Add(reaction);
                    }
                }
                var forceGlobalX = dimensionResultPdfElement.GetForceX(loadCombinationGuid);
                foreach (var loadGlobalX in forceGlobalX)
                {
                    loadGlobalX.SelectPart(segment);
                    if (loadGlobalX.GetResultantAbsolute() < 0.5)
                    {
                        continue;
                    }
                    var reaction = new ReactionShearLoad2D(unitOfWork, decimalSettings, designEdgeConnectionManager, loadCombinationGuid, loadGlobalX, quaternion, 
                        new ElementEdgeSelector(unitOfWork, dimensionResultPdfElement.GetElementGuid(), dimensionResultPdfElement.GetEdge().EdgeConnectionType, dimensionResultPdfElement.GetLineIndex()),
                        pdfDirection, dimensionResultPdfElement.IsClockwise(), dimensionResultPdfElement.GetElement());
                    // Shear segments are reversed for counter-clockwise carriers. Every shear part
                    // that passes the 0.5 threshold is stored, whatever its number of connections.
                    if (!dimensionResultPdfElement.IsClockwise())
                    {
                        reaction.LoadSegment.SwitchDirection();
                    }
                    foreach (var dimensionResult in loadsOnSegment.Where(x => !x.IsPdfReaction() && !ReferenceEquals(x, dimensionResultPdfElement)))
                    {
                        reaction.AddReaction(new ElementEdgeSelector(unitOfWork, dimensionResult.GetElementGuid(), dimensionResult.GetEdge().EdgeConnectionType, dimensionResult.GetLineIndex()));
                    }
                    shearReactions.Add(reaction);
                }
            }
            else if (loadsOnSegment.Count == 1)
            {
                // With one result, that result is the carrier, and the support load it takes from
                // the other-plane results is split by direction.
                var dimensionResultPdfElement = loadsOnSegment.First();
                var pdfDirection = dimensionResultPdfElement.GetYDirection2D();
                var forceTotalPlane = dimensionResultPdfElement.GetSupportLoad(loadsOtherPlanesForSegment, loadCombinationGuid, segment);
                foreach (var loadOtherPlane in forceTotalPlane)
                { 
                    // The absolute projection of the load direction on the carrier's global Y,
                    // times the absolute resultant, must exceed 0.5. For example, resultant 1.0
                    // with a unit direction at 45 degrees gives about 0.71 on both axes, so one
                    // load makes both a normal and a shear reaction. A resultant of 0.6 gives
                    // about 0.42 and makes neither.
                    if (0.5 < System.Math.Abs(loadOtherPlane.Direction.DotProduct(dimensionResultPdfElement.GetGlobalY())) * loadOtherPlane.GetResultantAbsolute())
                    {
                        // The normal reaction uses the carrier's own quaternion, while the shear
                        // reaction below uses the converter's.
                        var reaction = new ReactionNormalLoad2D(loadCombinationGuid, loadOtherPlane, dimensionResultPdfElement.GetQuaternion(), dimensionResultPdfElement.IsClockwise(),
                            new ElementEdgeSelector(unitOfWork, dimensionResultPdfElement.GetElementGuid(), dimensionResultPdfElement.GetEdge().EdgeConnectionType, dimensionResultPdfElement.GetLineIndex()),
                            pdfDirection);
                        normalReactions.Add(reaction);
                    }
                    if (0.5 < System.Math.Abs(loadOtherPlane.Direction.DotProduct(dimensionResultPdfElement.GetGlobalX())) * loadOtherPlane.GetResultantAbsolute())
                    {
                        var reaction = new ReactionShearLoad2D(unitOfWork, decimalSettings, designEdgeConnectionManager, loadCombinationGuid, loadOtherPlane, quaternion,
                            new ElementEdgeSelector(unitOfWork, dimensionResultPdfElement.GetElementGuid(), dimensionResultPdfElement.GetEdge().EdgeConnectionType, dimensionResultPdfElement.GetLineIndex()),
                            pdfDirection, dimensionResultPdfElement.IsClockwise(), dimensionResultPdfElement.GetElement());
                        // Reversal here applies to clockwise carriers, the opposite of the
                        // multi-result branch.
                        if (dimensionResultPdfElement.IsClockwise())
                        {
                            reaction.LoadSegment.SwitchDirection();
                        }
                        shearReactions.Add(reaction);
                    }
                }
            }
        }
    }
}
