/*
 * Reads the location object held by a BuildingSelector: its plane, its quaternion, its 2D and 3D
 * bounding boxes with and without anchorage, the storey it points to, and the first grid line
 * lying in its plane. GetPdfStoreySize computes a page size. The height adds a fixed base, a
 * storey header, a load-combination header, an external-loads section and a reactions section.
 * Each section is the taller of its drawing (box Y scaled by 10, or layer-button height, plus 20)
 * and its table of 6.93-high rows under a header, plus a margin. The width grows with the 2D box's
 * X size.
 */
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Storey;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector.Location;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Services.Shell;

namespace PrefabPrint.Services.Location
{
    /// <summary>
    /// Defines the <see cref="GetLocationBuilder" />
    /// </summary>
    public class GetLocationBuilder : IGetLocationBuilder, IFluentInterface
    {
        /// <summary>
        /// This is the single source of data. Each method reads the location object, repositories,
        /// loads, reactions, shells and bars from it at call time, so results follow whatever the
        /// selector holds when called.
        /// </summary>
        private readonly BuildingSelector buildingSelector;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLocationBuilder"/> class.
        /// </summary>
        /// <param name="buildingSelector">The buildingSelector<see cref="BuildingSelector"/></param>
        public GetLocationBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        /// <summary>
        /// Gets the plane
        /// </summary>
        /// <returns></returns>
        public Plane Plane()
        {
            return buildingSelector.LocationObject.Plane.DeepCopy();
        }

        /// <summary>
        /// Gets the storey
        /// </summary>
        /// <returns></returns>
        public IStorey Storey()
        {
            var storeyGuid = buildingSelector.LocationObject.StoreyGuid;
            // An empty storey guid returns null without a repository lookup. Any other guid
            // returns the repository's result as is.
            return storeyGuid == System.Guid.Empty ? null : buildingSelector.UnitOfWork.StoreyRepository.Get(storeyGuid);
        }

        /// <summary>
        /// Gets the quaternion
        /// </summary>
        /// <returns></returns>
        public Quaternion Quaternion()
        {
            // Unlike the plane and the bounding boxes, the quaternion is returned directly, not
            // through DeepCopy.
            return buildingSelector.LocationObject.Quaternion;
        }

        /// <summary>
        /// Checks if the plane is on a gridline
        /// </summary>
        /// <returns></returns>
        public IGridLine IsOnGridLine()
        {
            // A missing plane and a non-vertical plane both return null, so only vertical planes
            // are matched against grid lines.
            if (buildingSelector.LocationObject.Plane == null)
            {
                return null;
            }

            if (!buildingSelector.LocationObject.Plane.IsVerticalPlane())
            {
                return null;
            }

            // Grid lines are scanned in repository order and the first whose line lies on the
            // plane is returned. If none matches, or the repository is empty, the result is null.
            return buildingSelector.UnitOfWork.GridLineRepository.GetAll().FirstOrDefault(gridLine => 
                                                                                             buildingSelector.LocationObject.Plane.IsOnPlane(gridLine.GetLine()));
        }

        /// <summary>
        /// Gets the BoundingBox2D
        /// </summary>
        /// <returns></returns>
        public BoundingBox2D BoundingBox2D()
        {
            return buildingSelector.LocationObject.BoundingBox2D.DeepCopy();
        }
        
        /// <summary>
        /// Gets the BoundingBox3D
        /// </summary>
        /// <returns></returns>
        public BoundingBox3D BoundingBox3D()
        {
            return buildingSelector.LocationObject.BoundingBox3D.DeepCopy();
        }
        
        /// <summary>
        /// Gets the BoundingBox2D excluding anchorage
        /// </summary>
        /// <returns></returns>
        public BoundingBox2D BoundingBox2DExcludingAnchorage()
        {
            return buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D.DeepCopy();
        }
        
        /// <summary>
        /// Gets the BoundingBox3D excluding anchorage
        /// </summary>
        /// <returns></returns>
        public BoundingBox3D BoundingBox3DExcludingAnchorage()
        {
            return buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D.DeepCopy();
        }
        
        /// <summary>
        /// Gets the pdf Size
        /// </summary>
        /// <returns></returns>
        public Point2D GetPdfStoreySize()
        {
            // Height is summed section by section. Example: storey header 20, load-combination
            // header 17, external loads 120 and reactions 100 give 40+20+17+120+100+20 = 317. The
            // returned height is 317 + 50 = 367.
            double height = 40;
            height += this.StoreyHeaderHeight();
            height += LoadCombinationHeaderHeight();
            height += this.ExternalLoads();
            height += this.Reactions();
            height += 20;

            double width = 210;
            // The width is the box X size plus 21, scaled by 10, plus 210. For example, box X 30
            // gives (30+21)*10+210 = 720.
            return new Point2D((this.BoundingBox2D().Size.X + 21) * 10 + width, height + 50);
        }

