/*
 * Models a rectangle whose own position does not appear in the expressions, and posts CP-SAT
 * constraints that keep a movable neighbour outside it. For each of its four sides, it takes the
 * neighbour's point of the same index, shifted by the neighbour's solver offset. It then requires
 * that point to lie strictly right of the side, using a 2D cross product. Each requirement holds
 * only when its own fresh Boolean is true, and the four Booleans go back to the caller.
 */
using System;
using System.Collections.Generic;
using Google.OrTools.Sat;
using FluentPDF.Common;
using LinearExpr = Google.OrTools.Sat.LinearExpr;

namespace FluentPDF.Canvas.OverLap.Variables
{
	internal class OverLapLocationLockedPlacement : OverLapLocationVariable
	{
		public OverLapLocationLockedPlacement(CpModel model, CpSolver solver) : base(model, solver)
		{
		}

		/// <summary>
		/// The tested point is otherPoint + lambda·direction. (B−A)×(P−A) &lt; 0 puts P right of
		/// A→B: with A=(0,0), B=(1,0) and P=(0,−1), this gives 1·(−1) − 0 = −1.
		/// </summary>
		public List<BoolVar> SetConstraintBetweenRectangles(OverLapLocationVariableOneDirection otherOverLapLocationVariableOneDirection)
		{
			IList<PdfPointInt> otherOrderedPoints = otherOverLapLocationVariableOneDirection.GetOrderedPoints();
			IntVar otherLambda = otherOverLapLocationVariableOneDirection.GetLambda();
			PdfPointInt otherDirection = otherOverLapLocationVariableOneDirection.GetDirection();

			List<BoolVar> boolVars = new List<BoolVar>();

			for (int i = 0; i < 4; i++)
			{
				// A fresh GUID as the name keeps variable names distinct in the shared model.
				BoolVar variable = Model.NewBoolVar(Guid.NewGuid().ToString());

				PdfLineSegmentInt sidelineSegment = OrderedLineSegments[i];
				// Pairs side i, from corner i to corner i+1, with the neighbour's point at index
				// i, which the base class set to its corner i+2 modulo 4.
				PdfPointInt pdfPointInt = otherOrderedPoints[i];

				Model.Add((sidelineSegment.Point2.GetX() - sidelineSegment.Point1.GetX()) * ((pdfPointInt.GetY() + otherLambda * otherDirection.GetY()) - sidelineSegment.Point1.GetY()) -
				          (sidelineSegment.Point2.GetY() - sidelineSegment.Point1.GetY()) * ((pdfPointInt.GetX() + otherLambda * otherDirection.GetX()) - sidelineSegment.Point1.GetX()) < 0).OnlyEnforceIf(variable);

				boolVars.Add(variable);
			}

			return boolVars;
		}

		/// <summary>
		/// Same test for a two-direction neighbour, whose offset is a pair of integer variables
		/// added directly to the point.
		/// </summary>
		public List<BoolVar> SetConstraintBetweenRectangles(OverLapLocationVariableTwoDirection overLapLocationVariableTwoDirection)
		{
			IList<PdfPointInt> otherOrderedPoints = overLapLocationVariableTwoDirection.GetOrderedPoints();
			IntVar otherDirectionX = overLapLocationVariableTwoDirection.GetDirectionX();
			IntVar otherDirectionY = overLapLocationVariableTwoDirection.GetDirectionY();

			List<BoolVar> boolVars = new List<BoolVar>();

			for (int i = 0; i < 4; i++)
			{
				BoolVar variable = Model.NewBoolVar(Guid.NewGuid().ToString());

				PdfLineSegmentInt sidelineSegment = OrderedLineSegments[i];
				PdfPointInt pdfPointInt = otherOrderedPoints[i];

				Model.Add((sidelineSegment.Point2.GetX() - sidelineSegment.Point1.GetX()) * ((pdfPointInt.GetY() + otherDirectionY) - sidelineSegment.Point1.GetY()) -
				          (sidelineSegment.Point2.GetY() - sidelineSegment.Point1.GetY()) * ((pdfPointInt.GetX() + otherDirectionX) - sidelineSegment.Point1.GetX()) < 0).OnlyEnforceIf(variable);

				boolVars.Add(variable);
			}

			return boolVars;
		}
	}
}
