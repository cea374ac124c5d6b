/*
 * Reads a key=value settings file and applies histogram, random-generator and batch-size values,
 * with each key that is missing or fails to parse falling back to its default. It also copies
 * geometry and GEB constants from text boxes into shared variables. LoadSettings keeps offering
 * Retry or Cancel until a read succeeds or the user cancels, and Cancel applies an empty
 * dictionary. SetVariablesFromSettings runs its three getters in a fixed order, and the generator
 * getter ends by resetting the generator, which binds the sampling delegate. SetupGeometry and
 * SetupGEBConstants turn conversion failures into exceptions with readable messages for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace PELLARIA
{
    internal class MySettings
    {
        public static void LoadSettings()
        {
            // The path is resolved against the current working directory, not the executable's
            // folder, so finding the file depends on where the process was started.
            string filepath = Path.Combine(Directory.GetCurrentDirectory(), "Settings", "NORRONIA-OBDAVIO.txt");
            // The loop exits only after a successful read or after Cancel; a read error asks to
            // read again or to go on with the default settings.
            while (true)
            {
                if (File.Exists(filepath))
                {
                    // Read and parse the file
                    try
                    {
                        Dictionary<string, string> settings = new Dictionary<string, string>();
                        string[] lines = File.ReadAllLines(filepath);
                        foreach (string line in lines)
                        {
                            // A comment line needs '#' in the first column; an indented '#' line
                            // goes on to the '=' split.
                            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#"))
                                continue;

                            // Lines with no '=' or with more than one are ignored without notice,
                            // a later duplicate key overwrites an earlier one, and keys compare
                            // case-sensitively. For example, 'SettingsRandomCurrent = 3' yields
                            // key 'SettingsRandomCurrent' and value '3'.
                            string[] parts = line.Split('=');
                            if (parts.Length == 2)
                            {
                                settings[parts[0].Trim()] = parts[1].Trim();
                            }
                        }
                        // An exception thrown while applying the values also lands in the catch
                        // below.
                        SetVariablesFromSettings(settings);
                    }
                    catch (Exception ex)
                    {
                        DialogResult result = MessageBox.Show("Error reading settings file: " + ex.Message + "\n\nRetry loading the file or Cancel to use default settings?", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        if (result == DialogResult.Cancel) { HandleCancel(); break; }
                        // Retry re-reads the whole file from the start.
                        continue;
                    }
                    break;
                }
                else
                {
                    DialogResult result = MessageBox.Show("Settings file not found. Retry loading the file or Cancel to use default settings?",
                        "File Not Found",
                        MessageBoxButtons.RetryCancel,
                        MessageBoxIcon.Warning);
                    // Retry loops back to the existence check, so a file added in the meantime is
                    // read.
                    if (result == DialogResult.Cancel) { HandleCancel(); break; }
                }
            }
            // With no keys supplied, every getter falls back to its default.
            void HandleCancel() => SetVariablesFromSettings(new Dictionary<string, string>());
        }

        /// <summary>
        /// The getters read their own keys independently. Because the histogram setup and the
        /// generator reset run inside them, applying settings always rebuilds both.
        /// </summary>
        private static void SetVariablesFromSettings(Dictionary<string, string> settings)
        {
            GetHistogramVariables(settings);
            GetPseudoRandomNumberGenerator(settings);
            GetMCBatch(settings);
        }

        private static void GetHistogramVariables(Dictionary<string, string> settings)
        {
            // Retrieve and parse expected settings
            string valueString;
            Double valueDouble;

            // The file writes numbers with a decimal point, whatever the machine's culture.
            MyVariables.HistogramFixed_Floor_Minimum = settings.TryGetValue("HistogramFixed_Floor_Minimum", out valueString) && Double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out valueDouble) ? valueDouble :
                0.001; // Output 0.001 default

            MyVariables.HistogramFixed_Floor_MaximumPlusone = settings.TryGetValue("HistogramFixed_Floor_MaximumPlusone", out valueString) && Double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out valueDouble) ? valueDouble :
                5.001; // Output 5.001 default

            int valueInt;
            // This uses the current culture's integer parsing, so any text that is not a whole
            // number in int range falls back to 5000.
            MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax = settings.TryGetValue("HistogramFixed_NumberOfBucketsAndFloorMax", out valueString) && int.TryParse(valueString, out valueInt) ?
                valueInt : 5000; // Output 5000 default

            // Setup histogram
            MyTallyHistogram.SetupHistogramAndLinearFloor();
        }

        private static void GetPseudoRandomNumberGenerator(Dictionary<string, string> settings)
        {
            string valueString;
            Int32 valueInt;

            // File codes 1 to 4 map to enum values 0 to 3. A value of 0, any other integer, a
            // missing key or unparsable text selects XorShift64. For example, '1' selects
            // Setting1_MersenneTwister.
            if (settings.TryGetValue("SettingsRandomCurrent", out valueString) && Int32.TryParse(valueString, out valueInt))
            {
                switch (valueInt)
                {
                    case 1: MyMethodsRandomSampling.SettingsRandomCurrent = MyMethodsRandomSampling.SettingsRandom.Setting1_MersenneTwister; break;
                    case 2: MyMethodsRandomSampling.SettingsRandomCurrent = MyMethodsRandomSampling.SettingsRandom.Setting2_XorShift64; break;
                    case 3: MyMethodsRandomSampling.SettingsRandomCurrent = MyMethodsRandomSampling.SettingsRandom.Setting3_ModifiedKnuths; break;
                    case 4: MyMethodsRandomSampling.SettingsRandomCurrent = MyMethodsRandomSampling.SettingsRandom.Setting4_Lehmer48Bit; break;
                    default: MyMethodsRandomSampling.SettingsRandomCurrent = MyMethodsRandomSampling.SettingsRandom.Setting2_XorShift64; break;
                }
            }
            else MyMethodsRandomSampling.SettingsRandomCurrent = MyMethodsRandomSampling.SettingsRandom.Setting2_XorShift64;

            // This rebuilds the selected generator from the seed and binds the sampling delegate,
            // so sampling uses the new choice from its first number.
            MyMethodsRandomSampling.RandomReset();
        }

        public static void GetMCBatch(Dictionary<string, string> settings)
        {
            string valueString;
            int valueInt;
            // Both sizes default to 1,000. The display size parses as int and accepts a negative
            // value, while the spectrum size parses as ulong, so a negative value there fails and
            // falls back.
            MyVariables.BatchSize_PD = settings.TryGetValue("BatchSize_ForParticleDisplay", out valueString) && int.TryParse(valueString, out valueInt) ? valueInt : 1_000;
            ulong valueULong;
            MyVariables.BatchSizeDecays_H = settings.TryGetValue("BatchSize_ForPulseHeightSpectrum", out valueString) && ulong.TryParse(valueString, out valueULong) ? valueULong : 1_000;
        }

        public static void SetupMCBatchDynamic_PD()
        {
            // With whole-number values, this splits NPS_PD into full batches plus a remainder:
            // 2,500 with a batch size of 1,000 gives 2 batches and 500 left over. For integer
            // types, a batch size of 0 throws.
            MyVariables.BatchesPerRun_PD = MyVariables.NPS_PD / MyVariables.BatchSize_PD;
            MyVariables.BatchRemainder_PD = MyVariables.NPS_PD - MyVariables.BatchesPerRun_PD * MyVariables.BatchSize_PD;
        }

        /// <summary>
        /// The geometry text boxes are read with the invariant culture, the two diameters are
        /// halved into radii, the values are checked, and then the vertical positions are derived.
        /// Failed checks throw a plain Exception with a message. FormatException and
        /// OverflowException are rethrown the same way, and other exceptions pass through
        /// unchanged. A failed check leaves the new radii and heights assigned but keeps the y
        /// positions from the previous call.
        /// </summary>
        public static void SetupGeometry()
        {
            try
            {
                // Update shared X variables from Controls, used by both main threads and particle tranport method
                MyVariables.Cell1_Absolute_Crystal_Radius = Convert.ToDouble(MyControls.TextBox_CrystalDiameter.Text, CultureInfo.InvariantCulture) * 0.5;
                MyVariables.Cell1_Absolute_Crystal_Height = Convert.ToDouble(MyControls.TextBox_CrystalHeight.Text, CultureInfo.InvariantCulture);

                MyVariables.Cell2_Absolute_TopAl_Height = Convert.ToDouble(MyControls.TextBoxTopAluminumThickness.Text, CultureInfo.InvariantCulture);
                MyVariables.SourceRadius = Convert.ToDouble(MyControls.TextBoxSourceDiameter.Text, CultureInfo.InvariantCulture) * 0.5;

                // check geometry
                if (MyVariables.SourceRadius > MyVariables.Cell1_Absolute_Crystal_Radius)
                    throw new Exception("Source radius must not exceed crystal radius.");

                if (MyVariables.Cell1_Absolute_Crystal_Radius <= 0.0)
                    throw new Exception("Total geometry radius must be greater than zero.");

                // This passes when either height is positive, so a zero aluminium thickness or a
                // zero crystal height alone is accepted.
                if (MyVariables.Cell1_Absolute_Crystal_Height <= 0.0 && MyVariables.Cell2_Absolute_TopAl_Height <= 0.0)
                    throw new Exception("Total geometry height must be greater than zero.");

                // Positions run downward from the entered distance: a distance of 1, aluminium 0.1
                // and crystal 5 give aluminium top −1, crystal top −1.1 and crystal bottom −6.1.
                MyVariables.Cell2_Relative_TopAl_y_top = -Convert.ToDouble(MyControls.TextBox_DetectorSource_DistanceY.Text, CultureInfo.InvariantCulture);
                MyVariables.Cell1_Relative_Crystal_y_top = MyVariables.Cell2_Relative_TopAl_y_top - MyVariables.Cell2_Absolute_TopAl_Height;
                MyVariables.Cell1_Relative_Crystal_y_bottom = MyVariables.Cell1_Relative_Crystal_y_top - MyVariables.Cell1_Absolute_Crystal_Height;

                MyVariables.Cell1_Crystal_RadiusSquared = MyVariables.Cell1_Absolute_Crystal_Radius * MyVariables.Cell1_Absolute_Crystal_Radius;
            }
            catch (FormatException)
            {
                throw new Exception("One or more entries in the geometry text boxes could not be converted to a number.");
            }
            catch (OverflowException)
            {
                throw new Exception("One or more entries in the geometry text boxes are too large to be represented as a number.");
            }
        }

        /// <summary>
        /// The three constants are read with the invariant culture and no range check, and
        /// conversion failures become plain Exceptions with a message. A failure on a later box
        /// leaves the earlier constants already updated.
        /// </summary>
        public static void SetupGEBConstants()
        {
            try
            {
                MyVariables.GEB_a = Convert.ToDouble(MyControls.TextBox_GEB_a.Text, CultureInfo.InvariantCulture);
                MyVariables.GEB_b = Convert.ToDouble(MyControls.TextBox_GEB_b.Text, CultureInfo.InvariantCulture);
                MyVariables.GEB_c = Convert.ToDouble(MyControls.TextBox_GEB_c.Text, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new Exception("One or more entries in the GEB constants text boxes could not be converted to a number.");
            }
            catch (OverflowException)
            {
                throw new Exception("One or more entries in the GEB constants text boxes are too large to be represented as a number.");
            }
        }
    }
}
