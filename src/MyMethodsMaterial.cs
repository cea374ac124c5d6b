using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PELLARIA
{
    internal class MyMethodsMaterial
    {
        // Initializes 2 generic lists for holding commonly used material names to simplify declarations later
        public static List<Material> Casings = new List<Material>();
        public static List<Material> Crystals = new List<Material>();

        // Variables for loosely-defined (custom) materials entered suring run-time
        public static Material Material_CustomCasing = new Material(100);
        public static Material Material_CustomCrystal = new Material(100);

        // Initializes simulation global variables that will hold the current entered material for casing and crystal
        public static Material SelectedCasingMaterial = new Material(100);
        public static Material SelectedCrystalMaterial = new Material(100);

        // Names of the custom materials
        public static string name_Casing_custom;
        public static string name_Crystal_custom;
        // Two of the default materials in the Material Library (csv files) as names in strings
        public static string DefaultCasingMaterialName = "Al[17 wt%] + MgO[83 wt%]";
        public static string DefaultCrystalMaterialName = "NaI(Tl 0.2 wt%)";

        // Boolean value that determines whether the dialog box shows up to enter custom material for either casing or crystal
        public static bool isEnterMaterialForCrystal = false;

        // Initializes energy grids for the chosen material stored in Casing or Crystal or both
        public static double[] a_504_Casing_Universal = new double[0];
        public static double[] a_517_Casing_Universal = new double[0];
        public static double[] a_522_Casing_Universal = new double[0];

        public static double[] LAC_504_Casing_Universal = new double[0];
        public static double[] LAC_517_Casing_Universal = new double[0];
        public static double[] LAC_522_Casing_Universal = new double[0];

        public static double[] a_504_Crystal_Universal = new double[0];
        public static double[] a_517_Crystal_Universal = new double[0];
        public static double[] a_522_Crystal_Universal = new double[0];

        // Initializes an array that is used to store the most separately recently declared total linear attenuation coefficients in a material
        public static double[] LAC_504_Crystal_Universal = new double[0];
        public static double[] LAC_517_Crystal_Universal = new double[0];
        public static double[] LAC_522_Crystal_Universal = new double[0];

        public static void ComboBox_InitialSettings()
        {
            // Check if the required directories and files exist
            bool frontLayerFilesExist = Directory.Exists(Path.Combine("Materials", "Front Layer")) &&
                                        Directory.GetFiles(Path.Combine("Materials", "Front Layer"), "*.csv").Any();
            bool detectorCellFilesExist = Directory.Exists(Path.Combine("Materials", "Detector Cell")) &&
                                          Directory.GetFiles(Path.Combine("Materials", "Detector Cell"), "*.csv").Any();

            // Loop until necessary directories and files are found
            while (!frontLayerFilesExist || !detectorCellFilesExist)
            {
                var result = MessageBox.Show("The required material data files are missing.\n\n"
                                                                    + "This software requires CSV files in the following locations:\n"
                                                                    + "• 'Materials\\Front Layer\\' for front layer materials\n"
                                                                    + "• 'Materials\\Detector Cell\\' for detector cell materials\n\n"
                                                                    + "These files define the available materials and must be correctly placed to proceed.\n"
                                                                    + "Please ensure the files are available in the specified directories, then click Retry to continue.",
                                                                     "Missing Material Data Files", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.Retry)
                {
                    // Re-check the existence of the directories and files
                    frontLayerFilesExist = Directory.Exists(Path.Combine("Materials", "Front Layer")) &&
                                           Directory.GetFiles(Path.Combine("Materials", "Front Layer"), "*.csv").Any();
                    detectorCellFilesExist = Directory.Exists(Path.Combine("Materials", "Detector Cell")) &&
                                             Directory.GetFiles(Path.Combine("Materials", "Detector Cell"), "*.csv").Any();
                }
                else
                {
                    // Exit the application if the user clicks Cancel
                    Application.Exit();
                    return;
                }
            }

            // Proceed only if the directories and files exist
            var frontLayerCsvFiles = Directory.GetFiles(Path.Combine("Materials", "Front Layer"), "*.csv");
            var detectorCellCsvFiles = Directory.GetFiles(Path.Combine("Materials", "Detector Cell"), "*.csv");

            // Fill the 2 lists from the csv files
            foreach (var csvFilePath in frontLayerCsvFiles)
            {
                // Files load in the order Directory.GetFiles returns them, and that order sets the
                // combo box indices matched in SetSelectedMaterial.
                var material = CreateMaterial(csvFilePath);
                AddMaterial(MyMethodsMaterial.Casings, material, MyControls.ComboBox_MaterialCasing);
            }

            foreach (var csvFilePath in detectorCellCsvFiles)
            {
                var material = CreateMaterial(csvFilePath);
                AddMaterial(MyMethodsMaterial.Crystals, material, MyControls.ComboBox_MaterialCrystal);
            }

            // Placeholder composition for the custom and initial materials
            var materialComposition = new (int element, double weightFraction)[]
            {
            (1, 0.0)};

            // These are for loosely defined material (custom), meaning that weight fraction parameter can be anything other than zero
            // as long as there is at least 1 element or more. Also elements that exists in the composition should be ones also seen in 
            // the natural elemental abundance on the earth's crust (first 82 known elements (H to Pb)).
            MyMethodsMaterial.Material_CustomCasing = CreateMaterial("Custom", 0.0, materialComposition);
            // The custom entries are added after the file-based materials, so they always take the
            // last slot in each list and combo box.
            AddMaterial(MyMethodsMaterial.Casings, MyMethodsMaterial.Material_CustomCasing, MyControls.ComboBox_MaterialCasing);

            MyMethodsMaterial.Material_CustomCrystal = CreateMaterial("Custom", 0.0, materialComposition);
            AddMaterial(MyMethodsMaterial.Crystals, MyMethodsMaterial.Material_CustomCrystal, MyControls.ComboBox_MaterialCrystal);

            // Initializin the current casing and crystal to hold some material name as reference but rewritten afterwards
            MyMethodsMaterial.SelectedCasingMaterial = CreateMaterial("Casing", 0.0, materialComposition);
            MyMethodsMaterial.SelectedCrystalMaterial = CreateMaterial("Crystal", 0.0, materialComposition);

            // Initialize the current selection as default on form1
            int defaultCasingIndex = GetMaterialIndex(MyMethodsMaterial.Casings, MyMethodsMaterial.DefaultCasingMaterialName);
            // Setting SelectedIndex can raise the combo box's selection events.
            MyControls.ComboBox_MaterialCasing.SelectedIndex = defaultCasingIndex;

            int defaultCrystalIndex = GetMaterialIndex(MyMethodsMaterial.Crystals, MyMethodsMaterial.DefaultCrystalMaterialName);
            MyControls.ComboBox_MaterialCrystal.SelectedIndex = defaultCrystalIndex;
        }

        /// <summary>
        /// Element numbers start at 1 and map to index element-1. Numbers outside
        /// 1..Composition.Length are reported and skipped rather than stored.
        /// </summary>
        private static Material CreateMaterial(string name, double density, (int element, double weightFraction)[] compositions, double a = 0, double b = 0, double c = 0)
        {
            Material material = new Material(100)
            {
                Name = name,
                Density = density,
                Geb = new GEB { a = a, b = b, c = c }
            };

            foreach (var composition in compositions)
            {
                int element = composition.element; // Element number
                double weightFraction = composition.weightFraction; // Corresponding weight fraction

                // Store the weight fractions in the Composition array
                if (element > 0 && element <= material.Composition.Length)
                {
                    material.Composition[element - 1] = weightFraction; // Adjust for zero-based index
                }
                else
                {
                    Console.WriteLine("Error: Element number is out of bounds."); // Handle out-of-bounds element numbers
                }
            }

            return material; // Return the fully constructed Material object
        }

        private static Material CreateMaterial(string csvFilePath)
        {
            // Using FileStream to enable FileShare.ReadWrite
            using (var fileStream = new FileStream(csvFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(fileStream))
            {
                var material = new Material(100); // Initialize the Material object with a size of 100

                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine().Split(',');

                    if (line[0].StartsWith("NAME"))
                    {
                        // The name and density are taken from the line that follows the NAME or
                        // DENSITY header, not from the header line itself.
                        if (!reader.EndOfStream)
                        {
                            material.Name = reader.ReadLine();
                            // Quotes and trailing commas are stripped so the name matches names
                            // like DefaultCasingMaterialName when looked up.
                            material.Name = material.Name.Replace("\"", string.Empty);
                            material.Name = material.Name.TrimEnd(',');
                        }
                    }
                    else if (line[0].StartsWith("DENSITY"))
                    {
                        if (!reader.EndOfStream)
                        {
                            line = reader.ReadLine().Split(',');
                            if (double.TryParse(line[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double density))
                            {
                                material.Density = density;
                            }
                        }
                    }
                    else if (!line[0].StartsWith("COMPOSITION") && !line[0].StartsWith("GEB CONSTANTS") && line[0] != "")
                    {
                        // Store Gaussian Energy Broadening (GEB) coefficients
                        if (line[0] == "a" || line[0] == "b" || line[0] == "c")
                        {
                            if (double.TryParse(line[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double broadeningValue))
                            {
                                switch (line[0])
                                {
                                    case "a":
                                        material.Geb.a = broadeningValue;
                                        break;
                                    case "b":
                                        material.Geb.b = broadeningValue;
                                        break;
                                    case "c":
                                        material.Geb.c = broadeningValue;
                                        break;
                                }
                            }
                            continue;
                        }

                        if (int.TryParse(line[0], out int atomicNumber) && double.TryParse(line[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double weightFraction))
                        {
                            // Atomic numbers parsed from the file are not range-checked. A value
                            // of 0 or one above the composition length throws
                            // IndexOutOfRangeException.
                            material.Composition[atomicNumber - 1] = weightFraction;
                        }
                    }
                }

                return material;
            }
        }

        private static void AddMaterial(List<Material> list, Material material, ComboBox comboBox)
        {
            // Add the Material object to the list
            list.Add(material);

            // Check if "custom" is part of the material's name
            if (material.Name.StartsWith("Custom"))
            {
                comboBox.Items.Add($"Define a custom material");
            }
            else
            {
                // Add a formatted string in the form of "name (ρ = density g/cc)" to the comboBox
                comboBox.Items.Add($"{material.Name} (ρ = {material.Density} g/cc)");
            }
        }

        /// <summary>
        /// The order matters. The material is selected first, then its grids and LAC arrays are
        /// built, and then the grids are converted. If the custom entry is selected, the previous
        /// SelectedCasingMaterial stays in place for the remaining steps unless the dialog changes
        /// it.
        /// </summary>
        public static void MaterialSetup_Casing()
        {
            SetSelectedMaterial_Casing();
            GeneratePhotonTransportData_Casing();
            ConvertEnergyGridTo_MeVpermc_Casing();
        }

        /// <summary>
        /// Follows the same order as the casing setup. The generated data always comes from
        /// whatever SelectedCrystalMaterial holds after selection.
        /// </summary>
        public static void MaterialSetup_Crystal()
        {
            SetSelectedMaterial_Crystal();
            GeneratePhotonTransportData_Crystal();
            ConvertEnergyGridTo_MeVpermc_Crystal();
        }

        private static void SetSelectedMaterial_Casing()
        {
            int index = MyControls.ComboBox_MaterialCasing.SelectedIndex;
            if (index >= 0 && index < MyMethodsMaterial.Casings.Count)
            {
                // Retrieve the material from the shared list
                var selectedMaterial = MyMethodsMaterial.Casings[index];

                // Check if the Material_CustomCasing is the active material
                if (selectedMaterial == Material_CustomCasing)
                {
                    MyMethodsMaterial.isEnterMaterialForCrystal = false; // Set flag
                    MaterialEntry_OpenDialogBox();
                    return;
                }

                // Update the global selected casing material
                SelectedCasingMaterial = new Material(selectedMaterial.Composition.Length)
                {
                    Name = selectedMaterial.Name, // immutable string
                    Density = selectedMaterial.Density, // immutable double
                    Composition = (double[])selectedMaterial.Composition.Clone(), // deep-copy to avoid aliasing literal array from MyMethodsMaterial
                    Geb = new GEB { a = selectedMaterial.Geb.a, b = selectedMaterial.Geb.b, c = selectedMaterial.Geb.c }
                };
            }
            else
            {
                MessageBox.Show("Error: Selected index is out of bounds.");
            }
        }

        private static void SetSelectedMaterial_Crystal()
        {
            int index = MyControls.ComboBox_MaterialCrystal.SelectedIndex;
            if (index >= 0 && index < MyMethodsMaterial.Crystals.Count)
            {
                // Retrieve the material from the shared list
                var selectedMaterial = MyMethodsMaterial.Crystals[index];

                // Check if the Material_CustomCrystal is the active material
                if (selectedMaterial == Material_CustomCrystal)
                {
                    MyMethodsMaterial.isEnterMaterialForCrystal = true; // Set flag
                    MaterialEntry_OpenDialogBox();
                    return;
                }

                // Update the global selected crystal material
                SelectedCrystalMaterial = new Material(selectedMaterial.Composition.Length)
                {
                    Name = selectedMaterial.Name, // immutable string
                    Density = selectedMaterial.Density, // immutable double
                    Composition = (double[])selectedMaterial.Composition.Clone(), // deep-copy to avoid aliasing literal array from MyMethodsMaterial
                    Geb = new GEB { a = selectedMaterial.Geb.a, b = selectedMaterial.Geb.b, c = selectedMaterial.Geb.c }
                };

                // Update text boxes
                MyControls.TextBox_GEB_a.Text = MyMethodsMaterial.SelectedCrystalMaterial.Geb.a.ToString(CultureInfo.InvariantCulture);
                MyControls.TextBox_GEB_b.Text = MyMethodsMaterial.SelectedCrystalMaterial.Geb.b.ToString(CultureInfo.InvariantCulture);
                MyControls.TextBox_GEB_c.Text = MyMethodsMaterial.SelectedCrystalMaterial.Geb.c.ToString(CultureInfo.InvariantCulture);

                // Update ComboBoxes
                if (MyMethodsMaterial.SelectedCrystalMaterial.Geb.a == 0 && MyMethodsMaterial.SelectedCrystalMaterial.Geb.b == 0 && MyMethodsMaterial.SelectedCrystalMaterial.Geb.c == 0)
                {
                    //Ex. None: FWHM = 0
                    MyControls.ComboBoxGEB.SelectedIndex = 0;
                }
                else
                {
                    // Ex. Mixed Root-Quadratic: FWHM = √(a0 + (a1 * E))² + ((a2 * √E))²
                    MyControls.ComboBoxGEB.SelectedIndex = MyControls.ComboBoxGEB.Items.Count - 1;
                }
            }
            else
            {
                MessageBox.Show("Error: Selected index is out of bounds.");
            }
        }

        private static void MaterialEntry_OpenDialogBox()
        {
            // Check if the dialog box form is already visible and hide it before showing it again and proceed to original user settings
            if (MyControls.DialogBoxFormMaterialEntry.Visible)
            {
                MyControls.DialogBoxFormMaterialEntry.Hide();
            }

            // If the user cancels, the combo box goes back to the default material. The selected
            // material itself keeps its earlier value.
            if (MyControls.DialogBoxFormMaterialEntry.ShowDialog() == DialogResult.Cancel)
            {
                if (MyMethodsMaterial.isEnterMaterialForCrystal == false)
                {
                    int defaultCasingIndex = GetMaterialIndex(MyMethodsMaterial.Casings, MyMethodsMaterial.DefaultCasingMaterialName);
                    MyControls.ComboBox_MaterialCasing.SelectedIndex = defaultCasingIndex;
                }
                else
                {
                    int defaultCrystalIndex = GetMaterialIndex(MyMethodsMaterial.Crystals, MyMethodsMaterial.DefaultCrystalMaterialName);
                    MyControls.ComboBox_MaterialCrystal.SelectedIndex = defaultCrystalIndex;
                }
            }
        }

        public static int GetMaterialIndex(List<Material> materials, string materialName)
        {
            // Find the index of the material with the specified name
            int index = materials.FindIndex(m => m.Name == materialName); // FindIndex returns -1 if material is not found

            // If the material is not found i.e. index = -1, default to 0 (i.e .first material)
            if (index == -1)
            {
                index = 0;
            }

            return index;
        }

        /// <summary> This part reads in the mass attenuation files. It is the easiest part to change to account for different file formats </summary>
        private static void LoadData(int atomicNumber, ElementData elementData)
        {
            // Generate the expected file name
            string fileName = $"EPICS2023_{atomicNumber:D3}.csv";
            string folderPath = "Libraries";
            string filePath = System.IO.Path.Combine(folderPath, fileName);

            // Check if the file exists, give user a chance to box to retry after adding the missing file otherwise over 100 errors will keep popping up
            while (!File.Exists(filePath))
            {
                var result = MessageBox.Show($"The data file '{fileName}' could not be found in the '{folderPath}' folder.\n\n"
                                            + "This file is essential for loading the mass attenuation coefficients of the atomic numbers used in the current material declarations.\n" 
                                            + "Please ensure the file is located in the correct folder, then click Retry to continue.\n\n"
                                            + "Would you like to retry loading the file or exit the application?",
                                            "Missing Photoatomic Data Files", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                {
                    // Exit the application if the user chooses not to retry
                    Application.Exit();
                    return;
                }
            }

            // Proceed with loading the data for the specific atomicNumber
            var photonTransportData = new PhotonTransportData();

            using (var reader = new StreamReader(filePath))
            {
                // Skip the header line
                for (int i = 0; i < 1; i++)
                {
                    reader.ReadLine();
                }

                // Lists to hold the values temporarily
                var energy504 = new List<double>();
                var data504 = new List<double>();

                var energy522 = new List<double>();
                var data522 = new List<double>();

                var energy517 = new List<double>();
                var data517 = new List<double>();

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var values = line.Split(',');

                    // Columns in pairs of energy and MAC: 504, 522, 517
                    if (values.Length > 0 && double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double energy))
                    {
                        energy504.Add(energy); // Energy value from column 0
                    }
                    if (values.Length > 1 && double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value504))
                    {
                        data504.Add(value504);
                    }
                    if (values.Length > 2 && double.TryParse(values[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double energyValue522))
                    {
                        energy522.Add(energyValue522); // Energy value from column 2
                    }
                    if (values.Length > 3 && double.TryParse(values[3], NumberStyles.Float, CultureInfo.InvariantCulture, out double value522))
                    {
                        data522.Add(value522);
                    }
                    if (values.Length > 4 && double.TryParse(values[4], NumberStyles.Float, CultureInfo.InvariantCulture, out double energyValue517))
                    {
                        energy517.Add(energyValue517); // Energy value from column 4
                    }
                    if (values.Length > 5 && double.TryParse(values[5], NumberStyles.Float, CultureInfo.InvariantCulture, out double value517))
                    {
                        data517.Add(value517);
                    }
                }

                // Initialize the EnergyMACPair objects with Energy and corresponding composite Data
                photonTransportData.Data504 = new EnergyMACPair { Energy = energy504.ToArray(), MAC = data504.ToArray() };
                photonTransportData.Data522 = new EnergyMACPair { Energy = energy522.ToArray(), MAC = data522.ToArray() };
                photonTransportData.Data517 = new EnergyMACPair { Energy = energy517.ToArray(), MAC = data517.ToArray() };
            }

            // Initialize this photon transport data for atomicNumber into the main dictionary
            elementData.ElementPhotonData[atomicNumber] = photonTransportData;
        }

        private static void GeneratePhotonTransportData_Casing()
        {
            // Reset the energy grids
            a_504_Casing_Universal = new double[] { };
            a_517_Casing_Universal = new double[] { };
            a_522_Casing_Universal = new double[] { };

            // Initialize the dictionary to hold element data for casing elements
            Dictionary<int, ElementData> elementDataCasing = new Dictionary<int, ElementData>();
            for (int i = 0; i < MyMethodsMaterial.SelectedCasingMaterial.Composition.Length; i++)
            {
                if (MyMethodsMaterial.SelectedCasingMaterial.Composition[i] > 0)
                {
                    try
                    {
                        var elementData = new ElementData();
                        LoadData(i + 1, elementData);            // Load CSV data for element
                        elementDataCasing[i + 1] = elementData;  // Store the element data in a dictionary
                        // Each element's grid is appended to the universal grid, which is sorted
                        // and de-duplicated afterwards. That way every element's own energy points
                        // appear in the combined grid.
                        a_504_Casing_Universal = a_504_Casing_Universal.Concat(elementData.ElementPhotonData[i + 1].Data504.Energy).ToArray();
                        a_517_Casing_Universal = a_517_Casing_Universal.Concat(elementData.ElementPhotonData[i + 1].Data517.Energy).ToArray();
                        a_522_Casing_Universal = a_522_Casing_Universal.Concat(elementData.ElementPhotonData[i + 1].Data522.Energy).ToArray();
                    }
                    catch (FileNotFoundException)
                    {
                        MessageBox.Show($"Error: The data file for atomic number {i + 1} could not be found. Please check the 'DataLibraries' folder and ensure the file is present.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"An error occurred while loading data for atomic number {i + 1}: {ex.Message}", "Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // Sort the energy grids
            Array.Sort(a_504_Casing_Universal);
            Array.Sort(a_517_Casing_Universal);
            Array.Sort(a_522_Casing_Universal);

            // Initialize universal array with distinct values in casing and without duplicates
            a_504_Casing_Universal = a_504_Casing_Universal.Distinct().ToArray();
            a_517_Casing_Universal = a_517_Casing_Universal.Distinct().ToArray();
            a_522_Casing_Universal = a_522_Casing_Universal.Distinct().ToArray();

            // Initialize Casing MAC (cm2/g) and LAC (cm-1)
            LAC_504_Casing_Universal = new double[a_504_Casing_Universal.Length];
            LAC_517_Casing_Universal = new double[a_517_Casing_Universal.Length];
            LAC_522_Casing_Universal = new double[a_522_Casing_Universal.Length];

            for (int i = 0; i < MyMethodsMaterial.SelectedCasingMaterial.Composition.Length; i++)
            {
                if (MyMethodsMaterial.SelectedCasingMaterial.Composition[i] > 0)
                {
                    // This lookup succeeds because the first loop stored every element that has a
                    // positive fraction. If that loop returned early on an error, this loop is
                    // never reached.
                    var elementData = elementDataCasing[i + 1];

                    // Interpolate MAC values for the corresponding universal energies
                    var interpolatedMAC504 = MyMethodsInterpolation.InterpolateAlgorithm(a_504_Casing_Universal, elementData.ElementPhotonData[i + 1].Data504.Energy, elementData.ElementPhotonData[i + 1].Data504.MAC);
                    var interpolatedMAC517 = MyMethodsInterpolation.InterpolateAlgorithm(a_517_Casing_Universal, elementData.ElementPhotonData[i + 1].Data517.Energy, elementData.ElementPhotonData[i + 1].Data517.MAC);
                    var interpolatedMAC522 = MyMethodsInterpolation.InterpolateAlgorithm(a_522_Casing_Universal, elementData.ElementPhotonData[i + 1].Data522.Energy, elementData.ElementPhotonData[i + 1].Data522.MAC);

                    // Collect and scale MAC values by weight fraction
                    for (int k = 0; k < interpolatedMAC504.Length; k++)
                    {
                        // Adds the weight-fraction-weighted mass attenuation into a mixture sum.
                        // For example, fractions of 0.17 and 0.83 with MACs of 0.1 and 0.2 give
                        // 0.017 + 0.166 = 0.183 cm²/g.
                        interpolatedMAC504[k] *= MyMethodsMaterial.SelectedCasingMaterial.Composition[i];
                        LAC_504_Casing_Universal[k] += interpolatedMAC504[k];
                    }
                    for (int k = 0; k < interpolatedMAC517.Length; k++)
                    {
                        interpolatedMAC517[k] *= MyMethodsMaterial.SelectedCasingMaterial.Composition[i];
                        LAC_517_Casing_Universal[k] += interpolatedMAC517[k];
                    }
                    for (int k = 0; k < interpolatedMAC522.Length; k++)
                    {
                        interpolatedMAC522[k] *= MyMethodsMaterial.SelectedCasingMaterial.Composition[i];
                        LAC_522_Casing_Universal[k] += interpolatedMAC522[k];
                    }
                }
            }

            // Apply the material Density to convert (cm2·g⁻¹) to (cm-1)
            for (int i = 0; i < LAC_504_Casing_Universal.Length; i++)
            {
                // Multiplying by density turns cm²/g into cm⁻¹. For example, 0.183 cm²/g at 3.0
                // g/cc gives 0.549 cm⁻¹. A density of 0 makes every coefficient zero.
                LAC_504_Casing_Universal[i] *= MyMethodsMaterial.SelectedCasingMaterial.Density;
            }
            for (int i = 0; i < LAC_517_Casing_Universal.Length; i++)
            {
                LAC_517_Casing_Universal[i] *= MyMethodsMaterial.SelectedCasingMaterial.Density;
            }
            for (int i = 0; i < LAC_522_Casing_Universal.Length; i++)
            {
                LAC_522_Casing_Universal[i] *= MyMethodsMaterial.SelectedCasingMaterial.Density;
            }

            // At this point, the photon transport mechanics and all values for Casing have been calculated and are ready to go
            // for interpolation if needed
        }

        private static void GeneratePhotonTransportData_Crystal()
        {
            // Reset the energy grids
            a_504_Crystal_Universal = new double[] { };
            a_517_Crystal_Universal = new double[] { };
            a_522_Crystal_Universal = new double[] { };

            // Initialize the dictionary to hold element data for crystal elements
            Dictionary<int, ElementData> elementDataCrystal = new Dictionary<int, ElementData>();

            for (int i = 0; i < MyMethodsMaterial.SelectedCrystalMaterial.Composition.Length; i++)
            {
                if (MyMethodsMaterial.SelectedCrystalMaterial.Composition[i] > 0)
                {
                    var elementData = new ElementData();
                    LoadData(i + 1, elementData);           // Load CSV data for element
                    elementDataCrystal[i + 1] = elementData;// Store the element data in a dictionary 
                    a_504_Crystal_Universal = a_504_Crystal_Universal.Concat(elementData.ElementPhotonData[i + 1].Data504.Energy).ToArray();
                    a_517_Crystal_Universal = a_517_Crystal_Universal.Concat(elementData.ElementPhotonData[i + 1].Data517.Energy).ToArray();
                    a_522_Crystal_Universal = a_522_Crystal_Universal.Concat(elementData.ElementPhotonData[i + 1].Data522.Energy).ToArray();
                }
            }

            // Sort the energy grids
            Array.Sort(a_504_Crystal_Universal);
            Array.Sort(a_517_Crystal_Universal);
            Array.Sort(a_522_Crystal_Universal);

            // Initialize universal array with distinct values in crystal and without duplicates
            a_504_Crystal_Universal = a_504_Crystal_Universal.Distinct().ToArray();
            a_517_Crystal_Universal = a_517_Crystal_Universal.Distinct().ToArray();
            a_522_Crystal_Universal = a_522_Crystal_Universal.Distinct().ToArray();

            // Initialize Crystal MAC (cm2/g) and LAC (cm-1)
            LAC_504_Crystal_Universal = new double[a_504_Crystal_Universal.Length];
            LAC_517_Crystal_Universal = new double[a_517_Crystal_Universal.Length];
            LAC_522_Crystal_Universal = new double[a_522_Crystal_Universal.Length];

            for (int i = 0; i < MyMethodsMaterial.SelectedCrystalMaterial.Composition.Length; i++)
            {
                if (MyMethodsMaterial.SelectedCrystalMaterial.Composition[i] > 0)
                {
                    // This dictionary is guaranteed to contain the key because the first loop
                    // loaded every element whose fraction is positive.
                    var elementData = elementDataCrystal[i + 1];

                    // Interpolate MAC values for the corresponding universal energies
                    var interpolatedMAC504 = MyMethodsInterpolation.InterpolateAlgorithm(a_504_Crystal_Universal, elementData.ElementPhotonData[i + 1].Data504.Energy, elementData.ElementPhotonData[i + 1].Data504.MAC);
                    var interpolatedMAC517 = MyMethodsInterpolation.InterpolateAlgorithm(a_517_Crystal_Universal, elementData.ElementPhotonData[i + 1].Data517.Energy, elementData.ElementPhotonData[i + 1].Data517.MAC);
                    var interpolatedMAC522 = MyMethodsInterpolation.InterpolateAlgorithm(a_522_Crystal_Universal, elementData.ElementPhotonData[i + 1].Data522.Energy, elementData.ElementPhotonData[i + 1].Data522.MAC);

                    // Collect and scale MAC values by weight fraction
                    for (int k = 0; k < interpolatedMAC504.Length; k++)
                    {
                        interpolatedMAC504[k] *= MyMethodsMaterial.SelectedCrystalMaterial.Composition[i];
                        LAC_504_Crystal_Universal[k] += interpolatedMAC504[k];
                    }
                    for (int k = 0; k < interpolatedMAC517.Length; k++)
                    {
                        interpolatedMAC517[k] *= MyMethodsMaterial.SelectedCrystalMaterial.Composition[i];
                        LAC_517_Crystal_Universal[k] += interpolatedMAC517[k];
                    }
                    for (int k = 0; k < interpolatedMAC522.Length; k++)
                    {
                        interpolatedMAC522[k] *= MyMethodsMaterial.SelectedCrystalMaterial.Composition[i];
                        LAC_522_Crystal_Universal[k] += interpolatedMAC522[k];
                    }
                }
            }

            // Apply the material Density to convert (cm2·g⁻¹) to (cm-1)
            for (int i = 0; i < LAC_504_Crystal_Universal.Length; i++)
            {
                LAC_504_Crystal_Universal[i] *= MyMethodsMaterial.SelectedCrystalMaterial.Density;
            }
            for (int i = 0; i < LAC_517_Crystal_Universal.Length; i++)
            {
                LAC_517_Crystal_Universal[i] *= MyMethodsMaterial.SelectedCrystalMaterial.Density;
            }
            for (int i = 0; i < LAC_522_Crystal_Universal.Length; i++)
            {
                LAC_522_Crystal_Universal[i] *= MyMethodsMaterial.SelectedCrystalMaterial.Density;
            }

            // At this point, the photon transport mechanics and all values for Crystal have been calculated and are ready to go
            // for interpolation if needed
        }

        private static void ConvertEnergyGridTo_MeVpermc_Casing()
        {
            // Every entry of each energy grid is multiplied by this fixed factor. Running the
            // conversion twice on the same grid would scale it twice, so it must only follow a
            // fresh GeneratePhotonTransportData call.
            double MeVpermc = 0.001 / MyConstantsPhysics.ElectronRestMass_MeV;

            for (int i = 0; i < a_504_Casing_Universal.Length; i++)
            {
                a_504_Casing_Universal[i] = a_504_Casing_Universal[i] * MeVpermc;
            }

            for (int i = 0; i < a_517_Casing_Universal.Length; i++)
            {
                a_517_Casing_Universal[i] = a_517_Casing_Universal[i] * MeVpermc;
            }

            for (int i = 0; i < a_522_Casing_Universal.Length; i++)
            {
                a_522_Casing_Universal[i] = a_522_Casing_Universal[i] * MeVpermc;
            }
        }
        private static void ConvertEnergyGridTo_MeVpermc_Crystal()
        {
            // Uses the same factor as the casing conversion. It must run exactly once after the
            // crystal grids are rebuilt.
            double MeVpermc = 0.001 / MyConstantsPhysics.ElectronRestMass_MeV;

            for (int i = 0; i < a_504_Crystal_Universal.Length; i++)
            {
                a_504_Crystal_Universal[i] = a_504_Crystal_Universal[i] * MeVpermc;
            }

            for (int i = 0; i < a_517_Crystal_Universal.Length; i++)
            {
                a_517_Crystal_Universal[i] = a_517_Crystal_Universal[i] * MeVpermc;
            }

            for (int i = 0; i < a_522_Crystal_Universal.Length; i++)
            {
                a_522_Crystal_Universal[i] = a_522_Crystal_Universal[i] * MeVpermc;
            }
        }
    }
}
