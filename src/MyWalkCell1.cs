/*
 * Advances particles through cell 1 one batch at a time. Sample_LAC012TL_Cell1 interpolates three
 * coefficients per particle energy, sums them and samples a travel distance.
 * Sample_IsDummyxyzInCell1_IsWhatInteraction123 then tests whether each moved position lies in the
 * cell and picks an interaction in proportion to those coefficients. Batches are arrays of rows:
 * position in 0–2, direction in 3–5, energy in 6 (multiplied by ElectronRestMass_MeV before
 * tallying), index in 7, and type in 8 for the PD methods. The H methods add deposited energy to
 * Energya_HolderPerBatch and return the particles that continue; the PD methods return the same
 * continuing particles and record display points and new pair particles instead.
 */
using System;
using System.Collections.Generic;

namespace PELLARIA
{
    class MyWalkCell1
    {
        /// <summary>
        /// Returns five rows per particle. Rows 0–2 are interpolated coefficients, which the method
        /// below uses as the photoelectric, Compton and pair-production bins; row 3 is their total
        /// and row 4 a sampled distance. Row 2 uses the pair-production interpolation variant.
        /// </summary>
        public static double[][] Sample_LAC012TL_Cell1(
            double[] energyMC)
        {
            double[][]      ans                 = new double[5][];

            ans[0]  = MyMethodsInterpolation.InterpolateAlgorithm(
                energyMC,
                MyMethodsMaterial.a_522_Crystal_Universal,
                MyMethodsMaterial.LAC_522_Crystal_Universal);
            ans[1]  = MyMethodsInterpolation.InterpolateAlgorithm(
                energyMC,
                MyMethodsMaterial.a_504_Crystal_Universal,
                MyMethodsMaterial.LAC_504_Crystal_Universal);
            ans[2]  = MyMethodsInterpolation.InterpolateAlgorithmForPP(
                energyMC,
                MyMethodsMaterial.a_517_Crystal_Universal,
                MyMethodsMaterial.LAC_517_Crystal_Universal);

            // Rows 3 and 4 are sized from energyMC while the loop counts row 0, so each
            // interpolation must return one value per energy.
            ans[3]  = new double[energyMC.Length];
            ans[4]  = new double[energyMC.Length];

            for (int i = 0; i < ans[0].Length; i++)
            {
                ans[3][i]       = ans[0][i] + ans[1][i] + ans[2][i];
                // Draws an exponential distance with mean 1/total by inverting its distribution.
                // With a total of 0.5 and a draw of 0.5, the distance is -ln(0.5)/0.5 ≈ 1.386.
                // Each particle uses one random number, taken in particle order.
                ans[4][i]       = -Math.Log(MyMethodsRandomSampling.RandomNextDouble()) / ans[3][i];
            }

            return ans;
        }


