using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Interfaces;
using Domain.Models.Dimension.ElementDefinition;

namespace Domain.Models.Dimension.Loads.LineLoad
{
    /// <summary>
    /// Model over the transfer object: ConvertToDto hands back this same instance, so later edits
    /// to the model also show in the returned transfer object.
    /// </summary>
    public class LineLoad3D : LineLoadDto, ILineLoad3D, IDto<LineLoadDto>
    {
        public LineLoad3D() { }
        
        /// <summary>
        /// Copies the fields one by one; Start, End and Direction are shared with the transfer
        /// object, not copied, so rotating or editing them here also changes the source.
        /// </summary>
        public LineLoad3D(LineLoadDto dto)
        {
            Guid = dto.Guid;
            LoadCaseGuid = dto.LoadCaseGuid;
            AssignedToElementGuid = dto.AssignedToElementGuid;
            LoadType = dto.LoadType;
            StartValue = dto.StartValue;
            EndValue = dto.EndValue;
            Start = dto.Start;
            End = dto.End;
            Direction = dto.Direction;
        }

        public bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids)
        {
            return loadCaseGuids.Contains(LoadCaseGuid);
        }

        public bool AnyLoad()
        {
            return AnyLoad(6);
        }

        public bool AnyLoad(int decimals)
        {
            // Threshold is 10^-decimals, so the default 6 treats values of magnitude 1e-6 or less
            // as no load.
            return Math.Abs(StartValue) > Math.Pow(10, -decimals) || Math.Abs(EndValue) > Math.Pow(10, -decimals);
        }
        
        public double GetLoadAtPoint(Point3D point)
        {
            return GetLoadAtPoint(point, 2);
        }

        /// <summary>
        /// Get the linear load value at point, returns 0 when the point is not on the line, if the point is not on the same line it will be a large error.
        /// </summary>
        /// <param name="point">point on the line.</param>
        /// <param name="decimalTolerance">the amount of digits that the along line function may differ</param>
        /// <returns>linear load value at point</returns>
        public double GetLoadAtPoint(Point3D point, int decimalTolerance)
        {
            // Points off the segment give 0 rather than an extrapolated value.
            if(!this.IsOnSegment(point, decimalTolerance)) return 0;
            
            // get slope
            var length = new Point3D(Start, End).GetLength();
            // A zero-length segment gives a length of 0 here, so the slope becomes NaN or
            // infinity.
            var slope = (EndValue - StartValue) / length;

            // calculate load value.
            return StartValue + slope * new Point3D(Start, point).GetLength();
        }
        
        public double GetLoadClosestToPoint(Point3D point)
        {
            var pointOnLine = Get3DLine().NearestPointOnLine(point);
            if(this.IsOnSegment(pointOnLine)) return GetLoadAtPoint(pointOnLine);
            // Past either end the nearer end value is used, so the load is clamped rather than
            // extrapolated.
            return new Point3D(Start, pointOnLine).GetLength() < new Point3D(End, pointOnLine).GetLength() ? StartValue : EndValue;
        }
        #region Resultant

        /// <summary>
        /// Get the average load of a LineLoad
        /// </summary>
        /// <returns>average load of a LineLoad</returns>
        public double GetAverage()
        {
            return (StartValue + EndValue) / 2.0;
        }

        /// <summary>
        /// Get the Absolute average load of a LineLoad |_average|
        /// </summary>
        /// <returns>The Absolute average load  of a LineLoad |_average|</returns>
        public double GetAverageAbsolute()
        {
            return Math.Abs(GetAverage());
        }

        public double GetStartValue()
        {
            return StartValue;
        }
        
        public double GetEndValue()
        {
            return EndValue;
        }
        
        public Point3D GetStartPoint()
        {
            return Start;
        }
        
        public Point3D GetEndPoint()
        {
            return End;
        }

        /// <summary>
        /// Check whether the loads on a LineLoad are constants.
        /// </summary>
        /// <returns>True is constant an false when not</returns>
        public bool IsForceConstant()
        {
            return IsForceConstant(6);
        }

