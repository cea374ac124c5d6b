/*
 * Moves a photon batch to trial points and splits it by the flags the cell samplers set.
 * Sample_Dummyxyz advances each photon along its direction by the sampled distance in row 4 of the
 * coefficient batch. The GoingToUnscattered methods keep the photons whose trial point lies
 * outside the cell, at their old position, and the GoingToInteract methods keep the photons
 * flagged for one chosen interaction, placed at their trial point. The PD_ methods also carry a
 * ninth type row through unchanged, and every method keeps input order.
 */
using System.Collections.Generic;

namespace PELLARIA
{
    /// <summary>
    /// Helpers that split a photon batch by the flags from MyWalkCell1 or MyWalkCell2. Every batch is
    /// column-major: row r holds one field for all photons, and all rows must have the same length.
    /// </summary>
    class MyWalkRepetitive
    {
        /// <summary>
        /// LAC012TL must be the coefficient batch built for this same photon batch, because column
        /// k of its distance row is applied to photon k.
        /// </summary>
        public static double[][] Sample_Dummyxyz(double[][] xyz012_omegaxyz345_a6_index7, double[][] LAC012TL)
        {
            // The photon count comes from row 0 alone, so the direction rows and the distance row
            // must have at least this many entries.
            int numDummies = xyz012_omegaxyz345_a6_index7[0].Length;
            double[][] Dummyxyz012 = new double[3][]
            {
                    new double[numDummies],
                    new double[numDummies],
                    new double[numDummies]
            };

            for (int k = 0; k < numDummies; k++)
            {
                // Row 4 is the distance sampled from the total coefficient, and this method reads
                // no other coefficient row.
                double si_Distance = LAC012TL[4][k];

                // Moves the point along the direction cosines. For example, a photon at (0,0,0)
                // with direction (0,0,1) and distance 1.386 gets the trial point (0,0,1.386).
                Dummyxyz012[0][k] = xyz012_omegaxyz345_a6_index7[0][k] + xyz012_omegaxyz345_a6_index7[3][k] * si_Distance;
                Dummyxyz012[1][k] = xyz012_omegaxyz345_a6_index7[1][k] + xyz012_omegaxyz345_a6_index7[4][k] * si_Distance;
                Dummyxyz012[2][k] = xyz012_omegaxyz345_a6_index7[2][k] + xyz012_omegaxyz345_a6_index7[5][k] * si_Distance;
            }

            // The input batch is left untouched. Only new trial-point arrays are returned, in the
            // same order as the photons.
            return Dummyxyz012;
        }



        //.......for H walks

        //...for repetitive going to Unscattered - preparation
        public static double[][] H_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7(double[][] xyz012_omegaxyz345_a6_index7, bool[][] Bool_IsDummyxyzInCell_IsWhatInteraction123)
        {
            // Keeps the photons whose trial point fell outside the cell. They stay at their old
            // position, so this method never reads the trial points.
            double[][] xyz012_omegaxyz345_a6_index7_ToReturn = new double[8][];
            List<double> List_x0 = new List<double>();
            List<double> List_y1 = new List<double>();
            List<double> List_z2 = new List<double>();
            List<double> List_cosX3 = new List<double>();
            List<double> List_cosY4 = new List<double>();
            List<double> List_cosZ5 = new List<double>();
            List<double> List_energy6 = new List<double>();
            List<double> List_i7 = new List<double>();


            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                // Row 0 of the flags is true when the trial point is inside the cell. A false
                // there means the photon left the cell.
                if (!Bool_IsDummyxyzInCell_IsWhatInteraction123[0][i])
                {
                    List_x0.Add(xyz012_omegaxyz345_a6_index7[0][i]);
                    List_y1.Add(xyz012_omegaxyz345_a6_index7[1][i]);
                    List_z2.Add(xyz012_omegaxyz345_a6_index7[2][i]);
                    List_cosX3.Add(xyz012_omegaxyz345_a6_index7[3][i]);
                    List_cosY4.Add(xyz012_omegaxyz345_a6_index7[4][i]);
                    List_cosZ5.Add(xyz012_omegaxyz345_a6_index7[5][i]);
                    List_energy6.Add(xyz012_omegaxyz345_a6_index7[6][i]);
                    List_i7.Add(xyz012_omegaxyz345_a6_index7[7][i]);
                    // Only set here and in the PD twin; MyWalk.ResetWalkFlags clears it.
                    if (!MyVariables.isThere_GoingToUnscattered)
                    {
                        MyVariables.isThere_GoingToUnscattered = true;
                    }
                }
            }

