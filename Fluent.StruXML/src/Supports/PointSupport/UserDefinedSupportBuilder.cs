/*
 * Gives a point support its own rigidity instead of a group reference. The constructor builds a
 * rigidity record with four empty sub-records: motions, rotations, plastic limit forces and
 * plastic limit moments. It installs that record as the single item of the support's rigidity
 * group. Each setter writes one directional value, negative or positive along x, y or z, into one
 * sub-record and returns this. The setters can therefore run in any order and any number of times,
 * and a repeat overwrites the earlier value. Build returns the root builder to continue the chain.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.PointSupport
{
    public class UserDefinedSupportBuilder : IUserDefinedSupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        /// <summary>
        /// The same object sits in the group's Items array, so every setter changes the stored
        /// support directly, even after Build.
        /// </summary>
        private readonly Rigidity_data_type2 rigidityDataType2;

        public UserDefinedSupportBuilder(IFluentStruXML fluentStruXML, Support_rigidity_data_typeGroup pointSupport)
        {
            this.fluentStruXML = fluentStruXML;

            // All four sub-records exist before any setter runs, so no setter reaches a null
            // sub-record. Detach is copied from the group, so a value set through
            // PointSupportBuilder.Detach before this builder was made carries over.
            rigidityDataType2 = new Rigidity_data_type2
            {
                Motions = new Stiffness_type(),
                Rotations = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d(),
                Plastic_limit_moments = new Plasticity_type_3d(),
                Detach = pointSupport.Detach
            };

            // Replaces whatever items the group held, such as a reference from
            // GroupSupportBuilder, with this one rigidity entry. The element-name array and the
            // items array run in parallel, one entry each.
            pointSupport.ItemsElementName = new[]
            {
                ItemsChoiceType5.Rigidity
            };

            pointSupport.Items = new object[]
            {
                rigidityDataType2
            };
        }

        /// <summary>
        /// The six motion setters each write one slot of Motions: x, y or z, each with a negative
        /// and a positive side.
        /// </summary>
        public IUserDefinedSupportBuilder MotionXNegative(double motion)
        {
            rigidityDataType2.Motions.X_neg = motion;
            return this;
        }

        public IUserDefinedSupportBuilder MotionXPositive(double motion)
        {
            rigidityDataType2.Motions.X_pos = motion;
            return this;
        }

        public IUserDefinedSupportBuilder MotionYNegative(double motion)
        {
            rigidityDataType2.Motions.Y_neg = motion;
            return this;
        }

        public IUserDefinedSupportBuilder MotionYPositive(double motion)
        {
            rigidityDataType2.Motions.Y_pos = motion;
            return this;
        }

        public IUserDefinedSupportBuilder MotionZNegative(double motion)
        {
            rigidityDataType2.Motions.Z_neg = motion;
            return this;
        }

        public IUserDefinedSupportBuilder MotionZPositive(double motion)
        {
            rigidityDataType2.Motions.Z_pos = motion;
            return this;
        }

        /// <summary>
        /// The rotation setters fill the same six slots, but in Rotations.
        /// </summary>
        public IUserDefinedSupportBuilder RotationXNegative(double rotation)
        {
            rigidityDataType2.Rotations.X_neg = rotation;
            return this;
        }

        public IUserDefinedSupportBuilder RotationXPositive(double rotation)
        {
            rigidityDataType2.Rotations.X_pos = rotation;
            return this;
        }

        public IUserDefinedSupportBuilder RotationYNegative(double rotation)
        {
            rigidityDataType2.Rotations.Y_neg = rotation;
            return this;
        }

        public IUserDefinedSupportBuilder RotationYPositive(double rotation)
        {
            rigidityDataType2.Rotations.Y_pos = rotation;
            return this;
        }

        public IUserDefinedSupportBuilder RotationZNegative(double rotation)
        {
            rigidityDataType2.Rotations.Z_neg = rotation;
            return this;
        }

        public IUserDefinedSupportBuilder RotationZPositive(double rotation)
        {
            rigidityDataType2.Rotations.Z_pos = rotation;
            return this;
        }

        /// <summary>
        /// The plastic limit force setters fill the six slots of Plastic_limit_forces.
        /// </summary>
        public IUserDefinedSupportBuilder PlasticLimitForceXNegative(double force)
        {
            rigidityDataType2.Plastic_limit_forces.X_neg = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitForceXPositive(double force)
        {
            rigidityDataType2.Plastic_limit_forces.X_pos = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitForceYNegative(double force)
        {
            rigidityDataType2.Plastic_limit_forces.Y_neg = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitForceYPositive(double force)
        {
            rigidityDataType2.Plastic_limit_forces.Y_pos = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitForceZNegative(double force)
        {
            rigidityDataType2.Plastic_limit_forces.Z_neg = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitForceZPositive(double force)
        {
            rigidityDataType2.Plastic_limit_forces.Z_pos = force;
            return this;
        }

        /// <summary>
        /// These six write Plastic_limit_moments, although their parameter is named force.
        /// </summary>
        public IUserDefinedSupportBuilder PlasticLimitMomentXNegative(double force)
        {
            rigidityDataType2.Plastic_limit_moments.X_neg = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitMomentXPositive(double force)
        {
            rigidityDataType2.Plastic_limit_moments.X_pos = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitMomentYNegative(double force)
        {
            rigidityDataType2.Plastic_limit_moments.Y_neg = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitMomentYPositive(double force)
        {
            rigidityDataType2.Plastic_limit_moments.Y_pos = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitMomentZNegative(double force)
        {
            rigidityDataType2.Plastic_limit_moments.Z_neg = force;
            return this;
        }

        public IUserDefinedSupportBuilder PlasticLimitMomentZPositive(double force)
        {
            rigidityDataType2.Plastic_limit_moments.Z_pos = force;
            return this;
        }

        /// <summary>
        /// Changes only this rigidity record; the group's own Detach, copied at construction, keeps
        /// its earlier value.
        /// </summary>
        public IUserDefinedSupportBuilder Detach(Detach_type detachType)
        {
            rigidityDataType2.Detach = detachType;

            return this;
        }

        /// <summary>
        /// Nothing is left to commit here, because the record was placed in the group when this
        /// builder was constructed.
        /// </summary>
        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }
    }
}
