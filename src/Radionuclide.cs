using System.Collections.Generic;

namespace PELLARIA
{
    /// <summary>
    /// One radionuclide as read from its csv file: its decay types, the activity entered in the
    /// grid, and the decays and photons counted during a run.
    /// </summary>
    class Radionuclide
    {
        public string Name { get; set; }
        public List<DecayType> DecayTypes { get; set; }
        public Activity Activity { get; set; }
        public ulong Decays { get; set; }
        public ulong PhotonEmissions { get; set; }
    }

    class DecayType
    {
        public string Name { get; set; }
        /// <summary>
        /// Indexed by initial level; levels with no emission hold null.
        /// </summary>
        public List<DecayEvent> DecayEvents { get; set; }
    }

    class DecayEvent
    {
        public int InitialLevel { get; set; }
        public double Intensity { get; set; }
        public double ProbabilityLevel { get; set; }
        public double ProbabilityLevelCumulative { get; set; }
        public List<FinalLevelEvent> FinalLevelEvents { get; set; }
    }

    class FinalLevelEvent
    {
        public int FinalLevel { get; set; }
        public double Intensity { get; set; }
        public double ProbabilityLevel { get; set; }
        public double ProbabilityLevelCumulative { get; set; }
        public double EnergyMeV { get; set; }
        public double EnergyMeVpermc { get; set; }
        public ulong PhotonEmissions { get; set; }
    }

    class Activity
    {
        public double InKBq { get; set; }
        public double Normalized { get; set; }
        public double CumulativeNormalized { get; set; }
    }
}
