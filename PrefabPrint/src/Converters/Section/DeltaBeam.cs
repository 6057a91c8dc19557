/*
 * Builds a cross-section description for one beam size chosen from an enum. The constructor looks
 * up that size's dimensions in a table, and GetSection packs them into a Section with a display
 * name, a size label, a Guid built from the enum name and a 2D outline. Enum names whose second
 * character is R get an asymmetric outline from GetGeometryDR, and the rest get a symmetric one
 * from GetGeometryD. Both builders read the same readonly fields and the shared constants, produce
 * an outer contour of eight line edges plus one four-edge hole, and scale the result by 10^-3.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Section;

namespace PrefabPrint.Converters.Section
{
    /// <summary>
    /// Each instance is fixed to one enum value at construction and only reads its readonly fields
    /// afterwards.
    /// </summary>
    public class DeltaBeam
    {
        /// <summary>
        /// Besides selecting the table row, the enum member's name is sliced as a string by Type,
        /// StringSize, GetSection and GetGuid, so those methods depend on the names following the
        /// prefix-plus-five-digits pattern.
        /// </summary>
        private readonly DeltaBeamTypes deltaBeamType;

        /// <summary>
        /// Per-size table dimensions set in the constructor; y is assigned only in the DR rows and
        /// stays 0 for D sizes, where GetGeometryD never reads it.
        /// </summary>
        private readonly double B;
        private readonly double b1;
        private readonly double b2;
        private readonly double h;
        /// <summary>
        /// Per-size table value exposed to the assembly; no method in this class reads it.
        /// </summary>
        internal readonly double UnitMass;
        private readonly double y;
        private readonly double z;

        /// <summary>
        /// Fixed for every size: b3 is the right-hand plate end used only by the DR outline,
        /// tFlange is the vertical step above the bottom line and below the top line, and t is the
        /// distance between the outer web lines and the hole's sides.
        /// </summary>
        private readonly double b3 = 20;
        private readonly double tFlange = 20;
        private readonly double t = 8;

        /// <summary>
        /// Fills the dimension fields from the table row for the given member; GetSection and
        /// GetGuid can be called straight after.
        /// </summary>
        public DeltaBeam(DeltaBeamTypes deltaBeamType)
        {
            this.deltaBeamType = deltaBeamType;

            // Every listed size sets B, b1, b2, h, z and UnitMass; None sets nothing and leaves
            // all dimensions at 0, and any value not listed, such as an integer cast to the enum,
            // throws ArgumentOutOfRangeException.
            switch (deltaBeamType)
            {
                case DeltaBeamTypes.D20200:
                    B = 200;
                    b1 = 98;
                    b2 = 100;
                    h = 200;
                    z = 120;
                    UnitMass = 0.121;
                    break;
                case DeltaBeamTypes.D20300:
                    B = 300;
                    b1 = 98;
                    b2 = 180;
                    h = 200;
                    z = 120;
                    UnitMass = 0.188;
                    break;
                case DeltaBeamTypes.D20400:
                    B = 400;
                    b1 = 130;
                    b2 = 278;
                    h = 200;
                    z = 120;
                    UnitMass = 0.262;
                    break;
                case DeltaBeamTypes.D20500:
                    B = 500;
                    b1 = 130;
                    b2 = 378;
                    h = 200;
                    z = 120;
                    UnitMass = 0.345;
                    break;
                case DeltaBeamTypes.D22300:
                    B = 300;
                    b1 = 98;
                    b2 = 170;
                    h = 220;
                    z = 130;
                    UnitMass = 0.197;
                    break;
                case DeltaBeamTypes.D22400:
                    B = 400;
                    b1 = 130;
                    b2 = 270;
                    h = 220;
                    z = 130;
                    UnitMass = 0.277;
                    break;
                case DeltaBeamTypes.D22500:
                    B = 500;
                    b1 = 130;
                    b2 = 370;
                    h = 220;
                    z = 130;
                    UnitMass = 0.366;
                    break;
                case DeltaBeamTypes.D25300:
                    B = 300;
                    b1 = 98;
                    b2 = 155;
                    h = 250;
                    z = 145;
                    UnitMass = 0.205;
                    break;
                case DeltaBeamTypes.D25400:
                    B = 400;
                    b1 = 130;
                    b2 = 255;
                    h = 250;
                    z = 145;
                    UnitMass = 0.298;
                    break;
                case DeltaBeamTypes.D25500:
                    B = 500;
                    b1 = 130;
                    b2 = 355;
                    h = 250;
                    z = 145;
                    UnitMass = 0.394;
                    break;
                case DeltaBeamTypes.D25600:
                    B = 600;
                    b1 = 130;
                    b2 = 455;
                    h = 250;
                    z = 145;
                    UnitMass = 0.479;
                    break;
                case DeltaBeamTypes.D26300:
                    B = 300;
                    b1 = 98;
                    b2 = 148;
                    h = 264;
                    z = 152;
                    UnitMass = 0.216;
                    break;
                case DeltaBeamTypes.D26400:
                    B = 400;
                    b1 = 130;
                    b2 = 245;
                    h = 264;
                    z = 152;
                    UnitMass = 0.306;
                    break;
                case DeltaBeamTypes.D26500:
                    B = 500;
                    b1 = 130;
                    b2 = 345;
                    h = 264;
                    z = 152;
                    UnitMass = 0.406;
                    break;
                case DeltaBeamTypes.D26600:
                    B = 600;
                    b1 = 130;
                    b2 = 445;
                    h = 264;
                    z = 152;
                    UnitMass = 0.495;
                    break;
                case DeltaBeamTypes.D30300:
                    B = 300;
                    b1 = 98;
                    b2 = 130;
                    h = 300;
                    z = 170;
                    UnitMass = 0.224;
                    break;
                case DeltaBeamTypes.D30400:
                    B = 400;
                    b1 = 130;
                    b2 = 230;
                    h = 300;
                    z = 170;
                    UnitMass = 0.329;
                    break;
                case DeltaBeamTypes.D30500:
                    B = 500;
                    b1 = 130;
                    b2 = 330;
                    h = 300;
                    z = 170;
                    UnitMass = 0.438;
                    break;
                case DeltaBeamTypes.D30600:
                    B = 600;
                    b1 = 130;
                    b2 = 430;
                    h = 300;
                    z = 170;
                    UnitMass = 0.536;
                    break;
                case DeltaBeamTypes.D32300:
                    B = 300;
                    b1 = 98;
                    b2 = 110;
                    h = 320;
                    z = 170;
                    UnitMass = 0.23;
                    break;
                case DeltaBeamTypes.D32400:
                    B = 400;
                    b1 = 130;
                    b2 = 210;
                    h = 320;
                    z = 180;
                    UnitMass = 0.336;
                    break;
                case DeltaBeamTypes.D32500:
                    B = 500;
                    b1 = 130;
                    b2 = 310;
                    h = 320;
                    z = 180;
                    UnitMass = 0.437;
                    break;
                case DeltaBeamTypes.D32600:
                    B = 600;
                    b1 = 130;
                    b2 = 410;
                    h = 320;
                    z = 180;
                    UnitMass = 0.552;
                    break;
                case DeltaBeamTypes.D37400:
                    B = 400;
                    b1 = 130;
                    b2 = 180;
                    h = 370;
                    z = 180;
                    UnitMass = 0.356;
                    break;
                case DeltaBeamTypes.D37500:
                    B = 500;
                    b1 = 130;
                    b2 = 278;
                    h = 370;
                    z = 180;
                    UnitMass = 0.476;
                    break;
                case DeltaBeamTypes.D37600:
                    B = 600;
                    b1 = 130;
                    b2 = 378;
                    h = 370;
                    z = 180;
                    UnitMass = 0.614;
                    break;
                case DeltaBeamTypes.D40400:
                    B = 400;
                    b1 = 130;
                    b2 = 180;
                    h = 400;
                    z = 220;
                    UnitMass = 0.38;
                    break;
                case DeltaBeamTypes.D40500:
                    B = 500;
                    b1 = 130;
                    b2 = 278;
                    h = 400;
                    z = 220;
                    UnitMass = 0.507;
                    break;
                case DeltaBeamTypes.D40600:
                    B = 600;
                    b1 = 130;
                    b2 = 378;
                    h = 400;
                    z = 220;
                    UnitMass = 0.652;
                    break;
                case DeltaBeamTypes.D45500:
                    B = 500;
                    b1 = 130;
                    b2 = 255;
                    h = 450;
                    z = 245;
                    UnitMass = 0.545;
                    break;
                case DeltaBeamTypes.D45600:
                    B = 600;
                    b1 = 130;
                    b2 = 355;
                    h = 450;
                    z = 245;
                    UnitMass = 0.702;
                    break;
                case DeltaBeamTypes.D50500:
                    B = 500;
                    b1 = 130;
                    b2 = 230;
                    h = 500;
                    z = 270;
                    UnitMass = 0.576;
                    break;
                case DeltaBeamTypes.D50600:
                    B = 600;
                    b1 = 130;
                    b2 = 330;
                    h = 500;
                    z = 270;
                    UnitMass = 0.739;
                    break;
                case DeltaBeamTypes.D50700:
                    B = 700;
                    b1 = 130;
                    b2 = 430;
                    h = 500;
                    z = 270;
                    UnitMass = 0.898;
                    break;
                case DeltaBeamTypes.D60600:
                    B = 600;
                    b1 = 130;
                    b2 = 300;
                    h = 600;
                    z = 320;
                    UnitMass = 0.857;
                    break;
                case DeltaBeamTypes.D60700:
                    B = 700;
                    b1 = 130;
                    b2 = 400;
                    h = 600;
                    z = 320;
                    UnitMass = 1.03;
                    break;
                case DeltaBeamTypes.D65800:
                    B = 800;
                    b1 = 130;
                    b2 = 480;
                    h = 650;
                    z = 345;
                    UnitMass = 1.28;
                    break;
                // DR rows also set y, the amount by which GetGeometryDR shifts the whole outline
                // to the left.
                case DeltaBeamTypes.DR20215:
                    B = 215;
                    b1 = 100;
                    b2 = 148;
                    h = 200;
                    y = 65;
                    z = 120;
                    UnitMass = 0.144;
                    break;
                case DeltaBeamTypes.DR20245:
                    B = 245;
                    b1 = 100;
                    b2 = 180;
                    h = 200;
                    y = 65;
                    z = 120;
                    UnitMass = 0.166;
                    break;
                case DeltaBeamTypes.DR22250:
                    B = 250;
                    b1 = 100;
                    b2 = 180;
                    h = 220;
                    y = 67;
                    z = 130;
                    UnitMass = 0.179;
                    break;
                case DeltaBeamTypes.DR25260:
                    B = 260;
                    b1 = 100;
                    b2 = 180;
                    h = 250;
                    y = 65;
                    z = 145;
                    UnitMass = 0.201;
                    break;
                case DeltaBeamTypes.DR26230:
                    B = 230;
                    b1 = 100;
                    b2 = 148;
                    h = 264;
                    y = 72;
                    z = 152;
                    UnitMass = 0.183;
                    break;
                case DeltaBeamTypes.DR26260:
                    B = 260;
                    b1 = 100;
                    b2 = 180;
                    h = 264;
                    y = 73;
                    z = 152;
                    UnitMass = 0.210;
                    break;
                case DeltaBeamTypes.DR26290:
                    B = 290;
                    b1 = 100;
                    b2 = 210;
                    h = 264;
                    y = 72;
                    z = 152;
                    UnitMass = 0.237;
                    break;
                case DeltaBeamTypes.DR26325:
                    B = 325;
                    b1 = 100;
                    b2 = 245;
                    h = 264;
                    y = 72;
                    z = 152;
                    UnitMass = 0.267;
                    break;
                case DeltaBeamTypes.DR30270:
                    B = 270;
                    b1 = 100;
                    b2 = 180;
                    h = 300;
                    y = 77;
                    z = 170;
                    UnitMass = 0.236;
                    break;
                case DeltaBeamTypes.DR32250:
                    B = 250;
                    b1 = 100;
                    b2 = 148;
                    h = 320;
                    y = 83;
                    z = 180;
                    UnitMass = 0.222;
                    break;
                case DeltaBeamTypes.DR32285:
                    B = 285;
                    b1 = 100;
                    b2 = 180;
                    h = 320;
                    y = 85;
                    z = 180;
                    UnitMass = 0.256;
                    break;
                case DeltaBeamTypes.DR32310:
                    B = 310;
                    b1 = 100;
                    b2 = 210;
                    h = 320;
                    y = 82;
                    z = 180;
                    UnitMass = 0.284;
                    break;
                case DeltaBeamTypes.DR32365:
                    B = 365;
                    b1 = 100;
                    b2 = 245;
                    h = 320;
                    y = 92;
                    z = 180;
                    UnitMass = 0.337;
                    break;
                case DeltaBeamTypes.DR37325:
                    B = 325;
                    b1 = 130;
                    b2 = 210;
                    h = 370;
                    y = 105;
                    z = 205;
                    UnitMass = 0.334;
                    break;
                case DeltaBeamTypes.DR40295:
                    B = 295;
                    b1 = 130;
                    b2 = 180;
                    h = 400;
                    y = 105;
                    z = 220;
                    UnitMass = 0.320;
                    break;
                case DeltaBeamTypes.DR45330:
                    B = 330;
                    b1 = 130;
                    b2 = 200;
                    h = 450;
                    y = 112;
                    z = 245;
                    UnitMass = 0.392;
                    break;
                case DeltaBeamTypes.DR50350:
                    B = 350;
                    b1 = 130;
                    b2 = 210;
                    h = 500;
                    y = 117;
                    z = 270;
                    UnitMass = 0.448;
                    break;
                case DeltaBeamTypes.DR60500:
                    B = 500;
                    b1 = 130;
                    b2 = 330;
                    h = 600;
                    y = 132;
                    z = 320;
                    UnitMass = 0.780;
                    break;
                case DeltaBeamTypes.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(deltaBeamType), deltaBeamType, null);
            }
        }

        /// <summary>
        /// Assembles the Section from the name-derived strings, GetGuid and GetGeometry; the
        /// section type, material and name code are the same for every size.
        /// </summary>
        public Domain.Models.Dimension.Section.Section GetSection()
        {
            // The prefix is computed once because NameSize slices the name right after it: for
            // D20200 the prefix is D, the slices are 20 and 200, and the size is 20-200; for
            // DR20215 the prefix is DR and the size is 20-215.
            string type = Type();
            return new Domain.Models.Dimension.Section.Section
            {
                Guid = GetGuid(),
                Name = $"Steel sections, {deltaBeamType}",
                SectionType = SectionType.PreFabricatedSteelSections,
                MaterialType = MaterialType.Ordinary,
                NameCode = "Steel sections Delta",
                NameType = type,
                NameSize = $"{deltaBeamType.ToString().Substring(type.Length, 2)}-{deltaBeamType.ToString().Substring(type.Length + 2, 3)}",
                Geometry = GetGeometry()
            };
        }

        /// <summary>
        /// Decides the prefix from the second character of the enum name: DR26290 has R there and
        /// gives DR, D26300 has 2 and gives D, and None has o and also gives D.
        /// </summary>
        private string Type()
        {
            if (deltaBeamType.ToString().Substring(1, 1) == "R")
            {
                return "DR";
            }
            return "D";
        }

        /// <summary>
        /// Strips the prefix from the name, so D30400 becomes 30400 and DR30270 becomes 30270;
        /// Replace removes every occurrence, which leaves the digits intact because they contain no
        /// letters.
        /// </summary>
        private string StringSize()
        {
            return deltaBeamType.ToString().Replace(Type(), "");
        }

        /// <summary>
        /// Produces a Guid whose first group is eight hex characters: the first two name characters
        /// with R turned into A, because R is not a hex digit, then the five size digits, then a 0.
        /// D20200 gives D2202000-0000-0000-0000-000000000000 and DR20215 gives
        /// DA202150-0000-0000-0000-000000000000, so the same size always maps to the same Guid.
        /// </summary>
        public Guid GetGuid()
        {
            return new Guid($"{deltaBeamType.ToString().Substring(0, 2).Replace("R", "A")}{StringSize()}0-0000-0000-0000-000000000000");
        }

        /// <summary>
        /// A two-character prefix means DR; every other member goes to the symmetric builder.
        /// </summary>
        private IGeometry GetGeometry()
        {
            if (Type().Length == 2)
            {
                return GetGeometryDR();
            }
            return GetGeometryD();
        }

        /// <summary>
        /// Builds a shape symmetric about x = 0: a bottom plate wider than the base, two webs
        /// sloping inward to a narrower top, and a hole inside the webs. Worked for D20200 (B 200,
        /// b1 98, b2 100, h 200, z 120), the outline spans x from -198 to 198 and y from -120 to
        /// 100.
        /// </summary>
        private IGeometry GetGeometryD()
        {
            var geometryPoints = new List<IEdge>();
            var holePoints = new List<IEdge>();

            // Bottom line endpoints lie b1 beyond each half of B at y = -z, which is (-198, -120)
            // and (198, -120) for D20200.
            var p10 = new Point2D(-b1 - B / 2, -z);
            var p20 = new Point2D(b1 + B / 2, -z);
            // l1 is the line along the bottom plate; its intersections with the web lines give the
            // points where the plate meets each web, both in the outline and in the hole.
            var l1 = Line2D.NewLine().StartPoint(p10).EndPoint(p20).DeepCopy();
            l1.Point.Add(0, tFlange);

            // Top corners sit at y = -z + h + tFlange and are b2 apart, which is (-50, 100) and
            // (50, 100) for D20200, so the outline is h + tFlange = 220 tall.
            var p12 = new Point2D(-b2 / 2, -z + h + tFlange);
            var p22 = new Point2D(b2 / 2, -z + h + tFlange);
            // l2 lies tFlange below the top edge, at y = 80 for D20200, and closes the hole from
            // above.
            var l2 = Line2D.NewLine().StartPoint(p12.DeepCopy().Add(0, -tFlange)).EndPoint(p22.DeepCopy().Add(0, -tFlange));

            // The webs run from x = -B/2 and x = B/2 at plate height y = -z + tFlange up to the
            // top corners; for D20200, l3 goes from (-100, -100) to (-50, 100) and l4 from (50,
            // 100) to (100, -100).
            var l3 = Line2D.NewLine().StartPoint(-B / 2, -z + tFlange).EndPoint(p12);
            var l4 = Line2D.NewLine().StartPoint(p22).EndPoint(B / 2, -z + tFlange);

            // The outer contour is one closed chain: bottom edge from right to left, up the left
            // plate end, along the plate to the left web, up that web, across the top, down the
            // right web, along the plate and down the right end back to the start. Each edge ends
            // where the next begins, so moving a vertex means changing both edges that share it.
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p20.DeepCopy(), p10.DeepCopy() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p10.DeepCopy(), p10.DeepCopy().Add(0, tFlange) } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p10.DeepCopy().Add(0, tFlange), l1.GetIntersection(l3).ToleranceDefault() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1.GetIntersection(l3).ToleranceDefault(), p12.DeepCopy() } });

            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p12.DeepCopy(), p22.DeepCopy() } });

            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p22.DeepCopy(), l4.GetIntersection(l1).ToleranceDefault() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l4.GetIntersection(l1).ToleranceDefault(), p20.DeepCopy().Add(0, tFlange) } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p20.DeepCopy().Add(0, tFlange), p20.DeepCopy() } });

            // The hole's sides are copies of the two webs, each offset by t = 8.
            var l5 = l4.DeepCopy().Offset(-t);
            var l6 = l3.DeepCopy().Offset(-t);

            // The hole is a four-edge loop: up the inner left web from the plate line to l2,
            // across l2, down the inner right web, and back along the plate line. Every corner is
            // an intersection, so the hole follows any change to B, b2, h, z or t.
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1.GetIntersection(l6).ToleranceDefault(), l2.GetIntersection(l6).ToleranceDefault() } });
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l2.GetIntersection(l6).ToleranceDefault(), l2.GetIntersection(l5).ToleranceDefault() } });
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l2.GetIntersection(l5).ToleranceDefault(), l1.GetIntersection(l5).ToleranceDefault() } });
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1.GetIntersection(l5).ToleranceDefault(), l1.GetIntersection(l6).ToleranceDefault() } });

            var geometry = new Domain.Models.Dimension.GeometryParts.Geometry
            {
                OuterGeometry = new Contour
                {
                    Edges = geometryPoints

                },
                Holes = new List<IContour> { new Contour(holePoints) }
            };

            // Every coordinate is multiplied by 0.001, so the vertex at x = 198 ends up at 0.198.
            return geometry.Scale(Math.Pow(10, -3));
        }

        /// <summary>
        /// Builds an asymmetric shape: a sloping left web, a vertical right side, a short plate end
        /// of width b3 on the right, and the whole shape shifted left by y. Worked for DR20215 (B
        /// 215, b1 100, b2 148, h 200, y 65, z 120), B2 is 335 and the bottom runs from (-232.5,
        /// -120) to (102.5, -120).
        /// </summary>
        private IGeometry GetGeometryDR()
        {
            var geometryPoints = new List<IEdge>();
            var holePoints = new List<IEdge>();

            // The full bottom width is the left overhang b1, plus the base B, plus the right
            // overhang b3.
            var B2 = B + b1 + b3;
            var p10 = new Point2D(-B2 / 2 - y, -z);
            var p20 = new Point2D(B2 / 2 - y, -z);
            var l1 = Line2D.NewLine().StartPoint(p10).EndPoint(p20).DeepCopy();
            l1.Point.Add(0, tFlange);

            // p12 and p22 are not vertices of this outline; they only place l2 at y = -z + h +
            // tFlange and l1S tFlange below it.
            var p12 = new Point2D(-b2 / 2, -z + h + tFlange);
            var p22 = new Point2D(b2 / 2, -z + h + tFlange);
            // Unlike in GetGeometryD, l2 here is the outer top line, and l1S takes over the role
            // of closing the hole from above.
            var l2 = Line2D.NewLine().StartPoint(p12).EndPoint(p22);
            var l1S = Line2D.NewLine().StartPoint(p12.DeepCopy().Add(0, -tFlange)).EndPoint(p22.DeepCopy().Add(0, -tFlange));


            // l3 starts b1 in from the left end at plate height and ends at the top, b3 + b2 in
            // from the right end; for DR20215 it runs from (-132.5, -100) to (-65.5, 100).
            var l3 = Line2D.NewLine().StartPoint(-B2 / 2 - y + b1, -z + tFlange).EndPoint(B2 / 2 - y - b3 - b2, -z + h + tFlange);
            // l4 is vertical and lies b3 in from the right end, at x = 82.5 for DR20215, which
            // leaves a 20-wide plate end between it and p20.
            var l4 = Line2D.NewLine().StartPoint(B2 / 2 - y - b3, -z + h + tFlange).EndPoint(B2 / 2 - y - b3, -z + tFlange);

            // The edge chain follows the same order as the D outline, but the top corners are the
            // intersections of l2 with l3 and with l4 rather than p12 and p22; for DR20215 these
            // are (-65.5, 100) and (82.5, 100).
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p20.DeepCopy(), p10.DeepCopy() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p10.DeepCopy(), p10.DeepCopy().Add(0, tFlange) } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p10.DeepCopy().Add(0, tFlange), l1.GetIntersection(l3).ToleranceDefault() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1.GetIntersection(l3).ToleranceDefault(), l2.GetIntersection(l3).ToleranceDefault() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l2.GetIntersection(l3).ToleranceDefault(), l2.GetIntersection(l4).ToleranceDefault() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l2.GetIntersection(l4).ToleranceDefault(), l4.GetIntersection(l1).ToleranceDefault() } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l4.GetIntersection(l1).ToleranceDefault(), p20.DeepCopy().Add(0, tFlange) } });
            geometryPoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { p20.DeepCopy().Add(0, tFlange), p20.DeepCopy() } });

            // As in the D shape, the hole's sides are copies of l4 and l3, each offset by t.
            var l5 = l4.DeepCopy().Offset(-t);
            var l6 = l3.DeepCopy().Offset(-t);

            // The hole is bounded by the plate line below, l1S above, and the offset sloping and
            // vertical lines on its sides, with every corner found by intersection.
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1.GetIntersection(l6).ToleranceDefault(), l1S.GetIntersection(l6).ToleranceDefault() } });
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1S.GetIntersection(l6).ToleranceDefault(), l1S.GetIntersection(l5).ToleranceDefault() } });
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1S.GetIntersection(l5).ToleranceDefault(), l1.GetIntersection(l5).ToleranceDefault() } });
            holePoints.Add(new Domain.Models.Dimension.GeometryParts.Edge { EdgeType = EdgeType.Line, Points = new List<Point2D> { l1.GetIntersection(l5).ToleranceDefault(), l1.GetIntersection(l6).ToleranceDefault() } });

            var geometry = new Domain.Models.Dimension.GeometryParts.Geometry
            {
                OuterGeometry = new Contour
                {
                    Edges = geometryPoints
                },
                Holes = new List<IContour> { new Contour(holePoints) }
            };

            // The same 10^-3 scaling as the D outline is applied, so the bottom-left x of -232.5
            // becomes -0.2325.
            return geometry.Scale(Math.Pow(10, -3));
        }
    }
}
