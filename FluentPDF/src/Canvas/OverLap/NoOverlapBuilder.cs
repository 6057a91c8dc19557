/*
 * Collects the no-overlap settings for one placed element through a fluent chain, then turns them
 * into a solver variable on request. The settings are a group name, a minimum distance, margins
 * and per-direction locks, and Build hands back the parent builder. Later, one AddConstraint
 * method registers a variable of its kind in the shared NoOverLapGroups under the group name. It
 * gives that variable the stored minimum distance and two line segments, then posts the variable's
 * distance constraint. Group name, distance and locks are read only at that call, so they must be
 * set before it.
 */
using System;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Common.Placement;

namespace FluentPDF.Canvas.OverLap
{
	internal class NoOverlapBuilder<TBuilder> : INoOverlapGroup<TBuilder>, IFluentInterface, INoOverlapBuilder<TBuilder>, IMinimumDistance<INoOverlapBuilder<TBuilder>>, IMargin<INoOverlapBuilder<TBuilder>>, IOptimizeDirectionBuilder<INoOverlapBuilder<TBuilder>>, IBuilder<TBuilder>, IIsDirectionLocked
	{
		private readonly TBuilder builder;
		private readonly NoOverLapGroups noOverLapGroups;
		private string groupName;
		private double minimumDistance;

		/// <summary>
		/// Each AddConstraint method overwrites only the field of its own kind, so repeated calls
		/// keep just the latest variable; GetOffset reads these in a fixed priority.
		/// </summary>
		private Variables.OverLapLocationVariableTwoDirection twoDirectionVariable = null;
		private Variables.OverLapLocationVariableMultiLeader multiLeaderVariable = null;
		private Variables.OverLapLocationVariableOneDirection oneDirectionVariable;

		/// <summary>
		/// True means the solver may move the element that way; the Lock methods clear a flag and
		/// the IsLocked methods report its inverse. Only AddConstraintMultiLeader passes these
		/// flags on.
		/// </summary>
		private bool xNegative = true;
		private bool xPositive = true;
		private bool yNegative = true;
		private bool yPositive = true;

		/// <summary>
		/// Stored after conversion: every SetMargin overload multiplies its argument by
		/// Conversion.PointToMillimeter before storing it.
		/// </summary>
		internal double MarginLeft = 0;
		internal double MarginRight = 0;
		internal double MarginTop = 0;
		internal double MarginBottom = 0;

		public NoOverlapBuilder(TBuilder builder, NoOverLapGroups noOverLapGroups)
		{
			this.builder = builder;
			this.noOverLapGroups = noOverLapGroups;
		}

		/// <summary>
		/// Takes effect only if called before AddConstraintMultiLeader, which copies the flag onto
		/// its variable.
		/// </summary>
		public INoOverlapBuilder<TBuilder> LockNegativeX()
		{
			xNegative = false;
			return this;
		}

		public INoOverlapBuilder<TBuilder> LockPositiveX()
		{
			xPositive = false;
			return this;
		}

		public INoOverlapBuilder<TBuilder> LockNegativeY()
		{
			yNegative = false;
			return this;
		}

		public INoOverlapBuilder<TBuilder> LockPositiveY()
		{
			yPositive = false;
			return this;
		}

		/// <summary>
		/// Returns the inverse of the stored allowed flag, so a locked direction reads true here.
		/// </summary>
		public bool IsLockedNegativeX()
		{
			return !xNegative;
		}

		public bool IsLockedPositiveX()
		{
			return !xPositive;
		}

		public bool IsLockedNegativeY()
		{
			return !yNegative;
		}

		public bool IsLockedPositiveY()
		{
			return !yPositive;
		}

		/// <summary>
		/// A null, empty or whitespace name makes every AddConstraint method return without
		/// registering anything.
		/// </summary>
		public INoOverlapBuilder<TBuilder> AddToNoOverlapGroup(string inputGroupName)
		{
			groupName = inputGroupName;
			return this;
		}

		/// <summary>
		/// Stored as given, without the unit conversion the margins get, and read only when an
		/// AddConstraint method runs.
		/// </summary>
		public INoOverlapBuilder<TBuilder> SetMinimumDistance(double distance)
		{
			this.minimumDistance = distance;
			return this;
		}

		/// <summary>
		/// Ends the chain and returns the builder passed to the constructor, so configuration
		/// continues on it.
		/// </summary>
		public TBuilder Build()
		{
			return builder;
		}

		public INoOverlapBuilder<TBuilder> SetMargin(double margin)
		{
			margin *= Conversion.PointToMillimeter;
			MarginLeft = margin;
			MarginRight = margin;
			MarginBottom = margin;
			MarginTop = margin;
			return this;
		}

