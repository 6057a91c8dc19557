/*
 * Writes analysis results to tab-separated text reports, one file per call, each opened with a
 * StreamWriter that creates the file or overwrites it at the given path. The report methods first
 * read the load combination's name through the unit of work. They then collect result pieces by
 * kind in fixed passes, so rows come out grouped in a set order, and write values with three
 * decimals. Element names come from the element repository through each piece's ShellBarId, so
 * every piece that is written needs a matching element there. Three methods set the calling
 * thread's culture to en-US; the others format with the thread's current culture, so calling one
 * of those three first changes how numbers look in later reports on the same thread.
 */
#region

using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

#endregion

namespace PrefabPrint.Converters.FEMDesignResults.WriteElementFile
{
    /// <summary>
    /// Holds the unit of work and element service that the instance report methods use to resolve
    /// load-combination names, element names, slab and bar marks, and connection kinds; the two
    /// static methods use neither.
    /// </summary>
    public class WriteElementFile
    {
        /// <summary>
        /// Source of the load combination, element, slab and bar repositories read by the instance
        /// report methods.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Used only by WriteLineConnectionResult, to classify each line-connection piece by the
        /// kind of element it belongs to.
        /// </summary>
        private readonly IElementService elementService;

        /// <summary>
        /// Stores both dependencies without checking them, so a null argument surfaces only when a
        /// report method first reads it.
        /// </summary>
        public WriteElementFile(IUnitOfWork unitOfWork, IElementService elementService)

        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
        }

        /// <summary>
        /// Writes a title, a column header and one row per node, with its id and X, Y, Z
        /// coordinates, in list order; coordinates use default numeric formatting in the current
        /// culture, so precision is not fixed.
        /// </summary>
        public void WriteNodeList(List<Node> nodes, string filename)
        {
            using (var sw = new StreamWriter(filename))
            {
                sw.WriteLine("Nodes:");
                sw.WriteLine("No\tX\tY\tZ");

                // An empty list yields a file holding only the two header lines.
                foreach (var node in nodes)
                {
                    sw.WriteLine($"{node.Id}\t{node.Coordinate.X}\t{node.Coordinate.Y}\t{node.Coordinate.Z}");
                }
            }
        }

