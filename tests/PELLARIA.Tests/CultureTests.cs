/*
 * Switches the current culture to de-DE, which writes a decimal comma. Under it, the test reads
 * the settings, a crystal material file, the crystal's element tables, the radionuclide files and
 * a typed mixture, and checks the values that come out. The finally block reloads all of these
 * shared tables after restoring the culture, so later tests see values read under the usual
 * format.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace PELLARIA.Tests
{
    public class CultureTests
    {
        /// <summary>
        /// The data files and the entries write numbers with a decimal point; a machine whose
        /// culture writes a decimal comma reads them the same.
        /// </summary>
        [Fact]
        public void DecimalPointsAreReadOnADecimalCommaMachine()
        {
            Ui.Run(() =>
            {
                CultureInfo culture = CultureInfo.CurrentCulture;
                // Cloned so the comparison below checks values, not the same array object, against
                // the table that MaterialSetup_Crystal builds again under de-DE.
                double[] crystalLAC504 = (double[])MyMethodsMaterial.LAC_504_Crystal_Universal.Clone();
                try
                {
                    CultureInfo.CurrentCulture = new CultureInfo("de-DE");

                    MySettings.LoadSettings();
                    Assert.Equal(0.001, MyVariables.HistogramFixed_Floor_Minimum);
                    Assert.Equal(5.001, MyVariables.HistogramFixed_Floor_MaximumPlusone);

                    // CreateMaterial is a non-public static method taking one path string. It is
                    // found by that exact signature through reflection, so one file can be read on
                    // its own.
                    MethodInfo readMaterialFile = typeof(MyMethodsMaterial).GetMethod("CreateMaterial", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string) }, null);
                    Material crystal = (Material)readMaterialFile.Invoke(null, new object[] { Path.Combine("Materials", "Detector Cell", "NaI(Tl).csv") });
                    Assert.Equal(3.667, crystal.Density);
                    Assert.Equal(-0.00789, crystal.Geb.a);
                    // Index 80 holds the thallium share that the mixture entry below also gives:
                    // 0.20 wt% becomes 0.002.
                    Assert.Equal(0.002, crystal.Composition[80]);

                    // The crystal's tables from the element libraries, and its broadening shown and read back
                    MyMethodsMaterial.MaterialSetup_Crystal();
                    Assert.Equal(crystalLAC504, MyMethodsMaterial.LAC_504_Crystal_Universal);
                    MySettings.SetupGEBConstants();
                    Assert.Equal(-0.00789, MyVariables.GEB_a);
                    MySettings.SetupGeometry();
                    Assert.Equal(3.81, MyVariables.Cell1_Absolute_Crystal_Radius);

                    MyMethodsRadionuclides.LoadRadionuclideNamesFromCsvFiles();
                    FinalLevelEvent line = MyVariables.allRadionuclides.Single(r => r.Name == "Cs-137").DecayTypes.Single().DecayEvents[1].FinalLevelEvents.Single();
                    Assert.Equal(0.661657, line.EnergyMeV, 9);
                    Assert.Equal(0.851, line.Intensity, 9);

                    MyMethodsChemicalParse.TextboxMixtureParse(new[] { "NaI 99.8", "Tl 0.20" });
                    Assert.Equal(0.002, MyMethodsChemicalParse.EntryWt[80], 9);
                }
                finally
                {
                    // The culture must come back before the reloads, or they would run, and store
                    // their results, under de-DE.
                    CultureInfo.CurrentCulture = culture;
                    MySettings.LoadSettings();
                    MyMethodsMaterial.MaterialSetup_Crystal();
                    MyMethodsRadionuclides.LoadRadionuclideNamesFromCsvFiles();
                }
            });
        }
    }
}
