/*
 * A three-component force or moment vector with its Euclidean magnitude and copy methods. Since
 * the fields are plain doubles, DeepCopy and ShallowCopy both give an independent copy with equal
 * values.
 */
using System;
using Common.FileManagement;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.ThreeD
{
    public class InternalForce3D : ICloneable<InternalForce3D>
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        
        public double Resultant()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public InternalForce3D DeepCopy()
        {
            return new InternalForce3D
            {
                X = X,Y = Y, Z = Z
            };
        }

        public InternalForce3D ShallowCopy()
        {
            return (InternalForce3D) MemberwiseClone();
        }
    }
}
