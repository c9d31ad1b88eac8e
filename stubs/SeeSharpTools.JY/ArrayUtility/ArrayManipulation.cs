// Stand-in (stubs/): replaces the outside array helpers of this namespace, not served by any registry.
using System;

namespace SeeSharpTools.JY.ArrayUtility
{
    /// <summary>Row: the index picks a row of the matrix; Column: the index picks a column.</summary>
    public enum MajorOrder
    {
        Row,
        Column,
    }

    public static class ArrayManipulation
    {
        /// <summary>
        /// Copies row or column <paramref name="index"/> of the matrix into subset, which is
        /// reallocated when null or of another length.
        /// </summary>
        public static void GetArraySubset<T>(this T[,] matrix, int index, ref T[] subset, MajorOrder majorOrder)
        {
            bool row = majorOrder == MajorOrder.Row;
            int length = matrix.GetLength(row ? 1 : 0);
            if (subset == null || subset.Length != length)
            {
                subset = new T[length];
            }
            for (int i = 0; i < length; i++)
            {
                subset[i] = row ? matrix[index, i] : matrix[i, index];
            }
        }

        /// <summary>Writes the array over row or column <paramref name="index"/> of the matrix.</summary>
        public static void ReplaceArraySubset<T>(this T[] subset, ref T[,] matrix, int index, MajorOrder majorOrder)
        {
            bool row = majorOrder == MajorOrder.Row;
            int length = Math.Min(subset.Length, matrix.GetLength(row ? 1 : 0));
            for (int i = 0; i < length; i++)
            {
                if (row)
                {
                    matrix[index, i] = subset[i];
                }
                else
                {
                    matrix[i, index] = subset[i];
                }
            }
        }
    }

    public static class ArrayCalculation
    {
        public static double RMS(double[] data)
        {
            double sum = 0;
            foreach (var x in data)
            {
                sum += x * x;
            }
            return Math.Sqrt(sum / data.Length);
        }
    }
}
