#region Using directives

using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

#endregion

using PribeDex.Eyeshot_src.LinearMath;

namespace PribeDex.Eyeshot_src.LinearMath
{
    /// <summary>
    /// Represents a 3x3 matrix that can be used for vector transformations, rotations and scaling in three-dimensional space.
    /// </summary>
    [DataContract(Name = "Matrix3")]
    public class Matrix3 : IEquatable<Matrix3>
    {
        /// <summary>
        /// Represents the 3×3 identity matrix (read-only).
        /// The matrix has the diagonal trio (1, 1, 1) and zeros elsewhere.
        /// </summary>
        public static Matrix3 Identity => new Matrix3
        {
            m11 = 1.0,
            m22 = 1.0,
            m33 = 1.0,
        };

        /// <summary>
        /// Represents the [1,1] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M11")]
        private double m11;

        /// <summary>
        /// Represents the [1,2] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M12")]
        private double m12;

        /// <summary>
        /// Represents the [1,3] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M13")]
        private double m13;

        /// <summary>
        /// Represents the [2,1] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M21")]
        private double m21;

        /// <summary>
        /// Represents the [2,2] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M22")]
        private double m22;

        /// <summary>
        /// Represents the [2,3] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M23")]
        private double m23;

        /// <summary>
        /// Represents the [3,1] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M31")]
        private double m31;

        /// <summary>
        /// Represents the [3,2] element value of the matrix.
        /// </summary>
        [DataMember(IsRequired = true, Name = "M32")]
        private double m32;