        /// <summary>
        /// Returns four rows per position. Row 0 says whether the position lies in the cell 1
        /// crystal, and rows 1–3 flag photoelectric, Compton and pair production; at most one of
        /// rows 1–3 is true. LAC012TL must come from Sample_LAC012TL_Cell1 for the same particles
        /// in the same order, because both are read with the same index.
        /// </summary>
        public static bool[][] Sample_IsDummyxyzInCell1_IsWhatInteraction123(
            double[][] Dummyxyz012,
            double[][] LAC012TL)
        {

            bool[][]    ans     = new bool[4][];
            ans[0]              = new bool[Dummyxyz012[0].Length];
            ans[1]              = new bool[Dummyxyz012[0].Length];
            ans[2]              = new bool[Dummyxyz012[0].Length];
            ans[3]              = new bool[Dummyxyz012[0].Length];

            for (int i = 0; i < Dummyxyz012[0].Length; i++)
            {
                ans[0][i]           = MyWalkGeometryCrossing.IsItIn_Cell1_Crystal(
                    Dummyxyz012[0][i],
                    Dummyxyz012[1][i],
                    Dummyxyz012[2][i]);

                if (ans[0][i]) // if we're in crystal 1 (scatter cell)
                {
                    // Only particles inside the cell draw a random number, so the number of draws
                    // per batch depends on the geometry.
                    double selector             = MyMethodsRandomSampling.RandomNextDouble();

                    // These are the cumulative bin edges. With coefficients 0.2, 0.5 and 0.3
                    // (total 1.0), the edges are 0.2, 0.7 and 1.0, so a selector of 0.45 picks
                    // Compton.
                    double cumulativePE   = LAC012TL[0][i] / LAC012TL[3][i];
                    double cumulativePECo = LAC012TL[1][i] / LAC012TL[3][i] + cumulativePE;
                    double cumulativeAll  = LAC012TL[2][i] / LAC012TL[3][i] + cumulativePECo;

                    // The first bin uses the same ratio as cumulativePE, so the bins stay
                    // in step.
                    if (selector < LAC012TL[0][i] / LAC012TL[3][i])          // Photoelectric [0,1]
                    {
                        ans[1][i]           = true;
                        ans[2][i]           = false;
                        ans[3][i]           = false;

                        // MyWalk.ResetWalkFlags clears these flags. They record that at least
                        // one event of the type happened.
                        if (MyVariables.isThere0_Photoelectric == false)
                        {
                            MyVariables.isThere0_Photoelectric = true;
                        }
                    }
                    else if (selector < cumulativePECo)      // Compton
                    {
                        ans[1][i]           = false;
                        ans[2][i]           = true;
                        ans[3][i]           = false;

                        if (MyVariables.isThere1_Compton == false)
                        {
                            MyVariables.isThere1_Compton = true;
                        }
                    }

                    else if (selector < cumulativeAll)      // PairProd
                    {
                        ans[1][i]           = false;
                        ans[2][i]           = false;
                        ans[3][i]           = true;

                        if (MyVariables.isThere2_PairProduction == false)
                        {
                            MyVariables.isThere2_PairProduction = true;
                        }
                    }
                }
                else
                {
                    ans[1][i]           = false;
                    ans[2][i]           = false;
                    ans[3][i]           = false;
                }
            }

            return ans;
        }


        /// <summary>
        /// Handles absorbed particles. The whole energy of each one, converted from row 6 by
        /// ElectronRestMass_MeV, is added to the tally slot named by its row 7 index; a row 6 value
        /// of 2 adds twice ElectronRestMass_MeV. No particle continues, so nothing is returned.
        /// </summary>
        public static void H_Sample_NewInteractedPE_xyz012_omegaxyz345_a6_index7(
            double[][] xyz012_omegaxyz345_a6_index7)
        {
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                int     indexNew    = Convert.ToInt32(      xyz012_omegaxyz345_a6_index7[7][i]);
                double  energya     = xyz012_omegaxyz345_a6_index7[6][i] * MyConstantsPhysics.ElectronRestMass_MeV;

                // Particles that share an index add to the same slot, and Energya_HolderPerBatch
                // must have a slot for every index in row 7.
                MyVariables.Energya_HolderPerBatch[indexNew] += energya;
            }
        }



