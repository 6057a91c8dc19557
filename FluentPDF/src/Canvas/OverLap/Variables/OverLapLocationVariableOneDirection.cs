/*
 * Models an element that may slide only along its own line, by an integer lambda the CP-SAT solver
 * chooses. The offset is lambda times the scaled direction, so the solver works only in integers.
 * Minimum distances exclude a band of lambda values around zero, so the element must move at least
 * that far one way or the other. SetConstraintBetweenRectangles returns separation literals
 * against another rectangle. After solving and SolutionFound, GetOffset turns the chosen lambda
 * back into a page offset.
 */
using System;
using System.Collections.Generic;
using Google.OrTools.Sat;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using IFluentInterface = FluentPDF.Common.IFluentInterface;

namespace FluentPDF.Canvas.OverLap.Variables
{
	//Move line in direction by distance
	internal class OverLapLocationVariableOneDirection : OverLapLocationVariable, IMinimumDistance<OverLapLocationVariableOneDirection>, IFluentInterface
	{
		/// <summary>
		/// The number of steps along Direction; it is null until SetDistanceConstraint creates it.
		/// </summary>
		private IntVar lambda;
		/// <summary>
		/// Bounds of the band that lambda must avoid; the negative bound is stored already negated.
		/// </summary>
		private long positiveMinimumDistance;
		private long negativeMinimumDistance;

		public OverLapLocationVariableOneDirection(CpModel model, CpSolver solver) : base(model, solver)
		{
		}

		/// <summary>
		/// Rounds to whole steps and makes the band symmetric: 2.6 gives 3 and −3. Math.Round
		/// rounds halves to even, so 2.5 gives 2.
		/// </summary>
		public OverLapLocationVariableOneDirection SetMinimumDistance(double distance)
		{
			this.MinimumDistance = (long)Math.Round(distance);

			positiveMinimumDistance = MinimumDistance;
			negativeMinimumDistance = -MinimumDistance;

			return this;
		}
		public OverLapLocationVariableOneDirection SetMinimumDistancePositive(double distance)
		{
			positiveMinimumDistance = (long)Math.Round(distance);

			return this;
		}
		public OverLapLocationVariableOneDirection SetMinimumDistanceNegative(double distance)
		{
			// Negates after rounding, so passing 5 stores −5; callers pass a positive amount.
			negativeMinimumDistance = -(long)Math.Round(distance);

			return this;
		}

		public OverLapLocationVariableOneDirection SetDistanceConstraint()
		{
			// Lambda may range over ±100000 steps.
			lambda = Model.NewIntVar(-1000 * 100, 1000 * 100, Guid.NewGuid().ToString());

			// Skipped when neither bound is at least 1, which leaves lambda free. With bounds 3
			// and −3, lambda must be below −3 or above 3, so the smallest move is 4 steps either
			// way.
			if (Math.Max(positiveMinimumDistance, -negativeMinimumDistance) > 0.99)
			{
				BoolVar variable1 = Model.NewBoolVar(Guid.NewGuid().ToString());
				BoolVar variable2 = Model.NewBoolVar(Guid.NewGuid().ToString());

				Model.Add((lambda < negativeMinimumDistance)).OnlyEnforceIf(variable1);
				Model.Add((positiveMinimumDistance < lambda)).OnlyEnforceIf(variable2);

				// At least one side must hold, and each half is enforced only when its Boolean is
				// true.
				Model.AddBoolOr(new List<ILiteral> { variable1, variable2 });
			}

			return this;
		}

		public PdfPointInt GetDirection()
		{
			return Direction;
		}

		/// <summary>
		/// Same cross-product test as the fixed rectangle, but this rectangle moves too.
		/// Translating a side leaves B−A unchanged, so its shift lambda·Direction is subtracted
		/// from the relative point P−A.
		/// </summary>
		public List<BoolVar> SetConstraintBetweenRectangles(OverLapLocationVariableOneDirection otherOverLapLocationVariableOneDirection)
		{
			IList<PdfPointInt> otherOrderedPoints = otherOverLapLocationVariableOneDirection.GetOrderedPoints();
			// Reads the other instance's private fields directly, which C# allows within the same
			// class.
			IntVar otherLambda = otherOverLapLocationVariableOneDirection.lambda;
			PdfPointInt otherDirection = otherOverLapLocationVariableOneDirection.Direction;
			
			List<BoolVar> boolVars = new List<BoolVar>();

			for (int i = 0; i < 4; i++)
			{
				BoolVar variable = Model.NewBoolVar(Guid.NewGuid().ToString());

				PdfLineSegmentInt sidelineSegment = OrderedLineSegments[i];
				PdfPointInt pdfPointInt = otherOrderedPoints[i];

				Model.Add((sidelineSegment.Point2.GetX() - sidelineSegment.Point1.GetX()) * ((pdfPointInt.GetY() + otherLambda * otherDirection.GetY()) - sidelineSegment.Point1.GetY() -lambda * Direction.GetY()) -
				          (sidelineSegment.Point2.GetY() - sidelineSegment.Point1.GetY()) * ((pdfPointInt.GetX() + otherLambda * otherDirection.GetX()) - sidelineSegment.Point1.GetX() - lambda * Direction.GetX()) < 0).OnlyEnforceIf(variable);

				boolVars.Add(variable);
			}

			return boolVars;
		}

		/// <summary>
		/// The two-direction neighbour's offset variables are added directly rather than scaled by
		/// a direction.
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

				Model.Add((sidelineSegment.Point2.GetX() - sidelineSegment.Point1.GetX()) * ((pdfPointInt.GetY() + otherDirectionY) - sidelineSegment.Point1.GetY() - lambda * Direction.GetY()) -
				          (sidelineSegment.Point2.GetY() - sidelineSegment.Point1.GetY()) * ((pdfPointInt.GetX() + otherDirectionX) - sidelineSegment.Point1.GetX() - lambda * Direction.GetX()) < 0).OnlyEnforceIf(variable);

				boolVars.Add(variable);
			}

			return boolVars;
		}

		public IntVar GetLambda()
		{
			return lambda;
		}

		/// <summary>
		/// Divides by 100 to undo the step scaling; for example, Direction (50, 0) with lambda 200
		/// gives (100, 0).
		/// </summary>
		public PdfPoint GetOffset()
		{
			if (!IsSolutionFound)
			{
				return new PdfPoint(0, 0);
			}

			long value = Solver.Value(lambda);
			return new PdfPoint(Direction.GetX(), Direction.GetY()).Scale(value / 100d);
		}

		Type IFluentInterface.GetType()
		{
			return this.GetType();
		}
	}
}
