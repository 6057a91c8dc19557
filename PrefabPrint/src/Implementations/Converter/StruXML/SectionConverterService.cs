/*
 * Turns the sections and bars read from a StruXML database into domain section objects. Convert is
 * the entry point: it replaces the mergedSections map, converts every StruXML section region by
 * region into separate sections, and then appends delta beam sections derived from the bars'
 * complex-section names. The map from each source section Guid to the Guids produced from it stays
 * on the instance and is read back through GetMergedSections, so it reflects only the most recent
 * Convert call. The remaining private helpers map enums and build four-region outlines with one
 * hole from line intersections.
 */
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Section;
using PrefabPrint.Implementations.Converter.StruXML.EdgeConnection;
using PrefabPrint.Converters.Section;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.File.IO;

namespace PrefabPrint.Implementations.Converter.StruXML
{
    /// <summary>
    /// Instances keep state between calls: each Convert replaces mergedSections with a new
    /// dictionary, so a dictionary obtained earlier from GetMergedSections keeps the earlier
    /// result.
    /// </summary>
    public class SectionConverterService : ISectionConverterService
    {
        /// <summary>
        /// Builds domain edge and contour lists from StruXML edges; in this class only
        /// ConvertSection uses it.
        /// </summary>
        private readonly EdgeTypeConverter edgeTypeConverter;
        /// <summary>
        /// Source of both the section definitions and the bars scanned for delta beams.
        /// </summary>
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Maps each StruXML section Guid to the Guids of the per-region sections made from it;
        /// null until the first Convert call, because the constructor leaves it unset.
        /// </summary>
        public Dictionary<Guid, IEnumerable<Guid>> mergedSections;

        /// <summary>
        /// Only stores the dependencies; no data is read until Convert runs.
        /// </summary>
        public SectionConverterService(EdgeTypeConverter edgeTypeConverter, IDatabaseStruXML databaseStruXML)
        {
            this.edgeTypeConverter = edgeTypeConverter;
            this.databaseStruXML = databaseStruXML;
        }
        public IEnumerable<ISection> Convert()
        {
            // A fresh dictionary is needed because ConvertSection adds keys with Dictionary.Add,
            // which would throw on a repeated Convert if the old keys remained.
            this.mergedSections = new Dictionary<Guid, IEnumerable<Guid>>(); // clear memory
            var sections = databaseStruXML.GetSections();
            var sectionList = new List<ISection>();

            // Each source section yields one ISection per region; ToList forces every conversion,
            // and with it every mergedSections entry, to run before flattening. For example, a
            // section with three regions adds three sections and one map entry holding three
            // Guids.
            sectionList.AddRange(sections.Select(x => ConvertSection(x)).ToList().SelectMany(x => x));

            // Delta beams are appended after the converted sections and get no mergedSections
            // entry.
            sectionList.AddRange(GetDeltaBeams());
            return sectionList;
        }

        /// <summary>
        /// Returns the same dictionary instance that Convert filled, not a copy, and null if
        /// Convert has not run.
        /// </summary>
        public Dictionary<Guid, IEnumerable<Guid>> GetMergedSections() { return this.mergedSections; }

