using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using System;

namespace Domain.Models.Dimension.Loads
{
    /// <summary>
    /// Encapsulates 3D forces and moments and provides operations such as addition, subtraction, scaling, rotation, and
    /// percent difference.
    /// </summary>
    public class Forces3D : IObjectRotation<Forces3D>
    {
        /// <summary>
        /// Gets or sets the 3D force vector.
        /// </summary>
        public Point3D Force { get; set; } = new();

        /// <summary>
        /// Gets or sets the 3D moment vector.
        /// </summary>
        public Point3D Moment { get; set; } = new();

        public Forces3D()
        {
        }

        /// <summary>
        /// Constructor to initialize a 3D force with a moment.
        /// </summary>
        public Forces3D(Point3D force, Point3D moment)
        {
            Force = force;
            Moment = moment;
        }

        /// <summary>
        /// Keeps only the in-plane part: X and Y of the force and Z of the moment. Example: force
        /// (1, 2, 3) with moment (4, 5, 6) gives (1, 2, 0) and (0, 0, 6). Returns a new object and
        /// leaves this one unchanged.
        /// </summary>
        public Forces3D SelectInPlane()
        {
            Point3D force = new(Force.X, Force.Y, 0);
            Point3D moment = new(0, 0, Moment.Z);

            return new Forces3D(force, moment);
        }

        /// <summary>
        /// Adds the forces and moments from another 3D force object to this instance.
        /// </summary>
        /// <param name="otherForces">The other Forces3D object to add.</param>
        /// <returns>The current Forces3D instance after addition.</returns>
        public Forces3D Add(Forces3D otherForces)
        {
            Force.Add(otherForces.Force);
            Moment.Add(otherForces.Moment);

            return this;
        }

        /// <summary>
        /// Subtracts the forces and moments of another Forces3D object from this instance.
        /// </summary>
        /// <param name="otherForces">The other Forces3D object to subtract.</param>
        /// <returns>The current Forces3D instance after subtraction.</returns>
        public Forces3D Subtract(Forces3D otherForces)
        {
            Force.Subtract(otherForces.Force);
            Moment.Subtract(otherForces.Moment);

            return this;
        }

        /// <summary>
        /// Returns the largest per-axis size of other relative to this over force and moment, with
        /// this object's values rounded to whole numbers first on copies. Returns 0 when other is
        /// null.
        /// </summary>
        public double PercentDifference(Forces3D other)
        {
            double percentDifference = 0;

            if (other == null)
            {
                return percentDifference;
            }

            // Math.Max starting from 0 means the result is never negative.
            percentDifference = Math.Max(percentDifference, Force.DeepCopy().Round(0)
                                                                  .PercentDifference(other.Force)
                                                                  .MaximumDirectionValue());

            percentDifference = Math.Max(percentDifference, Moment.DeepCopy().Round(0)
                                                                  .PercentDifference(other.Moment)
                                                                  .MaximumDirectionValue());

            return percentDifference;
        }

        /// <summary>
        /// Scales the force and moment vectors by the given factor.
        /// </summary>
        /// <param name="scalingFactor">Factor to multiply the vectors by.</param>
        /// <returns>The current scaled Forces3D instance.</returns>
        public Forces3D Scale(double scalingFactor)
        {
            Force.Scale(scalingFactor);
            Moment.Scale(scalingFactor);

            return this;
        }

        /// <summary>
        /// Determines whether either the force or moment vector is non-zero.
        /// </summary>
        /// <returns>True if any component is non-zero; otherwise, false.</returns>
        public bool AnyForce()
        {
            if (!Force.IsZero())
            {
                return true;
            }

            return !Moment.IsZero();
        }

        /// <summary>
        /// Same as AnyForce, but zero is judged to the given number of decimals.
        /// </summary>
        public bool AnyForce(int decimalTolerance)
        {
            if (!Force.IsZero(decimalTolerance))
            {
                return true;
            }

            return !Moment.IsZero(decimalTolerance);
        }

        /// <summary>
        /// Rotates both the force and moment vectors using the given quaternion.
        /// </summary>
        /// <param name="quaternion">Quaternion used for rotation.</param>
        /// <returns>The rotated Forces3D instance.</returns>
        public Forces3D Rotate(Quaternion quaternion)
        {
            Force.Rotate(quaternion);
            Moment.Rotate(quaternion);

            return this;
        }

        /// <summary>
        /// Creates a deep copy of the current instance, including all vector data.
        /// </summary>
        /// <returns>A new Forces3D instance with copied force and moment values.</returns>
        public Forces3D DeepCopy()
        {
            return new Forces3D(Force.DeepCopy(), Moment.DeepCopy());
        }

        /// <summary>
        /// The copy shares the Force and Moment objects, so Add, Scale or Rotate on either one
        /// changes both.
        /// </summary>
        public Forces3D ShallowCopy()
        {
            return (Forces3D)MemberwiseClone();
        }
    }
}
