/*
 * Builds radionuclide decay data from the CSV files in a Radionuclides folder beside the
 * executable, lets the user choose radionuclides and activities in a grid, and samples photon
 * emissions from that data by Monte Carlo. Loading turns each CSV row into a transition from an
 * initial level to a final level under a named decay type, then derives each level's direct
 * probability and each transition's branching share. Before sampling, grid activities are summed
 * per radionuclide, radionuclides with positive activity form the active list, and cumulative
 * shares are built for radionuclides, levels and transitions. MonteCarloGeneration reads those
 * cumulative values, so UpdateAllRadionuclideActivitiesFromDataGridView and
 * UpdateActiveRadionuclides must run first, and ResetAllRadionuclideTotals zeroes the counters it
 * increments. State is shared through MyVariables and the MyControls grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace PELLARIA
{
    internal class MyMethodsRadionuclides
    {
        /// <summary>
        /// Holds the combo box selection from when the edit started, or from the last committed
        /// change, so the grid can tell when a previously empty last row gets its first
        /// radionuclide.
        /// </summary>
        private static object previousSelectedItem;

        public static void LoadRadionuclideNamesFromCsvFiles()
        {
            // The whole load repeats until it succeeds or the user picks Cancel; each attempt
            // clears the global list first, so a retry never leaves duplicate radionuclides
            // behind.
            while (true)
            {
                try
                {
                    // Combine the application's base directory with the 'Radionuclides' folder path
                    string radionuclidesFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radionuclides");

                    // Check if the folder exists
                    if (!Directory.Exists(radionuclidesFolderPath))
                    {
                        DialogResult result = MessageBox.Show($"Error: The 'Radionuclides' folder does not exist at the expected path: {radionuclidesFolderPath}.\n\nThis folder is required to load radionuclide data. Please ensure the folder exists, then click Retry to continue.", "Missing Radionuclide Data Files.", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        if (result == DialogResult.Cancel)
                        {
                            // Application.Exit only asks the message loops to close and then
                            // returns, so the return below is what actually stops loading.
                            Application.Exit();
                            return; // Exit the loop
                        }
                        continue; // Retry loading
                    }

                    // Get the paths of all .csv files in the directory
                    string[] csvFiles = Directory.GetFiles(radionuclidesFolderPath, "*.csv");

                    // Clear the existing list of radionuclides
                    MyVariables.allRadionuclides.Clear();

                    // Each CSV file becomes one radionuclide named after the file, and the files
                    // are handled in the order Directory.GetFiles returns them.
                    foreach (string filePath in csvFiles)
                    {
                        // Extract the file name without extension
                        string fileName = Path.GetFileNameWithoutExtension(filePath);

                        // Initialize a new Radionuclide object with the extracted name
                        Radionuclide radionuclide = new Radionuclide
                        {
                            Name = fileName,
                            DecayTypes = new List<DecayType>()
                        };

                        List<string[]> csvData;
                        try
                        {
                            // Attempt to read the CSV file
                            csvData = ReadCsvFile(filePath);
                        }
                        catch (Exception readEx)
                        {
                            // Both Retry and Cancel stop work on this file; Retry moves on to the
                            // next file, and this radionuclide is never added to the list.
                            DialogResult result = MessageBox.Show($"Error reading the CSV file '{fileName}': {readEx.Message}\n\nPlease check the file format or contents, then click Retry to continue loading.\n\nWould you like to retry or exit the application?", "CSV Read Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            if (result == DialogResult.Cancel)
                            {
                                Application.Exit();
                                return; // Exit both the method and loop
                            }
                            continue; // Skip this file and continue with the next one
                        }

                        // Process each line in the CSV data
                        foreach (string[] values in csvData)
                        {
                            // A row counts as the header only when its first field is exactly this
                            // text, with no spaces around it.
                            if (values[0] == "Energy [keV]")
                            {
                                continue; // Skip the header row
                            }

                            try
                            {
                                // Attempt to process each line
                                ProcessLine(values, radionuclide);
                            }
                            catch (Exception processEx)
                            {
                                // On Retry only the failing row is dropped; the remaining rows of
                                // the same file are still processed and the radionuclide is still
                                // added.
                                DialogResult result = MessageBox.Show($"Error processing data from '{fileName}': {processEx.Message}\n\nPlease check the data format, then click Retry to continue loading.\n\nWould you like to retry or exit the application?", "Data Processing Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                                if (result == DialogResult.Cancel)
                                {
                                    Application.Exit();
                                    return; // Exit both the method and loop
                                }
                            }
                        }

                        // Add the radionuclide to the global list
                        MyVariables.allRadionuclides.Add(radionuclide);
                    }

                    // Perform post-processing calculations
                    CalculateProbabilityLevels();

                    // Success breaks out of the loop
                    break;
                }
                catch (Exception ex)
                {
                    // Catches failures outside the per-file handlers, such as listing the folder
                    // or the probability pass; Retry restarts from the folder check.
                    DialogResult result = MessageBox.Show($"An unexpected error occurred: {ex.Message}\n\nWould you like to retry or exit the application?", "Unexpected Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                    if (result == DialogResult.Cancel)
                    {
                        Application.Exit();
                        return; // Exit the method
                    }
                    // Retry the load process
                }
            }
        }
        /// <summary>
        /// Reads every line, including the header, and splits it at each comma with no handling of
        /// quotes or surrounding spaces. FileShare.ReadWrite lets the file open even while another
        /// process has it open for writing.
        /// </summary>
        private static List<string[]> ReadCsvFile(string filePath)
        {
            List<string[]> list = new List<string[]>();

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] values = line.Split(',');
                    list.Add(values);
                }
            }

            return list;
        }
        /// <summary>
        /// Expects at least five fields: energy in keV, intensity in percent, initial level, final
        /// level and decay type name. A short row or non-numeric text throws, and the caller shows
        /// the Retry prompt.
        /// </summary>
        private static void ProcessLine(string[] values, Radionuclide radionuclide)
        {
            // Decay types are matched by exact name, so rows with the same name in column five
            // share one DecayType.
            DecayType decayType = radionuclide.DecayTypes.FirstOrDefault(dt => dt.Name == values[4]);
            if (decayType == null)
            {
                decayType = new DecayType
                {
                    Name = values[4],
                    DecayEvents = new List<DecayEvent>()
                };
                radionuclide.DecayTypes.Add(decayType);
            }

            // Finds an existing level by InitialLevel so that every transition leaving the same
            // level lands in one DecayEvent.
            DecayEvent decayEvent = decayType.DecayEvents.FirstOrDefault(de => de != null && de.InitialLevel == int.Parse(values[2]));
            if (decayEvent == null)
            {
                decayEvent = new DecayEvent
                {
                    InitialLevel = int.Parse(values[2]),
                    ProbabilityLevel = 0.0,
                    FinalLevelEvents = new List<FinalLevelEvent>()
                };
                // Grows the list with null slots at its end so that position InitialLevel exists
                // and every entry already in it keeps its position, which is its InitialLevel.
                // Unfilled slots hold null, which is why every loop over DecayEvents checks for
                // null.
                if (decayType.DecayEvents.Count <= decayEvent.InitialLevel)
                {
                    List<DecayEvent> list = new List<DecayEvent>(decayType.DecayEvents);
                    // For example, with Count 3 and InitialLevel 5 the list gains 5 + 1 - 3 = 3
                    // null slots, so Count becomes 6 and index 5 exists.
                    list.AddRange(new DecayEvent[decayEvent.InitialLevel + 1 - decayType.DecayEvents.Count]);
                    decayType.DecayEvents = list;
                }

                // Places the level at the index equal to its InitialLevel, which
                // CalculateProbabilityLevels relies on when it walks the list by index.
                decayType.DecayEvents[decayEvent.InitialLevel] = decayEvent;
            }

            // For example, 1173.2 keV and 99.85 % become 1.1732 MeV and 0.9985. The files write
            // numbers with a decimal point, whatever the machine's culture.
            double energyMeV = double.Parse(values[0], CultureInfo.InvariantCulture) * 0.001;
            // The converted energy is kept with the MeV value because
            // UpdateRadionuclideEnergiesAndEmissions_ParticleDisplay reads EnergyMeVpermc, while
            // the histogram methods read EnergyMeV.
            double energyMeVpermc = MyMethodsPhysicsConversions.Energy_to_Energymc(energyMeV);
            double intensity = double.Parse(values[1], CultureInfo.InvariantCulture) / 100.0;

            decayEvent.FinalLevelEvents.Add(new FinalLevelEvent
            {
                FinalLevel = int.Parse(values[3]),
                Intensity = intensity,
                ProbabilityLevel = 0.0,
                EnergyMeV = energyMeV,
                EnergyMeVpermc = energyMeVpermc
            });

            // Recomputed after every added transition, so once the file is read the level's
            // Intensity is the sum of all transitions leaving it.
            decayEvent.Intensity = decayEvent.FinalLevelEvents.Sum((FinalLevelEvent fle) => fle.Intensity);
        }
        /// <summary>
        /// Must run after every file is loaded, because feeding into a level comes from transitions
        /// stored under other levels of the same decay type.
        /// </summary>
        private static void CalculateProbabilityLevels()
        {
            foreach (Radionuclide radionuclide in MyVariables.allRadionuclides)
            {
                foreach (DecayType decayType in radionuclide.DecayTypes)
                {
                    // Starts at index 1, so a level stored at index 0 keeps the ProbabilityLevel
                    // of 0 set in ProcessLine, and so do its transitions.
                    for (int i = 1; i < decayType.DecayEvents.Count; i++)
                    {
                        DecayEvent decayEvent = decayType.DecayEvents[i];
                        if (decayEvent != null)
                        {
                            double feedingIntensity = 0.0;
                            // Sums the intensity of transitions from this level or any higher
                            // index that end on this level; only levels above can feed it through
                            // the cascade.
                            for (int j = i; j < decayType.DecayEvents.Count; j++)
                            {
                                DecayEvent feedingEvent = decayType.DecayEvents[j];
                                if (feedingEvent != null)
                                {
                                    foreach (FinalLevelEvent finalLevelEvent in feedingEvent.FinalLevelEvents)
                                    {
                                        if (finalLevelEvent.FinalLevel == decayEvent.InitialLevel)
                                        {
                                            feedingIntensity += finalLevelEvent.Intensity;
                                        }
                                    }
                                }
                            }

                            // Direct population is outgoing minus incoming intensity. For example,
                            // a level emitting 0.9 in total and fed by 0.3 from above gets 0.6.
                            decayEvent.ProbabilityLevel = decayEvent.Intensity - feedingIntensity;
                            double outgoingIntensity = decayEvent.FinalLevelEvents.Sum((FinalLevelEvent fle) => fle.Intensity);
                            foreach (FinalLevelEvent branch in decayEvent.FinalLevelEvents)
                            {
                                // Each transition's share of its level's total outgoing intensity;
                                // left alone these shares sum to 1.
                                branch.ProbabilityLevel = branch.Intensity / outgoingIntensity;
                                if (decayEvent.ProbabilityLevel < 0.0)
                                {
                                    // When feeding exceeds outgoing intensity, the shares are
                                    // scaled by Intensity over (Intensity + deficit). For example,
                                    // outgoing 0.5 and feeding 0.7 give a deficit of 0.2 and a
                                    // factor of 0.5 / 0.7 ≈ 0.714, so the level's shares sum to
                                    // about 0.714.
                                    branch.ProbabilityLevel *= decayEvent.Intensity / (decayEvent.Intensity - decayEvent.ProbabilityLevel);
                                }
                            }

                            if (decayEvent.ProbabilityLevel < 0.0)
                            {
                                // The negative value is used only for the scaling above; after
                                // that the level is never chosen directly.
                                decayEvent.ProbabilityLevel = 0.0;
                            }
                        }
                    }
                }

                // Applies only to a radionuclide with this name, in any case. If its level
                // probabilities, summed over all decay types, exceed 1, each is divided by the
                // total; a total of 1.25 turns 0.5 into 0.4.
                if (string.Equals(radionuclide.Name, "In-116m", StringComparison.OrdinalIgnoreCase))
                {
                    double totalProbabilityLevel = radionuclide.DecayTypes.SelectMany((DecayType dt) => dt.DecayEvents).Where((DecayEvent de) => de != null).Sum((DecayEvent de) => de.ProbabilityLevel);
                    if (totalProbabilityLevel > 1.0)
                    {
                        foreach (DecayEvent item in radionuclide.DecayTypes.SelectMany((DecayType dt) => dt.DecayEvents).Where((DecayEvent de) => de != null))
                        {
                            item.ProbabilityLevel /= totalProbabilityLevel;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The activity text is both the DataTable column name and the name of the grid column
        /// generated from it, so cells are found by this string.
        /// </summary>
        public static class ColumnHeaders
        {
            public const string SetRadionuclides = "Set radionuclides";
            public const string ActivitykBq = "Activity (kBq)";
            public const string Delete = "Delete";
        }
        /// <summary>
        /// Run once after loading, because the combo box items come from the current list and the
        /// handlers below are attached each time it runs.
        /// </summary>
        public static void LoadDataGridView()
        {
            // Create a combobox column for the radionuclides
            var dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn
            {
                HeaderText = ColumnHeaders.SetRadionuclides,
                Name = "comboBoxColumn",
                Width = ColumnWidths.SetRadionuclides // Set custom column width from constants
            };

            foreach (var radionuclide in MyVariables.allRadionuclides)
            {
                dataGridViewComboBoxColumn.Items.Add(radionuclide.Name);
            }

            // Added before DataSource is set, so the unbound combo box column comes first and the
            // activity column generated from the DataTable comes after it.
            MyControls.DataGridViewPhotonEmission.Columns.Add(dataGridViewComboBoxColumn);

            // Bind and validate DataTable for data grid view
            var dataTable = new DataTable();
            // Use double to allow for values less than 1 kBq
            dataTable.Columns.Add(ColumnHeaders.ActivitykBq, typeof(double));
            // The first row starts at 10 kBq and its radionuclide is set just below.
            dataTable.Rows.Add(10); // Default starting value
            dataTable.Rows.Add(); // Empty row in which the user picks another radionuclide

            MyControls.DataGridViewPhotonEmission.DataSource = dataTable;

            // Set the default radionuclide selection
            string defaultRadionuclide = dataGridViewComboBoxColumn.Items.Contains("Co-60")
                ? "Co-60"
                : dataGridViewComboBoxColumn.Items[0].ToString();

            // Co-60 is the default when it was loaded; otherwise the first loaded name is used,
            // which needs at least one loaded radionuclide.
            MyControls.DataGridViewPhotonEmission.Rows[0].Cells["comboBoxColumn"].Value = defaultRadionuclide;

            // Create and add a "Delete" button column
            var btnDeleteColumn = new DataGridViewButtonColumn
            {
                HeaderText = ColumnHeaders.Delete,
                Text = "Delete",
                UseColumnTextForButtonValue = true,
                Name = "btnDeleteColumn",
                Width = ColumnWidths.Delete, // Set custom column width from constants
                DefaultCellStyle = { Padding = new Padding(1) }
            };
            MyControls.DataGridViewPhotonEmission.Columns.Add(btnDeleteColumn);

            // Configure column widths
            MyControls.DataGridViewPhotonEmission.Columns[ColumnHeaders.ActivitykBq].Width = ColumnWidths.ActivitykBq; // Use constant

            // Disable column sorting
            foreach (DataGridViewColumn column in MyControls.DataGridViewPhotonEmission.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Handle delete button clicks
            MyControls.DataGridViewPhotonEmission.CellContentClick += (s, args) =>
            {
                // Reacts only to clicks in the button column; clicks in other cells pass through.
                if (MyControls.DataGridViewPhotonEmission.Columns[args.ColumnIndex] is DataGridViewButtonColumn)
                {
                    // Keeps at least one row: the first row can be deleted only while another row
                    // exists.
                    if (args.RowIndex > 0 || dataTable.Rows.Count > 1)
                    {
                        // Moving focus away and back ends any edit in progress before the row is
                        // removed.
                        MyControls.LabelTitle.Focus();
                        MyControls.DataGridViewPhotonEmission.Focus();

                        if (args.RowIndex < dataTable.Rows.Count) // Ensure the row index is valid
                        {
                            dataTable.Rows.RemoveAt(args.RowIndex);
                        }
                    }
                }
            };

            // Handle editing control events
            MyControls.DataGridViewPhotonEmission.EditingControlShowing += (s, args) =>
            {
                // Only the radionuclide column uses a ComboBox editing control, so this skips the
                // activity text box.
                if (args.Control is ComboBox comboBox)
                {
                    previousSelectedItem = comboBox.SelectedItem;

                    comboBox.SelectionChangeCommitted += (sender, e) =>
                    {
                        // Add new row when the cell is in the last row and user selects an option
                        if (MyControls.DataGridViewPhotonEmission.CurrentCell.RowIndex == dataTable.Rows.Count - 1 &&
                            previousSelectedItem == null && comboBox.SelectedItem != null)
                        {
                            dataTable.Rows.Add(); // Add a new row when user selects something
                        }
                        previousSelectedItem = comboBox.SelectedItem;
                    };
                }
            };
        }
        /// <summary>
        /// Column widths in pixels, applied when the columns are created.
        /// </summary>
        public static class ColumnWidths
        {
            public const int SetRadionuclides = 150;
            public const int ActivitykBq = 150;
            public const int Delete = 100;
        }
        /// <summary>
        /// Rows naming the same radionuclide add their activities together. Activities are reset
        /// first so that values from an earlier run are not carried over, and every radionuclide
        /// gets an Activity object that later methods read.
        /// </summary>
        public static void UpdateAllRadionuclideActivitiesFromDataGridView()
        {
            // Reset activities to zero
            foreach (var radionuclide in MyVariables.allRadionuclides)
            {
                if (radionuclide.Activity == null)
                    radionuclide.Activity = new Activity();
                radionuclide.Activity.InKBq = 0.0;
                radionuclide.Activity.Normalized = 0.0;
                radionuclide.Activity.CumulativeNormalized = 0.0;
            }

            // Sum up activities from the data grid view
            foreach (DataGridViewRow item in MyControls.DataGridViewPhotonEmission.Rows)
            {
                // Blank activity cells are skipped without error, even when a radionuclide is
                // selected in that row.
                if (item.IsNewRow || item.Cells[ColumnHeaders.ActivitykBq].Value == null || string.IsNullOrEmpty(item.Cells[ColumnHeaders.ActivitykBq].Value.ToString()))
                {
                    continue; // Skip the "new row" item or null/empty values
                }

                // Parsed with the current culture, so the accepted decimal separator follows the
                // machine's settings. The throws below are meant for the caller to report.
                if (!double.TryParse(item.Cells[ColumnHeaders.ActivitykBq].Value.ToString(), out double activity))
                {
                    throw new Exception("Activity value is not a valid double.");
                }

                if (activity < 0.0)
                {
                    throw new Exception("Activity value cannot be negative.");
                }

                if (activity > double.MaxValue)
                {
                    throw new Exception("Activity value is too large.");
                }

                if (item.Cells["comboBoxColumn"].Value == null)
                {
                    throw new Exception("No radionuclide selected.");
                }

                string radionuclideName = item.Cells["comboBoxColumn"].Value.ToString();
                // A selected name with no matching radionuclide is ignored, and that row adds
                // nothing.
                Radionuclide radionuclide = MyVariables.allRadionuclides.FirstOrDefault(r => r.Name == radionuclideName);
                if (radionuclide != null)
                {
                    radionuclide.Activity.InKBq += activity; // Add activity to the current value
                }
            }
        }

        /// <summary>
        /// Requires UpdateAllRadionuclideActivitiesFromDataGridView first, since it reads each
        /// radionuclide's Activity. It throws when nothing is active, so MonteCarloGeneration never
        /// runs with an empty active list.
        /// </summary>
        public static void UpdateActiveRadionuclides()
        {
            MyVariables.activeRadionuclides = MyVariables.allRadionuclides.Where(r => r.Activity.InKBq > 0.0).ToList();
            MyVariables.totalActivitykBq = MyVariables.activeRadionuclides.Sum((Radionuclide r) => r.Activity.InKBq);

            // If no activity entered, do not proceed with the rest of the code
            if (MyVariables.totalActivitykBq == 0.0)
            {
                throw new Exception("No nuclide activity is entered or the total activity is zero.");
            }
            // Running shares become sampling thresholds. For example, 30 kBq and 10 kBq give
            // shares 0.75 and 0.25 and cumulative values 0.75 and 1.0.
            double cumulativeShare = 0.0;

            foreach (Radionuclide activeRadionuclide in MyVariables.activeRadionuclides)
            {
                double share = activeRadionuclide.Activity.InKBq / MyVariables.totalActivitykBq;
                cumulativeShare += share;
                activeRadionuclide.Activity.Normalized = share;
                activeRadionuclide.Activity.CumulativeNormalized = cumulativeShare;

                // Not reset between decay types, so level thresholds keep rising across all decay
                // types of one radionuclide. MonteCarloGeneration's single random number over
                // those types depends on this.
                double levelCumulative = 0.0;
                foreach (DecayType decayType in activeRadionuclide.DecayTypes)
                {
                    foreach (DecayEvent item in decayType.DecayEvents)
                    {
                        if (item != null)
                        {
                            levelCumulative += item.ProbabilityLevel;
                            item.ProbabilityLevelCumulative = levelCumulative;

                            // Reset for each level, so each level's transition thresholds run from
                            // its first share up to at most 1.
                            double branchCumulative = 0.0;
                            foreach (FinalLevelEvent finalLevelEvent in item.FinalLevelEvents)
                            {
                                branchCumulative += finalLevelEvent.ProbabilityLevel;
                                finalLevelEvent.ProbabilityLevelCumulative = branchCumulative;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a discrete energy distribution: ao_multiline[0] holds every transition's
        /// EnergyMeVpermc and ao_multiline[1] the matching running share of intensity times
        /// activity, ending near 1.
        /// </summary>
        public static void UpdateRadionuclideEnergiesAndEmissions_ParticleDisplay()
        {
            List<double> energies = new List<double>();
            List<double> weights = new List<double>();

            foreach (Radionuclide activeRadionuclide in MyVariables.activeRadionuclides)
            {
                foreach (DecayType decayType in activeRadionuclide.DecayTypes)
                {
                    foreach (DecayEvent item in decayType.DecayEvents)
                    {
                        if (item != null)
                        {
                            foreach (FinalLevelEvent finalLevelEvent in item.FinalLevelEvents)
                            {
                                energies.Add(finalLevelEvent.EnergyMeVpermc);
                                // Weights use raw intensity times kBq, not the branching shares,
                                // so each transition counts in proportion to its listed emission
                                // rate.
                                weights.Add(finalLevelEvent.Intensity * activeRadionuclide.Activity.InKBq);
                            }
                        }
                    }
                }
            }

            double[] energyArray = energies.ToArray();
            double[] cumulativeShareArray = weights.ToArray();
            double totalWeight = cumulativeShareArray.Sum();
            double cumulativeShare = 0.0;

            for (int i = 0; i < cumulativeShareArray.Length; i++)
            {
                // For example, weights 3 and 1 give a total of 4 and running shares 0.75 and 1.0.
                cumulativeShare += cumulativeShareArray[i] / totalWeight;
                cumulativeShareArray[i] = cumulativeShare;
            }

            MyVariables.ao_multiline = new double[2][] { energyArray, cumulativeShareArray };
        }
        /// <summary>
        /// Sets Eo_Max to the highest transition energy with intensity at least 0.05, which is 5 %
        /// since intensities were divided by 100. If no transition qualifies it falls back to the
        /// highest energy overall, and with no transitions at all it stays double.MinValue.
        /// </summary>
        public static void GetMaximumEnergyOfActiveRadionuclides_Histogram()
        {
            double minimumIntensity = 0.05;
            double highestEnergy = double.MinValue;
            double highestEnergyAboveMinimumIntensity = double.MinValue;

            foreach (Radionuclide activeRadionuclide in MyVariables.activeRadionuclides)
            {
                foreach (DecayType decayType in activeRadionuclide.DecayTypes)
                {
                    foreach (DecayEvent item in decayType.DecayEvents)
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        foreach (FinalLevelEvent finalLevelEvent in item.FinalLevelEvents)
                        {
                            if (finalLevelEvent.EnergyMeV > highestEnergy)
                            {
                                highestEnergy = finalLevelEvent.EnergyMeV;
                            }

                            if (finalLevelEvent.EnergyMeV > highestEnergyAboveMinimumIntensity && finalLevelEvent.Intensity >= minimumIntensity)
                            {
                                highestEnergyAboveMinimumIntensity = finalLevelEvent.EnergyMeV;
                            }
                        }
                    }
                }
            }

            if (highestEnergyAboveMinimumIntensity == double.MinValue)
            {
                highestEnergyAboveMinimumIntensity = highestEnergy;
            }

            MyVariables.Eo_Max = highestEnergyAboveMinimumIntensity;
        }

        /// <summary>
        /// Sets Eo_AutoROI_Center to the energy of the transition with the largest intensity times
        /// activity. The strict comparison keeps the first one found on ties, and with no
        /// transitions the value stays double.MinValue.
        /// </summary>
        public static void GetMostEmittedEnergyOfActiveRadionuclides_Histogram()
        {
            double result = double.MinValue;
            double largestEmission = double.MinValue;

            foreach (Radionuclide activeRadionuclide in MyVariables.activeRadionuclides)
            {
                foreach (DecayType decayType in activeRadionuclide.DecayTypes)
                {
                    foreach (DecayEvent item in decayType.DecayEvents)
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        foreach (FinalLevelEvent finalLevelEvent in item.FinalLevelEvents)
                        {
                            double emission = finalLevelEvent.Intensity * activeRadionuclide.Activity.InKBq;
                            if (emission > largestEmission)
                            {
                                result = finalLevelEvent.EnergyMeV;
                                largestEmission = emission;
                            }
                        }
                    }
                }
            }

            MyVariables.Eo_AutoROI_Center = result;
        }
        /// <summary>
        /// Clears the counters for every loaded radionuclide, not just the active ones, so a later
        /// choice of active radionuclides starts from zero.
        /// </summary>
        public static void ResetAllRadionuclideTotals()
        {
            foreach (Radionuclide radionuclide in MyVariables.allRadionuclides)
            {
                radionuclide.Decays = 0uL;
                radionuclide.PhotonEmissions = 0uL;
                foreach (DecayType decayType in radionuclide.DecayTypes)
                {
                    foreach (DecayEvent item in decayType.DecayEvents)
                    {
                        if (item != null)
                        {
                            foreach (FinalLevelEvent finalLevelEvent in item.FinalLevelEvents)
                            {
                                finalLevelEvent.PhotonEmissions = 0uL;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts only active radionuclides, so emissions recorded for a radionuclide that has
        /// since become inactive are left out.
        /// </summary>
        public static ulong TotalPhotonEmissions()
        {
            ulong total = 0uL;
            foreach (Radionuclide activeRadionuclide in MyVariables.activeRadionuclides)
            {
                total += activeRadionuclide.PhotonEmissions;
            }

            return total;
        }
        /// <summary>
        /// Each trial picks a radionuclide, then one level, then follows the cascade, counting one
        /// photon per transition taken; the counts add to any earlier totals until
        /// ResetAllRadionuclideTotals clears them.
        /// </summary>
        public static void MonteCarloGeneration(int MonteCarloTrials)
        {
            double[] cumulativeShares = MyVariables.activeRadionuclides
                .Select(r => r.Activity.CumulativeNormalized)
                .ToArray();

            for (int i = 0; i < MonteCarloTrials; i++)
            {
                double randomNumberForRadionuclide = MyMethodsRandomSampling.RandomNextDouble();
                // Picks the first radionuclide whose cumulative share reaches the random number;
                // with 0.75 and 1.0, a draw of 0.8 gives index 1. A draw above the last value,
                // possible through rounding, gives -1 and the trial counts nothing.
                int radionuclideIndex = Array.FindIndex(cumulativeShares, (double x) => randomNumberForRadionuclide <= x);
                if (radionuclideIndex == -1)
                {
                    continue;
                }

                Radionuclide radionuclide = MyVariables.activeRadionuclides[radionuclideIndex];
                double randomNumberForDecayEvent = MyMethodsRandomSampling.RandomNextDouble();
                // Counted before a level is chosen, so a decay is recorded even when no level
                // matches.
                radionuclide.Decays++;
                for (int j = 0; j < radionuclide.DecayTypes.Count; j++)
                {
                    DecayType decayType = radionuclide.DecayTypes[j];
                    // Because level thresholds keep rising across decay types, a draw above every
                    // threshold of one type matches nothing there and the search continues to the
                    // next type.
                    DecayEvent decayEvent = decayType.DecayEvents.FirstOrDefault(de => de != null && randomNumberForDecayEvent <= de.ProbabilityLevelCumulative);
                    if (decayEvent == null)
                    {
                        continue;
                    }

                    double randomNumberForFinalLevelEvent = MyMethodsRandomSampling.RandomNextDouble();
                    // Branch shares of a level can sum to less than 1 after scaling, so a draw
                    // above the last threshold picks no transition and the cascade ends with
                    // nothing counted.
                    FinalLevelEvent finalLevelEvent = decayEvent.FinalLevelEvents.FirstOrDefault((FinalLevelEvent fle) => randomNumberForFinalLevelEvent <= fle.ProbabilityLevelCumulative);
                    while (finalLevelEvent != null)
                    {
                        finalLevelEvent.PhotonEmissions++;
                        radionuclide.PhotonEmissions++;
                        // Moves to the level whose InitialLevel equals the transition's final
                        // level, searching only within the same decay type; when none exists the
                        // cascade ends.
                        decayEvent = decayType.DecayEvents.FirstOrDefault((DecayEvent de) => de != null && de.InitialLevel == finalLevelEvent.FinalLevel);
                        randomNumberForFinalLevelEvent = MyMethodsRandomSampling.RandomNextDouble();
                        finalLevelEvent = ((decayEvent != null) ? decayEvent.FinalLevelEvents.FirstOrDefault((FinalLevelEvent fle) => randomNumberForFinalLevelEvent <= fle.ProbabilityLevelCumulative) : null);
                    }

                    // Only one decay type is sampled per trial: the first one that holds a
                    // matching level.
                    break;
                }
            }
        }
    }
}
