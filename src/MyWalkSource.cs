using System;
using System.Collections.Generic;
using System.Linq;

namespace PELLARIA
{
    /// <summary>
    /// Samples decays of the active radionuclides and keeps only photons whose straight path from
    /// the source reaches the crystal radius at the top plane. Both methods return column arrays in
    /// which every column has the same length, one entry per kept photon.
    /// </summary>
    internal class MyWalkSource
    {
        /* information
         * source = Cell2 = Vzorek = Sample
         * one decay event emit one or more photons
         * when calculated cumulative branching ratios:
         *  - I tried to treat možnost to not emit
         *  - so we are walking from the end
         *  - so all that is before != sum to 0
         *  - if I want to get EVERY interaction that could happen
         *      I need to include 1 so I am at sum, just for 1 case
         *  - that is: exactly 1 (one of the abundances != 0) will == 0
         */
        public static double[][] H_SourceGeneration() /// used to generate photons to Cell2 (Sample)
        {
            double[][] GenerateToCell2 = new double[8][];
            List<double> Do_xList = new List<double>();
            List<double> Do_yList = new List<double>();
            List<double> Do_zList = new List<double>();
            List<double> Do_MCList = new List<double>();
            List<double> Do_iList = new List<double>();

            List<double> Do_OmegaxList = new List<double>();
            List<double> Do_OmegayList = new List<double>();
            List<double> Do_OmegazList = new List<double>();

            // Cumulative normalized activities, read in list order. A random number u picks the
            // first radionuclide whose level is at least u.
            double[] RadionuclideLevel = MyVariables.activeRadionuclides.Select(r => r.Activity.CumulativeNormalized).ToArray();

            // Counts the decays of this batch only. The loop also stops once the run-wide counter
            // reaches the user limit, so a batch can end short.
            ulong npsLoopIndexer = 0; // very important - as initializers! do not remove
            int Do_index7 = 0;
            double[] Do_SourceVectorXYZ = new double[3];
            #region SAMPLING SOURCE + INITIAL DIRECTION IN A LOOP

            while (npsLoopIndexer < MyVariables.BatchSizeDecays_H && MyVariables.NPSDecaysPerRun_H < MyVariables.NPSDecaysUserSet_H)////////////////////////////////////////////
            {
                // Every photon of one decay gets the same index7 value, which later stages use to
                // group photons that sum. The post-increment gives each decay a fresh value.
                int Do_index7_sameDecay = Do_index7++;
                bool NewRadionuclideEvent = false;
                bool ShouldCalculatePrimaryGammaOrigin = true;
                double[] SameEniIsotropicPrimaryDirection = null;

                // 3 ALGORITHM FOR DECAY

                // choose a radionuclide
                double randomNumberForRadionuclide = MyMethodsRandomSampling.RandomNextDouble();
                // If no level is at least u (for example, when all levels are below 1 and u lands
                // above them), the index is -1. That decay still counts but emits nothing.
                int radionuclideIndex = Array.FindIndex(RadionuclideLevel, x => randomNumberForRadionuclide <= x);
                if (radionuclideIndex != -1)
                {
                    /* if we set deactivation (abundance) to anyone radionuclide : 
                     * 
                     * let us say that X002 radionuclide will not be activated
                     * so sample will not generate at all so it means
                     * HPSthereIsFilled would be == false
                     * thus no HPSdecays would not occur
                     * and so, time would be eternity -
                     */
                    var radionuclide = MyVariables.activeRadionuclides[radionuclideIndex];
                    radionuclide.Decays++;

                    // choose a decay event from the radionuclide
                    double randomNumberForDecayEvent = MyMethodsRandomSampling.RandomNextDouble();
					// The first decay type that has a matching event is used, and the break after
					// the level walk stops any further type from being tried.
					for (int decayTypeIndex = 0; decayTypeIndex < radionuclide.DecayTypes.Count; decayTypeIndex++)
                    {
                        DecayType decayType = radionuclide.DecayTypes[decayTypeIndex];
                        DecayEvent decayEvent = decayType.DecayEvents.FirstOrDefault(de => de != null && randomNumberForDecayEvent
                                                              <= de.ProbabilityLevelCumulative);
                        if (decayEvent != null)
                        {
                             // choose a final level from its initial level
                             double randomNumberForFinalLevelEvent = MyMethodsRandomSampling.RandomNextDouble();
                             // Walks down the level scheme. Each final level becomes the next
                             // initial level until no event starts there, or until no cumulative
                             // level covers the random number.
                             FinalLevelEvent finalLevelEvent = decayEvent.FinalLevelEvents.FirstOrDefault(fle => randomNumberForFinalLevelEvent <= fle.ProbabilityLevelCumulative);

                             while (finalLevelEvent != null)
                             {
                                 // A delayed isomer photon is treated as a separate summing group
                                 // because it is counted as not coincident with the photons before
                                 // it. The first photon of a decay never opens a new group.
                                 if (NewRadionuclideEvent && IsDelayedIsomerPhoton(radionuclide, finalLevelEvent))
                                 {
                                     Do_index7_sameDecay = Do_index7++;
                                 }
                                 NewRadionuclideEvent = true;

                                 radionuclide.PhotonEmissions++;
                                 finalLevelEvent.PhotonEmissions++;

                                 /// get gamma ray direction based on physic laws
                                 double[] Do_vecF;
                                 // Two 0.511 MeV photons of Na-22 are emitted back to back. The
                                 // first one takes an isotropic direction and the second reuses
                                 // that direction negated.
                                 var sameDirectionRerun = string.Equals(radionuclide.Name, "Na-22", StringComparison.OrdinalIgnoreCase)
                                     && Math.Abs(finalLevelEvent.EnergyMeV - MyConstantsPhysics.ElectronRestMass_MeV) < 1e-9;
                                 // The back-to-back branch uses the stored direction and leaves it
                                 // in place, so any further 0.511 photon of the same decay also
                                 // gets the negated direction.
                                 if (sameDirectionRerun && SameEniIsotropicPrimaryDirection != null)
                                 {
                                     Do_vecF = new[]
                                     {
                                         -SameEniIsotropicPrimaryDirection[0],
                                         -SameEniIsotropicPrimaryDirection[1],
                                         -SameEniIsotropicPrimaryDirection[2],
                                     };
                                 }
                                 else
                                {
                                    Do_vecF = MyMethodsRandomSampling.Sample_Omega_IsotropicSingle();
                                    if (sameDirectionRerun)
                                    {
                                        SameEniIsotropicPrimaryDirection = Do_vecF;
                                    }
                                }
                                 /// we need that gamma ray flies at least to our detector placed from bottom < 0
                                 /// because we will cut it at ya=0, thus yb=0, m=vy0/vx0
                                 /// check the last from already done
                                 /// so we need just omega_vy_<0 that united with initial hit guarantees bottom hit - sure
                                 if (Do_vecF[1] < 0) // only if it's going down *therefore never on up the facet*
                                 {
                                     /// source origin point randomization for one photon
                                     if (ShouldCalculatePrimaryGammaOrigin)
                                     {
                                         // The origin is sampled once per decay, so all photons of
                                         // one decay share it. With a zero radius the source stays
                                         // at the origin (0, 0, 0).
                                         if (MyVariables.SourceRadius > 0)
                                         {
                                             Do_SourceVectorXYZ = MyMethodsRandomSampling.Sample_DiskSourceSingle(MyVariables.SourceRadius);
                                         }
                                         ShouldCalculatePrimaryGammaOrigin = false;
                                     }

                                     /// check if the photon continues further to crystal through collimator and resp. tubes
                                     /// actually calculate the final direction of flight, if it flies to Cell1
                                     double mCoef = MyVariables.Cell2_Relative_TopAl_y_top / Do_vecF[1];/// distance to the Cell2 top facet
                                     // Straight-line step to the top aluminium plane, where y
                                     // equals Cell2_Relative_TopAl_y_top. Here mCoef is positive
                                     // because both that top value and the y direction are taken
                                     // as negative. Example: with y_top -0.5 and a y direction of
                                     // -0.25, mCoef is 2.
                                     double Photon_x_intoCrystal = Do_vecF[0] * mCoef + Do_SourceVectorXYZ[0];
                                     double Photon_z_intoCrystal = Do_vecF[2] * mCoef + Do_SourceVectorXYZ[2];
                                     // Strict inequality, so a photon landing exactly on the rim
                                     // is dropped.
                                     if (Photon_x_intoCrystal * Photon_x_intoCrystal + Photon_z_intoCrystal * Photon_z_intoCrystal < MyVariables.Cell1_Crystal_RadiusSquared)// crystal >
                                     {
                                         /// it will hit crystal
                                         /// so we store it
                                         Do_xList.Add(Photon_x_intoCrystal);
                                         Do_yList.Add(MyVariables.Cell2_Relative_TopAl_y_top);
                                         Do_zList.Add(Photon_z_intoCrystal);
                                         ///
                                         Do_MCList.Add(finalLevelEvent.EnergyMeVpermc);
                                         // Stored as a double so it fits the common double[][]
                                         // layout; later stages carry it through as column 7.
                                         Do_iList.Add(Do_index7_sameDecay);

                                         Do_OmegaxList.Add(Do_vecF[0]);
                                         Do_OmegayList.Add(Do_vecF[1]);
                                         Do_OmegazList.Add(Do_vecF[2]);
                                          /// informational
                                         MyVariables.isNotEmpty_Cell2 = true;
                                     }
                                 }

                                 // the same energy could have been emited on multiple places in chain reaction decay

                                 // reassign
                                 decayEvent = decayType.DecayEvents.FirstOrDefault(de => de != null
                                                                     && de.InitialLevel == finalLevelEvent.FinalLevel);

							   randomNumberForFinalLevelEvent = MyMethodsRandomSampling.RandomNextDouble();
                                 finalLevelEvent = decayEvent?.FinalLevelEvents.FirstOrDefault(fle => randomNumberForFinalLevelEvent <= fle.ProbabilityLevelCumulative);
                             }
                             break;
                        }
                    }
                }
                npsLoopIndexer++;
                MyVariables.NPSDecaysPerRun_H++;
            }
            #endregion SAMPLING SOURCE + INITIAL DIRECTION IN A LOOP

            // Column layout: 0-2 hit point, 3-5 direction, 6 energy in units of mc², 7 decay
            // group.
            GenerateToCell2[0] = Do_xList.ToArray();
            GenerateToCell2[1] = Do_yList.ToArray();
            GenerateToCell2[2] = Do_zList.ToArray();
            GenerateToCell2[3] = Do_OmegaxList.ToArray();
            GenerateToCell2[4] = Do_OmegayList.ToArray();
            GenerateToCell2[5] = Do_OmegazList.ToArray();
            GenerateToCell2[6] = Do_MCList.ToArray();
            GenerateToCell2[7] = Do_iList.ToArray();

            return GenerateToCell2;
        }