        /// <summary>
        /// Writes one row per element holding its id, its element type and its node serial numbers
        /// separated by spaces, in list order.
        /// </summary>
        public static void WriteElementList(List<Element> elements, string filename)
        {
            using (var sw = new StreamWriter(filename))
            {
                sw.WriteLine("LoadCombinationRepository:");
                sw.WriteLine("Element\tNodes:");

                foreach (var element in elements)
                {
                    var nodes = string.Empty;
                    // Node numbers are joined with a trailing space, so each list ends in a space.
                    for (var i = 0; i < element.NumberOfNodes; i++)
                    {
                        // For an element with three nodes numbered 4, 7 and 9, the column reads "4
                        // 7 9 "; NumberOfNodes must not exceed the length of
                        // SerialNumberOfNodeList.
                        nodes = nodes + element.SerialNumberOfNodeList[i] + " ";
                    }
                    sw.WriteLine($"{element.Id}\t{element.ElementType}\t{nodes}");
                }
            }
        }
        /// <summary>
        /// For each matching result, writes a heading and then one block of labelled values per
        /// force entry, each block ended by a blank line; values use the current culture's default
        /// formatting.
        /// </summary>
        public static void WriteElementResult(List<ElementResult> elementResults, string filename)
        {
            using (var sw = new StreamWriter(filename))
            {
                foreach (var elementResult in elementResults)
                {
                    // Only the elements with ids 216, 348, 381 and 414 are written, each with
                    // every force entry; all other results are skipped.
                    if (elementResult.Element.Id == 216)
                    {
                        sw.WriteLine("Element 216 - Shell:");
                        // Shell entries are printed as membrane forces first, then moments, then
                        // shear values, in the order Nx, Ny, Nxy, Mx, My, Mxy, Vx, Vy.
                        foreach (var internalForce in elementResult.ShearForcesShell)
                        {
                            sw.WriteLine("Nx = {0}", internalForce.Nx);
                            sw.WriteLine("Ny = {0}", internalForce.Ny);
                            sw.WriteLine("Nxy = {0}", internalForce.Nxy);
                            sw.WriteLine("Mx = {0}", internalForce.Mx);
                            sw.WriteLine("My = {0}", internalForce.My);
                            sw.WriteLine("Mxy = {0}", internalForce.Mxy);
                            sw.WriteLine("Vx = {0}", internalForce.Vx);
                            sw.WriteLine("Vy = {0}", internalForce.Vy);
                            sw.WriteLine("");
                        }

                    }
                    // The checks are separate ifs rather than else-if, but one Id can match only
                    // one value, so each result lands in at most one block.
                    if (elementResult.Element.Id == 348)
                    {
                        sw.WriteLine("Element 348 - LineConnection:");
                        // For a line connection, the Rx, Ry and Rz labels carry Force X, Y and Z,
                        // and Mx, My and Mz carry Moment X, Y and Z.
                        foreach (var lineConnectionForce in elementResult.ShearForces)
                        {
                            sw.WriteLine("Rx = {0}", lineConnectionForce.Force.X);
                            sw.WriteLine("Ry = {0}", lineConnectionForce.Force.Y);
                            sw.WriteLine("Rz = {0}", lineConnectionForce.Force.Z);
                            sw.WriteLine("Mx = {0}", lineConnectionForce.Moment.X);
                            sw.WriteLine("My = {0}", lineConnectionForce.Moment.Y);
                            sw.WriteLine("Mz = {0}", lineConnectionForce.Moment.Z);
                            sw.WriteLine("");
                        }
                    }
                    if (elementResult.Element.Id == 381)
                    {
                        sw.WriteLine("Element 381 - LineConnection:");
                        foreach (var lineConnectionForce in elementResult.ShearForces)
                        {
                            sw.WriteLine("Rx = {0}", lineConnectionForce.Force.X);
                            sw.WriteLine("Ry = {0}", lineConnectionForce.Force.Y);
                            sw.WriteLine("Rz = {0}", lineConnectionForce.Force.Z);
                            sw.WriteLine("Mx = {0}", lineConnectionForce.Moment.X);
                            sw.WriteLine("My = {0}", lineConnectionForce.Moment.Y);
                            sw.WriteLine("Mz = {0}", lineConnectionForce.Moment.Z);
                            sw.WriteLine("");
                        }
                    }

                    // Uses the same connection layout as 348 and 381, but its heading names no
                    // element kind.
                    if (elementResult.Element.Id == 414)
                    {
                        sw.WriteLine("Element 414:");
                        foreach (var lineConnectionForce in elementResult.ShearForces)
                        {
                            sw.WriteLine("Rx = {0}", lineConnectionForce.Force.X);
                            sw.WriteLine("Ry = {0}", lineConnectionForce.Force.Y);
                            sw.WriteLine("Rz = {0}", lineConnectionForce.Force.Z);
                            sw.WriteLine("Mx = {0}", lineConnectionForce.Moment.X);
                            sw.WriteLine("My = {0}", lineConnectionForce.Moment.Y);
                            sw.WriteLine("Mz = {0}", lineConnectionForce.Moment.Z);
                            sw.WriteLine("");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For the given load combination, writes one group of rows per element in the repository,
        /// listing the displacement of each distinct node used by that element's shell, bar or
        /// connection pieces.
        /// </summary>
        public void WriteNodalDisplacementResult(LoadCombinationResult loadCombinationResult, string filename)
        {
            using (var sw = new StreamWriter(filename))
            {
                // The name is read once and reused both in the title and in the last column of
                // every row.
                var loadComb = this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name;
                sw.WriteLine("Nodal displacements, Load comb.: " + loadComb + " - for selected objects");
                sw.WriteLine("ID\tNode\tex\tey\tez\tfix\tfiy\tComb.");
                // The rows scale movements by 1000 to match the [mm] unit and multiply rotations
                // by 180/π, turning radians into degrees; only the X and Y rotations are written.
                sw.WriteLine("[-]\t[-]\t[mm]\t[mm]\t[mm]\t[ ]\t[ ]\t[-]");

                // One block is written per element in the repository, including elements with no
                // matching results, which add no rows.
                foreach (var element in this.unitOfWork.ElementRepository.GetAll())
                {
                    // The list is rebuilt for each element, so a group holds only that element's
                    // nodes.
                    var nodeResults = new List<NodeResult>();

                    foreach (var elementResult in loadCombinationResult.ElementResults)
                    {
                        // Only shell, bar and line-connection pieces are gathered; a piece counts
                        // toward an element when its ShellBarId equals that element's Guid.
                        if (elementResult.Element.IsElementOfType(FEMDesignResults.AnalysisResults.Enums.ElementType.Shell)
                            || elementResult.Element.IsElementOfType(FEMDesignResults.AnalysisResults.Enums.ElementType.Bar)
                            || elementResult.Element.IsElementOfType(FEMDesignResults.AnalysisResults.Enums.ElementType.LineConnection))
                        {
                            if (elementResult.Element.ShellBarId == element.Guid)
                            {
                                for (var i = 0; i < elementResult.Element.NumberOfNodes; i++)
                                {
                                    // SerialNumberOfNodeList holds 1-based node numbers, and
                                    // NodeResults is indexed from zero, so node 1 maps to
                                    // NodeResults[0]; any other ordering of NodeResults misreads
                                    // nodes.
                                    var nodeResult = loadCombinationResult.NodeResults[elementResult.Element.SerialNumberOfNodeList[i] - 1];
                                    // Contains prevents nodes shared by several shell, bar or
                                    // connection pieces of the same element from being printed
                                    // twice.
                                    if (!nodeResults.Contains(nodeResult))
                                    {
                                        nodeResults.Add(nodeResult);
                                    }
                                }
                            }
                        }
                    }

                    // Sorting by node id gives each element a stable row order, whatever order the
                    // pieces were stored in.
                    nodeResults.Sort((x, y) => x.Node.Id.CompareTo(y.Node.Id));

                    // An element with no matching pieces has an empty list and writes nothing, not
                    // even its name.
                    foreach (var nodeResult in nodeResults)
                    {
                        // The first row carries the element name with suffix ".1"; later rows
                        // start with a tab so the name column stays blank, as in a grouped table.
                        if (nodeResult == nodeResults.First())
                        {
                            // Example: a movement X of 0.0025 prints as 2.500, and a rotation X of
                            // 0.01 prints as 0.573 (0.01 × 180 / π ≈ 0.57296); the decimal mark
                            // follows the thread's current culture, which this method does not
                            // set.
                            sw.WriteLine($"{element.Name}.1\t" +
                                         $"{nodeResult.Node.Id}\t" +
                                         $"{nodeResult.NodeDisplacement.Movement.X * 1000:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Movement.Y * 1000:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Movement.Z * 1000:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Rotation.X * 180 / Math.PI:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Rotation.Y * 180 / Math.PI:F3}\t" +
                                         $"{loadComb}");
                        }
                        else
                        {
                            sw.WriteLine($"\t{nodeResult.Node.Id}\t" +
                                         $"{nodeResult.NodeDisplacement.Movement.X * 1000:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Movement.Y * 1000:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Movement.Z * 1000:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Rotation.X * 180 / Math.PI:F3}\t" +
                                         $"{nodeResult.NodeDisplacement.Rotation.Y * 180 / Math.PI:F3}\t" +
                                         $"{loadComb}");
                        }

                    }
                }

                // A single blank line ends the file after all groups.
                sw.WriteLine("");
            }
        }

        /// <summary>
        /// For the load combination, writes one row per shell piece that belongs to a floor (Plate)
        /// or roof slab, showing the piece's first node and its first set of shell forces.
        /// </summary>
        public void WriteShellInternalForceResult(LoadCombinationResult loadCombinationResult, string filename)
        {
            using (var sw = new StreamWriter(filename))
            {
                sw.WriteLine("Shells, Internal forces, Load comb.: " + this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " - for selected objects");
                // The header lists moments before membrane forces, and the row below writes Mx,
                // My, Mxy before Nx, Ny, Nxy.
                sw.WriteLine("ID\tElem\tNode\tMx'\tMy'\tMx'y'\tNx'\tNy'\tNx'y'\tTx'z'\tTy'z'");
                // Moment columns are per metre of width in kNm/m and force columns in kN/m; values
                // are written as stored, with no unit scaling.
                sw.WriteLine("[-]\t[-]\t[-]\t[kNm/m]\t[kNm/m]\t[kNm/m]\t[kN/m]\t[kN/m]\t[kN/m]\t[kN/m]\t[kN/m]");

                // Pieces are gathered first, so the two selection passes set the row order before
                // any row is written.
                var elementResults = new List<ElementResult>();

                // Floor shells are listed first and roof pieces second, so the order of these
                // loops sets the row order in the report.
                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    if (elementResult.Element.IsElementOfType(FEMDesignResults.AnalysisResults.Enums.ElementType.Shell))
                    {
                        // Each shell piece is resolved to its parent element through ShellBarId
                        // and then to its slab mark through MarkGuid; both lookups are repeated
                        // for every shell piece in each pass.
                        var element = this.unitOfWork.ElementRepository.Get(elementResult.Element.ShellBarId);
                        var mark = this.unitOfWork.SlabRepository.Get(element.MarkGuid);

                        // A shell whose slab mark is neither Plate nor Roof is left out of the
                        // report.
                        if (mark.Type == Domain.DataTransferObject.Enums.ElementType.Plate)
                        {
                            elementResults.Add(elementResult);
                        }
                    }
                }

                // This pass selects shell pieces whose slab mark is Roof, and the rows below read
                // ShearForcesShell from them.
                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    if (elementResult.Element.IsElementOfType(FEMDesignResults.AnalysisResults.Enums.ElementType.Shell))
                    {
                        var element = this.unitOfWork.ElementRepository.Get(elementResult.Element.ShellBarId);
                        var mark = this.unitOfWork.SlabRepository.Get(element.MarkGuid);

                        if (mark.Type == Domain.DataTransferObject.Enums.ElementType.Roof)
                        {
                            elementResults.Add(elementResult);
                        }
                    }
                }

                foreach (var elementResult in elementResults)
                {
                    // The parent element is fetched again here to read its name; the first entry's
                    // Vx and Vy fill the Tx'z' and Ty'z' columns, and the F3 values use the
                    // thread's current culture.
                    var elementName = this.unitOfWork.ElementRepository.Get(elementResult.Element.ShellBarId).Name;

                    // Only the first node and first shell-force entry of each piece are written,
                    // so every selected result needs at least one entry in ShearForcesShell.
                    sw.WriteLine($"{elementName}\t" +
                                 $"{elementResult.Element.Id}\t" +
                                 $"{elementResult.Element.SerialNumberOfNodeList[0]}\t" +
                                 $"{elementResult.ShearForcesShell[0].Mx:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].My:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].Mxy:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].Nx:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].Ny:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].Nxy:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].Vx:F3}\t" +
                                 $"{elementResult.ShearForcesShell[0].Vy:F3}");
                }
                // A blank line ends the table.
                sw.WriteLine("");
            }
        }

        /// <summary>
        /// For each edge of an edge beam, facade beam or core bar, writes one row per station along
        /// the edge with its position x and internal forces, grouped by bar kind.
        /// </summary>
        public void WriteBarInternalForceResult(LoadCombinationResult loadCombinationResult, string filename)
        {
            // The en-US culture makes the F3 values use a decimal point, so the tab-separated
            // columns parse the same on any machine. This sets the culture for the whole calling
            // thread, not only this method.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            using (var sw = new StreamWriter(filename))
            {
                // The combination name is looked up inline for the title and is not repeated in
                // the rows.
                sw.WriteLine("Bars, Internal forces, Load comb.: " + this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " - for selected objects");
                sw.WriteLine("ID\tx\tN\tTy'\tTz'\tMt\tMy'\tMz'");
                sw.WriteLine("[-]\t[m]\t[kN]\t[kN]\t[kN]\t[kNm]\t[kNm]\t[kNm]");

                // Edge results are gathered in kind order before writing; an edge of a bar with
                // any other mark type is dropped.
                var barsResults = new List<EdgeResult>();

                // Edge beams, facade beams and cores are collected in separate passes so that the
                // report is grouped by kind in that order; each pass looks up the element and its
                // bar mark again.
                foreach (var edgeResult in loadCombinationResult.BarEdgeResults)
                {
                    // Each edge result is tied to its element through ShellBarId and to a mark in
                    // BarRepository through MarkGuid, so every element here needs a bar mark.
                    var element = this.unitOfWork.ElementRepository.Get(edgeResult.ShellBarId);
                    var mark = this.unitOfWork.BarRepository.Get(element.MarkGuid);

                    if (mark.Type == Domain.DataTransferObject.Enums.ElementType.EdgeBeam)
                    {
                        barsResults.Add(edgeResult);
                    }
                }

                foreach (var edgeResult in loadCombinationResult.BarEdgeResults)
                {
                    var element = this.unitOfWork.ElementRepository.Get(edgeResult.ShellBarId);
                    var mark = this.unitOfWork.BarRepository.Get(element.MarkGuid);

                    if (mark.Type == Domain.DataTransferObject.Enums.ElementType.Facade_Beam)
                    {
                        barsResults.Add(edgeResult);
                    }
                }

                foreach (var edgeResult in loadCombinationResult.BarEdgeResults)
                {
                    var element = this.unitOfWork.ElementRepository.Get(edgeResult.ShellBarId);
                    var mark = this.unitOfWork.BarRepository.Get(element.MarkGuid);

                    if (mark.Type == Domain.DataTransferObject.Enums.ElementType.Core)
                    {
                        barsResults.Add(edgeResult);
                    }
                }

                foreach (var edgeResult in barsResults)
                {
                    var elementName = this.unitOfWork.ElementRepository.Get(edgeResult.ShellBarId).Name;
                    // EdgeIndex is zero-based, and the report numbers edges from 1.
                    var edgeNumber = edgeResult.EdgeIndex + 1;

                    // Stations are written in the order they are stored in NodeEdgeResults, not
                    // sorted by x.
                    foreach (var nodeEdgeResult in edgeResult.NodeEdgeResults)
                    {
                        // Reference equality against First marks the first station of an edge;
                        // that row carries the name while later rows leave the name column blank.
                        if (nodeEdgeResult == edgeResult.NodeEdgeResults.First())
                        {
                            // Ty', Tz', My' and Mz' are written with their signs flipped, while N
                            // and Mt keep theirs; for example, a Force.Y of 12.5 prints as
                            // -12.500, and the first station of edge index 0 of an element named
                            // W3 gets the ID W3.1.
                            sw.WriteLine($"{elementName}.{edgeNumber}\t" +
                                         $"{nodeEdgeResult.X:F3}\t" +
                                         $"{nodeEdgeResult.InternalForce.Force.X:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Force.Y:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Force.Z:F3}\t" +
                                         $"{nodeEdgeResult.InternalForce.Moment.X:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Moment.Y:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Moment.Z:F3}");
                        }
                        else
                        {
                            // Continuation rows start with a tab, so only the ID column is blank.
                            sw.WriteLine($"\t{nodeEdgeResult.X:F3}\t" +
                                         $"{nodeEdgeResult.InternalForce.Force.X:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Force.Y:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Force.Z:F3}\t" +
                                         $"{nodeEdgeResult.InternalForce.Moment.X:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Moment.Y:F3}\t" +
                                         $"{-nodeEdgeResult.InternalForce.Moment.Z:F3}");
                        }
                    }
                }
                // A blank line ends the table.
                sw.WriteLine("");
            }
        }

        /// <summary>
        /// For the load combination, writes three rows per line-connection piece, grouped by the
        /// kind of element the connection belongs to, with force and moment components followed by
        /// the Fr and Mr columns.
        /// </summary>
        public void WriteLineConnectionResult(LoadCombinationResult loadCombinationResult, string filename)
        {
            // As in the bar report, this makes the F3 columns use decimal points and leaves the
            // thread's culture changed after the method returns.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            using (var sw = new StreamWriter(filename))
            {
                sw.WriteLine("Line connection forces, Load comb.: " + this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " - for selected objects");
                sw.WriteLine("No.\tElem\tNode\tFx'\tFy'\tFz'\tMx'\tMy'\tMz'\tFr\tMr");
                sw.WriteLine("[-]\t[-]\t[-]\t[kN/m]\t[kN/m]\t[kN/m]\t[kNm/m]\t[kNm/m]\t[kNm/m]\t[kN/m]\t[kNm/m]");

                // Pieces are collected across the four passes below before any row is written.
                var elementResults = new List<ElementResult>();

                // Four passes set the report order: wall-to-wall, ground floor, floor, then roof
                // connections. A piece of any other kind is left out.
                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    // The piece's ElementType is compared directly, rather than through
                    // IsElementOfType as in the shell and bar reports.
                    if (elementResult.Element.ElementType == FEMDesignResults.AnalysisResults.Enums.ElementType.LineConnection)
                    {
                        // GetElementType classifies the connection by its ShellBarId; each of the
                        // four passes calls it again for every line-connection piece.
                        var type = this.elementService.GetElementType(elementResult.Element.ShellBarId);

                        if (type == Domain.DataTransferObject.Enums.ElementType.Wall2Wall)
                        {
                            elementResults.Add(elementResult);
                        }
                    }
                }

                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    if (elementResult.Element.ElementType == FEMDesignResults.AnalysisResults.Enums.ElementType.LineConnection)
                    {
                        var type = this.elementService.GetElementType(elementResult.Element.ShellBarId);

                        if (type == Domain.DataTransferObject.Enums.ElementType.GroundFloor)
                        {
                            elementResults.Add(elementResult);
                        }
                    }
                }

                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    if (elementResult.Element.ElementType == FEMDesignResults.AnalysisResults.Enums.ElementType.LineConnection)
                    {
                        var type = this.elementService.GetElementType(elementResult.Element.ShellBarId);

                        if (type == Domain.DataTransferObject.Enums.ElementType.Plate)
                        {
                            elementResults.Add(elementResult);
                        }
                    }
                }

                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    if (elementResult.Element.ElementType == FEMDesignResults.AnalysisResults.Enums.ElementType.LineConnection)
                    {
                        var type = this.elementService.GetElementType(elementResult.Element.ShellBarId);

                        if (type == Domain.DataTransferObject.Enums.ElementType.Roof)
                        {
                            elementResults.Add(elementResult);
                        }
                    }
                }

                foreach (var elementResult in elementResults)
                {
                    var elementName = this.unitOfWork.ElementRepository.Get(elementResult.Element.ShellBarId).Name;
                    // EdgeIndex is zero-based, so index 0 gives an ID ending in .CE.1; for an
                    // element named W3, that reads W3.CE.1.
                    var edgeNumber = elementResult.Element.EdgeIndex + 1;

                    // Each connection gets three rows: node list entry 0 with force 0, entry 2
                    // with force 2, and a row whose node column is 0 holding force 1. Every
                    // selected piece needs at least three node entries and three force entries.
                    sw.WriteLine($"{elementName}.CE.{edgeNumber}\t" +
                                 $"{elementResult.Element.Id}\t" +
                                 $"{elementResult.Element.SerialNumberOfNodeList[0]}\t" +
                                 $"{elementResult.ShearForces[0].Force.X:F3}\t" +
                                 $"{elementResult.ShearForces[0].Force.Y:F3}\t" +
                                 $"{elementResult.ShearForces[0].Force.Z:F3}\t" +
                                 $"{elementResult.ShearForces[0].Moment.X:F3}\t" +
                                 $"{elementResult.ShearForces[0].Moment.Y:F3}\t" +
                                 $"{elementResult.ShearForces[0].Moment.Z:F3}\t" +
                                 $"{elementResult.ShearForces[0].Force.Resultant():F3}\t" +
                                 $"{elementResult.ShearForces[0].Moment.Resultant():F3}");

                    // The second row leaves the ID and Elem columns empty.
                    sw.WriteLine($"\t\t{elementResult.Element.SerialNumberOfNodeList[2]}\t" +
                                 $"{elementResult.ShearForces[2].Force.X:F3}\t" +
                                 $"{elementResult.ShearForces[2].Force.Y:F3}\t" +
                                 $"{elementResult.ShearForces[2].Force.Z:F3}\t" +
                                 $"{elementResult.ShearForces[2].Moment.X:F3}\t" +
                                 $"{elementResult.ShearForces[2].Moment.Y:F3}\t" +
                                 $"{elementResult.ShearForces[2].Moment.Z:F3}\t" +
                                 $"{elementResult.ShearForces[2].Force.Resultant():F3}\t" +
                                 $"{elementResult.ShearForces[2].Moment.Resultant():F3}");

                    // The literal 0 fills the Node column, so force entries appear in the order 0,
                    // 2, 1 across the three rows.
                    sw.WriteLine($"\t\t0\t" +
                                 $"{elementResult.ShearForces[1].Force.X:F3}\t" +
                                 $"{elementResult.ShearForces[1].Force.Y:F3}\t" +
                                 $"{elementResult.ShearForces[1].Force.Z:F3}\t" +
                                 $"{elementResult.ShearForces[1].Moment.X:F3}\t" +
                                 $"{elementResult.ShearForces[1].Moment.Y:F3}\t" +
                                 $"{elementResult.ShearForces[1].Moment.Z:F3}\t" +
                                 $"{elementResult.ShearForces[1].Force.Resultant():F3}\t" +
                                 $"{elementResult.ShearForces[1].Moment.Resultant():F3}");
                }

                // A blank line ends the table.
                sw.WriteLine("");
            }
        }
        /// <summary>
        /// Only the title and the two header lines are written; no data rows follow.
        /// </summary>
        public void WriteLineConnectionResultant(LoadCombinationResult loadCombinationResult, string filename)
        {
            // The culture is still set here, so calling this method changes the thread's number
            // formatting even though it writes no numbers.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            using (var sw = new StreamWriter(filename))
            {
                // The load-combination lookup still runs to build the title, even though no data
                // rows follow.
                sw.WriteLine("Line connection, Resultants, Load comb.: " + this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " - for selected objects");
                sw.WriteLine("ID\tl/2\tFx'\tFy'\tFz'\tMx'\tMy'\tMz'");
                // The unit row leaves the ID column's unit blank, where the other reports mark it
                // [-].
                sw.WriteLine("\t[m]\t[kN]\t[kN]\t[kN]\t[kNm]\t[kNm]\t[kNm]");
            }
        }
    }
}
