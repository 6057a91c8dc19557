/*
 * Turns slab, wall, column and beam geometry records into Eyeshot solids for the viewport. Each
 * public CreateSolid extension builds a base body for its element kind: an extruded outline, a
 * box, a section profile swept along the length, a loft, or a mesh of sloped I-shape profiles.
 * Beams then get end cuts from their plan and elevation angles. Every path that yields a body ends
 * in ApplyRecessesToSolid, which builds each recess, moves it onto its face, and cuts it from the
 * body or unions it in. Several steps write back into the element passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Domain.DataTransferObject.Enums;
using PribeDex.Eyeshot_src.Enums;
using PribeDex.Eyeshot_src.ExtensionMethods;
using PribeDex.Eyeshot_src.Geometry.Dimension2D;
using PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums;
using PribeDex.Eyeshot_src.ModelBuilderData;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Point = PribeDex.Eyeshot_src.Geometry.Dimension2D.Point;

namespace PribeDex.Eyeshot_src.ViewPort
{
    public static class ModelBuilderHelp
    {
        /// <summary>
        /// Extrudes the slab outline upward along Z by Height, then applies recesses. Fewer than
        /// three points return null. The point order is reversed when three sampled vertices turn
        /// clockwise, and every coordinate is rounded. Both changes are written into
        /// element.Points, so the caller's slab keeps them.
        /// </summary>
        public static ElementSolids CreateSolid(this SlabGeometry element)
        {
            var numberOfPoints = element.Points.Count;

            if (numberOfPoints < 3)
            {
                return null;
            }

            // Samples three vertices spread around the outline for the winding test. The decimal
            // cast keeps the division fractional before Ceiling. With 7 points, ceil(7/3) = 3 and
            // ceil(14/3) = 5, so vertices 0, 3 and 5 are tested. With 3 points the indices are 1
            // and 2. For any count of three or more, the second index stays below the count.
            var firstIndex = Convert.ToInt32(Math.Ceiling((decimal)numberOfPoints / 3));
            var secondIndex = Convert.ToInt32(Math.Ceiling((decimal)numberOfPoints * 2 / 3));
            var clockwise = Clockwise(element.Points[0], element.Points[firstIndex], element.Points[secondIndex]);

            // Reversing in place turns a clockwise outline around. The winding is judged only from
            // the turn of the three sampled vertices; no other vertex takes part in the decision.
            if (clockwise)
            {
                element.Points.Reverse();
            }

            // Rounds every vertex to whole units in place before extrusion. Math.Round on a double
            // rounds halves to the even neighbour by default, so 2.5 becomes 2 and 3.5 becomes 4.
            foreach (var point in element.Points)
            {
                point.X = Math.Round(point.X);
                point.Y = Math.Round(point.Y);
            }

            var polyline = new Polyline(element.Points.Select(point => point.ToPoint()));
            // Extrudes the outline on the XY plane by Height, passing 12 as the other profile
            // extrusions here do. An empty polyline falls back to a Length × Width × Height box
            // from CreateBox.
            var solid = polyline.Count != 0 ? polyline.ToSolid(Plane.XY, element.Height, 12) : CreateBox(element);

            // Passes Length as the X extent, Height as the Z extent and Width as the Y extent.
            // ApplyRecessesToSolid uses these to place recesses on the right, top and back faces.
            return ApplyRecessesToSolid(element, element.Length, element.Height, element.Width, solid);
        }

        /// <summary>
        /// Builds a wall body. A sandwich wall goes through CreateSandwichSolid, and its pieces are
        /// sorted into up to three layers before recesses are applied. Any other wall is a Length ×
        /// Width × Height box with recesses applied directly.
        /// </summary>
        public static ElementSolids CreateSolid(this WallGeometry element)
        {
            ElementSolids returnElementSolids;

            if (element.ElementType == ElementType.SandwichWall)
            {
                var elementSolids = CreateSandwichSolid(element);

                for (var index = 0; index < elementSolids.Solids.Count; index++)
                {
                    var solid = elementSolids.Solids[index];
                    elementSolids.Solids[index] = solid;
                }

                for (var index = 0; index < elementSolids.FilledRecesses.Count; index++)
                {
                    var solid = elementSolids.FilledRecesses[index];
                    elementSolids.FilledRecesses[index] = solid;
                }

                // The three layers map onto ApplyRecessesToSolid's body, solidLayer2 and
                // solidLayer3. A null layer means that layer is absent. Which recess branches run
                // there depends on which of layers 2 and 3 are null.
                Solid layer1 = null;
                Solid layer2 = null;
                Solid layer3 = null;

                // Picks layers from the counts: three or more body solids with no filled recess
                // fill all three layers in order. CreateSandwichSolid as shown returns one body
                // solid and no filled recess. That case lands in the third branch, with only layer
                // 1 set.
                if (elementSolids.Solids.Count > 2 && elementSolids.FilledRecesses.Count < 1)
                {
                    layer1 = elementSolids.Solids[0];
                    layer2 = elementSolids.Solids[1];
                    layer3 = elementSolids.Solids[2];
                }
                else if (elementSolids.Solids.Count == 1 && elementSolids.FilledRecesses.Count == 1)
                {
                    layer1 = elementSolids.Solids[0];
                    layer2 = elementSolids.FilledRecesses[0];
                }
                else if (elementSolids.Solids.Count == 1 && elementSolids.FilledRecesses.Count == 0)
                {
                    layer1 = elementSolids.Solids[0];
                }
                else if (elementSolids.Solids.Count == 0 && elementSolids.FilledRecesses.Count == 1)
                {
                    layer2 = elementSolids.FilledRecesses[0];
                }
                else
                {
                    // Handles the remaining counts. Two or more body solids give the outer layers
                    // from the first two, and a filled recess, if any, gives layer 2. With no
                    // solids at all, every layer stays null and ApplyRecessesToSolid returns empty
                    // lists.
                    if (elementSolids.Solids.Count > 1)
                    {
                        layer1 = elementSolids.Solids[0];
                        layer3 = elementSolids.Solids[1];
                    }

                    if (elementSolids.FilledRecesses.Count > 0)
                    {
                        layer2 = elementSolids.FilledRecesses[0];
                    }
                }

                // Layer 2 comes back in FilledRecesses and layer 3 is appended to Solids after the
                // body. Callers therefore see the middle layer apart from the outer ones.
                returnElementSolids = ApplyRecessesToSolid(element, element.Length, element.Height, element.Width, layer1, solidLayer2: layer2, solidLayer3: layer3);
            }
            else
            {
                var solid = CreateBox(element);
                returnElementSolids = ApplyRecessesToSolid(element, element.Length, element.Height, element.Width, solid);
            }

            return returnElementSolids;
        }

        /// <summary>
        /// Only columns produce a solid here; any other section element type returns null instead
        /// of throwing.
        /// </summary>
        public static ElementSolids CreateSolid(this SectionGeometry element)
        {
            if (element.ElementType != ElementType.Column)
            {
                return null;
            }

            return CreateColumn(element);
        }

        /// <summary>
        /// Creates a beam body from its section type. Standard profiles come from SectionCreator in
        /// the YZ plane and are extruded by Length. Sloped and user-defined types build their own
        /// solids, and any other type becomes a box. A null profile or solid returns null before
        /// angles or recesses are applied.
        /// </summary>
        public static ElementSolids CreateSolid(this BeamGeometry element)
        {
            Solid solid;

            switch (element.ModelSectionType)
            {
                case ModelSectionType.Rectangular:
                {
                    var polyline = SectionCreator.Rectangular(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.VariableRectangular:
                {
                    var polyline = SectionCreator.VariableRectangular(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.SingleTee:
                {
                    var polyline = SectionCreator.SingleTee(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.VariableSingleTee:
                {
                    var polyline = SectionCreator.VariableSingleTee(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.InvertedTee:
                {
                    var polyline = SectionCreator.InvertedTee(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.IShape:
                {
                    var polyline = SectionCreator.IShape(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.Ledged:
                {
                    var polyline = SectionCreator.Ledged(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                case ModelSectionType.Circular:
                {
                    // cylinder
                    var polyline = SectionCreator.Circular(element.Parameters);

                    if (polyline == null)
                        return null;

                    solid = polyline.ToSolid(Plane.YZ, element.Length, 12);
                    break;
                }
                // Sloped and user-defined types get a finished Solid from their own builders.
                // Those builders throw for element types other than beam, slab, ribbed slab and
                // purlin. Some of them return null for an empty profile or a failed loft, and the
                // null check below turns that into a null result.
                case ModelSectionType.SlopedRectangular:
                {
                    solid = CreateSlopedBeam(element);
                    break;
                }
                case ModelSectionType.SlopedIShape:
                {
                    solid = CreateSlopedIShapeSection(element);
                    break;
                }
                case ModelSectionType.SlopedIShape2:
                {
                    solid = CreateSlopedIShape2Section(element);
                    break;
                }
                // Horizontal section not mirrored
                case ModelSectionType.UserDefined:
                {
                    solid = CreateHorizontalSectionNotMirrored(element);
                    break;
                }
                case ModelSectionType.SlopedUserDefined:
                {
                    solid = CreateSlopedHorizontalSection(element);
                    break;
                }
                default:
                {
                    solid = CreateBox(element);
                    break;
                }
            }

            if (solid == null)
                return null;

            // End cuts come before recesses, so recesses are cut from the already trimmed body.
            // ApplyAnglesToSolid throws when the beam's ElementType is Column.
            ApplyAnglesToSolid(element, ref solid);

            return ApplyRecessesToSolid(element, element.Length, element.Height, element.Width, solid);
        }

        /// <summary>
        /// Converts a stored vertex to a 2D point, as an arc point carrying its bulge when the
        /// bulge is not zero. double.Epsilon is the smallest positive double, so the test is true
        /// only for a bulge of exactly zero. A bulge of 1e-12 still makes an arc point.
        /// </summary>
        public static Point ToPoint(this GeometryPoint geometryPoint)
        {
            if (Math.Abs(geometryPoint.Bulge) < double.Epsilon)
            {
                return new Point(geometryPoint.X, geometryPoint.Y);
            }

            return new Point(geometryPoint.X, geometryPoint.Y, geometryPoint.Bulge, PointType.Arc);
        }

        /// <summary>
        /// Trims the ends of a beam-like solid in place with cutting planes. Plan angles rotate the
        /// end planes about Z; for BeamGeometry, the vertical angles rotate further planes about Y.
        /// A zero angle leaves that end untouched, and columns are rejected.
        /// </summary>
        private static void ApplyAnglesToSolid(this ElementGeometry element, ref Solid solid)
        {
            if (element.ElementType == ElementType.Column)
            {
                throw new InvalidOperationException($"Angles cannot be applied to a column.");
            }

            var angleRight = element.AngleRight;
            var angleLeft = element.AngleLeft;
            // Width is the plan offset over which a plan angle is measured; Length locates the
            // right end along X.
            var height = element.Width;
            var depth = element.Length;

            // Left plan cut: a plane through the origin facing −X is rotated about Z by angleLeft.
            // For positive angles it is also pushed along X by tan(angleLeft) × Width. Example:
            // angleLeft 0.1 rad and Width 300 give a shift of about 30.1.
            if (Math.Abs(angleLeft) > double.Epsilon)
            {
                var leftPlane = new Plane(new Point3D(0, 0, 0), new Vector3D(-1, 0, 0));

                // Angles between double.Epsilon and 1e-9 in magnitude still cut, but with the
                // plane left unrotated.
                if (Math.Abs(angleLeft) > Math.Pow(10, -9))
                {
                    leftPlane.Rotate(angleLeft, Vector3D.AxisZ, new Point3D(0, 0, 0));
                }

                // Translate plane
                var translate = 0.0;

                if (angleLeft > 0)
                {
                    translate = Math.Tan(angleLeft) * height;
                }

                if (angleLeft > 0)
                {
                    leftPlane.Translate(translate, 0, 0);
                }

                solid.CutBy(leftPlane);
            }

            // Right plan cut: the plane faces +X and sits at x = Length for positive angles. For
            // negative angles it is pulled back by |tan(angleRight) × Width| and rotated about
            // that point. Example: angleRight −0.1 rad, Width 300 and Length 6000 put it at about
            // x = 5969.9. The shift applies for the opposite sign from the left end.
            if (Math.Abs(angleRight) > double.Epsilon)
            {
                var rightTan = Math.Abs(Math.Tan(angleRight) * height);

                if (angleRight > 0)
                {
                    rightTan = 0;
                }

                var rightPlane = new Plane(new Point3D(depth - rightTan, 0, 0), new Vector3D(1, 0, 0));

                if (Math.Abs(angleRight) > Math.Pow(10, -9))
                {
                    rightPlane.Rotate(angleRight, Vector3D.AxisZ, new Point3D(depth - rightTan, 0, 0));
                }

                solid.CutBy(rightPlane);
            }

            // Vertical cuts exist only for BeamGeometry. They follow the plan cuts but rotate
            // about Y by the negated angle, and scale the shift by SectionHeight instead of Width.
            var beamElement = element as BeamGeometry;

            if (beamElement != null)
            {
                if (Math.Abs(beamElement.VerticalAngleLeft) > double.Epsilon)
                {
                    var verticalLeftPlane = new Plane(new Point3D(0, 0, 0), new Vector3D(-1, 0, 0));

                    if (Math.Abs(beamElement.VerticalAngleLeft) > Math.Pow(10, -9))
                    {
                        verticalLeftPlane.Rotate(-beamElement.VerticalAngleLeft, Vector3D.AxisY, new Point3D(0, 0, 0));
                    }

                    var translateVertical = Math.Tan(beamElement.VerticalAngleLeft) * beamElement.SectionHeight;

                    if (beamElement.VerticalAngleLeft > 0)
                    {
                        verticalLeftPlane.Translate(translateVertical, 0, 0);
                    }

                    solid.CutBy(verticalLeftPlane);
                }

                if (Math.Abs(beamElement.VerticalAngleRight) > double.Epsilon)
                {
                    var verticalRightTan = Math.Abs(Math.Tan(beamElement.VerticalAngleRight) * beamElement.SectionHeight);

                    if (beamElement.VerticalAngleRight > 0)
                    {
                        verticalRightTan = 0;
                    }

                    var verticalRightPlane = new Plane(new Point3D(beamElement.Length - verticalRightTan, 0, 0), new Vector3D(1, 0, 0));

                    if (Math.Abs(beamElement.VerticalAngleRight) > Math.Pow(10, -9))
                    {
                        verticalRightPlane.Rotate(-beamElement.VerticalAngleRight, Vector3D.AxisY, new Point3D(beamElement.Length - verticalRightTan, 0, 0));
                    }

                    solid.CutBy(verticalRightPlane);
                }
            }
        }

        /// <summary>
        /// Adds recesses to a body and returns the pieces. Every recess with a countersinking of at
        /// least 1 in magnitude is built and moved to its face. Depending on type and sign, it is
        /// then cut from the body and layers, unioned into them, or only listed as a filled recess.
        /// width, height and depth are the X, Z and Y extents used to reach the right, top and back
        /// faces. A null body returns two empty lists.
        /// </summary>
        private static ElementSolids ApplyRecessesToSolid(this ElementGeometry element, double width, double height, double depth, Solid solid, bool roundOff = false, Solid solidLayer2 = null, Solid solidLayer3 = null)
        {
            var result = new ElementSolids();
            // Holds the extra pieces split off layer 2 by recess cuts; they are appended after
            // layer 2 in FilledRecesses at the end.
            var p = new List<Solid>();
            if (solid == null)
            {
                return result;
            }

            double offset1 = 0;
            double offset2 = 0;
            var offset3 = 0.0;
            var layers = string.Empty;

            foreach (var r in element.Recesses)
            {
                var recess = r;
                var type = recess.Type;
                var side = recess.Side;

                // Recesses shallower than one unit either way are ignored, so a countersinking of
                // 0.5 or −0.9 adds nothing.
                if (Math.Abs(recess.Countersinking) < 1)
                {
                    continue;
                }

                // A rectangular recess with zero size in X2 or Y2 would be a flat box, so it is
                // skipped.
                if (recess.Type == RecessType.Rectangular && (recess.X2 == 0 || recess.Y2 == 0))
                {
                    continue;
                }

                Solid solidRecess = null;

                // Panel thickenings are boxes of exactly X2 × Countersinking × Y2, placed at X1,
                // Y1 in the XZ plane. They lack the half-unit margin CreateRecessSolid adds to
                // rectangular recesses.
                if (type == RecessType.InternalPanelThickening || type == RecessType.ExternalPanelThickening)
                {
                    solidRecess = Solid.CreateBox(recess.X2, recess.Countersinking, recess.Y2);
                    solidRecess.Translate(recess.X1, 0, recess.Y1);
                }
                else
                {
                    // CreateRecessSolid returns null for types it does not build or when building
                    // fails. Such a recess is then left out entirely, including from
                    // FilledRecesses.
                    solidRecess = CreateRecessSolid(recess, roundOff: roundOff);
                }

                if (solidRecess != null)
                {
                    // Recess solids start with their outline in XZ and their depth along +Y from y
                    // = 0. Each side case turns that depth toward the body and moves it onto the
                    // face. A positive countersinking places the solid inside the body, from the
                    // face inward. A negative one, built with its absolute depth, sits outside the
                    // face. Z moves the face position inward.
                    switch (side)
                    {
                        case SideType.Top:
                            // Rotating −90° about X maps the depth onto −Z and the outline's Z
                            // onto Y, so the solid spans z from −depth to 0 before the move.
                            // Example: height 200, Z 0 and countersinking 50 give z from 150 to
                            // 200. A countersinking of −50 gives z from 200 to 250, above the top
                            // face.
                            solidRecess.Rotate(-Math.PI / 2, Vector3D.AxisX);
                            if (recess.Countersinking < 0)
                            {
                                solidRecess.Translate(0, 0, height - recess.Countersinking - recess.Z);
                            }
                            else
                            {
                                solidRecess.Translate(0, 0, height - recess.Z);
                            }
                            break;
                        case SideType.Bottom:
                            // Uses the same rotation as Top, so the solid spans z from −depth to
                            // 0. Adding countersinking + Z lifts it to start at z = Z inside the
                            // body; a negative countersinking leaves it below the bottom face.
                            solidRecess.Rotate(-Math.PI / 2, Vector3D.AxisX);
                            if (recess.Countersinking < 0)
                            {
                                solidRecess.Translate(0, 0, recess.Z);
                            }
                            else
                            {
                                solidRecess.Translate(0, 0, recess.Countersinking + recess.Z);
                            }
                            break;
                        case SideType.Left:
                            // Rotating 90° about Z maps the depth onto −X and the outline's X onto
                            // Y. Adding countersinking + Z puts a positive recess at x from Z to Z
                            // + countersinking. A negative one lies just left of x = Z.
                            solidRecess.Rotate(Math.PI / 2, Vector3D.AxisZ);
                            if (recess.Countersinking < 0)
                            {
                                solidRecess.Translate(recess.Z, 0, 0);
                            }
                            else
                            {
                                solidRecess.Translate(recess.Countersinking + recess.Z, 0, 0);
                            }

                            break;
                        case SideType.Right:
                            // Uses the same rotation as Left. The right face is at x = width, so a
                            // positive recess ends at width − Z, while a negative one starts there
                            // and extends beyond it by its depth.
                            solidRecess.Rotate(Math.PI / 2, Vector3D.AxisZ);
                            if (recess.Countersinking < 0)
                            {
                                solidRecess.Translate(width - recess.Countersinking - recess.Z, 0, 0);
                            }
                            else
                            {
                                solidRecess.Translate(width - recess.Z, 0, 0);
                            }

                            break;
                        case SideType.Front:
                            // The front face is y = 0 and needs no rotation. An external
                            // thickening moves to y from −countersinking to 0, in front of the
                            // face. Other recesses go inward from y = Z, or for a negative
                            // countersinking end at y = Z on the outside.
                            if (type == RecessType.ExternalPanelThickening)
                            {
                                solidRecess.Translate(0, -recess.Countersinking, 0);
                            }
                            else if (recess.Countersinking < 0)
                            {
                                solidRecess.Translate(0, recess.Z + recess.Countersinking, 0);
                            }
                            else
                            {
                                solidRecess.Translate(0, recess.Z, 0);
                            }

                            break;
                        case SideType.Back:
                            // The back face is y = depth. An external thickening is moved to start
                            // there and stand out behind it. A positive recess ends at y = depth −
                            // Z; a negative one starts there and goes outward.
                            if (type == RecessType.ExternalPanelThickening)
                            {
                                solidRecess.Translate(0, depth, 0);
                            }
                            else if (recess.Countersinking < 0)
                            {
                                solidRecess.Translate(0, depth - recess.Z, 0);
                            }
                            else
                            {
                                solidRecess.Translate(0, depth - recess.Countersinking - recess.Z, 0);
                            }

                            break;
                        // This is for 'sandwich_wall' type
                        case SideType.OuterPanel:
                        {
                            // This is for 'sandwich_wall' type without recess layers
                            if (solidLayer2 == null && solidLayer3 == null)
                            {
                                // Single-layer sandwich: an external thickening goes behind the
                                // back face at y = depth, or in front of y = 0 when layers equals
                                // "INER". No cut or union happens here; the union with the body
                                // follows after the switch.
                                if (type == RecessType.ExternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        // this direction is out side wall !!!!
                                        solidRecess.Translate(0, -recess.Countersinking, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, depth, 0);
                                    }
                                }
                            }
                                // sandwich_wall type with two recess layers
                            else if (solidLayer2 != null && solidLayer3 != null)
                            {
                                // With both layers present, an external thickening is shifted by
                                // offset1 + offset2 + offset3, or placed in front of y = 0 when
                                // layers equals "INER".
                                if (type == RecessType.ExternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        //this direction is out side wall !!!!
                                        solidRecess.Translate(0, -recess.Countersinking, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, offset1 + offset2 + offset3, 0);
                                    }
                                }

                                // An internal thickening is shifted by the layer offsets and then
                                // cut out of layer 2. A null cut result keeps the previous layer
                                // 2.
                                if (type == RecessType.InternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        solidRecess.Translate(0, offset3, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, offset1 + offset2 - recess.Countersinking, 0);
                                    }

                                    var solidResult = solidLayer2.Cut(solidRecess);

                                    if (solidResult != null)
                                    {
                                        solidLayer2 = solidResult;
                                    }
                                }

                                // Whatever the recess type, in this two-layer case the recess is
                                // unioned into layer 3, or into the body when layers equals
                                // "INER". An empty union result keeps that solid as it was.
                                Solid[] union;

                                if (layers == "INER")
                                {
                                    union = Solid.Union(solid, solidRecess, 0);

                                    if (!union.IsNullOrEmpty())
                                    {
                                        solid = union.First();
                                    }
                                }
                                else
                                {
                                    union = Solid.Union(solidLayer3, solidRecess, 0);

                                    if (!union.IsNullOrEmpty())
                                    {
                                        solidLayer3 = union.First();
                                    }
                                }
                            }

                            break;
                        }
                        // This is for 'sandwich_wall' type
                        case SideType.InnerPanel:
                        {
                            // This is for 'sandwich_wall' type without recess layers
                            if (solidLayer2 == null && solidLayer3 == null)
                            {
                                // Single-layer inner panel: an external thickening goes in front
                                // of y = 0, or behind y = depth when layers equals "INER". The
                                // break leaves the case before the layered branches.
                                if (type == RecessType.ExternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        // this direction is out side wall !!!!
                                        solidRecess.Translate(0, depth, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, -recess.Countersinking, 0);
                                    }
                                }

                                break;
                            }

                            // sandwich_wall type with two recess layers
                            if (solidLayer2 != null && solidLayer3 != null)
                            {
                                // Two-layer inner panel: external and internal thickenings are
                                // shifted with the offsets the other way round from the
                                // outer-panel case. The internal one is cut from layer 2. The
                                // recess is then unioned into the body, or into layer 3 when
                                // layers equals "INER".
                                if (type == RecessType.ExternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        // this direction is out side wall !!!!
                                        solidRecess.Translate(0, offset1 + offset2 + offset3, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, -recess.Countersinking, 0);
                                    }
                                }

                                if (type == RecessType.InternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        solidRecess.Translate(0, offset3 + offset2 - recess.Countersinking, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, offset1, 0);
                                    }

                                    var solidResult = solidLayer2.Cut(solidRecess);

                                    if (solidResult != null)
                                    {
                                        solidLayer2 = solidResult;
                                    }
                                }

                                Solid[] union;

                                if (layers == "INER")
                                {
                                    union = Solid.Union(solidLayer3, solidRecess, 0);

                                    if (!union.IsNullOrEmpty())
                                    {
                                        solidLayer3 = union.First();
                                    }
                                }
                                else
                                {
                                    union = Solid.Union(solid, solidRecess, 0);

                                    if (!union.IsNullOrEmpty())
                                    {
                                        solid = union.First();
                                    }
                                }
                            }
                            else if (solidLayer2 != null)
                            {
                                // Layer 2 without layer 3: placement follows the two-layer inner
                                // case, but the final union goes into the body, or into layer 2
                                // itself when layers equals "INER". OuterPanel has no such branch,
                                // so an outer-panel recess with only layer 2 is neither moved nor
                                // unioned in the switch.
                                if (type == RecessType.ExternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        // this direction is out side wall !!!!
                                        solidRecess.Translate(0, offset1 + offset2 + offset3, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, -recess.Countersinking, 0);
                                    }
                                }

                                if (type == RecessType.InternalPanelThickening)
                                {
                                    if (layers == "INER")
                                    {
                                        solidRecess.Translate(0, offset3 + offset2 - recess.Countersinking, 0);
                                    }
                                    else
                                    {
                                        solidRecess.Translate(0, offset1, 0);
                                    }

                                    var recessSolidWall = solidLayer2.Cut(solidRecess);

                                    if (recessSolidWall != null)
                                    {
                                        solidLayer2 = recessSolidWall;
                                    }
                                }

                                Solid[] union;

                                if (layers == "INER")
                                {
                                    union = Solid.Union(solidLayer2, solidRecess, 0);

                                    if (!union.IsNullOrEmpty())
                                    {
                                        solidLayer2 = union.First();
                                    }
                                }
                                else
                                {
                                    union = Solid.Union(solid, solidRecess, 0);

                                    if (!union.IsNullOrEmpty())
                                    {
                                        solid = union.First();
                                    }
                                }
                            }

                            break;
                        }
                    }

                    // A recess with a material is also reported as a filled solid, named with that
                    // material, on top of any cut or union that follows. The same Solid instance
                    // serves both.
                    if (!string.IsNullOrEmpty(recess.Material))
                    {
                        solidRecess.MaterialName = recess.Material;
                        result.FilledRecesses.Add(solidRecess);
                    }

                    // With no sandwich layers, an external thickening is added to the body rather
                    // than cut from it. An empty union result keeps the body unchanged.
                    if (type == RecessType.ExternalPanelThickening && solidLayer2 == null && solidLayer3 == null)
                    {
                        var objectUnion = Solid.Union(solid, solidRecess, 0);

                        if (!objectUnion.IsNullOrEmpty())
                        {
                            solid = objectUnion.First();
                        }
                    }

                    // Thickenings and recesses with negative countersinking stop here, so only
                    // positive-depth ordinary recesses are cut. A protruding recess with no
                    // material therefore leaves no trace in the result.
                    if (type == RecessType.InternalPanelThickening || type == RecessType.ExternalPanelThickening || !(recess.Countersinking > 0))
                    {
                        continue;
                    }

                    // Cutting can split the body into several pieces. The last piece stays the
                    // body for later recesses, and the others go to result.Solids right away. An
                    // empty cut result leaves the body as it was.
                    var objects = solid.CutToMultiple(solidRecess);

                    if (!objects.IsNullOrEmpty())
                    {
                        solid = objects.Last();

                        if (objects.Count() > 1)
                        {
                            objects.Remove(objects.Last());
                            result.Solids.AddRange(objects);
                        }
                    }

                    // The same cut is applied to each present layer. Split-off pieces of layer 2
                    // wait in p; those of layer 3 go straight to result.Solids.
                    if (solidLayer2 != null)
                    {
                        objects = solidLayer2.CutToMultiple(solidRecess);

                        if (!objects.IsNullOrEmpty())
                        {
                            solidLayer2 = objects.Last();

                            if (objects.Count() > 1)
                            {
                                objects.Remove(objects.Last());
                                p.AddRange(objects);
                            }
                        }
                    }

                    if (solidLayer3 != null)
                    {
                        objects = solidLayer3.CutToMultiple(solidRecess);

                        if (!objects.IsNullOrEmpty())
                        {
                            solidLayer3 = objects.Last();

                            if (objects.Count() > 1)
                            {
                                objects.Remove(objects.Last());
                                result.Solids.AddRange(objects);
                            }
                        }
                    }
                }
            }

            // Final order: Solids holds split-off pieces in cut order, then the body, then layer
            // 3. FilledRecesses holds material recesses, then layer 2 and its split-off pieces.
            result.Solids.Add(solid);

            if (solidLayer2 != null)
            {
                result.FilledRecesses.Add(solidLayer2);
                result.FilledRecesses.AddRange(p);
            }

            if (solidLayer3 != null)
            {
                result.Solids.Add(solidLayer3);
            }

            return result;
        }

        /// <summary>
        /// Makes a Length × Width × Height box from the origin, raising any dimension below 1 to 1
        /// so a missing size still gives a solid. Width 0 or 0.5 becomes 1; width 1.2 stays.
        /// </summary>
        private static Solid CreateBox(ElementGeometry element)
        {
            var elementSectionWidth = element.Width < 1 ? 1 : element.Width;
            var elementSectionHeight = element.Height < 1 ? 1 : element.Height;
            return Solid.CreateBox(
                element.Length < 1 ? 1 : element.Length,
                elementSectionWidth,
                elementSectionHeight);
        }

        /// <summary>
        /// Builds a column standing along Z. A circular section is extruded on the XY plane by
        /// Length; any other section is a SectionWidth × Height × Length box. Recesses are applied
        /// with Width, Length and Height as the X, Z and Y extents, so a top recess is measured
        /// from z = Length.
        /// </summary>
        private static ElementSolids CreateColumn(SectionGeometry element)
        {
            if (element.ElementType != ElementType.Column)
            {
                throw new InvalidOperationException($"Element must be of type '{ElementType.Column}'.");
            }

            Solid solid = null;
            var solids = new List<Solid>();

            if (element.ModelSectionType == ModelSectionType.Circular)
            {
                // faces of cylinder are too many - performance problem.
                var slicesAndCorners = 6;

                var polyline = SectionCreator.Circular(element.Parameters);

                if (polyline != null)
                {
                    // Passes 6 where the other extrusions pass 12. A null profile skips this and
                    // leads to a null return below.
                    solid = polyline.ToSolid(Plane.XY, element.Length, slicesAndCorners);
                }
            }
            else
            {
                solid = Solid.CreateBox(element.SectionWidth, element.Height, element.Length);
            }

            if (solid != null)
            {
                solids.Add(solid);
            }
            else
            {
                return null;
            }

            var solidResult = ApplyRecessesToSolid(element, element.Width, element.Length, element.Height, solids.First());

            // solids holds the one body built above, so this range is empty and the result stays
            // what ApplyRecessesToSolid returned.
            solidResult.Solids.AddRange(solids.GetRange(1, solids.Count - 1));

            return solidResult;
        }

        // Type 'sandwich_wall'
        private static ElementSolids CreateSandwichSolid(WallGeometry element)
        {
            // Builds the sandwich wall as one Length × Width × Height box in Solids, with no
            // filled recesses. Width is read before CreateBox and written back after it.
            var width = element.Width;

            var result = new ElementSolids();
            var solid = CreateBox(element);

            result.Solids.Add(solid);
            element.Width = width;

            return result;
        }

        /// <summary>
        /// Extrudes a user-defined profile along the beam by Length and cuts each core out of it.
        /// Only beam, slab, ribbed-slab and purlin elements are accepted; others throw. An empty
        /// profile returns null.
        /// </summary>
        private static Solid CreateHorizontalSectionNotMirrored(SectionGeometry element)
        {
            if (
                element.ElementType != ElementType.Beam &&
                element.ElementType != ElementType.Slab &&
                element.ElementType != ElementType.RibbedSlab &&
                element.ElementType != ElementType.Purlin)
            {
                throw new InvalidOperationException($"Wrong type '{element.ElementType}' for horizontal section.");
            }

            var depth = element.Length;
            // This plane has its X direction along world Y and its Y direction along Z. Profile x
            // becomes world Y and profile y becomes height, matching the YZ profiles of the other
            // beam types.
            var plane = new Plane(Point3D.Origin, new Vector3D(0, 1, 0), Vector3D.AxisZ);
            var polyline = new Polyline();

            // Vertices already present are skipped, so a closing point repeating the first is
            // dropped. Equality is whatever Point defines for Contains.
            element.SectionPoints.ForEach(x =>
            {
                var p = x.ToPoint();
                if (!polyline.Points.Contains(p))
                {
                    polyline.Points.Add(p);
                }
            });

            if (polyline.Count == 0)
            {
                return null;
            }

            // The value Align returns is kept to shift cores for section types other than
            // UserDefined; the outline is extruded after the alignment.
            var bottomLeft = polyline.Align(Alignment.BottomLeft);
            var solid = polyline.ToSolid(plane, depth);

            // Cores with fewer than two points are skipped. The same polyline is cleared and
            // refilled for each core, then extruded to the same depth and cut from the body.
            foreach (var core in element.Cores.Where(core => core.Points.Count > 1))
            {
                // Create core shape, it should be empty space
                polyline.Clear();
                polyline.Add(core.Points.Select(point => point.ToPoint()));

                // For UserDefined, cores are shifted by −Width along profile x; other types reuse
                // the alignment value.
                if (element.ModelSectionType == ModelSectionType.UserDefined)
                {
                    polyline.Translate(-element.Width, 0);
                }
                else
                {
                    polyline.Translate(bottomLeft);
                }

                var solidCore = polyline.ToSolid(plane, depth);
                solid = solid.Cut(solidCore);
            }

            return solid;
        }

        /// <summary>
        /// Lofts a sloped user-defined beam through two or three copies of its profile placed along
        /// X. The ridge profile keeps full height, while end profiles have their upper points
        /// lowered by the slope drop. A failed loft is logged with the element mark and returns
        /// null.
        /// </summary>
        private static Solid CreateSlopedHorizontalSection(SectionGeometry element)
        {
            if (element.ElementType != ElementType.Beam
                && element.ElementType != ElementType.Slab
                && element.ElementType != ElementType.RibbedSlab
                && element.ElementType != ElementType.Purlin)
            {
                throw new InvalidOperationException($"Wrong type '{element.ElementType}' for horizontal section.");
            }

            var a1 = element.Parameters[SectionStyleParameterType.A1];
            var a2 = element.Parameters[SectionStyleParameterType.A2];
            var h = element.Parameters[SectionStyleParameterType.H];

            var dz = 0.0;

            var dyEnd = 0.0;

            // dz and dyEnd are the drops at the left and right ends: the tangent of the slope
            // angle times the full Length for variable and end ridges, otherwise times
            // RidgeDistance. Example: A1 = 0.05 rad and RidgeDistance 5000 give dz ≈ 250.2.
            if (
                element.RidgeType == SectionGeometry.RIDGE_VARIABLE ||
                element.RidgeType == SectionGeometry.RIDGE_END)
            {
                dz = Math.Tan(a1) * element.Length;
                dyEnd = Math.Tan(a2) * element.Length;
            }
            else
            {
                dz = Math.Tan(a1) * element.RidgeDistance;
                dyEnd = Math.Tan(a2) * element.RidgeDistance;
            }

            var polylineRidge = new Polyline();
            Polyline polylineLeft = null;
            Polyline polylineRight = null;

            element.SectionPoints.ForEach(x =>
                {
                    var p = x.ToPoint();
                    if (!polylineRidge.Points.Contains(p))
                        polylineRidge.Points.Add(p);
                }
            );

            if (polylineRidge.Count == 0)
                return null;

            var curveRidge = polylineRidge.ToCurve(Plane.YZ);
            CompositeCurve curveLeft = null;
            CompositeCurve curveRight = null;
            ICurve[] curves = null;

            switch (element.RidgeType)
            {
                // Center or zero ridge: the left profile sits at x = 0, the ridge profile at
                // RidgeDistance and the right profile at Length. A point is lowered only when
                // above (h − drop) / 2. With h 800 and dz 250 the limit is 275, so a top point at
                // 800 drops to 550 and bottom points stay.
                case SectionGeometry.RIDGE_CENTER:
                case SectionGeometry.RIDGE_ZERO:
                {
                    polylineLeft = new Polyline(polylineRidge.Points);
                    foreach (var p in polylineLeft.Points)
                    {
                        if (p.Y > (h - dz) / 2)
                            p.Y -= dz;
                    }
                    curveLeft = polylineLeft.ToCurve(Plane.YZ);

                    polylineRight = new Polyline(polylineRidge.Points);
                    foreach (var p in polylineRight.Points)
                    {
                        if (p.Y > (h - dyEnd) / 2)
                            p.Y -= dyEnd;
                    }
                    curveRight = polylineRight.ToCurve(Plane.YZ);

                    // Move profiles to their already set distances
                    curveRidge.Translate(element.RidgeDistance, 0, 0);
                    curveRight.Translate(element.Length, 0, 0);

                    curves = new ICurve[3];
                    curves.SetValue(curveLeft, 0);
                    curves.SetValue(curveRidge, 1);
                    curves.SetValue(curveRight, 2);

                    break;
                }
                // Variable ridge: the ridge profile stays at x = 0 and only the right profile at
                // Length is lowered. Here the limit is dyEnd itself rather than the half-height
                // limit.
                case SectionGeometry.RIDGE_VARIABLE:
                {
                    polylineRight = new Polyline(polylineRidge.Points);
                    foreach (var p in polylineRight.Points.Where(p => p.Y > dyEnd))
                    {
                        p.Y -= dyEnd;
                    }
                    curveRight = polylineRight.ToCurve(Plane.YZ);

                    curveRight.Translate(element.Length, 0, 0);

                    curves = new ICurve[2];
                    curves.SetValue(curveRidge, 0);
                    curves.SetValue(curveRight, 1);

                    break;
                }
                // End ridge: the lowered profile stays at x = 0 and the full-height ridge profile
                // moves to x = Length.
                case SectionGeometry.RIDGE_END:
                {
                    polylineLeft = new Polyline(polylineRidge.Points);
                    foreach (var p in polylineLeft.Points)
                    {
                        if (p.Y > (h - dz) / 2)
                            p.Y -= dz;
                    }
                    curveLeft = polylineLeft.ToCurve(Plane.YZ);

                    curveRidge.Translate(element.Length, 0, 0);

                    curves = new ICurve[2];
                    curves.SetValue(curveLeft, 0);
                    curves.SetValue(curveRidge, 1);

                    break;
                }
            }

            // Any other RidgeType leaves curves null, and it goes to Loft unchanged. Every
            // exception from lofting or conversion is caught here.
            Solid result = null;
            try
            {
                result = Solid3D.Loft(curves, 1, true, true, false, 0.001)
                    .ConvertToSolid(1, 1);
            }
            catch (Exception)
            {
                IoC.Logger.Error($"Failed to create sloped horizontal section {element.ElementMark}.");
                return null;
            }
            return result;
        }

        /// <summary>
        /// Builds a closed mesh through equally indexed I-shape profiles; profile point (x, y) at
        /// distance d becomes vertex (d, x, y). Sides join neighbouring profiles and caps close the
        /// first and last. The triangle indices assume every profile has exactly 12 points in
        /// matching order. Empty inputs, or fewer distances than sections, return null.
        /// </summary>
        private static Solid CreateSlopedIShapeBeam(IReadOnlyList<Polyline> sections, IReadOnlyList<double> distances)
        {
            if (sections.IsNullOrEmpty() || distances.IsNullOrEmpty())
            {
                return null;
            }

            var sectionCount = sections.Count;

            if (distances.Count < sectionCount)
            {
                return null;
            }

            var vertices = new List<Point3D>();
            var mesh = new Mesh { NormalAveragingMode = Mesh.normalAveragingType.None };

            for (var index = 0; index < sectionCount; index++)
            {
                var section = sections[index];
                // NOTE: profil has to be cut with BU!!! move section not allowed!
                var dist = distances[index];

                // Profile x becomes world Y and profile y world Z, matching the YZ profiles of the
                // other beam sections.
                vertices.AddRange(section.Points
                    .Select(p => new Point3D(dist, p.X, p.Y)));
            }

            var faces = new List<IndexTriangle>();

            // Side faces: between profiles j and j + 1, points i and i + 1 form a quad split into
            // two triangles. Vertex indices are i + 12j on the near profile and i + 12 + 12j on
            // the far one. The i == 10 step adds the quad closing point 11 back to point 0. For j
            // = 0, i = 0 the triangles are (0, 1, 12) and (1, 13, 12).
            for (var j = 0; j < sectionCount - 1; j++)
            {
                for (var i = 0; i < 11; i++)
                {
                    faces.Add(new IndexTriangle(i + j * 12, i + 1 + j * 12, i + 12 + j * 12));
                    faces.Add(new IndexTriangle(i + 1 + j * 12, i + 13 + j * 12, i + 12 + j * 12));

                    if (i == 10)
                    {
                        faces.Add(new IndexTriangle(11 + j * 12, 0 + j * 12, 23 + j * 12));
                        faces.Add(new IndexTriangle(0 + j * 12, 12 + j * 12, 23 + j * 12));
                    }
                }
            }

            // End caps: five steps pair point i with point 11 − i to strip across each end
            // profile. On the first profile, step 0 gives (11, 10, 0) and (10, 1, 0). With three
            // profiles, the last cap starts with (24, 25, 35) and (25, 34, 35).
            for (var i = 0; i < 5; i++)
            {
                faces.Add(new IndexTriangle((sectionCount - 1) * 12 + i, (sectionCount - 1) * 12 + i + 1, sectionCount * 12 - i - 1));
                faces.Add(new IndexTriangle((sectionCount - 1) * 12 + i + 1, sectionCount * 12 - i - 2, sectionCount * 12 - i - 1));
                faces.Add(new IndexTriangle(11 - i, 10 - i, 0 + i));
                faces.Add(new IndexTriangle(10 - i, i + 1, 0 + i));
            }

            mesh.Vertices = vertices.ToArray();
            mesh.Triangles = faces.ToArray();

            return mesh.ConvertToSolid();
        }

        /// <summary>
        /// Builds a sloped I-shaped beam from a row of SlopedIShape profiles whose H value varies
        /// with position, then meshes them with CreateSlopedIShapeBeam. The shared Parameters
        /// dictionary is written before each profile and H is restored afterwards. A center ridge
        /// at distance zero is moved to mid-length on the element itself.
        /// </summary>
        private static Solid CreateSlopedIShapeSection(SectionGeometry element)
        {
            if ((element.ElementType != ElementType.Beam
                && element.ElementType != ElementType.Slab
                && element.ElementType != ElementType.RibbedSlab
                && element.ElementType != ElementType.Purlin))
            {
                throw new InvalidOperationException($"Wrong type '{element.ElementType}' for horizontal section.");
            }

            if (element.RidgeType == SectionGeometry.RIDGE_CENTER && Math.Abs(element.RidgeDistance) < Math.Pow(10, -6))
            {
                element.RidgeDistance = element.Length / 2;
            }

            var a1 = element.Parameters[SectionStyleParameterType.A1];
            var a2 = element.Parameters[SectionStyleParameterType.A2];
            var h = element.Parameters[SectionStyleParameterType.H];
            var l1 = element.Parameters[SectionStyleParameterType.L1];
            var l2 = element.Parameters[SectionStyleParameterType.L2];
            var h1 = 0.0;
            var h2 = 0.0;
            var hOffset1 = 0.0;
            var hOffset2 = 0.0;
            var hOffset3 = 0.0;
            var hOffset4 = 0.0;
            var hOffset5 = 0.0;
            Solid result = null;

            var solids = new List<Polyline>();
            var distances = new List<double>();
            var offsetBeam = 0.0;
            var beamLength = element.Length;
            // When l1 + l2 reaches past the ridge on the left, offsetBeam becomes negative and the
            // first profile starts before x = 0. When it reaches past the right end, beamLength
            // runs past Length. Both overhangs are trimmed by the planes at the end. Example:
            // RidgeDistance 1000 and l1 + l2 = 1500 give offsetBeam −500.
            if (l1 + l2 > element.RidgeDistance)
            {
                offsetBeam = element.RidgeDistance - l1 - l2;
            }
            if (l1 + l2 > element.Length - element.RidgeDistance)
            {
                beamLength = element.RidgeDistance + l1 + l2;
            }

            switch (element.RidgeType)
            {
                // Center or zero ridge: heights fall away from h at the ridge, with A1 on the left
                // and A2 on the right. Example: Length 10000, RidgeDistance 5000, l1 500, l2 1000,
                // h 1000 and A1 = A2 = 0.05 rad put profiles at x = 0, 3500, 4500, 5000, 5500,
                // 6500 and 10000. Their H values are ≈ 749.8, 924.9, 975.0, 1000, 975.0, 924.9 and
                // 749.8. Profiles within l1 of the ridge use variant 1; the others use 0.
                case SectionGeometry.RIDGE_CENTER:
                case SectionGeometry.RIDGE_ZERO:
                    if (l1 + l2 > element.RidgeDistance)
                    {
                        hOffset1 = h - Math.Tan(a1) * (l1 + l2);
                    }
                    else
                    {
                        hOffset1 = h - Math.Tan(a1) * element.RidgeDistance;
                    }

                    hOffset2 = h - Math.Tan(a1) * (l1 + l2);
                    hOffset3 = h - Math.Tan(a1) * l1;
                    hOffset4 = h;
                    hOffset5 = h - Math.Tan(a2) * l1;
                    h1 = h - Math.Tan(a2) * (l1 + l2);
                    if (l1 + l2 > element.Length - element.RidgeDistance)
                    {
                        h2 = h - Math.Tan(a2) * (l1 + l2);
                    }
                    else
                    {
                        h2 = h - Math.Tan(a2) * (element.Length - element.RidgeDistance);
                    }

                    // Each SlopedIShape call reads H from the shared Parameters, so H is set just
                    // before the call that needs it.
                    element.Parameters[SectionStyleParameterType.H] = hOffset1;
                    var solid1 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid1);
                    distances.Add(offsetBeam);
                    // The profile at RidgeDistance − l1 − l2 is added only when that point lies
                    // right of x = 0; otherwise the first profile already sits there through
                    // offsetBeam.
                    if (l1 + l2 < element.RidgeDistance)
                    {
                        element.Parameters[SectionStyleParameterType.H] = hOffset2;
                        var solid2 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                        solids.Add(solid2);
                        distances.Add(element.RidgeDistance - l1 - l2);
                    }
                    element.Parameters[SectionStyleParameterType.H] = hOffset3;
                    var solid3 = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid3);
                    distances.Add(element.RidgeDistance - l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset4;
                    var solid4 = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid4);
                    distances.Add(element.RidgeDistance);
                    element.Parameters[SectionStyleParameterType.H] = hOffset5;
                    var solid5 = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid5);
                    distances.Add(element.RidgeDistance + l1);
                    if (l1 + l2 < element.Length - element.RidgeDistance)
                    {
                        element.Parameters[SectionStyleParameterType.H] = h1;
                        var solid6 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                        solids.Add(solid6);
                        distances.Add(element.RidgeDistance + l1 + l2);
                    }
                    element.Parameters[SectionStyleParameterType.H] = h2;
                    var solid7 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid7);
                    distances.Add(beamLength);
                    break;

                // Variable ridge: full height at x = 0, falling with A2 through l1 and l1 + l2 to
                // the far end at beamLength. The last height uses the full Length even when
                // beamLength is longer.
                case SectionGeometry.RIDGE_VARIABLE:
                    hOffset3 = h;
                    hOffset2 = h - Math.Tan(a2) * l1;
                    hOffset1 = h - Math.Tan(a2) * (l1 + l2);
                    hOffset4 = h - Math.Tan(a2) * element.Length;
                    element.Parameters[SectionStyleParameterType.H] = hOffset3;
                    var solid1Var = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid1Var);
                    distances.Add(0);
                    element.Parameters[SectionStyleParameterType.H] = hOffset2;
                    var solid2Var = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid2Var);
                    distances.Add(l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset1;
                    var solid3Var = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid3Var);
                    distances.Add(l1 + l2);
                    element.Parameters[SectionStyleParameterType.H] = hOffset4;
                    var solid4Var = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid4Var);
                    distances.Add(beamLength);
                    break;

                // End ridge: heights rise toward x = Length, where the profile is full height. The
                // first profile is placed at offsetBeam, but its height uses the drop over the
                // whole Length.
                case SectionGeometry.RIDGE_END:
                    hOffset4 = h;
                    hOffset1 = h - Math.Tan(a2) * l1;
                    hOffset2 = h - Math.Tan(a2) * (l1 + l2);
                    hOffset3 = h - Math.Tan(a2) * element.Length;
                    element.Parameters[SectionStyleParameterType.H] = hOffset3;
                    var solid1End = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid1End);
                    distances.Add(offsetBeam);
                    element.Parameters[SectionStyleParameterType.H] = hOffset2;
                    var solid2End = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid2End);
                    distances.Add(element.Length - l1 - l2);
                    element.Parameters[SectionStyleParameterType.H] = hOffset1;
                    var solid3End = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid3End);
                    distances.Add(element.Length - l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset4;
                    var solid4End = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid4End);
                    distances.Add(element.Length);
                    break;
            }

            // Restores the caller's H before meshing, since every profile call above overwrote it.
            element.Parameters[SectionStyleParameterType.H] = h;
            result = CreateSlopedIShapeBeam(solids, distances);
            // Trims the overhangs created by offsetBeam and beamLength with a plane at x = 0
            // facing −X and one at x = Length facing +X. The conditions repeat those that set the
            // overhangs and depend on RidgeDistance for every ridge type.
            if (l1 + l2 > element.RidgeDistance && result != null)
            {
                var plane = new Plane(new Point3D(), new Vector3D(-1, 0, 0));
                result.CutBy(plane);
            }
            if (l1 + l2 > element.Length - element.RidgeDistance && result != null)
            {
                var plane = new Plane(new Point3D(element.Length, 0, 0), new Vector3D(1, 0, 0));
                result.CutBy(plane);
            }
            return result;
        }

        /// <summary>
        /// Uses the same construction as CreateSlopedIShapeSection, but with four transition
        /// lengths l1 to l4. The ridge profile and those at l1 from it use variant 1, those at l1 +
        /// l2 and l1 + l2 + l3 use variant 2, and the outer ones variant 0. H is overwritten per
        /// profile and restored before meshing.
        /// </summary>
        private static Solid CreateSlopedIShape2Section(SectionGeometry element)
        {
            if ((element.ElementType != ElementType.Beam
                && element.ElementType != ElementType.Slab
                && element.ElementType != ElementType.RibbedSlab
                && element.ElementType != ElementType.Purlin))
            {
                throw new InvalidOperationException($"Wrong type '{element.ElementType}' for horizontal section.");
            }

            if (element.RidgeType == SectionGeometry.RIDGE_CENTER && Math.Abs(element.RidgeDistance) < Math.Pow(10, -6))
            {
                element.RidgeDistance = element.Length / 2;
            }

            var a1 = element.Parameters[SectionStyleParameterType.A1];
            var a2 = element.Parameters[SectionStyleParameterType.A2];
            var h = element.Parameters[SectionStyleParameterType.H];
            var l1 = element.Parameters[SectionStyleParameterType.L1];
            var l2 = element.Parameters[SectionStyleParameterType.L2];
            var l3 = element.Parameters[SectionStyleParameterType.L3];
            var l4 = element.Parameters[SectionStyleParameterType.L4];

            var hOffset1 = 0.0;
            var hOffset2 = 0.0;
            var hOffset3 = 0.0;
            var hOffset4 = 0.0;
            var hOffset5 = 0.0;
            var hOffset6 = 0.0;
            var hOffset7 = 0.0;
            var hOffset8 = 0.0;
            var hOffset9 = 0.0;
            var hOffset10 = 0.0;
            var hOffset11 = 0.0;
            Solid result = null;

            var solids = new List<Polyline>();
            var distances = new List<double>();

            var offsetBeam = 0.0;
            var beamLength = element.Length;
            // With l1 to l4 each 500, RidgeDistance 5000 and Length 10000 there is no overhang. A
            // center ridge then gives eleven profiles at x = 0, 3000, 3500, 4000, 4500, 5000,
            // 5500, 6000, 6500, 7000 and 10000.
            if (l1 + l2 + l3 + l4 > element.RidgeDistance)
            {
                offsetBeam = element.RidgeDistance - l1 - l2 - l3 - l4;
            }
            if (l1 + l2 + l3 + l4 > element.Length - element.RidgeDistance)
            {
                beamLength = element.RidgeDistance + l1 + l2 + l3 + l4;
            }

            switch (element.RidgeType)
            {
                case SectionGeometry.RIDGE_CENTER:
                case SectionGeometry.RIDGE_ZERO:
                    if (l1 + l2 + l3 + l4 < element.RidgeDistance)
                    {
                        hOffset1 = h - Math.Tan(a1) * element.RidgeDistance;
                    }
                    else
                    {
                        hOffset1 = h - Math.Tan(a1) * (l1 + l2 + l3 + l4);
                    }
                    hOffset2 = h - Math.Tan(a1) * (l1 + l2 + l3 + l4);
                    hOffset3 = h - Math.Tan(a1) * (l1 + l2 + l3);
                    hOffset4 = h - Math.Tan(a1) * (l1 + l2);
                    // hOffset5 is lowered with a1 like the other left-side offsets.
                    hOffset5 = h - Math.Tan(a1) * l1;
                    hOffset6 = h;
                    hOffset7 = h - Math.Tan(a2) * l1;
                    hOffset8 = h - Math.Tan(a2) * (l1 + l2);
                    hOffset9 = h - Math.Tan(a2) * (l1 + l2 + l3);
                    hOffset10 = h - Math.Tan(a2) * (l1 + l2 + l3 + l4);
                    if (l1 + l2 + l3 + l4 < element.Length - element.RidgeDistance)
                    {
                        hOffset11 = h - Math.Tan(a2) * (element.Length - element.RidgeDistance);
                    }
                    else
                    {
                        hOffset11 = h - Math.Tan(a2) * (l1 + l2 + l3 + l4);
                    }

                    element.Parameters[SectionStyleParameterType.H] = hOffset1;
                    var solid1 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid1);
                    distances.Add(offsetBeam);

                    if (l1 + l2 + l3 + l4 < element.RidgeDistance)
                    {
                        element.Parameters[SectionStyleParameterType.H] = hOffset2;
                        var solid2 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                        solids.Add(solid2);
                        distances.Add(element.RidgeDistance - l1 - l2 - l3 - l4);
                    }
                    element.Parameters[SectionStyleParameterType.H] = hOffset3;
                    var solid3 = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid3);
                    distances.Add(element.RidgeDistance - l1 - l2 - l3);
                    element.Parameters[SectionStyleParameterType.H] = hOffset4;
                    var solid4 = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid4);
                    distances.Add(element.RidgeDistance - l1 - l2);
                    element.Parameters[SectionStyleParameterType.H] = hOffset5;
                    var solid5 = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid5);
                    distances.Add(element.RidgeDistance - l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset6;
                    var solid6 = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid6);
                    distances.Add(element.RidgeDistance);
                    element.Parameters[SectionStyleParameterType.H] = hOffset7;
                    var solid7 = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid7);
                    distances.Add(element.RidgeDistance + l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset8;
                    var solid8 = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid8);
                    distances.Add(element.RidgeDistance + l1 + l2);
                    element.Parameters[SectionStyleParameterType.H] = hOffset9;
                    var solid9 = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid9);
                    distances.Add(element.RidgeDistance + l1 + l2 + l3);
                    if (l1 + l2 + l3 + l4 < element.Length - element.RidgeDistance)
                    {
                        element.Parameters[SectionStyleParameterType.H] = hOffset10;
                        var solid10 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                        solids.Add(solid10);
                        distances.Add(element.RidgeDistance + l1 + l2 + l3 + l4);
                    }
                    element.Parameters[SectionStyleParameterType.H] = hOffset11;
                    var solid11 = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid11);
                    distances.Add(beamLength);

                    break;

                // Variable ridge: six profiles run from full height at x = 0 down with A2 to
                // beamLength. The variable names differ from the center case, but the heights
                // follow the same tan(A2) × distance rule.
                case SectionGeometry.RIDGE_VARIABLE:
                    hOffset6 = h;
                    hOffset5 = h - Math.Tan(a2) * l1;
                    hOffset4 = h - Math.Tan(a2) * (l1 + l2);
                    hOffset3 = h - Math.Tan(a2) * (l1 + l2 + l3);
                    hOffset1 = h - Math.Tan(a2) * (l1 + l2 + l3 + l4);
                    hOffset2 = h - Math.Tan(a2) * element.Length;

                    element.Parameters[SectionStyleParameterType.H] = hOffset6;
                    var solid1Var = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid1Var);
                    distances.Add(0);
                    element.Parameters[SectionStyleParameterType.H] = hOffset5;
                    var solid2Var = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid2Var);
                    distances.Add(l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset4;
                    var solid3Var = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid3Var);
                    distances.Add(l1 + l2);
                    element.Parameters[SectionStyleParameterType.H] = hOffset3;
                    var solid4Var = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid4Var);
                    distances.Add(l1 + l2 + l3);
                    element.Parameters[SectionStyleParameterType.H] = hOffset1;
                    var solid5Var = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid5Var);
                    distances.Add(l1 + l2 + l3 + l4);
                    element.Parameters[SectionStyleParameterType.H] = hOffset2;
                    var solid6Var = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid6Var);
                    distances.Add(beamLength);

                    break;

                // End ridge: six profiles run from offsetBeam up to full height at x = Length,
                // listed in increasing x.
                case SectionGeometry.RIDGE_END:
                    hOffset2 = h;
                    hOffset5 = h - Math.Tan(a2) * l1;
                    hOffset4 = h - Math.Tan(a2) * (l1 + l2);
                    hOffset3 = h - Math.Tan(a2) * (l1 + l2 + l3);
                    hOffset1 = h - Math.Tan(a2) * (l1 + l2 + l3 + l4);
                    hOffset6 = h - Math.Tan(a2) * element.Length;
                    element.Parameters[SectionStyleParameterType.H] = hOffset6;
                    var solid1End = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid1End);
                    distances.Add(offsetBeam);
                    element.Parameters[SectionStyleParameterType.H] = hOffset1;
                    var solid2End = SectionCreator.SlopedIShape(element.Parameters, 0, false);
                    solids.Add(solid2End);
                    distances.Add(element.Length - l1 - l2 - l3 - l4);
                    element.Parameters[SectionStyleParameterType.H] = hOffset3;
                    var solid3End = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid3End);
                    distances.Add(element.Length - l1 - l2 - l3);
                    element.Parameters[SectionStyleParameterType.H] = hOffset4;
                    var solid4End = SectionCreator.SlopedIShape(element.Parameters, 2, false);
                    solids.Add(solid4End);
                    distances.Add(element.Length - l1 - l2);
                    element.Parameters[SectionStyleParameterType.H] = hOffset5;
                    var solid5End = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid5End);
                    distances.Add(element.Length - l1);
                    element.Parameters[SectionStyleParameterType.H] = hOffset2;
                    var solid6End = SectionCreator.SlopedIShape(element.Parameters, 1, false);
                    solids.Add(solid6End);
                    distances.Add(element.Length);

                    break;
            }

            element.Parameters[SectionStyleParameterType.H] = h;
            result = CreateSlopedIShapeBeam(solids, distances);

            if (l1 + l2 + l3 + l4 > element.RidgeDistance && result != null)
            {
                var plane = new Plane(new Point3D(), new Vector3D(-1, 0, 0));
                result.CutBy(plane);
            }
            if (l1 + l2 + l3 + l4 > element.Length - element.RidgeDistance && result != null)
            {
                var plane = new Plane(new Point3D(element.Length, 0, 0), new Vector3D(1, 0, 0));
                result.CutBy(plane);
            }
            return result;
        }

        /// <summary>
        /// Extrudes a polygon recess outline along the plane's Z axis by |Countersinking|,
        /// converting each vertex with ToPoint and, when asked, rounding it in place. Empty
        /// outlines, outlines whose edges all collapse, and any exception during the extrusion
        /// return null.
        /// </summary>
        private static Solid CreatePolygonRecess(Recess recessData, Plane plane, bool roundOff = false)
        {
            var curves = new List<ICurve>();
            var points = recessData.Points.Select(point => point.ToPoint()).ToList();

            if (roundOff)
            {
                foreach (var p in points)
                {
                    p.X = Math.Round(p.X);
                    p.Y = Math.Round(p.Y);
                }
            }

            if (points.IsNullOrEmpty())
            {
                return null;
            }

            // Edges join consecutive points, skipping a pair that is almost equal. The closing
            // edge from the last point back to the first is added only when the outline is not
            // already closed. For A, B, C, D this gives AB, BC, CD and DA; for A, B, C, D, A the
            // loop already ends with DA.
            for (var i = 1; i < points.Count; i++)
            {
                var pointPrevious = points[i - 1];
                var point = points[i];
                if (!point.AlmostEqual(pointPrevious))
                {
                    curves.Add(pointPrevious.ToICurve(point, plane));
                }
            }

            if (!points.First().AlmostEqual(points.Last()))
            {
                curves.Add(points.Last().ToICurve(points.First(), plane));
            }

            if (curves.Count == 0)
            {
                return null;
            }

            try
            {
                return new Region(new CompositeCurve(curves)).ExtrudeAsSolid(plane.AxisZ * Math.Abs(recessData.Countersinking), 0.5);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a recess solid with its outline in XZ and its depth running from y = 0 to
        /// |Countersinking| along +Y, ready for ApplyRecessesToSolid to place. A type with no case
        /// here, or any exception, returns null.
        /// </summary>
        private static Solid CreateRecessSolid(Recess recess, int slices = 12, bool roundOff = false)
        {
            Solid solidRecess = null;

            try
            {
                switch (recess.Type)
                {
                    case RecessType.Rectangular:
                    case RecessType.ExternalPanelThickening:
                    case RecessType.InternalPanelThickening:
                        {
                            // Rectangles are grown by one unit in X and Z and shifted back half a
                            // unit, so X1 100 and X2 200 span x from 99.5 to 300.5. The rotation
                            // about Y by −Rotation is applied before the move to X1, Y1.
                            solidRecess = Solid.CreateBox(recess.X2 + 1, Math.Abs(recess.Countersinking), recess.Y2 + 1);
                            solidRecess.Rotate(-recess.Rotation, Vector3D.AxisY);
                            solidRecess.Translate(recess.X1 - .5, 0, recess.Y1 - .5);
                            break;
                        }
                    case RecessType.Circular:
                        {
                            // A circular recess is a cylinder of radius Diameter / 2 centred at
                            // X1, Y1 in XZ. It runs from y = 0 to |Countersinking| with slices
                            // segments.
                            solidRecess = Solid.CreateCylinder(recess.Diameter / 2, new Point3D(recess.X1, 0, recess.Y1), new Point3D(recess.X1, Math.Abs(recess.Countersinking), recess.Y1), slices);
                            break;
                        }
                    case RecessType.Polygon:
                    case RecessType.Endcap:
                        {
                            // The plane built from X and Z has normal X × Z = −Y. Negating it
                            // points the extrusion in CreatePolygonRecess toward +Y, the same
                            // depth direction as the boxes and cylinders.
                            var plane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
                            plane.AxisZ.Negate();

                            solidRecess = CreatePolygonRecess(recess, plane, roundOff);

                            break;
                        }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return solidRecess;
        }

        /// <summary>
        /// Builds a rectangular beam whose top slopes down from mid-length toward both ends. A
        /// Length × SectionWidth × SectionHeight box has a triangular wedge removed over each half,
        /// with A1 for the half at x = 0 and A2 for the half ending at x = Length. A zero angle
        /// leaves that half flat.
        /// </summary>
        private static Solid CreateSlopedBeam(BeamGeometry element)
        {
            var solid = Solid.CreateBox(element.Length, element.SectionWidth, element.SectionHeight);

            var length = element.Length / 2;
            var a1 = element.Parameters[SectionStyleParameterType.A1];
            // Computes the drop over half the length; Length 8000 and A1 = 0.05 rad give dz ≈
            // 200.2.
            var dz = Math.Tan(a1) * length;

            var plane = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);

            if (Math.Abs(a1) > double.Epsilon)
            {
                // The wedge lies in the XZ plane with corners (0, H), (Length / 2, H) and (0, H −
                // dz), extruded through the section width. With the numbers above, the top falls
                // from H at x = 4000 to H − 200.2 at x = 0.
                var rightCut = new Polyline(3);
                rightCut.Add(new PribeDex.Eyeshot_src.Geometry.Dimension2D.Point(0, element.SectionHeight));
                rightCut.Add(new PribeDex.Eyeshot_src.Geometry.Dimension2D.Point(length, element.SectionHeight));
                rightCut.Add(new PribeDex.Eyeshot_src.Geometry.Dimension2D.Point(0, element.SectionHeight - dz));
                var rightCutSolid = rightCut.ToSolid(plane, -element.SectionWidth, 12);
                solid = solid.Cut(rightCutSolid);
            }

            var a2 = element.Parameters[SectionStyleParameterType.A2];
            dz = Math.Tan(a2) * length;

            if (Math.Abs(a2) > double.Epsilon)
            {
                // The second wedge has corners (Length / 2, H), (Length, H) and (Length, H − dz),
                // using A2 for the drop at x = Length.
                var leftCut = new Polyline(3);
                leftCut.Add(new PribeDex.Eyeshot_src.Geometry.Dimension2D.Point(length, element.SectionHeight));
                leftCut.Add(new PribeDex.Eyeshot_src.Geometry.Dimension2D.Point(element.Length, element.SectionHeight));
                leftCut.Add(new PribeDex.Eyeshot_src.Geometry.Dimension2D.Point(element.Length, element.SectionHeight - dz));
                var leftCutSolid = leftCut.ToSolid(plane, -element.SectionWidth, 12);
                solid = solid.Cut(leftCutSolid);
            }

            return solid;
        }

        /// <summary>
        /// Returns true when the turn a → b → c is clockwise in axes with Y pointing up; the
        /// expression is the cross product (b − a) × (c − a) written out. For a (0, 0), b (1, 0), c
        /// (0, 1) it is 1 and the result is false; swapping b and c gives −1 and true. Collinear
        /// points give 0 and false.
        /// </summary>
        public static bool Clockwise(GeometryPoint pa, GeometryPoint pb, GeometryPoint pc)
        {
            return pb.X * pc.Y + pa.X * pb.Y + pa.Y * pc.X - (pa.Y * pb.X + pb.Y * pc.X + pa.X * pc.Y) < 0;
        }

        /// <summary>
        /// Holds the result of solid creation: Solids has the body pieces and outer layers, and
        /// FilledRecesses the material recesses and the middle sandwich layer. Both lists start
        /// empty, and setting either to null stores a new empty list, so readers never get null.
        /// </summary>
        public class ElementSolids
        {
            private List<Solid> filledRecesses = new List<Solid>();
            private List<Solid> solids = new List<Solid>();

            public List<Solid> FilledRecesses
            {
                get => filledRecesses;
                set => filledRecesses = value ?? new List<Solid>();
            }

            public List<Solid> Solids
            {
                get => solids;
                set => solids = value ?? new List<Solid>();
            }
        }
    }
}