		/// <summary>
		/// The first value goes to left and right, the second to top and bottom, each converted the
		/// same way.
		/// </summary>
		public INoOverlapBuilder<TBuilder> SetMargin(double leftRightMargin, double topBottomMargin)
		{
			leftRightMargin *= Conversion.PointToMillimeter;
			MarginLeft = leftRightMargin;
			MarginRight = leftRightMargin;

			topBottomMargin *= Conversion.PointToMillimeter;
			MarginBottom = topBottomMargin;
			MarginTop = topBottomMargin;

			return this;
		}

		public INoOverlapBuilder<TBuilder> SetMarginLeft(double margin)
		{
			margin *= Conversion.PointToMillimeter;
			MarginLeft = margin;
			return this;
		}

		public INoOverlapBuilder<TBuilder> SetMarginTop(double margin)
		{
			margin *= Conversion.PointToMillimeter;
			MarginTop = margin;
			return this;
		}

		public INoOverlapBuilder<TBuilder> SetMarginRight(double margin)
		{
			margin *= Conversion.PointToMillimeter;
			MarginRight = margin;
			return this;
		}

		public INoOverlapBuilder<TBuilder> SetMarginBottom(double margin)
		{
			margin *= Conversion.PointToMillimeter;
			MarginBottom = margin;
			return this;
		}

		/// <summary>
		/// The distance constraint is posted only after both segments are set; no direction locks
		/// are applied on this path.
		/// </summary>
		public void AddConstraintTwoDirection(PdfLineSegment lineSegment1, PdfLineSegment lineSegment2)
		{
			if (string.IsNullOrWhiteSpace(groupName))
			{
				return;
			}

			twoDirectionVariable = noOverLapGroups.AddTwoDirectionToGroup(groupName);

			twoDirectionVariable
				.SetMinimumDistance(minimumDistance)
				.SetLineSegment1(lineSegment1)
				.SetLineSegment2(lineSegment2);

			twoDirectionVariable.SetDistanceConstraint();
		}

		/// <summary>
		/// Same sequence as the two-direction case, then each cleared direction flag becomes a lock
		/// on the variable, after the distance constraint is posted.
		/// </summary>
		public void AddConstraintMultiLeader(PdfLineSegment lineSegment1, PdfLineSegment lineSegment2)
		{
			if (string.IsNullOrWhiteSpace(groupName))
			{
				return;
			}

			multiLeaderVariable = noOverLapGroups.AddMultiLeaderToGroup(groupName);

			multiLeaderVariable
				.SetMinimumDistance(minimumDistance)
				.SetLineSegment1(lineSegment1)
				.SetLineSegment2(lineSegment2);

			multiLeaderVariable.SetDistanceConstraint();
			if (!xNegative)
			{
				multiLeaderVariable.LockNegativeX();
			}

			if (!xPositive)
			{
				multiLeaderVariable.LockPositiveX();
			}

			if (!yNegative)
			{
				multiLeaderVariable.LockNegativeY();
			}

			if (!yPositive)
			{
				multiLeaderVariable.LockPositiveY();
			}
		}

		/// <summary>
		/// Uses the builder's single minimum distance, which the one-direction variable applies
		/// equally in both directions along the line.
		/// </summary>
		public void AddConstraintOneDirection(PdfLineSegment lineSegment1, PdfLineSegment lineSegment2)
		{
			if (string.IsNullOrWhiteSpace(groupName))
			{
				return;
			}

			oneDirectionVariable = noOverLapGroups.AddOneDirectionToGroup(groupName);

			oneDirectionVariable
				.SetMinimumDistance(minimumDistance)
				.SetLineSegment1(lineSegment1)
				.SetLineSegment2(lineSegment2);

			oneDirectionVariable.SetDistanceConstraint();
		}

		/// <summary>
		/// Ignores the builder's minimum distance and gives separate bounds for movement along and
		/// against the line direction.
		/// </summary>
		public void AddConstraintOneDirection(PdfLineSegment lineSegment1, PdfLineSegment lineSegment2, double positiveMinimumDistance, double negativeMinimumDistance)
		{
			if (string.IsNullOrWhiteSpace(groupName))
			{
				return;
			}

			oneDirectionVariable = noOverLapGroups.AddOneDirectionToGroup(groupName);

			oneDirectionVariable
				.SetMinimumDistancePositive(positiveMinimumDistance)
				.SetMinimumDistanceNegative(negativeMinimumDistance)
				.SetLineSegment1(lineSegment1)
				.SetLineSegment2(lineSegment2);

			oneDirectionVariable.SetDistanceConstraint();
		}

		/// <summary>
		/// Priority is multi-leader, then two-direction, then one-direction; if none was created,
		/// the last branch yields null through the null-conditional.
		/// </summary>
		public PdfPoint GetOffset()
		{
			if (this.multiLeaderVariable != null)
			{
				return this.multiLeaderVariable?.GetOffset();
			}
			else if (this.twoDirectionVariable != null)
			{
				return this.twoDirectionVariable?.GetOffset();
			}
			else
			{
				return this.oneDirectionVariable?.GetOffset();
			}
		}

		Type IFluentInterface.GetType()
		{
			return this.GetType();
		}
	}
}
