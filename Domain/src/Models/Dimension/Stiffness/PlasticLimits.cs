/*
 * Groups six PlasticLimit values, three for translation and three for rotation about local axes.
 * The shear, compression and tension checks read only the translational axes against a 0.99·10^6
 * threshold, so the 10^6 defaults mean no limit. GetLimit and GetMinimumPlasticLimits build new
 * sets axis by axis through PlasticLimit. Rotate changes the translational limits in place, so
 * TransformToGlobal and TransformToLocal run it on a deep copy. Shallow copies share the six limit
 * objects with the original.
 */
using System;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class PlasticLimits : IPlasticLimits, IObjectRotation<IPlasticLimits>
    {
        /// <summary>
        /// Each property initializer runs per instance, so two instances never share a default
        /// limit object.
        /// </summary>
        public IPlasticLimit MovingLocalX { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6),
            Negative = Math.Pow(10, 6)
        };

        public IPlasticLimit MovingLocalY { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6),
            Negative = Math.Pow(10, 6)
        };

        public IPlasticLimit MovingLocalZ { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6),
            Negative = Math.Pow(10, 6)
        };

        public IPlasticLimit RotationLocalX { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6),
            Negative = Math.Pow(10, 6)
        };

        public IPlasticLimit RotationLocalY { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6),
            Negative = Math.Pow(10, 6)
        };

        public IPlasticLimit RotationLocalZ { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6),
            Negative = Math.Pow(10, 6)
        };


        public PlasticLimits()
        {
        }

        /// <summary>
        /// Each DTO part is wrapped in a new PlasticLimit that reads its values, so a null part
        /// throws NullReferenceException.
        /// </summary>
        public PlasticLimits(PlasticLimitsDto dto)
        {
            MovingLocalX = new PlasticLimit(dto.MovingLocalX);
            MovingLocalY = new PlasticLimit(dto.MovingLocalY);
            MovingLocalZ = new PlasticLimit(dto.MovingLocalZ);
            RotationLocalX = new PlasticLimit(dto.RotationLocalX);
            RotationLocalY = new PlasticLimit(dto.RotationLocalY);
            RotationLocalZ = new PlasticLimit(dto.RotationLocalZ);
        }


        /// <inheritdoc />
        public bool HasShearLimit()
        {
            // Only MovingLocalX counts as shear. A side is a limit when it has a value under
            // 990000: Negative 500 with Positive 10^6 returns true, and both at 10^6 returns
            // false.
            if (!MovingLocalX.Negative.HasValue && !MovingLocalX.Positive.HasValue)
                return false;
            if (MovingLocalX.Negative < Math.Pow(10, 6) * .99 && MovingLocalX.Negative.HasValue) return true;

            return MovingLocalX.Positive < Math.Pow(10, 6) * .99 && MovingLocalX.Positive.HasValue;
        }

        /// <inheritdoc />
        public double ShearLimit()
        {
            // Starts at the 10^6 cap and lowers it by each present side, so the smaller side wins
            // and the result never exceeds 10^6. Negative 300 with Positive null gives 300.
            double shearLimit = Math.Pow(10, 6);
            if (MovingLocalX.Negative.HasValue)
                shearLimit = Math.Min(shearLimit, MovingLocalX.Negative.Value);
            if (MovingLocalX.Positive.HasValue)
                shearLimit = Math.Min(shearLimit, MovingLocalX.Positive.Value);

            return shearLimit;
        }

        /// <inheritdoc />
        public bool HasCompressionLimit()
        {
            // Compression is the negative side of MovingLocalY; the tension check uses its
            // positive side.
            return MovingLocalY.Negative < Math.Pow(10, 6) * .99 && MovingLocalY.Negative.HasValue;
        }

        /// <inheritdoc />
        public double CompressionNormalForceLimit()
        {
            // Uses the same 10^6 cap as ShearLimit, applied to the negative side only.
            double compressionLimit = Math.Pow(10, 6);
            if (MovingLocalY.Negative.HasValue)
                compressionLimit = Math.Min(compressionLimit, MovingLocalY.Negative.Value);

            return compressionLimit;
        }

        /// <inheritdoc />
        public bool HasTensionLimit()
        {
            return MovingLocalY.Positive < Math.Pow(10, 6) * .99 && MovingLocalY.Positive.HasValue;
        }

        /// <inheritdoc />
        public double TensionYNormalForceLimit()
        {
            double tensionLimit = Math.Pow(10, 6);
            if (MovingLocalY.Positive.HasValue)
                tensionLimit = Math.Min(tensionLimit, MovingLocalY.Positive.Value);

            return tensionLimit;
        }

        /// <summary>
        /// Reads only MovingLocalZ.Positive, capped at 10^6.
        /// </summary>
        public double TensionZNormalForceLimit()
        {
            double tensionLimit = Math.Pow(10, 6);
            if (MovingLocalZ.Positive.HasValue)
                tensionLimit = Math.Min(tensionLimit, MovingLocalZ.Positive.Value);

            return tensionLimit;
        }

        /// <summary>
        /// Builds a new set in which each axis is matched with the stiffness of the same name; this
        /// instance is left as it was.
        /// </summary>
        public PlasticLimits GetLimit(IStiffnesses stiffnesses)
        {
            return new PlasticLimits
            {
                MovingLocalX = MovingLocalX.GetLimit(stiffnesses.MovingLocalX),
                MovingLocalY = MovingLocalY.GetLimit(stiffnesses.MovingLocalY),
                MovingLocalZ = MovingLocalZ.GetLimit(stiffnesses.MovingLocalZ),
                RotationLocalX = RotationLocalX.GetLimit(stiffnesses.RotationLocalX),
                RotationLocalY = RotationLocalY.GetLimit(stiffnesses.RotationLocalY),
                RotationLocalZ = RotationLocalZ.GetLimit(stiffnesses.RotationLocalZ)
            };
        }

        public IPlasticLimits TransformToGlobal(Quaternion quaternion)
        {
            // Rotate mutates, so the rotation runs on a deep copy and this instance stays
            // unchanged.
            return ((IObjectRotation<IPlasticLimits>) DeepCopy()).Rotate(quaternion);
        }

        public IPlasticLimits TransformToLocal(Quaternion quaternion)
        {
            // Rotates by the inverse of a copy of the quaternion, which leaves the caller's
            // quaternion as passed.
            return ((IObjectRotation<IPlasticLimits>) DeepCopy()).Rotate(quaternion.DeepCopy().Inverse());
        }

        public IPlasticLimits DeepCopy()
        {
            return new PlasticLimits
            {
                MovingLocalX = MovingLocalX.DeepCopy(),
                MovingLocalY = MovingLocalY.DeepCopy(),
                MovingLocalZ = MovingLocalZ.DeepCopy(),
                RotationLocalX = RotationLocalX.DeepCopy(),
                RotationLocalY = RotationLocalY.DeepCopy(),
                RotationLocalZ = RotationLocalZ.DeepCopy()
            };
        }

        public T DeepCopy<T>() where T : IPlasticLimits
        {
            // The cast succeeds only when T can hold the PlasticLimits that DeepCopy builds;
            // otherwise it throws InvalidCastException.
            return (T)DeepCopy();
        }

        public IPlasticLimits ShallowCopy()
        {
            // The six PlasticLimit objects are shared with the original, so calling Rotate on this
            // copy also changes the original's translational limits.
            return (IPlasticLimits) MemberwiseClone();
        }

        public PlasticLimitsDto ConvertToDto()
        {
            // Each axis must be a PlasticLimit or the cast throws InvalidCastException. Because
            // PlasticLimit.ConvertToDto returns itself, the DTO holds the same limit objects as
            // this instance.
            return new PlasticLimitsDto
            {
                MovingLocalX = ((PlasticLimit) MovingLocalX).ConvertToDto(),
                MovingLocalY = ((PlasticLimit) MovingLocalY).ConvertToDto(),
                MovingLocalZ = ((PlasticLimit) MovingLocalZ).ConvertToDto(),
                RotationLocalX = ((PlasticLimit) RotationLocalX).ConvertToDto(),
                RotationLocalY = ((PlasticLimit) RotationLocalY).ConvertToDto(),
                RotationLocalZ = ((PlasticLimit) RotationLocalZ).ConvertToDto()
            };
        }

        public bool Equals(IPlasticLimits other)
        {
            // Checks the six axes in order and stops at the first mismatch; PlasticLimit axes
            // compare each side with a 0.1 tolerance.
            if (other == null) return false;
            if (!((IEquatable<IPlasticLimit>) MovingLocalX).Equals(other.MovingLocalX)) return false;
            if (!((IEquatable<IPlasticLimit>) MovingLocalY).Equals(other.MovingLocalY)) return false;
            if (!((IEquatable<IPlasticLimit>) MovingLocalZ).Equals(other.MovingLocalZ)) return false;
            if (!((IEquatable<IPlasticLimit>) RotationLocalX).Equals(other.RotationLocalX)) return false;
            if (!((IEquatable<IPlasticLimit>) RotationLocalY).Equals(other.RotationLocalY)) return false;
            return ((IEquatable<IPlasticLimit>) RotationLocalZ).Equals(other.RotationLocalZ);
        }

        public IPlasticLimits Rotate(Quaternion quaternion)
        {
            // Mutates and returns this instance, and only the three translational limits change.
            // Every MovingLocal side must have a value, or .Value throws
            // InvalidOperationException. The rotated axes are rounded to six decimals so near-zero
            // components become exactly 0, and ScaleAxis then keeps them at 0.
            Point3D vectorX = quaternion.GetLeftVector().Round(6);
            Point3D vectorY = quaternion.GetUpVector().Round(6);
            Point3D vectorZ = quaternion.GetForwardVector().Round(6);

            var localPosition = new Point3D(
                MovingLocalX.Positive.Value,
                MovingLocalY.Positive.Value,
                MovingLocalZ.Positive.Value
            );

            // Negative limits are stored as magnitudes, so they are negated here to give the lower
            // end of each range. A MovingLocalX of Negative 40, Positive 60 spans −40 to 60 along
            // local X.
            var localNegative = new Point3D(
                -MovingLocalX.Negative.Value,
                -MovingLocalY.Negative.Value,
                -MovingLocalZ.Negative.Value
            );

            // Plus
            Point3D point3DXPlus = ScaleAxis(vectorX, localNegative.X)
                .MaximumSize(new Point3D())
                .Add(ScaleAxis(vectorX, localPosition.X).MaximumSize(new Point3D()));

            // Each local axis gives two global vectors: its direction scaled by the negated
            // negative limit and by the positive limit. The MaximumSize parts of all three axes
            // are summed into globalPositive, and the MinimumSize parts into globalNegative.
            Point3D point3DMinusXPlus = ScaleAxis(vectorX, localNegative.X)
                .MinimumSize(new Point3D())
                .Add(ScaleAxis(vectorX, localPosition.X).MinimumSize(new Point3D()));

            Point3D point3DYPlus = ScaleAxis(vectorY, localNegative.Y)
                .MaximumSize(new Point3D())
                .Add(ScaleAxis(vectorY, localPosition.Y).MaximumSize(new Point3D()));

            Point3D point3DMinusYPlus = ScaleAxis(vectorY, localNegative.Y)
                .MinimumSize(new Point3D())
                .Add(ScaleAxis(vectorY, localPosition.Y).MinimumSize(new Point3D()));

            Point3D point3DZPlus = ScaleAxis(vectorZ, localNegative.Z)
                .MaximumSize(new Point3D())
                .Add(ScaleAxis(vectorZ, localPosition.Z).MaximumSize(new Point3D()));

            Point3D point3DMinusZPlus = ScaleAxis(vectorZ, localNegative.Z)
                .MinimumSize(new Point3D())
                .Add(ScaleAxis(vectorZ, localPosition.Z).MinimumSize(new Point3D()));

            Point3D globalPositive = point3DXPlus.Add(point3DYPlus).Add(point3DZPlus);
            Point3D globalNegative = point3DMinusXPlus.Add(point3DMinusYPlus).Add(point3DMinusZPlus);
            // The new negative sides are stored as magnitudes through Math.Abs, and the positives
            // as summed. Both are written into the existing PlasticLimit objects.
            MovingLocalX.Negative = Math.Abs(globalNegative.X);
            MovingLocalY.Negative = Math.Abs(globalNegative.Y);
            MovingLocalZ.Negative = Math.Abs(globalNegative.Z);

            MovingLocalX.Positive = globalPositive.X;
            MovingLocalY.Positive = globalPositive.Y;
            MovingLocalZ.Positive = globalPositive.Z;

            return this;
        }

        private static Point3D ScaleAxis(Point3D axis, double factor)
        {
            // A zero component stays 0 instead of 0 × factor, because IEEE arithmetic makes 0 × ∞
            // NaN. Axis (1, 0, 0) with factor +∞ gives (∞, 0, 0), not (∞, NaN, NaN).
            return new Point3D(
                axis.X == 0 ? 0 : axis.X * factor,
                axis.Y == 0 ? 0 : axis.Y * factor,
                axis.Z == 0 ? 0 : axis.Z * factor
            );
        }

        public IPlasticLimits GetMinimumPlasticLimits(IPlasticLimits other)
        {
            // Null sides count as +∞, so each axis of the result holds the smaller value per side
            // and no nulls.
            return new PlasticLimits
            {
                MovingLocalX = MovingLocalX.GetMinimumLimit(other.MovingLocalX),
                MovingLocalY = MovingLocalY.GetMinimumLimit(other.MovingLocalY),
                MovingLocalZ = MovingLocalZ.GetMinimumLimit(other.MovingLocalZ),
                RotationLocalX = RotationLocalX.GetMinimumLimit(other.RotationLocalX),
                RotationLocalY = RotationLocalY.GetMinimumLimit(other.RotationLocalY),
                RotationLocalZ = RotationLocalZ.GetMinimumLimit(other.RotationLocalZ)
            };
        }

        public IPlasticLimits Inverse()
        {
            // Swaps negative and positive on the three translational axes only; the rotational
            // axes are not set here and keep their 10^6 defaults.
            return new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(MovingLocalX.Positive, MovingLocalX.Negative),
                MovingLocalY = new PlasticLimit(MovingLocalY.Positive, MovingLocalY.Negative),
                MovingLocalZ = new PlasticLimit(MovingLocalZ.Positive, MovingLocalZ.Negative)
            };
        }
    }
}