        /// <summary>
        /// Gets the height of the storey header
        /// </summary>
        /// <returns></returns>
        private double StoreyHeaderHeight()
        {
            // Returns 20 only when the selector's current load combination is the first one
            // returned by GetAllCalculatedToPrint, otherwise 0. First throws if that list is
            // empty.
            return IoC.Get<ILoadCombinationService>().GetAllCalculatedToPrint().First().Guid ==
                   this.buildingSelector.Loads.Get.LoadCombination().Guid
                ? 20
                : 0;
        }

        /// <summary>
        /// Gets the height of the loadcombination header 
        /// </summary>
        /// <returns></returns>
        private static double LoadCombinationHeaderHeight()
        {
            // This is a constant 17 that reads no state, which is why the method is static.
            return 17;
        }

        /// <summary>
        /// Gets the height of the IShellInformation
        /// </summary>
        /// <returns></returns>
        private double InformationHeight()
        {
            // Sizes a section from the FEM mark count and the drawing height. It sits alongside
            // the section methods but is not part of the GetPdfStoreySize sum.
            var markCount = this.buildingSelector.Shells().GetFEMMarks().Count();

            double informationHeight = this.BoundingBox2D().Size.Y * 10;

            // These flags, together with the selector, are passed to LayerButtonHeight. The
            // drawing height is whichever is taller, that or the scaled box, plus 20.
            ShowObjects showObjects = new ShowObjects
                                      {                                          
                                          ElementNameIsShown = true,
                                          ShellsIsDrawn = true,
                                          BarsOnPlaneIsDrawn = true,
                                          BasIntersectingPlaneIsDrawn = true,
                                          RebarAnchorageIsDrawn = true,
                                          GridLinesIsDrawn = true,
                                          DimensionLinesIsDrawn = true,
                                          CoordinateSystem = true,
                                      };
            var drawingHeight = System.Math.Max(
                                          informationHeight,
                                          showObjects.LayerButtonHeight(this.buildingSelector)) + 20;
            // Marks are laid out seven per row. With 15 marks, Ceiling(15/7.0) = 3 rows, so fem =
            // 15 + 7.5*3*4 + 22.5 = 127.5.
            var fem = 15 + 7.5 * System.Math.Ceiling(markCount / 7.0) * 4 + 22.5;

            // The result is the taller of the drawing and the mark list, plus a 15 margin.
            return System.Math.Max(drawingHeight, fem) + 15;
        }

        /// <summary>
        /// Gets the height of the external loads
        /// </summary>
        /// <returns></returns>
        private double ExternalLoads()
        {
            // Each non-empty load group adds a header plus 6.93 per row; empty groups add nothing.
            // Point-load headers are 20, and line-load and line-moment headers are 28.2.
            double externalLoads = 0;

            int countTranslationPointLoadsY =
                this.buildingSelector.Loads.Get.PointLoads().Count(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Force);
            if (countTranslationPointLoadsY > 0)
            {
                // A force point load takes two rows when Direction.IsOneDirection() is true and
                // one otherwise. Three forces, two of them one-directional, give count 5 and 20 +
                // 5*6.93 = 54.65.
                var count =
                    this.buildingSelector.Loads.Get.PointLoads()
                        .Where(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Force).Sum(x => x.Direction.IsOneDirection() ? 2 : 1);
                externalLoads += 20 + count * 6.93;
            }
            int countRotationPointLoad =
                this.buildingSelector.Loads.Get.PointLoads().Count(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Moment);
            if (countRotationPointLoad > 0)
            {                
                // Moment point loads always take one row each, whatever their direction.
                externalLoads += 20 + countRotationPointLoad * 6.93;
            }
            int countUniformlyDistributedLoadWithDirectionNormalToPlane =
                this.buildingSelector.Loads.Get.LineLoadsNormalToAxis().Count();
            if (countUniformlyDistributedLoadWithDirectionNormalToPlane > 0)
            {                
                externalLoads += 28.2 + countUniformlyDistributedLoadWithDirectionNormalToPlane * 6.93;
            }
            int countUniformlyDistributedLoadWithDirectionParallelWithAxis = this.buildingSelector.Loads
                                                                                  .Get.LineLoads2DParallelToAxis().Count();
            if(countUniformlyDistributedLoadWithDirectionParallelWithAxis > 0)
            {                
                externalLoads += 28.2 + countUniformlyDistributedLoadWithDirectionParallelWithAxis * 6.93;
            }
            int countUniformlyDistributedMomentWithDirectionParallelWithAxis = this.buildingSelector.Loads
                                                                                    .Get.LineMoments2DParallelToAxis().Count();
            if (countUniformlyDistributedMomentWithDirectionParallelWithAxis > 0)
            {
                externalLoads += 28.2 + countUniformlyDistributedMomentWithDirectionParallelWithAxis * 6.93;
            }

            double informationHeight = this.BoundingBox2D().Size.Y * 10;

            // These layer flags include the point- and line-load layers and the current load
            // combination guid. They differ from the flags used for the reactions section.
            ShowObjects showObjects = new ShowObjects
                                      {                                          
                                          ShellsIsDrawn = true,
                                          BarsOnPlaneIsDrawn = true,
                                          BasIntersectingPlaneIsDrawn = true,
                                          RebarAnchorageIsDrawn = true,
                                          DrawDimensionResultsLoadCombinationGuid = this.buildingSelector.Loads.Get.LoadCombination().Guid,
                                          PointLoadIsDrawn = true,
                                          LineLoadIsDrawn = true
                                      };
            // Example: box Y 8 and button height 60 give max(80,60)+20 = 100. That beats loads of
            // 54.65, so the result is 100 + 15 = 115.
            return System.Math.Max(System.Math.Max(informationHeight, showObjects.LayerButtonHeight(this.buildingSelector)) + 20, externalLoads) + 15;
        }

