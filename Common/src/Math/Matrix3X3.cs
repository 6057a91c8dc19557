/*
 * Holds a 3x3 matrix of doubles and works on it in place: it builds the matrix from a flag, a raw
 * array or basis vectors, transforms points, inverts itself and converts itself to a quaternion.
 * Every write to Array goes through a size check that logs an error and keeps the old array when
 * the new one is not 3x3. Inverse3X3 overwrites this instance and returns it, so callers that need
 * the original should call DeepCopy first.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Math;
using System;

namespace Common.Math
{
    public sealed class Matrix3X3 : Common.Math.Matrix, ICloneable<Matrix3X3>
    {
        #region Properties and fields

        private double[,] array = new double[3, 3];

        /// <summary>
        /// The setter ignores any array whose dimensions are not 3x3, leaving the current matrix in
        /// place after logging.
        /// </summary>
        public override double[,] Array
        {
            get => array;
            set
            {
                if (!SizeIs3X3(value))
                    return;

                array = value;
            }
        }

        #endregion Properties and fields

        #region Constructors

        public Matrix3X3()
        {
        }

        public Matrix3X3(double[,] array) => Array = array;

        /// <summary>
        /// With true, the diagonal is set to 1 and every other entry stays at the default 0, giving
        /// the identity matrix.
        /// </summary>
        public Matrix3X3(bool unitVector = false)
        {
            if (!unitVector)
                return;

            for (int c = 0; c < 3; c++)
                Array[c, c] = 1;
        }

        /// <summary>
        /// The three vectors become the columns in order left, up, forward, so Multiplication maps
        /// (1,0,0) to left, (0,1,0) to up and (0,0,1) to forward.
        /// </summary>
        public Matrix3X3(Point3D leftVector3D, Point3D upVector3D, Point3D forwardVector3D) =>
            Array =
            new[,] {
                { leftVector3D.X, upVector3D.X, forwardVector3D.X },
                { leftVector3D.Y, upVector3D.Y, forwardVector3D.Y },
                { leftVector3D.Z, upVector3D.Z, forwardVector3D.Z }
            };

        /// <summary>
        /// The forward column is the cross product of left and up, computed on a deep copy of left.
        /// </summary>
        public Matrix3X3(Point3D leftVector3D, Point3D upVector3D) :
            this(leftVector3D, upVector3D, leftVector3D.DeepCopy().CrossProduct(upVector3D))
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Multiplies the matrix by the vector as a column, each result component being one row
        /// dotted with (X,Y,Z); the identity matrix returns an equal point.
        /// </summary>
        public Point3D Multiplication(Point3D vector)
        {
            double x = (vector.X * Array[0, 0]) + (vector.Y * Array[0, 1]) + (vector.Z * Array[0, 2]);
            double y = (vector.X * Array[1, 0]) + (vector.Y * Array[1, 1]) + (vector.Z * Array[1, 2]);
            double z = (vector.X * Array[2, 0]) + (vector.Y * Array[2, 1]) + (vector.Z * Array[2, 2]);

            return new Point3D(x, y, z);
        }

        public Matrix3X3 Inverse3X3()
        {
            double determinant = Determinant();

            // Near-singular matrices are reported and returned unchanged instead of being divided
            // by a tiny determinant.
            if (System.Math.Abs(determinant) < 0.00000001)
            {
                IoC.Logger.Error("The matrix doesn't have an inverse matrix.");
                return this;
            }

            // Each new entry [i,j] is the cofactor of entry [j,i], giving the adjugate; swapped
            // columns in some 2x2 minors supply the minus signs. The whole initializer reads the
            // old Array before the assignment replaces it.
            Array = new double[,]
            {
                {
                    Determinant(new double[,]
                    {
                        { Array[1, 1], Array[1, 2] },
                        { Array[2, 1], Array[2, 2] }
                    }),
                    Determinant(new double[,]
                    {
                        { Array[0, 2], Array[0, 1] },
                        { Array[2, 2], Array[2, 1] }
                    }),
                    Determinant(new double[,]
                    {
                        { Array[0, 1], Array[0, 2] },
                        { Array[1, 1], Array[1, 2] }
                    })
                },
                {
                    Determinant(new double[,]
                    {
                        { Array[1, 2], Array[1, 0] },
                        { Array[2, 2], Array[2, 0] }
                    }),
                    Determinant(new double[,]
                    {
                        { Array[0, 0], Array[0, 2] },
                        { Array[2, 0], Array[2, 2] }
                    }),
                    Determinant(new double[,]
                    {
                        { Array[0, 2], Array[0, 0] },
                        { Array[1, 2], Array[1, 0] }
                    })
                },
                {
                    Determinant(new double[,]
                    {
                        { Array[1, 0], Array[1, 1] },
                        { Array[2, 0], Array[2, 1] }
                    }),
                    Determinant(new double[,]
                    {
                        { Array[0, 1], Array[0, 0] },
                        { Array[2, 1], Array[2, 0] }
                    }),
                    Determinant(new double[,]
                    {
                        { Array[0, 0], Array[0, 1] },
                        { Array[1, 0], Array[1, 1] }
                    })
                }
            };

            // Scaling the adjugate by 1/determinant gives the inverse; for diag(2,2,2) the
            // determinant is 8, the adjugate is diag(4,4,4) and the result is diag(0.5,0.5,0.5).
            double multi = 1 / determinant;

            Multiplication(multi);

            return this;
        }

        /// <summary>
        /// Builds a quaternion from a rotation matrix, choosing the branch by the trace or by the
        /// largest diagonal entry so that s, the divisor, stays well away from zero.
        /// </summary>
        public Quaternion ConvertTransformationMatrixToQuaternion()
        {
            double w, x, y, z;

            double trace = Array[0, 0] + Array[1, 1] + Array[2, 2];

            // For the identity matrix the trace is 3, so s = 0.5/2 = 0.25, w = 1 and x = y = z =
            // 0.
            if (trace > 0)
            {
                double s = 0.5 / System.Math.Sqrt(trace + 1);
                w = 0.25 / s;
                x = (Array[2, 1] - Array[1, 2]) * s;
                y = (Array[0, 2] - Array[2, 0]) * s;
                z = (Array[1, 0] - Array[0, 1]) * s;
            }
            else if ((Array[0, 0] > Array[1, 1]) && (Array[0, 0] > Array[2, 2]))
            {
                double s = 2d * System.Math.Sqrt(1d + Array[0, 0] - Array[1, 1] - Array[2, 2]);
                w = (Array[2, 1] - Array[1, 2]) / s;
                x = 0.25 * s;
                y = (Array[0, 1] + Array[1, 0]) / s;
                z = (Array[0, 2] + Array[2, 0]) / s;
            }
            else if (Array[1, 1] > Array[2, 2])
            {
                double s = 2 * System.Math.Sqrt(1 + Array[1, 1] - Array[0, 0] - Array[2, 2]);
                w = (Array[0, 2] - Array[2, 0]) / s;
                x = (Array[0, 1] + Array[1, 0]) / s;
                y = 0.25 * s;
                z = (Array[1, 2] + Array[2, 1]) / s;
            }
            else
            {
                double s = 2 * System.Math.Sqrt(1 + Array[2, 2] - Array[0, 0] - Array[1, 1]);
                w = (Array[1, 0] - Array[0, 1]) / s;
                x = (Array[0, 2] + Array[2, 0]) / s;
                y = (Array[1, 2] + Array[2, 1]) / s;
                z = 0.25 * s;
            }

            return new Quaternion(w, x, y, z);
        }

        private bool SizeIs3X3(double[,] array)
        {
            if (array.GetLength(0) != 3 || array.GetLength(1) != 3)
            {
                IoC.Logger.Error("This method cannot be used on a matrix which isn't 3x3.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cloning a double[,] copies its values, so the copy and this instance can be changed
        /// independently.
        /// </summary>
        public new Matrix3X3 DeepCopy()
        {
            return new Matrix3X3(Array.Clone() as double[,]);
        }

        /// <summary>
        /// MemberwiseClone shares the same array object, so writing an element through either
        /// instance changes both.
        /// </summary>
        public new Matrix3X3 ShallowCopy()
        {
            return (Matrix3X3)MemberwiseClone();
        }

        #endregion Methods

    }
}
