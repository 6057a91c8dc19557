/*
 * Builds force and moment diagrams along bars from FEM results and applied loads, as lists of
 * placement and value points for each bar and load combination. Callers fill the Bars and
 * LoadCombinations lists through the chaining Add methods, and may call SetDivisions, before
 * calling a Get method. Each Get method pairs every bar with every combination and returns one
 * point list per pair, bar first. GetCuttingForces gathers loads and reactions, builds sorted
 * stations along the bar and carries a running value from station to station, copying FEM values
 * wherever the bar touches a line support or slab. GetCuttingMoments runs the same station walk
 * and, for Y and Z, adds the area of the matching shear list between stations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;

namespace PrefabPrint.Services.Bars;

/// <summary>
/// The input lists persist between queries until Clear is called, so repeated Add calls without
/// Clear keep adding bars and combinations to every later query.
/// </summary>
public class BarResultsService(Domain.UnitOfWork.IUnitOfWork unitOfWork, 
    Domain.Services.Element.IElementJoinedMarkService elementJoinedMarkService, 
    Domain.Services.Loads.IJoinLoads joinedLoads, 
    Domain.Services.Bar.IBarService barService) : 
    Domain.Services.Bar.IBarResultService {
    
    private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork = unitOfWork;
    private readonly Domain.Services.Element.IElementJoinedMarkService elementJoinedMarkService = elementJoinedMarkService;
    /// <summary>
    /// Combines the raw loads of one load combination; both GetJoinedLineLoads and
    /// GetJoinedPointLoads go through it.
    /// </summary>
    internal readonly Domain.Services.Loads.IJoinLoads JoinedLoads = joinedLoads;
    private readonly Domain.Services.Bar.IBarService barService = barService;
    /// <summary>
    /// Bars to evaluate; each one is paired with every entry in LoadCombinations, so the number of
    /// output lists is the product of the two counts.
    /// </summary>
    internal readonly List<Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> Bars = [];
    internal readonly List<Domain.Models.Dimension.LoadCombination.ILoadCombination> LoadCombinations = [];

    /// <summary>
    /// Number of equal steps CalculateIntervals cuts a bar into: 100 on a bar of length 5 gives a
    /// base grid every 0.05, before load and reaction positions are merged in.
    /// </summary>
    private double divisions = 100;

    /// <summary>
    /// Returns this so setup calls can be chained, e.g.
    /// AddBars(b).AddLoadCombinations(c).SetDivisions(50).
    /// </summary>
    internal BarResultsService AddBars(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar) {
        Bars.Add(bar);
        return this;
    }

    internal BarResultsService AddBars(IEnumerable<Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> bars) {
        Bars.AddRange(bars);
        return this;
    }

    internal BarResultsService AddLoadCombinations(List<Domain.Models.Dimension.LoadCombination.ILoadCombination> loadCombinations) {
        LoadCombinations.AddRange(loadCombinations);
        return this;
    }
    
    internal BarResultsService AddLoadCombinations(Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination) {
        LoadCombinations.Add(loadCombination);
        return this;
    }

    /// <summary>
    /// Takes a count of steps, not a step length; the step is the bar length divided by this value.
    /// </summary>
    internal BarResultsService SetDivisions(double numberOfDivisions) {
        divisions = numberOfDivisions;
        return this;
    }

    /// <summary>
    /// Empties both input lists but leaves the divisions setting as it was.
    /// </summary>
    internal BarResultsService Clear() {
        Bars.Clear();
        LoadCombinations.Clear();
        return this;
    }

    /// <summary>
    /// Axial force diagrams, one list per bar and combination in the order bar first, then
    /// combination; 2 bars and 3 combinations give 6 lists.
    /// </summary>
    public IEnumerable<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> GetNormalForces() {
        List<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> results = [];
        foreach (Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in Bars) {
            foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination in LoadCombinations) {
                results.Add(GetCuttingForces(bar, loadCombination.Guid, Domain.DataTransferObject.Enums.ForceType.ForceX));
            }
        }
        return results;
    }

    /// <summary>
    /// Same pairing as GetNormalForces, for the local Y force component.
    /// </summary>
    public IEnumerable<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> GetShearForceInY() {
        List<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> results = [];
        foreach (Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in Bars) {
            foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination in LoadCombinations) {
                results.Add(GetCuttingForces(bar, loadCombination.Guid, Domain.DataTransferObject.Enums.ForceType.ForceY));
            }
        }
        return results;
    }

    public IEnumerable<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> GetShearForceInZ() {
        List<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> results = [];
        foreach (Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in Bars) {
            foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination in LoadCombinations) {
                results.Add(GetCuttingForces(bar, loadCombination.Guid, Domain.DataTransferObject.Enums.ForceType.ForceZ));
            }
        }
        return results;
    }

    /// <summary>
    /// Uses MomentX, for which GetCuttingMoments builds values from moment loads, FEM moments and
    /// reactions only, with no shear area added.
    /// </summary>
    public IEnumerable<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> GetTorsionalMoment() {
        List<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> results = [];
        foreach (Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in Bars) {
            foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination in LoadCombinations) {
                results.Add(GetCuttingMoments(bar, loadCombination.Guid, Domain.DataTransferObject.Enums.ForceType.MomentX));
            }
        }
        return results;
    }

    /// <summary>
    /// The moment about Y is built inside GetCuttingMoments from the Z shear list.
    /// </summary>
    public IEnumerable<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> GetMomentAroundY() {
        List<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> results = [];
        foreach (Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in Bars) {
            foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination in LoadCombinations) {
                results.Add(GetCuttingMoments(bar, loadCombination.Guid, Domain.DataTransferObject.Enums.ForceType.MomentY));
            }
        }
        return results;
    }

    /// <summary>
    /// The moment about Z is built from the Y shear list, with the shear area subtracted instead of
    /// added.
    /// </summary>
    public IEnumerable<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> GetMomentAroundZ() {
        List<IEnumerable<Domain.Models.Dimension.BarResult.BarResult>> results = [];
        foreach (Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in Bars) {
            foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination in LoadCombinations) {
                results.Add(GetCuttingMoments(bar, loadCombination.Guid, Domain.DataTransferObject.Enums.ForceType.MomentZ));
            }
        }
        return results;
    }


    /// <summary>
    /// Returns points in pairs: at each free station one value just before it and one at it, so
    /// jumps from point loads and reactions show as steps, while at fixed stations the FEM values
    /// are copied as they are.
    /// </summary>
    private IEnumerable<Domain.Models.Dimension.BarResult.BarResult> GetCuttingForces(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, Guid loadCombinationGuid, Domain.DataTransferObject.Enums.ForceType forceType) {
        // Point and line loads come back with directions rotated into the bar's local axes, so X,
        // Y and Z below are local components.
        List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> joinedPointLoads = GetJoinedPointLoads(bar, loadCombinationGuid);
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> joinedLineLoads = GetJoinedLineLoads(bar, loadCombinationGuid);
        // Reaction placements are rounded to 6 decimals so they compare equal to station values,
        // which CalculateIntervals rounds the same way.
        List<Domain.Models.Dimension.FEMResult.ILineResult> results = [.. unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid)];
        results.ForEach(x => x.Placement = x.Placement.Round(6));
        // Only the first result set returned for this combination and bar is used; First throws
        // when there is none.
        List<Domain.Models.Dimension.FEMResult.ILineResult> lineResults = [.. unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(loadCombinationGuid, bar.Element.Guid).First().LineResults];
        lineResults.ForEach(x => x.Placement = x.Placement.Round(6));
        // Must run before the loop, because it changes the reaction values that the loop adds at
        // each station.
        RemovePointLoadsFromLineResult(results, joinedPointLoads, bar);
        List<double> intervals = CalculateIntervals(bar, joinedPointLoads, joinedLineLoads, results);
        // Line loads are cut at every station so each piece ends exactly on one station; only
        // force pieces count for force diagrams.
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> dividedJoinedLineLoads = GetDividedLineLoads(bar, intervals, joinedLineLoads, forceType)
            .Where(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
            .ToList();
        // Supports and slabs are narrowed by bounding-box overlap with the bar; the exact test at
        // each station is done in IsPointFixed.
        List<Domain.Models.Dimension.Support.ILineSupport> supports = [.. unitOfWork.LineSupportRepository.GetAll().Where(x => x.GetBoundingBox3D().IsIntersecting(bar.GetBoundingBox3D()))];
        List<Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Slabs.ISlabMark>> slabs = [.. elementJoinedMarkService.GetSlabElements().Where(x => x.GetBoundingBox3D().IsIntersecting(bar.GetBoundingBox3D()))];
      
        // Carries bar, combination and force type; every output point is a DeepCopy of it with
        // placement and value set.
        Domain.Models.Dimension.BarResult.BarResult barResultTemplate = new() {
            BarGuid = bar.Element.Guid,
            LoadCombinationGuid = loadCombinationGuid,
            ForceType = forceType
        };

        // The list opens with a copy of the template whose placement and value are not set here.
        List<Domain.Models.Dimension.BarResult.BarResult> barResults = [barResultTemplate.DeepCopy()];
        // Running value carried from station to station; a fixed station overwrites it with the
        // FEM value, so later stations continue from the support result.
        double shearForceValue = 0;
        for (int i = 0; i < intervals.Count; i++) {
            // The station distance is turned back into a 3D point on the bar for the support and
            // slab tests.
            Common.Geometry.Point3D actPoint3D = bar.Get3DPointAtPlacement(intervals[i]);
            if (IsPointFixed(actPoint3D, supports, slabs)) {
                // A fixed station with no FEM line result at that placement adds no points and
                // leaves the running value unchanged.
                if (!lineResults.Any(x => x.Placement.Equals(intervals[i]))) continue;
                switch (forceType) {
                    case Domain.DataTransferObject.Enums.ForceType.ForceX:
                        // First and Last at the same placement give the values on either side of
                        // the support; with only one matching line result both points get the same
                        // value, and the Last value is the one carried on.
                        shearForceValue = lineResults.First(x => x.Placement.Equals(intervals[i])).Force.X;
                        barResults.Add(BarResult(barResultTemplate, intervals[i], shearForceValue));
                        shearForceValue = lineResults.Last(x => x.Placement.Equals(intervals[i])).Force.X;
                        barResults.Add(BarResult(barResultTemplate, intervals[i], shearForceValue));
                        break;
                    case Domain.DataTransferObject.Enums.ForceType.ForceY:
                        shearForceValue = lineResults.First(x => x.Placement.Equals(intervals[i])).Force.Y;
                        barResults.Add(BarResult(barResultTemplate, intervals[i], shearForceValue));
                        shearForceValue = lineResults.Last(x => x.Placement.Equals(intervals[i])).Force.Y;
                        barResults.Add(BarResult(barResultTemplate, intervals[i], shearForceValue));
                        break;
                    case Domain.DataTransferObject.Enums.ForceType.ForceZ:
                        shearForceValue = lineResults.First(x => x.Placement.Equals(intervals[i])).Force.Z;
                        barResults.Add(BarResult(barResultTemplate, intervals[i], shearForceValue));
                        shearForceValue = lineResults.Last(x => x.Placement.Equals(intervals[i])).Force.Z;
                        barResults.Add(BarResult(barResultTemplate, intervals[i], shearForceValue));
                        break;
                }
                continue;
            }
            // Pieces whose end lands on this station cover the segment just before it, so their
            // resultant is added before the left-hand point is recorded.
            IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> localLineLoads = dividedJoinedLineLoads.Where(x => GetLoadPlacement(bar, x.End).Equals(intervals[i]));
            switch (forceType) {
                case Domain.DataTransferObject.Enums.ForceType.ForceX:
                    // The axial component is subtracted while Y and Z are added; point loads below
                    // follow the same sign pattern.
                    shearForceValue -= localLineLoads.Sum(x => x.GetResultantVector().X);
                    break;
                case Domain.DataTransferObject.Enums.ForceType.ForceY:
                    shearForceValue += localLineLoads.Sum(x => x.GetResultantVector().Y);
                    break;
                case Domain.DataTransferObject.Enums.ForceType.ForceZ:
                    shearForceValue += localLineLoads.Sum(x => x.GetResultantVector().Z);
                    break;
            }
            Domain.Models.Dimension.BarResult.BarResult barResult = barResultTemplate.DeepCopy();
            // Placed 1e-12 before the station so the left and right values sit at almost the same
            // position and the diagram shows a step. Example: at station 2.5 with running value 3,
            // a Z point load of 2 and no reaction give the points (2.5 - 1e-12, 3) and (2.5, 5).
            barResult.Placement = intervals[i] - 1 * Math.Pow(10, -12);
            barResult.Value = shearForceValue;
            barResults.Add(barResult);

            // Only force-type point loads whose placement rounds to this station are applied here.
            IEnumerable<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> localPointLoads = joinedPointLoads
                .Where(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                .Where(x => GetLoadPlacement(bar, x.Placement).Equals(intervals[i]));

            switch (forceType) {
                case Domain.DataTransferObject.Enums.ForceType.ForceX:
                    shearForceValue -= localPointLoads.Sum(x => x.GetResultantVector().X);
                    break;
                case Domain.DataTransferObject.Enums.ForceType.ForceY:
                    shearForceValue += localPointLoads.Sum(x => x.GetResultantVector().Y);
                    break;
                case Domain.DataTransferObject.Enums.ForceType.ForceZ:
                    shearForceValue += localPointLoads.Sum(x => x.GetResultantVector().Z);
                    break;
            }
            // Reactions at this station are added after the point loads;
            // RemovePointLoadsFromLineResult has already folded the point loads at those positions
            // into the reactions with the opposite sign.
            shearForceValue += results.Where(x => x.Placement.Equals(intervals[i])).Sum(x => x.GetForceValue(forceType));
            barResult = barResultTemplate.DeepCopy();
            barResult.Placement = intervals[i];
            barResult.Value = shearForceValue;
            barResults.Add(barResult);
        }
        // Closes the diagram with a zero at the bar's last station.
        barResults.Add(BarResult(barResultTemplate, intervals.Last(), 0));
        return barResults;
    }

    /// <summary>
    /// Uses the same station walk as GetCuttingForces; for MomentY and MomentZ it first builds the
    /// Z or Y shear list and adds its area between stations, while for MomentX that list stays
    /// empty and is not read.
    /// </summary>
    private IEnumerable<Domain.Models.Dimension.BarResult.BarResult> GetCuttingMoments(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, Guid loadCombinationGuid, Domain.DataTransferObject.Enums.ForceType forceType) {
        List<Domain.Models.Dimension.BarResult.BarResult> barResults = [];

        switch (forceType) {
            case Domain.DataTransferObject.Enums.ForceType.MomentY:
                barResults = [.. GetCuttingForces(bar, loadCombinationGuid, Domain.DataTransferObject.Enums.ForceType.ForceZ)];
                break;
            case Domain.DataTransferObject.Enums.ForceType.MomentZ:
                barResults = [.. GetCuttingForces(bar, loadCombinationGuid, Domain.DataTransferObject.Enums.ForceType.ForceY)];
                break;
        }
        // Rounding to 6 decimals makes each left-hand shear point (station minus 1e-12) equal to
        // its station, so both the left and the right value can be found by placement below.
        barResults.ForEach(x => x.Placement = x.Placement.Round(6));

        List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> joinedPointLoads = GetJoinedPointLoads(bar, loadCombinationGuid);
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> joinedLineLoads = GetJoinedLineLoads(bar, loadCombinationGuid);
        // The loads and results are gathered again for this bar and combination; nothing is shared
        // with the shear call above.
        List<Domain.Models.Dimension.FEMResult.ILineResult> results = [.. unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid)];
        results.ForEach(x => x.Placement = x.Placement.Round(6));
        List<Domain.Models.Dimension.FEMResult.ILineResult> lineResults = [.. unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(loadCombinationGuid, bar.Element.Guid).First().LineResults];
        lineResults.ForEach(x => x.Placement = x.Placement.Round(6));
        RemovePointLoadsFromLineResult(results, joinedPointLoads, bar);
        // Applied only in the moment path; GetCuttingForces uses the reactions without this call.
        results.ForEach(x => x.SwitchSign());
        List<double> intervals = CalculateIntervals(bar, joinedPointLoads, joinedLineLoads, results);
        // Only moment-type line-load pieces are kept.
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> dividedJoinedLineLoads = [.. GetDividedLineLoads(bar, intervals, joinedLineLoads, forceType).Where(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Moment)];
        List<Domain.Models.Dimension.Support.ILineSupport> supports = [.. unitOfWork.LineSupportRepository.GetAll().Where(x => x.GetBoundingBox3D().IsIntersecting(bar.GetBoundingBox3D()))];
        List<Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Slabs.ISlabMark>> slabs = [.. elementJoinedMarkService.GetSlabElements().Where(x => x.GetBoundingBox3D().IsIntersecting(bar.GetBoundingBox3D()))];
        
        Domain.Models.Dimension.BarResult.BarResult barResultTemplate = new() {
            BarGuid = bar.Element.Guid,
            LoadCombinationGuid = loadCombinationGuid,
            ForceType = forceType
        };

        List<Domain.Models.Dimension.BarResult.BarResult> cuttingMoments = new List<Domain.Models.Dimension.BarResult.BarResult> { barResultTemplate.DeepCopy() };
        double momentValue = 0;

        for (int i = 0; i < intervals.Count; i++) {
            Common.Geometry.Point3D actPoint3D = bar.Get3DPointAtPlacement(intervals[i]);
            // Fixed stations copy FEM moments in the same way the force method copies FEM forces.
            if (IsPointFixed(actPoint3D, supports, slabs)) {
                if (!lineResults.Any(x => x.Placement.Equals(intervals[i]))) continue;

                switch (forceType) {
                    case Domain.DataTransferObject.Enums.ForceType.MomentX:
                        momentValue = lineResults.First(x => x.Placement.Equals(intervals[i])).Moment.X;
                        cuttingMoments.Add(BarResult(barResultTemplate, intervals[i], momentValue));
                        momentValue = lineResults.Last(x => x.Placement.Equals(intervals[i])).Moment.X;
                        cuttingMoments.Add(BarResult(barResultTemplate, intervals[i], momentValue));
                        break;
                    case Domain.DataTransferObject.Enums.ForceType.MomentY:
                        momentValue = lineResults.First(x => x.Placement.Equals(intervals[i])).Moment.Y;
                        cuttingMoments.Add(BarResult(barResultTemplate, intervals[i], momentValue));
                        momentValue = lineResults.Last(x => x.Placement.Equals(intervals[i])).Moment.Y;
                        cuttingMoments.Add(BarResult(barResultTemplate, intervals[i], momentValue));
                        break;
                    case Domain.DataTransferObject.Enums.ForceType.MomentZ:
                        momentValue = lineResults.First(x => x.Placement.Equals(intervals[i])).Moment.Z;
                        cuttingMoments.Add(BarResult(barResultTemplate, intervals[i], momentValue));
                        momentValue = lineResults.Last(x => x.Placement.Equals(intervals[i])).Moment.Z;
                        cuttingMoments.Add(BarResult(barResultTemplate, intervals[i], momentValue));
                        break;
                }

                continue;
            }
            Domain.Models.Dimension.BarResult.BarResult localCuttingMoment = barResultTemplate.DeepCopy();
            // The name filter keeps pieces whose load type name appears in the force type name,
            // e.g. Moment inside MomentY.
            IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> localLineLoads = dividedJoinedLineLoads.Where(x => forceType.ToString().Contains(x.LoadType.ToString())).Where(x => GetLoadPlacement(bar, x.End).Equals(intervals[i]));
            switch (forceType) {
                case Domain.DataTransferObject.Enums.ForceType.MomentX:
                    momentValue -= localLineLoads.Sum(x => x.GetResultantVector().X);
                    break;
                case Domain.DataTransferObject.Enums.ForceType.MomentY:
                    if (i > 0) {
                        // The last shear point at the previous station is its right-hand value;
                        // when the previous station has none (a fixed station with no FEM result),
                        // the loop steps back one station at a time.
                        Domain.Models.Dimension.BarResult.BarResult barResult1 = barResults.LastOrDefault(x => x.Placement.Equals(intervals[i - 1]));
                        int j = 1;
                        while (barResult1 == null) {
                            barResult1 = barResults.LastOrDefault(x => x.Placement.Equals(intervals[i - 1 - j]));
                            j++;
                        }
                        // The first match at this station is the left-hand shear value, because
                        // the rounded left point was added before the right one.
                        Domain.Models.Dimension.BarResult.BarResult barResult2 = barResults.First(x => x.Placement.Equals(intervals[i]));
                        // Trapezoid area of the shear diagram over the segment. Example: V1 = 4 at
                        // 0.2 and V2 = 6 at 0.3 give (6 + 4) / 2 * 0.1 = 0.5, added to the moment.
                        momentValue += (barResult2.Value + barResult1.Value) / 2 * (barResult2.Placement - barResult1.Placement);
                    }
                    momentValue += localLineLoads.Sum(x => x.GetResultantVector().Y);
                    break;
                case Domain.DataTransferObject.Enums.ForceType.MomentZ:
                    if (i > 0) {
                        Domain.Models.Dimension.BarResult.BarResult barResult1 = barResults.LastOrDefault(x => x.Placement.Equals(intervals[i - 1]));
                        int j = 1;
                        while (barResult1 == null) {
                            barResult1 = barResults.LastOrDefault(x => x.Placement.Equals(intervals[i - 1 - j]));
                            j++;
                        }
                        Domain.Models.Dimension.BarResult.BarResult barResult2 = barResults.First(x => x.Placement.Equals(intervals[i]));
                        // Same trapezoid area as in the MomentY case, subtracted instead of added.
                        momentValue -= (barResult2.Value + barResult1.Value) / 2 * (barResult2.Placement - barResult1.Placement);
                    }
                    momentValue += localLineLoads.Sum(x => x.GetResultantVector().Z);
                    break;
            }
            // The left-hand moment point sits 1e-6 before the station, a larger offset than the
            // 1e-12 used for forces.
            localCuttingMoment.Placement = intervals[i] - 1 * Math.Pow(10, -6);
            localCuttingMoment.Value = momentValue;
            cuttingMoments.Add(localCuttingMoment);


            // Only moment-type point loads whose placement rounds to this station are applied.
            IEnumerable<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> localPointLoads = joinedPointLoads
                .Where(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Moment)
                .Where(x => GetLoadPlacement(bar, x.Placement).Equals(intervals[i]));
            // These are the sign-switched reactions from above; their moments are subtracted for
            // every moment type.
            IEnumerable<Domain.Models.Dimension.FEMResult.ILineResult> localLineResults = results.Where(x => x.Placement.Equals(intervals[i]));

            switch (forceType) {
                case Domain.DataTransferObject.Enums.ForceType.MomentX:
                    momentValue -= localPointLoads.Sum(x => x.GetResultantVector().X);
                    momentValue -= localLineResults.Sum(x => x.Moment.X);

                    break;
                case Domain.DataTransferObject.Enums.ForceType.MomentY:
                    momentValue += localPointLoads.Sum(x => x.GetResultantVector().Y);
                    momentValue -= localLineResults.Sum(x => x.Moment.Y);


                    break;
                case Domain.DataTransferObject.Enums.ForceType.MomentZ:
                    momentValue += localPointLoads.Sum(x => x.GetResultantVector().Z);
                    momentValue -= localLineResults.Sum(x => x.Moment.Z);

                    break;

            }
            localCuttingMoment = barResultTemplate.DeepCopy();
            localCuttingMoment.Placement = intervals[i];
            localCuttingMoment.Value = momentValue;
            cuttingMoments.Add(localCuttingMoment);
        }
        // Like the force diagram, the list ends with a zero at the last station.
        cuttingMoments.Add(BarResult(barResultTemplate, intervals.Last(), 0));
        return cuttingMoments;
    }

    /// <summary>
    /// Copies the template so output points never share one instance; used for both force and
    /// moment values.
    /// </summary>
    private Domain.Models.Dimension.BarResult.BarResult BarResult(Domain.Models.Dimension.BarResult.BarResult barResultTemplate, double placement, double shearForceValue) {
        Domain.Models.Dimension.BarResult.BarResult tmpResult = barResultTemplate.DeepCopy();
        tmpResult.Placement = placement;
        tmpResult.Value = shearForceValue;
        return tmpResult;
    }

    /// <summary>
    /// A station counts as fixed when it lies on the segment of any given line support (tested with
    /// the precision argument 6) or on any given slab; point supports are not checked here.
    /// </summary>
    private bool IsPointFixed(Common.Geometry.Point3D actPoint3D, IEnumerable<Domain.Models.Dimension.Support.ILineSupport> lineSupports, IEnumerable<Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Slabs.ISlabMark>> slabs) {
        if (lineSupports.Any(lineSupport => lineSupport.Get3DLineSegment().IsOnSegment(actPoint3D, 6))) return true;
        if (slabs.Any(elementDefinition => elementDefinition.IsPointOnElement(actPoint3D))) return true;
        return false;
    }

    /// <summary>
    /// Stations join an even grid, point-load positions, line-load start and end positions and
    /// reaction placements, all as distances from the bar's placement point. They are rounded to 6
    /// decimals, duplicates are removed and the list is sorted. Example: length 10, divisions 4, a
    /// point load at 3 and a reaction at 7.5 give 0, 2.5, 3, 5, 7.5, 10.
    /// </summary>
    private List<double> CalculateIntervals(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, IEnumerable<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> pointLoads, IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> lineLoads, IEnumerable<Domain.Models.Dimension.FEMResult.ILineResult> reactions) {
        List<double> point = [.. pointLoads.Select(x => x.Placement.LengthToPoint(bar.Element.Placement))];
        List<double> line = [.. lineLoads.Select(x => x.Start.LengthToPoint(bar.Element.Placement))];
        line.AddRange(lineLoads.Select(x => x.End.LengthToPoint(bar.Element.Placement)));
        double lineLength = bar.Mark.GetLength();

        List<double> intervals = [.. Range(0, lineLength, lineLength / divisions)];
        intervals.AddRange(point);
        intervals.AddRange(line);
        intervals.AddRange(reactions.Select(x => x.Placement));
        // Rounding before Distinct merges grid values with load positions that differ only by
        // floating-point noise, e.g. 0.30000000000000004 and 0.3.
        return [.. intervals.Select(x => x.Round(6)).Distinct().OrderBy(x => x)];
    }

    /// <summary>
    /// Yields min, min + step and so on while not past max, then max itself if the counter did not
    /// end exactly one step beyond it. Example: Range(0, 2.5, 1) yields 0, 1, 2, 2.5; Range(0, 2,
    /// 1) yields only 0, 1, 2, because the counter ends at exactly 3.
    /// </summary>
    public IEnumerable<double> Range(double min, double max, double step) {
        double i = min;
        while (i <= max) {
            yield return i;
            i += step;
        }
        if (i != max + step) {
            yield return max;
        }
    }


    /// <summary>
    /// Cuts every joined line load of the matching type into pieces between consecutive stations,
    /// so each piece starts and ends on stations; pieces take the original load's direction and
    /// type and the values SelectPart gives for that span.
    /// </summary>
    private List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> GetDividedLineLoads(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, IReadOnlyList<double> intervals, IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> joinedLineLoads, Domain.DataTransferObject.Enums.ForceType forceType) {
        Common.Geometry.LineSegment3D barLine = bar.TransformLocalToGlobal(bar.Mark.GetLineSegment());
        Common.Geometry.Point3D direction = barLine.Get3DDirection();
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> localLineLoad = [];

        Common.Geometry.Point3D startPoint = barLine.Point1;
        for (int i = 1; i < intervals.Count; i++) {
            // End of the current segment: the bar's first point moved along the bar direction
            // scaled by the station value.
            Common.Geometry.Point3D endPoint = barLine.Point1.DeepCopy().Add(direction.DeepCopy().Scale(intervals[i]));
            if (joinedLineLoads.Any()) {
                foreach (Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D lineLoad in joinedLineLoads) {
                    Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D tmp = new Domain.Models.Dimension.Loads.LineLoad.LineLoad3D() {
                        LoadType = forceType.ToString().Contains("Force") ? Domain.DataTransferObject.Enums.LoadType.Force : Domain.DataTransferObject.Enums.LoadType.Moment,
                        AssignedToElementGuid = bar.Element.Guid,
                        Start = startPoint,
                        End = endPoint
                    };
                    if (lineLoad.LoadType != tmp.LoadType) continue;

                    // SelectPart is called on a DeepCopy, leaving the joined load itself for the
                    // following segments.
                    Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D dividedLineLoad = lineLoad.DeepCopy().SelectPart(startPoint, endPoint);

                    // Zero-length pieces add nothing to the diagram and are dropped.
                    if (dividedLineLoad.Start.DeepCopy().Equals(dividedLineLoad.End.DeepCopy())) continue;
                    tmp.Direction = dividedLineLoad.Direction;
                    tmp.LoadType = dividedLineLoad.LoadType;
                    // Values are added onto a fresh piece for each load and segment, so several
                    // loads over one segment stay separate pieces and are summed at the station
                    // later.
                    tmp.StartValue += dividedLineLoad.StartValue;
                    tmp.EndValue += dividedLineLoad.EndValue;

                    if (tmp.Direction is null) continue;
                    localLineLoad.Add(tmp);
                }
            }
            // The next segment starts where this one ended, whether or not any load was cut.
            startPoint = endPoint;
        }
        return localLineLoad;
    }

    /// <summary>
    /// Collects line loads and cover line loads assigned to the bar plus its dead load, joins them
    /// for the combination and rotates their directions by the inverse of the bar's quaternion into
    /// the bar's local axes.
    /// </summary>
    private List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> GetJoinedLineLoads(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, Guid loadCombinationGuid) {
        Common.Geometry.Quaternion barQuaternion = bar.Element.Quaternion.DeepCopy().Inverse();
        IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> deadLineLoad = new List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D>();
        // Bars of type FictitiousBar get no dead load.
        if (bar.Mark.Type != Domain.DataTransferObject.Enums.ElementType.FictitiousBar) {
            deadLineLoad = barService.GetDeadLoads(bar.CastElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarMark>());
        }

        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> lineLoads = [.. unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid)];
        IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> coverLineLoads = unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid);
        lineLoads.AddRange(deadLineLoad);
        lineLoads.AddRange(coverLineLoads);
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> joinedLines = [.. JoinedLoads.LineLoads(lineLoads, loadCombinationGuid).Select(x => x.DeepCopy())];
        // The rotation is applied to the DeepCopy results, not to the joined loads themselves.
        joinedLines.ForEach(x => x.Direction.Rotate(barQuaternion));
        return joinedLines;
    }

    /// <summary>
    /// Works like the line-load version for point and cover point loads, without dead load, and
    /// then drops loads that sit on a point support.
    /// </summary>
    private List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> GetJoinedPointLoads(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, Guid loadCombinationGuid) {
        Common.Geometry.Quaternion barQuaternion = bar.Element.Quaternion.DeepCopy().Inverse();
        List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> pointLoads = [.. unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid)];
        IEnumerable<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> coverPointLoads = unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid);
        pointLoads.AddRange(coverPointLoads);
        List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> joinedPoints = [.. JoinedLoads.PointLoads(pointLoads, loadCombinationGuid).Select(x => x.DeepCopy())];
        joinedPoints.ForEach(x => x.Direction.Rotate(barQuaternion));
        joinedPoints = RemovePointLoadsAtSupports(joinedPoints);
        return joinedPoints;
    }

    private List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> RemoveLineLoadsAtSupports(List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> joinedLineLoads) {
        List<Domain.Models.Dimension.Support.ILineSupport> lineSupports = [.. unitOfWork.LineSupportRepository.GetAll()];
        List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> localLines = [];

        foreach (Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D joinedLineLoad in joinedLineLoads) {
            List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> lineLoads = [joinedLineLoad];
            foreach (Domain.Models.Dimension.Support.ILineSupport lineSupport in lineSupports) {
                int count = lineLoads.Count;
                for (int i = 0; i < count; i++) {
                    List<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> tmp = [.. lineLoads[i].RemovePartOfLineLoad(lineSupport.Get3DLineSegment())];
                    lineLoads.AddRange(tmp);
                }
                lineLoads.RemoveRange(0, count);
            }
            localLines.AddRange(lineLoads);
        }
        return localLines;
    }

    /// <summary>
    /// A load is dropped when its placement equals any point support position, as decided by
    /// Point3D.Equals.
    /// </summary>
    private List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> RemovePointLoadsAtSupports(List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> pointLoads) {
        List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> retPointLoads = [];
        List<Domain.Models.Dimension.Support.IPointSupport> pointSupports = [.. unitOfWork.PointSupportRepository.GetAll()];
        foreach (Domain.Models.Dimension.Loads.PointLoad.IPointLoad pointLoad in pointLoads) {
            if (pointSupports.Where(x => x.Position.DeepCopy().Equals(pointLoad.Placement.DeepCopy())).Any()) continue;
            retPointLoads.Add(pointLoad);
        }
        return retPointLoads;
    }

    /// <summary>
    /// Changes the passed reaction objects in place. Each reaction placement becomes a global point
    /// along the bar; where it meets a point load, the load's resultant is folded into the reaction
    /// with the sign opposite to the one GetCuttingForces uses for that load, so adding both at the
    /// station does not count the load twice.
    /// </summary>
    private void RemovePointLoadsFromLineResult(IEnumerable<Domain.Models.Dimension.FEMResult.ILineResult> lineResults, IEnumerable<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> pointLoadsOnBar, Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar) {
        Common.Geometry.Point3D start = bar.Element.Placement;
        // The far end is the mark edge's end point transformed into global coordinates with the
        // bar's quaternion and placement.
        Common.Geometry.Point3D end = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
        Common.Geometry.Point3D direction = new Common.Geometry.Point3D(start, end).ConvertToUnitVector();

        foreach (Domain.Models.Dimension.FEMResult.ILineResult lineResult in lineResults) {
            Common.Geometry.Point3D lineResultPlacement = start.DeepCopy().Add(direction.DeepCopy().Scale(lineResult.Placement));
            // A reaction at the bar's end point is left unchanged.
            if (lineResultPlacement.Equals(end)) continue;
            foreach (Domain.Models.Dimension.Loads.PointLoad.IPointLoad pointLoadOnBar in pointLoadsOnBar) {
                if (!lineResultPlacement.Equals(pointLoadOnBar.Placement)) continue;

                Common.Geometry.Point3D localCuttingForce = pointLoadOnBar.GetResultantVector();

                switch (pointLoadOnBar.LoadType) {
                    case Domain.DataTransferObject.Enums.LoadType.Force:
                        lineResult.Force.X += localCuttingForce.X;
                        lineResult.Force.Y -= localCuttingForce.Y;
                        lineResult.Force.Z -= localCuttingForce.Z;
                        break;
                    case Domain.DataTransferObject.Enums.LoadType.Moment:
                        lineResult.Moment.X += localCuttingForce.X;
                        lineResult.Moment.Y -= localCuttingForce.Y;
                        lineResult.Moment.Z -= localCuttingForce.Z;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Distance from the bar's placement point to a load point, rounded to 6 decimals so it can be
    /// compared with station values by Equals; e.g. 2.4999999997 becomes 2.5.
    /// </summary>
    private double GetLoadPlacement(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, Common.Geometry.Point3D point) { 
        return bar.Element.Placement.LengthToPoint(point).Round(6);
    }
}
