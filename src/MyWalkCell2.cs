/*
 * Samples where photons in a batch interact inside a cell, and rebuilds the photons that interact.
 * Sample_LAC012TL_Cell2 interpolates three attenuation coefficients at each photon energy and
 * draws a free-path distance from their total. Sample_IsDummyxyzInCell2_IsWhatInteraction123 tests
 * the trial points built from that distance against the cell geometry and chooses one interaction
 * for each point inside. The H_ and PD_ methods then rebuild the chosen photons: a Compton photon
 * gets a new energy and direction or is dropped below the energy cutoff, and a pair-production
 * photon becomes two photons going in opposite directions. Batches are column-major arrays whose
 * rows stay aligned by photon index, and several methods write shared MyVariables state.
 */
using System;
using System.Collections.Generic;

namespace PELLARIA
{
    /// <summary>
    /// Holds only static methods, and each one works on a whole batch rather than a single photon.
    /// </summary>
    class MyWalkCell2
    {
        /// <summary>
        /// Builds one column per photon energy, so column k belongs to the photon at index k of
        /// energyMC, and every later step that reads this array depends on that order.
        /// </summary>
        public static double[][] Sample_LAC012TL_Cell2(double[] energyMC)
        {
            // Each of the first three rows comes from its own pair of energy and coefficient
            // tables, and the third row uses InterpolateAlgorithmForPP instead of
            // InterpolateAlgorithm. Rows 3 and 4 start at zero and are filled by the loop below.
            double[][] LAC012TL = new double[5][]
            {
                MyMethodsInterpolation.InterpolateAlgorithm(energyMC, MyMethodsMaterial.a_522_Casing_Universal, MyMethodsMaterial.LAC_522_Casing_Universal),
                MyMethodsInterpolation.InterpolateAlgorithm(energyMC, MyMethodsMaterial.a_504_Casing_Universal, MyMethodsMaterial.LAC_504_Casing_Universal),
                MyMethodsInterpolation.InterpolateAlgorithmForPP(energyMC, MyMethodsMaterial.a_517_Casing_Universal, MyMethodsMaterial.LAC_517_Casing_Universal),
                new double[energyMC.Length],
                new double[energyMC.Length]};

            // The loop bound is the length of interpolated row 0, while rows 3 and 4 are sized by
            // energyMC, so the interpolation must return one value per input energy.
            for (int i = 0; i < LAC012TL[0].Length; i++)
            {
                // Because the total is the plain sum of the three rows, the three fractions that
                // the interaction sampler later divides by it add up to one.
                LAC012TL[3][i] = LAC012TL[0][i] + LAC012TL[1][i] + LAC012TL[2][i];
                // Draws an exponentially distributed distance with the total as its rate. For
                // example, with coefficients 0.1, 0.3 and 0.1 the total is 0.5, and a uniform draw
                // of 0.5 gives -ln(0.5)/0.5, about 1.386. A larger total gives shorter distances
                // on average.
                LAC012TL[4][i] = -Math.Log(MyMethodsRandomSampling.RandomNextDouble()) / LAC012TL[3][i];
            }
            //[0][k]=LAC_Photoelectric,   [1][k]=LAC_Compton,    [2][k]=LAC_PairProduction,  [3][k]=LAC_Total,    [4][k]=si_Distance
            return LAC012TL;
        }


