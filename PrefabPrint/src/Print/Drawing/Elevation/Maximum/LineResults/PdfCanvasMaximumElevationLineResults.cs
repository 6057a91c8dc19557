/*
 * Draws the maximum internal forces of every shell element's outline onto a PDF canvas, once per
 * printable load combination type. Create registers the layer memberships for a type, fetches the
 * maximum results for all elements in one query, and then walks each element's edges. For each
 * edge it stores the edge, a label point, a rotation and the element's winding in fields, which
 * the Add methods then read. Each Add method draws one symbol per extremum type whose magnitude
 * exceeds 0.005, with a tooltip and a value leader, on a layer whose name matches a membership
 * from MembershipLayers. The Add methods depend on that shared state, so they work only inside
 * Create's edge loop.
 */
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape.Structure.Force.Moment;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Drawing.Elevation.Maximum.LineResults
{
    /// <summary>
    /// Per-edge drawing state lives in mutable fields rather than parameters, so two overlapping
    /// Create calls on one instance would overwrite each other's edge, location and names.
    /// </summary>
    public class PdfCanvasMaximumElevationLineResults
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        /// <summary>
        /// Holds every ExtremumType value in declaration order. Each Add method and
        /// MembershipLayers loop over it, so a new enum value adds one symbol per edge and its own
        /// set of layer memberships.
        /// </summary>
        private readonly ExtremumType[] extremumTypes = (ExtremumType[])Enum.GetValues(typeof(ExtremumType));

        /// <summary>
        /// Create sets these per edge before calling the Add methods. Create overwrites rotation
        /// partway through an edge, so which Add methods see which angle depends on call order.
        /// </summary>
        private Common.Geometry.Point2D resultantLocation;
        private double rotation;
        private Domain.Models.Dimension.GeometryParts.IEdge edge;

        /// <summary>
        /// These are used in the tooltip text and in every layer name. They must be set before
        /// drawing, or symbols end up under the previous element or type.
        /// </summary>
        private string elementName;
        private string loadCombinationTypeName;

        /// <summary>
        /// This is the winding of the current element's outer geometry. It selects the clockwise or
        /// counterclockwise perpendicular, and in the line-load methods it swaps the start and end
        /// points.
        /// </summary>
        private bool isClockWise;

        public PdfCanvasMaximumElevationLineResults(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public void Create()
        {
            // The list is materialised once and reused for every load combination type and for
            // building the Guid list.
            var elements = buildingSelector.Shells().GetFEMMarks().ToList();
            var loadCombinationTypes = loadCombinationService.GetAllLoadCombinationTypesToPrint();
            var guids = elements.Select(x => x.Element.Guid).ToList();

            foreach (var loadCombinationType in loadCombinationTypes)
            {
                // The name must be set before MembershipLayers runs, because every membership name
                // it registers is built from this value.
                loadCombinationTypeName = loadCombinationType.ToString();
                MembershipLayers();

                var loadCombinations = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType);
                // A single repository query per load combination type covers all elements at once.
                // Per-element results are picked out afterwards by Guid.
                var results = unitOfWork.DimensionResultRepository.GetMaximumResult(guids, loadCombinations.Select(x => x.Guid));

                foreach (var element in elements)
                {
                    elementName = element.Element.Name;
                    var placement = element.Element.GetPlacement2D();
                    // The mark geometry is deep-copied, moved by the element's 2D placement and
                    // scaled by 10 before any edge positions are read from it.
                    var topGeometry = element.Mark.Geometry.DeepCopy().Add(placement).Scale(10);

                    // ForceY is drawn as normal force, ForceX as shear and MomentZ as moment. All
                    // three collections are indexed by the edge number i, so their order must
                    // match GetEdge's order.
                    var lineResultValueCollectionNormal = results.GetElement(element.Element.Guid).GetResults(ForceType.ForceY);
                    var lineResultValueCollectionShear = results.GetElement(element.Element.Guid).GetResults(ForceType.ForceX);
                    var lineResultValueCollectionMoment = results.GetElement(element.Element.Guid).GetResults(ForceType.MomentZ);

                    isClockWise = topGeometry.OuterGeometry.Clockwise();

                    // The loop ends at the first null edge, and it never runs more than 1000 edges
                    // per element.
                    for (var i = 0; i < 1000; i++)
                    {
                        edge = topGeometry.GetEdge(i);

                        if (edge == null)
                        {
                            break;
                        }

                        edge.GetLineSegment();

                        // The label point is the edge centre plus half of the perpendicular
                        // direction vector. For example, with an edge from (0,0) to (10,0) and a
                        // perpendicular of (0,1), the point is (5,0.5).
                        resultantLocation = isClockWise
                            ? edge.GetCenter().Add(edge.GetDirectionPerpendicularClockwise().Scale(0.5))
                            : edge.GetCenter().Add(edge.GetDirectionPerpendicularCounterClockwise().Scale(0.5));

                        // Normal-force symbols point along the perpendicular, so the rotation is
                        // set to the perpendicular's angle before the two normal-force calls.
                        rotation = isClockWise
                            ? edge.GetDirectionPerpendicularClockwise().GetAngle()
                            : edge.GetDirectionPerpendicularCounterClockwise().GetAngle();

                        AddResultantNormalForce(lineResultValueCollectionNormal[i]);
                        AddLineDistributionNormalForce(lineResultValueCollectionNormal[i]);

                        // The sign of this dot product between the chosen perpendicular and the
                        // edge direction is passed to the moment as its turning direction, with a
                        // negative value meaning clockwise.
                        var dot = new Common.Geometry.Point3D(isClockWise
                            ? edge.GetDirectionPerpendicularClockwise()
                            : edge.GetDirectionPerpendicularCounterClockwise()).DotProduct(
                                 new Common.Geometry.Point3D(edge.GetDirection()));

                        // Shear acts along the edge, so the rotation is replaced by the edge
                        // direction's angle. This must come after the normal-force calls, which
                        // read the perpendicular angle.
                        rotation = edge.GetDirection().GetAngle();

                        AddResultantShearForce(lineResultValueCollectionShear[i]);
                        AddLineDistributionShearForce(lineResultValueCollectionShear[i]);

                        AddResultantMomentForce(lineResultValueCollectionMoment[i], dot < 0);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the resultant normal force as a rotated point force at resultantLocation, once per
        /// extremum type. Values with magnitude at or below 0.005 are skipped. For example, 0.004
        /// draws nothing, while -0.006 draws in red; zero-exceeding positive values draw in green.
        /// </summary>
        private void AddResultantNormalForce(IDimensionLineResultValueSelector result)
        {
            foreach (var extremumType in extremumTypes)
            {
                var resultGuidValue = result.Resultant(extremumType);
                if (Math.Abs(resultGuidValue.Value) <= 0.005) continue;

                var text = pdfBuilder.Add.
                    Text("Q").
                        AppendEqual().
                        Append(resultGuidValue.Value).
                    GetText();

                // The tooltip stacks the label, the name of the load combination found by the
                // result's Guid, and the element name. This makes one repository lookup per drawn
                // symbol.
                var tooltip = pdfBuilder.Add.
                    Text(text).
                        AppendLine().
                        Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).
                        Append(": ").
                        AppendLine(unitOfWork.LoadCombinationRepository.Get(resultGuidValue.Guid).Name).
                        Append(elementTypesLanguage.Element.UppercaseFirst() + " - " + elementName).
                    GetText();

                // This name must equal a membership built in MembershipLayers, for example type +
                // extremum + "Resultant" + "Normal". Otherwise the symbol is not tied to the
                // toggle layers.
                var layerName = $"{loadCombinationTypeName}{extremumType}ResultantNormal";

                pdfBuilder.ContinueCanvas().
                    AddStructure.
                        Forces.
                            PointForce().
                            InsertionPoint(resultantLocation.X, resultantLocation.Y).
                            Value(resultGuidValue.Value).
                            Rotate(rotation).
                            AddToLayer(layerName).
                            Color(resultGuidValue.Value < 0 ? Color.Red : Color.Green).
                            Action.
                                ToolTip(tooltip, Fonts.Regular).
                            AddMultiLeader().
                                InsertionPointAtLineEnd(true).
                                Append(text).
                                AddToLayer(layerName + "Values").
                            Build().Build();
            }
        }

        /// <summary>
        /// Draws the resultant moment at resultantLocation. The isClockWise parameter shadows the
        /// field and carries the dot-product sign from Create, not the element's winding.
        /// </summary>
        private void AddResultantMomentForce(IDimensionLineResultValueSelector result, bool isClockWise)
        {
            foreach (var extremumType in extremumTypes)
            {
                var resultGuidValue = result.Resultant(extremumType);
                if (Math.Abs(resultGuidValue.Value) <= 0.005) continue;

                var text = pdfBuilder.Add.
                    Text("M").
                        AppendEqual().
                        Append(resultGuidValue.Value).
                    GetText();

                var tooltip = pdfBuilder.Add.
                    Text(text).
                        AppendLine().
                        Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).
                        Append(": ").
                        AppendLine(unitOfWork.LoadCombinationRepository.Get(resultGuidValue.Guid).Name).
                        Append(elementTypesLanguage.Element.UppercaseFirst() + " - " + elementName).
                    GetText();

                var layerName = $"{loadCombinationTypeName}{extremumType}ResultantMoment";

                // The moment is always green whatever its sign, and it ignores the rotation field.
                var builder = pdfBuilder.ContinueCanvas().
                    AddStructure.
                        Forces.
                            PointMoment().
                            InsertionPoint(resultantLocation.X, resultantLocation.Y).
                            CounterClockWise().
                            Value(resultGuidValue.Value).
                            Color(Color.Green).
                            AddToLayer(layerName).
                            Action.
                                ToolTip(tooltip, Fonts.Regular);

                // The turning direction set here replaces the CounterClockWise set in the chain
                // above.
                if (isClockWise) builder.ClockWise();
                else builder.CounterClockWise();

                // Unlike the point-force leaders, this leader does not set
                // InsertionPointAtLineEnd.
                builder.AddMultiLeader().
                            Append(text).
                            AddToLayer(layerName + "Values").
                        Build().Build();
            }
        }

        /// <summary>
        /// Draws the resultant shear as a point force rotated to the edge direction, in metallic
        /// colour. It uses the same 0.005 threshold and the same tooltip and layer scheme as the
        /// normal force.
        /// </summary>
        private void AddResultantShearForce(IDimensionLineResultValueSelector result)
        {
            foreach (var extremumType in extremumTypes)
            {
                var resultGuidValue = result.Resultant(extremumType);
                if (Math.Abs(resultGuidValue.Value) <= 0.005) continue;

                var text = pdfBuilder.Add.
                    Text("V").
                        AppendEqual().
                        Append(resultGuidValue.Value).
                    GetText();

                var tooltip = pdfBuilder.Add.
                    Text(text).
                        AppendLine().
                        Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).
                        Append(": ").
                        AppendLine(unitOfWork.LoadCombinationRepository.Get(resultGuidValue.Guid).Name).
                        Append(elementTypesLanguage.Element.UppercaseFirst() + " - " + elementName).
                    GetText();

                var layerName = $"{loadCombinationTypeName}{extremumType}ResultantShear";

                pdfBuilder.ContinueCanvas().
                    AddStructure.
                        Forces.
                            PointForce().
                            InsertionPoint(resultantLocation.X, resultantLocation.Y).
                            Value(resultGuidValue.Value).
                            Rotate(rotation).
                            AddToLayer(layerName).
                            Color(Color.Metalic).
                            Action.
                                ToolTip(tooltip, Fonts.Regular).
                            AddMultiLeader().
                                InsertionPointAtLineEnd(true).
                                Append(text).
                                AddToLayer(layerName + "Values").
                            Build().Build();
            }
        }

        /// <summary>
        /// Draws the distributed normal force as a line load spanning the whole edge. Start and end
        /// are swapped for clockwise outlines.
        /// </summary>
        private void AddLineDistributionNormalForce(IDimensionLineResultValueSelector result)
        {
            var start = isClockWise ? edge.GetEndPoint2D() : edge.GetStartPoint2D();
            var end = isClockWise ? edge.GetStartPoint2D() : edge.GetEndPoint2D();

            foreach (var extremumType in extremumTypes)
            {
                // This uses the line-distribution value instead of the resultant.
                var resultGuidValue = result.LineDistributionValue(extremumType);
                if (Math.Abs(resultGuidValue.Value) <= 0.005) continue;

                var text = pdfBuilder.Add.
                    Text("q").
                        AppendEqual().
                        Append(resultGuidValue.Value).
                    GetText();

                var tooltip = pdfBuilder.Add.
                    Text(text).
                        AppendLine().
                        Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).
                        Append(": ").
                        AppendLine(unitOfWork.LoadCombinationRepository.Get(resultGuidValue.Guid).Name).
                        Append(elementTypesLanguage.Element.UppercaseFirst() + " - " + elementName).
                    GetText();

                var layerName = $"{loadCombinationTypeName}{extremumType}LineDistributionNormal";

                // Both ends get the same absolute value, so the load is drawn uniform. Only the
                // colour shows its sign: red when negative, green otherwise.
                pdfBuilder.ContinueCanvas().
                    AddStructure.
                        Forces.
                            LineLoad().
                            StartPoint(start.X, start.Y).
                            EndPoint(end.X, end.Y).
                            StartValue(Math.Abs(resultGuidValue.Value)).
                            EndValue(Math.Abs(resultGuidValue.Value)).
                            AddToLayer(layerName).
                            Color(resultGuidValue.Value < 0 ? Color.Red : Color.Green).
                            Action.
                                ToolTip(tooltip, Fonts.Regular).
                            AddMultiLeader().
                                Append(text).
                                AddToLayer(layerName + "Values").
                            Build().Build();
            }
        }

        /// <summary>
        /// Draws the distributed shear as a shear line load parallel to the edge, shifted by the
        /// full perpendicular direction vector. Start and end are swapped for clockwise outlines,
        /// as in the normal line load.
        /// </summary>
        private void AddLineDistributionShearForce(IDimensionLineResultValueSelector result)
        {
            var direction = isClockWise ? edge.GetDirectionPerpendicularClockwise() : edge.GetDirectionPerpendicularCounterClockwise();
            var start = isClockWise ? edge.GetEndPoint2D().Add(direction) : edge.GetStartPoint2D().Add(direction);
            var end = isClockWise ? edge.GetStartPoint2D().Add(direction) : edge.GetEndPoint2D().Add(direction);

            foreach (var extremumType in extremumTypes)
            {
                var resultGuidValue = result.LineDistributionValue(extremumType);
                if (Math.Abs(resultGuidValue.Value) <= 0.005) continue;

                var text = pdfBuilder.Add.
                    Text("v").
                        AppendEqual().
                        Append(resultGuidValue.Value).
                    GetText();

                var tooltip = pdfBuilder.Add.
                    Text(text).
                        AppendLine().
                        Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).
                        Append(": ").
                        AppendLine(unitOfWork.LoadCombinationRepository.Get(resultGuidValue.Guid).Name).
                        Append(elementTypesLanguage.Element.UppercaseFirst() + " - " + elementName).
                    GetText();

                var layerName = $"{loadCombinationTypeName}{extremumType}LineDistributionShear";

                // No value is passed to the shear line load. Its magnitude appears only in the
                // leader text and the tooltip.
                pdfBuilder.ContinueCanvas().
                    AddStructure.
                        Forces.
                            ShearLineLoad().
                            StartPoint(start.X, start.Y).
                            EndPoint(end.X, end.Y).
                            AddToLayer(layerName).
                            Color(Color.Metalic).
                            Action.
                                ToolTip(tooltip, Fonts.Regular).
                            AddMultiLeader().
                                Append(text).
                                AddToLayer(layerName + "Values").
                            Build().Build();
            }
        }

        /// <summary>
        /// Registers the layer memberships for the current load combination type, two for each
        /// combination of extremum type, force kind and force type. For example, two extremum types
        /// give 2×2×3 = 12 names and 24 memberships. Each membership uses AllOn, which in PDF
        /// optional-content terms means it shows only when every listed layer is on.
        /// </summary>
        private void MembershipLayers()
        {
            var forces = new List<string> { "Resultant", "LineDistribution" };
            var forceTypes = new List<string> { "Normal", "Shear", "Moment" };

            foreach (var extremumType in extremumTypes)
            {
                foreach (var force in forces)
                {
                    foreach (var forceType in forceTypes)
                    {
                        // The content membership combines the extremum, force kind, force type and
                        // load combination type layers.
                        pdfBuilder.ContinueCanvas().Layer.
                            AddLayerMembership().
                                Name($"{loadCombinationTypeName}{extremumType}{force}{forceType}").
                                AllOn().
                                AddLayer(extremumType.ToString()).
                                AddLayer(force).
                                AddLayer(forceType).
                                AddLayer(loadCombinationTypeName).
                            Build();

                        // The value-label membership lists the same four layers plus ForceValues,
                        // so turning ForceValues off hides every leader label while the symbols
                        // stay visible.
                        pdfBuilder.ContinueCanvas().Layer.
                            AddLayerMembership().
                                Name($"{loadCombinationTypeName}{extremumType}{force}{forceType}Values").
                                AllOn().
                                AddLayer(extremumType.ToString()).
                                AddLayer(force).
                                AddLayer(forceType).
                                AddLayer(loadCombinationTypeName).
                                AddLayer("ForceValues").
                            Build();
                    }
                }
            }
        }
    }
}
