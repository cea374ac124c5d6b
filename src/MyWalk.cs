using System.Collections.Generic;
using System.Linq;

namespace PELLARIA
{
    /// <summary>
    /// Walks one batch of photons from the source through the front layer (cell 2) and the crystal
    /// (cell 1) until every photon is absorbed or has escaped. Batches are column arrays: rows 0-2
    /// position, 3-5 direction, 6 energy (mc²), 7 index, and for the particle display row 8 the
    /// track type.
    /// </summary>
    internal class MyWalk
    {
        /// <summary>
        /// Pulse height batch: the energy each decay group leaves in the crystal is tallied into
        /// Energya_HolderPerBatch.
        /// </summary>
        public static void H_MainWalkBatch()
        {
            ResetWalkFlags();
            double[][] Cell2 = MyWalkSource.H_SourceGeneration();
            double[][] Cell1 = EmptyBatch(8);

            // One entry per decay group of this batch; none when no photon reaches the detector.
            int numberOfGroups = Cell2[7].Length > 0 ? (int)Cell2[7].Max() + 1 : 0;
            MyVariables.Energya_HolderPerBatch = new List<double>(new double[numberOfGroups]);

            while (Cell2[0].Length > 0 || Cell1[0].Length > 0)
            {
                double[][] IntoCell1 = EmptyBatch(8);
                double[][] IntoCell2 = EmptyBatch(8);

                // The interpolation reads its first query, so an empty cell is skipped.
                if (Cell2[0].Length > 0)
                {
                    double[][] LAC012TL = MyWalkCell2.Sample_LAC012TL_Cell2(Cell2[6]);
                    double[][] Dummyxyz012 = MyWalkRepetitive.Sample_Dummyxyz(Cell2, LAC012TL);
                    bool[][] IsInCell2_Interaction123 = MyWalkCell2.Sample_IsDummyxyzInCell2_IsWhatInteraction123(Dummyxyz012, LAC012TL);

                    // Photons that left the layer go on into the crystal or escape; photoelectric
                    // absorption ends a photon in the layer with nothing tallied.
                    IntoCell1 = MyWalkGeometryCrossing.H_CollectThoseThat_Did_PassSurfaceE_FromCell2(
                        MyWalkRepetitive.H_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7(Cell2, IsInCell2_Interaction123));
                    double[][] Compton = MyWalkCell2.H_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7(
                        MyWalkRepetitive.H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7(Cell2, Dummyxyz012, IsInCell2_Interaction123, 1));
                    double[][] PairProduction = MyWalkCell2.H_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7(
                        MyWalkRepetitive.H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7(Cell2, Dummyxyz012, IsInCell2_Interaction123, 2));
                    Cell2 = MyMethodsSystem.ConcatenateJaggedArray(Compton, PairProduction);
                }

                if (Cell1[0].Length > 0)
                {
                    double[][] LAC012TL = MyWalkCell1.Sample_LAC012TL_Cell1(Cell1[6]);
                    double[][] Dummyxyz012 = MyWalkRepetitive.Sample_Dummyxyz(Cell1, LAC012TL);
                    bool[][] IsInCell1_Interaction123 = MyWalkCell1.Sample_IsDummyxyzInCell1_IsWhatInteraction123(Dummyxyz012, LAC012TL);

                    // Photons that left the crystal through its top go back into the layer; the
                    // interactions tally their deposits into Energya_HolderPerBatch.
                    IntoCell2 = MyWalkGeometryCrossing.H_CollectThoseThat_Did_PassSurfaceE_FromCell1(
                        MyWalkRepetitive.H_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7(Cell1, IsInCell1_Interaction123));
                    MyWalkCell1.H_Sample_NewInteractedPE_xyz012_omegaxyz345_a6_index7(
                        MyWalkRepetitive.H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7(Cell1, Dummyxyz012, IsInCell1_Interaction123, 0));
                    double[][] Compton = MyWalkCell1.H_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7(
                        MyWalkRepetitive.H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7(Cell1, Dummyxyz012, IsInCell1_Interaction123, 1));
                    double[][] PairProduction = MyWalkCell1.H_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7(
                        MyWalkRepetitive.H_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7(Cell1, Dummyxyz012, IsInCell1_Interaction123, 2));
                    Cell1 = MyMethodsSystem.ConcatenateJaggedArray(Compton, PairProduction);
                }

                Cell1 = MyMethodsSystem.ConcatenateJaggedArray(Cell1, IntoCell1);
                Cell2 = MyMethodsSystem.ConcatenateJaggedArray(Cell2, IntoCell2);
            }

            // The broadening that follows is meant for events in the detector only; a decay that
            // left nothing in the crystal would otherwise be spread into the lowest channels.
            MyVariables.Energya_HolderPerBatch.RemoveAll(energy => energy == 0);
        }

