/*
 * Looks up y values for arbitrary query x values by piecewise-linear interpolation in a table
 * (xLib, yLib) whose x entries ascend. Each method sorts the queries but remembers where each came
 * from. It walks the sorted queries and the table together in one forward pass, holds queries
 * outside the table at its first or last y, and scatters the results back into query order.
 * InterpolateAlgorithmForPP runs that pass only when the largest query exceeds 2.
 */
using System.Linq;


namespace PELLARIA
{
    internal class MyMethodsInterpolation
    {
        public static double[] InterpolateAlgorithm(double[] xBreaksReal, double[] xLib, double[] yLib)
        {
            var xSorted = new double[xBreaksReal.Length];
            // indexes[j] is the original position of the j-th smallest query; OrderBy is stable,
            // so equal queries keep their input order. Example: {3, 1, 2} gives indexes {1, 2, 0}
            // and xSorted {1, 2, 3}.
            var indexes = xBreaksReal
                .Select((value, index) => new { value, index })
                .OrderBy(pair => pair.value)
                .Select(pair => pair.index)
                .ToArray();
            for (int j = 0; j < xSorted.Length; j++)
            {
                xSorted[j] = xBreaksReal[indexes[j]];
            }

            var ySorted = new double[xSorted.Length];
            var yNow = new double[xSorted.Length];
            var yInQueryOrder = new double[xSorted.Length];

            // i is the upper end of the current table segment xLib[i-1]..xLib[i] and never moves
            // back because the queries ascend; the table needs at least two entries.
            int i = 1;
            int Z = 0;
            while (Z < xSorted.Length && xSorted[Z] < xLib[0])
            {
                ySorted[Z] = yLib[0]; // vrat yLib[0]
                Z++;
            }
            while (Z < xSorted.Length)
            {
                // Moves i to the first table x strictly above the query; past the end it is pinned
                // at the last index and the loop exits, so later queries stop there at once.
                while (xSorted[Z] >= xLib[i])
                {
                    i++;
                    if (i > xLib.Length - 1)
                    {
                        i = xLib.Length - 1;
                        break;
                    }
                }

                if (i <= xLib.Length - 1)
                {
                    // Example: xLib {1, 2, 4}, yLib {10, 20, 40}; query 3 stops at i = 2, now = (3
                    // - 2) / 2 = 0.5, y = 20 + 0.5·20 = 30; query 4 gives now = 1 and 40, and
                    // query 5 takes the last value, 40.
                    if (i == xLib.Length - 1 && xSorted[Z] > xLib[i])
                    {
                        ySorted[Z] = yLib[yLib.Length - 1];
                    }
                    else
                    {
                        var dxLib = (xLib[i] - xLib[i - 1]);
                        var now = (xSorted[Z] - xLib[i - 1]) / dxLib;
                        ySorted[Z] = yLib[i - 1] + now * (yLib[i] - yLib[i - 1]);
                    }
                }
                else
                {
                    ySorted[Z] = yLib[yLib.Length - 1]; // vrat yLib[yLib.Length - 1]
                }
                Z++;
            }

            for (int j = 0; j < xSorted.Length; j++)
            {
                // Result j goes back to position indexes[j], so outputs line up with the caller's
                // query order.
                yInQueryOrder[indexes[j]] = ySorted[j];
            }
            yNow = yInQueryOrder;

            return yNow;
        }
        public static double[] InterpolateAlgorithmForPP(double[] xBreaksReal, double[] xLib, double[] yLib)
        {
            var xSorted = new double[xBreaksReal.Length];
            var indexes = xBreaksReal
                .Select((value, index) => new { value, index })
                .OrderBy(pair => pair.value)
                .Select(pair => pair.index)
                .ToArray();
            for (int j = 0; j < xSorted.Length; j++)
            {
                xSorted[j] = xBreaksReal[indexes[j]];
            }

            var ySorted = new double[xSorted.Length];
            var yNow = new double[xSorted.Length];
            var yInQueryOrder = new double[xSorted.Length];

            // Reads the largest query, so the input must not be empty; when that value is 2 or
            // less the pass is skipped and yNow stays all zeros.
            if (xSorted[xSorted.Length - 1] > 2) // MeV
            {
                int i = 1;
                int Z = 0;
                while (Z < xSorted.Length && xSorted[Z] < xLib[0])
                {
                    ySorted[Z] = yLib[0]; // vrat yLib[0]
                    Z++;
                }

                while (Z < xSorted.Length)
                {
                    while (xSorted[Z] >= xLib[i])
                    {
                        i++;
                        if (i > xLib.Length - 1)
                        {
                            i = xLib.Length - 1;
                            break;
                        }
                    }

                    if (i <= xLib.Length - 1)
                    {
                        if (i == xLib.Length - 1 && xSorted[Z] > xLib[i])
                        {
                            ySorted[Z] = yLib[yLib.Length - 1];
                        }
                        else
                        {
                            var dxLib = (xLib[i] - xLib[i - 1]);
                            var now = (xSorted[Z] - xLib[i - 1]) / dxLib;
                            ySorted[Z] = yLib[i - 1] + now * (yLib[i] - yLib[i - 1]);
                        }
                    }
                    else
                    {
                        ySorted[Z] = yLib[yLib.Length - 1]; // vrat yLib[yLib.Length - 1]
                    }
                    Z++;
                }

                for (int j = 0; j < xSorted.Length; j++)
                {
                    yInQueryOrder[indexes[j]] = ySorted[j];
                }
                yNow = yInQueryOrder;
            }

            return yNow;
        }
    }
}