        /// <summary>
        /// Dummyxyz012 must be the trial points from MyWalkRepetitive.Sample_Dummyxyz, built from
        /// the same LAC012TL, so that the coefficients in column i belong to trial point i.
        /// </summary>
        public static bool[][] Sample_IsDummyxyzInCell2_IsWhatInteraction123(double[][] Dummyxyz012, double[][] LAC012TL)
        {
            // Row 0 marks trial points inside the cell, and rows 1 to 3 mark photoelectric,
            // Compton and pair production. A new bool array starts all false, so any row left
            // unset reads as false.
            bool[][] Bool_IsDummyxyz_InCell2_IsWhatInteraction = new bool[4][]
            {
                new bool[Dummyxyz012[0].Length],
                new bool[Dummyxyz012[0].Length],
                new bool[Dummyxyz012[0].Length],
                new bool[Dummyxyz012[0].Length]
            };

            for (int i = 0; i < Dummyxyz012[0].Length; i++)
            {
                // Tests the trial point, not the photon's current position, so this row tells
                // whether the photon would still be inside the cell after travelling its sampled
                // distance.
                Bool_IsDummyxyz_InCell2_IsWhatInteraction[0][i] = MyWalkGeometryCrossing.IsItIn_Cell2_TopAluminum(Dummyxyz012[0][i], Dummyxyz012[1][i], Dummyxyz012[2][i]);

                if (Bool_IsDummyxyz_InCell2_IsWhatInteraction[0][i])
                {
                    // A single uniform draw per inside photon chooses exactly one interaction,
                    // with each one picked in proportion to its share of the total coefficient.
                    double random = MyMethodsRandomSampling.RandomNextDouble();
                    // These are the upper bounds of three consecutive intervals. For example,
                    // fractions 0.2, 0.6 and 0.2 give bounds 0.2, 0.8 and 1.0, so a draw of 0.5
                    // fails the first test, passes the second and picks Compton.
                    double cumulativePE = LAC012TL[0][i] / LAC012TL[3][i];
                    double cumulativePECo = LAC012TL[1][i] / LAC012TL[3][i] + cumulativePE;
                    // Ideally this bound is exactly 1. If rounding leaves it just below 1 and the
                    // draw lands above it, none of the three branches runs, and all interaction
                    // rows for that photon stay false even though row 0 is true.
                    double cumulativeAll = LAC012TL[2][i] / LAC012TL[3][i] + cumulativePECo;

                    // The same value as cumulativePE.
                    if (random < (LAC012TL[0][i] / LAC012TL[3][i]))
                    {
                        // Exactly one of the three interaction rows is set true, so the extraction
                        // methods in MyWalkRepetitive put each photon into at most one interaction
                        // batch.
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[1][i] = true;
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[2][i] = false;
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[3][i] = false;
                        // Records in shared state that at least one photon chose photoelectric.
                        // This method only ever sets the flag, so it stays true for every later
                        // batch until other code clears it.
                        if (!MyVariables.isThere0_Photoelectric)
                        {
                            MyVariables.isThere0_Photoelectric = true;
                        }
                    }
                    else if (random < cumulativePECo)
                    {
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[1][i] = false;
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[2][i] = true;
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[3][i] = false;
                        // Same shared marker as the photoelectric one, but for Compton.
                        if (!MyVariables.isThere1_Compton)
                        {
                            MyVariables.isThere1_Compton = true;
                        }
                    }
                    else if (random < cumulativeAll)
                    {
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[1][i] = false;
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[2][i] = false;
                        Bool_IsDummyxyz_InCell2_IsWhatInteraction[3][i] = true;
                        // Same shared marker again, for pair production.
                        if (!MyVariables.isThere2_PairProduction)
                        {
                            MyVariables.isThere2_PairProduction = true;
                        }
                    }
                }
                else
                {
                    // A photon whose trial point is outside the cell takes no interaction. These
                    // assignments only restate the default false values.
                    Bool_IsDummyxyz_InCell2_IsWhatInteraction[1][i] = false;
                    Bool_IsDummyxyz_InCell2_IsWhatInteraction[2][i] = false;
                    Bool_IsDummyxyz_InCell2_IsWhatInteraction[3][i] = false;
                }
            }
            // The four rows keep the input length and order, with one column for every photon in
            // Dummyxyz012.
            return Bool_IsDummyxyz_InCell2_IsWhatInteraction;
        }



        //.......for H walks

