/*
 * Represents a three-component vector used for both forces and moments. Its arithmetic changes the
 * instance in place and returns it, so calls can be chained. Zero and equality checks compare each
 * component against a tolerance of ten to the minus a given number of decimals, six by default.
 */
using Common.Geometry;
using Common.InversionOfControl;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.FEMResult;
using System;

namespace Domain.Models.Dimension.FEMResult
{
    public class Force : ForceDto, IForce
    {
        public Force()
        {
        }

        public Force(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Force(ForceDto dto)
        {
            X = dto.X;
            Y = dto.Y;
            Z = dto.Z;
        }

        public IForce DeepCopy()
        {
            return new Force
            {
                X = X,
                Y = Y,
                Z = Z
            };
        }

        public IForce ShallowCopy()
        {
            return (IForce)MemberwiseClone();
        }

        public ForceDto ConvertToDto()
        {
            // Returns the same object, so the DTO and the force change together.
            return this;
        }

        public Point3D GetVector3D()
        {
            return new Point3D(X, Y, Z);
        }

        public IForce Rotate(Quaternion quaternion)
        {
            // The components are packed into a Point3D, transformed by the quaternion and written
            // back into this force.
            var transformedPoint = new Point3D(X, Y, Z).TransformPoint(quaternion);
            X = transformedPoint.X;
            Y = transformedPoint.Y;
            Z = transformedPoint.Z;
            return this;
        }

        public IForce Add(Point3D pointToAdd)
        {
            X += pointToAdd.X;
            Y += pointToAdd.Y;
            Z += pointToAdd.Z;
            return this;
        }

        public IForce Subtract(Point3D pointToSubtract)
        {
            X -= pointToSubtract.X;
            Y -= pointToSubtract.Y;
            Z -= pointToSubtract.Z;
            return this;
        }

        public IForce SwitchSign()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
            return this;
        }

        public bool IsZero()
        {
            // A component exactly equal to the tolerance still counts as zero, since only larger
            // magnitudes fail the test.
            var tolerance = Math.Pow(10, -6);
            if (Math.Abs(X) > tolerance) return false;
            if (Math.Abs(Y) > tolerance) return false;
            if (Math.Abs(Z) > tolerance) return false;
            return true;
        }

        public bool IsZero(int decimalTolerance)
        {
            // For example, a decimalTolerance of 3 gives a tolerance of 0.001.
            var tolerance = Math.Pow(10, -decimalTolerance);
            if (Math.Abs(X) > tolerance) return false;
            if (Math.Abs(Y) > tolerance) return false;
            if (Math.Abs(Z) > tolerance) return false;
            return true;
        }

        public IForce Add(IForce force)
        {
            // GetVector3D builds a new point first, so adding a force to itself reads the values
            // before they change and doubles them.
            return Add(force.GetVector3D());
        }

        public IForce Subtract(IForce force)
        {
            return Subtract(force.GetVector3D());
        }

        public bool Equals(IForce other)
        {
            return Equals(other, 6);
        }

        public bool Equals(IForce other, int decimalTolerance)
        {
            var tolerance = Math.Pow(10, -decimalTolerance);
            return Equals(other, tolerance);
        }

        public bool Equals(IForce other, double tolerance)
        {
            if (other == null) return false;
            // Null is never equal. The comparison is strict, so a difference exactly equal to the
            // tolerance makes the forces unequal.
            return Math.Abs(other.X - X) < tolerance && Math.Abs(other.Y - Y) < tolerance && Math.Abs(other.Z - Z) < tolerance;
        }
    }
}
