/*
 * Holds six stiffnesses of a connection, three for moving and three for rotation about local axes,
 * built from a preset or from a DTO. The private helper Get puts a default Stiffness in place of a
 * null direction, so combining, inverting, comparing and exporting never dereference null. IsFree
 * counts a null direction as free. Rotate changes the object in place, so both Transform methods
 * work on a deep copy. The moving directions are turned by passing them through
 * PlasticLimits.Rotate and reading them back.
 */
using System;
using Common.Geometry;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    /// <summary>
    /// Stiffness of a connection in its three local directions and about its three local axes.
    /// Local X is shear along the edge, Y the normal force across it and Z the force out of its
    /// plane. A direction left null carries nothing.
    /// </summary>
    public class Stiffnesses : IStiffnesses, IDto<StiffnessesDto>
    {
        /// <summary>
        /// Each direction gets its own Stiffness object, so no two directions share one.
        /// </summary>
        public IStiffness MovingLocalX { get; set; } = new Stiffness();
        public IStiffness MovingLocalY { get; set; } = new Stiffness();
        public IStiffness MovingLocalZ { get; set; } = new Stiffness();
        public IStiffness RotationLocalX { get; set; } = new Stiffness();
        public IStiffness RotationLocalY { get; set; } = new Stiffness();
        public IStiffness RotationLocalZ { get; set; } = new Stiffness();

        public Stiffnesses()
        {
        }

        /// <summary>
        /// Rigid directions get 10^7, as FEM-Design's rigid connections; an unknown stiffness is
        /// taken as rigid, so only the plastic limits bound it.
        /// </summary>
        public Stiffnesses(StiffnessPredefined predefined)
        {
            // Only Free zeroes the moving directions. Every other preset gives all three 10^7, and
            // FreeInZ then zeroes local Z below.
            double moving = predefined == StiffnessPredefined.Free ? 0 : Math.Pow(10, 7);
            // Rotations get 10^7 for Rigid, FreeInZ and UnknownStiffnessInAllDirections, and 0 for
            // any other preset, Free included. FreeInZ therefore ends with X and Y at 10^7, Z at 0
            // and all three rotations at 10^7.
            double rotation = predefined is StiffnessPredefined.Rigid or StiffnessPredefined.FreeInZ or StiffnessPredefined.UnknownStiffnessInAllDirections ? Math.Pow(10, 7) : 0;
            MovingLocalX = new Stiffness(moving, moving);
            MovingLocalY = new Stiffness(moving, moving);
            MovingLocalZ = predefined == StiffnessPredefined.FreeInZ ? new Stiffness(0, 0) : new Stiffness(moving, moving);
            RotationLocalX = new Stiffness(rotation, rotation);
            RotationLocalY = new Stiffness(rotation, rotation);
            RotationLocalZ = new Stiffness(rotation, rotation);
        }

        /// <summary>
        /// Each direction is a new Stiffness copied from the DTO's values, so the model shares no
        /// object with the DTO.
        /// </summary>
        public Stiffnesses(StiffnessesDto dto)
        {
            MovingLocalX = new Stiffness(dto.MovingLocalX);
            MovingLocalY = new Stiffness(dto.MovingLocalY);
            MovingLocalZ = new Stiffness(dto.MovingLocalZ);
            RotationLocalX = new Stiffness(dto.RotationLocalX);
            RotationLocalY = new Stiffness(dto.RotationLocalY);
            RotationLocalZ = new Stiffness(dto.RotationLocalZ);
        }

        public bool IsFree()
        {
            // IsOnlyShear covers the other five directions, so this needs all six to be free. Each
            // side must be under 0.001, and a null direction counts as free.
            return IsOnlyShear() && IsFree(MovingLocalX);
        }

        /// <summary>
        /// True when nothing but the shear along the edge (local X) is carried.
        /// </summary>
        public bool IsOnlyShear()
        {
            return IsFree(MovingLocalY) && IsFree(MovingLocalZ) && IsFree(RotationLocalX) &&
                   IsFree(RotationLocalY) && IsFree(RotationLocalZ);
        }

        /// <summary>
        /// Rotate changes the object it is called on, so rotating a deep copy leaves this object
        /// unchanged.
        /// </summary>
        public IStiffnesses TransformToGlobal(Quaternion quaternion)
        {
            return DeepCopy().Rotate(quaternion);
        }

        public IStiffnesses TransformToLocal(Quaternion quaternion)
        {
            // Inverse is applied to a copy of the quaternion, not to the caller's.
            return DeepCopy().Rotate(quaternion.DeepCopy().Inverse());
        }

        public IStiffnesses GetMinimumStiffnesses(IStiffnesses other)
        {
            // The minimum is taken side by side in each direction. For example, X (neg 5, pos 10)
            // with X (neg 8, pos 3) gives (neg 5, pos 3). A null direction on either side takes
            // part as a default Stiffness.
            return new Stiffnesses
            {
                MovingLocalX = Get(MovingLocalX).GetMinimumStiffness(Get(other.MovingLocalX)),
                MovingLocalY = Get(MovingLocalY).GetMinimumStiffness(Get(other.MovingLocalY)),
                MovingLocalZ = Get(MovingLocalZ).GetMinimumStiffness(Get(other.MovingLocalZ)),
                RotationLocalX = Get(RotationLocalX).GetMinimumStiffness(Get(other.RotationLocalX)),
                RotationLocalY = Get(RotationLocalY).GetMinimumStiffness(Get(other.RotationLocalY)),
                RotationLocalZ = Get(RotationLocalZ).GetMinimumStiffness(Get(other.RotationLocalZ))
            };
        }

        /// <summary>
        /// Swaps the positive and negative sides, as seen from the connected element.
        /// </summary>
        public IStiffnesses Inverse()
        {
            // The Stiffness constructor takes the negative side first, so passing Positive first
            // swaps the sides. For example, (neg 2, pos 7) becomes (neg 7, pos 2).
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness(Get(MovingLocalX).Positive, Get(MovingLocalX).Negative),
                MovingLocalY = new Stiffness(Get(MovingLocalY).Positive, Get(MovingLocalY).Negative),
                MovingLocalZ = new Stiffness(Get(MovingLocalZ).Positive, Get(MovingLocalZ).Negative),
                RotationLocalX = new Stiffness(Get(RotationLocalX).Positive, Get(RotationLocalX).Negative),
                RotationLocalY = new Stiffness(Get(RotationLocalY).Positive, Get(RotationLocalY).Negative),
                RotationLocalZ = new Stiffness(Get(RotationLocalZ).Positive, Get(RotationLocalZ).Negative)
            };
        }

        /// <summary>
        /// Turns the moving directions as PlasticLimits.Rotate turns plastic limits. The rotations
        /// are kept as they are.
        /// </summary>
        public IStiffnesses Rotate(Quaternion quaternion)
        {
            // Each moving stiffness is packed into a PlasticLimit with the same side order, so the
            // plastic limits' rotation does the turning. The rotation directions are not put in.
            IPlasticLimits limits = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(Get(MovingLocalX).Negative, Get(MovingLocalX).Positive),
                MovingLocalY = new PlasticLimit(Get(MovingLocalY).Negative, Get(MovingLocalY).Positive),
                MovingLocalZ = new PlasticLimit(Get(MovingLocalZ).Negative, Get(MovingLocalZ).Positive)
            }.Rotate(quaternion);

            // The rotated sides are read back through Value and replace this object's moving
            // direction objects.
            MovingLocalX = new Stiffness(limits.MovingLocalX.Negative.Value, limits.MovingLocalX.Positive.Value);
            MovingLocalY = new Stiffness(limits.MovingLocalY.Negative.Value, limits.MovingLocalY.Positive.Value);
            MovingLocalZ = new Stiffness(limits.MovingLocalZ.Negative.Value, limits.MovingLocalZ.Positive.Value);
            // Returns this same object, so the change is seen through every reference to it.
            return this;
        }

        public IStiffnesses DeepCopy()
        {
            // The null-conditional calls keep a null direction null in the copy, whereas the other
            // methods read null as a default Stiffness.
            return new Stiffnesses
            {
                MovingLocalX = MovingLocalX?.DeepCopy(),
                MovingLocalY = MovingLocalY?.DeepCopy(),
                MovingLocalZ = MovingLocalZ?.DeepCopy(),
                RotationLocalX = RotationLocalX?.DeepCopy(),
                RotationLocalY = RotationLocalY?.DeepCopy(),
                RotationLocalZ = RotationLocalZ?.DeepCopy()
            };
        }

        public IStiffnesses ShallowCopy()
        {
            // The clone shares all six Stiffness objects with this one.
            return (IStiffnesses)MemberwiseClone();
        }

        public bool Equals(IStiffnesses other)
        {
            if (other == null) return false;
            // Each pair must match within Stiffness.Equals' 0.1 per side. A null direction is
            // compared as a default Stiffness.
            return Get(MovingLocalX).Equals(Get(other.MovingLocalX)) &&
                   Get(MovingLocalY).Equals(Get(other.MovingLocalY)) &&
                   Get(MovingLocalZ).Equals(Get(other.MovingLocalZ)) &&
                   Get(RotationLocalX).Equals(Get(other.RotationLocalX)) &&
                   Get(RotationLocalY).Equals(Get(other.RotationLocalY)) &&
                   Get(RotationLocalZ).Equals(Get(other.RotationLocalZ));
        }

        public StiffnessesDto ConvertToDto()
        {
            // Each cast needs the concrete Stiffness type. For a non-null direction, the DTO is
            // that same Stiffness object, since Stiffness.ConvertToDto returns itself. A null
            // direction exports a new default one.
            return new StiffnessesDto
            {
                MovingLocalX = ((Stiffness)Get(MovingLocalX)).ConvertToDto(),
                MovingLocalY = ((Stiffness)Get(MovingLocalY)).ConvertToDto(),
                MovingLocalZ = ((Stiffness)Get(MovingLocalZ)).ConvertToDto(),
                RotationLocalX = ((Stiffness)Get(RotationLocalX)).ConvertToDto(),
                RotationLocalY = ((Stiffness)Get(RotationLocalY)).ConvertToDto(),
                RotationLocalZ = ((Stiffness)Get(RotationLocalZ)).ConvertToDto()
            };
        }

        /// <summary>
        /// A null direction counts as free without being called into.
        /// </summary>
        private static bool IsFree(IStiffness stiffness) => stiffness == null || stiffness.IsFree();

        /// <summary>
        /// The default Stiffness returned here is never stored, so a null direction stays null on
        /// this object.
        /// </summary>
        private static IStiffness Get(IStiffness stiffness) => stiffness ?? new Stiffness();
    }
}