        //...for repetitive going to scatter
        public static double[][] H_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7(double[][] xyz012_omegaxyz345_a6_index7)
        {
            // Eight rows: position 0 to 2, direction cosines 3 to 5, energy 6 and the carried
            // index 7. Rows are gathered in lists because the number of survivors is not known
            // until the loop ends.
            double[][] xyz012_omegaxyz345_a6_index7_ToReturn = new double[8][];
            List<double> List_x0 = new List<double>();
            List<double> List_y1 = new List<double>();
            List<double> List_z2 = new List<double>();
            List<double> List_cosX3 = new List<double>();
            List<double> List_cosY4 = new List<double>();
            List<double> List_cosZ5 = new List<double>();
            List<double> List_energy6 = new List<double>();
            List<double> List_i7 = new List<double>();
            List<double> List_energyPrime6 = new List<double>();


            // Samples one scattered energy per photon from its current energy in row 6, returned
            // in the same order as the batch.
            double[] EnergyPrime_a6 = MyMethodsRandomSampling.KleinNishinaSamplingMethod(xyz012_omegaxyz345_a6_index7[6]);
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                double energyPrime = EnergyPrime_a6[i];
                // The comparison is strict, so a photon whose new energy equals the cutoff is
                // dropped as well. A dropped photon is left out of every output row.
                if (energyPrime > MyVariables.Energy_a_LowerCutoff)
                {
                    List_x0.Add(xyz012_omegaxyz345_a6_index7[0][i]);
                    List_y1.Add(xyz012_omegaxyz345_a6_index7[1][i]);
                    List_z2.Add(xyz012_omegaxyz345_a6_index7[2][i]);
                    List_cosX3.Add(xyz012_omegaxyz345_a6_index7[3][i]);
                    List_cosY4.Add(xyz012_omegaxyz345_a6_index7[4][i]);
                    List_cosZ5.Add(xyz012_omegaxyz345_a6_index7[5][i]);
                    // The old energy is kept in row 6 for now because the scattering angle below
                    // needs both the old and the new energy.
                    List_energy6.Add(xyz012_omegaxyz345_a6_index7[6][i]);
                    List_i7.Add(xyz012_omegaxyz345_a6_index7[7][i]);
                    List_energyPrime6.Add(energyPrime);
                }
            }
            xyz012_omegaxyz345_a6_index7_ToReturn[0] = List_x0.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[1] = List_y1.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[2] = List_z2.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[3] = List_cosX3.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[4] = List_cosY4.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[5] = List_cosZ5.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[6] = List_energy6.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[7] = List_i7.ToArray();

            // Replaces the full-length sample with the survivors' new energies, so that it lines
            // up with the filtered rows.
            EnergyPrime_a6 = List_energyPrime6.ToArray();
            // Must run before row 6 is overwritten at the end, because it reads the old energies
            // still held there.
            double[] Theta_a6 = MyMethodsPhysicsConversions.Energymc_to_ThetaInRad(xyz012_omegaxyz345_a6_index7_ToReturn[6], EnergyPrime_a6);
            // Samples one azimuth per survivor. The count comes from the filtered row 0, so all
            // arrays passed on below have the same length.
            double[][] CosPhi_SinPhi = MyMethodsRandomSampling.Sample_CosPhi_SinPhi(xyz012_omegaxyz345_a6_index7_ToReturn[0].Length);
            // Rotates each survivor's old direction by its polar angle and sampled azimuth to give
            // the new direction cosines.
            double[][] omegaPrime = MyMethodsRandomSampling.Sample_OmegaPrime(xyz012_omegaxyz345_a6_index7_ToReturn[3], xyz012_omegaxyz345_a6_index7_ToReturn[4], xyz012_omegaxyz345_a6_index7_ToReturn[5], Theta_a6, CosPhi_SinPhi);
            xyz012_omegaxyz345_a6_index7_ToReturn[3] = omegaPrime[0];
            xyz012_omegaxyz345_a6_index7_ToReturn[4] = omegaPrime[1];
            xyz012_omegaxyz345_a6_index7_ToReturn[5] = omegaPrime[2];
            // Only now does row 6 switch to the new energy. Position and index rows keep their
            // values, so the photon restarts from its interaction point.
            xyz012_omegaxyz345_a6_index7_ToReturn[6] = EnergyPrime_a6;

            // The output length equals the number of survivors and may be zero when every photon
            // falls to the cutoff or below.
            return xyz012_omegaxyz345_a6_index7_ToReturn;
        }//...end of H_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7


