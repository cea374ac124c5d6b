/*
 * Provides desktop helpers: a timer shown in a message box, a CSV export, a header for exported
 * files, row-wise concatenation of jagged arrays, and KeyPress filters for text boxes. The CSV
 * export writes the active radionuclides' decay lines followed by the tallied spectrum. StartTimer
 * and StopTimer work as a pair on one static stopwatch, and StopTimer shows the time and then
 * zeroes it, so each pair measures from zero. The export reads shared decay and histogram data,
 * builds all lines in memory, and writes them in one call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PELLARIA
{
    internal class MyMethodsSystem
    {
        /// <summary>
        /// The stopwatch is static and shared, so a Start without a matching StopTimer keeps
        /// accumulating into the next measurement.
        /// </summary>
        public static Stopwatch stopWatch = new Stopwatch();
        public static void StartTimer()
        {
            stopWatch.Start();
        }
        public static void StopTimer()
        {
            stopWatch.Stop();
            MessageBox.Show(stopWatch.Elapsed.ToString());
            // The reset happens after the time is shown, so the next StartTimer counts from zero.
            stopWatch.Reset();
            return;
        }

        /// <summary>
        /// The user picks a path, with the suggested name plus .csv. Any exception from deleting,
        /// formatting or writing is caught and shown, so nothing reaches the caller, and Cancel in
        /// the dialog does nothing.
        /// </summary>
        public static void ExportDataToCSV(string filenameCSV)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV (*.csv)|*.csv";
            saveFileDialog.FileName = filenameCSV + ".csv";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // If the existing file is locked, the delete throws, the catch reports it, and
                    // nothing is written.
                    if (File.Exists(saveFileDialog.FileName))
                        File.Delete(saveFileDialog.FileName);

                    // Data rows have ten fields, the sixth a literal '|' between the simulated
                    // results and the decay data. The header string holds embedded '\n'
                    // characters, so it spans several lines in the file.
                    List<string> csvLines = new List<string>
                        {
                            ExportSoftwareHeader("Pulse Height Spectrum"),
                            "...............................................................................................................,,,,,...............................................................................................................",
                            "SIMULATED DECAY RESULTS,,,,,,DECAY DATA",
                            "...............................................................................................................,,,,,...............................................................................................................",
                            "Radionuclide,Activity (kBq),Total decays simulated,Energy (keV),No. of gammas emitted,|,Intensity (%),Initial level,Final level, Decay type",
                            ""
                        };
                    // Populate radionuclide data
                    foreach (Radionuclide radionuclide in MyVariables.activeRadionuclides)
                    {
                        bool isFirstLine = true; // Ensure radionuclide name only appears once
                        foreach (DecayType decayType in radionuclide.DecayTypes)
                        {
                            foreach (DecayEvent dEvent in decayType.DecayEvents)
                            {
                                // Null entries in DecayEvents are skipped instead of failing the
                                // export.
                                if (dEvent != null)
                                {
                                    foreach (var finalEvent in dEvent.FinalLevelEvents)
                                    {
                                        // These convert MeV to keV and a fraction to percent, so
                                        // 1.5 MeV and intensity 0.25 become 1500 and 25.
                                        double energy_keV = finalEvent.EnergyMeV * 1000;
                                        ulong photonEmissions = finalEvent.PhotonEmissions;
                                        double intensity_percentage = finalEvent.Intensity * 100;
                                        int initialLevel = dEvent.InitialLevel;
                                        int finalLevel = finalEvent.FinalLevel;
                                        string gammaDecaytype = decayType.Name;
                                        if (isFirstLine)
                                        {
                                            // Decimal values use the invariant culture, so a comma
                                            // decimal separator cannot add an extra column.
                                            csvLines.Add(String.Format("{0},{1},{2},{3},{4},|,{5},{6},{7},{8}",
                                                       radionuclide.Name, radionuclide.Activity.InKBq.ToString(CultureInfo.InvariantCulture), radionuclide.Decays,
                                                       energy_keV.ToString(CultureInfo.InvariantCulture), photonEmissions, intensity_percentage.ToString(CultureInfo.InvariantCulture), initialLevel, finalLevel, gammaDecaytype));
                                            isFirstLine = false; // Mark as processed
                                        }
                                        else
                                        {
                                            // Later rows leave the first three fields empty, so
                                            // energy stays in the fourth column under its heading.
                                            csvLines.Add(String.Format(",,,{0},{1},|,{2},{3},{4},{5}",
                                                        energy_keV.ToString(CultureInfo.InvariantCulture), photonEmissions, intensity_percentage.ToString(CultureInfo.InvariantCulture), initialLevel, finalLevel, gammaDecaytype));
                                        }
                                    }
                                }
                            }
                        }
                        // A blank line closes each radionuclide's block, even one that produced no
                        // rows.
                        csvLines.Add("");
                    }

                    csvLines.Add("");
                    csvLines.Add("...............................................................................................................");
                    csvLines.Add("SPECTRUM");
                    csvLines.Add("...............................................................................................................");
                    csvLines.Add("Energy (MeV),Counts");

                    // Populate spectrum data
                    for (int i = 0; i < MyVariables.HistogramFixed_Floor.Count; i++)
                    {
                        // Floor and Spectrum are paired by index, and the loop length comes from
                        // Floor, so Spectrum must be at least as long.
                        double energy = MyVariables.HistogramFixed_Floor[i];
                        int counts = MyVariables.HistogramFixed_Spectrum[i];
                        csvLines.Add(string.Format("{0},{1}", energy.ToString(CultureInfo.InvariantCulture), counts));
                    }

                    // Write to file
                    File.WriteAllLines(saveFileDialog.FileName, csvLines, System.Text.Encoding.UTF8);

                    MessageBox.Show("Data exported successfully!", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"An error occurred while exporting the file:\n{ex.Message}", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The string uses '\n' line breaks: a dotted rule, the software line, the local time of
        /// the call in 24-hour form, the given data type, and a closing rule.
        /// </summary>
        public static string ExportSoftwareHeader(string dataType)
        {
            return
                "..............................................................\n" +
                "Software: P-TReCK-OBDAVIO Version 1.1.11" + "\n" +
                $"Generated on: {DateTime.Now:yyyy-MM-dd HH:mm:ss}" + "\n" +
                "Data type: " + dataType +"\n" +
                "..............................................................";
        }

        /// <summary>
        /// Each row of B is appended to the same-index row of A, A's rows are replaced with new
        /// arrays, and A itself is returned, so the caller's A changes. B needs at least A.Length
        /// rows, and extra rows are ignored. For example, A = [[1,2],[3]] and B = [[4],[5,6]] give
        /// [[1,2,4],[3,5,6]].
        /// </summary>
        public static double[][] ConcatenateJaggedArray(double[][] A, double[][] B)
        {
            for (int i = 0; i < A.Length; i++)
                A[i] = A[i].Concat(B[i]).ToArray();
            return A;
        }

        /// <summary>
        /// Restrict textbox entries to positive decimal numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextboxKeyLimitToDecimalPositive(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace, digits and '.' pass, and any other key is swallowed
            // by setting Handled. Each key is judged alone, so the filter does not limit how many
            // '.' the text ends up with.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Restrict textbox entries to decimal numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextboxKeyLimitToDecimal(object sender, KeyPressEventArgs e)
        {
            // This also lets '-' through, at any position in the text.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Restrict textbox entries to numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextboxKeyLimitToNumbers(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys pass, so no sign or decimal point can be typed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
