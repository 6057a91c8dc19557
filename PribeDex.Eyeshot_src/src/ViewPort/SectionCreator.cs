/*
 * Builds 2D outlines of beam cross-sections from a dictionary of named dimensions, returning each
 * as a Polyline. The outline methods start a Point at the origin, move it by the dimensions, and
 * add its position after each move. They then repeat the first vertex if asked and pass the result
 * to Align with BottomLeft. Most outlines step into negative X from the origin; only Rectangular
 * runs into positive X. A key the shape reads but the dictionary lacks makes the Dictionary
 * indexer throw KeyNotFoundException, while Circular adds a single Circle point and skips both
 * closing and Align.
 */
using PribeDex.Eyeshot_src.Geometry.Dimension2D;
using PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums;
using System.Collections.Generic;
using System.Linq;

namespace PribeDex.Eyeshot_src.ViewPort {
	public static class SectionCreator {
		/// <summary>
		/// Create a rectangular section
		/// </summary>
		public static Polyline Rectangular(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			// The number passed equals the vertex count of the closed outline, here four corners
			// plus the repeated first one; the other methods pass counts that match their own
			// shapes in the same way.
			var polyline = new Geometry.Dimension2D.Polyline(5);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.H];
			polyline.Add(point);

			// With H = 30 and B = 20 the corners come out as (0,0), (0,30), (20,30), (20,0),
			// walking up, right and down.
			point.X += dictionary[Enums.SectionStyleParameterType.B];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.H];
			polyline.Add(point);

			// When closePolyline is false the first vertex is not repeated, so the result has one
			// vertex fewer than the closed outline.
			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		/// <summary>
		/// Create a ledged section
		/// </summary>
		public static Polyline Ledged(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(7);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.H];
			polyline.Add(point);

			// From here the walk heads into negative X: with H = 50, D = 20, T = 10 and B = 60 the
			// vertices are (0,0), (0,50), (-20,50), (-20,10), (-60,10), (-60,0), an L with a
			// D-wide upright and a T-thick ledge spanning the whole B.
			point.X -= dictionary[Enums.SectionStyleParameterType.D];
			polyline.Add(point);

