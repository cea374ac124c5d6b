/*
 * Collects point and line-segment coordinates for plotting particle tracks.
 * EmptyPlotDisplayVariables_PerRun gives every display list a new empty list, and the Store
 * methods then append to them. Per-particle state lives in the parallel PD stores in MyVariables
 * (position, index value, type). In each batch, Store_PerBatch_PDLists first pairs those stored
 * entries with the batch's rows by equal index value. Each pair adds its start point to an L list
 * and its end point to the matching R list, chosen by the stored type. The method then overwrites
 * the stores with the new positions and types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELLARIA
{
    class MyTallyParticleDisplay
    {
        /// <summary>
        /// Starts a run by replacing every display list, so points from earlier runs are no longer
        /// plotted. The PD stores are not reset here. Photoelectric points need one list per axis.
        /// Every other kind fills its L and R lists together, so entries at the same position in
        /// them form one pair.
        /// </summary>
        public static void EmptyPlotDisplayVariables_PerRun()
        {
            MyVariables.ParticleDisplay_Photoelectric_x = new List<double>();
            MyVariables.ParticleDisplay_Photoelectric_y = new List<double>();
            MyVariables.ParticleDisplay_Photoelectric_z = new List<double>();

            MyVariables.ParticleDisplay_Unscattered_xL = new List<double>();
            MyVariables.ParticleDisplay_Unscattered_yL = new List<double>();
            MyVariables.ParticleDisplay_Unscattered_zL = new List<double>();
            MyVariables.ParticleDisplay_Unscattered_xR = new List<double>();
            MyVariables.ParticleDisplay_Unscattered_yR = new List<double>();
            MyVariables.ParticleDisplay_Unscattered_zR = new List<double>();

            MyVariables.ParticleDisplay_Compton_xL = new List<double>();
            MyVariables.ParticleDisplay_Compton_yL = new List<double>();
            MyVariables.ParticleDisplay_Compton_zL = new List<double>();
            MyVariables.ParticleDisplay_Compton_xR = new List<double>();
            MyVariables.ParticleDisplay_Compton_yR = new List<double>();
            MyVariables.ParticleDisplay_Compton_zR = new List<double>();

            MyVariables.ParticleDisplay_PairProduction_xL = new List<double>();
            MyVariables.ParticleDisplay_PairProduction_yL = new List<double>();
            MyVariables.ParticleDisplay_PairProduction_zL = new List<double>();
            MyVariables.ParticleDisplay_PairProduction_xR = new List<double>();
            MyVariables.ParticleDisplay_PairProduction_yR = new List<double>();
            MyVariables.ParticleDisplay_PairProduction_zR = new List<double>();

            MyVariables.ParticleDisplay_SourceVector_xL = new List<double>();
            MyVariables.ParticleDisplay_SourceVector_yL = new List<double>();
            MyVariables.ParticleDisplay_SourceVector_zL = new List<double>();
            MyVariables.ParticleDisplay_SourceVector_xR = new List<double>();
            MyVariables.ParticleDisplay_SourceVector_yR = new List<double>();
            MyVariables.ParticleDisplay_SourceVector_zR = new List<double>();
        }


        /// <summary>
        /// Appends the position of every row as one plotted point. The row count comes from row 0,
        /// so rows 1 and 2 must be at least as long; rows 3 and above are not read.
        /// </summary>
        public static void Store_PlotPhotoelectric(double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {

                MyVariables.ParticleDisplay_Photoelectric_x.Add(xyz012_omegaxyz345_a6_index7_type8[0][i]);
                MyVariables.ParticleDisplay_Photoelectric_y.Add(xyz012_omegaxyz345_a6_index7_type8[1][i]);
                MyVariables.ParticleDisplay_Photoelectric_z.Add(xyz012_omegaxyz345_a6_index7_type8[2][i]);
            }
        }


        /// <summary>
        /// Pairs each start position (L) with its direction scaled by 1000 (R), so a direction of
        /// (0, 0, 1) stores (0, 0, 1000). Every row of both arguments must have at least as many
        /// entries as xyz012[0].
        /// </summary>
        public static void Store_PlotSourceVector(
        double[][] xyz012,
        double[][] omegaxyz012)
        {
            for (int i = 0; i < xyz012[0].Length; i++)
            {
                MyVariables.ParticleDisplay_SourceVector_xL.Add(xyz012[0][i]);
                MyVariables.ParticleDisplay_SourceVector_yL.Add(xyz012[1][i]);
                MyVariables.ParticleDisplay_SourceVector_zL.Add(xyz012[2][i]);

                MyVariables.ParticleDisplay_SourceVector_xR.Add(omegaxyz012[0][i] * 1000);
                MyVariables.ParticleDisplay_SourceVector_yR.Add(omegaxyz012[1][i] * 1000);
                MyVariables.ParticleDisplay_SourceVector_zR.Add(omegaxyz012[2][i] * 1000);
            }
        }


        public static void Store_PerBatch_PDLists(
            double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // The matching must run first, because it reads the previous positions and types from
            // the PD stores and the loop below overwrites them.
            Match_ListOld_To_ArrayNew(
                xyz012_omegaxyz345_a6_index7_type8);

            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                // Row 7 holds each particle's index value, which is used directly as the position
                // in the PD stores. It must therefore be a whole number within their range;
                // Convert.ToInt32 rounds a fractional value.
                int     indexNew    = Convert.ToInt32(  xyz012_omegaxyz345_a6_index7_type8[7][i]);

                MyVariables.PD0_xStore[indexNew]    = xyz012_omegaxyz345_a6_index7_type8[0][i];
                MyVariables.PD1_yStore[indexNew]    = xyz012_omegaxyz345_a6_index7_type8[1][i];
                MyVariables.PD2_zStore[indexNew]    = xyz012_omegaxyz345_a6_index7_type8[2][i];
                // Row 8 is the interaction type. The stored type decides which display lists the
                // next batch's matching appends to. PD3_iStore is not touched, so the index value
                // at this position stays as it was.
                MyVariables.PD4_tStore[indexNew]    = xyz012_omegaxyz345_a6_index7_type8[8][i];
            }
        }


        /// <summary>
        /// Finds the rows whose index value appears both in PD3_iStore and in row 7 of the batch,
        /// and adds a segment from the stored position to the batch's position for each pair. Both
        /// sides are first reduced to position lists sorted by index value and then merged with two
        /// pointers. The cost is the two sorts plus one linear pass.
        /// </summary>
        public static void Match_ListOld_To_ArrayNew(
            double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // Gives the positions of PD3_iStore in order of their index value; for example, values
            // [5, 2, 9] give [1, 0, 2]. OrderBy is stable, so equal values keep their original
            // order.
            int[] hOld_sortByIndex_OriginalOldIndices = MyVariables.PD3_iStore
                .Select((value, index) => new { value, index })
                .OrderBy(pair => pair.value)
                .Select(pair => pair.index)
                .ToArray();

            int[] hNew_sortByIndex_OriginalNewIndices = xyz012_omegaxyz345_a6_index7_type8[7]
                .Select((value, index) => new { value, index })
                .OrderBy(pair => pair.value)
                .Select(pair => pair.index)
                .ToArray();



            // Two-pointer approach to find corresponding pairs -----------------------------------
            int OldIndex = 0;
            int NewIndex = 0;
            // Stops as soon as either side runs out, and any entry without an equal value on the
            // other side is skipped. Tracing old values [5, 2, 9] against new [9, 2, 7]: the 2s
            // match, 5 < 7 advances old, 9 > 7 advances new, and the 9s match.
            while (OldIndex < hOld_sortByIndex_OriginalOldIndices.Length && NewIndex < hNew_sortByIndex_OriginalNewIndices.Length)
            {
                int hold_holder = hOld_sortByIndex_OriginalOldIndices[OldIndex];
                int hnew_holder = hNew_sortByIndex_OriginalNewIndices[NewIndex];

                double holdIndex = MyVariables.PD3_iStore[hold_holder];
                double hnewIndex = xyz012_omegaxyz345_a6_index7_type8[7][hnew_holder];

                // When values repeat, the k-th equal value on one side pairs with the k-th equal
                // value on the other.
                if (holdIndex == hnewIndex)
                {

                    double tStore = MyVariables.PD4_tStore[hold_holder];
                    

                    // The type at the old position selects the kind. A type other than 0, 1 or 2
                    // adds nothing, but both pointers still move past the pair.
                    if (tStore == 0)        // Unscattered
                    {
                        MyVariables.ParticleDisplay_Unscattered_xL.Add(MyVariables.PD0_xStore[hold_holder]);
                        MyVariables.ParticleDisplay_Unscattered_yL.Add(MyVariables.PD1_yStore[hold_holder]);
                        MyVariables.ParticleDisplay_Unscattered_zL.Add(MyVariables.PD2_zStore[hold_holder]);

                        MyVariables.ParticleDisplay_Unscattered_xR.Add(xyz012_omegaxyz345_a6_index7_type8[0][hnew_holder]);
                        MyVariables.ParticleDisplay_Unscattered_yR.Add(xyz012_omegaxyz345_a6_index7_type8[1][hnew_holder]);
                        MyVariables.ParticleDisplay_Unscattered_zR.Add(xyz012_omegaxyz345_a6_index7_type8[2][hnew_holder]); 
                    }
                    else if (tStore == 1)   // Compton
                    {
                        MyVariables.ParticleDisplay_Compton_xL.Add(MyVariables.PD0_xStore[hold_holder]);
                        MyVariables.ParticleDisplay_Compton_yL.Add(MyVariables.PD1_yStore[hold_holder]);
                        MyVariables.ParticleDisplay_Compton_zL.Add(MyVariables.PD2_zStore[hold_holder]);

                        MyVariables.ParticleDisplay_Compton_xR.Add(xyz012_omegaxyz345_a6_index7_type8[0][hnew_holder]);
                        MyVariables.ParticleDisplay_Compton_yR.Add(xyz012_omegaxyz345_a6_index7_type8[1][hnew_holder]);
                        MyVariables.ParticleDisplay_Compton_zR.Add(xyz012_omegaxyz345_a6_index7_type8[2][hnew_holder]);
                    }

                    else if (tStore == 2)   // PairProduction
                    {
                        MyVariables.ParticleDisplay_PairProduction_xL.Add(MyVariables.PD0_xStore[hold_holder]);
                        MyVariables.ParticleDisplay_PairProduction_yL.Add(MyVariables.PD1_yStore[hold_holder]);
                        MyVariables.ParticleDisplay_PairProduction_zL.Add(MyVariables.PD2_zStore[hold_holder]);

                        MyVariables.ParticleDisplay_PairProduction_xR.Add(xyz012_omegaxyz345_a6_index7_type8[0][hnew_holder]);
                        MyVariables.ParticleDisplay_PairProduction_yR.Add(xyz012_omegaxyz345_a6_index7_type8[1][hnew_holder]);
                        MyVariables.ParticleDisplay_PairProduction_zR.Add(xyz012_omegaxyz345_a6_index7_type8[2][hnew_holder]);
                    }

                    OldIndex++;
                    NewIndex++;
                }
                else if (holdIndex > hnewIndex)
                {
                    // The smaller value can no longer find a partner, because both sorted sides
                    // only increase from here.
                    NewIndex++;
                }
                else
                {
                    OldIndex++;
                }
            }
        }
    }
}
