/*
 * Checks each random generator setting for range, mean and repeat after reset, and three
 * generators against known first outputs. It also checks the level probabilities taken from the
 * radionuclide files, photon counts from sampling Co-60, and a file whose rows are in reverse
 * order. Settings, totals, the main window and the radionuclide list are restored in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace PELLARIA.Tests
{
    public class SourceDataTests
    {
        [Fact]
        public void EachGeneratorStaysInTheUnitIntervalAndRepeatsAfterReset()
        {
            Ui.Run(() =>
            {
                try
                {
                    // Each value of the setting enum is tried in turn through the shared current
                    // setting.
                    foreach (MyMethodsRandomSampling.SettingsRandom setting in Enum.GetValues(typeof(MyMethodsRandomSampling.SettingsRandom)))
                    {
                        MyMethodsRandomSampling.SettingsRandomCurrent = setting;
                        MyMethodsRandomSampling.RandomReset();
                        // The two runs of 10 000 numbers must be equal, so RandomReset has to
                        // restart the sequence.
                        double[] first = Enumerable.Range(0, 10000).Select(i => MyMethodsRandomSampling.RandomNextDouble()).ToArray();
                        MyMethodsRandomSampling.RandomReset();
                        double[] second = Enumerable.Range(0, 10000).Select(i => MyMethodsRandomSampling.RandomNextDouble()).ToArray();

                        Assert.Equal(first, second);
                        // 0.9999999999999999 is the largest double below 1, so 1 itself must never
                        // come out.
                        Assert.All(first, u => Assert.InRange(u, 0.0, 0.9999999999999999));
                        // The standard error of the mean is about 0.289 / 100 ≈ 0.0029, so ±0.01
                        // is about 3.5 of them.
                        Assert.InRange(first.Average(), 0.49, 0.51);
                    }

                    // Reference outputs: MT19937's first word for its standard seed 5489, one
                    // xorshift64 step from 1, and one step of the 48-bit generator from 0
                    Assert.Equal(3499211612.0 / 4294967296.0, new MersenneTwister(5489).genrand_real2());
                    // The top 53 bits of the 64-bit output are divided by 2^53 = 9007199254740992.
                    Assert.Equal((1082269761UL >> 11) / 9007199254740992.0, new RandomXor64(1).NextDouble());
                    // From state 0, one multiply-and-add step leaves only the added constant 11,
                    // which is divided by 2^48.
                    Assert.Equal(11.0 / 281474976710656.0, new LehmerLCG48Bit(0).NextDouble());
                }
                finally
                {
                    // Reloading the settings puts back the generator setting that the loop
                    // changed.
                    MySettings.LoadSettings();
                }
            });
        }

        [Fact]
        public void LevelSchemesGiveTheDirectFeedingAndTheCascades()
        {
            Ui.Run(() =>
            {
                // The list is indexed by initial level: index 828 below shows that index equals
                // InitialLevel, and index 0 is null.
                List<DecayEvent> Levels(string name) => MyVariables.allRadionuclides.Single(r => r.Name == name).DecayTypes.Single().DecayEvents;

                // Co-60: level 2 is fed directly, level 1 only through the 1173 keV line
                List<DecayEvent> co60 = Levels("Co-60");
                Assert.Null(co60[0]);
                Assert.Equal(0.9985, co60[2].ProbabilityLevel, 9);
                // 0.999826 − 0.9985 = 0.001326 is taken as level 1's direct share.
                Assert.Equal(0.999826 - 0.9985, co60[1].ProbabilityLevel, 9);
                Assert.Equal(1.0, co60[2].FinalLevelEvents.Single().ProbabilityLevel);

                // Na-22: the two annihilation photons come only with the 1275 keV line
                List<DecayEvent> na22 = Levels("Na-22");
                // For Na-22, level 3 gets 0.9035, level 2 nothing, and level 1 gets 0.9994 −
                // 0.9035 = 0.0959.
                Assert.Equal(0.9035, na22[3].ProbabilityLevel, 9);
                Assert.Equal(0.0, na22[2].ProbabilityLevel, 9);
                Assert.Equal(0.9994 - 0.9035, na22[1].ProbabilityLevel, 9);
                Assert.Equal(0.8510, Levels("Cs-137")[1].ProbabilityLevel, 9);
                Assert.Equal(1.0, na22[3].FinalLevelEvents[0].EnergyMeVpermc, 9);

                // Sampling Co-60: every 1173 keV photon is followed by a 1332 keV one
                try
                {
                    // PrepareSource and the totals reset come before sampling, so the counts below
                    // start from zero.
                    Runs.PrepareSource("Co-60");
                    MyMethodsRadionuclides.ResetAllRadionuclideTotals();
                    MyMethodsRadionuclides.MonteCarloGeneration(100000);
                    Radionuclide cobalt = MyVariables.activeRadionuclides.Single();
                    ulong emitted1173 = co60[2].FinalLevelEvents[0].PhotonEmissions;
                    ulong emitted1332 = co60[1].FinalLevelEvents[0].PhotonEmissions;
                    Assert.Equal(100000UL, cobalt.Decays);
                    // About 0.9985 × 100 000 = 99 850 photons come from level 2. Level 1's line
                    // adds its own direct feeding on top of those, so nearly every decay gives
                    // one.
                    Assert.InRange(emitted1173, 99750UL, 99950UL);
                    Assert.InRange(emitted1332, 99950UL, 100000UL);
                    Assert.Equal(emitted1173 + emitted1332, cobalt.PhotonEmissions);
                }
                finally
                {
                    MyMethodsRadionuclides.ResetAllRadionuclideTotals();
                    Runs.RestoreMainWindow();
                }

                // Rows may list the lower level first: each level keeps its place
                string ascending = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radionuclides", "Ascending.csv");
                try
                {
                    // Path.Replace turns the path into Co-60.csv, and that file's lines are
                    // written in reverse order to a new file, which the reload below reads as the
                    // nuclide named Ascending.
                    File.WriteAllLines(ascending, File.ReadAllLines(ascending.Replace("Ascending", "Co-60")).Reverse());
                    MyMethodsRadionuclides.LoadRadionuclideNamesFromCsvFiles();
                    // Each level still lands at the index of its own InitialLevel.
                    Assert.Equal(new int?[] { null, 1, 2 }, Levels("Ascending").Select(level => level?.InitialLevel));
                    Assert.Equal(0.999826 - 0.9985, Levels("Ascending")[1].ProbabilityLevel, 9);
                }
                finally
                {
                    // The file is deleted and the list reloaded, so no later test sees the
                    // Ascending nuclide.
                    File.Delete(ascending);
                    MyMethodsRadionuclides.LoadRadionuclideNamesFromCsvFiles();
                }
            });
        }
    }
}