        /// <summary>
        /// Represents the [3,3] element value of the matrix. 
        /// </summary>
        [DataMember(IsRequired = true, Name = "M33")]
        private double m33;

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3"/> class.
        /// </summary>
        public Matrix3()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3"/> class.
        /// </summary>
        /// <param name="matrix">Matrix 3x3.</param>
        public Matrix3(Matrix3 matrix)
        {
            // Copies every element by value, so the new matrix shares no state with the source. A
            // null source throws NullReferenceException.
            m11 = matrix.m11;
            m12 = matrix.m12;
            m13 = matrix.m13;

            m21 = matrix.m21;
            m22 = matrix.m22;
            m23 = matrix.m23;

            m31 = matrix.m31;
            m32 = matrix.m32;
            m33 = matrix.m33;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3"/> class.
        /// </summary>
        /// <param name="value">The filling value.</param>
        public Matrix3(double value)
        {
            // Every element, including the diagonal, gets the same value, so Matrix3(1.0) is the
            // all-ones matrix, not the identity.
            m11 = value;
            m12 = value;
            m13 = value;

            m21 = value;
            m22 = value;
            m23 = value;

            m31 = value;
            m32 = value;
            m33 = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3"/> class.
        /// </summary>
        /// <param name="m11">Row 1 column 1.</param>
        /// <param name="m12">Row 1 column 2.</param>
        /// <param name="m13">Row 1 column 3.</param>
        /// <param name="m21">Row 2 column 1.</param>
        /// <param name="m22">Row 2 column 2.</param>
        /// <param name="m23">Row 2 column 3.</param>
        /// <param name="m31">Row 3 column 1.</param>
        /// <param name="m32">Row 3 column 2.</param>
        /// <param name="m33">Row 3 column 3.</param>
        public Matrix3(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33)
        {
            this.m11 = m11;
            this.m12 = m12;
            this.m13 = m13;

            this.m21 = m21;
            this.m22 = m22;
            this.m23 = m23;

            this.m31 = m31;
            this.m32 = m32;
            this.m33 = m33;
        }

        /// <summary>
        /// Gets first column.
        /// </summary>
        public Vector3 AxisX
        {
            // Despite the summary, this returns row 1 (m11, m12, m13), not the first column.
            // Multiply(Matrix3, Vector3) dots each row with the vector, so the rows are the image
            // axes only for the transposed convention. The setter writes the same row.
            get { return new Vector3(m11, m12, m13); }
            set { m11 = value.X; m12 = value.Y; m13 = value.Z; }
        }

        /// <summary>
        /// Gets second column.
        /// </summary>
        public Vector3 AxisY
        {
            // Reads and writes row 2 (m21, m22, m23), matching the row layout used by AxisX.
            get { return new Vector3(m21, m22, m23); }
            set { m21 = value.X; m22 = value.Y; m23 = value.Z; }
        }

        /// <summary>
        /// Gets third column.
        /// </summary>
        public Vector3 AxisZ
        {
            // Reads and writes row 3 (m31, m32, m33), matching the row layout used by AxisX.
            get { return new Vector3(m31, m32, m33); }
            set { m31 = value.X; m32 = value.Y; m33 = value.Z; }
        }

        /// <summary>
        /// Gets the determinant of the matrix.
        /// </summary>
        public double Determinant
        {
            get
            {
                // These are the three 2×2 minors of row 1. Expanding along the first row with
                // alternating signs gives the determinant. For the identity, cof0 = 1 and cof1 =
                // cof2 = 0, so the result is 1.
                var cof0 = m22 * m33 - m23 * m32;
                var cof1 = m21 * m33 - m23 * m31;
                var cof2 = m21 * m32 - m22 * m31;

                // The minus on the middle term is the checkerboard sign for position [1,2]. It
                // matches Cofactor's m12, so Determinant equals the dot product of row 1 with the
                // first row of Cofactor.
                return (m11 * cof0) - (m12 * cof1) + (m13 * cof2);
            }
        }

        /// <summary>
        /// Implements the operator + for Matrix3.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">Another <see cref="Matrix3"/> instance.</param>
        /// <returns>A <see cref="Matrix3"/> instance result of the addition of left + right.</returns>
        public static Matrix3 operator +(Matrix3 left, Matrix3 right)
        {
            return Add(left, right);
        }

        /// <summary>
        /// Implements the operator / for Matrix3.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">A scalar value.</param>
        /// <returns>A <see cref="Matrix3"/> instance result of the division of left / right.</returns>
        public static Matrix3 operator /(Matrix3 left, double right)
        {
            return Divide(left, right);
        }

        /// <summary>
        /// Implements the operator * for Matrix3.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">Another <see cref="Matrix3"/> instance.</param>
        /// <returns>A <see cref="Matrix3"/> instance result of the multiplication of left * right.</returns>
        public static Matrix3 operator *(Matrix3 left, Matrix3 right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        /// Implements the operator * for Matrix3.
        /// </summary>
        /// <param name="left">A scalar value.</param>
        /// <param name="right">A <see cref="Matrix3"/> instance.</param>
        /// <returns>A <see cref="Matrix3"/> instance result of the multiplication of left * right.</returns>
        public static Matrix3 operator *(double left, Matrix3 right)
        {
            // Scalar multiplication commutes, so s * M is forwarded to the same element-wise
            // product as M * s.
            return Multiply(right, left);
        }

        /// <summary>
        /// Implements the operator * for Matrix3.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">A scalar value.</param>
        /// <returns>A <see cref="Matrix3"/> instance result of the multiplication of left * right.</returns>
        public static Matrix3 operator *(Matrix3 left, double right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        /// Implements the operator * for Matrix3.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">A <see cref="Vector3"/> instance.</param>
        /// <returns>A <see cref="Vector3"/> instance result of the multiplication of left * right.</returns>
        public static Vector3 operator *(Matrix3 left, Vector3 right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        /// Implements the operator - for Matrix3.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">Another <see cref="Matrix3"/> instance.</param>
        /// <returns>A <see cref="Matrix3"/> instance result of the subtraction of left - right.</returns>
        public static Matrix3 operator -(Matrix3 left, Matrix3 right)
        {
            return Subtract(left, right);
        }

        /// <summary>
        /// Creates a matrix which is the addition of the two specified matrices.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>A matrix which is the sum of the two specified.</returns>
        public static Matrix3 Add(Matrix3 left, Matrix3 right)
        {
            return new Matrix3
            {
                m11 = left.m11 + right.m11,
                m12 = left.m12 + right.m12,
                m13 = left.m13 + right.m13,

                m21 = left.m21 + right.m21,
                m22 = left.m22 + right.m22,
                m23 = left.m23 + right.m23,

                m31 = left.m31 + right.m31,
                m32 = left.m32 + right.m32,
                m33 = left.m33 + right.m33,
            };
        }

        /// <summary>
        /// Returns a matrix which is the adjugate of the specified matrix.
        /// </summary>
        /// <param name="matrix">Matrix 3x3.</param>
        /// <returns><see cref="Matrix3"/>.</returns>
        public static Matrix3 Adjugate(Matrix3 matrix)
        {
            // The adjugate is the transposed cofactor matrix. Inverse depends on this being
            // exactly the adjugate, because Adjugate(A) * A = det(A) * I.
            return Matrix3.Transpose(Matrix3.Cofactor(matrix));
        }

        /// <summary>
        /// Returns a matrix cofactor of the given matrix.
        /// </summary>
        /// <param name="matrix">Matrix 3x3.</param>
        /// <returns><see cref="Matrix3"/>.</returns>
        public static Matrix3 Cofactor(Matrix3 matrix)
        {
            // Each element is the 2×2 minor obtained by deleting that element's row and column.
            // The sign follows the checkerboard (+ - +, - + -, + - +), given by (-1)^(row+col).
            return new Matrix3
            {
                m11 = +(matrix.m22 * matrix.m33 - matrix.m23 * matrix.m32),
                m12 = -(matrix.m21 * matrix.m33 - matrix.m23 * matrix.m31),
                m13 = +(matrix.m21 * matrix.m32 - matrix.m22 * matrix.m31),

                m21 = -(matrix.m12 * matrix.m33 - matrix.m13 * matrix.m32),
                m22 = +(matrix.m11 * matrix.m33 - matrix.m13 * matrix.m31),
                m23 = -(matrix.m11 * matrix.m32 - matrix.m12 * matrix.m31),

                m31 = +(matrix.m12 * matrix.m23 - matrix.m13 * matrix.m22),
                m32 = -(matrix.m11 * matrix.m23 - matrix.m13 * matrix.m21),
                m33 = +(matrix.m11 * matrix.m22 - matrix.m12 * matrix.m21),
            };
        }

        /// <summary>
        /// Creates a matrix that rotates around an arbitrary vector.
        /// </summary>
        /// <param name="axis">The axis to rotate about.</param>
        /// <param name="radians">The angle in radians to rotate around the vector.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateRotation(Vector3 axis, double radians)
        {
            var cos = Math.Cos(radians);
            var sin = Math.Sin(radians);

            // t is 1 - cos(angle) and weights the outer-product term of the axis-angle formula. At
            // radians = 0, t = 0 and sin = 0, so the result reduces to the identity.
            var t = 1.0 - cos;

            // The rotation formula holds only for a unit axis, so the axis is normalized here. The
            // result of normalizing a zero-length axis depends on Vector3.Normalized. If that
            // result is not a unit vector, the matrix built below is not a rotation.
            axis = axis.Normalized;
            var x = axis.X;
            var y = axis.Y;
            var z = axis.Z;

            // Row by row this is cos*I + t*(axis axisᵀ) + sin*[axis]×, the cross-product matrix.
            // With axis (0, 0, 1) and pi/2, the first row is (0, -1, 0) and the second is (1, 0,
            // 0), so (1, 0, 0) maps to (0, 1, 0).
            return new Matrix3
            (
                t * x * x + cos, t * x * y - sin * z, t * x * z + sin * y,
                t * x * y + sin * z, t * y * y + cos, t * y * z - sin * x,
                t * x * z - sin * y, t * y * z + sin * x, t * z * z + cos
            );
        }

        /// <summary>
        /// Creates a matrix that rotates around the x-axis.
        /// </summary>
        /// <param name="radians">The amount, in radians, to rotate by around the x-axis.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateRotationX(double radians)
        {
            var c = Math.Cos(radians);
            var s = Math.Sin(radians);
            // The sine terms sit at m23 = s and m32 = -s, the transpose of the layout
            // CreateRotation produces for the axis (1, 0, 0). For the same angle the two results
            // rotate in opposite directions when applied with Multiply(Matrix3, Vector3). With
            // radians = pi/2 this gives m23 = 1 and m32 = -1, so (0, 1, 0) maps to (0, 0, -1).
            return new Matrix3 { m11 = 1.0, m22 = c, m23 = s, m32 = -s, m33 = c };
        }

        /// <summary>
        /// Creates a matrix that rotates around the y-axis.
        /// </summary>
        /// <param name="radians">The amount, in radians, to rotate by around the y-axis.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateRotationY(double radians)
        {
            var c = Math.Cos(radians);
            var s = Math.Sin(radians);
            // Here m13 = -s and m31 = s. CreateRotation with axis (0, 1, 0) gives m13 = +s and m31
            // = -s, so these two differ by a transpose, the same as for the x-axis.
            return new Matrix3 { m11 = c, m13 = -s, m22 = 1.0, m31 = s, m33 = c };
        }

        /// <summary>
        /// Creates a matrix that rotates around the z-axis.
        /// </summary>
        /// <param name="radians">The amount, in radians, to rotate by around the z-axis.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateRotationZ(double radians)
        {
            var c = Math.Cos(radians);
            var s = Math.Sin(radians);
            // Here m12 = s and m21 = -s. CreateRotation with axis (0, 0, 1) puts -s at m12, so
            // again the two differ by a transpose.
            return new Matrix3 { m11 = c, m12 = s, m21 = -s, m22 = c, m33 = 1.0 };
        }

        /// <summary>
        /// Creates a scaling matrix.
        /// </summary>
        /// <param name="v">The vector containing the amount to scale by on the x-axis, y-axis and z-axis.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateScale(Vector3 v)
        {
            // Only the diagonal is set and the off-diagonal elements stay at their default of
            // zero. A zero component collapses that axis and makes the determinant zero, so the
            // matrix cannot be inverted.
            return new Matrix3 { m11 = v.X, m22 = v.Y, m33 = v.Z };
        }

        /// <summary>
        /// Creates a scaling matrix.
        /// </summary>
        /// <param name="scaleX">Scaling on the x-axis.</param>
        /// <param name="scaleY">Scaling on the y-axis.</param>
        /// <param name="scaleZ">Scaling on the z-axis.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateScale(double scaleX, double scaleY, double scaleZ)
        {
            return new Matrix3 { m11 = scaleX, m22 = scaleY, m33 = scaleZ };
        }

        /// <summary>
        /// Creates a scaling matrix that scales uniformly with the given scale.
        /// </summary>
        /// <param name="scale">The uniform scale to use.</param>
        /// <returns>Matrix3.</returns>
        public static Matrix3 CreateScale(double scale)
        {
            return new Matrix3 { m11 = scale, m22 = scale, m33 = scale };
        }

        /// <summary>
        /// Divides the matrix by a scalar.
        /// </summary>
        /// <param name="left">A <see cref="Matrix3"/> instance.</param>
        /// <param name="right">A scalar value.</param>
        /// <returns>A new <see cref="Matrix3"/> instance containing the division of left and right.</returns>
        public static Matrix3 Divide(Matrix3 left, double right)
        {
            // Division is element-wise with no check. A zero divisor gives infinities, or NaN
            // where an element is itself zero.
            return new Matrix3
            {
                m11 = left.m11 / right,
                m12 = left.m12 / right,
                m13 = left.m13 / right,

                m21 = left.m21 / right,
                m22 = left.m22 / right,
                m23 = left.m23 / right,

                m31 = left.m31 / right,
                m32 = left.m32 / right,
                m33 = left.m33 / right,
            };
        }

        /// <summary>
        /// Returns a matrix which is the inverse of the specified matrix.
        /// </summary>
        /// <param name="matrix">Matrix 3x3.</param>
        /// <returns><see cref="Matrix3"/>.</returns>
        public static Matrix3 Inverse(Matrix3 matrix)
        {
            // There is no guard on the determinant. For a singular matrix the division by zero
            // yields infinities or NaN in every element instead of throwing, so callers must check
            // Determinant first when the input can be degenerate.
            return Matrix3.Adjugate(matrix) / matrix.Determinant;
        }

        /// <summary>
        /// Creates a matrix which is the multiplication of the two specified matrices.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>A matrix which is the multiplication of the two specified.</returns>
        public static Matrix3 Multiply(Matrix3 left, Matrix3 right)
        {
            // Row i of the result is row i of left combined with the columns of right. Order
            // matters: left * right applied to a vector applies right first, then left.
            return new Matrix3
            {
                m11 = (left.m11 * right.m11) + (left.m12 * right.m21) + (left.m13 * right.m31),
                m12 = (left.m11 * right.m12) + (left.m12 * right.m22) + (left.m13 * right.m32),
                m13 = (left.m11 * right.m13) + (left.m12 * right.m23) + (left.m13 * right.m33),

                m21 = (left.m21 * right.m11) + (left.m22 * right.m21) + (left.m23 * right.m31),
                m22 = (left.m21 * right.m12) + (left.m22 * right.m22) + (left.m23 * right.m32),
                m23 = (left.m21 * right.m13) + (left.m22 * right.m23) + (left.m23 * right.m33),

                m31 = (left.m31 * right.m11) + (left.m32 * right.m21) + (left.m33 * right.m31),
                m32 = (left.m31 * right.m12) + (left.m32 * right.m22) + (left.m33 * right.m32),
                m33 = (left.m31 * right.m13) + (left.m32 * right.m23) + (left.m33 * right.m33),
            };
        }

        /// <summary>
        /// Creates a matrix which is the scalar multiplication of matrix with another scalar.
        /// </summary>
        /// <param name="left">Matrix 3x3.</param>
        /// <param name="right">A scalar value.</param>
        /// <returns><see cref="Matrix3"/>.</returns>
        public static Matrix3 Multiply(Matrix3 left, double right)
        {
            return new Matrix3
            {
                m11 = left.m11 * right,
                m12 = left.m12 * right,
                m13 = left.m13 * right,

                m21 = left.m21 * right,
                m22 = left.m22 * right,
                m23 = left.m23 * right,

                m31 = left.m31 * right,
                m32 = left.m32 * right,
                m33 = left.m33 * right,
            };
        }

        /// <summary>
        /// Creates a vector which is the multiplication of tje matrix on the left and the vector on the right.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>A <see cref="Vector3"/> instance result of the multiplication of left * right.</returns>
        public static Vector3 Multiply(Matrix3 left, Vector3 right)
        {
            // Each output component is the dot product of one matrix row with the vector, treating
            // the vector as a column vector on the right.
            return new Vector3
            {
                X = (right.X * left.m11) + (right.Y * left.m12) + (right.Z * left.m13),
                Y = (right.X * left.m21) + (right.Y * left.m22) + (right.Z * left.m23),
                Z = (right.X * left.m31) + (right.Y * left.m32) + (right.Z * left.m33),
            };
        }

        /// <summary>
        /// Negates the elements of a matrix.
        /// </summary>
        /// <param name="matrix">Matrix 3x3.</param>
        /// <returns><see cref="Matrix3"/>.</returns>
        public static Matrix3 Negate(Matrix3 matrix)
        {
            return new Matrix3
            {
                m11 = -matrix.m11,
                m12 = -matrix.m12,
                m13 = -matrix.m13,

                m21 = -matrix.m21,
                m22 = -matrix.m22,
                m23 = -matrix.m23,

                m31 = -matrix.m31,
                m32 = -matrix.m32,
                m33 = -matrix.m33,
            };
        }

        /// <summary>
        /// Creates a matrix that is the subtraction of the two specified matrices.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>A matrix which is the difference of the two specified.</returns>
        public static Matrix3 Subtract(Matrix3 left, Matrix3 right)
        {
            return new Matrix3
            {
                m11 = left.m11 - right.m11,
                m12 = left.m12 - right.m12,
                m13 = left.m13 - right.m13,

                m21 = left.m21 - right.m21,
                m22 = left.m22 - right.m22,
                m23 = left.m23 - right.m23,

                m31 = left.m31 - right.m31,
                m32 = left.m32 - right.m32,
                m33 = left.m33 - right.m33,
            };
        }

        /// <summary>
        /// Creates a matrix that is the transpose of a specified matrix.
        /// </summary>
        /// <param name="matrix">The matrix whose transpose is evaluated.</param>
        /// <returns>The transpose of the specified matrix.</returns>
        public static Matrix3 Transpose(Matrix3 matrix)
        {
            return new Matrix3
            {
                m11 = matrix.m11,
                m12 = matrix.m21,
                m13 = matrix.m31,

                m21 = matrix.m12,
                m22 = matrix.m22,
                m23 = matrix.m32,

                m31 = matrix.m13,
                m32 = matrix.m23,
                m33 = matrix.m33,
            };
        }

        /// <summary>
        /// Returns a clone of the instance.
        /// </summary>
        /// <returns>A clone of the instance.</returns>
        public Matrix3 Clone()
        {
            // Clone uses the copy constructor, so changes to the clone never affect this instance.
            return new Matrix3(this);
        }

        /// <summary>
        /// Indicates whether the values of two specified Matrix3 objects are equal.
        /// </summary>
        /// <param name="other">The matrix to test.</param>
        /// <returns>true if left and right are equal; otherwise, false.</returns>
        public bool Equals(Matrix3 other)
        {
            // Because == is not overloaded, this is a reference null check and cannot recurse into
            // Equals.
            if (other == null)
                return false;

            // Equality function precision.
            double denominator = 1000000000;

            // Every element must be within 1e-9 (1.0 / 1000000000) of its counterpart, so two
            // matrices that differ by 5e-10 in each entry compare equal. The test is absolute, not
            // relative, so at large magnitudes, for example 1e12, it amounts to exact equality. A
            // NaN element never compares equal, not even to itself.
            return ((Math.Abs(m11 - other.m11) < (1.0 / denominator))
            && (Math.Abs(m22 - other.m22) < (1.0 / denominator))
            && (Math.Abs(m33 - other.m33) < (1.0 / denominator))
            && (Math.Abs(m12 - other.m12) < (1.0 / denominator))
            && (Math.Abs(m13 - other.m13) < (1.0 / denominator))
            && (Math.Abs(m21 - other.m21) < (1.0 / denominator))
            && (Math.Abs(m23 - other.m23) < (1.0 / denominator))
            && (Math.Abs(m31 - other.m31) < (1.0 / denominator))
            && (Math.Abs(m32 - other.m32) < (1.0 / denominator)));
        }

        #region Overrides

        /// <summary>
        /// Determines whether the specified System.Object is equal to this instance.
        /// </summary>
        /// <param name="obj">The System.Object to compare with this instance.</param>
        /// <returns>True if the specified System.Object is equal to this instance; false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // The object overload accepts any Matrix3, including derived types, and applies the
            // same tolerance comparison.
            return (obj is Matrix3 && this.Equals((Matrix3)obj));
        }

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>A System.Int32 containing the unique hashcode for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash sums the raw double hashes, so matrices that Equals treats as equal within
            // the tolerance can still hash differently. Swapping any two elements leaves the sum
            // unchanged, so a matrix and its transpose always share a hash.
            return (m11.GetHashCode() + m12.GetHashCode() + m13.GetHashCode() +
                    m21.GetHashCode() + m22.GetHashCode() + m23.GetHashCode() +
                    m31.GetHashCode() + m32.GetHashCode() + m33.GetHashCode());
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The en-US culture is used so the decimal separator is always a period whatever the
            // thread's culture. Values print with at least one and at most three decimals, for
            // example 2 as "2.0" and 1.23456 as "1.235".
            return ToString("0.0##", CultureInfo.GetCultureInfo("en-US").NumberFormat);
        }

        /// <summary>
        /// Returns a string that represents the current object using a specified format.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>A string that represents the current object.</returns>
        public string ToString(string format)
        {
            // The pad width is the length of the format string, not of the printed numbers. With
            // "0.0##" each cell is padded to 5 characters, and longer numbers simply overflow, so
            // columns line up only for short values.
            int pad = format.Length; // Get padding size from format.
            // This overload formats with the current thread culture, so the decimal separator can
            // differ from the output of the parameterless ToString.
            return string.Format("( {0} {1} {2} )" + Environment.NewLine +
                                 "( {3} {4} {5} )" + Environment.NewLine +
                                 "( {6} {7} {8} )",
                                 m11.ToString(format).PadRight(pad),
                                 m12.ToString(format).PadRight(pad),
                                 m13.ToString(format).PadRight(pad),
                                 m21.ToString(format).PadRight(pad),
                                 m22.ToString(format).PadRight(pad),
                                 m23.ToString(format).PadRight(pad),
                                 m31.ToString(format).PadRight(pad),
                                 m32.ToString(format).PadRight(pad),
                                 m33.ToString(format).PadRight(pad));
        }

        /// <summary>
        /// Returns a string that represents the current object using a specified format and provider.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="provider">An object that provides culture-specific formatting information.</param>
        /// <returns>A string that represents the current object.</returns>
        public string ToString(string format, IFormatProvider provider)
        {
            // The padding rule matches the single-argument overload. Only the number formatting
            // takes the provider.
            int pad = format.Length; // Get padding size from format.
            return string.Format("( {0} {1} {2} )" + Environment.NewLine +
                                 "( {3} {4} {5} )" + Environment.NewLine +
                                 "( {6} {7} {8} )",
                                 m11.ToString(format, provider).PadRight(pad),
                                 m12.ToString(format, provider).PadRight(pad),
                                 m13.ToString(format, provider).PadRight(pad),
                                 m21.ToString(format, provider).PadRight(pad),
                                 m22.ToString(format, provider).PadRight(pad),
                                 m23.ToString(format, provider).PadRight(pad),
                                 m31.ToString(format, provider).PadRight(pad),
                                 m32.ToString(format, provider).PadRight(pad),
                                 m33.ToString(format, provider).PadRight(pad));
        }

        #endregion
    }
}