        /// <summary>
        /// Lists photons that are tied to an isomer and so are not summed with the earlier photons
        /// of their decay. The energies are compared with a 1e-9 MeV tolerance.
        /// </summary>
        private static bool IsDelayedIsomerPhoton(Radionuclide radionuclide, FinalLevelEvent photon)
        {
            return string.Equals(radionuclide.Name, "Sn-113", StringComparison.OrdinalIgnoreCase) &&
                Math.Abs(photon.EnergyMeV - 0.391698) < 1e-9 ||
                string.Equals(radionuclide.Name, "I-131", StringComparison.OrdinalIgnoreCase) &&
                Math.Abs(photon.EnergyMeV - 0.163930) < 1e-9;
        }


        /// <summary>
        /// This variant works with a fixed batch of sampled directions and no decay chain. The
        /// energy of each kept photon is drawn from the ao_multiline cumulative table.
        /// </summary>
        public static double[][] PD_SourceGeneration() /// used to generate cumulative pair productions to Cell2 (Sample), with type8, i, and t
        {
            double[][] GenerateToCell2 = new double[9][]; /// ** - for all things happening in the sample

            double[][] Vector_Source_XYZ_EqualsZero = new double[3][]
            {
                new double[MyVariables.BatchSize_PD], new double[MyVariables.BatchSize_PD],
                new double[MyVariables.BatchSize_PD]
            };

            if (MyVariables.SourceRadius > 0) // for nps_runner
            {
                Vector_Source_XYZ_EqualsZero = MyMethodsRandomSampling.Sample_DiskSource(MyVariables.BatchSize_PD,
                    MyVariables.SourceRadius);
            }

            /// whole source for this thread
            double[][] Vector_Source_XYZ_123cm = Vector_Source_XYZ_EqualsZero;
            double[][] Vector_Source_omegaxyz = new double[3][];
            // get gamma ray direction based on physic laws
            Vector_Source_omegaxyz = MyMethodsRandomSampling.Sample_Omega_Isotropic(MyVariables.BatchSize_PD);
            // The plot store receives every sampled photon, including those that miss, before any
            // filtering is done.
            MyTallyParticleDisplay.Store_PlotSourceVector(Vector_Source_XYZ_123cm, Vector_Source_omegaxyz);

            // we need from it only x,y gathered where they should hit the celll
            List<double> photon_hit_x = new List<double>();
            List<double> photon_hit_y = new List<double>();
            List<double> photon_hit_z = new List<double>();
            List<double> photon_vec_Ux = new List<double>();
            List<double> photon_vec_Uy = new List<double>();
            List<double> photon_vec_Uz = new List<double>();
            // These are reset on every call, so they hold only the source points of the latest
            // batch.
            MyVariables.PD0_xStore = new List<double>();
            MyVariables.PD1_yStore = new List<double>();
            MyVariables.PD2_zStore = new List<double>();
            MyVariables.PD3_iStore = new List<double>();
            MyVariables.PD4_tStore = new List<double>();

            // smer vektor v zapornem smeru Y, tedy dolu, do disku cella2
            for (int j = 0; j < MyVariables.BatchSize_PD; j++)
            {
                if (Vector_Source_omegaxyz[1][j] < 0)// just directions down, to Cell2 = from source = sample
                {

                    double m = MyVariables.Cell2_Relative_TopAl_y_top / Vector_Source_omegaxyz[1][j];/// distance to the Cell2 top facet
                    double hit_Cell1_Crystal_x = Vector_Source_omegaxyz[0][j] * m + Vector_Source_XYZ_123cm[0][j];
                    double hit_Cell1_Crystal_z = Vector_Source_omegaxyz[2][j] * m + Vector_Source_XYZ_123cm[2][j];
                    if (hit_Cell1_Crystal_x * hit_Cell1_Crystal_x + hit_Cell1_Crystal_z * hit_Cell1_Crystal_z < MyVariables.Cell1_Crystal_RadiusSquared)// crystal >
                    {
                        photon_hit_x.Add(hit_Cell1_Crystal_x);
                        photon_hit_y.Add(MyVariables.Cell2_Relative_TopAl_y_top);
                        photon_hit_z.Add(hit_Cell1_Crystal_z);
                        photon_vec_Ux.Add(Vector_Source_omegaxyz[0][j]);
                        photon_vec_Uy.Add(Vector_Source_omegaxyz[1][j]);
                        photon_vec_Uz.Add(Vector_Source_omegaxyz[2][j]);
                        MyVariables.PD0_xStore.Add(Vector_Source_XYZ_123cm[0][j]);
                        MyVariables.PD1_yStore.Add(Vector_Source_XYZ_123cm[1][j]);
                        MyVariables.PD2_zStore.Add(Vector_Source_XYZ_123cm[2][j]);
                        /// informational
                        MyVariables.isNotEmpty_Cell2 = true;
                    }
                }
            }

            // Number of photons that hit the crystal, which is also the length of every returned
            // column.
            int numberOfHits = photon_hit_x.Count;
            //4 here I have all that hit the Cell1 from Cell2 - others we no longer need
            GenerateToCell2[0] = photon_hit_x.ToArray();
            GenerateToCell2[1] = photon_hit_y.ToArray();
            GenerateToCell2[2] = photon_hit_z.ToArray();
            GenerateToCell2[3] = photon_vec_Ux.ToArray();
            GenerateToCell2[4] = photon_vec_Uy.ToArray();
            GenerateToCell2[5] = photon_vec_Uz.ToArray();
            // just all remaining, to broadcast on it
            GenerateToCell2[6] = new double[numberOfHits];
            GenerateToCell2[7] = new double[numberOfHits];
            GenerateToCell2[8] = new double[numberOfHits];
            for (int r = 0; r < numberOfHits; r++)
            {
                double randomNumberForEnergy = MyMethodsRandomSampling.RandomNextDouble();
                int p = 0;
                // Searches the cumulative row for the first entry above the random number. The
                // row's last value must exceed every random draw, or p runs past the end.
                while (MyVariables.ao_multiline[1][p] <= randomNumberForEnergy)
                { p++; }
                GenerateToCell2[6][r] = MyVariables.ao_multiline[0][p];
                // Column 7 is the photon's own index and column 8 is left at 0, so here no two
                // photons share a group.
                GenerateToCell2[7][r] = r;
                MyVariables.PD3_iStore.Add(r);
                MyVariables.PD4_tStore.Add(0);
            }

            // Publishes the count of kept photons for the caller's bookkeeping.
            MyVariables.PD_PairProductionIncrement = numberOfHits;
            return GenerateToCell2;

        }
    }
}
