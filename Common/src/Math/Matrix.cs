namespace Common.Math
{
    /// <summary>
    /// A square matrix held as a two-dimensional array; the derived class fixes its size.
    /// </summary>
    public abstract class Matrix
    {
        public abstract double[,] Array { get; set; }

        public double Determinant()
        {
            return Determinant(Array);
        }

        /// <summary>
        /// Laplace expansion along the first row.
        /// </summary>
        public static double Determinant(double[,] array)
        {
            var size = array.GetLength(0);
            if (size == 1)
                return array[0, 0];

            double determinant = 0;
            for (var column = 0; column < size; column++)
            {
                var minor = new double[size - 1, size - 1];
                for (var r = 1; r < size; r++)
                    for (int c = 0, m = 0; c < size; c++)
                        if (c != column)
                            minor[r - 1, m++] = array[r, c];

                determinant += (column % 2 == 0 ? 1 : -1) * array[0, column] * Determinant(minor);
            }

            return determinant;
        }

        /// <summary>
        /// Multiplies every entry by the scalar, in place.
        /// </summary>
        public Matrix Multiplication(double scalar)
        {
            var array = Array;
            for (var r = 0; r < array.GetLength(0); r++)
                for (var c = 0; c < array.GetLength(1); c++)
                    array[r, c] *= scalar;

            return this;
        }
    }
}