        /// <summary>
        /// Retrieve Delta Beam if bar contain a complex section which is a delta beam
        /// </summary>
        /// <returns></returns>
        private IEnumerable<ISection> GetDeltaBeams()
        {
            var deltaBeams = new List<ISection>();
            // Only the first item of each bar is inspected; First throws for a bar with no items,
            // and Cast throws if that item is not a Bar_part_type.
            foreach (var bar in databaseStruXML.GetBars().Select(x => x.Items.First()).Cast<Bar_part_type>())
            {
                global::Domain.Models.Dimension.Section.Section section;
                var sec = bar.Complex_section;
                // Evaluated before the null check; for a null name the lifted comparison gives
                // false instead of throwing.
                var isLength10 = sec?.Length <= 10;
                if (string.IsNullOrEmpty(sec))
                    continue;
                // Names longer than ten characters are never treated as delta beams.
                if (!isLength10)
                    continue;
                // Hyphens are stripped so the name can match an enum member name, e.g. "AB-12" is
                // parsed as "AB12".
                var type = sec.Replace("-", "");
                DeltaBeamTypes deltaBeamType;
                // Enum.TryParse in this overload is case-sensitive and also accepts numeric
                // strings, so a name such as "3" parses to the enum value 3.
                var isDeltaBeam = Enum.TryParse(type, out deltaBeamType);
                // The filter uses the out value, which Enum.TryParse sets to the enum's default
                // value when parsing fails; any parsed value equal to None is skipped.
                if (deltaBeamType == DeltaBeamTypes.None)
                    continue;
#pragma warning disable
                // This instance serves to obtain the Guid for the duplicate check.
                section = new DeltaBeam(deltaBeamType).GetSection();
                // A type is added at most once as long as its section keeps the same Guid across
                // GetSection calls; two bars with the same complex section then give a single
                // delta beam.
                var isUnique = deltaBeams.All(x => x.Guid != section.Guid);
                if (isUnique)
                    deltaBeams.Add(new DeltaBeam(deltaBeamType).GetSection());
#pragma warning restore
            }
            return deltaBeams;
        }


        /// <summary>
        /// Produces one section per region of the StruXML section, copying the section-level name
        /// fields, type and material to each and giving each a new random Guid, so the Guids differ
        /// between Convert calls. A section with no regions yields nothing but still gets a map
        /// entry with an empty list.
        /// </summary>
        private IEnumerable<ISection> ConvertSection(Section_type sectionType)
        {
            // The same quaternion is passed to both edge conversions of every region.
            var threshold = new Quaternion(1, 0, 0, 0);
            var sections = new List<ISection>();
            var convertedIDList = new List<Guid>();
            foreach (var region in sectionType.Region_group.Region)
            {
                // The region's first contour becomes the outer boundary, while the whole contour
                // array is handed to CreateListOfContours to build the holes.
                var geometry = new Geometry()
                {
                    OuterGeometry = new Contour
                    {
                        Edges = edgeTypeConverter.CreateListOfEdges(region.Contour[0].Edge, threshold)
                    },
                    Holes = edgeTypeConverter.CreateListOfContours(region.Contour, threshold)
                };

                var section = new global::Domain.Models.Dimension.Section.Section
                {
                    Guid = Guid.NewGuid(),
                    Name = sectionType.Name,
                    SectionType = SetSectionType(sectionType.Type),
                    MaterialType = SetMaterial(sectionType.Fdmat),
                    NameCode = sectionType.Fd_name_code,
                    NameType = sectionType.Fd_name_type,
                    NameSize = sectionType.Fd_name_size,
                    Geometry = geometry
                };
                sections.Add(section);
                convertedIDList.Add(section.Guid);

            }
            // new Guid throws FormatException if the source Guid string is not a valid Guid, and
            // Dictionary.Add throws ArgumentException if two source sections share a Guid.
            this.mergedSections.Add(new Guid(sectionType.Guid), convertedIDList);
            return sections;
        }

        /// <summary>
        /// Steel and STEEL are separate source values mapped to Steel and Metal respectively; Wood
        /// becomes Timber and any unlisted material becomes Unknown.
        /// </summary>
        private MaterialType SetMaterial(Fd_mat_type material)
        {
            switch (material)
            {
                case Fd_mat_type.Concrete:
                    return MaterialType.Concrete;
                case Fd_mat_type.Steel:
                    return MaterialType.Steel;
                case Fd_mat_type.Wood:
                    return MaterialType.Timber;
                case Fd_mat_type.Foam:
                    return MaterialType.Foam;
                case Fd_mat_type.STEEL:
                    return MaterialType.Metal;
                default:
                    return MaterialType.Unknown;
            }
        }
        /// <summary>
        /// D is read as a circle and R as rectangular; DR, L and LM keep their names, and every
        /// other value becomes Unknown.
        /// </summary>
        private SectionType SetSectionType(Sectiontype sectionType)
        {
            switch (sectionType)
            {
                case Sectiontype.D:
                    return SectionType.Circle;
                case Sectiontype.DR:
                    return SectionType.DR;
                case Sectiontype.L:
                    return SectionType.L;
                case Sectiontype.LM:
                    return SectionType.LM;
                case Sectiontype.R:
                    return SectionType.Rectangular;
                default:
                    return SectionType.Unknown;
            }
        }

