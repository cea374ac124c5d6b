/*
 * Holds the program's shared state as static fields, so the windows, the walk and the tallies all
 * read and write one copy with no instance passed between them. At the start of every batch,
 * MyWalk's two batch methods clear the six walk flags. The pulse-height batch then replaces
 * Energya_HolderPerBatch with one zero entry per decay group and adds deposits into it as photons
 * interact. For example, a largest decay index of 4 in row 7 gives five entries. At the end of the
 * batch it removes the entries that are still zero. The list fields are created empty when the
 * type first loads, and the scalar fields start at zero or false.
 */
using System.Collections.Generic;

namespace PELLARIA
{
    /// <summary>
    /// State shared by the windows, the transport walk and the tallies. Energies of photons in the
    /// walk are in units of the electron rest energy (mc², 0.511 MeV); deposited energies and the
    /// histogram are in MeV; lengths are in cm.
    /// </summary>
    class MyVariables
    {
        //--------------geometry------------------------------
        public static double Cell1_Absolute_Crystal_Radius;
        public static double Cell1_Absolute_Crystal_Height;
        public static double Cell1_Crystal_RadiusSquared;
        public static double Cell1_Relative_Crystal_y_top;
        public static double Cell1_Relative_Crystal_y_bottom;
        /// <summary>
        /// In MyWalk every batch starts in cell 2 (the front layer). Photons reach cell 1 (the
        /// crystal) only by passing out of cell 2, and those that leave the crystal through its top
        /// go back into cell 2, so both cells' geometry is read on every loop of the walk.
        /// </summary>
        public static double Cell2_Absolute_TopAl_Height;
        public static double Cell2_Relative_TopAl_y_top;
        public static double SourceRadius;

        //--------------radionuclides-------------------------
        public static List<Radionuclide> allRadionuclides = new List<Radionuclide>();
        public static List<Radionuclide> activeRadionuclides = new List<Radionuclide>();
        public static double totalActivitykBq;
        /// <summary>
        /// Row 0 holds the line energies (mc²) and row 1 their running share of the emissions.
        /// </summary>
        public static double[][] ao_multiline = new double[2][] { new double[0], new double[0] };
        public static double Eo_Max;
        public static double Eo_PlotMax;
        public static double Eo_AutoROI_Center;

        //--------------energy broadening---------------------
        public static double GEB_a;
        public static double GEB_b;
        public static double GEB_c;

        // A Compton-scattered photon below 1 keV deposits the rest of its energy.
        public static double Energy_a_LowerCutoff = 0.001 / MyConstantsPhysics.ElectronRestMass_MeV;

        //--------------walk flags----------------------------
        public static bool isNotEmpty_Cell1;
        /// <summary>
        /// MyWalk.ResetWalkFlags sets all six of these flags to false at the start of every
        /// pulse-height and particle-display batch, so a flag set during one batch never carries
        /// into the next. Between batches, these fields still hold the last batch's values.
        /// </summary>
        public static bool isNotEmpty_Cell2;
        public static bool isThere0_Photoelectric;
        public static bool isThere1_Compton;
        public static bool isThere2_PairProduction;
        public static bool isThere_GoingToUnscattered;

        //--------------pulse height spectrum-----------------
        public static ulong BatchSizeDecays_H;
        public static ulong NPSDecaysUserSet_H;
        public static ulong NPSDecaysPerRun_H;
        /// <summary>
        /// Energy deposited in the crystal (MeV) by each decay group of the current batch.
        /// </summary>
        public static List<double> Energya_HolderPerBatch = new List<double>();
        public static ulong CounterForHistogram_TotalDecays;
        public static ulong CounterForHistogram_TotalPhotonsEmitted;
        public static double CounterForHistogram_TotalEffectiveTime;
        public static bool isHistogramRunCancelled;
        public static bool isThereAlreadyASpectrum;
        public static bool didUserUpdateAxisLimits;
        public static bool didUserUpdateROILimits;

