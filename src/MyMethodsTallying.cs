/*
 * Builds histograms: counts in equal-width bins over [Xmin, Xmax) with their lower edges, and
 * counts against any ascending edge list by merging it with the sorted data.
 */
using System;

namespace PELLARIA
{
    internal class MyMethodsTallying
    {
        public static int[] HistogramLinear_Values(double[] XArray, double Xmin, double Xmax, int NB)
        {
            int[] counts = new int[NB];
            double binsPerUnit = (NB) / (Xmax - Xmin);
            for (int i = 0; i < XArray.Length; i++)
            {
                if (XArray[i] >= Xmin && XArray[i] < Xmax)
                {

                    // Bin = floor(NB·(x - Xmin)/(Xmax - Xmin)); with range 0 to 10 and NB 5, x =
                    // 7.3 gives floor(3.65) = 3.
                    counts[Convert.ToInt32
                        (Math.Floor
                        (
                        binsPerUnit * (XArray[i] - Xmin)
                        ))]++;
                }
            }

            return counts;
        }

        public static double[] HistogramLinear_Floor(double Xmin, double Xmax, int NB)
        {
            double[] edges = new double[NB];
            double binWidth = (Xmax - Xmin) / NB;
            edges[0] = Xmin;
            for (int i = 1; i < NB; i++)
            {
                edges[i] = binWidth + edges[i - 1];
            }



            return edges;
        }

        public static int[] HistogramGeneral_Values(double[] XArray, double[] HistFloor)
        {
            int[] counts = new int[HistFloor.Length];
            int m = 0;
            int n = 0;
            // Sorts the caller's array in place; counts[i] then holds values below HistFloor[i]
            // not taken by an earlier edge, so edges {1, 2, 3} and values {1.5, 2.5, 2.7, 5} give
            // {0, 1, 2}, with 5 uncounted.
            Array.Sort(XArray);
            while (m < HistFloor.Length && XArray.Length > 0 && HistFloor[m] < XArray[0])
            {
                m++;
            }

            for (int i = m; i < HistFloor.Length; i++)
            {
                // Stops after the last sorted value, so every value below the last edge is counted.
                while (n < XArray.Length && HistFloor[i] > XArray[n])
                {
                    counts[i]++;
                    n++;
                }
            }
            return counts;
        }
    }
}