        /// <summary>
        /// Builds one outline with one hole from the first contour of each of four regions; it
        /// needs at least four regions whose first contours have at least four edges of at least
        /// two points, or indexing throws. The outer contour has eight line edges: first-contour
        /// edges 0 and 1 are copied, the path then runs through intersections of first edge 2,
        /// fourth edge 2, second edge 2 and third edge 3, and it ends with first edge 3. The hole
        /// is the quadrilateral bounded by first edge 2, fourth edge 0, second edge 0 and third
        /// edge 1.
        /// </summary>
        private Geometry ConvertStruXMLNameTypeD(IReadOnlyList<Region_type> regions)
        {
            var firstEdge2DList = new List<IEdge>();
            var secondEdge2DList = new List<IEdge>();

            var firstContour = regions[0].Contour[0];
            var secondContour = regions[1].Contour[0];
            var thirdContour = regions[2].Contour[0];
            var fourthContour = regions[3].Contour[0];

            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                         new Point2D(firstContour.Edge[0].Point[0].X,firstContour.Edge[0].Point[0].Y),
                         new Point2D(firstContour.Edge[0].Point[1].X,firstContour.Edge[0].Point[1].Y)
                    }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                         new Point2D(firstContour.Edge[1].Point[0].X,firstContour.Edge[1].Point[0].Y),
                         new Point2D(firstContour.Edge[1].Point[1].X,firstContour.Edge[1].Point[1].Y)
                    }
            });
            // Bridges the end of copied edge 1 to the first computed corner, so the outline stays
            // connected.
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                         new Point2D(firstContour.Edge[1].Point[1].X,firstContour.Edge[1].Point[1].Y),
                         IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[2])
                    }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                         IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[2]),
                         IntersectionBetweenStruXMLEdges(fourthContour.Edge[2], secondContour.Edge[2])
                    }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                         IntersectionBetweenStruXMLEdges(fourthContour.Edge[2], secondContour.Edge[2]),
                         IntersectionBetweenStruXMLEdges(secondContour.Edge[2], thirdContour.Edge[3])
                    }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                     IntersectionBetweenStruXMLEdges(secondContour.Edge[2], thirdContour.Edge[3]),
                     IntersectionBetweenStruXMLEdges(firstContour.Edge[2], thirdContour.Edge[3])
                    }
            });
            // The argument order is reversed from the corner before, but it names the same pair of
            // source edges.
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                    {
                         IntersectionBetweenStruXMLEdges(thirdContour.Edge[3], firstContour.Edge[2]),
                         new Point2D(firstContour.Edge[3].Point[0].X,firstContour.Edge[3].Point[0].Y)
                     }
            });

            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(firstContour.Edge[3].Point[0].X,firstContour.Edge[3].Point[0].Y),
                    new Point2D(firstContour.Edge[3].Point[1].X,firstContour.Edge[3].Point[1].Y)
                }
            });

            // Each hole corner appears in two consecutive edges, so every edge ends where the next
            // begins and the last edge returns to the first corner.
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>()
                {
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[0]),
                    IntersectionBetweenStruXMLEdges(fourthContour.Edge[0], secondContour.Edge[0])
                }
            });
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>()
                {
                    IntersectionBetweenStruXMLEdges(fourthContour.Edge[0], secondContour.Edge[0]),
                    IntersectionBetweenStruXMLEdges(thirdContour.Edge[1], secondContour.Edge[0])
                }
            });
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(thirdContour.Edge[1], secondContour.Edge[0]),
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], thirdContour.Edge[1])
                }
            });
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], thirdContour.Edge[1]),
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[0])
                }
            });
            var geometry = new Geometry()
            {
                OuterGeometry = new Contour
                {
                    Edges = firstEdge2DList
                },
                Holes = new List<IContour>
                {
                    new Contour
                    {
                        Edges = secondEdge2DList
                    }
                }
            };
            return geometry;
        }

        /// <summary>
        /// Uses the same construction as the D variant and the same index requirements. It differs
        /// only in which fourth-region edges are intersected: edge 1 instead of edge 2 on the outer
        /// path, and edge 3 instead of edge 0 for the hole.
        /// </summary>
        private Geometry ConvertStruXMLNameTypeDR(List<Region_type> regions)
        {
            var firstEdge2DList = new List<IEdge>();
            var secondEdge2DList = new List<IEdge>();

            var firstContour = regions[0].Contour[0];
            var secondContour = regions[1].Contour[0];
            var thirdContour = regions[2].Contour[0];
            var fourthContour = regions[3].Contour[0];


            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(firstContour.Edge[0].Point[0].X,firstContour.Edge[0].Point[0].Y),
                    new Point2D(firstContour.Edge[0].Point[1].X,firstContour.Edge[0].Point[1].Y)
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(firstContour.Edge[1].Point[0].X,firstContour.Edge[1].Point[0].Y),
                    new Point2D(firstContour.Edge[1].Point[1].X,firstContour.Edge[1].Point[1].Y)
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(firstContour.Edge[1].Point[1].X,firstContour.Edge[1].Point[1].Y),
                    IntersectionBetweenStruXMLEdges( firstContour.Edge[2], fourthContour.Edge[1])
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>()
                {
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[1]),
                    IntersectionBetweenStruXMLEdges(fourthContour.Edge[1], secondContour.Edge[2])
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(fourthContour.Edge[1], secondContour.Edge[2]),
                    IntersectionBetweenStruXMLEdges(secondContour.Edge[2], thirdContour.Edge[3])
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(secondContour.Edge[2], thirdContour.Edge[3]),
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], thirdContour.Edge[3])
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(thirdContour.Edge[3], firstContour.Edge[2]),
                    new Point2D(firstContour.Edge[3].Point[0].X,firstContour.Edge[3].Point[0].Y)
                }
            });
            firstEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    new Point2D(firstContour.Edge[3].Point[0].X,firstContour.Edge[3].Point[0].Y),
                    new Point2D(firstContour.Edge[3].Point[1].X,firstContour.Edge[3].Point[1].Y)
                }
            });
            // The hole here is bounded by first edge 2, fourth edge 3, second edge 0 and third
            // edge 1.
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[3]),
                    IntersectionBetweenStruXMLEdges(fourthContour.Edge[3], secondContour.Edge[0])
                }
            });

            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>()
                {
                    IntersectionBetweenStruXMLEdges(fourthContour.Edge[3], secondContour.Edge[0]),
                    IntersectionBetweenStruXMLEdges(thirdContour.Edge[1], secondContour.Edge[0])
                }
            });
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(thirdContour.Edge[1], secondContour.Edge[0]),
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], thirdContour.Edge[1])
                }
            });
            secondEdge2DList.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], thirdContour.Edge[1]),
                    IntersectionBetweenStruXMLEdges(firstContour.Edge[2], fourthContour.Edge[3])
                }
            });

            var geometry = new Geometry()
            {
                OuterGeometry = new Contour
                {
                    Edges = firstEdge2DList
                },
                Holes = new List<IContour>
                {
                    new Contour
                    {
                        Edges = secondEdge2DList
                    }
                }
            };
            return geometry;
        }

        /// <summary>
        /// Treats both edges as lines through their first two points and returns the point where
        /// those lines meet, passed through ToleranceDefault.
        /// </summary>
        private Point2D IntersectionBetweenStruXMLEdges(Edge_type firstEdge, Edge_type secondEdge)
        {
            var line1 = EdgeLine2D(firstEdge);
            var line2 = EdgeLine2D(secondEdge);

            return line1.GetIntersection(line2).ToleranceDefault();
        }

        /// <summary>
        /// Points after the second are ignored, so an edge is represented only by the straight line
        /// through its first two points.
        /// </summary>
        private static Line2D EdgeLine2D(Edge_type edge)
        {
            var firstPoint = edge.Point[0];
            var secondPoint = edge.Point[1];

            return Line2D.NewLine().StartPoint(firstPoint.X, firstPoint.Y).EndPoint(secondPoint.X, secondPoint.Y);
        }
    }
}