        /// <summary>
        /// Handles Compton scattering for the tally walk. Every input adds its deposited share to
        /// Energya_HolderPerBatch at its row 7 index. The eight returned rows hold only the
        /// particles whose sampled outgoing energy is above Energy_a_LowerCutoff, with turned
        /// directions and their outgoing energies.
        /// </summary>
        public static double[][] H_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7(
            double[][] xyz012_omegaxyz345_a6_index7)
        {
            double[][]      ans     = new double[8][];

            List<double>    xyz012_omegaxyz345_a6_index7_list0 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list1 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list2 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list3 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list4 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list5 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list6 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list7 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list8 = new List<double>();

            // Takes one Klein–Nishina sample per particle from its incoming energy. The result is
            // compared with and subtracted from row 6, so it is in the same units.
            double[]        Energy_c_Klein     = MyMethodsRandomSampling.KleinNishinaSamplingMethod(
                xyz012_omegaxyz345_a6_index7[6]);

            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                double 
                    energyOut
                    = Energy_c_Klein[i];


                int 
                    indexNew
                    = Convert.ToInt32(xyz012_omegaxyz345_a6_index7[7][i]);

                // Used only when the particle stops here, so that everything it carried is
                // deposited.
                double 
                    energyaIncoming
                    = xyz012_omegaxyz345_a6_index7[6][i] * MyConstantsPhysics.ElectronRestMass_MeV;


                // The test is strict, so an outgoing energy equal to the cutoff counts as too low
                // and the particle ends here.
                if (energyOut > MyVariables.Energy_a_LowerCutoff)
                {

                    xyz012_omegaxyz345_a6_index7_list0.Add(xyz012_omegaxyz345_a6_index7[0][i]);

                    xyz012_omegaxyz345_a6_index7_list1.Add(xyz012_omegaxyz345_a6_index7[1][i]);

                    xyz012_omegaxyz345_a6_index7_list2.Add(xyz012_omegaxyz345_a6_index7[2][i]);


                    xyz012_omegaxyz345_a6_index7_list3.Add(xyz012_omegaxyz345_a6_index7[3][i]);

                    xyz012_omegaxyz345_a6_index7_list4.Add(xyz012_omegaxyz345_a6_index7[4][i]);

                    xyz012_omegaxyz345_a6_index7_list5.Add(xyz012_omegaxyz345_a6_index7[5][i]);


                    xyz012_omegaxyz345_a6_index7_list6.Add(xyz012_omegaxyz345_a6_index7[6][i]);

                    xyz012_omegaxyz345_a6_index7_list7.Add(xyz012_omegaxyz345_a6_index7[7][i]);

                    xyz012_omegaxyz345_a6_index7_list8.Add(energyOut); // store for PsiThetaRUnitVector


                    // Only the energy lost in the scatter is deposited. An incoming 1.0 with an
                    // outgoing 0.6 deposits 0.4 × ElectronRestMass_MeV, and the rest travels on
                    // with the particle.
                    double energyA6 = xyz012_omegaxyz345_a6_index7[6][i] - energyOut;
                    double addEnergy = energyA6 * MyConstantsPhysics.ElectronRestMass_MeV;
                    MyVariables.Energya_HolderPerBatch[indexNew] = MyVariables.Energya_HolderPerBatch[indexNew] + addEnergy;
                }
                else
                {
                    // dump the rest if the energy is too low 
                    MyVariables.Energya_HolderPerBatch[indexNew] = MyVariables.Energya_HolderPerBatch[indexNew] + energyaIncoming;
                }
            }

            // Each row now has one entry per surviving particle. Row 7 keeps each survivor's
            // index, so its later deposits go to the same slot.
            ans[0] = xyz012_omegaxyz345_a6_index7_list0.ToArray();
            ans[1] = xyz012_omegaxyz345_a6_index7_list1.ToArray();
            ans[2] = xyz012_omegaxyz345_a6_index7_list2.ToArray();

            ans[3] = xyz012_omegaxyz345_a6_index7_list3.ToArray();
            ans[4] = xyz012_omegaxyz345_a6_index7_list4.ToArray();
            ans[5] = xyz012_omegaxyz345_a6_index7_list5.ToArray();

            ans[6] = xyz012_omegaxyz345_a6_index7_list6.ToArray();
            ans[7] = xyz012_omegaxyz345_a6_index7_list7.ToArray();

            double[]    Energy_a_Out    = xyz012_omegaxyz345_a6_index7_list8.ToArray();

            // Rotate PsiTheta units
            double[]    theta_in_rad_Compton        = MyMethodsPhysicsConversions.Energymc_to_ThetaInRad(
                ans[6],
                Energy_a_Out);

            double[][]  cosPhi_sinPhi_Compton       = MyMethodsRandomSampling.Sample_CosPhi_SinPhi(
                ans[0].Length);

            // Turns each old direction by the polar angle derived from the energy change and by a
            // random azimuth. Positions are kept unchanged.
            double[][]  xyz345_out                  = MyMethodsRandomSampling.Sample_OmegaPrime(
                ans[3],
                ans[4],
                ans[5],
                theta_in_rad_Compton,
                cosPhi_sinPhi_Compton);

            ans[3]  = xyz345_out[0];
            ans[4]  = xyz345_out[1];
            ans[5]  = xyz345_out[2];

            // Replaced last because the scattering angle above was computed from the incoming
            // energies still held in this row.
            ans[6]  = Energy_a_Out;

