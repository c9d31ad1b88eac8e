// Stand-in (stubs/): replaces the outside curve-fitting helper of this namespace, not served by any registry.
using System;

namespace SeeSharpTools.JY.Mathematics
{
    public static class Fitting
    {
        /// <summary>Least-squares line y = Item1 + Item2 * x: returns (intercept, slope).</summary>
        public static Tuple<double, double> LinearFitting(double[] x, double[] y)
        {
            var fit = MathNet.Numerics.Fit.Line(x, y);
            return Tuple.Create(fit.Item1, fit.Item2);
        }
    }
}
