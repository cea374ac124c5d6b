/*
 * Sets up the main window and starts the simulations from it. At load it points the shared
 * MyControls fields at this form's controls, fills the broadening model list, then loads settings,
 * materials and radionuclide data. Material changes and reset buttons hand off to
 * MyMethodsMaterial. Each simulation button runs its setup calls in a try block and opens its
 * modal window only when every call completes. The key-press handlers filter what is typed into
 * the numeric boxes.
 */
using System;
using System.Windows.Forms;

namespace PELLARIA
{
    /// <summary>
    /// Main window: geometry, casing and crystal materials, energy broadening and radionuclide
    /// activities, and the buttons that open the other windows. Its controls are linked to the
    /// shared MyControls fields at load, so the setup methods read them from there.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load runs after the constructor's InitializeComponent, so every control assigned below
        /// already exists.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Link the controls before anything reads them through MyControls
            MyControls.LabelTitle = labelTitle;
            MyControls.TextBox_DetectorSource_DistanceY = textBoxDetectorSourceDistanceY;
            MyControls.TextBox_CrystalDiameter = textBoxCrystalDiameter;
            MyControls.TextBox_CrystalHeight = textBoxCrystalHeight;
            MyControls.TextBoxTopAluminumThickness = textBoxTopAluminumThickness;
            MyControls.TextBoxSourceDiameter = textBoxSourceDiameter;
            MyControls.ComboBox_MaterialCasing = comboBoxMaterialCasing;
            MyControls.ComboBox_MaterialCrystal = comboBoxMaterialCrystal;
            MyControls.ButtonResetCasing = buttonResetCasing;
            MyControls.ButtonResetCrystal = buttonResetCrystal;
            MyControls.ComboBoxGEB = comboBoxGEB;
            MyControls.TextBox_GEB_a = textBoxGEB_a;
            MyControls.TextBox_GEB_b = textBoxGEB_b;
            MyControls.TextBox_GEB_c = textBoxGEB_c;
            MyControls.LabelGEB_a = labelGEB_a;
            MyControls.LabelGEB_b = labelGEB_b;
            MyControls.LabelGEB_c = labelGEB_c;
            MyControls.DataGridViewPhotonEmission = dataGridViewPhotonEmission;

            // The order sets the index that GaussianEnergyBroadening and ChartROIAdjust switch on;
            // the crystal setup selects the last one for a crystal with constants, so the models
            // are listed before the materials are loaded.
            comboBoxGEB.Items.Add("None: FWHM = 0");
            comboBoxGEB.Items.Add("Linear: FWHM = a + bE");
            comboBoxGEB.Items.Add("Quadratic: FWHM = a + bE + cE²");
            comboBoxGEB.Items.Add("Root-linear: FWHM = √(a² + bE)");
            comboBoxGEB.Items.Add("Root-quadratic: FWHM = √(a + bE + cE²)");
            comboBoxGEB.Items.Add("Mixed root-quadratic: FWHM = a + b√(E + cE²)");

            // Settings are loaded first, then the material combo boxes are set up, then the
            // radionuclide names are read from the CSV files before the grid is filled.
            MySettings.LoadSettings();
            MyMethodsMaterial.ComboBox_InitialSettings();
            MyMethodsRadionuclides.LoadRadionuclideNamesFromCsvFiles();
            MyMethodsRadionuclides.LoadDataGridView();
        }

        /// <summary>
        /// Fires both for user picks and for the reset button below, because assigning a different
        /// SelectedIndex raises this event; assigning the index already selected does not, so setup
        /// is not rerun then.
        /// </summary>
        private void comboBoxMaterialCasing_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyMethodsMaterial.MaterialSetup_Casing();
        }

        private void comboBoxMaterialCrystal_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyMethodsMaterial.MaterialSetup_Crystal();
        }

        private void buttonResetCasing_Click(object sender, EventArgs e)
        {
            // Looks up the default casing by name in the casing list and selects it, which reruns
            // the casing setup through the change handler only when the selection actually moves.
            comboBoxMaterialCasing.SelectedIndex = MyMethodsMaterial.GetMaterialIndex(MyMethodsMaterial.Casings, MyMethodsMaterial.DefaultCasingMaterialName);
        }

        private void buttonResetCrystal_Click(object sender, EventArgs e)
        {
            comboBoxMaterialCrystal.SelectedIndex = MyMethodsMaterial.GetMaterialIndex(MyMethodsMaterial.Crystals, MyMethodsMaterial.DefaultCrystalMaterialName);
        }

        /// <summary>
        /// The calls run in this order: geometry, broadening constants, activities from the grid,
        /// the active set, then the histogram's maximum and most-emitted energies; if one throws,
        /// the calls after it are skipped.
        /// </summary>
        private void buttonPulseHeight_Click(object sender, EventArgs e)
        {
            try
            {
                MySettings.SetupGeometry();
                MySettings.SetupGEBConstants();
                MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView();
                MyMethodsRadionuclides.UpdateActiveRadionuclides();
                MyMethodsRadionuclides.GetMaximumEnergyOfActiveRadionuclides_Histogram();
                MyMethodsRadionuclides.GetMostEmittedEnergyOfActiveRadionuclides_Histogram();
            }
            catch (Exception ex)
            {
                // The setup methods throw with a message meant for the user
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning keeps the pulse-height window closed; calls that completed before the
                // failure are not undone here.
                return;
            }

            // ShowDialog blocks until that window is closed, so the main window cannot be used
            // meanwhile.
            MyControls.DialogBoxFormGraphPulseHeight.ShowDialog();
        }

        /// <summary>
        /// Skips the broadening constants and histogram energies and instead prepares the energies
        /// and emissions for the particle display, with the same error handling.
        /// </summary>
        private void buttonParticleDisplay_Click(object sender, EventArgs e)
        {
            try
            {
                MySettings.SetupGeometry();
                MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView();
                MyMethodsRadionuclides.UpdateActiveRadionuclides();
                MyMethodsRadionuclides.UpdateRadionuclideEnergiesAndEmissions_ParticleDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MyControls.DialogBoxFormParticleDisplay.ShowDialog();
        }

        private void buttonInformation_Click(object sender, EventArgs e)
        {
            MyControls.DialogBoxFormInformation.ShowDialog();
        }

        /// <summary>
        /// Geometry boxes use the positive-only decimal filter, while the broadening constant boxes
        /// below use TextboxKeyLimitToDecimal instead.
        /// </summary>
        private void textBoxGeometry_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToDecimalPositive(sender, e);
        }

        private void textBoxGEB_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToDecimal(sender, e);
        }
    }
}