        //...for repetitive going to pair production
        public static double[][] H_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7(double[][] xyz012_omegaxyz345_a6_index7)
        {
            // One isotropic direction per input photon. Each pair shares it, with the second
            // photon taking the negated direction.
            double[][] omegaXYZ = MyMethodsRandomSampling.Sample_Omega_Isotropic(xyz012_omegaxyz345_a6_index7[0].Length);

            double[][] xyz012_omegaxyz345_a6_index7_ToReturn = new double[8][];
            List<double> List_x0 = new List<double>();
            List<double> List_y1 = new List<double>();
            List<double> List_z2 = new List<double>();
            List<double> List_cosX3 = new List<double>();
            List<double> List_cosY4 = new List<double>();
            List<double> List_cosZ5 = new List<double>();
            List<double> List_energy6 = new List<double>();
            List<double> List_i7 = new List<double>();

            // Every input photon adds two output entries. Entries 2i and 2i+1 come from input i,
            // so three inputs give six outputs.
            for (int i=0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                double x0 = xyz012_omegaxyz345_a6_index7[0][i];
                double y1 = xyz012_omegaxyz345_a6_index7[1][i];
                double z2 = xyz012_omegaxyz345_a6_index7[2][i];
                double omegaX3 = omegaXYZ[0][i];
                double omegaY4 = omegaXYZ[1][i];
                double omegaZ5 = omegaXYZ[2][i];
                double i7 = xyz012_omegaxyz345_a6_index7[7][i];
                List_x0.Add(x0);
                List_y1.Add(y1);
                List_z2.Add( z2);
                List_cosX3.Add( omegaX3 );
                List_cosY4.Add(omegaY4);
                List_cosZ5.Add(omegaZ5);

                // Energy is set to 1 regardless of the input energy, and the input energy row is
                // never read.
                List_energy6.Add(1);
                List_i7.Add(i7);

                // The second photon starts at the same point with the exact opposite direction and
                // carries the same index as the first.
                List_x0.Add(x0);
                List_y1.Add(y1);
                List_z2.Add(z2);
                List_cosX3.Add(-omegaX3);
                List_cosY4.Add(-omegaY4);
                List_cosZ5.Add(-omegaZ5);
                List_energy6.Add(1);
                List_i7.Add(i7);
            }
            // The output rows are twice the input length. Unlike the Compton method, no photon is
            // dropped here.
            xyz012_omegaxyz345_a6_index7_ToReturn[0] = List_x0.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[1] = List_y1.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[2] = List_z2.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[3] = List_cosX3.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[4] = List_cosY4.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[5] = List_cosZ5.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[6] = List_energy6.ToArray();
            xyz012_omegaxyz345_a6_index7_ToReturn[7] = List_i7.ToArray();
            return xyz012_omegaxyz345_a6_index7_ToReturn;
        }//end of H_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7


        //.......for PD walks

