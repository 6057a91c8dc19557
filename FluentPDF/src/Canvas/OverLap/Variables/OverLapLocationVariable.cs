/*
 * Base for the solver-side variables: turns two floating-point line segments into an integer
 * rectangle that CP-SAT constraints can use. Coordinates are scaled by 100 before becoming integer
 * points. The first segment's direction is scaled by 100 times Conversion.PointToMillimeter.
 * SetLineSegment2 must follow SetLineSegment1, because it reads both segments to order the four
 * corners and build the four sides.
 */
using System.Collections.Generic;
using System.Linq;
using Google.OrTools.Sat;
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap.Variables
{
	internal class OverLapLocationVariable
	{
		protected readonly CpModel Model;
		protected readonly CpSolver Solver;
		protected bool IsSolutionFound;

		/// <summary>
		/// Subclasses set this by rounding the given distance to a whole number.
		/// </summary>
		protected long MinimumDistance;

		protected PdfLineSegmentInt PdfLineSegment1;
		protected PdfLineSegmentInt PdfLineSegment2;
		protected PdfPointInt Direction;

		/// <summary>
		/// Holds the rectangle corners in the order 2, 3, 0, 1, so index i names the corner two
		/// steps ahead of the start of side i.
		/// </summary>
		protected List<PdfPointInt> OrderedPoints = new List<PdfPointInt>();
		/// <summary>
		/// Filled by SetLineSegment2 with the sides from corner i to corner i+1, wrapping from 3
		/// back to 0.
		/// </summary>
		protected readonly List<PdfLineSegmentInt> OrderedLineSegments = new List<PdfLineSegmentInt>();

		protected OverLapLocationVariable(CpModel model, CpSolver solver)
		{
			Model = model;
			Solver = solver;
		}

		public OverLapLocationVariable SetLineSegment1(PdfLineSegment pdfLineSegment)
		{
			PdfLineSegment1 = new PdfLineSegmentInt(pdfLineSegment.DeepCopy().Scale(100d));
			// The direction gets an extra point-to-millimetre factor that the segment coordinates
			// do not.
			Direction = new PdfPointInt(pdfLineSegment.GetDirection().Scale(100d * Conversion.PointToMillimeter));
			return this;
		}

		public OverLapLocationVariable SetLineSegment2(PdfLineSegment pdfLineSegment)
		{
			PdfLineSegment2 = new PdfLineSegmentInt(pdfLineSegment.DeepCopy().Scale(100d));
			
			IList<PdfPointInt> rectanglePointsOrdered = GetRectanglePointsOrdered();
			OrderedPoints = new List<PdfPointInt> {rectanglePointsOrdered[2], rectanglePointsOrdered[3], rectanglePointsOrdered[0], rectanglePointsOrdered[1]};

			for (int i = 0; i < 3; i++)
			{
				OrderedLineSegments.Add(new PdfLineSegmentInt(rectanglePointsOrdered[i], rectanglePointsOrdered[i + 1]));
			}
			OrderedLineSegments.Add(new PdfLineSegmentInt(rectanglePointsOrdered[3], rectanglePointsOrdered[0]));

			return this;
		}

		/// <summary>
		/// Subclass GetOffset returns zero until this is called after a solve.
		/// </summary>
		public void SolutionFound()
		{
			IsSolutionFound = true;
		}

		public IList<PdfPointInt> GetOrderedPoints()
		{
			return OrderedPoints;
		}

		public IList<PdfLineSegmentInt> GetOrderedLineSegments()
		{
			return OrderedLineSegments;
		}

		/// <summary>
		/// Orders the four endpoints as corners A, B, C, D. When the two smallest X values tie, the
		/// result is the upper-left, lower-left and then the two right points by Y. For example,
		/// (0,0), (0,5), (4,0), (4,5) give (0,5), (0,0), (4,0), (4,5).
		/// </summary>
		private List<PdfPointInt> GetRectanglePointsOrdered()
		{
			List<PdfPointInt> pdfPoints1 = new List<PdfPointInt>
			{
				PdfLineSegment1.Point1,
				PdfLineSegment1.Point2,
				PdfLineSegment2.Point1,
				PdfLineSegment2.Point2
			};

			List<PdfPointInt> listX = pdfPoints1.OrderBy(x => x.GetX()).ThenBy(x => x.GetY()).ToList();
			if (listX[0].GetX() == listX[1].GetX())
			{
				return new List<PdfPointInt>
				{
					listX[1], //A
					listX[0], //B
					listX[2], //C
					listX[3]  //D
				};
			}

			// listYSorted is ordered by X and listXSorted by Y, so the result is the min-X, min-Y,
			// max-X and max-Y points. For example, (0,2), (2,0), (4,2), (2,4) come back in that
			// same order.
			List<PdfPointInt> listYSorted = pdfPoints1.OrderBy(x => x.GetX()).ToList();
			List<PdfPointInt> listXSorted = pdfPoints1.OrderBy(x => x.GetY()).ToList();

			return new List<PdfPointInt>
			{
				listYSorted[0],
				listXSorted[0],//B
				listYSorted[3],
				listXSorted[3]  //D
			};
		}
	}
}