			// Dropping by H − T leaves the point at height T, the top of the ledge.
			point.Y -= dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		/// <summary>
		/// Create an inverted tee
		/// </summary>
		public static Polyline InvertedTee(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(9);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.T1];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.D1];
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T1];
			polyline.Add(point);

			// The top step spans B − (D1 + D2), what is left once both ledges are taken off; with
			// B = 100, D1 = D2 = 30, H = 80 and T1 = T2 = 20 the vertices are (0,0), (0,20),
			// (-30,20), (-30,80), (-70,80), (-70,20), (-100,20), (-100,0).
			point.X -= dictionary[Enums.SectionStyleParameterType.B] - (dictionary[Enums.SectionStyleParameterType.D1] + dictionary[Enums.SectionStyleParameterType.D2]);
			polyline.Add(point);

			// Descending by H − T2 lands at height T2, so the left ledge takes its own thickness
			// apart from T1 on the right.
			point.Y -= dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T2];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.D2];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.T2];
			polyline.Add(point);

			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		public static Polyline VariableRectangular(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(5);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			// The top edge is shifted by half the width difference so that a top of width B2 sits
			// centred over a bottom of width B1; with B1 = 20, B2 = 40 and H = 50 the vertices are
			// (0,0), (10,50), (-30,50), (-20,0).
			point.X += (dictionary[Enums.SectionStyleParameterType.B2] - dictionary[Enums.SectionStyleParameterType.B1]) / 2;
			point.Y += dictionary[Enums.SectionStyleParameterType.H];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.B2];
			polyline.Add(point);

			// Undoing the half shift while dropping H brings the point back to the bottom edge at
			// X = -B1.
			point.X += (dictionary[Enums.SectionStyleParameterType.B2] - dictionary[Enums.SectionStyleParameterType.B1]) / 2;
			point.Y -= dictionary[Enums.SectionStyleParameterType.H];
			polyline.Add(point);

			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		public static Polyline SingleTee(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(9);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			// Half of B − D reaches out on each side of the D-wide stem to form the top flange;
			// with B = 100, D = 20, H = 60 and T = 10 the vertices are (0,0), (0,50), (40,50),
			// (40,60), (-60,60), (-60,50), (-20,50), (-20,0).
			point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D]) / 2;
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.B];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D]) / 2;
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		public static Polyline VariableSingleTee(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(9);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			// The stem goes from width D1 at the bottom to D2 under the flange, centred on one
			// line; with B = 100, D1 = 20, D2 = 40, H = 60 and T = 10 the vertices are (0,0),
			// (10,50), (40,50), (40,60), (-60,60), (-60,50), (-30,50), (-20,0), all centred on X =
			// -10.
			point.X += (dictionary[Enums.SectionStyleParameterType.D2] - dictionary[Enums.SectionStyleParameterType.D1]) / 2;
			point.Y += dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D2]) / 2;
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.B];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D2]) / 2;
			polyline.Add(point);

			// The two X shifts together land the last vertex at (-D1, 0), so the bottom edge is D1
			// wide.
			point.X += (dictionary[Enums.SectionStyleParameterType.D2] - dictionary[Enums.SectionStyleParameterType.D1]) / 2;
			point.Y -= dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.T];
			polyline.Add(point);

			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		public static Polyline IShape(Dictionary<Enums.SectionStyleParameterType, double> dictionary, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(13);

			var point = new Geometry.Dimension2D.Point { };
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.HF1];
			polyline.Add(point);

			// Each slanted step moves in by half the gap between flange and web width while rising
			// by the haunch height; with B1 = 60, B2 = 40, D = 20, H = 100 and HF1 = HW1 = HF2 =
			// HW2 = 10 the vertices are (0,0), (0,10), (-20,20), (-20,80), (-10,90), (-10,100),
			// (-50,100), (-50,90), (-40,80), (-40,20), (-60,10), (-60,0).
			point.X -= (dictionary[Enums.SectionStyleParameterType.B1] - dictionary[Enums.SectionStyleParameterType.D]) / 2;
			point.Y += dictionary[Enums.SectionStyleParameterType.HW1];
			polyline.Add(point);

			// The straight web takes whatever height the two flanges and two haunches leave of H;
			// if they add up to more than H this amount is negative and the step goes down.
			point.Y += dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HF1] + dictionary[Enums.SectionStyleParameterType.HW1] + dictionary[Enums.SectionStyleParameterType.HF2] + dictionary[Enums.SectionStyleParameterType.HW2]);
			polyline.Add(point);

			point.X += (dictionary[Enums.SectionStyleParameterType.B2] - dictionary[Enums.SectionStyleParameterType.D]) / 2;
			point.Y += dictionary[Enums.SectionStyleParameterType.HW2];
			polyline.Add(point);

			point.Y += dictionary[Enums.SectionStyleParameterType.HF2];
			polyline.Add(point);

			point.X -= dictionary[Enums.SectionStyleParameterType.B2];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.HF2];
			polyline.Add(point);

			point.X += (dictionary[Enums.SectionStyleParameterType.B2] - dictionary[Enums.SectionStyleParameterType.D]) / 2;
			point.Y -= dictionary[Enums.SectionStyleParameterType.HW2];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HF1] + dictionary[Enums.SectionStyleParameterType.HW1] + dictionary[Enums.SectionStyleParameterType.HF2] + dictionary[Enums.SectionStyleParameterType.HW2]);
			polyline.Add(point);

			point.X -= (dictionary[Enums.SectionStyleParameterType.B1] - dictionary[Enums.SectionStyleParameterType.D]) / 2;
			point.Y -= dictionary[Enums.SectionStyleParameterType.HW1];
			polyline.Add(point);

			point.Y -= dictionary[Enums.SectionStyleParameterType.HF1];
			polyline.Add(point);

			if (closePolyline) {
				polyline.Add(polyline.First());
			}
			polyline.Align(Alignment.BottomLeft);
			return polyline;
		}

		/// <summary>
		/// Picks one of three outlines by section 0, 1 or 2; any other value matches no case, and
		/// the polyline comes back empty, neither closed nor aligned.
		/// </summary>
		public static Polyline SlopedIShape(Dictionary<Enums.SectionStyleParameterType, double> dictionary, int section, bool closePolyline = true) {
			var polyline = new Geometry.Dimension2D.Polyline(13);

			// H is read once here because section 0 uses H / 2 as the limit for all of its clamps.
			var H = dictionary[Enums.SectionStyleParameterType.H];

			switch (section) {
			case 0: // Start Section
				{
					var point = new Geometry.Dimension2D.Point { };
					polyline.Add(point);

					point.Y = dictionary[Enums.SectionStyleParameterType.HFB1];
					// Bottom levels are capped at H / 2 and top levels raised to at least H / 2,
					// so they never cross mid-height: with H = 100 and HFB1 = 60 this vertex sits
					// at 50.
					if (point.Y > H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);
					point.Y = dictionary[Enums.SectionStyleParameterType.HFB1] + dictionary[Enums.SectionStyleParameterType.HWB1];
					if (point.Y > H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);

					// For the top levels the bound runs the other way: with H = 100, HFT1 = 10 and
					// HWT1 = 50, the value 100 − 60 = 40 is raised to 50.
					point.Y = dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HFT1] + dictionary[Enums.SectionStyleParameterType.HWT1]);
					if (point.Y < H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);
					point.Y = dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.HFT1];
					if (point.Y < H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);

					point.Y = dictionary[Enums.SectionStyleParameterType.H];
					polyline.Add(point);

					// Section 0 vertices all lie on X = 0 or X = -B, so the outline is a B by H
					// rectangle whose sides carry the clamped levels as extra vertices, twelve in
					// all like the other sections.
					point.X -= dictionary[Enums.SectionStyleParameterType.B];
					polyline.Add(point);

					// The left side repeats the right-hand levels in reverse, top to bottom.
					point.Y = dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.HFT1];
					if (point.Y < H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);
					point.Y = dictionary[Enums.SectionStyleParameterType.H] - dictionary[Enums.SectionStyleParameterType.HFT1] - dictionary[Enums.SectionStyleParameterType.HWT1];
					if (point.Y < H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);

					point.Y = dictionary[Enums.SectionStyleParameterType.HFB1] + dictionary[Enums.SectionStyleParameterType.HWB1];
					if (point.Y > H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);
					point.Y = dictionary[Enums.SectionStyleParameterType.HFB1];
					if (point.Y > H / 2) {
						point.Y = H / 2;
					}
					polyline.Add(point);
					// Returning to Y = 0 puts the last vertex at (-B, 0).
					point.Y = 0;
					polyline.Add(point);

					if (closePolyline) {
						polyline.Add(polyline.First());
					}
					polyline.Align(Alignment.BottomLeft);
				}
				break;
			// Walks the same path as IShape, with BB1 as bottom flange width, B as top flange
			// width, D1 as web width and the HFB1, HWB1, HFT1, HWT1 heights.
			case 1: // End Section
				{
					var point = new Geometry.Dimension2D.Point { };
					polyline.Add(point);

					point.Y += dictionary[Enums.SectionStyleParameterType.HFB1];
					polyline.Add(point);

					point.X -= (dictionary[Enums.SectionStyleParameterType.BB1] - dictionary[Enums.SectionStyleParameterType.D1]) / 2;
					point.Y += dictionary[Enums.SectionStyleParameterType.HWB1];
					polyline.Add(point);

					point.Y += dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HFB1] + dictionary[Enums.SectionStyleParameterType.HWB1] + dictionary[Enums.SectionStyleParameterType.HFT1] + dictionary[Enums.SectionStyleParameterType.HWT1]);
					polyline.Add(point);

					point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D1]) / 2;
					point.Y += dictionary[Enums.SectionStyleParameterType.HWT1];
					polyline.Add(point);

					point.Y += dictionary[Enums.SectionStyleParameterType.HFT1];
					polyline.Add(point);

					point.X -= dictionary[Enums.SectionStyleParameterType.B];
					polyline.Add(point);

					point.Y -= dictionary[Enums.SectionStyleParameterType.HFT1];
					polyline.Add(point);

					point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D1]) / 2;
					point.Y -= dictionary[Enums.SectionStyleParameterType.HWT1];
					polyline.Add(point);

					point.Y -= dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HFB1] + dictionary[Enums.SectionStyleParameterType.HWB1] + dictionary[Enums.SectionStyleParameterType.HFT1] + dictionary[Enums.SectionStyleParameterType.HWT1]);
					polyline.Add(point);

					point.X -= (dictionary[Enums.SectionStyleParameterType.BB1] - dictionary[Enums.SectionStyleParameterType.D1]) / 2;
					point.Y -= dictionary[Enums.SectionStyleParameterType.HWB1];
					polyline.Add(point);

					point.Y -= dictionary[Enums.SectionStyleParameterType.HFB1];
					polyline.Add(point);

					if (closePolyline) {
						polyline.Add(polyline.First());
					}
					polyline.Align(Alignment.BottomLeft);
				}
				break;
			// Same walk as section 1 but with BB2, D2 and the HFB2, HWB2, HFT2, HWT2 heights,
			// while the top flange keeps width B.
			case 2: // System Section
				{
					var point = new Geometry.Dimension2D.Point { };
					polyline.Add(point);

					point.Y += dictionary[Enums.SectionStyleParameterType.HFB2];
					polyline.Add(point);

					point.X -= (dictionary[Enums.SectionStyleParameterType.BB2] - dictionary[Enums.SectionStyleParameterType.D2]) / 2;
					point.Y += dictionary[Enums.SectionStyleParameterType.HWB2];
					polyline.Add(point);

					point.Y += dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HFB2] + dictionary[Enums.SectionStyleParameterType.HWB2] + dictionary[Enums.SectionStyleParameterType.HFT2] + dictionary[Enums.SectionStyleParameterType.HWT2]);
					polyline.Add(point);

					point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D2]) / 2;
					point.Y += dictionary[Enums.SectionStyleParameterType.HWT2];
					polyline.Add(point);

					point.Y += dictionary[Enums.SectionStyleParameterType.HFT2];
					polyline.Add(point);

					point.X -= dictionary[Enums.SectionStyleParameterType.B];
					polyline.Add(point);

					point.Y -= dictionary[Enums.SectionStyleParameterType.HFT2];
					polyline.Add(point);

					point.X += (dictionary[Enums.SectionStyleParameterType.B] - dictionary[Enums.SectionStyleParameterType.D2]) / 2;
					point.Y -= dictionary[Enums.SectionStyleParameterType.HWT2];
					polyline.Add(point);

					point.Y -= dictionary[Enums.SectionStyleParameterType.H] - (dictionary[Enums.SectionStyleParameterType.HFB2] + dictionary[Enums.SectionStyleParameterType.HWB2] + dictionary[Enums.SectionStyleParameterType.HFT2] + dictionary[Enums.SectionStyleParameterType.HWT2]);
					polyline.Add(point);

					point.X -= (dictionary[Enums.SectionStyleParameterType.BB2] - dictionary[Enums.SectionStyleParameterType.D2]) / 2;
					point.Y -= dictionary[Enums.SectionStyleParameterType.HWB2];
					polyline.Add(point);

					point.Y -= dictionary[Enums.SectionStyleParameterType.HFB2];
					polyline.Add(point);

					if (closePolyline) {
						polyline.Add(polyline.First());
					}
					polyline.Align(Alignment.BottomLeft);
				}
				break;
			}
			return polyline;
		}

		public static Polyline Circular(Dictionary<Enums.SectionStyleParameterType, double> dictionary) {
			// The radius is half of H; with H = 40, R is 20.
			var R = dictionary[Enums.SectionStyleParameterType.H] / 2;

			var polyline = new Geometry.Dimension2D.Polyline(1);

			// The whole circle is one vertex built from R passed three times and PointType.Circle;
			// with H = 40 it receives (20, 20, 20).
			var point = new Geometry.Dimension2D.Point(R, R, R, PointType.Circle);
			polyline.Add(point);
			return polyline;
		}
	}
}
