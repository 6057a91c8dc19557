/*
 * Adds side tests between this moving rectangle and another element, one overload for a
 * one-direction element and one for a two-direction element. Each test compares the other's
 * shifted corner with one of this element's sides after removing this element's own offset. So the
 * test is made in this element's moving frame. Each inequality holds only when its boolean is
 * true.
 */
using System.Collections.Generic;
using Google.OrTools.Sat;
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap.Variables
{
	/// <summary>
	/// Two-direction element whose own X and Y offsets are subtracted from the other element's
	/// shifted corner.
	/// </summary>
	internal class OverLapLocationVariableMultiLeader : OverLapLocationVariableTwoDirection
	{
		public OverLapLocationVariableMultiLeader(CpModel model, CpSolver solver) : base(model, solver)
		{
		}

		public List<BoolVar> SetConstraintBetweenRectangles(OverLapLocationVariableOneDirection otherOverLapLocationVariableOneDirection)
		{
			IList<PdfPointInt> otherOrderedPoints = otherOverLapLocationVariableOneDirection.GetOrderedPoints();
			IntVar otherLambda = otherOverLapLocationVariableOneDirection.GetLambda();
			PdfPointInt otherDirection = otherOverLapLocationVariableOneDirection.GetDirection();

			List<BoolVar> boolVars = new List<BoolVar>();

			for (int i = 0; i < 4; i++)
			{
				// Empty names are allowed; the model does not need unique names for these
				// booleans.
				BoolVar variable = Model.NewBoolVar("");

				// Side i is tested against point i of the other element, so both ordered lists
				// must have at least four entries in matching order.
				PdfLineSegmentInt sidelineSegment = OrderedLineSegments[i];
				PdfPointInt pdfPointInt = otherOrderedPoints[i];

				// Both rectangles move: the other corner by lambda times its direction, this side
				// by DirectionX and DirectionY.
				Model.Add((sidelineSegment.Point2.GetX() - sidelineSegment.Point1.GetX()) * ((pdfPointInt.GetY() + otherLambda * otherDirection.GetY()) - sidelineSegment.Point1.GetY() - DirectionY) -
				          (sidelineSegment.Point2.GetY() - sidelineSegment.Point1.GetY()) * ((pdfPointInt.GetX() + otherLambda * otherDirection.GetX()) - sidelineSegment.Point1.GetX() - DirectionX) < 0).OnlyEnforceIf(variable);

				boolVars.Add(variable);
			}

			// Nothing forces separation until the returned booleans are constrained together
			// elsewhere.
			return boolVars;
		}

		public List<BoolVar> SetConstraintBetweenRectangles(OverLapLocationVariableTwoDirection overLapLocationVariableTwoDirection)
		{
			IList<PdfPointInt> otherOrderedPoints = overLapLocationVariableTwoDirection.GetOrderedPoints();
			IntVar otherDirectionX = overLapLocationVariableTwoDirection.GetDirectionX();
			IntVar otherDirectionY = overLapLocationVariableTwoDirection.GetDirectionY();

			List<BoolVar> boolVars = new List<BoolVar>();

			for (int i = 0; i < 4; i++)
			{
				BoolVar variable = Model.NewBoolVar("");

				PdfLineSegmentInt sidelineSegment = OrderedLineSegments[i];
				PdfPointInt pdfPointInt = otherOrderedPoints[i];

				// With zero offsets, the side (0,0)→(10,0) and corner (5,-3) give 10·(-3) − 0·5 =
				// -30. That is below zero, so the corner lies to the right and this boolean can be
				// true.
				Model.Add((sidelineSegment.Point2.GetX() - sidelineSegment.Point1.GetX()) * ((pdfPointInt.GetY() + otherDirectionY) - sidelineSegment.Point1.GetY() - DirectionY) -
				          (sidelineSegment.Point2.GetY() - sidelineSegment.Point1.GetY()) * ((pdfPointInt.GetX() + otherDirectionX) - sidelineSegment.Point1.GetX() - DirectionX) < 0).OnlyEnforceIf(variable);

				boolVars.Add(variable);
			}

			return boolVars;
		}
	}
}