        public static double HistogramFixed_Floor_Minimum;
        public static double HistogramFixed_Floor_MaximumPlusone;
        public static int HistogramFixed_NumberOfBucketsAndFloorMax;
        public static double HistogramFixed_Multiplier;
        public static double HistogramFixed_BucketSize;
        public static double HistogramFixed_NumberOfBucketsPerMeV;
        public static List<int> HistogramFixed_Spectrum = new List<int>();
        public static List<double> HistogramFixed_Floor = new List<double>();

        //--------------particle display----------------------
        public static int NPS_PD;
        public static int BatchSize_PD;
        public static int BatchesPerRun_PD;
        public static int BatchRemainder_PD;
        public static int PhotonCounterForParticleDisplay_Total;
        public static int PD_PairProductionIncrement;

        // Last point, index and track type of each photon followed by the display.
        public static List<double> PD0_xStore = new List<double>();
        public static List<double> PD1_yStore = new List<double>();
        public static List<double> PD2_zStore = new List<double>();
        /// <summary>
        /// The index and the type are doubles because the walk's batches are double[][] arrays,
        /// with row 7 as the index and row 8 as the track type. The types the walk stores are 1 for
        /// Compton and 2 for annihilation.
        /// </summary>
        public static List<double> PD3_iStore = new List<double>();
        public static List<double> PD4_tStore = new List<double>();

        // Track segments: L lists hold start points and R lists end points.
        public static List<double> ParticleDisplay_Photoelectric_x = new List<double>();
        /// <summary>
        /// Photoelectric absorptions are plotted as points, so this type has one list per axis
        /// instead of start and end pairs. Entry i of the x, y and z lists together is one point,
        /// so the three lists must grow together.
        /// </summary>
        public static List<double> ParticleDisplay_Photoelectric_y = new List<double>();
        public static List<double> ParticleDisplay_Photoelectric_z = new List<double>();
        /// <summary>
        /// Entry i of the six L and R lists of one type together make one segment, from (xL, yL,
        /// zL) to (xR, yR, zR). All six lists must grow together, or starts get paired with the
        /// wrong ends.
        /// </summary>
        public static List<double> ParticleDisplay_Unscattered_xL = new List<double>();
        public static List<double> ParticleDisplay_Unscattered_yL = new List<double>();
        public static List<double> ParticleDisplay_Unscattered_zL = new List<double>();
        public static List<double> ParticleDisplay_Unscattered_xR = new List<double>();
        public static List<double> ParticleDisplay_Unscattered_yR = new List<double>();
        public static List<double> ParticleDisplay_Unscattered_zR = new List<double>();
        public static List<double> ParticleDisplay_Compton_xL = new List<double>();
        public static List<double> ParticleDisplay_Compton_yL = new List<double>();
        public static List<double> ParticleDisplay_Compton_zL = new List<double>();
        public static List<double> ParticleDisplay_Compton_xR = new List<double>();
        public static List<double> ParticleDisplay_Compton_yR = new List<double>();
        public static List<double> ParticleDisplay_Compton_zR = new List<double>();
        public static List<double> ParticleDisplay_PairProduction_xL = new List<double>();
        public static List<double> ParticleDisplay_PairProduction_yL = new List<double>();
        public static List<double> ParticleDisplay_PairProduction_zL = new List<double>();
        public static List<double> ParticleDisplay_PairProduction_xR = new List<double>();
        public static List<double> ParticleDisplay_PairProduction_yR = new List<double>();
        public static List<double> ParticleDisplay_PairProduction_zR = new List<double>();
        public static List<double> ParticleDisplay_SourceVector_xL = new List<double>();
        public static List<double> ParticleDisplay_SourceVector_yL = new List<double>();
        public static List<double> ParticleDisplay_SourceVector_zL = new List<double>();
        public static List<double> ParticleDisplay_SourceVector_xR = new List<double>();
        public static List<double> ParticleDisplay_SourceVector_yR = new List<double>();
        public static List<double> ParticleDisplay_SourceVector_zR = new List<double>();
    }
}