        //...for repetitive going to scatter
        public static void PD_Sample_NewInteractedPE_xyz012_omegaxyz345_a6_index7_type8(double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // Hands the whole batch to the particle-display store and returns nothing, so the
            // photons in it are not walked any further.
            MyTallyParticleDisplay.Store_PlotPhotoelectric(xyz012_omegaxyz345_a6_index7_type8);
        }
        public static double[][] PD_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7_type8(double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // Same layout as the H_ version plus row 8, a type code. The input type row is read
            // only to size the loop and is never copied.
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
            List<double> List_energyPrime6 = new List<double>();

            // Same per-photon energy sampling as the H_ version, aligned with the batch order.
            double[] EnergyPrime_a6 = MyMethodsRandomSampling.KleinNishinaSamplingMethod(xyz012_omegaxyz345_a6_index7_type8[6]);
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                double energyPrime = EnergyPrime_a6[i];
                if (energyPrime > MyVariables.Energy_a_LowerCutoff)
                {

                    List_x0.Add(xyz012_omegaxyz345_a6_index7_type8[0][i]);
                    List_y1.Add(xyz012_omegaxyz345_a6_index7_type8[1][i]);
                    List_z2.Add(xyz012_omegaxyz345_a6_index7_type8[2][i]);
                    List_cosX3.Add(xyz012_omegaxyz345_a6_index7_type8[3][i]);
                    List_cosY4.Add(xyz012_omegaxyz345_a6_index7_type8[4][i]);
                    List_cosZ5.Add(xyz012_omegaxyz345_a6_index7_type8[5][i]);
                    List_energy6.Add(xyz012_omegaxyz345_a6_index7_type8[6][i]);
                    List_i7.Add(xyz012_omegaxyz345_a6_index7_type8[7][i]);
                    // Every survivor gets type 1, whatever type it had on input.
                    List_t8.Add(1);
                    List_energyPrime6.Add(energyPrime);
                }
                else
                {
                    // A photon dropped below the cutoff has its position appended to the shared
                    // photoelectric display lists. The three lists grow together, one entry per
                    // dropped photon.
                    MyVariables.ParticleDisplay_Photoelectric_x.Add(xyz012_omegaxyz345_a6_index7_type8[0][i]);
                    MyVariables.ParticleDisplay_Photoelectric_y.Add(xyz012_omegaxyz345_a6_index7_type8[1][i]);
                    MyVariables.ParticleDisplay_Photoelectric_z.Add(xyz012_omegaxyz345_a6_index7_type8[2][i]);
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

            EnergyPrime_a6 = List_energyPrime6.ToArray();
            // As in the H_ version, the angle is computed from old and new energies before row 6
            // is replaced at the end.
            double[] Theta_a6 = MyMethodsPhysicsConversions.Energymc_to_ThetaInRad(xyz012_omegaxyz345_a6_index7_type8_ToReturn[6], EnergyPrime_a6);
            double[][] CosPhi_SinPhi = MyMethodsRandomSampling.Sample_CosPhi_SinPhi(xyz012_omegaxyz345_a6_index7_type8_ToReturn[0].Length);
            double[][] omegaPrime = MyMethodsRandomSampling.Sample_OmegaPrime(xyz012_omegaxyz345_a6_index7_type8_ToReturn[3], xyz012_omegaxyz345_a6_index7_type8_ToReturn[4], xyz012_omegaxyz345_a6_index7_type8_ToReturn[5], Theta_a6, CosPhi_SinPhi);
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[3] = omegaPrime[0];
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[4] = omegaPrime[1];
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[5] = omegaPrime[2];
            // Row 8 still holds the type 1 values gathered in the loop. Only the direction and
            // energy rows are replaced after filtering.
            xyz012_omegaxyz345_a6_index7_type8_ToReturn[6] = EnergyPrime_a6;

            // The output length equals the number of survivors. Dropped photons survive only in
            // the display lists.
            return xyz012_omegaxyz345_a6_index7_type8_ToReturn;
        }//...end of PD_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7_type8


        //...for repetitive going to pair production
        public static double[][] PD_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7_type8(double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // One isotropic direction per input photon, shared with a negated copy, exactly as in
            // the H_ version.
            double[][] omegaXYZ = MyMethodsRandomSampling.Sample_Omega_Isotropic(xyz012_omegaxyz345_a6_index7_type8[0].Length);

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
                double x0 = xyz012_omegaxyz345_a6_index7_type8[0][i];
                double y1 = xyz012_omegaxyz345_a6_index7_type8[1][i];
                double z2 = xyz012_omegaxyz345_a6_index7_type8[2][i];
                double omegaX3 = omegaXYZ[0][i];
                double omegaY4 = omegaXYZ[1][i];
                double omegaZ5 = omegaXYZ[2][i];
                double i7 = xyz012_omegaxyz345_a6_index7_type8[7][i];
                List_x0.Add(x0);
                List_y1.Add(y1);
                List_z2.Add(z2);
                List_cosX3.Add(omegaX3);
                List_cosY4.Add(omegaY4);
                List_cosZ5.Add(omegaZ5);

                List_energy6.Add(1);
                List_i7.Add(i7);
                // Both photons of a pair get type 2, marking them as products of pair production.
                List_t8.Add(2);

                List_x0.Add(x0);
                List_y1.Add(y1);
                List_z2.Add(z2);
                List_cosX3.Add(-omegaX3);
                List_cosY4.Add(-omegaY4);
                List_cosZ5.Add(-omegaZ5);
                List_energy6.Add(1);
                // The first photon keeps the input index, but the second takes the current value
                // of the shared counter, so the two members of a pair carry different indices.
                List_i7.Add(MyVariables.PD_PairProductionIncrement);
                List_t8.Add(2);

                // Records where the second photon starts, together with its new index and type, in
                // five shared lists that grow by one entry per input photon.
                MyVariables.PD0_xStore.Add(x0);
                MyVariables.PD1_yStore.Add(y1);
                MyVariables.PD2_zStore.Add(z2);
                MyVariables.PD3_iStore.Add(MyVariables.PD_PairProductionIncrement);
                MyVariables.PD4_tStore.Add(2);
                // The counter is read before it is incremented, so the index stored and the index
                // on the photon match. For example, a counter at 100 gives both the value 100 and
                // leaves the counter at 101. Repeated calls keep handing out new indices.
                MyVariables.PD_PairProductionIncrement++;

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

            // The output rows are twice the input length, in the same pairwise order as the H_
            // version.
            return xyz012_omegaxyz345_a6_index7_type8_ToReturn;
        }//end of PD_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7_type8



    }
}