            return ans;
        }


        /// <summary>
        /// Handles pair production for the tally walk. Each input yields two particles at its
        /// position, moving in opposite directions, each with energy 1 in row 6 and the parent's
        /// index. The output rows are twice as long, with the two particles of each input next to
        /// each other.
        /// </summary>
        public static double[][] H_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7(
            double[][] xyz012_omegaxyz345_a6_index7)
        {
            double[][]  ans                 = new double[8][];

            // Takes one isotropic direction per input; the second particle uses its negation, so
            // each pair is exactly back to back.
            double[][]  xyz345              = MyMethodsRandomSampling.Sample_Omega_Isotropic(
                xyz012_omegaxyz345_a6_index7[0].Length);


            List<double>    xyz012_omegaxyz345_a6_index7_list0 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list1 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list2 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list3 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list4 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list5 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list6 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list7 = new List<double>();



            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                double  xCrystal1       = xyz012_omegaxyz345_a6_index7[0][i];
                double  yCrystal1       = xyz012_omegaxyz345_a6_index7[1][i];
                double  zCrystal1       = xyz012_omegaxyz345_a6_index7[2][i];

                double  omegaX_PP_1     = xyz345[0][i];
                double  omegaY_PP_1     = xyz345[1][i];
                double  omegaZ_PP_1     = xyz345[2][i];

                int     indexNew        = Convert.ToInt32(          xyz012_omegaxyz345_a6_index7[7][i]);

                // Energy beyond the 2 units given to the two new particles is deposited at the
                // interaction point. An incoming 3.0 deposits 1.0 × ElectronRestMass_MeV.
                double  energyaExcess   = 
                    (xyz012_omegaxyz345_a6_index7[6][i] - 2 ) * MyConstantsPhysics.ElectronRestMass_MeV;



                    xyz012_omegaxyz345_a6_index7_list0.Add(xCrystal1);
                    xyz012_omegaxyz345_a6_index7_list1.Add(yCrystal1);
                    xyz012_omegaxyz345_a6_index7_list2.Add(zCrystal1);
                    xyz012_omegaxyz345_a6_index7_list3.Add(omegaX_PP_1);
                    xyz012_omegaxyz345_a6_index7_list4.Add(omegaY_PP_1);
                    xyz012_omegaxyz345_a6_index7_list5.Add(omegaZ_PP_1);
                    xyz012_omegaxyz345_a6_index7_list6.Add(1);
                    xyz012_omegaxyz345_a6_index7_list7.Add(indexNew);

                    xyz012_omegaxyz345_a6_index7_list0.Add(xCrystal1);
                    xyz012_omegaxyz345_a6_index7_list1.Add(yCrystal1);
                    xyz012_omegaxyz345_a6_index7_list2.Add(zCrystal1);
                    xyz012_omegaxyz345_a6_index7_list3.Add(-omegaX_PP_1);
                    xyz012_omegaxyz345_a6_index7_list4.Add(-omegaY_PP_1);
                    xyz012_omegaxyz345_a6_index7_list5.Add(-omegaZ_PP_1);
                    xyz012_omegaxyz345_a6_index7_list6.Add(1);
                    xyz012_omegaxyz345_a6_index7_list7.Add(indexNew);


                // Tally Energy
                MyVariables.Energya_HolderPerBatch[indexNew]
                    = MyVariables.Energya_HolderPerBatch[indexNew]
                    + energyaExcess;
            }

            // No cutoff applies here, so every input contributes both of its particles.
            ans[0] = xyz012_omegaxyz345_a6_index7_list0.ToArray();
            ans[1] = xyz012_omegaxyz345_a6_index7_list1.ToArray();
            ans[2] = xyz012_omegaxyz345_a6_index7_list2.ToArray();

            ans[3] = xyz012_omegaxyz345_a6_index7_list3.ToArray();
            ans[4] = xyz012_omegaxyz345_a6_index7_list4.ToArray();
            ans[5] = xyz012_omegaxyz345_a6_index7_list5.ToArray();

            ans[6] = xyz012_omegaxyz345_a6_index7_list6.ToArray();
            ans[7] = xyz012_omegaxyz345_a6_index7_list7.ToArray();

            return ans;
        }


        // Store each batches store
        public static void PD_Sample_NewInteractedPE_xyz012_omegaxyz345_a6_index7_type8(
            double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // In the display walk, an absorbed particle leaves only a point at its position, and
            // no energy is tallied.
            MyTallyParticleDisplay.Store_PlotPhotoelectric(
                xyz012_omegaxyz345_a6_index7_type8);
        }



        /// <summary>
        /// Display counterpart of the Compton handler, using the same cutoff, Klein–Nishina
        /// sampling and direction turn but no energy tally. It returns nine rows. Row 8 is set to 1
        /// for each survivor, and that is the type Store_PerBatch_PDLists writes into PD4_tStore.
        /// </summary>
        public static double[][] PD_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7_type8(
            double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            double[][]      ans     = new double[9][];

            List<double>    xyz012_omegaxyz345_a6_index7_list0 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list1 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list2 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list3 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list4 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list5 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list6 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list7 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list8 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list9 = new List<double>();

            double[]        Energy_c_Klein     = MyMethodsRandomSampling.KleinNishinaSamplingMethod(
                xyz012_omegaxyz345_a6_index7_type8[6]);

            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                double 
                    energyOut
                    = Energy_c_Klein[i];


                // Particles at or below the cutoff leave the walk here and are not returned.
                if (energyOut > MyVariables.Energy_a_LowerCutoff)
                {

                    xyz012_omegaxyz345_a6_index7_list0.Add(xyz012_omegaxyz345_a6_index7_type8[0][i]);

                    xyz012_omegaxyz345_a6_index7_list1.Add(xyz012_omegaxyz345_a6_index7_type8[1][i]);

                    xyz012_omegaxyz345_a6_index7_list2.Add(xyz012_omegaxyz345_a6_index7_type8[2][i]);


                    xyz012_omegaxyz345_a6_index7_list3.Add(xyz012_omegaxyz345_a6_index7_type8[3][i]);

                    xyz012_omegaxyz345_a6_index7_list4.Add(xyz012_omegaxyz345_a6_index7_type8[4][i]);

                    xyz012_omegaxyz345_a6_index7_list5.Add(xyz012_omegaxyz345_a6_index7_type8[5][i]);


                    xyz012_omegaxyz345_a6_index7_list6.Add(xyz012_omegaxyz345_a6_index7_type8[6][i]);

                    xyz012_omegaxyz345_a6_index7_list7.Add(xyz012_omegaxyz345_a6_index7_type8[7][i]);

                    xyz012_omegaxyz345_a6_index7_list8.Add(1);

                    // Kept in its own list because row 6 must still hold the incoming energies
                    // when the scattering angle is computed below.
                    xyz012_omegaxyz345_a6_index7_list9.Add(energyOut); // store for PsiThetaRUnitVector
                }
                else
                {
                    // too low: plotted as an absorption point

                    MyVariables.ParticleDisplay_Photoelectric_x.Add(xyz012_omegaxyz345_a6_index7_type8[0][i]);
                    MyVariables.ParticleDisplay_Photoelectric_y.Add(xyz012_omegaxyz345_a6_index7_type8[1][i]);
                    MyVariables.ParticleDisplay_Photoelectric_z.Add(xyz012_omegaxyz345_a6_index7_type8[2][i]);
                }
            }

            ans[0]  = xyz012_omegaxyz345_a6_index7_list0.ToArray();
            ans[1]  = xyz012_omegaxyz345_a6_index7_list1.ToArray();
            ans[2]  = xyz012_omegaxyz345_a6_index7_list2.ToArray();

            ans[3]  = xyz012_omegaxyz345_a6_index7_list3.ToArray();
            ans[4]  = xyz012_omegaxyz345_a6_index7_list4.ToArray();
            ans[5]  = xyz012_omegaxyz345_a6_index7_list5.ToArray();

            ans[6]  = xyz012_omegaxyz345_a6_index7_list6.ToArray();
            ans[7]  = xyz012_omegaxyz345_a6_index7_list7.ToArray();
            ans[8]  = xyz012_omegaxyz345_a6_index7_list8.ToArray();

            double[]    Energy_a_Out    = xyz012_omegaxyz345_a6_index7_list9.ToArray();

            // Rotate PsiTheta units
            double[]    theta_in_rad_Compton        = MyMethodsPhysicsConversions.Energymc_to_ThetaInRad(
                ans[6],
                Energy_a_Out);

            double[][]  cosPhi_sinPhi_Compton       = MyMethodsRandomSampling.Sample_CosPhi_SinPhi(
                ans[0].Length);

            double[][]  xyz345_out                  = MyMethodsRandomSampling.Sample_OmegaPrime(
                ans[3],
                ans[4],
                ans[5],
                theta_in_rad_Compton,
                cosPhi_sinPhi_Compton);

            ans[3]  = xyz345_out[0];
            ans[4]  = xyz345_out[1];
            ans[5]  = xyz345_out[2];

            // Set only after the angle was computed from the incoming energies in ans[6].
            ans[6]  = Energy_a_Out;

            return ans;
        }


        /// <summary>
        /// Display counterpart of the pair-production handler, without an energy tally. The output
        /// rows are twice as long, with each input's two particles next to each other, and both
        /// carry type 2. The first particle keeps the parent's index. The second gets a new index
        /// from PD_PairProductionIncrement and a PD store entry at its birth position, so a later
        /// match can draw its track from where it was created.
        /// </summary>
        public static double[][]        PD_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7_type8(
            double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            double[][]      ans                 = new double[9][];

            double[][]  xyz345              = MyMethodsRandomSampling.Sample_Omega_Isotropic(
                xyz012_omegaxyz345_a6_index7_type8[0].Length);

            List<double>    xyz012_omegaxyz345_a6_index7_list0 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list1 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list2 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list3 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list4 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list5 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list6 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list7 = new List<double>();
            List<double>    xyz012_omegaxyz345_a6_index7_list8 = new List<double>();

            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                double x012 = xyz012_omegaxyz345_a6_index7_type8[0][i];
                double y012 = xyz012_omegaxyz345_a6_index7_type8[1][i];
                double z012 = xyz012_omegaxyz345_a6_index7_type8[2][i];
                double x345 = xyz345[0][i];
                double y345 = xyz345[1][i];
                double z345 = xyz345[2][i];
                double indexOriginalNumber = xyz012_omegaxyz345_a6_index7_type8[7][i];

                xyz012_omegaxyz345_a6_index7_list0.Add(x012);
                xyz012_omegaxyz345_a6_index7_list1.Add(y012);
                xyz012_omegaxyz345_a6_index7_list2.Add(z012);
                xyz012_omegaxyz345_a6_index7_list3.Add(x345);
                xyz012_omegaxyz345_a6_index7_list4.Add(y345);
                xyz012_omegaxyz345_a6_index7_list5.Add(z345);
                xyz012_omegaxyz345_a6_index7_list6.Add(1);
                xyz012_omegaxyz345_a6_index7_list7.Add(indexOriginalNumber);
                xyz012_omegaxyz345_a6_index7_list8.Add(2);

                xyz012_omegaxyz345_a6_index7_list0.Add(x012);
                xyz012_omegaxyz345_a6_index7_list1.Add(y012);
                xyz012_omegaxyz345_a6_index7_list2.Add(z012);
                xyz012_omegaxyz345_a6_index7_list3.Add(-x345);
                xyz012_omegaxyz345_a6_index7_list4.Add(-y345);
                xyz012_omegaxyz345_a6_index7_list5.Add(-z345);
                xyz012_omegaxyz345_a6_index7_list6.Add(1);
                // Takes the same counter value that is appended to PD3_iStore below, before the
                // counter advances, so Match_ListOld_To_ArrayNew can pair this particle later.
                xyz012_omegaxyz345_a6_index7_list7.Add(MyVariables.PD_PairProductionIncrement);
                xyz012_omegaxyz345_a6_index7_list8.Add(2);


                // Store PD    _PP only
                MyVariables.PD0_xStore.Add(x012);
                MyVariables.PD1_yStore.Add(y012);
                MyVariables.PD2_zStore.Add(z012);
                MyVariables.PD3_iStore.Add(MyVariables.PD_PairProductionIncrement);
                MyVariables.PD4_tStore.Add(2);
                // Advances once per input, so the second particle of each pair gets its own index.
                MyVariables.PD_PairProductionIncrement = MyVariables.PD_PairProductionIncrement + 1;
            }

            ans[0] = xyz012_omegaxyz345_a6_index7_list0.ToArray();
            ans[1] = xyz012_omegaxyz345_a6_index7_list1.ToArray();
            ans[2] = xyz012_omegaxyz345_a6_index7_list2.ToArray();

            ans[3] = xyz012_omegaxyz345_a6_index7_list3.ToArray();
            ans[4] = xyz012_omegaxyz345_a6_index7_list4.ToArray();
            ans[5] = xyz012_omegaxyz345_a6_index7_list5.ToArray();

            ans[6] = xyz012_omegaxyz345_a6_index7_list6.ToArray();
            ans[7] = xyz012_omegaxyz345_a6_index7_list7.ToArray();
            ans[8] = xyz012_omegaxyz345_a6_index7_list8.ToArray();

            return ans;
        }
    }
}
