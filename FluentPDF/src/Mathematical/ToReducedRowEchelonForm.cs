/*
 * Brings a jagged matrix to reduced row echelon form in place, one pivot column at a time. For
 * each row it finds a row with a nonzero entry in the lead column, swaps it up, scales it so the
 * pivot is 1, and subtracts multiples of it from every other row. Example: [[2,4,6],[1,3,5]]
 * becomes [[1,0,-1],[0,1,2]].
 */
namespace FluentPDF.Mathematical
{
    internal static class ToReducedRowEchelonForm
    {
        public static void Convert(double[][] array)
        {   //http://rosettacode.org/wiki/Reduced_row_echelon_form#C.23

            var lead = 0;
            var rowCount = array.Length;
            var columnCount = array[0].Length;


            for (var r = 0; r < rowCount; r++)
            {
                if (array[0].Length <= lead)
                    return;
                var i = r;

                // Pivots are found by exact comparison with zero. When no row from r down has one,
                // the search restarts at r in the next column, and the method returns once the
                // columns run out.
                while (array[i][lead] == 0)
                {
                    i++;
                    if (rowCount == i)
                    {
                        i = r;
                        lead++;
                        if (columnCount == lead)
                            return;
                    }
                }

                double[] tmp = array[r]; array[r] = array[i]; array[i] = tmp;
                var val = array[r][lead];
                for (var j = 0; j < array[0].Length; j++)
                    array[r][j] /= val;

                i = 0;
                while (i < rowCount)
                {
                    if (i != r)
                    {
                        val = array[i][lead];
                        for (var j = 0; j < columnCount; j++)
                            array[i][j] -= val * array[r][j];
                    }
                    i++;
                }
                lead++;
            }
        }
    }
}
