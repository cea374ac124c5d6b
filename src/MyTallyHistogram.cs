/*
 * Bins the per-batch deposited energies from MyVariables into a fixed-width histogram and can
 * apply Gaussian energy broadening to that same batch list. SetupHistogramAndLinearFloor must run
 * before HistogramLinearMain_Values, because it sizes the zero-filled spectrum and computes the
 * multiplier that turns an energy into a bucket index. GaussianEnergyBroadening picks the FWHM
 * function from the ComboBoxGEB selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PELLARIA
{
    internal class MyTallyHistogram
    {
        public static void HistogramLinearMain_Values()
        {
            var energyDeposited = MyVariables.Energya_HolderPerBatch;
            int count = energyDeposited.Count;
            for (int i = 0; i < count; i++)
            {
                double energy = energyDeposited[i];

                // The upper edge is exclusive, so an energy exactly at
                // HistogramFixed_Floor_MaximumPlusone is dropped rather than indexing past the
                // last bucket.
                if (energy >= MyVariables.HistogramFixed_Floor_Minimum && energy < MyVariables.HistogramFixed_Floor_MaximumPlusone)
                {
                    // Index = floor(multiplier × (E − min) + 1e-11); with min 0, max 3 and 300
                    // buckets the multiplier is 100, so E = 1.234 lands in bucket 123. The 1e-11
                    // pushes a product that rounding left just under an integer into the intended
                    // bucket.
                    MyVariables.HistogramFixed_Spectrum[Convert.ToInt32(Math.Floor(MyVariables.HistogramFixed_Multiplier * (energy - MyVariables.HistogramFixed_Floor_Minimum) + 1e-11))]++;
                }
            }
        }

        public static void SetupHistogramAndLinearFloor()
        {
            // Buckets per unit energy; e.g. 300 / (3 − 0) = 100.
            MyVariables.HistogramFixed_Multiplier = MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax / (MyVariables.HistogramFixed_Floor_MaximumPlusone - MyVariables.HistogramFixed_Floor_Minimum);
            // Gives N zeroed counts so the indexed ++ works, and clears any earlier spectrum.
            MyVariables.HistogramFixed_Spectrum = new List<int>(new int[MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax]);
            MyVariables.HistogramFixed_BucketSize = (MyVariables.HistogramFixed_Floor_MaximumPlusone - MyVariables.HistogramFixed_Floor_Minimum) / MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax;
            MyVariables.HistogramFixed_Floor = new List<double>(new double[MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax]);
            MyVariables.HistogramFixed_NumberOfBucketsPerMeV = 1 / MyVariables.HistogramFixed_BucketSize;
            for (int i = 0; i < MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax; i++)
            {
                // Floor[i] holds the lower energy edge of bucket i.
                MyVariables.HistogramFixed_Floor[i] = MyVariables.HistogramFixed_Floor_Minimum + MyVariables.HistogramFixed_BucketSize * i;
            }
        }

        public static void GaussianEnergyBroadening()
        {
            // Invoke blocks the caller until the UI thread has finished the broadening.
            MyControls.ComboBoxGEB.Invoke(new Action(() => // Ensures thread safety when accessing controls
            {
                // Index 0 and any unknown index leave the energies unchanged.
                switch (MyControls.ComboBoxGEB.SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        MyMethodsRandomSampling.Sample_GEB(MyMethodsPhysicsConversions.FWHM_1_Linear, MyVariables.Energya_HolderPerBatch);
                        break;
                    case 2:
                        MyMethodsRandomSampling.Sample_GEB(MyMethodsPhysicsConversions.FWHM_2_Quadratic, MyVariables.Energya_HolderPerBatch);
                        break;
                    case 3:
                        MyMethodsRandomSampling.Sample_GEB(MyMethodsPhysicsConversions.FWHM_3_RootLinear, MyVariables.Energya_HolderPerBatch);
                        break;
                    case 4:
                        MyMethodsRandomSampling.Sample_GEB(MyMethodsPhysicsConversions.FWHM_4_RootQuadratic, MyVariables.Energya_HolderPerBatch);
                        break;
                    case 5:
                        MyMethodsRandomSampling.Sample_GEB(MyMethodsPhysicsConversions.FWHM_5_MixedRootQuadratic, MyVariables.Energya_HolderPerBatch);
                        break;
                    default:
                        break;
                }
            }));
        }
    }
}