            // The result holds only photons that left the cell, in input order, and is empty when
            // every trial point was inside. In that case the shared flag keeps whatever value it
            // already had.
            xyz012_omegaxyz345_a6_index7_ToReturn[0] = List_x0.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[1] = List_y1.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[2] = List_z2.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[3] = List_cosX3.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[4] = List_cosY4.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[5] = List_cosZ5.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[6] = List_energy6.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[7] = List_i7.ToArray();

            return xyz012_omegaxyz345_a6_index7_ToReturn;
        }//...end of H_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7


        //...for repetitive going to interact - extraction
        public static double[][] H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7(double[][] xyz012_omegaxyz345_a6_index7, double[][] Dummyxyz012, bool[][] Bool_IsDummyxyzInCell_IsWhatInteraction123, int WhatIsInteraction012)
        {
            // Keeps the photons flagged for one interaction. WhatIsInteraction012 is 0, 1 or 2,
            // and the +1 skips the in-cell row. Any other value reads the wrong row or throws.
            double[][] xyz012_omegaxyz345_a6_index7_ToReturn = new double[8][];
            List<double> List_x0 = new List<double>();
            List<double> List_y1 = new List<double>();
            List<double> List_z2 = new List<double>();
            List<double> List_cosX3 = new List<double>();
            List<double> List_cosY4 = new List<double>();
            List<double> List_cosZ5 = new List<double>();
            List<double> List_energy6 = new List<double>();
            List<double> List_i7 = new List<double>();

            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                if (Bool_IsDummyxyzInCell_IsWhatInteraction123[WhatIsInteraction012 + 1][i])
                {
                    // The position is replaced by the trial point, so the chosen interaction takes
                    // place where the free path ended, while direction, energy and index are
                    // carried over unchanged.
                    List_x0.Add(Dummyxyz012[0][i]);
                    List_y1.Add(Dummyxyz012[1][i]);
                    List_z2.Add(Dummyxyz012[2][i]);
                    List_cosX3.Add(xyz012_omegaxyz345_a6_index7[3][i]);
                    List_cosY4.Add(xyz012_omegaxyz345_a6_index7[4][i]);
                    List_cosZ5.Add(xyz012_omegaxyz345_a6_index7[5][i]);
                    List_energy6.Add(xyz012_omegaxyz345_a6_index7[6][i]);
                    List_i7.Add(xyz012_omegaxyz345_a6_index7[7][i]);
                }
            }
            // The result may be empty when no photon picked this interaction. Callers pass it on
            // as-is to the matching rebuild method in MyWalkCell2.
            xyz012_omegaxyz345_a6_index7_ToReturn[0] = List_x0.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[1] = List_y1.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[2] = List_z2.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[3] = List_cosX3.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[4] = List_cosY4.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[5] = List_cosZ5.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[6] = List_energy6.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[7] = List_i7.ToArray();
            return xyz012_omegaxyz345_a6_index7_ToReturn;
        }//...end of H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7



        //.......for PD walks

        //...for repetitive going to Unscattered - preparation
        public static double[][] PD_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7_type8(double[][] xyz012_omegaxyz345_a6_index7_type8, bool[][] Bool_IsDummyxyzInCell_IsWhatInteraction123)
        {
            // Nine rows, the eight of the H_ version plus the type row 8.
            double[][] xyz012_omegaxyz345_a6_index7_type8_ToReturn = new double[9][];
            List<double> List_x0 = new List<double>();
            List<double> List_y1 = new List<double>();
            List<double> List_z2 = new List<double>();
            List<double> List_cosX3 = new List<double>();
            List<double> List_cosY4 = new List<double>();
            List<double> List_cosZ5 = new List<double>();
            List<double> List_energy6 = new List<double>();
            List<double> List_i7 = new List<double>();
            List<double> List_t8 = new List<double>();


            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                // Same outside-the-cell test as the H_ version. A photon with row 0 false keeps
                // its old position and direction.
                if (!Bool_IsDummyxyzInCell_IsWhatInteraction123[0][i])
                {
                    List_x0.Add(xyz012_omegaxyz345_a6_index7_type8[0][i]);
                    List_y1.Add(xyz012_omegaxyz345_a6_index7_type8[1][i]);
                    List_z2.Add(xyz012_omegaxyz345_a6_index7_type8[2][i]);
                    List_cosX3.Add(xyz012_omegaxyz345_a6_index7_type8[3][i]);
                    List_cosY4.Add(xyz012_omegaxyz345_a6_index7_type8[4][i]);
                    List_cosZ5.Add(xyz012_omegaxyz345_a6_index7_type8[5][i]);
                    List_energy6.Add(xyz012_omegaxyz345_a6_index7_type8[6][i]);
                    List_i7.Add(xyz012_omegaxyz345_a6_index7_type8[7][i]);
                    // The type code is copied as it is, so a photon keeps its type while it leaves
                    // the cell.
                    List_t8.Add(xyz012_omegaxyz345_a6_index7_type8[8][i]);
                    // This sets the same shared flag as the H_ version, so it cannot tell which
                    // kind of walk produced the photon.
                    if (!MyVariables.isThere_GoingToUnscattered)
                    {
                        MyVariables.isThere_GoingToUnscattered = true;
                    }
                }
            }

            xyz012_omegaxyz345_a6_index7_type8_ToReturn[0] = List_x0.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[1] = List_y1.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[2] = List_z2.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[3] = List_cosX3.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[4] = List_cosY4.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[5] = List_cosZ5.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[6] = List_energy6.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[7] = List_i7.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[8] = List_t8.ToArray();

            return xyz012_omegaxyz345_a6_index7_type8_ToReturn;
        }//...end of PD_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7_type8


        //...for repetitive going to interact - extraction
        public static double[][] PD_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7_type8(double[][] xyz012_omegaxyz345_a6_index7_type8, double[][] Dummyxyz012, bool[][] Bool_IsDummyxyzInCell_IsWhatInteraction123, int WhatIsInteraction012)
        {
            // Keeps the same rule for WhatIsInteraction012 as the H_ version: only 0, 1 or 2
            // select an interaction row.
            double[][] xyz012_omegaxyz345_a6_index7_type8_ToReturn = new double[9][];
            List<double> List_x0 = new List<double>();
            List<double> List_y1 = new List<double>();
            List<double> List_z2 = new List<double>();
            List<double> List_cosX3 = new List<double>();
            List<double> List_cosY4 = new List<double>();
            List<double> List_cosZ5 = new List<double>();
            List<double> List_energy6 = new List<double>();
            List<double> List_i7 = new List<double>();
            List<double> List_t8 = new List<double>();

            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                // Each photon is in at most one interaction row, so calls for 0, 1 and 2 split the
                // in-cell photons into separate batches.
                if (Bool_IsDummyxyzInCell_IsWhatInteraction123[WhatIsInteraction012 + 1][i])
                {
                    // As in the H_ version, the photon moves to its trial point, where the chosen
                    // interaction happens.
                    List_x0.Add(Dummyxyz012[0][i]);
                    List_y1.Add(Dummyxyz012[1][i]);
                    List_z2.Add(Dummyxyz012[2][i]);
                    List_cosX3.Add(xyz012_omegaxyz345_a6_index7_type8[3][i]);
                    List_cosY4.Add(xyz012_omegaxyz345_a6_index7_type8[4][i]);
                    List_cosZ5.Add(xyz012_omegaxyz345_a6_index7_type8[5][i]);
                    List_energy6.Add(xyz012_omegaxyz345_a6_index7_type8[6][i]);
                    List_i7.Add(xyz012_omegaxyz345_a6_index7_type8[7][i]);
                    // The type is carried over unchanged here. The MyWalkCell2 rebuild methods set
                    // new type values afterwards.
                    List_t8.Add(xyz012_omegaxyz345_a6_index7_type8[8][i]);
                }
            }
            // The result may be empty when no photon picked this interaction, and it keeps the
            // photons in input order.
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[0] = List_x0.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[1] = List_y1.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[2] = List_z2.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[3] = List_cosX3.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[4] = List_cosY4.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[5] = List_cosZ5.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[6] = List_energy6.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[7] = List_i7.ToArray();
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[8] = List_t8.ToArray();
            return xyz012_omegaxyz345_a6_index7_type8_ToReturn;
        }//...end of PD_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7_type8


    }
}