        /// <summary>
        /// Particle display batch: every move of a photon is drawn as a track segment from its
        /// stored point, coloured by its stored type, and absorption points are plotted.
        /// </summary>
        public static void PD_MainWalkBatch()
        {
            ResetWalkFlags();
            double[][] Cell2 = MyWalkSource.PD_SourceGeneration();
            double[][] Cell1 = EmptyBatch(9);

            // Source to the top of the front layer.
            MyTallyParticleDisplay.Store_PerBatch_PDLists(Cell2);

            while (Cell2[0].Length > 0 || Cell1[0].Length > 0)
            {
                double[][] IntoCell1 = EmptyBatch(9);
                double[][] IntoCell2 = EmptyBatch(9);

                if (Cell2[0].Length > 0)
                {
                    double[][] LAC012TL = MyWalkCell2.Sample_LAC012TL_Cell2(Cell2[6]);
                    double[][] Dummyxyz012 = MyWalkRepetitive.Sample_Dummyxyz(Cell2, LAC012TL);
                    bool[][] IsInCell2_Interaction123 = MyWalkCell2.Sample_IsDummyxyzInCell2_IsWhatInteraction123(Dummyxyz012, LAC012TL);

                    IntoCell1 = MyWalkGeometryCrossing.PD_CollectThoseThat_Did_PassSurfaceE_FromCell2(
                        MyWalkRepetitive.PD_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7_type8(Cell2, IsInCell2_Interaction123));
                    MyTallyParticleDisplay.Store_PerBatch_PDLists(IntoCell1);

                    double[][] Photoelectric = PD_GoingToInteractAndStore(Cell2, Dummyxyz012, IsInCell2_Interaction123, 0);
                    MyWalkCell2.PD_Sample_NewInteractedPE_xyz012_omegaxyz345_a6_index7_type8(Photoelectric);
                    double[][] Compton = MyWalkCell2.PD_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7_type8(
                        PD_GoingToInteractAndStore(Cell2, Dummyxyz012, IsInCell2_Interaction123, 1));
                    double[][] PairProduction = MyWalkCell2.PD_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7_type8(
                        PD_GoingToInteractAndStore(Cell2, Dummyxyz012, IsInCell2_Interaction123, 2));
                    Cell2 = StoreNewTypes(Compton, PairProduction);
                }

                if (Cell1[0].Length > 0)
                {
                    double[][] LAC012TL = MyWalkCell1.Sample_LAC012TL_Cell1(Cell1[6]);
                    double[][] Dummyxyz012 = MyWalkRepetitive.Sample_Dummyxyz(Cell1, LAC012TL);
                    bool[][] IsInCell1_Interaction123 = MyWalkCell1.Sample_IsDummyxyzInCell1_IsWhatInteraction123(Dummyxyz012, LAC012TL);

                    IntoCell2 = MyWalkGeometryCrossing.PD_CollectThoseThat_Did_PassSurfaceE_FromCell1(
                        MyWalkRepetitive.PD_Sample_GoingToUnscattered_xyz012_omegaxyz345_a6_index7_type8(Cell1, IsInCell1_Interaction123));
                    MyTallyParticleDisplay.Store_PerBatch_PDLists(IntoCell2);

                    double[][] Photoelectric = PD_GoingToInteractAndStore(Cell1, Dummyxyz012, IsInCell1_Interaction123, 0);
                    MyWalkCell1.PD_Sample_NewInteractedPE_xyz012_omegaxyz345_a6_index7_type8(Photoelectric);
                    double[][] Compton = MyWalkCell1.PD_Sample_NewInteractedCo_xyz012_omegaxyz345_a6_index7_type8(
                        PD_GoingToInteractAndStore(Cell1, Dummyxyz012, IsInCell1_Interaction123, 1));
                    double[][] PairProduction = MyWalkCell1.PD_Sample_NewInteractedPP_xyz012_omegaxyz345_a6_index7_type8(
                        PD_GoingToInteractAndStore(Cell1, Dummyxyz012, IsInCell1_Interaction123, 2));
                    Cell1 = StoreNewTypes(Compton, PairProduction);
                }

                Cell1 = MyMethodsSystem.ConcatenateJaggedArray(Cell1, IntoCell1);
                Cell2 = MyMethodsSystem.ConcatenateJaggedArray(Cell2, IntoCell2);
            }
        }

        /// <summary>
        /// Takes the photons of one interaction to their interaction point and draws the move.
        /// </summary>
        private static double[][] PD_GoingToInteractAndStore(double[][] Cell, double[][] Dummyxyz012, bool[][] IsInCell_Interaction123, int WhatIsInteraction012)
        {
            double[][] Interacting = MyWalkRepetitive.PD_Sample_GoingToInteract_xyz012_omegaxyz345_a6_index7_type8(Cell, Dummyxyz012, IsInCell_Interaction123, WhatIsInteraction012);
            MyTallyParticleDisplay.Store_PerBatch_PDLists(Interacting);
            return Interacting;
        }

        /// <summary>
        /// Stores the type (1 Compton, 2 annihilation) of the photons an interaction returned, so
        /// that it colours their next segment, and joins them into the cell's next batch.
        /// </summary>
        private static double[][] StoreNewTypes(double[][] Compton, double[][] PairProduction)
        {
            MyTallyParticleDisplay.Store_PerBatch_PDLists(Compton);
            MyTallyParticleDisplay.Store_PerBatch_PDLists(PairProduction);
            return MyMethodsSystem.ConcatenateJaggedArray(Compton, PairProduction);
        }

        private static void ResetWalkFlags()
        {
            MyVariables.isThere0_Photoelectric = false;
            MyVariables.isThere1_Compton = false;
            MyVariables.isThere2_PairProduction = false;
            MyVariables.isThere_GoingToUnscattered = false;
            MyVariables.isNotEmpty_Cell1 = false;
            MyVariables.isNotEmpty_Cell2 = false;
        }

        private static double[][] EmptyBatch(int rows)
        {
            double[][] batch = new double[rows][];
            for (int i = 0; i < rows; i++)
            {
                batch[i] = new double[0];
            }
            return batch;
        }
    }
}
