/*
 * Builds one DataTable of extreme forces and moments along each edge of the selected FEM shells
 * and inserts it as a worksheet table. For each calculated load-combination type, GetTable fetches
 * the maximum results over all combinations of that type. Then, for each shell and each edge, it
 * adds rows for every force type and extremum type, once as a resultant and once as a line
 * distribution. Row and GetValue read fields that the loop sets (shell, lineIndex, edge endpoints,
 * edge connection), so they are only correct inside it. The remaining helpers map enum values to
 * localized labels, axis letters and units.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Math;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Math;
using Common.Language.Mechanics;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Excel;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PrefabPrint.Services.EnumConverters.Loads;

namespace PrefabPrint.Excel.MaximumValues
{
    public class MaximumDimensionResultExcel : IWorkSheetBuilder
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly MathLanguage mathLanguage = new MathLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ExcelLanguage excelLanguage = new ExcelLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();
        private readonly ExtremumStringConverter extremumStringConverter = new ExtremumStringConverter();

        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Per-edge state set in GetTable before rows are built: edge endpoints in global
        /// coordinates, the current shell, the edge position and its edge connection.
        /// </summary>
        private Point3D start;
        private Point3D end;
        private IElementDefinition<ICoverMark> shell;
        private int lineIndex;
        private IEdgeConnection edgeConnectionType;

        public MaximumDimensionResultExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
        {
            ws.Cell(rowIndex, inputColumnIndex).InsertTable(GetTable("max", shellGuids.ToList()).AsEnumerable(), ws.Name);

            // Offsets 11 to 16 are the columns x1, y1, z1, x2, y2 and z2 (Guid is offset 0). In
            // their header cells every character after the first is subscripted, so "x1" shows the
            // 1 as a subscript.
            for (var c = inputColumnIndex + 11; c < inputColumnIndex + 11 + 6; c++)
            {
                ws.Cell(rowIndex, c).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            }

            ws.Columns().AdjustToContents();
        }

        private DataTable GetTable(string tableName, IList<Guid> selection)
        {
            var table = new DataTable() { TableName = tableName };

            table.Columns.Add("Guid", typeof(Guid));
            table.Columns.Add(elementTypesLanguage.Element.UppercaseFirst() + " " + defaultLanguage.Name, typeof(string));
            // Falls back to an empty column name when the localized label is null.
            table.Columns.Add(excelLanguage.LineIndex ?? "", typeof(int));
            table.Columns.Add(defaultLanguage.EdgeConnection + " " + defaultLanguage.Name, typeof(string));
            table.Columns.Add(mathLanguage.ExtremumType.UppercaseFirst(), typeof(string));
            table.Columns.Add(mechanicsLanguage.Force.UppercaseFirst() + " " + defaultLanguage.Type, typeof(string));
            table.Columns.Add(mechanicsLanguage.Force.UppercaseFirst() + " " + geometryLanguage.Direction, typeof(string));
            table.Columns.Add(defaultLanguage.Value.UppercaseFirst(), typeof(double));
            table.Columns.Add(defaultLanguage.Unit.UppercaseFirst(), typeof(string));
            table.Columns.Add(mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + defaultLanguage.Type, typeof(string));
            table.Columns.Add(mechanicsLanguage.LoadCombination.UppercaseFirst(), typeof(string));
            table.Columns.Add("x1", typeof(double));
            table.Columns.Add("y1", typeof(double));
            table.Columns.Add("z1", typeof(double));
            table.Columns.Add("x2", typeof(double));
            table.Columns.Add("y2", typeof(double));
            table.Columns.Add("z2", typeof(double));

            // The outer loop runs once per calculated load-combination type, so every edge appears
            // once for each type.
            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesCalculated())
            {
                var allLoadCombinations = loadCombinationService.GetAllLoadCombinationsCalculatedByType(loadCombinationType)
                    .Select(x => x.Guid).ToList();
                // Results cover every selected shell and every combination of the current type,
                // and are then read per shell through GetElement.
                var max = unitOfWork.DimensionResultRepository.GetMaximumResult(selection, allLoadCombinations);

                foreach (var guid in selection)
                {
                    // Uses the FEM shell list, and First throws if no element has this Guid.
                    shell = elementJoinedMarkService.GetFEMShellElements().First(x => x.Element.Guid == guid);
                    IDimensionElementResultValueSelector elementMax = max.GetElement(guid);
                    lineIndex = 0;
                    // The edge count comes from the last Force result's line index plus one. For
                    // example, a last index of 3 gives edges 0 to 3. This assumes the results are
                    // ordered by line index; a shell without results gives no rows.
                    while (lineIndex < elementMax.GetResults(ForceType.ForceX).LastOrDefault()?.GetLineIndex() + 1)
                    {
                        var edge = shell.Mark.Geometry.GetEdge(lineIndex);
                        // The first and last points of the edge are moved from the shell's local
                        // frame to global coordinates with its quaternion and placement, then
                        // rounded to 6 decimals.
                        start = edge.Points.First().TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement).Round(6);
                        end = edge.Points.Last().TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement).Round(6);
                        edgeConnectionType = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

                        // If ForceType has only the six members the switches below handle, and
                        // ExtremumType only the three that GetValue handles, each edge gives 2 × 6
                        // × 3 = 36 rows.
                        foreach (ForceType forceType in Enum.GetValues(typeof(ForceType)))
                        {
                            foreach (ExtremumType extremumType in Enum.GetValues(typeof(ExtremumType)))
                            {
                                table.Rows.Add(Row(elementMax, true, loadCombinationType, extremumType, forceType));
                                table.Rows.Add(Row(elementMax, false, loadCombinationType, extremumType, forceType));
                            }
                        }
                        lineIndex++;
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Returns null when the repository gives no combination for the Guid.
        /// </summary>
        private string GetLoadCombinationName(Guid loadCombinationGuid)
        {
            var loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            return loadCombination?.Name;
        }

        /// <summary>
        /// The array order must match the column order added in GetTable, from Guid through z2.
        /// </summary>
        private object[] Row(IDimensionElementResultValueSelector elementResult, bool isResultant,
            LoadCombinationType loadCombinationType, ExtremumType extremumType, ForceType forceType)
        {
            GuidValue value = GetValue(elementResult, isResultant, extremumType, forceType);

            return new object[] { shell.Element.Guid, shell.Element.Name, lineIndex, edgeConnectionType.Name, extremumStringConverter.GetExtremumTypeString(extremumType),
                GetForceTypeString(forceType, isResultant), GetForceDirection(forceType), value.Value.Round(6), GetUnit(forceType, isResultant),
                loadCombinationStringConverter.GetLoadCombinationTypeName(loadCombinationType), GetLoadCombinationName(value.Guid), start.X, start.Y, start.Z, end.X, end.Y, end.Z};
        }

        private GuidValue GetValue(IDimensionElementResultValueSelector elementResult, bool isResultant, ExtremumType extremumType, ForceType forceType)
        {
            // Indexes the result list by edge position, which assumes every force type has a
            // result for each edge that the ForceX count implies.
            var lineResult = elementResult.GetResults(forceType)[lineIndex];
            // The resultant selects extremes of the edge's total value, while the other branch
            // selects extremes of the per-length distribution.
            IMinMax<GuidValue> minMax = isResultant
                ? lineResult.MinMaxResultant()
                : lineResult.MinMaxLineDistributionValue();

            switch (extremumType)
            {
                case ExtremumType.MaximumAbsolute:
                    return minMax.GetAbsoluteMaximum();
                case ExtremumType.Maximum:
                    // A negative maximum is clamped to zero but keeps its combination Guid, so a
                    // maximum of -2.5 is reported as 0 with the same load-combination name.
                    return minMax.GetMaximum().Value < 0
                        ? new GuidValue { Guid = minMax.GetMaximum().Guid, Value = 0 }
                        : minMax.GetMaximum();
                case ExtremumType.Minimum:
                    return minMax.GetMinimum();
                default:
                    throw new ArgumentOutOfRangeException(nameof(extremumType), extremumType, null);
            }
        }

        /// <summary>
        /// Forces and moments about the same axis share a letter, so ForceY and MomentY both give
        /// "Y".
        /// </summary>
        private static string GetForceDirection(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                case ForceType.MomentX:
                    return "X";
                case ForceType.ForceY:
                case ForceType.MomentY:
                    return "Y";
                case ForceType.ForceZ:
                case ForceType.MomentZ:
                    return "Z";
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        /// <summary>
        /// Combines the localized resultant or line-distribution word with force or moment, with
        /// the first letter made upper case.
        /// </summary>
        private string GetForceTypeString(ForceType forceType, bool isResultant)
        {

            var type = (forceType) switch
            {
                ForceType.ForceX => mechanicsLanguage.Force,
                ForceType.ForceY => mechanicsLanguage.Force,
                ForceType.ForceZ => mechanicsLanguage.Force,
                ForceType.MomentX => mechanicsLanguage.Moment,
                ForceType.MomentY => mechanicsLanguage.Moment,
                ForceType.MomentZ => mechanicsLanguage.Moment,
                _ => throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null)
            };

            return isResultant
                ? mechanicsLanguage.Resultant.UppercaseFirst() + " " + type
                : mechanicsLanguage.LineDistribution.UppercaseFirst() + " " + type;
        }

        /// <summary>
        /// Line-distribution values are per metre of edge, so a force is in kN as a resultant and
        /// in kN/m as a distribution, and a moment is in kNm or kNm/m.
        /// </summary>
        private static string GetUnit(ForceType forceType, bool isResultant)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                case ForceType.ForceY:
                case ForceType.ForceZ:
                    return isResultant ? "kN" : "kN/m";
                case ForceType.MomentX:
                case ForceType.MomentY:
                case ForceType.MomentZ:
                    return isResultant ? "kNm" : "kNm/m";
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }
    }
}
