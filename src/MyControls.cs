/*
 * Keeps one shared, static instance of each text box, combo box, button, label, grid and dialog
 * form, so any code in the program reaches the same control through this class rather than through
 * a form reference. C# creates every one of these objects when the class's static fields are first
 * initialized. Nothing here sets their text, size, position or event handlers, so that setup has
 * to happen wherever the controls are placed on a form.
 */
namespace PELLARIA
{
    /// <summary>
    /// No access modifier is given, so the class is internal to its assembly. Every member is
    /// static, so reading a control needs no instance of the class.
    /// </summary>
    class MyControls
    {
        //----------NumberOfSteps---------------------
        public static System.Windows.Forms.TextBox TextBox_NumberOfSteps = new System.Windows.Forms.TextBox();
        
        //----------HistogramNPS---------------------
        public static System.Windows.Forms.TextBox TextBox_HistogramNPS = new System.Windows.Forms.TextBox();

        //--------------TextBoxDetectorSource_DistanceY----
        public static System.Windows.Forms.TextBox TextBox_DetectorSource_DistanceY = new System.Windows.Forms.TextBox();

        //-------------TextBox_CrystalDiameter ------------
        public static System.Windows.Forms.TextBox TextBox_CrystalDiameter = new System.Windows.Forms.TextBox();

        //-------------TextBox_CrystalHeight ------------
        public static System.Windows.Forms.TextBox TextBox_CrystalHeight = new System.Windows.Forms.TextBox();

        //-------------TextBox_TopAluminumThickness-------
        public static System.Windows.Forms.TextBox TextBoxTopAluminumThickness = new System.Windows.Forms.TextBox();

        //------------- SOURCE confirguration : Source Diameter, source_eo--------------
        public static System.Windows.Forms.TextBox TextBoxSourceDiameter = new System.Windows.Forms.TextBox();
        /// <summary>
        /// The two fields below are separate text box objects, so text typed into one does not
        /// appear in the other unless some code copies it across.
        /// </summary>
        public static System.Windows.Forms.TextBox TextBox_Eo = new System.Windows.Forms.TextBox();
        public static System.Windows.Forms.TextBox TextBox_EoMultiline = new System.Windows.Forms.TextBox();

        //------------- GEB: Gaussian Energy Broadening function
        public static System.Windows.Forms.TextBox TextBox_GEB_a = new System.Windows.Forms.TextBox();
        /// <summary>
        /// Together with TextBox_GEB_a, these boxes hold three separate inputs for the broadening
        /// function. No parsing or range check is done here, so readers of their Text must handle
        /// non-numeric input.
        /// </summary>
        public static System.Windows.Forms.TextBox TextBox_GEB_b = new System.Windows.Forms.TextBox();
        public static System.Windows.Forms.TextBox TextBox_GEB_c = new System.Windows.Forms.TextBox();
        //--------------Material configuratio : Crystal and Wall----------------------
        public static System.Windows.Forms.ComboBox ComboBox_MaterialCasing = new System.Windows.Forms.ComboBox();
        /// <summary>
        /// The crystal selector is a separate object from the casing selector, so each keeps its
        /// own item list and selection.
        /// </summary>
        public static System.Windows.Forms.ComboBox ComboBox_MaterialCrystal = new System.Windows.Forms.ComboBox();
        public static System.Windows.Forms.Button ButtonResetCasing = new System.Windows.Forms.Button();
        public static System.Windows.Forms.Button ButtonResetCrystal = new System.Windows.Forms.Button();

        /// <summary>
        /// The labels below are the captions for the GEB inputs. They are distinct objects from
        /// TextBox_GEB_a, b and c, so each coefficient has a caption control and a separate value
        /// control.
        /// </summary>
        public static System.Windows.Forms.ComboBox ComboBoxGEB = new System.Windows.Forms.ComboBox();
        public static System.Windows.Forms.Label LabelGEB_a = new System.Windows.Forms.Label();
        public static System.Windows.Forms.Label LabelGEB_b = new System.Windows.Forms.Label();
        public static System.Windows.Forms.Label LabelGEB_c = new System.Windows.Forms.Label();
        //-----------------------------------------------------------

        //-----------information dialog box--------------
        public static FormInformation DialogBoxFormInformation = new FormInformation();
        
        //-----------pulse height graph dialog box ---------------
        public static FormGraphPulseHeight DialogBoxFormGraphPulseHeight = new FormGraphPulseHeight();
        
        //----------particle display dialog box ---------------
        public static FormParticleDisplay DialogBoxFormParticleDisplay = new FormParticleDisplay();

        //----------material entry dialog box ----------------------
        public static DialogBoxMaterialEntry DialogBoxFormMaterialEntry = new DialogBoxMaterialEntry();

        //----------material entry dialog box ----------------------
        public static DialogBoxMaterialEntry_CheckForm DialogBoxFormMaterialEntry_CheckForm = new DialogBoxMaterialEntry_CheckForm();
        
        //----------histogram report results dialog box ----------------------
        public static DialogBoxHistogramReport DialogBoxFormHistogramReport = new DialogBoxHistogramReport();
        
        //------------data grid view for circling through the GEANT-4 photon emission spectra -----------------
        public static System.Windows.Forms.DataGridView DataGridViewPhotonEmission = new System.Windows.Forms.DataGridView();

        //--------------main title text box ------------
        public static System.Windows.Forms.Label LabelTitle = new System.Windows.Forms.Label();

        
    }




}