        /// <summary>
        /// Check whether the loads on a LineLoad are constants.
        /// </summary>
        /// <param name="decimals">the amount of significant </param>
        /// <returns>True is constant an false when not</returns>
        public bool IsForceConstant(int decimals)
        {
            return Math.Abs(StartValue - EndValue) < Math.Pow(10, -decimals);
        }

        /// <summary>
        /// Get the resultant of the load
        /// </summary>
        /// <returns>Get the resultant of the load</returns>
        public double GetResultant()
        {
            // Segments shorter than 1e-5 count as having no resultant.
            if(new Point3D(Start, End).GetLength() < 0.00001) return 0.0;
            // Trapezoid area: for start 2, end 4 over length 3, the resultant is 3 * 3 = 9.
            return GetAverage() * this.GetLength();
        }

        /// <summary>
        /// Get the Absolute resultant of the load |_resultant|
        /// </summary>
        /// <returns>The Absolute resultant of the load |_resultant|</returns>
        public double GetResultantAbsolute()
        {
            return Math.Abs(GetResultant());
        }

        /// <summary>
        /// Get the resultant on a part of the line.
        /// </summary>
        /// <param name="point1">First bounding point</param>
        /// <param name="point2">Second bounding point</param>
        /// <param name="decimalTolerance">the amount of significant digits including the first digit that is allowed for the deviation.</param>
        /// <returns>Get the resultant on a part of the line.</returns>
        public double GetResultantBetweenPoints(Point3D point1, Point3D point2, int decimalTolerance)
        {
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance)) return 0.0;
            // Average of the two end values times the distance between the points.
            return (GetLoadAtPoint(point1, decimalTolerance) + GetLoadAtPoint(point2, decimalTolerance)) / 2.0 * new Point3D(point1, point2).GetLength();
        }

        /// <summary>
        /// Get the resultant location.
        /// </summary>
        /// <returns>the resultant location</returns>
        public Point3D GetResultantLocation()
        {
            // Moment over force gives the centroid distance from Start; a zero resultant divides
            // by zero here.
            var distanceFromStart = AreaMomentAroundCenter() / GetResultant();
            return Start.DeepCopy().Add(Get3DDirection().Scale(distanceFromStart));
        }

        /// <summary>
        /// Get the resultant vector.
        /// </summary>
        /// <returns>the resultant vector</returns>
        public Point3D GetResultantVector()
        {
            var startDirection = Direction.DeepCopy().Scale(StartValue);
            var endDirection = Direction.DeepCopy().Scale(EndValue);
            // Average of the two scaled directions times the length, matching GetResultant with
            // the direction applied.
            return startDirection.Add(endDirection).Scale(this.GetLength() * 0.5);
        }

        /// <summary>
        /// First moment of the trapezoid about Start: with start 2, end 4, length 3 and slope 2/3,
        /// it gives 27 * (2/3) / 3 + 9 * 2 / 2 = 15, so the centroid lies 15 / 9 ≈ 1.67 from Start.
        /// </summary>
        public double AreaMomentAroundCenter()
        {
            var length = this.GetLength();
            var slope = (EndValue - StartValue) / length;
            return Math.Pow(length,3) * slope / 3.0 + Math.Pow(length,2) * StartValue / 2.0;
        }

        /// <summary>
        /// Select a part of the LineLoad3D. The selection will not be bigger than the LineLoad. The start is the point closest of the point1 or point 2 and the end is the other. In case of moment we use this to convert it back to the local System.
        /// </summary>
        /// <param name="point1">need to be on the LineLoad</param>
        /// <param name="point2">needs to be on the LineLoad</param>
        /// <returns>Select a part of the LineLoad3D</returns>
        public ILineLoad3D SelectPart(Point3D point1, Point3D point2)
        {
            // intersect with point1 & point2
            var start = point1.DeepCopy();
            var end = point2.DeepCopy();
            var line = Get3DLineSegment();
            // Points off the segment are snapped to the nearer end, so the selection never reaches
            // past the load.
            if (!line.IsOnSegment(point1, 6)) start = point1.LengthToPoint(Start) <= point1.LengthToPoint(End) ? Start : End;
            if (!line.IsOnSegment(point2, 6)) end = point2.LengthToPoint(End) <= point2.LengthToPoint(Start) ? End : Start;

            // Get load values of the intersection points
            var startValue = GetLoadAtPoint(start, 6);
            // Values are read before Start and End change below, since GetLoadAtPoint uses the
            // current geometry.
            var endValue = GetLoadAtPoint(end, 6);
            
            // Check if the LineLoad is in the opposite direction compared to the 3D direction based on point1 and point2, if that is the case flip the load values
            if (Get3DDirection().DotProduct(new Point3D(start, end).ConvertToUnitVector()) < 0)
            {
                // Keeps the original orientation of the load, so values read at the new start and
                // end are swapped along with the points.
                Start = end;
                End = start;
                StartValue = endValue;
                EndValue = startValue;
                // Mutates and returns this instance; call DeepCopy first to keep the original.
                return this;
            }
            Start = start;
            End = end;
            StartValue = startValue;
            EndValue = endValue;
            
            return this;
        }

        /// <summary>
        /// Select a part of the Lineload based on a lineSegment
        /// </summary>
        /// <param name="lineSegment3D">the new linesegment to define the length of the load</param>
        /// <returns>Select a part of the Lineload based on a lineSegment</returns>
        public ILineLoad3D SelectPart(LineSegment3D lineSegment3D)
        {
            var intersectPoints = Get3DLineSegment().GetParallelIntersections(lineSegment3D, 6);
            if (intersectPoints.Count == 2) return SelectPart(intersectPoints[0], intersectPoints[1]);
            // With no two-point overlap the load becomes zero and its geometry takes the given
            // segment.
            this.StartValue = 0;
            this.EndValue = 0;
            Start = lineSegment3D.Point1.DeepCopy();
            End = lineSegment3D.Point2.DeepCopy();
            return this;
        }

        /// <summary>
        /// Remove a part from a LineLoad3D if the LineLoad still reaches the end and start of the LineSegment the LineLoad will be split up into two.
        /// </summary>
        /// <param name="lineSegment3D">the linesegment from which to remove load</param>
        /// <returns></returns>
        public IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D)
        {
            return RemovePartOfLineLoad(lineSegment3D, 6);
        }
        
        /// <summary>
        /// Remove a part from a LineLoad3D if the LineLoad still reaches the end and start of the LineSegment the LineLoad will be split up into two.
        /// </summary>
        /// <param name="lineSegment3D">the linesegment from which to remove load</param>
        /// <param name="decimalTolerance">the amount of significant digits including the first digit that is allowed for the deviation.</param>
        /// <returns></returns>
        public IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D, int decimalTolerance)
        {
            var loadsToAdd = new List<ILineLoad3D>();
            var lineLoadParts = Get3DLineSegment().RemoveLineSegment(lineSegment3D, decimalTolerance);
            foreach (var lineLoadPart in lineLoadParts)
            {
                // create a new Lineload
                var newLine = (LineLoad3D)this.DeepCopy();
                newLine.StartValue = GetLoadAtPoint(lineLoadPart.Point1, decimalTolerance);
                newLine.EndValue = GetLoadAtPoint(lineLoadPart.Point2, decimalTolerance);

                // set new Lineload properties
                newLine.Start = lineLoadPart.Point1;
                newLine.End = lineLoadPart.Point2;

                loadsToAdd.Add(newLine);
            }

            return loadsToAdd;
        }
        #endregion

        /// <summary>
        /// Convert a LineLoad to the XZ axis as a 2D LineLoad, applicable only as a planar element in the XZ plane.
        /// </summary>
        /// <param name="quaternion">the rotation of the plane</param>
        /// <returns>the lineLoad in the XZ-axis</returns>
        public List<Point2D> TransformPointsTo2D(Quaternion quaternion)
        {
            return new List<Point2D>{Start.TransformToPoint2D(quaternion), End.TransformToPoint2D(quaternion)};
        }

        public List<double> Force2DOnPlaneNormalToLine(Point3D forwardVector3D)
        {
            // convert local axis to 2d direction.
            var direction = LocalDirection(forwardVector3D);

            // Deep Copy for safety reasons.
            return new List<double>{direction.DeepCopy().Scale(StartValue).Y, direction.DeepCopy().Scale(EndValue).Y};
        }

        public double Resultant2DOnPlaneNormalToLine(Point3D forwardVector3D)
        {
            return this.Force2DOnPlaneNormalToLine(forwardVector3D).Sum() / 2.0 * this.GetLength();
        }
        
        public List<double> Force2DOnPlaneShear(Point3D forwardVector3D)
        {
            // convert local axis to 2d direction.
            var direction = LocalDirection(forwardVector3D);

            // Deep Copy for safety reasons.
            return new List<double>{direction.DeepCopy().Scale(StartValue).X, direction.DeepCopy().Scale(EndValue).X};
        }

        public double Resultant2DOnPlaneShear(Point3D forwardVector3D)
        {
            return this.Force2DOnPlaneShear(forwardVector3D).Sum() / 2.0 * this.GetLength();
        }
        
        /// <summary>
        /// Convert a 3D LineLoad into a 2d line segment
        /// </summary>
        /// <param name="element">the element to project the 3d load onto</param>
        /// <returns>a 2d linesegment</returns>
        public LineSegment2D ProjectionLineLoadToElementLineSegment2D(IElement element)
        {
            if (element == null) return null;
            return LineSegment2D.NewLineSegment().Point1(element.Get2DLocation(this.Start)).Point2(element.Get2DLocation(this.End));
        }

        public Point3D GetLocationWhereValue0()
        {
            // Equal end values have no single zero crossing, so null is returned.
            if (Math.Abs(StartValue - EndValue) < Math.Pow(10, -6)) return null;
            
            // The distance of each point along the load from Start serves as the x value of the
            // value-against-position line.
            var startLength = 0.0;
            var endLength = new Point3D(Start, End).GetLength();
            
            var line = Line2D.NewLine()
                .StartPoint(startLength, GetStartValue())
                .EndPoint(endLength, GetEndValue());
            var xAxis = Line2D.NewLine()
                .StartPoint(0, 0)
                .EndPoint(1, 0);
            var intersection = line.GetIntersection(xAxis);

            // Fraction of the way from Start to End where the value reaches zero.
            var intersectionLength = (intersection.ToleranceDefault().X - startLength)/(endLength- startLength);
            return GetStartPoint().DeepCopy().Add(new Point3D(Start, End).Scale(intersectionLength));
        }

        public ILineLoad3D DeepCopy()
        {
            return new LineLoad3D()
            {
                Guid = Guid,
                LoadCaseGuid = LoadCaseGuid,
                AssignedToElementGuid = AssignedToElementGuid,
                
                LoadType = LoadType,
                StartValue = StartValue,
                EndValue = EndValue,
                Start = Start.DeepCopy(),
                End = End.DeepCopy(),
                Direction = Direction.DeepCopy()
            };
        }
        
        public Point3D Get3DDirection()
        {
            return new Point3D(Start, End).ConvertToUnitVector();
        }
        public Line3D Get3DLine()
        {
            return Line3D.NewLine().StartPoint(Start).Direction(Get3DDirection());
        }
        
        public LineSegment3D Get3DLineSegment()
        {
            return LineSegment3D.NewLineSegment().Point1(Start).Point2(End);
        }
        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Start, End);
        }
        public ILineLoad3D ShallowCopy()
        {
            // Points and Direction are shared with the clone; rotating one rotates the other.
            return (ILineLoad3D)this.MemberwiseClone();
        }

        public LineLoadDto ConvertToDto()
        {
            return this;
        }

        public double GetMaximum()
        {
            return Math.Max(StartValue, EndValue);
        }

        public double GetMinimum()
        {
            return Math.Min(StartValue, EndValue);
        }

        public double GetAbsoluteMaximum()
        {
            return Math.Max(Math.Abs(StartValue), Math.Abs(EndValue));
        }
        
        public string GetStringTable(IEnumerable<ILineLoad3D> elements)
        {
            var tableBuilder = new TableStringBuilder<ILineLoad3D>();

            tableBuilder.AddColumn("Guid", lineLoad => lineLoad.Guid.ToString());
            tableBuilder.AddColumn("Assigned to", lineLoad => lineLoad.AssignedToElementGuid.ToString());
            tableBuilder.AddColumn("Start point", lineLoad => lineLoad.Start.GetStringMessage());
            tableBuilder.AddColumn("End point", lineLoad => lineLoad.End.GetStringMessage());
            tableBuilder.AddColumn("Start value", lineLoad => lineLoad.StartValue.ToString(CultureInfo.CurrentCulture));
            tableBuilder.AddColumn("End value", lineLoad => lineLoad.EndValue.ToString(CultureInfo.CurrentCulture));
            tableBuilder.AddColumn("Direction", lineLoad => lineLoad.Direction.GetStringMessage());
            
            var table = tableBuilder.CreateString(elements.ToList());
            return table;
        }

        /// <summary>
        /// Find the direction of one axis of a 3d LineLoad in 2d
        /// </summary>
        /// <param name="forwardVector">the forward axis of 3d axis system</param>
        /// <returns>the direction of the 3d load in the corresponding plane of the axis</returns>
        private Point2D LocalDirection(Point3D forwardVector)
        {
            var forward = Get3DDirection();
            // The right axis is perpendicular to both the load line and the given forward vector;
            // the two are assumed not to be parallel, since a zero cross product would give no
            // axis.
            var rightVector = forward.DeepCopy().CrossProduct(forwardVector);
            
            var quaternion = new Common.Math.Matrix3X3(forward, rightVector).ConvertTransformationMatrixToQuaternion();
            return Direction.DeepCopy().TransformToPoint2D(quaternion);
        }

        public Point3D GetMomentAroundPoint(Point3D momentAround)
        {
            if (LoadType == LoadType.Moment)
            {
                // A moment load already acts as a moment, so its resultant is returned as the X
                // component.
                return new Point3D(GetResultant(), 0, 0);
            }
            // Lever arm from the given point to the centroid, crossed with the force vector.
            return new Point3D(momentAround, GetResultantLocation()).CrossProduct(GetResultantVector());
        }

        public ILineLoad3D Rotate(Quaternion quaternion)
        {
            // Rotates in place.
            Start.Rotate(quaternion);
            End.Rotate(quaternion);
            Direction.Rotate(quaternion);
            return this;
        }

        public bool IsOnPlane(Plane plane)
        {
            return plane.IsOnPlane(Get3DLine(), 6);
        }

        public bool IsOnPlane(Plane plane, int decimalTolerance)
        {
            return plane.IsOnPlane(Get3DLine(), decimalTolerance);
        }

        public bool Equals(ILineLoad3D other)
        {
            if (other == null) return false;
            
            if (Guid != other.Guid) return false;
            if (LoadCaseGuid != other.LoadCaseGuid) return false;
            if (AssignedToElementGuid != other.AssignedToElementGuid) return false;
            if (LoadType != other.LoadType) return false;
            
            // Values and geometry are compared to within 1e-6 or 6 decimals, so near-equal loads
            // count as equal.
            if (Math.Abs(StartValue - other.StartValue) > Math.Pow(10, -6)) return false;
            if (Math.Abs(EndValue - other.EndValue) > Math.Pow(10, -6)) return false;

            if (!Start.Equals(other.Start, 6)) return false;
            if (!End.Equals(other.End, 6)) return false;
            if (!Direction.Equals(other.Direction, 6)) return false;

            return true;
        }
    }
}
