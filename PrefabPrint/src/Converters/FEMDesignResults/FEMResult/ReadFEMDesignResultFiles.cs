/*
 * Finds FEM-Design result files in a temporary directory by a calculation id and decodes each
 * fixed-layout binary file into lists of model objects: raw integers, nodes, elements, element
 * types, load-combination settings, GUID strings, displacements, bar and shell internal forces,
 * and per-load-case cover results. GetId picks the id from the FD*.141 files. Each reader then
 * passes that id, a numeric extension and, for result files, a ResultType to GetFileName, which
 * builds the file name to look for. Readers return null when GetFileName finds no match. Most
 * loops advance a byte counter by a fixed record size until it reaches the stream length, so GetId
 * must run first and lists paired by index must follow the file's order.
 */
using Common.Geometry;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrefabPrint.Converters.FEMDesignResults.FEMResult
{
    /// <summary>
    /// Every member is static and the class holds no state, so the readers can be called in any
    /// order once an id is known.
    /// </summary>
    public class ReadFEMDesignResultFiles
    {
        /// <summary>
        /// Reads the whole file as consecutive 32-bit integers into DataItem, in file order. The
        /// byte counter steps by 4 per value, so a 12-byte file yields three integers. If the
        /// length is not a multiple of 4, the last ReadInt32 throws EndOfStreamException.
        /// </summary>
        public static ResultAnalysis ReadFile101(string femDesignTempDirectory, string femDesignId)
        {
            // GetFileName returns false when it finds a file, so the negated test enters the read
            // branch and a missing file falls through to null.
            if (!GetFileName(femDesignTempDirectory, femDesignId, "101", ResultType.NotDefined, out string newFileName))
            {
                ResultAnalysis data = new ResultAnalysis();

                // File.Open with only a FileMode opens the file for reading and writing without
                // sharing, so the open fails if another process holds the file.
                using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
                {
                    int pos = 0;
                    long length = b.BaseStream.Length;
                    while (pos < length)
                    {
                        data.DataItem.Add(b.ReadInt32());
                        pos += 4;
                    }
                }
                return data;
            }

            return null;
        }

        /// <summary>
        /// Reads 24-byte records of three doubles as node coordinates and numbers the nodes from 1
        /// in file order, so the record at byte offset 48 gets Id 3.
        /// </summary>
        public static List<Node> ReadFile102(string femDesignTempDirectory, string femDesignId)
        {
           
            if (!GetFileName(femDesignTempDirectory, femDesignId, "102", ResultType.NotDefined, out string newFileName))
            {
                List<Node> nodes = new List<Node>();

                using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
                {
                    int pos = 0;
                    int number = 1;
                    long length = b.BaseStream.Length;
                    while (pos < length)
                    {
                        Node node = new Node
                        {
                            Coordinate = new Point3D(b.ReadDouble(), b.ReadDouble(), b.ReadDouble()),
                            Id = number
                        };
                        nodes.Add(node);
                        pos += 24; // 3 * 8
                        number = ++number;
                    }
                }
                return nodes;
            }

            return null;
        }

        /// <summary>
        /// Reads fixed 160-byte element records: an id, a node count, then 38 integer node slots.
        /// All 38 slots are stored whatever NumberOfNodes says, so the list length does not show
        /// how many nodes the element has.
        /// </summary>
        public static List<Element> ReadFile104(string femDesignTempDirectory, string femDesignId)
        {
           
            if (!GetFileName(femDesignTempDirectory, femDesignId, "104", ResultType.NotDefined, out string newFileName))
            {
                List<Element> data = new List<Element>();

                using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
                {
                    int pos = 0;
                    long length = b.BaseStream.Length;
                    while (pos < length)
                    {
                        Element element = new Element
                        {
                            Id = b.ReadInt32(),
                            NumberOfNodes = b.ReadInt32(),
                            SerialNumberOfNodeList = new List<int>()
                        };
                        for (int j = 0; j < 38; j++)
                        {
                            element.SerialNumberOfNodeList.Add(b.ReadInt32());
                        }
                        data.Add(element);
                        pos += 160; // 4 + 4 + 4 * 38
                    }
                }
                return data;

            }
            return null;
        }

        /// <summary>
        /// Maps the first integer of each 20-byte record to an ElementType and drops the other four
        /// integers. The output has one entry per record, in file order.
        /// </summary>
        public static List<ElementType> ReadFile105(string femDesignTempDirectory, string femDesignId)
        {
          
            if (!GetFileName(femDesignTempDirectory, femDesignId, "105", ResultType.NotDefined, out string newFileName))
            {
                List<ElementType> data = new List<ElementType>();

                using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
                {
                    int pos = 0;
                    int typeOFElementInt = 0;
                    long length = b.BaseStream.Length;
                    while (pos < length)
                    {
                        // This starting value is always replaced by the switch, because the
                        // default branch also assigns.
                        ElementType typeOFElement = ElementType.Bar;
                        typeOFElementInt = b.ReadInt32();
                        switch (typeOFElementInt)
                        {
                            case 30:
                                typeOFElement = ElementType.PointSupport;
                                break;
                            case 35:
                                typeOFElement = ElementType.PointConnection;
                                break;
                            case 50:
                                typeOFElement = ElementType.LineSupport;
                                break;
                            case 55:
                                typeOFElement = ElementType.LineConnection;
                                break;
                            case 60:
                                typeOFElement = ElementType.SurfaceSupport;
                                break;
                            case 65:
                                typeOFElement = ElementType.SurfaceConnection;
                                break;
                            case 250:
                                typeOFElement = ElementType.Shell;
                                break;
                            case 255:
                                typeOFElement = ElementType.FictiousShell;
                                break;
                            case 300:
                                typeOFElement = ElementType.Bar;
                                break;
                            case 320:
                                typeOFElement = ElementType.Truss;
                                break;
                            case 400:
                                typeOFElement = ElementType.Solid;
                                break;
                            // Any code not listed, 0 included, becomes NotDefined instead of
                            // throwing.
                            default:
                                typeOFElement = ElementType.NotDefined;
                                break;
                        }
                        data.Add(typeOFElement);
                        // These four reads only move the reader past the rest of the record; their
                        // values are overwritten and never stored.
                        for (int j = 0; j < 4; j++)
                        {
                            typeOFElementInt = b.ReadInt32();
                        }
                        pos += 20;
                    }
                }
                return data;
            }
            return null;

        }

        /// <summary>
        /// Reads 80-byte records of 20 integers: ten analysis settings followed by ten error codes.
        /// Record i takes the Guid of loadCombinations[i], so the list must follow the file's order
        /// and hold at least as many entries as there are records, or the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static List<LoadCombinationResult> ReadFile128(List<Domain.Models.Dimension.LoadCombination.ILoadCombination> loadCombinations, string femDesignTempDirectory, string femDesignId)
        {
          
            if (!GetFileName(femDesignTempDirectory, femDesignId, "128", ResultType.NotDefined, out string newFileName))
            {
                List<LoadCombinationResult> data = new List<LoadCombinationResult>();

                using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
                {
                    int pos = 0;
                    int number = 0;
                    int value = 0;
                    long length = b.BaseStream.Length;
                    while (pos < length)
                    {
                        value = 0;
                        LoadCombinationResult result = new LoadCombinationResult();

                        result.LoadCombination = loadCombinations[number].Guid;
                        result.Type = b.ReadInt32();
                        value = b.ReadInt32();
                        // Flags stored as integers become true for any non-zero value, so a stored
                        // 2 also reads as true.
                        result.Active = value != 0;
                        value = b.ReadInt32();
                        result.Uplift = value != 0;
                        value = b.ReadInt32();
                        result.Plastic = value != 0;
                        value = b.ReadInt32();
                        result.Crack = value != 0;
                        value = b.ReadInt32();
                        result.SecondOrder = value != 0;
                        // ImpShape, GroundWater and ConstructionStage keep their raw integer
                        // values without any mapping.
                        result.ImpShape = b.ReadInt32();
                        value = b.ReadInt32();
                        result.NonLinearSoil = value != 0;
                        result.GroundWater = b.ReadInt32();
                        result.ConstructionStage = b.ReadInt32();
                        for (int j = 0; j < 10; j++)
                        {
                            // ErrorCode is appended to, not assigned, so the new
                            // LoadCombinationResult must already hold a list there.
                            result.ErrorCode.Add(b.ReadInt32());
                        }
                        data.Add(result);
                        pos += 80;
                        number = (++number);
                    }
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// Reads 36-character GUID strings separated by one character, with no separator after the
        /// last. The counter adds two per character and is compared with twice the byte length,
        /// which keeps them in step for one-byte characters. Two entries make 73 bytes, so the
        /// limit is 146. The first entry brings pos to 72 and the separator to 74. The second
        /// brings it to 146, which ends the loop without reading a separator.
        /// </summary>
        public static List<string> ReadFile155(string femDesignTempDirectory, string femDesignId)
        {
           
            if (!GetFileName(femDesignTempDirectory, femDesignId, "155", ResultType.NotDefined, out string newFileName))
            {
                List<string> data = new List<string>();

                using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
                {
                    int pos = 0;
                    long length = b.BaseStream.Length;
                    while (pos < 2 * length)
                    {
                        var guidChars = b.ReadChars(36);
                        pos += 36 * 2;
                        // The separator is skipped only when more data follows, so the final GUID
                        // needs no trailing character.
                        if (pos < 2 * length)
                        {
                            b.ReadChars(1);
                            pos += 2;
                        }
                        string guids = new string(guidChars);
                        data.Add(guids);
                    }
                }
                return data;
            }
            return null;

        }
        /// <summary>
        /// Reads one displacement per 48-byte record: three translations, then three rotations, all
        /// doubles. Unlike the model readers, this reader uses resultType to choose the
        /// serviceability, ultimate or combination file prefix.
        /// </summary>
        public static List<Displacement> ReadFile261(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            List<Displacement> userCases = new List<Displacement>();
           
            // Here a true result means no file was found, and the list created above is discarded.
            if (GetFileName(femDesignTempDirectory, femDesignId, "261", resultType, out string newFileName))
            {
                return null;
            }

            using (BinaryReader bin = new BinaryReader(File.Open(newFileName, FileMode.Open)))
            {
                int pos = 0;
                long filelength = bin.BaseStream.Length;

                while (pos < filelength)
                {
                    Displacement result = new Displacement();
                    result.Movement.X = bin.ReadDouble();
                    result.Movement.Y = bin.ReadDouble();
                    result.Movement.Z = bin.ReadDouble();
                    result.Rotation.X = bin.ReadDouble();
                    result.Rotation.Y = bin.ReadDouble();
                    result.Rotation.Z = bin.ReadDouble();

                    userCases.Add(result);
                    pos += 48; // (3 + 3) * 8
                }
            }
            return userCases;
        }

        /// <summary>
        /// Each 96-byte record holds the start and end displacements of one element. The output
        /// therefore has two entries per record: even indices are starts and odd indices are ends.
        /// </summary>
        public static List<Displacement> ReadFile262(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            List<Displacement> userCases = new List<Displacement>();

            if (GetFileName(femDesignTempDirectory, femDesignId, "262", resultType, out string newFileName))
            {
                return null;
            }

            using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
            {
                int pos = 0;
                long length = b.BaseStream.Length;

                while (pos < length)
                {
                    Displacement startPoint = new Displacement();
                    startPoint.Movement.X = b.ReadDouble();
                    startPoint.Movement.Y = b.ReadDouble();
                    startPoint.Movement.Z = b.ReadDouble();
                    startPoint.Rotation.X = b.ReadDouble();
                    startPoint.Rotation.Y = b.ReadDouble();
                    startPoint.Rotation.Z = b.ReadDouble();

                    userCases.Add(startPoint);

                    Displacement endPoint = new Displacement();
                    endPoint.Movement.X = b.ReadDouble();
                    endPoint.Movement.Y = b.ReadDouble();
                    endPoint.Movement.Z = b.ReadDouble();
                    endPoint.Rotation.X = b.ReadDouble();
                    endPoint.Rotation.Y = b.ReadDouble();
                    endPoint.Rotation.Z = b.ReadDouble();

                    userCases.Add(endPoint);

                    pos += 96; // (3 + 3 + 3 + 3) * 8
                }
            }
            return userCases;
        }

        /// <summary>
        /// Bar forces with one section per record, 48 bytes each, read through ReadShearForce with
        /// moments included.
        /// </summary>
        public static List<InternalForceBar> ReadFile264(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "264", resultType, out string newFileName))
            {
                return null;
            }

            return ReadShearForce(newFileName, 1, false);
        }

        /// <summary>
        /// Four sections per record, so each loop pass reads 192 bytes and adds four entries.
        /// </summary>
        public static List<InternalForceBar> ReadFile265(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "265", resultType, out string newFileName))
            {
                return null;
            }
            return ReadShearForce(newFileName, 4, false);
        }

        /// <summary>
        /// Shell internal forces in groups of nine results, decoded by ReadShearForceShell.
        /// </summary>
        public static List<InternalForceShell> ReadFile266(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "266", resultType, out string newFileName))
            {
                return null;
            }
            return ReadShearForceShell(newFileName);
        }

        /// <summary>
        /// Uses the sign-flipping reader with two sections per record, which is 96 bytes and two
        /// entries per pass.
        /// </summary>
        public static List<InternalForceBar> ReadFile267(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "267", resultType, out string newFileName))
            {
                return null;
            }
            return ReadBarShearForce(newFileName, 2);
        }

        /// <summary>
        /// Same shell layout as file 266; only the extension differs.
        /// </summary>
        public static List<InternalForceShell> ReadFile268(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "268", resultType, out string newFileName))
            {
                return null;
            }
            return ReadShearForceShell(newFileName);
        }

        /// <summary>
        /// Same shell layout as files 266 and 268.
        /// </summary>
        public static List<InternalForceShell> ReadFile270(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "270", resultType, out string newFileName))
            {
                return null;
            }
            return ReadShearForceShell(newFileName);
        }

        public static List<InternalForceBar> ReadFile271(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "271", resultType, out string newFileName))
            {
                return null;
            }
            // The count 1 + 0 is one section per record, as for file 264.
            return ReadShearForce(newFileName, 1 + 0, false);
        }

        public static List<InternalForceBar> ReadFile272(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "272", resultType, out string newFileName))
            {
                return null;
            }
            // The count 1 + 3 is four sections per record, as for file 265.
            return ReadShearForce(newFileName, 1 + 3, false);
        }

        public static List<InternalForceBar> ReadFile273(string femDesignTempDirectory, string femDesignId, ResultType resultType)
        {
            if (GetFileName(femDesignTempDirectory, femDesignId, "273", resultType, out string newFileName))
            {
                return null;
            }
            // The count 27 + 1 is 28 sections per record, so each pass reads 28 × 48 = 1344 bytes.
            return ReadShearForce(newFileName, 27 + 1, false);
        }

        /// <summary>
        /// Load-case cover results pass NotDefined, so the file name has no letter before the
        /// extension.
        /// </summary>
        public static List<LoadCaseResult> ReadFile500(List<Domain.Models.Dimension.LoadCase.ILoadCase> loadCases, string femDesignTempDirectory, string femDesignId)
        {
           
            if (GetFileName(femDesignTempDirectory, femDesignId, "500", ResultType.NotDefined, out string newFileName))
            {
                return null;
            }
            return ReadLoadcase(loadCases, newFileName);
        }

        /// <summary>
        /// Same layout as file 500, decoded by the same ReadLoadcase.
        /// </summary>
        public static List<LoadCaseResult> ReadFile501(List<Domain.Models.Dimension.LoadCase.ILoadCase> loadCases, string femDesignTempDirectory, string femDesignId)
        {
           
            if (GetFileName(femDesignTempDirectory, femDesignId, "501", ResultType.NotDefined, out string newFileName))
            {
                return null;
            }
            return ReadLoadcase(loadCases, newFileName);
        }


        /// <summary>
        /// Reads groups of `number` entries. Each entry is three force doubles, followed by three
        /// moment doubles when surface is false. pos grows by 6 × number × 8 bytes per group, or 3
        /// × number × 8 without moments; with number 4 and surface false that is 192 bytes. Every
        /// caller in this class passes false.
        /// </summary>
        private static List<InternalForceBar> ReadShearForce(string newFileName, int number, bool surface)
        {
            List<InternalForceBar> data;
            using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
            {
                data = new List<InternalForceBar>();
                int pos = 0;
                long length = b.BaseStream.Length;
                while (pos < length)
                {
                    // The file length must be a whole multiple of the group size, or the last
                    // group reads past the end and throws EndOfStreamException.
                    for (int i = 0; i < number; i++)
                    {
                        InternalForceBar bar = new InternalForceBar();
                        bar.Force.X = b.ReadDouble();
                        bar.Force.Y = b.ReadDouble();
                        bar.Force.Z = b.ReadDouble();
                        if (!surface)
                        {
                            bar.Moment.X = b.ReadDouble();
                            bar.Moment.Y = b.ReadDouble();
                            bar.Moment.Z = b.ReadDouble();
                        }
                        data.Add(bar);
                    }
                    if (!surface)
                    {
                        pos += 6 * number * 8;
                    }
                    else
                    {
                        pos += 3 * number * 8;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Uses the same 48-bytes-per-section layout as ReadShearForce with moments, but negates
        /// the Y and Z parts of both force and moment on read. X keeps its sign, and a stored Y of
        /// 5.0 becomes -5.0.
        /// </summary>
        private static List<InternalForceBar> ReadBarShearForce(string newFileName, int number)
        {
            List<InternalForceBar> bars = new List<InternalForceBar>();

            using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
            {
                int pos = 0;
                long length = b.BaseStream.Length;
                while (pos < length)
                {
                    for (int i = 0; i < number; i++)
                    {
                        InternalForceBar bar = new InternalForceBar();
                        bar.Force.X = b.ReadDouble();
                        bar.Force.Y = -1 * b.ReadDouble();
                        bar.Force.Z = -1 * b.ReadDouble();
                        bar.Moment.X = b.ReadDouble();
                        bar.Moment.Y = -1 * b.ReadDouble();
                        bar.Moment.Z = -1 * b.ReadDouble();
                        bars.Add(bar);
                    }
                    pos += 6 * number * 8;
                }
            }
            return bars;
        }

        /// <summary>
        /// Reads groups of nine shell results. Each result is eight doubles in the order Mx, My,
        /// Mxy, Nx, Ny, Nxy, Vx, Vy, so each pass reads 9 × 8 × 8 = 576 bytes and adds nine
        /// entries.
        /// </summary>
        private static List<InternalForceShell> ReadShearForceShell(string newFileName)
        {
            List<InternalForceShell> shell = new List<InternalForceShell>();

            using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
            {
                int pos = 0;
                // The group size is fixed at nine for every shell file read here.
                int shellNumber = 9;
                long length = b.BaseStream.Length;
                while (pos < length)
                {
                    for (int i = 0; i < shellNumber; i++)
                    {
                        InternalForceShell result = new InternalForceShell
                        {
                            Mx = b.ReadDouble(),
                            My = b.ReadDouble(),
                            Mxy = b.ReadDouble(),
                            Nx = b.ReadDouble(),
                            Ny = b.ReadDouble(),
                            Nxy = b.ReadDouble(),
                            Vx = b.ReadDouble(),
                            Vy = b.ReadDouble()
                        };
                        shell.Add(result);
                    }
                    pos += 8 * shellNumber * 8;
                }
            }
            return shell;
        }

        /// <summary>
        /// Decodes a file that starts with an index: a 32-bit load-case count, then for each load
        /// case a 64-bit byte offset and a 32-bit bar count. For each load case it seeks to that
        /// offset and reads one header per bar. It then seeks to each bar's own offset to read that
        /// bar's sections. Load case i takes the Guid of loadCases[i], so the list must follow the
        /// file's order and be at least as long as the count.
        /// </summary>
        public static List<LoadCaseResult> ReadLoadcase(List<Domain.Models.Dimension.LoadCase.ILoadCase> loadCases, string newFileName)
        {
            List<LoadCaseResult> loadCaseResult = new List<LoadCaseResult>();

            using (BinaryReader b = new BinaryReader(File.Open(newFileName, FileMode.Open)))
            {
                int loadCaseNumber = b.ReadInt32();

                List<long> startPositionLC = new List<long>();
                List<int> numberOfBarsLC = new List<int>();

                // The whole index is read before any seek, because the seeks below move the stream
                // away from it.
                for (int i = 0; i < loadCaseNumber; i++)
                {
                    startPositionLC.Add(b.ReadInt64());
                    numberOfBarsLC.Add(b.ReadInt32());
                }

                for (int i = 0; i < loadCaseNumber; i++)
                {
                    LoadCaseResult data = new LoadCaseResult();
                    data.LoadCase = loadCases[i].Guid;

                    List<long> startPositionBar = new List<long>();
                    List<int> numberOfsectionsBar = new List<int>();

                    //Sections for Beams
                    b.BaseStream.Seek((long)startPositionLC[i], SeekOrigin.Begin);
                    // Each bar header is a 64-bit section offset, a 32-bit section count, fifteen
                    // doubles that are read and dropped, and a 36-character GUID. Guid.Parse turns
                    // the GUID text into ShellBarId and throws FormatException on malformed text.
                    for (int j = 0; j < numberOfBarsLC[i]; j++)
                    {
                        CoverResult result = new CoverResult();

                        startPositionBar.Add(b.ReadInt64());
                        numberOfsectionsBar.Add(b.ReadInt32());
                        // These fifteen values are read only to move the reader on to the GUID.
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        b.ReadDouble();
                        string guids = new string(b.ReadChars(36));
                        result.ShellBarId = Guid.Parse(guids);
                        data.CoverResults.Add(result);
                    }
                    // Sections are read in a second pass after all bar headers, so
                    // startPositionBar[j], numberOfsectionsBar[j] and CoverResults[j] all refer to
                    // the same bar.
                    for (int j = 0; j < numberOfBarsLC[i]; j++)
                    {
                        b.BaseStream.Seek((long)startPositionBar[j], SeekOrigin.Begin);

                        for (int k = 0; k < numberOfsectionsBar[j]; k++)
                        {
                            // Each section is fourteen doubles: four points of three coordinates,
                            // then a start load and an end load, 112 bytes in all.
                            SectionResult result = new SectionResult
                            {
                                StartDirection = new Point3D(b.ReadDouble(), b.ReadDouble(), b.ReadDouble()),
                                EndDirection = new Point3D(b.ReadDouble(), b.ReadDouble(), b.ReadDouble()),
                                StartPosition = new Point3D(b.ReadDouble(), b.ReadDouble(), b.ReadDouble()),
                                EndPosition = new Point3D(b.ReadDouble(), b.ReadDouble(), b.ReadDouble()),
                                StartLoad = b.ReadDouble(),
                                EndLoad = b.ReadDouble()
                            };

                            data.CoverResults[j].SectionResults.Add(result);
                        }
                    }
                    loadCaseResult.Add(data);
                }
            }
            return loadCaseResult;
        }

        /// <summary>
        /// Builds the name from the id, a letter for the result type and the numeric extension:
        /// ".s" for serviceability, ".u" for ultimate, ".l" for combination, and a bare dot for
        /// NotDefined. An id X with LoadCaseUltimate and "264" looks for "X.u264". Returns true
        /// with an empty fileName when nothing matched, and false with the first match otherwise.
        /// </summary>
        private static bool GetFileName(string femDesignTempDirectory, string femDesignId, string extension, ResultType resultType, out string fileName)
        {
            string[] foundFiles;
            switch (resultType)
            {
                case ResultType.LoadCaseServiceability:
                    foundFiles = Directory.GetFiles(femDesignTempDirectory, femDesignId + ".s" + extension);
                    break;
                case ResultType.LoadCaseUltimate:
                    foundFiles = Directory.GetFiles(femDesignTempDirectory, femDesignId + ".u" + extension);
                    break;
                case ResultType.LoadCombination:
                    foundFiles = Directory.GetFiles(femDesignTempDirectory, femDesignId + ".l" + extension);
                    break;
                case ResultType.NotDefined:
                    foundFiles = Directory.GetFiles(femDesignTempDirectory, femDesignId + "." + extension);
                    break;
                // Result types not listed above use the same name as NotDefined.
                default:
                    foundFiles = Directory.GetFiles(femDesignTempDirectory, femDesignId + "." + extension);
                    break;
            }

            // Checking the first entry for emptiness also treats an empty match as no file.
            if (foundFiles.Length == 0 || string.IsNullOrEmpty(foundFiles[0]))
            {
                fileName = "";
                return true;
            }
            fileName = foundFiles[0];
            return false;
        }

        /// <summary>
        /// Picks the calculation id from FD*.141 files in the top level of the directory, and
        /// returns true with an error message when no file qualifies. The id is the eight
        /// characters just before the last four characters of the name: "FDABCD1234.141" has 14
        /// characters, so Substring starts at 2 and yields "ABCD1234". The file name must be at
        /// least 12 characters long for Substring to succeed.
        /// </summary>
        public static bool GetId(string femDesignTempDirectory, string struXMLFilePAth, out string femDesignId, out string errorMessage)
        {
            errorMessage = "";
            DirectoryInfo hdDirectoryInWhichToSearch = new DirectoryInfo(femDesignTempDirectory);
            FileInfo[] filesInDir = hdDirectoryInWhichToSearch.GetFiles("FD*.141", SearchOption.TopDirectoryOnly);
            // The StruXML write time is read up front but is only compared when several
            // calculation files exist.
            DateTime calculationFileWriteTime = new FileInfo(struXMLFilePAth).LastWriteTime;
            if (!filesInDir.Any() || string.IsNullOrEmpty(filesInDir[0].Name))
            {
                errorMessage = "FEM Design calculation do not exist";
                femDesignId = "";
                return true;
            }
            // With a single match no write times are compared, so that file is used even if it is
            // newer than the StruXML file.
            if (filesInDir.Length == 1)
            {
                femDesignId = filesInDir[0].Name;
                femDesignId = femDesignId.Substring(femDesignId.Length - 12, 8);
                return false;
            }
            else // If multiple FEM-Design files exist in folder.
            {
                // Keeping only FEM Design calculation files that are older than the StruXML file and taking the newest of them.
                FileInfo correctFile = filesInDir.Where(x => x.LastWriteTime < calculationFileWriteTime)
                                        .ToList()
                                        .OrderByDescending(x => x.LastWriteTime)
                                        .FirstOrDefault();
                // The filter uses strict less-than, so a calculation file with exactly the StruXML
                // write time is left out; if every file is left out, the method fails.
                if (correctFile == null)
                {
                    errorMessage = "FEM Design calculation do not exist";
                    femDesignId = "";
                    return true;
                }

                femDesignId = correctFile.Name;
                femDesignId = femDesignId.Substring(femDesignId.Length - 12, 8);
                return false;
            }
        }

        /// <summary>
        /// Makes the same selection as the other GetId overload, but reports failure by returning
        /// an empty string instead of a flag and a message.
        /// </summary>
        public static string GetId(string femDesignTempDirectory, string struXMLFilePAth)
        {
            DirectoryInfo hdDirectoryInWhichToSearch = new DirectoryInfo(femDesignTempDirectory);
            FileInfo[] filesInDir = hdDirectoryInWhichToSearch.GetFiles("FD*.141", SearchOption.TopDirectoryOnly);
            DateTime calculationFileWriteTime = new FileInfo(struXMLFilePAth).LastWriteTime;
            string femDesignId = "";
            if (!filesInDir.Any() || string.IsNullOrEmpty(filesInDir[0].Name))
            {
                return femDesignId;
            }
            if (filesInDir.Length == 1)
            {
                femDesignId = filesInDir[0].Name;
                return femDesignId.Substring(femDesignId.Length - 12, 8);
            }
            else // If multiple FEM-Design files exist in folder.
            {
                // Keeping only FEM Design calculation files that are older than the StruXML file and taking the newest of them.
                FileInfo correctFile = filesInDir.Where(x => x.LastWriteTime < calculationFileWriteTime)
                                        .ToList()
                                        .OrderByDescending(x => x.LastWriteTime)
                                        .FirstOrDefault();
                if (correctFile == null)
                {
                    return femDesignId;
                }

                femDesignId = correctFile.Name;
                return femDesignId.Substring(femDesignId.Length - 12, 8);
            }
        }
    }

}