        /// <summary>
        /// Gets the height of the reactions
        /// </summary>
        /// <returns></returns>
        private double Reactions()
        {
            double reaction = 0;
            var loadCombinationGuid = this.buildingSelector.Loads.Get.LoadCombination().Guid;
            // The decimal setting fixes the threshold 10^-decimals below which an anchorage force
            // is not counted. For example, 2 decimals gives 0.01.
            var decimals = IoC.Get<IPdfBuilder>().Settings.Decimal.GetDecimalRounding();

            int countShearEdgeReactionLoads =
                this.buildingSelector.GetReactions.GetShearEdgeConnectionReactions().Count();
            if (countShearEdgeReactionLoads > 0)
            {
                // Edge-connection reaction groups use the 28.2 header. The anchorage and line
                // groups further down use 19.22.
                reaction += 28.2 + countShearEdgeReactionLoads * 6.93;
            }

            int countNormalShearEdgeReactionLoads =
                this.buildingSelector.GetReactions.GetNormalAndShearEdgeConnectionReaction().Count();
            if (countNormalShearEdgeReactionLoads > 0)
            {
                reaction += 28.2 + countNormalShearEdgeReactionLoads * 6.93;
            }

            int countRebarAnchorage = 0;
            foreach (var item in this.buildingSelector.Bars().GetRebarAnchorage())
            {
                // The truss force is the absolute maximum for the current load combination. Only
                // anchorages whose force reaches the threshold add rows.
                if (System.Math.Abs(System.Math.Abs(IoC.Get<Domain.Services.Bar.Truss.ITrussForce>().GetAbsoluteMaximum(item.Truss.Element.Guid, loadCombinationGuid))) >= System.Math.Pow(10, -decimals))
                {
                    countRebarAnchorage++;
                    // An anchorage that is not two-way adds a second row, so it counts twice.
                    if (!item.IsTwoWay())
                    {
                        countRebarAnchorage++;
                    }
                }
            }

            if (countRebarAnchorage > 0)
            {
                // Each anchorage row is 6.93*2 high. Two one-way anchorages give count 4 and 19.22
                // + 4*6.93*2 = 74.66.
                reaction += 19.22 + countRebarAnchorage * 6.93 * 2;
            }

            int countLineReactions = this.buildingSelector.GetReactions.GetBarsOnPlaneReactions().Count();
            if (countLineReactions > 0)
            {
                reaction += 19.22 + countLineReactions * 6.93;
            }

            int countLineShellReactions = this.buildingSelector.GetReactions.GetBarsIntersectingOnPlaneReactions().Count();
            if (countLineShellReactions > 0)
            {
                reaction += 19.22 + countLineShellReactions * 6.93;
            }

            int countLineResultsReactions = this.buildingSelector.GetReactions.GetAllBarShellResults().Count();
            if (countLineResultsReactions > 0)
            {
                reaction += 19.22 + countLineResultsReactions * 6.93;
            }

            // Unlike the other sections, the drawing height here uses the bounding box excluding
            // anchorage.
            double informationHeight = this.BoundingBox2DExcludingAnchorage().Size.Y * 10;

            ShowObjects showObjects = new ShowObjects
                                      {                                          
                                          ShellsIsDrawn = true,
                                          BarsOnPlaneIsDrawn = true,
                                          BasIntersectingPlaneIsDrawn = true,
                                          DrawDimensionResultsLoadCombinationGuid = this.buildingSelector.Loads.Get.LoadCombination().Guid,
                                          RebarAnchorageForcesIsDrawn = true,
                                          ReactionIsDrawn = true
                                      };
            // Combined the same way as the external-loads section, but with a 13 margin instead of
            // 15.
            return System.Math.Max(System.Math.Max(informationHeight, showObjects.LayerButtonHeight(this.buildingSelector)) + 20, reaction) + 13;
        }
    }
}
