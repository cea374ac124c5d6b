/*
 * Runs a batched pulse-height spectrum simulation on a BackgroundWorker and shows the accumulated
 * histogram in a chart, with an adjustable region of interest (ROI) and a net peak-area result.
 * Start hands off to DoWork, which reads the decays-per-batch target and calls
 * MainWalk_HistogramFast_SamplingSingles until the target is met or
 * MyVariables.isHistogramRunCancelled is set. ProgressChanged updates the live counters.
 * RunWorkerCompleted redraws the chart through ChartInitializeAndUpdateSettings, adds the run to
 * the cumulative counters and, in Continuous mode, starts the worker again. ROI bounds, the
 * background-channel count, the area results, palette colours and the click point are static
 * fields, so they outlive one form instance, while flags in MyVariables decide whether axes and
 * ROI are reset or kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.ComponentModel;

namespace PELLARIA
{
    /// <summary>
    /// Controls are built in InitializeComponent at the end of the class. The chart's MouseWheel
    /// handler is attached in the Load handler instead, because InitializeComponent does not wire
    /// it.
    /// </summary>
    public class FormGraphPulseHeight : Form
    {
        // Declaration of static form-specific variables.

        public static Color  PulseHeightColor_Histogram                     = new Color();
        /// <summary>
        /// ROI bar colour, set by ChartUpdateTheme and painted onto the points from Left_ROI to
        /// Right_ROI by ChartUpdateColors.
        /// </summary>
        public static Color  PulseHeightColor_ROI                           = new Color();
        /// <summary>
        /// The two marker colours matter only for palettes that call HistogramMarker_Enable.
        /// Palettes that disable markers leave whatever marker colours an earlier palette set.
        /// </summary>
        public static Color  PulseHeightColor_Histogram_Marker              = Color.White;
        public static Color  PulseHeightColor_ROI_Marker                    = Color.White;
        /// <summary>
        /// Index into the palette switch in ChartUpdateTheme. It is static, so the Load handler
        /// restores the last choice when the form is opened again.
        /// </summary>
        public static int    ComboBoxTheme                                  = 0;
        /// <summary>
        /// Full width at half maximum, in MeV, at the automatic ROI centre. ChartROIAdjust
        /// recomputes it on every call.
        /// </summary>
        public static double FWHM_ROI                                       = 0;
        /// <summary>
        /// Inclusive channel indexes into MyVariables.HistogramFixed_Spectrum and into the chart
        /// points. They come either from ChartROIAdjust or from the ROI text boxes through
        /// buttonPeakAreaApply_Click.
        /// </summary>
        public static int    Left_ROI                                       = 0;
        public static int    Right_ROI                                      = 0;
        /// <summary>
        /// ChartROIAdjust overwrites this with 1.75 before each use, so the initial value is never
        /// used for the ROI window.
        /// </summary>
        public static double ROI_WidthSelect                                = 1.5; // Number of FWHM to determine the ROI width
        /// <summary>
        /// Number of channels at each end of the ROI averaged as flat background. The same count is
        /// used to widen the automatic ROI and to trim the inner net-area range.
        /// </summary>
        public static int    BkgChn                                         = 0;
        /// <summary>
        /// Results of ChartPeakAreaAnalysis_OrtecMaestro. They are zeroed at the start of every
        /// calculation.
        /// </summary>
        public static double BkgEffHeight                                   = 0;
        public static double Bkg                                            = 0;
        public static double ABkg                                           = 0;
        public static int    Area_Gross                                     = 0;
        public static int    Area_AGross                                    = 0;
        public static double Area_Net                                       = 0;
        public static double Area_NetStd                                    = 0;
        /// <summary>
        /// Energy under the last left-click inside the plot, rounded to 3 decimals. The
        /// context-menu zoom and set-ROI items act on this point.
        /// </summary>
        public static decimal ClickPoint_EnergyValue                        = new decimal();
        /// <summary>
        /// Channel index for ClickPoint_EnergyValue, computed as energy times channels per MeV
        /// minus 1, the same mapping the hover readout uses.
        /// </summary>
        public static int    ClickPoint_EnergyChannel                       = 0;
        /// <summary>
        /// Set around programmatic text-box writes so that their TextChanged handlers do not enable
        /// the Apply buttons. buttonPeakAreaApply_Click also checks it to skip re-reading BkgChn.
        /// </summary>
        public static bool   isOrderFromContextMenu                         = false;

        // Instance fields.

        public int XMinLimit = 80;
        /// <summary>
        /// With XMinLimit, these are pixel bounds of the plot area inside the chart control. Hover
        /// readout and click handling only act on pointer positions inside them.
        /// </summary>
        public int XMaxLimit = 1238;
        public int YMinLimit = 23;
        public int YMaxLimit = 446;

        /// <summary>
        /// Highest channel index of the fixed histogram, set on the first draw after a clear and
        /// used to clamp Right_ROI. For example, 0 to 10 MeV at 1000 channels per MeV gives 10000 −
        /// 1 = 9999.
        /// </summary>
        private int chartUpperLimitForROI;

        // Form controls

        private System.ComponentModel.IContainer components = null;
        private Chart chartGraphHistogram;
        /// <summary>
        /// Runs the batch loop off the UI thread. InitializeComponent enables progress reporting
        /// and cancellation support on it.
        /// </summary>
        private BackgroundWorker backgroundWorkerGraph;
        private Button buttonStart;
        private Button buttonExport;
        private TextBox textBoxHistogramNPS;
        private Label label1;
        private Label label2;
        private Panel panelButtons;
        private Label label4;
        private RadioButton radioButtonTransportMode_Fast;
        private RadioButton radioButtonTransportMode_Continuous;
        private Label label5;
        private TextBox textBoxTotalPhotonsEmitted;
        private Label label3;
        private Label label8;
        private TextBox textBoxPeakAreaAnalysis_BkgChn;
        private Label label9;
        private Label label10;
        private TextBox textBoxPlotLimit_EnergyAxisLeft;
        private TextBox textBoxPlotLimit_EnergyAxisRight;
        private Label label11;
        private TextBox textBoxPlotLimit_Height;
        private Label label12;
        private TextBox textBoxPeakAreaAnalysis_ROI_Right;
        private TextBox textBoxPeakAreaAnalysis_ROI_Left;
        private Label label13;
        private Label label6;
        private Button buttonClear;
        private ProgressBar progressBarSimulationFastMode;
        private Panel panel2;
        private Panel panelChart;
        private Label label7;
        private ComboBox comboBoxTheme;
        private Panel panel5;
        private RadioButton radioButtonTheme_Light;
        private RadioButton radioButtonTheme_Dark;
        private Panel panel4;
        private Button buttonAxisLimitApply;
        private Button buttonPeakAreaApply;
        private CheckBox checkBoxROI;
        private Label labelPeakArea;
        private Label labelAxisCoordinates;
        private Label labelPosition;
        private Label label_HorizontalMarker_Top;
        private ContextMenuStrip contextMenuStripChart_RightClick;
        private ToolStripMenuItem zoomInWidthToolStripMenuItem;
        private ToolStripMenuItem zoomInEnergyToolStripMenuItem;
        private ToolStripMenuItem zoomOutWidthToolStripMenuItem;
        private ToolStripMenuItem zoomInHeightToolStripMenuItem1;
        private ToolStripMenuItem zoomOutEnergyToolStripMenuItem;
        private ToolStripMenuItem zoomOutHeightToolStripMenuItem1;
        private ToolStripMenuItem setAsLeftROIToolStripMenuItem;
        private ToolStripMenuItem setAsRightROIToolStripMenuItem;
        private ToolStripMenuItem exportToExcelToolStripMenuItem;
        private ToolStripMenuItem hideShowToolStripMenuItem;
        private TextBox textBoxEffectiveTime;
        private Label label14;
        private TextBox textBoxNetPeakArea;
        private TextBox textBoxTotalDecays;
        private Label label16;
        private Button buttonViewReport;

        public FormGraphPulseHeight()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Other code reads the decays-per-batch value through MyControls.TextBox_HistogramNPS, so
        /// that link is made before anything else. The palette list has to be filled before an
        /// index can be selected in it.
        /// </summary>
        private void FormGraphPulseHeight_Load(object sender, EventArgs e)
        {
            // Link TextBox_NPS
            MyControls.TextBox_HistogramNPS = textBoxHistogramNPS;
            
            // Initialize combobox values and color theme
            UpdateComboBoxCollection();
            // Changing SelectedIndex raises comboBoxTheme_SelectedIndexChanged, which also stores
            // the index and applies the theme. The explicit call below applies the theme even when
            // the index did not change.
            comboBoxTheme.SelectedIndex = ComboBoxTheme;
            ChartUpdateTheme();

            // Enable mouse wheel input for zooming
            chartGraphHistogram.MouseWheel += new MouseEventHandler(chartGraphHistogram_MouseWheel);

            // Reset the random number generator to its initial seeds
            MyMethodsRandomSampling.RandomReset();
        }

        /// <summary>
        /// Stops a running simulation before the form's data is cleared, so that the worker cannot
        /// keep filling the histogram after ClearHistogram has zeroed it.
        /// </summary>
        private void FormGraphPulseHeight_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If user closes the form window while fast-mode spectrum generation is still ongoing, then terminate run.
            if (backgroundWorkerGraph.IsBusy == true)
            {
                // The batch loop checks only this flag, not CancellationPending, so setting it is
                // what actually ends the run after the current batch.
                MyVariables.isHistogramRunCancelled = true;
                backgroundWorkerGraph.CancelAsync();
                
                // The worker's completion is delivered through the UI message queue, so messages
                // are pumped here until IsBusy drops. The completion handler sees the cancel flag,
                // does not restart, and calls SetControlsFinish.
                while (backgroundWorkerGraph.IsBusy == true)
                {
                    Application.DoEvents();
                }
            }

            // Clear values on form close
            ClearHistogram();
            // Clearing the form also zeroes the per-radionuclide totals, so a reopened form starts
            // from an empty spectrum and zero counters.
            MyMethodsRadionuclides.ResetAllRadionuclideTotals();
            labelVisibility_PeakAreaAnalysis_Disable();
        }

        /// <summary>
        /// Wheel up divides the Y-axis maximum by 1.3 and wheel down multiplies it by 1.3, through
        /// the same handlers as the context menu.
        /// </summary>
        private void chartGraphHistogram_MouseWheel(Object sender, MouseEventArgs e)
        {
            // Update chart action event for mouse scroll
            if (e.Delta > 0)
            {
                zoomInHeightToolStripMenuItem1_Click(sender, e);
            }
            else
            {
                zoomOutHeightToolStripMenuItem1_Click(sender, e);
            }
        }

        /// <summary>
        /// The same button starts and pauses a run. A pause only sets the cancel flag, so the
        /// spectrum and counters are kept and the next Start keeps accumulating onto them.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Start conducting of histogram if backgroundWorker is not busy
            if (backgroundWorkerGraph.IsBusy != true)   
            {
                SetControlsRunning();
                // Repaints now so that the button shows "Pause" and the progress bar appears
                // before the worker starts posting progress.
                this.Refresh();
                backgroundWorkerGraph.RunWorkerAsync();
            }

            // If backgroundWorker is busy, send cancel commend
            else
            {
                // The worker stops after its current batch. RunWorkerCompleted then draws the
                // partial result and resets the flag.
                MyVariables.isHistogramRunCancelled = true;
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The file name gets a local timestamp in the form (yyyyMMdd HHmmss), so repeated
            // exports do not share a name.
            MyMethodsSystem.ExportDataToCSV("PELLARIA_Report_Spectrum " + System.DateTime.Now.ToString("(yyyyMMdd HHmmss)"));
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clearing throws away the spectrum and all cumulative totals, so the user has to
            // confirm it.
            DialogResult dialogResult_Histogram_TotalReset = MessageBox.Show("Clear the spectrum?", "Clear", MessageBoxButtons.YesNo);

            if (dialogResult_Histogram_TotalReset == DialogResult.Yes)
            {
                // Clear all historical values stored:
                ClearHistogram();
                MyMethodsRadionuclides.ResetAllRadionuclideTotals();
                labelVisibility_PeakAreaAnalysis_Disable();
            }
            else
            {
                return;
            }
        }

        private void buttonViewReport_Click(object sender, EventArgs e)
        {
            using (var report = new DialogBoxHistogramReport())
            {
                report.ShowDialog();
            }
        }

        /// <summary>
        /// Hides Export, Report and Clear while the worker runs and locks the Single/Continuous
        /// choice.
        /// </summary>
        public void SetControlsRunning()
        {
            // Set control texts
            buttonStart.Text = "Pause";
            buttonStart.BackColor = Color.Green;

            SetButtonVisibility(false);

            // Show the progress bar, suspend radio buttons
            progressBarSimulationFastMode.Visible                   = true;
            radioButtonTransportMode_Fast.Enabled                   = false;
            radioButtonTransportMode_Continuous.Enabled             = false;
            // NaN puts the Y axis back on automatic scaling, so a height zoom set earlier is
            // discarded when a run starts.
            chartGraphHistogram.ChartAreas[0].AxisY.Maximum         = Double.NaN;
        }

        public void SetControlsFinish()
        {
            // Set control texts
            buttonStart.Text = "Start";
            // The button takes the panel colour again, so the green "running" look goes away.
            buttonStart.BackColor = panelButtons.BackColor;

            SetButtonVisibility(true);

            // Hide the progress bar, enable back radio buttons
            progressBarSimulationFastMode.Visible                   = false;
            radioButtonTransportMode_Fast.Enabled                   = true;
            radioButtonTransportMode_Continuous.Enabled             = true;
        }

        public void SetButtonVisibility(bool isVisible)
        {
            buttonExport.Visible = isVisible;
            buttonViewReport.Visible = isVisible;
            buttonClear.Visible = isVisible;
        }

        /// <summary>
        /// Runs on the worker thread. Empty NPS text makes Convert.ToUInt64 throw, and the
        /// exception reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorkerGraph_DoWork(object sender, DoWorkEventArgs e)
        {
            MyVariables.NPSDecaysUserSet_H = Convert.ToUInt64(MyControls.TextBox_HistogramNPS.Text);
            // NPSDecaysUserSet_H is read again at the start of every run, so an edit to the NPS
            // box takes effect on the next Continuous restart.
            MainWalk_HistogramFast_SamplingSingles();
        }

        private void backgroundWorkerGraph_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker's percentage is used both for the progress bar and as the signal to
            // refresh the counters.
            int PercentageDone = e.ProgressPercentage;
            int progressValuePlus1;

            // Update text-values:
            textBoxTotalDecays.Text                 = (MyVariables.CounterForHistogram_TotalDecays + MyVariables.NPSDecaysPerRun_H).ToString("N0");
            // Photon total comes from MyMethodsRadionuclides, which keeps its own running count
            // across runs.
            textBoxTotalPhotonsEmitted.Text         = (MyMethodsRadionuclides.TotalPhotonEmissions()).ToString("N0");

            // Shown totals are earlier runs plus this run's decays so far, because
            // CounterForHistogram_TotalDecays is only updated on completion. Decays × 0.001 /
            // activity in kBq gives seconds: 100000 decays at 50 kBq gives 2, shown as "2.000".
            double effectiveTime                    = (MyVariables.CounterForHistogram_TotalDecays + MyVariables.NPSDecaysPerRun_H) * 0.001 / MyVariables.totalActivitykBq;
            string effectiveTimeString;

            // Values from 0.001 s to 1000 s are shown with three decimals. Anything else,
            // including the infinity or NaN produced by zero activity, is shown in exponent form.
            if (effectiveTime >= 0.001 & effectiveTime <= 1000)
            {
                effectiveTimeString                 = (effectiveTime).ToString("F3");
            }
            else
            {
                effectiveTimeString                 = (effectiveTime).ToString("E6");
            }
            textBoxEffectiveTime.Text               = effectiveTimeString;

            // Update progress bar value:
            progressValuePlus1                      = PercentageDone + 1;  // Intentional over-setting of value to allow setting of current value right after

            // The progress bar animates towards a higher value but jumps straight to a lower one.
            // Stepping one past the target and back shows the true position at once, and Maximum
            // is 101 so that 100 + 1 stays in range.
            progressBarSimulationFastMode.Value     = progressValuePlus1;
            progressBarSimulationFastMode.Value     = PercentageDone;
        }

        private void backgroundWorkerGraph_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run that failed is reported and ends here: nothing is drawn or counted, and a
            // continuous run is not started again.
            if (e.Error != null)
            {
                MessageBox.Show("An error occurred: " + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetControlsFinish();
                MyVariables.isHistogramRunCancelled = false;
                return;
            }

            // Refresh textboxes one final time
            textBoxTotalDecays.Refresh();
            textBoxTotalPhotonsEmitted.Refresh();
            textBoxEffectiveTime.Refresh();

            // Update spectrum after simulation is complete (outside of BGWorker loop):

                // Graph updates
            
            ChartInitializeAndUpdateSettings();
            // This must run after the chart is redrawn, because it recalculates the axis scale
            // from the new points before copying the limits into the text boxes.
            TextboxSpectrumSettings_UpdateAfterRun();
            // Writes the ROI bounds, possibly just moved by ChartROIAdjust, back into the ROI text
            // boxes as energies.
            TextboxPeakAreaAnalysis_UpdateAfterRun();

                // Update full declarations of Histogram-rated variables, for recording purposes

            MyVariables.CounterForHistogram_TotalDecays += MyVariables.NPSDecaysPerRun_H;
            // These cumulative values are only written here, after the run. ProgressChanged shows
            // the same numbers as previous total plus current run.
            MyVariables.CounterForHistogram_TotalPhotonsEmitted = MyMethodsRadionuclides.TotalPhotonEmissions();
            // Same conversion as in ProgressChanged: decays × 1E-3 / activity in kBq gives
            // seconds.
            MyVariables.CounterForHistogram_TotalEffectiveTime = MyVariables.CounterForHistogram_TotalDecays* 1E-3 / MyVariables.totalActivitykBq;

                // Set progress bar to 100% at finish iteration. This is placed outside the FastMode iteration loop
                // because of need to maximize convergence of FastMode simulations by increasing NPS, and at the same
                // time enabling responsiveness of the backgroundWorkerGraph to cancellation or closing of the thread
                // in-between user-set NPS considering UI-delay due to chart formatting.

            progressBarSimulationFastMode.Value = 100;

            // Conduct another round of 'run' if the radioButtonTransportMode_Continuous is checked. Else, end the run.

            if (MyVariables.isHistogramRunCancelled == false && radioButtonTransportMode_Continuous.Checked == true)
            {
                // A Continuous run restarts with a fresh DoWork. NPSDecaysPerRun_H is reset there,
                // while the cumulative counters above carry on.
                if (backgroundWorkerGraph.IsBusy == false)
                {
                    backgroundWorkerGraph.RunWorkerAsync();
                }
            }

            else
            {
                SetControlsFinish();
            }

            // Cleared in every non-error path, so that a pause or cancel does not stop the next
            // Start straight away.
            MyVariables.isHistogramRunCancelled = false; // Reset run-cancel command
        }

        /// <summary>
        /// Full redraw after a run or a ROI checkbox change. It sets the axes once per spectrum,
        /// rebuilds all points, places the ROI unless the user applied one, then colours, computes
        /// and labels. Colours must come after the rebuild, because clearing the points removes
        /// per-point colours.
        /// </summary>
        private void ChartInitializeAndUpdateSettings()
        {
            // Runs on every redraw, so the X maximum and tick spacing follow the current
            // MyVariables.Eo_Max.
            ChartPlotMaxAndTickDistancing();

            if (MyVariables.isThereAlreadyASpectrum == false) // Update on first run or after clearing
            {
                // Number of channels minus 1, i.e. the last valid channel index, used only by
                // ChartROIAdjust to clamp Right_ROI.
                chartUpperLimitForROI = (int) ((MyVariables.HistogramFixed_Floor_MaximumPlusone - MyVariables.HistogramFixed_Floor_Minimum) * MyVariables.HistogramFixed_NumberOfBucketsPerMeV) - 1; // Variable for ChartROIAdjust()
                chartGraphHistogram.ChartAreas[0].AxisX.LabelStyle.Format = "0.000";

                // Axis limits the user set with Apply or a context-menu zoom survive the
                // first-draw reset.
                if (MyVariables.didUserUpdateAxisLimits == false)
                {
                    chartGraphHistogram.ChartAreas[0].AxisX.Minimum = 0;
                    // Uses the plot maximum just computed by ChartPlotMaxAndTickDistancing,
                    // rounded to 3 decimals to match the "0.000" label format.
                    chartGraphHistogram.ChartAreas[0].AxisX.Maximum = Math.Round(MyVariables.Eo_PlotMax, 3);
                }

                // Stays true until ClearHistogram, so later runs skip this block and keep their
                // axis range.
                MyVariables.isThereAlreadyASpectrum = true;
            }

            if (checkBoxROI.Checked == true)
            {
                labelVisibility_PeakAreaAnalysis_Enable();
            }
            else
            {
                labelVisibility_PeakAreaAnalysis_Disable();
            }

            // Update Series 'Histogram':

            chartGraphHistogram.Series[0].Points.Clear();

            // Each point is one channel: X is its lower energy edge from HistogramFixed_Floor, Y
            // its count. Channel i is therefore point i, which the ROI colouring and hover readout
            // depend on.
            for (int i=0; i<MyVariables.HistogramFixed_Spectrum.Count; i++)
            {
                chartGraphHistogram.Series[0].Points.AddXY(MyVariables.HistogramFixed_Floor[i], MyVariables.HistogramFixed_Spectrum[i]);
            }

            // ROI update:

            if (MyVariables.didUserUpdateROILimits == false)
            {
                // BkgChn is taken from the text box on every automatic placement. ChartROIAdjust
                // needs it to widen the window, and a user-applied ROI keeps the BkgChn it was
                // applied with.
                BkgChn  = Convert.ToInt32(textBoxPeakAreaAnalysis_BkgChn.Text);
                ChartROIAdjust();
            }

            // Apply coloring on spectrum based on ROI values:

            ChartUpdateColors();

            // Calculate Peak Area Analysis:

            ChartPeakAreaAnalysis_OrtecMaestro();

            // Update labels:

            ChartPeakAreaAnalysis_UpdateLabels();
        }

        /// <summary>
        /// Places the ROI around MyVariables.Eo_AutoROI_Center. It takes a window of ±1.75 FWHM,
        /// snaps each edge to the lowest-count channel between that edge and the centre, then
        /// widens both sides by half of BkgChn. If an exception is logged part-way, Left_ROI and
        /// Right_ROI keep whatever values they had reached.
        /// </summary>
        private void ChartROIAdjust()
        {
            // This function adjusts the Left_ROI and Right_ROI values
            try
            {
                // Calculate FWHM value
                FWHM_ROI                        = 0;
                Left_ROI                        = 0;
                Right_ROI                       = 0;
                ROI_WidthSelect                 = 1.75;

                // The resolution model chosen in MyControls.ComboBoxGEB gives the FWHM at the ROI
                // centre. Indexes 1 to 5 each select one MyMethodsPhysicsConversions formula.
                switch (MyControls.ComboBoxGEB.SelectedIndex)
                {
                    case 1:
                        FWHM_ROI                = MyMethodsPhysicsConversions.FWHM_1_Linear(MyVariables.Eo_AutoROI_Center);
                        break;
                    case 2:
                        FWHM_ROI                = MyMethodsPhysicsConversions.FWHM_2_Quadratic(MyVariables.Eo_AutoROI_Center);
                        break;
                    case 3:
                        FWHM_ROI                = MyMethodsPhysicsConversions.FWHM_3_RootLinear(MyVariables.Eo_AutoROI_Center);
                        break;
                    case 4:
                        FWHM_ROI                = MyMethodsPhysicsConversions.FWHM_4_RootQuadratic(MyVariables.Eo_AutoROI_Center);
                        break;
                    case 5:
                        FWHM_ROI                = MyMethodsPhysicsConversions.FWHM_5_MixedRootQuadratic(MyVariables.Eo_AutoROI_Center);
                        break;
                    default:
                        // Without a resolution model a 1 keV width is used and the
                        // background-channel box is set to "1". This call still uses the BkgChn
                        // read beforehand; the "1" is picked up on the next read.
                        FWHM_ROI                = 1E-3;
                        textBoxPeakAreaAnalysis_BkgChn.Text = "1";
                        break;
                }

                // Start adjusting ; int index -1 corresponds to channel number h

                int LeftIndexLocation           = Convert.ToInt32(Math.Floor(MyVariables.HistogramFixed_NumberOfBucketsPerMeV * (MyVariables.Eo_AutoROI_Center - ROI_WidthSelect * FWHM_ROI)))-1;
                // Energy to index is floor(E × channels per MeV) − 1. With 1000 channels per MeV,
                // a centre of 0.5 MeV and an FWHM of 0.04 MeV, the window is 0.43 to 0.57 MeV, so
                // the indexes fall near 429 and 569.
                int RightIndexLocation          = Convert.ToInt32(Math.Floor(MyVariables.HistogramFixed_NumberOfBucketsPerMeV * (MyVariables.Eo_AutoROI_Center + ROI_WidthSelect * FWHM_ROI)))-1;

                // Assign the initial (non-snapping) values
                Left_ROI                        = LeftIndexLocation;
                // These unclamped edges remain the ROI if a snapping loop below has an empty range
                // and finds nothing.
                Right_ROI                       = RightIndexLocation;

                // Restrict the minimum and maximum indexes for search
                if (LeftIndexLocation < 0)
                {
                    LeftIndexLocation           = 0;
                }

                // Only the search range is clamped here. Right_ROI is clamped later against
                // chartUpperLimitForROI.
                if (RightIndexLocation > MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax)
                {
                    RightIndexLocation          = MyVariables.HistogramFixed_NumberOfBucketsAndFloorMax - 1;
                }

                // Find the Left-edge (of ROI left bound) that is minimum counts; to be used for snapping; both ends, e.g. search between main and left bound
                int indexCenter                 = Convert.ToInt32(MyVariables.HistogramFixed_NumberOfBucketsPerMeV * (MyVariables.Eo_AutoROI_Center));

                // Double.MaxValue ensures the first channel searched always becomes the first
                // candidate.
                double MinimumValue             = Double.MaxValue;
                // Strict < keeps the first minimum found. On the left side that is the tied
                // channel farthest from the centre.
                for (int i = LeftIndexLocation; i < indexCenter; i++)
                {
                    if (MyVariables.HistogramFixed_Spectrum[i] < MinimumValue)
                    {
                        MinimumValue            = MyVariables.HistogramFixed_Spectrum[i];
                        Left_ROI                = i;
                    }
                }

                // Find the Right-edge (of ROI right bound) that is minimum counts; to be used for snapping; both ends, e.g. search between main and right bound
                MinimumValue                    = Double.MaxValue;
                // The right search includes RightIndexLocation and starts at the centre, so on
                // ties it keeps the minimum nearest the centre.
                for (int i = indexCenter; i < RightIndexLocation+1; i++)
                {
                    if (MyVariables.HistogramFixed_Spectrum[i] < MinimumValue)
                    {
                        MinimumValue            = MyVariables.HistogramFixed_Spectrum[i];
                        Right_ROI               = i;
                    }
                }

                // Widen the ROI by half of BkgChn on each side

                int halfBkgChn                  = Convert.ToInt32(Math.Round(BkgChn * 0.5, 0));
                // Math.Round rounds halves to even: BkgChn 3 gives 1.5, rounded to 2 channels per
                // side, while BkgChn 1 gives 0.5, rounded to 0.
                Left_ROI                        = Left_ROI - halfBkgChn;
                Right_ROI                       = Right_ROI + halfBkgChn;

                if (Left_ROI < 0)
                {
                    Left_ROI                    = 0;
                }

                // Clamps to one below the last valid index.
                if (Right_ROI > chartUpperLimitForROI)
                {
                    Right_ROI                   = chartUpperLimitForROI-1;
                }
            }
            catch (System.Exception exception)
            {
                // Failures are only written to the console, and the caller goes on to colour and
                // compute with the current bounds.
                Console.WriteLine("Error in ChartROIAdjust: " + exception.Message);
            }
        }

        /// <summary>
        /// Colours the whole series with the palette's bar and marker colours, then overrides the
        /// points from Left_ROI to Right_ROI when the ROI checkbox is on. Callers that do not
        /// rebuild the points, such as a palette change, repaint over the existing per-point
        /// colours.
        /// </summary>
        private void ChartUpdateColors()
        {
            try
            {
                // Update 'Histogram' individual color (coloring ROI)

                    // Set overall bar color
                    chartGraphHistogram.Series[0].Color             = PulseHeightColor_Histogram;
                    // Marker colours only show when the palette turned markers on through
                    // HistogramMarker_Enable.
                    chartGraphHistogram.Series[0].MarkerColor       = PulseHeightColor_Histogram_Marker;

                    // Set ROI bars color, using checkbox
                    if (checkBoxROI.Checked == true)
                    {
                        // The guard compares only the ROI width to the point count. Indexes past
                        // the end are caught one point at a time below.
                        int pointCount                              = chartGraphHistogram.Series[0].Points.Count;
                        int roiChannelCount                         = Right_ROI - Left_ROI + 1;
                        if (pointCount >= roiChannelCount)
                        {
                            for (int i = Left_ROI; i <= Right_ROI; i++)
                            {
                                // A bad index is logged and skipped, so the rest of the ROI still
                                // gets coloured.
                                try
                                {
                                    chartGraphHistogram.Series[0].Points[i].Color           = PulseHeightColor_ROI;
                                    chartGraphHistogram.Series[0].Points[i].MarkerColor     = PulseHeightColor_ROI_Marker;
                                    }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(string.Format("Error updating point {0}: {1}", i, ex.Message));
                                }
                                 }
                        }
                }
            }
            catch (Exception exception)
            {
                // Errors here are logged only, so a failed recolour never stops a redraw.
                Console.WriteLine("Error in ChartUpdateColors: " + exception.Message);
            }
        }

        /// <summary>
        /// Peak area in the Ortec Maestro style: gross counts over Left_ROI..Right_ROI
        /// inclusive, a flat background whose height is the mean of the BkgChn end channels on each
        /// side, and a net area over the inner channels only. All results are zeroed first, so an
        /// index exception part-way leaves only what was summed before it, and the catch only logs
        /// it.
        /// </summary>
        private void ChartPeakAreaAnalysis_OrtecMaestro()
        {
            try
            {
                // Zeroed first so that a failed calculation never shows the previous ROI's
                // figures.
                Area_Gross = 0;
                Area_AGross = 0;
                BkgEffHeight = 0;
                Bkg = 0;
                ABkg = 0;
                Area_Net = 0;
                Area_NetStd = 0;

                // nIndex_N counts all ROI channels. nIndex_AN equals N − 2 × BkgChn, the inner
                // channels left after both background ends are removed. Left 100, Right 120,
                // BkgChn 3 gives N 21 and AN 15.
                int nIndex_N = Right_ROI - Left_ROI + 1;
                int nIndex_AN = Right_ROI - Left_ROI - (2 * BkgChn - 1);

                // To calculate Area_Gross
                for (int i = Left_ROI; i < Right_ROI + 1; i++)
                {
                    Area_Gross += MyVariables.HistogramFixed_Spectrum[i];
                }

                // To calculate Area_AGross
                for (int i = Left_ROI + BkgChn; i < Right_ROI + 1 - BkgChn; i++)
                {
                    // Sums only the inner channels. In the example above these are 103 to 117,
                    // which is 15 channels.
                    Area_AGross += MyVariables.HistogramFixed_Spectrum[i];
                }

                // To calculate rectangle background height value

                for (int i = Left_ROI; i < Left_ROI + BkgChn; i++)
                {
                    // Adds the first BkgChn channels of the ROI; the next loop adds the last
                    // BkgChn (100 to 102 and 118 to 120 in the example).
                    BkgEffHeight += MyVariables.HistogramFixed_Spectrum[i];
                }

                for (int i = Right_ROI - BkgChn + 1; i < Right_ROI + 1; i++)
                {
                    BkgEffHeight += MyVariables.HistogramFixed_Spectrum[i];
                }

                // Mean background per channel. BkgChn 0 divides by zero in floating point, which
                // gives NaN rather than an exception, and the net results become NaN.
                BkgEffHeight /= 2 * BkgChn;

                // Bkg spreads the flat height over all N channels; ABkg scales it to the AN inner
                // channels, which is the same as height × AN.
                Bkg = BkgEffHeight * nIndex_N;
                ABkg = Bkg * nIndex_AN / nIndex_N;
                Area_Net = Area_AGross - ABkg;
                // Variance is inner gross counts plus the background term scaled by AN / (2 ×
                // BkgChn). With AGross 1000, height 10, AN 15 and BkgChn 3: ABkg 150, net 850, and
                // √(1000 + 150 × 15 / 6) = √1375 ≈ 37.1.
                Area_NetStd = Math.Sqrt(Area_AGross + ABkg * nIndex_AN / (2 * BkgChn));
            }
            catch(System.Exception exception)
            {
                // Only logged, and the zeroed or partly summed results are still shown.
                Console.WriteLine("Error in ChartPeakAreaAnalysis_OrtecMaestro: " + exception.Message);
            }
        }

        private void ChartPeakAreaAnalysis_UpdateLabels()
        {
            string textLineGross = "Gross: " + Area_Gross.ToString();
            // Net area and its standard deviation are rounded to one decimal; Math.Round rounds
            // halves to even.
            string textLineNet = "Net:    " + Math.Round(Area_Net, 1).ToString() + " ± " + Math.Round(Area_NetStd, 1).ToString();
            textBoxNetPeakArea.Text = textLineGross + System.Environment.NewLine + textLineNet;
        }

        /// <summary>
        /// Resets everything tied to the current spectrum: points, counts, flags, random sequence,
        /// axis defaults, counters and text boxes. Left_ROI, Right_ROI and BkgChn are left as they
        /// are until the next automatic placement overwrites them.
        /// </summary>
        private void ClearHistogram()
        {
            // Clears the stored spectrum in chart series, as well as the array and fixed-type histogram, and text boxes

                // Clear the series in chart

            for (int i = 0; i < MyVariables.HistogramFixed_Spectrum.Count; i++)
            {
                // Points are zeroed in place rather than removed. The guard skips indexes the
                // chart does not have, for example before any run has drawn points.
                if (chartGraphHistogram.Series.Count > 0 && i < chartGraphHistogram.Series[0].Points.Count)
                {
                    chartGraphHistogram.Series[0].Points[i].SetValueXY(0, 0);
                }
            }

                // Clear 'Histogram' variables:

            for (int i = 0; i < MyVariables.HistogramFixed_Spectrum.Count; i++)
            {
                // Zeroing the counts is what empties the spectrum; the next run accumulates into
                // these same channels.
                MyVariables.HistogramFixed_Spectrum[i] = 0;
            }

            // Redraw chart:

            chartGraphHistogram.Invalidate();
            
                // Refresh booleans (isThereAlreadyASpectrum)

            MyVariables.isThereAlreadyASpectrum         = false;
            // With both flags false, the next redraw resets the X range and places the ROI
            // automatically again.
            MyVariables.didUserUpdateROILimits          = false;
            MyVariables.didUserUpdateAxisLimits         = false;

            // Restarts the random sequence, as the Load handler does, so a cleared form samples
            // the same sequence as a fresh one.
            MyMethodsRandomSampling.RandomReset();

                // Redraw histogram upper-boundary and spaces between ticks
                // (will revert to default values after clearing)

            ChartPlotMaxAndTickDistancing();
            
            // Clear static total counters:

            MyVariables.CounterForHistogram_TotalDecays = 0;
            // The text boxes below are set to "0" directly; they only show running sums again once
            // ProgressChanged fires.
            MyVariables.CounterForHistogram_TotalPhotonsEmitted = 0;
            MyVariables.CounterForHistogram_TotalEffectiveTime = 0;

            // Clear events-target counter textboxes:

            textBoxTotalDecays.Text = "0";
            textBoxTotalPhotonsEmitted.Text = "0";
            textBoxEffectiveTime.Text = "0";

            // Export, Report and Clear stay hidden until a run finishes and SetControlsFinish
            // shows them.
            SetButtonVisibility(false);
        }

        /// <summary>
        /// Sets the plot's energy maximum to twice MyVariables.Eo_Max, capped at the lower edge of
        /// the last histogram bucket. It then chooses a tick interval that gives about ten
        /// divisions.
        /// </summary>
        private void ChartPlotMaxAndTickDistancing()
        {
            // Updates the X-axis value for length of chart

            MyVariables.Eo_PlotMax  = MyVariables.Eo_Max * 2;

            // Capped at the maximum-plus-one floor minus one bucket, so the axis never extends
            // past the last channel.
            if (MyVariables.Eo_PlotMax > MyVariables.HistogramFixed_Floor_MaximumPlusone - MyVariables.HistogramFixed_BucketSize)
            {
                MyVariables.Eo_PlotMax = MyVariables.HistogramFixed_Floor_MaximumPlusone - MyVariables.HistogramFixed_BucketSize;
            }

            // Distancing between ticks

            double plotMax_ScaleFactor  = 1E-1;

            // Up to 0.1 MeV ticks are every 0.01 MeV, and up to 0.5 MeV every 0.05 MeV.
            if (MyVariables.Eo_PlotMax <= 0.1)
            {
                chartGraphHistogram.ChartAreas[0].AxisX.Interval    = 1E-1 * plotMax_ScaleFactor    ;
            }
            else if (MyVariables.Eo_PlotMax <= 0.5)
            {
                chartGraphHistogram.ChartAreas[0].AxisX.Interval    = 5E-1 * plotMax_ScaleFactor    ;
            }
            else
            {
                // Above 0.5 MeV the interval is a tenth of the ceiling: Eo_Max 0.662 gives a plot
                // maximum of 1.324, a ceiling of 2, and a 0.2 MeV interval.
                int plotMaxCeiling                                  = Convert.ToInt32(Math.Ceiling(MyVariables.Eo_PlotMax))  ;
                chartGraphHistogram.ChartAreas[0].AxisX.Interval    = plotMaxCeiling * plotMax_ScaleFactor;
            }
        }

        /// <summary>
        /// Hover readout, shown only when the worker is idle and a spectrum has been drawn, so the
        /// point indexes it reads line up with channels.
        /// </summary>
        private void chartGraphHistogram_MouseMove(Object sender, MouseEventArgs e)
        {
            if (backgroundWorkerGraph.IsBusy == false && MyVariables.isThereAlreadyASpectrum == true)
            {
                // The thin gray label acts as a vertical cursor line at the pointer's X, placed
                // just above the plot's lower bound.
                label_HorizontalMarker_Top.Location = new Point(e.X, YMaxLimit -1);

                // Show coordinates label when within chart clamp area
             
                if (e.X >= XMinLimit && e.X <= XMaxLimit && e.Y >= YMinLimit && e.Y <= YMaxLimit)
                {
                    label_HorizontalMarker_Top.Visible      = true;
                    labelAxisCoordinates.Visible            = true;
                }
                else 
                {
                    label_HorizontalMarker_Top.Visible      = false;
                    labelAxisCoordinates.Visible            = false;
                }

                // Show coordinates readings on label

                try
                {
                    // The pixel position becomes an energy through the X axis scale. It is rounded
                    // to 3 decimals, the same precision used for click points and the ROI text.
                    Decimal enValue     = Convert.ToDecimal(Math.Round(chartGraphHistogram.ChartAreas[0].AxisX.PixelPositionToValue(e.X), 3));
                    // Same mapping as the click handler: 0.662 MeV at 1000 channels per MeV gives
                    // channel 661. A pointer past the last point also throws, and the catch below
                    // skips the update.
                    int enChannel       = Convert.ToInt32(enValue * (decimal)MyVariables.HistogramFixed_NumberOfBucketsPerMeV - 1);
                    string height       = chartGraphHistogram.Series[0].Points[enChannel].YValues[0].ToString();

                    labelAxisCoordinates.Text           = enValue.ToString() + " MeV     " + height + " Counts";
                    // The readout is placed slightly left of the pointer at a fixed height below
                    // the plot.
                    labelAxisCoordinates.Location       = new Point(e.X - 65, 470);

                    labelPosition.Text                  = "X:" + e.Y.ToString() + "  Y:" + e.X.ToString();
                }

                catch
                {
                    // A pointer left of 0 MeV gives a negative channel index, and nothing is updated.
                }
            }
            else
            {
                label_HorizontalMarker_Top.Visible      = false;
                labelAxisCoordinates.Visible            = false;
            }
        }

        private void chartGraphHistogram_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left-button release inside the plot bounds, with a spectrum present,
                // records a point and opens the menu.
                if (e.Button == MouseButtons.Left && MyVariables.isThereAlreadyASpectrum == true && e.X >= XMinLimit && e.X <= XMaxLimit && e.Y >= YMinLimit && e.Y <= YMaxLimit)
                {
                    // Stored so that the zoom and ROI menu items, which run later, act on where
                    // the user clicked rather than on where the pointer is when the item is
                    // chosen.
                    ClickPoint_EnergyValue      = Convert.ToDecimal(Math.Round(chartGraphHistogram.ChartAreas[0].AxisX.PixelPositionToValue(e.X),3));
                    ClickPoint_EnergyChannel    = Convert.ToInt32(ClickPoint_EnergyValue * ((decimal) MyVariables.HistogramFixed_NumberOfBucketsPerMeV) - 1);
                    // The menu opens at the click position, in form coordinates.
                    contextMenuStripChart_RightClick.Show(this, e.X, e.Y);
                }
            }
            catch (Exception)
            {
                // Not need to have any actions
            }
        }

        /// <summary>
        /// Centres a new X range on the stored click energy. The new half-width is the current
        /// half-width divided by 1.5 for zoom in or multiplied by 1.5 for zoom out, and the result
        /// is clamped to 0 to 9.999 MeV.
        /// </summary>
        private void AdjustEnergyAxis(bool zoomIn)
        {
            // The limit text boxes are about to be written, and this keeps their TextChanged
            // handlers from enabling Apply.
            isOrderFromContextMenu = true;
            double xClickEnergyValue    = Convert.ToDouble(ClickPoint_EnergyValue);

            // The click value cancels out, so this is just half the current range. Axis 0 to 2
            // with a click at 1.2 gives 1; zoom in gives 0.667, and the new range is 0.533 to
            // 1.867.
            double halfRangeTotal       = ((xClickEnergyValue - chartGraphHistogram.ChartAreas[0].AxisX.Minimum) + (chartGraphHistogram.ChartAreas[0].AxisX.Maximum - xClickEnergyValue))*0.5;
            double halfRange;

            if (zoomIn)
            {
                halfRange  = halfRangeTotal / 1.5;
            }
            else
            {
                halfRange = halfRangeTotal * 1.5;
            }

            // Checking limits

            if (xClickEnergyValue - halfRange >= 0)
            {
                chartGraphHistogram.ChartAreas[0].AxisX.Minimum = Math.Round(xClickEnergyValue - halfRange, 3);
            }
            else
            {
                chartGraphHistogram.ChartAreas[0].AxisX.Minimum = 0;
            }

            // 9.999 MeV is the fixed upper bound for the energy axis here, whatever the
            // histogram's range.
            if (xClickEnergyValue + halfRange <= 9.999)
            {
                chartGraphHistogram.ChartAreas[0].AxisX.Maximum = Math.Round(xClickEnergyValue + halfRange, 3);
            }
            else
            {
                chartGraphHistogram.ChartAreas[0].AxisX.Maximum = 9.999;
            }

            // Updating of values on text-boxes
            textBoxPlotLimit_EnergyAxisLeft.Text = chartGraphHistogram.ChartAreas[0].AxisX.Minimum.ToString();
            textBoxPlotLimit_EnergyAxisRight.Text = chartGraphHistogram.ChartAreas[0].AxisX.Maximum.ToString();
            isOrderFromContextMenu = false;

            // From now on runs keep this X range and do not overwrite the limit text boxes, until
            // ClearHistogram resets the flag.
            MyVariables.didUserUpdateAxisLimits = true;
        }

        private void zoomInEnergyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AdjustEnergyAxis(zoomIn: true);
        }

        private void zoomOutEnergyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AdjustEnergyAxis(zoomIn: false);
        }

        /// <summary>
        /// The Y maximum is divided by 1.3 and rounded to whole counts: 1000 becomes 769. A maximum
        /// of 1 stays at 1 in both directions, because 0.77 and 1.3 both round to 1.
        /// </summary>
        private void zoomInHeightToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Unlike the energy zoom, this does not set didUserUpdateAxisLimits, and the next
            // Start returns Y to automatic scaling.
            isOrderFromContextMenu = true;
            chartGraphHistogram.ChartAreas[0].AxisY.Maximum           = Math.Round((chartGraphHistogram.ChartAreas[0].AxisY.Maximum / 1.3),0);
            textBoxPlotLimit_Height.Text                              = chartGraphHistogram.ChartAreas[0].AxisY.Maximum.ToString();
            isOrderFromContextMenu = false;
        }

        private void zoomOutHeightToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            isOrderFromContextMenu = true;
            // The Y maximum is multiplied by 1.3 and rounded: 1000 becomes 1300.
            chartGraphHistogram.ChartAreas[0].AxisY.Maximum           = Math.Round((chartGraphHistogram.ChartAreas[0].AxisY.Maximum * 1.3),0);
            textBoxPlotLimit_Height.Text                              = chartGraphHistogram.ChartAreas[0].AxisY.Maximum.ToString();
            isOrderFromContextMenu = false;
        }

        /// <summary>
        /// Applies the click point as the new left ROI edge only when it lies left of the current
        /// right edge.
        /// </summary>
        private void setAsLeftROIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ClickPoint_EnergyChannel < Right_ROI)
            {
                // With the flag set, the text write does not enable Apply, and the Apply handler
                // keeps the current BkgChn instead of reading the text box.
                isOrderFromContextMenu = true;
                textBoxPeakAreaAnalysis_ROI_Left.Text = ClickPoint_EnergyValue.ToString();
                buttonPeakAreaApply_Click(sender, e);
                isOrderFromContextMenu = false;
            }
        }

        private void setAsRightROIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirror of the left case: the click must lie right of the current left edge.
            if (ClickPoint_EnergyChannel > Left_ROI)
            {
                isOrderFromContextMenu = true;
                textBoxPeakAreaAnalysis_ROI_Right.Text = ClickPoint_EnergyValue.ToString();
                buttonPeakAreaApply_Click(sender, e);
                isOrderFromContextMenu = false;
            }
        }

        /// <summary>
        /// Toggles the ROI checkbox and redraws. The redraw recolours the ROI and shows or hides
        /// the peak-area readout.
        /// </summary>
        private void hideShowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkBoxROI.Checked == true)
            {
                checkBoxROI.Checked = false;
            }
            else
            {
                checkBoxROI.Checked = true;
            }

            checkBoxROI_CheckedChanged(sender, e);
        }

        private void exportToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonExport_Click(sender, e);
        }

        /// <summary>
        /// Sets the static bar, ROI and marker colours for the palette index in ComboBoxTheme, then
        /// the panel, axis and text colours for dark or light. An index with no case keeps the
        /// previous palette colours. The order of cases must match the item order in
        /// UpdateComboBoxCollection.
        /// </summary>
        public void ChartUpdateTheme()
        {
            if (radioButtonTheme_Dark.Checked == true)  // Dark theme
            {
                // Most dark palettes draw solid bars without markers. Cases 1 and 7 instead draw
                // transparent bars with coloured circle markers.
                switch (ComboBoxTheme)
                {
                    case 0:
                        PulseHeightColor_ROI                            = Color.LawnGreen;
                        PulseHeightColor_Histogram                      = Color.DarkSlateBlue;
                        HistogramMarker_Disable();
                        break;
                    case 1:
                        PulseHeightColor_ROI                            = Color.DeepSkyBlue;

                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.Yellow;
                        PulseHeightColor_ROI_Marker                     = Color.Transparent;
                        HistogramMarker_Enable();
                        break;
                    case 2:
                        PulseHeightColor_ROI                            = Color.Red;
                        PulseHeightColor_Histogram                      = Color.Aquamarine;
                        HistogramMarker_Disable();
                        break;
                    case 3:
                        PulseHeightColor_ROI                            = Color.GreenYellow;
                        PulseHeightColor_Histogram                      = Color.Gray;
                        HistogramMarker_Disable();
                        break;
                    case 4:
                        PulseHeightColor_ROI                            = Color.Magenta;
                        PulseHeightColor_Histogram                      = Color.Silver;
                        HistogramMarker_Disable();
                        break;
                    case 5:
                        PulseHeightColor_ROI                            = Color.FromArgb(255, 242, 0);
                        PulseHeightColor_Histogram                      = Color.CornflowerBlue;
                        HistogramMarker_Disable();
                        break;
                    case 6:
                        PulseHeightColor_ROI                            = Color.DarkOrange;
                        PulseHeightColor_Histogram                      = Color.WhiteSmoke;
                        HistogramMarker_Disable();
                        break;
                    case 7:
                        PulseHeightColor_ROI                            = Color.Yellow;
                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.White;
                        PulseHeightColor_ROI_Marker                     = Color.Transparent;
                        HistogramMarker_Enable();
                        break;
                }

                panelChart.BackColor                                    = Color.FromArgb(28, 28, 28);
                textBoxNetPeakArea.BackColor                            = Color.FromArgb(28, 28, 28);
                chartGraphHistogram.ChartAreas[0].AxisX.LineColor       = Color.Gainsboro;
                chartGraphHistogram.ChartAreas[0].AxisY.LineColor       = Color.Gainsboro;
                chartGraphHistogram.ChartAreas[0].AxisX.LabelStyle.ForeColor    = Color.WhiteSmoke;
                chartGraphHistogram.ChartAreas[0].AxisY.LabelStyle.ForeColor    = Color.WhiteSmoke;

                labelPeakArea.ForeColor                                 = Color.White;
                textBoxNetPeakArea.ForeColor                            = Color.White;
                labelAxisCoordinates.ForeColor                          = Color.White;
            }
            else 
            {
                // Every light palette draws transparent bars with circle markers, so the marker
                // colours carry the spectrum.
                switch (ComboBoxTheme)  // Light theme
                {
                    case 0:
                        PulseHeightColor_ROI                            = Color.GreenYellow;
                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.Blue;
                        PulseHeightColor_ROI_Marker                     = Color.Red;
                        HistogramMarker_Enable();
                        break;
                    case 1:
                        PulseHeightColor_ROI                            = Color.Silver;
                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.Black;
                        PulseHeightColor_ROI_Marker                     = Color.Black;
                        HistogramMarker_Enable();
                        break;
                    case 2:
                        PulseHeightColor_ROI                            = Color.SkyBlue;
                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.Green;
                        PulseHeightColor_ROI_Marker                     = Color.Transparent;
                        HistogramMarker_Enable();
                        break;
                    case 3:
                        PulseHeightColor_ROI                            = Color.Magenta;
                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.DarkBlue;
                        PulseHeightColor_ROI_Marker                     = Color.DarkBlue;
                        HistogramMarker_Enable();
                        break;
                    case 4:
                        PulseHeightColor_ROI                            = Color.Red;
                        PulseHeightColor_Histogram                      = Color.Transparent;
                        PulseHeightColor_Histogram_Marker               = Color.DarkGreen;
                        PulseHeightColor_ROI_Marker                     = Color.Black;
                        HistogramMarker_Enable();
                        break;
                }

                panelChart.BackColor                                    = Color.White;
                textBoxNetPeakArea.BackColor                            = Color.White;
                chartGraphHistogram.ChartAreas[0].AxisX.LineColor       = Color.DarkGray;
                chartGraphHistogram.ChartAreas[0].AxisY.LineColor       = Color.DarkGray;
                chartGraphHistogram.ChartAreas[0].AxisX.LabelStyle.ForeColor    = Color.Black;
                chartGraphHistogram.ChartAreas[0].AxisY.LabelStyle.ForeColor    = Color.Black;

                labelPeakArea.ForeColor                                 = Color.Black;
                textBoxNetPeakArea.ForeColor                            = Color.Black;
                labelAxisCoordinates.ForeColor                          = Color.Black;
            }
        }

        /// <summary>
        /// Fills the palette list for the current dark or light choice: 8 entries for dark (indexes
        /// 0 to 7) and 5 for light (0 to 4). Each entry's position is its case number in
        /// ChartUpdateTheme.
        /// </summary>
        public void UpdateComboBoxCollection()
        {
            if (radioButtonTheme_Dark.Checked == true)
            {
                comboBoxTheme.Items.Clear();
                comboBoxTheme.Items.Add("LawnGreen / DarkSlateBlue");
                comboBoxTheme.Items.Add("DeepSkyBlue / Yellow");
                comboBoxTheme.Items.Add("Red / Aquamarine");
                comboBoxTheme.Items.Add("GreenYellow / Gray");
                comboBoxTheme.Items.Add("Magenta / Silver");
                comboBoxTheme.Items.Add("Yellow / CornflowerBlue");
                comboBoxTheme.Items.Add("DarkOrange / WhiteSmoke");
                comboBoxTheme.Items.Add("Yellow / White");
            }
            else 
            {
                comboBoxTheme.Items.Clear();
                comboBoxTheme.Items.Add("GreenYellow / Blue");
                comboBoxTheme.Items.Add("Silver / Black");
                comboBoxTheme.Items.Add("SkyBlue / Green");
                comboBoxTheme.Items.Add("Magenta / DarkBlue");
                comboBoxTheme.Items.Add("Red / DarkGreen");
            }
        }

        public void HistogramMarker_Disable()
        {
            chartGraphHistogram.Series[0].MarkerStyle = MarkerStyle.None;
        }

        public void HistogramMarker_Enable()
        {
            // Size 2 keeps one dot per channel small enough for neighbouring channels to stay
            // apart.
            chartGraphHistogram.Series[0].MarkerStyle = MarkerStyle.Circle;
            chartGraphHistogram.Series[0].MarkerSize = 2;
        }

        /// <summary>
        /// Stores the index statically and recolours the existing points without rebuilding the
        /// series.
        /// </summary>
        private void comboBoxTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxTheme = comboBoxTheme.SelectedIndex;
            ChartUpdateTheme();
            ChartUpdateColors();
        }

        /// <summary>
        /// CheckedChanged fires when Dark is both checked and unchecked, so switching either way
        /// loads the matching list and returns to its first palette.
        /// </summary>
        private void radioButtonTheme_Dark_CheckedChanged(object sender, EventArgs e)
        {
            UpdateComboBoxCollection();
            ComboBoxTheme = 0;
            comboBoxTheme.SelectedIndex = ComboBoxTheme;
            ChartUpdateTheme();
            ChartUpdateColors();
        }

        /// <summary>
        /// Runs on the worker thread. Each pass runs one simulation batch, applies detector energy
        /// broadening, adds the deposits to the histogram and reports progress. The loop checks its
        /// target and the cancel flag only between batches, so a cancel waits for the current batch
        /// to end and a batch may pass the target.
        /// </summary>
        public void MainWalk_HistogramFast_SamplingSingles()
        {
            // Reset the count of decays sampled in this run
            MyVariables.NPSDecaysPerRun_H = 0;

            // Keep looping until NPSDecaysUserSet_H is reached or the run is cancelled
            while (MyVariables.NPSDecaysPerRun_H < MyVariables.NPSDecaysUserSet_H && MyVariables.isHistogramRunCancelled == false)
            {

                // Run a batch and calculate and accumulate series parameters
                MyWalk.H_MainWalkBatch();    // Code includes reporting of quantity of run NPS

                // Calculate energy broadening induced by the detector (employs normal distribution) ; this happens outside the H_MainWalkBatch, so as to consider
                // only events where the rays actually reach the detector
                MyTallyHistogram.GaussianEnergyBroadening();

                // Accumulate the energy of depositions in the histogram
                MyTallyHistogram.HistogramLinearMain_Values();

                // Report progress
                double percentPerDecay          = 100.0 / Convert.ToDouble(MyVariables.NPSDecaysUserSet_H);
                // Target 100000 gives 0.001 % per decay, so 25000 decays done reports 25.
                int percentageCounter           = (int)(MyVariables.NPSDecaysPerRun_H * percentPerDecay);

                // Progress is delivered to the UI thread, where
                // backgroundWorkerGraph_ProgressChanged updates the counters and the bar.
                backgroundWorkerGraph.ReportProgress(percentageCounter);
            }
        }

        /// <summary>
        /// After a run, refreshes the limit text boxes from the chart's recalculated axes, unless
        /// the user has set limits of their own.
        /// </summary>
        public void TextboxSpectrumSettings_UpdateAfterRun()
        {
            if (MyVariables.didUserUpdateAxisLimits == false) // Ensure that we do not overwrite user-set limits
            {
                // Without recalculation the axis Minimum and Maximum read below would not reflect
                // the points just added.
                chartGraphHistogram.ChartAreas[0].RecalculateAxesScale();

                textBoxPlotLimit_EnergyAxisLeft.Text    = chartGraphHistogram.ChartAreas[0].AxisX.Minimum.ToString();
                textBoxPlotLimit_EnergyAxisRight.Text   = chartGraphHistogram.ChartAreas[0].AxisX.Maximum.ToString();
                textBoxPlotLimit_Height.Text            = chartGraphHistogram.ChartAreas[0].AxisY.Maximum.ToString();
                // Writing the text boxes above raised TextChanged, which enabled Apply, so it is
                // disabled again here.
                buttonAxisLimitApply.Enabled            = false;
            }
        }

        /// <summary>
        /// Typing in a limit box enables Apply; writes made while isOrderFromContextMenu is set do
        /// not.
        /// </summary>
        private void textBoxPlotLimit_EnergyAxisLeft_TextChanged(object sender, EventArgs e)
        {
            if (isOrderFromContextMenu == false)
            {
                buttonAxisLimitApply.Enabled = true;
            }
        }

        private void textBoxPlotLimit_EnergyAxisRight_TextChanged(object sender, EventArgs e)
        {
            if (isOrderFromContextMenu == false)
            {
                buttonAxisLimitApply.Enabled = true;
            }
        }

        private void textBoxPlotLimit_Height_TextChanged(object sender, EventArgs e)
        {
            if (isOrderFromContextMenu == false)
            {
                buttonAxisLimitApply.Enabled = true;
            }
        }

        /// <summary>
        /// Reads all three limits before changing anything, so bad input leaves the chart
        /// untouched. The height must be a whole number, as Convert.ToInt32 rejects "1.5". Only a
        /// range with right above left is accepted; anything else is reported through the same
        /// message box as a parse error.
        /// </summary>
        private void buttonAxisLimitApply_Click(object sender, EventArgs e)
        {
            try
            {
                double xAxisMin = Convert.ToDouble(textBoxPlotLimit_EnergyAxisLeft.Text);
                double xAxisMax = Convert.ToDouble(textBoxPlotLimit_EnergyAxisRight.Text);
                int yAxisMax = Convert.ToInt32(textBoxPlotLimit_Height.Text);

                if (xAxisMax > xAxisMin)
                {
                    // Apply the user-defined axis limits to the chart
                    chartGraphHistogram.ChartAreas[0].AxisX.Minimum = xAxisMin;
                    chartGraphHistogram.ChartAreas[0].AxisX.Maximum = xAxisMax;
                    chartGraphHistogram.ChartAreas[0].AxisY.Maximum = yAxisMax;

                    buttonAxisLimitApply.Enabled = false;
                    // Later runs keep this X range; the Y value still returns to automatic on the
                    // next Start.
                    MyVariables.didUserUpdateAxisLimits = true; // Set flag to indicate user has updated axis limits
                }
                else
                {
                    throw new Exception("Invalid axis limits: xAxisMax must be greater than xAxisMin.");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error in input of Axis Limits.");
            }
        }

        /// <summary>
        /// Shows each ROI edge as the upper energy of its channel: (index + 1) / channels per MeV,
        /// so index 661 at 1000 per MeV is shown as 0.662. buttonPeakAreaApply_Click reverses this.
        /// </summary>
        public void TextboxPeakAreaAnalysis_UpdateAfterRun()
        {
            textBoxPeakAreaAnalysis_ROI_Left.Text           = (Convert.ToDecimal(Left_ROI + 1) / (decimal)MyVariables.HistogramFixed_NumberOfBucketsPerMeV).ToString();
            textBoxPeakAreaAnalysis_ROI_Right.Text          = (Convert.ToDecimal(Right_ROI + 1) / (decimal)MyVariables.HistogramFixed_NumberOfBucketsPerMeV).ToString();
            // Text writes above enabled Apply through TextChanged, so it is turned off again here.
            buttonPeakAreaApply.Enabled                     = false;
        }

        private void textBoxPeakAreaAnalysis_ROI_Left_TextChanged(object sender, EventArgs e)
        {
            if (isOrderFromContextMenu == false)
            {
                buttonPeakAreaApply.Enabled                     = true;
            }
        }
        private void textBoxPeakAreaAnalysis_ROI_Right_TextChanged(object sender, EventArgs e)
        {
            if (isOrderFromContextMenu == false)
            {
                buttonPeakAreaApply.Enabled                 = true;
            }
        }
        /// <summary>
        /// No flag check here, so even the "1" written by ChartROIAdjust enables Apply.
        /// </summary>
        private void textBoxPeakAreaAnalysis_BkgChn_TextChanged(object sender, EventArgs e)
        {
            buttonPeakAreaApply.Enabled                     = true;
        }

        /// <summary>
        /// Converts the ROI text energies back to channel indexes as round(E − 0.001, 3) × channels
        /// per MeV, so "0.662" at 1000 per MeV gives 661. It then rebuilds the points, recolours,
        /// and recomputes the area. If left is not below right, nothing changes and Apply stays
        /// enabled.
        /// </summary>
        private void buttonPeakAreaApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (Math.Round(Convert.ToDouble(textBoxPeakAreaAnalysis_ROI_Left.Text) - 1E-3, 3) < Math.Round(Convert.ToDouble(textBoxPeakAreaAnalysis_ROI_Right.Text) - 1E-3,3))
            {
                    // At 1000 channels per MeV, subtracting 0.001 MeV is the same one-channel
                    // shift as the "− 1" in the click and hover conversions. The indexes are not
                    // clamped here; an out-of-range edge is only caught in the colouring and area
                    // methods.
                    Left_ROI                                = Convert.ToInt32(Math.Round(Convert.ToDouble(textBoxPeakAreaAnalysis_ROI_Left.Text) - 1E-3, 3) * (MyVariables.HistogramFixed_NumberOfBucketsPerMeV));
                    Right_ROI                               = Convert.ToInt32(Math.Round(Convert.ToDouble(textBoxPeakAreaAnalysis_ROI_Right.Text) - 1E-3, 3) * (MyVariables.HistogramFixed_NumberOfBucketsPerMeV));

                // Only a text-box Apply takes BkgChn from its box; context-menu edge changes keep
                // the current value.
                if (isOrderFromContextMenu == false)
                {
                        // If ROI update is via the textboxes, apply the bkgChn:

                        BkgChn              = Convert.ToInt32(textBoxPeakAreaAnalysis_BkgChn.Text);
                    }

                    // Refresh colors and labels
                    chartGraphHistogram.Series[0].Points.Clear();

                    // Rebuilding the points clears the old ROI colours, so moving an edge does not
                    // leave stale coloured bars.
                    for (int i = 0; i < MyVariables.HistogramFixed_Spectrum.Count; i++)
                    {
                        chartGraphHistogram.Series[0].Points.AddXY(MyVariables.HistogramFixed_Floor[i], MyVariables.HistogramFixed_Spectrum[i]);
                    }

                ChartUpdateColors();

                ChartPeakAreaAnalysis_OrtecMaestro();
                ChartPeakAreaAnalysis_UpdateLabels();

                // Keeps later runs from replacing this ROI with an automatic one, until
                // ClearHistogram resets the flag.
                MyVariables.didUserUpdateROILimits      = true;
                buttonPeakAreaApply.Enabled             = false;
            }
            }
            catch (Exception)
            {
                MessageBox.Show("Error in input of Peak Area ROI.");
            }
        }

        public void labelVisibility_PeakAreaAnalysis_Enable()
        {
            labelPeakArea.Visible = true;
            textBoxNetPeakArea.Visible = true;
        }

        public void labelVisibility_PeakAreaAnalysis_Disable()
        {
            labelPeakArea.Visible = false;
            textBoxNetPeakArea.Visible = false;
        }

        /// <summary>
        /// Runs the full redraw, so with no user ROI applied, toggling also re-places the ROI
        /// automatically.
        /// </summary>
        private void checkBoxROI_CheckedChanged(object sender, EventArgs e)
        {
            ChartInitializeAndUpdateSettings();
        }

        /// <summary>
        /// Each KeyPress handler passes the keystroke to a shared MyMethodsSystem filter. The
        /// energy boxes use the decimal filter; the height, background-channel and NPS boxes use
        /// the whole-number one.
        /// </summary>
        private void textBoxPlotLimit_EnergyAxisLeft_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToDecimalPositive(sender, e);
        }

        private void textBoxPlotLimit_EnergyAxisRight_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToDecimalPositive(sender, e);
        }

        private void textBoxPlotLimit_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToNumbers(sender, e);
        }

        private void textBoxPeakAreaAnalysis_ROI_Left_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToDecimalPositive(sender, e);
        }

        private void textBoxPeakAreaAnalysis_ROI_Right_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToDecimalPositive(sender, e);
        }

        private void textBoxPeakAreaAnalysis_BkgChn_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToNumbers(sender, e);
        }

        private void textBoxHistogramNPS_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyMethodsSystem.TextboxKeyLimitToNumbers(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that sets several start-up defaults: Continuous mode, the Dark theme,
        /// ROI shading on, 100000 decays per batch, 3 background channels, both Apply buttons
        /// disabled, and Export/Report/Clear hidden. The progress bar's Maximum of 101 leaves room
        /// for the one-step over-set in ProgressChanged. The chart menu groups the zoom items under
        /// "Zoom" and the ROI items under "Set ROI".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            this.chartGraphHistogram = new Chart();
            this.backgroundWorkerGraph = new BackgroundWorker();
            this.buttonStart = new Button();
            this.buttonExport = new Button();
            this.textBoxHistogramNPS = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panelButtons = new Panel();
            this.buttonViewReport = new Button();
            this.progressBarSimulationFastMode = new ProgressBar();
            this.buttonClear = new Button();
            this.label4 = new Label();
            this.radioButtonTransportMode_Fast = new RadioButton();
            this.radioButtonTransportMode_Continuous = new RadioButton();
            this.label5 = new Label();
            this.textBoxTotalPhotonsEmitted = new TextBox();
            this.label3 = new Label();
            this.label8 = new Label();
            this.textBoxPeakAreaAnalysis_BkgChn = new TextBox();
            this.label9 = new Label();
            this.label10 = new Label();
            this.textBoxPlotLimit_EnergyAxisLeft = new TextBox();
            this.textBoxPlotLimit_EnergyAxisRight = new TextBox();
            this.label11 = new Label();
            this.textBoxPlotLimit_Height = new TextBox();
            this.label12 = new Label();
            this.textBoxPeakAreaAnalysis_ROI_Right = new TextBox();
            this.textBoxPeakAreaAnalysis_ROI_Left = new TextBox();
            this.label13 = new Label();
            this.label6 = new Label();
            this.panel2 = new Panel();
            this.textBoxTotalDecays = new TextBox();
            this.label16 = new Label();
            this.textBoxEffectiveTime = new TextBox();
            this.label14 = new Label();
            this.checkBoxROI = new CheckBox();
            this.buttonPeakAreaApply = new Button();
            this.buttonAxisLimitApply = new Button();
            this.panel5 = new Panel();
            this.radioButtonTheme_Light = new RadioButton();
            this.radioButtonTheme_Dark = new RadioButton();
            this.comboBoxTheme = new ComboBox();
            this.label7 = new Label();
            this.panel4 = new Panel();
            this.panelChart = new Panel();
            this.labelPeakArea = new Label();
            this.textBoxNetPeakArea = new TextBox();
            this.labelPosition = new Label();
            this.labelAxisCoordinates = new Label();
            this.label_HorizontalMarker_Top = new Label();
            this.contextMenuStripChart_RightClick = new ContextMenuStrip(this.components);
            this.zoomInWidthToolStripMenuItem = new ToolStripMenuItem();
            this.zoomInEnergyToolStripMenuItem = new ToolStripMenuItem();
            this.zoomInHeightToolStripMenuItem1 = new ToolStripMenuItem();
            this.zoomOutEnergyToolStripMenuItem = new ToolStripMenuItem();
            this.zoomOutHeightToolStripMenuItem1 = new ToolStripMenuItem();
            this.zoomOutWidthToolStripMenuItem = new ToolStripMenuItem();
            this.setAsLeftROIToolStripMenuItem = new ToolStripMenuItem();
            this.setAsRightROIToolStripMenuItem = new ToolStripMenuItem();
            this.hideShowToolStripMenuItem = new ToolStripMenuItem();
            this.exportToExcelToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartGraphHistogram)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelChart.SuspendLayout();
            this.contextMenuStripChart_RightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartGraphHistogram
            // 
            this.chartGraphHistogram.BackColor = Color.Transparent;
            this.chartGraphHistogram.BorderlineColor = Color.Firebrick;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = Color.WhiteSmoke;
            chartArea1.AxisX.LineColor = Color.Gainsboro;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorTickMark.LineColor = Color.White;
            chartArea1.AxisX.TitleForeColor = Color.Empty;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = Color.WhiteSmoke;
            chartArea1.AxisY.LineColor = Color.Gainsboro;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorTickMark.LineColor = Color.White;
            chartArea1.BackColor = Color.Transparent;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 92.65293F;
            chartArea1.InnerPlotPosition.Width = 96.09865F;
            chartArea1.InnerPlotPosition.X = 3.34284F;
            chartArea1.InnerPlotPosition.Y = 1.67553F;
            chartArea1.Name = "ChartArea1";
            this.chartGraphHistogram.ChartAreas.Add(chartArea1);
            this.chartGraphHistogram.Cursor = Cursors.Cross;
            this.chartGraphHistogram.Dock = DockStyle.Fill;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chartGraphHistogram.Legends.Add(legend1);
            this.chartGraphHistogram.Location = new Point(0, 0);
            this.chartGraphHistogram.Name = "chartGraphHistogram";
            series1.BorderWidth = 0;
            series1.ChartArea = "ChartArea1";
            series1.CustomProperties = "PointWidth=1";
            series1.EmptyPointStyle.BorderWidth = 0;
            series1.EmptyPointStyle.LabelBorderWidth = 0;
            series1.EmptyPointStyle.MarkerBorderWidth = 0;
            series1.LabelBorderWidth = 0;
            series1.Legend = "Legend1";
            series1.Name = "Histogram";
            this.chartGraphHistogram.Series.Add(series1);
            this.chartGraphHistogram.Size = new Size(1284, 488);
            this.chartGraphHistogram.TabIndex = 0;
            this.chartGraphHistogram.Text = "chart1";
            this.chartGraphHistogram.MouseMove += new MouseEventHandler(this.chartGraphHistogram_MouseMove);
            this.chartGraphHistogram.MouseUp += new MouseEventHandler(this.chartGraphHistogram_MouseUp);
            // 
            // backgroundWorkerGraph
            // 
            this.backgroundWorkerGraph.WorkerReportsProgress = true;
            this.backgroundWorkerGraph.WorkerSupportsCancellation = true;
            this.backgroundWorkerGraph.DoWork += new DoWorkEventHandler(this.backgroundWorkerGraph_DoWork);
            this.backgroundWorkerGraph.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorkerGraph_ProgressChanged);
            this.backgroundWorkerGraph.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerGraph_RunWorkerCompleted);
            // 
            // buttonStart
            // 
            this.buttonStart.Dock = DockStyle.Right;
            this.buttonStart.FlatAppearance.BorderSize = 0;
            this.buttonStart.FlatStyle = FlatStyle.Flat;
            this.buttonStart.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.ForeColor = Color.White;
            this.buttonStart.Location = new Point(1134, 0);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(150, 35);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Dock = DockStyle.Right;
            this.buttonExport.FlatAppearance.BorderSize = 0;
            this.buttonExport.FlatStyle = FlatStyle.Flat;
            this.buttonExport.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.ForeColor = Color.White;
            this.buttonExport.Location = new Point(684, 0);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(150, 35);
            this.buttonExport.TabIndex = 3;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Visible = false;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            // 
            // textBoxHistogramNPS
            // 
            this.textBoxHistogramNPS.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxHistogramNPS.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxHistogramNPS.Location = new Point(80, 34);
            this.textBoxHistogramNPS.MaxLength = 19;
            this.textBoxHistogramNPS.Name = "textBoxHistogramNPS";
            this.textBoxHistogramNPS.Size = new Size(117, 23);
            this.textBoxHistogramNPS.TabIndex = 4;
            this.textBoxHistogramNPS.Text = "100000";
            this.textBoxHistogramNPS.KeyPress += new KeyPressEventHandler(this.textBoxHistogramNPS_KeyPress);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(979, 74);
            this.label1.Name = "label1";
            this.label1.Size = new Size(115, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "Photons emitted";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Century Gothic", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(43, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(190, 25);
            this.label2.TabIndex = 6;
            this.label2.Text = "Spectrum settings";
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = Color.Firebrick;
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonViewReport);
            this.panelButtons.Controls.Add(this.progressBarSimulationFastMode);
            this.panelButtons.Controls.Add(this.buttonClear);
            this.panelButtons.Controls.Add(this.buttonStart);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Location = new Point(0, 626);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(1284, 35);
            this.panelButtons.TabIndex = 7;
            // 
            // buttonViewReport
            // 
            this.buttonViewReport.Dock = DockStyle.Right;
            this.buttonViewReport.FlatAppearance.BorderSize = 0;
            this.buttonViewReport.FlatStyle = FlatStyle.Flat;
            this.buttonViewReport.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonViewReport.ForeColor = Color.White;
            this.buttonViewReport.Location = new Point(834, 0);
            this.buttonViewReport.Name = "buttonViewReport";
            this.buttonViewReport.Size = new Size(150, 35);
            this.buttonViewReport.TabIndex = 6;
            this.buttonViewReport.Text = "View Report";
            this.buttonViewReport.UseVisualStyleBackColor = true;
            this.buttonViewReport.Visible = false;
            this.buttonViewReport.Click += new EventHandler(this.buttonViewReport_Click);
            // 
            // progressBarSimulationFastMode
            // 
            this.progressBarSimulationFastMode.BackColor = Color.SteelBlue;
            this.progressBarSimulationFastMode.Location = new Point(3, 3);
            this.progressBarSimulationFastMode.Maximum = 101;
            this.progressBarSimulationFastMode.Name = "progressBarSimulationFastMode";
            this.progressBarSimulationFastMode.Size = new Size(107, 29);
            this.progressBarSimulationFastMode.TabIndex = 5;
            this.progressBarSimulationFastMode.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Dock = DockStyle.Right;
            this.buttonClear.FlatAppearance.BorderSize = 0;
            this.buttonClear.FlatStyle = FlatStyle.Flat;
            this.buttonClear.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClear.ForeColor = Color.White;
            this.buttonClear.Location = new Point(984, 0);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(150, 35);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Visible = false;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Century Gothic", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(734, 10);
            this.label4.Name = "label4";
            this.label4.Size = new Size(216, 25);
            this.label4.TabIndex = 8;
            this.label4.Text = "Simulation variables";
            // 
            // radioButtonTransportMode_Fast
            // 
            this.radioButtonTransportMode_Fast.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonTransportMode_Fast.AutoSize = true;
            this.radioButtonTransportMode_Fast.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTransportMode_Fast.Location = new Point(5, 35);
            this.radioButtonTransportMode_Fast.Name = "radioButtonTransportMode_Fast";
            this.radioButtonTransportMode_Fast.Size = new Size(63, 21);
            this.radioButtonTransportMode_Fast.TabIndex = 9;
            this.radioButtonTransportMode_Fast.Text = "Single";
            this.radioButtonTransportMode_Fast.UseVisualStyleBackColor = true;
            // 
            // radioButtonTransportMode_Continuous
            // 
            this.radioButtonTransportMode_Continuous.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonTransportMode_Continuous.AutoSize = true;
            this.radioButtonTransportMode_Continuous.Checked = true;
            this.radioButtonTransportMode_Continuous.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTransportMode_Continuous.Location = new Point(5, 64);
            this.radioButtonTransportMode_Continuous.Name = "radioButtonTransportMode_Continuous";
            this.radioButtonTransportMode_Continuous.Size = new Size(100, 21);
            this.radioButtonTransportMode_Continuous.TabIndex = 10;
            this.radioButtonTransportMode_Continuous.TabStop = true;
            this.radioButtonTransportMode_Continuous.Text = "Continuous";
            this.radioButtonTransportMode_Continuous.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(1, 4);
            this.label5.Name = "label5";
            this.label5.Size = new Size(150, 21);
            this.label5.TabIndex = 11;
            this.label5.Text = "Decays per batch";
            // 
            // textBoxTotalPhotonsEmitted
            // 
            this.textBoxTotalPhotonsEmitted.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxTotalPhotonsEmitted.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTotalPhotonsEmitted.Location = new Point(1114, 71);
            this.textBoxTotalPhotonsEmitted.Name = "textBoxTotalPhotonsEmitted";
            this.textBoxTotalPhotonsEmitted.ReadOnly = true;
            this.textBoxTotalPhotonsEmitted.Size = new Size(120, 23);
            this.textBoxTotalPhotonsEmitted.TabIndex = 12;
            this.textBoxTotalPhotonsEmitted.Text = "0";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(268, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(30, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "ROI";
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(268, 103);
            this.label8.Name = "label8";
            this.label8.Size = new Size(114, 17);
            this.label8.TabIndex = 16;
            this.label8.Text = "Background chn";
            // 
            // textBoxPeakAreaAnalysis_BkgChn
            // 
            this.textBoxPeakAreaAnalysis_BkgChn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxPeakAreaAnalysis_BkgChn.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPeakAreaAnalysis_BkgChn.Location = new Point(395, 100);
            this.textBoxPeakAreaAnalysis_BkgChn.MaxLength = 2;
            this.textBoxPeakAreaAnalysis_BkgChn.Name = "textBoxPeakAreaAnalysis_BkgChn";
            this.textBoxPeakAreaAnalysis_BkgChn.Size = new Size(34, 23);
            this.textBoxPeakAreaAnalysis_BkgChn.TabIndex = 19;
            this.textBoxPeakAreaAnalysis_BkgChn.Text = "3";
            this.textBoxPeakAreaAnalysis_BkgChn.TextAlign = HorizontalAlignment.Center;
            this.textBoxPeakAreaAnalysis_BkgChn.TextChanged += new EventHandler(this.textBoxPeakAreaAnalysis_BkgChn_TextChanged);
            this.textBoxPeakAreaAnalysis_BkgChn.KeyPress += new KeyPressEventHandler(this.textBoxPeakAreaAnalysis_BkgChn_KeyPress);
            // 
            // label9
            // 
            this.label9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new Point(44, 41);
            this.label9.Name = "label9";
            this.label9.Size = new Size(81, 21);
            this.label9.TabIndex = 20;
            this.label9.Text = "Axis limits";
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(45, 74);
            this.label10.Name = "label10";
            this.label10.Size = new Size(50, 17);
            this.label10.TabIndex = 21;
            this.label10.Text = "Energy";
            // 
            // textBoxPlotLimit_EnergyAxisLeft
            // 
            this.textBoxPlotLimit_EnergyAxisLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxPlotLimit_EnergyAxisLeft.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPlotLimit_EnergyAxisLeft.Location = new Point(109, 71);
            this.textBoxPlotLimit_EnergyAxisLeft.MaxLength = 5;
            this.textBoxPlotLimit_EnergyAxisLeft.Name = "textBoxPlotLimit_EnergyAxisLeft";
            this.textBoxPlotLimit_EnergyAxisLeft.Size = new Size(40, 23);
            this.textBoxPlotLimit_EnergyAxisLeft.TabIndex = 22;
            this.textBoxPlotLimit_EnergyAxisLeft.Text = "0";
            this.textBoxPlotLimit_EnergyAxisLeft.TextAlign = HorizontalAlignment.Center;
            this.textBoxPlotLimit_EnergyAxisLeft.TextChanged += new EventHandler(this.textBoxPlotLimit_EnergyAxisLeft_TextChanged);
            this.textBoxPlotLimit_EnergyAxisLeft.KeyPress += new KeyPressEventHandler(this.textBoxPlotLimit_EnergyAxisLeft_KeyPress);
            // 
            // textBoxPlotLimit_EnergyAxisRight
            // 
            this.textBoxPlotLimit_EnergyAxisRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxPlotLimit_EnergyAxisRight.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPlotLimit_EnergyAxisRight.Location = new Point(165, 71);
            this.textBoxPlotLimit_EnergyAxisRight.MaxLength = 5;
            this.textBoxPlotLimit_EnergyAxisRight.Name = "textBoxPlotLimit_EnergyAxisRight";
            this.textBoxPlotLimit_EnergyAxisRight.Size = new Size(40, 23);
            this.textBoxPlotLimit_EnergyAxisRight.TabIndex = 23;
            this.textBoxPlotLimit_EnergyAxisRight.Text = "0";
            this.textBoxPlotLimit_EnergyAxisRight.TextAlign = HorizontalAlignment.Center;
            this.textBoxPlotLimit_EnergyAxisRight.TextChanged += new EventHandler(this.textBoxPlotLimit_EnergyAxisRight_TextChanged);
            this.textBoxPlotLimit_EnergyAxisRight.KeyPress += new KeyPressEventHandler(this.textBoxPlotLimit_EnergyAxisRight_KeyPress);
            // 
            // label11
            // 
            this.label11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new Point(151, 74);
            this.label11.Name = "label11";
            this.label11.Size = new Size(12, 17);
            this.label11.TabIndex = 24;
            this.label11.Text = "-";
            // 
            // textBoxPlotLimit_Height
            // 
            this.textBoxPlotLimit_Height.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxPlotLimit_Height.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPlotLimit_Height.Location = new Point(109, 100);
            this.textBoxPlotLimit_Height.Name = "textBoxPlotLimit_Height";
            this.textBoxPlotLimit_Height.Size = new Size(96, 23);
            this.textBoxPlotLimit_Height.TabIndex = 27;
            this.textBoxPlotLimit_Height.Text = "0";
            this.textBoxPlotLimit_Height.TextAlign = HorizontalAlignment.Center;
            this.textBoxPlotLimit_Height.TextChanged += new EventHandler(this.textBoxPlotLimit_Height_TextChanged);
            this.textBoxPlotLimit_Height.KeyPress += new KeyPressEventHandler(this.textBoxPlotLimit_Height_KeyPress);
            // 
            // label12
            // 
            this.label12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(45, 103);
            this.label12.Name = "label12";
            this.label12.Size = new Size(50, 17);
            this.label12.TabIndex = 25;
            this.label12.Text = "Height";
            // 
            // textBoxPeakAreaAnalysis_ROI_Right
            // 
            this.textBoxPeakAreaAnalysis_ROI_Right.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxPeakAreaAnalysis_ROI_Right.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPeakAreaAnalysis_ROI_Right.Location = new Point(389, 71);
            this.textBoxPeakAreaAnalysis_ROI_Right.MaxLength = 5;
            this.textBoxPeakAreaAnalysis_ROI_Right.Name = "textBoxPeakAreaAnalysis_ROI_Right";
            this.textBoxPeakAreaAnalysis_ROI_Right.Size = new Size(40, 23);
            this.textBoxPeakAreaAnalysis_ROI_Right.TabIndex = 29;
            this.textBoxPeakAreaAnalysis_ROI_Right.Text = "0.000";
            this.textBoxPeakAreaAnalysis_ROI_Right.TextAlign = HorizontalAlignment.Center;
            this.textBoxPeakAreaAnalysis_ROI_Right.TextChanged += new EventHandler(this.textBoxPeakAreaAnalysis_ROI_Right_TextChanged);
            this.textBoxPeakAreaAnalysis_ROI_Right.KeyPress += new KeyPressEventHandler(this.textBoxPeakAreaAnalysis_ROI_Right_KeyPress);
            // 
            // textBoxPeakAreaAnalysis_ROI_Left
            // 
            this.textBoxPeakAreaAnalysis_ROI_Left.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxPeakAreaAnalysis_ROI_Left.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPeakAreaAnalysis_ROI_Left.Location = new Point(328, 71);
            this.textBoxPeakAreaAnalysis_ROI_Left.MaxLength = 5;
            this.textBoxPeakAreaAnalysis_ROI_Left.Name = "textBoxPeakAreaAnalysis_ROI_Left";
            this.textBoxPeakAreaAnalysis_ROI_Left.Size = new Size(40, 23);
            this.textBoxPeakAreaAnalysis_ROI_Left.TabIndex = 28;
            this.textBoxPeakAreaAnalysis_ROI_Left.Text = "0.000";
            this.textBoxPeakAreaAnalysis_ROI_Left.TextAlign = HorizontalAlignment.Center;
            this.textBoxPeakAreaAnalysis_ROI_Left.TextChanged += new EventHandler(this.textBoxPeakAreaAnalysis_ROI_Left_TextChanged);
            this.textBoxPeakAreaAnalysis_ROI_Left.KeyPress += new KeyPressEventHandler(this.textBoxPeakAreaAnalysis_ROI_Left_KeyPress);
            // 
            // label13
            // 
            this.label13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(372, 74);
            this.label13.Name = "label13";
            this.label13.Size = new Size(12, 17);
            this.label13.TabIndex = 30;
            this.label13.Text = "-";
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(267, 41);
            this.label6.Name = "label6";
            this.label6.Size = new Size(89, 21);
            this.label6.TabIndex = 31;
            this.label6.Text = "Peak area";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxTotalDecays);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.textBoxEffectiveTime);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.checkBoxROI);
            this.panel2.Controls.Add(this.buttonPeakAreaApply);
            this.panel2.Controls.Add(this.buttonAxisLimitApply);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.textBoxPeakAreaAnalysis_ROI_Right);
            this.panel2.Controls.Add(this.textBoxPeakAreaAnalysis_ROI_Left);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.textBoxPlotLimit_Height);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.textBoxPlotLimit_EnergyAxisRight);
            this.panel2.Controls.Add(this.textBoxPlotLimit_EnergyAxisLeft);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.textBoxPeakAreaAnalysis_BkgChn);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.textBoxTotalPhotonsEmitted);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 488);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1284, 138);
            this.panel2.TabIndex = 32;
            // 
            // textBoxTotalDecays
            // 
            this.textBoxTotalDecays.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxTotalDecays.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTotalDecays.Location = new Point(1114, 42);
            this.textBoxTotalDecays.Name = "textBoxTotalDecays";
            this.textBoxTotalDecays.ReadOnly = true;
            this.textBoxTotalDecays.Size = new Size(120, 23);
            this.textBoxTotalDecays.TabIndex = 44;
            this.textBoxTotalDecays.Text = "0";
            // 
            // label16
            // 
            this.label16.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new Point(979, 45);
            this.label16.Name = "label16";
            this.label16.Size = new Size(121, 17);
            this.label16.TabIndex = 43;
            this.label16.Text = "Decays simulated";
            // 
            // textBoxEffectiveTime
            // 
            this.textBoxEffectiveTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxEffectiveTime.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEffectiveTime.Location = new Point(1114, 100);
            this.textBoxEffectiveTime.Name = "textBoxEffectiveTime";
            this.textBoxEffectiveTime.ReadOnly = true;
            this.textBoxEffectiveTime.Size = new Size(120, 23);
            this.textBoxEffectiveTime.TabIndex = 40;
            this.textBoxEffectiveTime.Text = "0";
            // 
            // label14
            // 
            this.label14.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(979, 103);
            this.label14.Name = "label14";
            this.label14.Size = new Size(114, 17);
            this.label14.TabIndex = 39;
            this.label14.Text = "Effective time (s)";
            // 
            // checkBoxROI
            // 
            this.checkBoxROI.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxROI.CheckAlign = ContentAlignment.MiddleCenter;
            this.checkBoxROI.Checked = true;
            this.checkBoxROI.CheckState = CheckState.Checked;
            this.checkBoxROI.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxROI.Location = new Point(300, 73);
            this.checkBoxROI.Name = "checkBoxROI";
            this.checkBoxROI.Size = new Size(20, 20);
            this.checkBoxROI.TabIndex = 38;
            this.checkBoxROI.UseVisualStyleBackColor = true;
            this.checkBoxROI.CheckedChanged += new EventHandler(this.checkBoxROI_CheckedChanged);
            // 
            // buttonPeakAreaApply
            // 
            this.buttonPeakAreaApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonPeakAreaApply.Enabled = false;
            this.buttonPeakAreaApply.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonPeakAreaApply.Location = new Point(380, 38);
            this.buttonPeakAreaApply.Name = "buttonPeakAreaApply";
            this.buttonPeakAreaApply.Size = new Size(50, 25);
            this.buttonPeakAreaApply.TabIndex = 37;
            this.buttonPeakAreaApply.Text = "Apply";
            this.buttonPeakAreaApply.UseVisualStyleBackColor = true;
            this.buttonPeakAreaApply.Click += new EventHandler(this.buttonPeakAreaApply_Click);
            // 
            // buttonAxisLimitApply
            // 
            this.buttonAxisLimitApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonAxisLimitApply.Enabled = false;
            this.buttonAxisLimitApply.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonAxisLimitApply.Location = new Point(156, 38);
            this.buttonAxisLimitApply.Name = "buttonAxisLimitApply";
            this.buttonAxisLimitApply.Size = new Size(50, 25);
            this.buttonAxisLimitApply.TabIndex = 36;
            this.buttonAxisLimitApply.Text = "Apply";
            this.buttonAxisLimitApply.UseVisualStyleBackColor = true;
            this.buttonAxisLimitApply.Click += new EventHandler(this.buttonAxisLimitApply_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel5.Controls.Add(this.radioButtonTheme_Light);
            this.panel5.Controls.Add(this.radioButtonTheme_Dark);
            this.panel5.Controls.Add(this.comboBoxTheme);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Location = new Point(489, 37);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(195, 91);
            this.panel5.TabIndex = 35;
            // 
            // radioButtonTheme_Light
            // 
            this.radioButtonTheme_Light.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonTheme_Light.AutoSize = true;
            this.radioButtonTheme_Light.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTheme_Light.Location = new Point(83, 35);
            this.radioButtonTheme_Light.Name = "radioButtonTheme_Light";
            this.radioButtonTheme_Light.Size = new Size(57, 21);
            this.radioButtonTheme_Light.TabIndex = 35;
            this.radioButtonTheme_Light.Text = "Light";
            this.radioButtonTheme_Light.UseVisualStyleBackColor = true;
            // 
            // radioButtonTheme_Dark
            // 
            this.radioButtonTheme_Dark.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonTheme_Dark.AutoSize = true;
            this.radioButtonTheme_Dark.Checked = true;
            this.radioButtonTheme_Dark.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTheme_Dark.Location = new Point(8, 35);
            this.radioButtonTheme_Dark.Name = "radioButtonTheme_Dark";
            this.radioButtonTheme_Dark.Size = new Size(56, 21);
            this.radioButtonTheme_Dark.TabIndex = 34;
            this.radioButtonTheme_Dark.TabStop = true;
            this.radioButtonTheme_Dark.Text = "Dark";
            this.radioButtonTheme_Dark.UseVisualStyleBackColor = true;
            this.radioButtonTheme_Dark.CheckedChanged += new EventHandler(this.radioButtonTheme_Dark_CheckedChanged);
            // 
            // comboBoxTheme
            // 
            this.comboBoxTheme.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTheme.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTheme.FormattingEnabled = true;
            this.comboBoxTheme.Location = new Point(8, 63);
            this.comboBoxTheme.Name = "comboBoxTheme";
            this.comboBoxTheme.Size = new Size(175, 24);
            this.comboBoxTheme.TabIndex = 33;
            this.comboBoxTheme.SelectedIndexChanged += new EventHandler(this.comboBoxTheme_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(4, 4);
            this.label7.Name = "label7";
            this.label7.Size = new Size(63, 21);
            this.label7.TabIndex = 32;
            this.label7.Text = "Theme";
            // 
            // panel4
            // 
            this.panel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.radioButtonTransportMode_Continuous);
            this.panel4.Controls.Add(this.radioButtonTransportMode_Fast);
            this.panel4.Controls.Add(this.textBoxHistogramNPS);
            this.panel4.Location = new Point(734, 37);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(200, 90);
            this.panel4.TabIndex = 34;
            // 
            // panelChart
            // 
            this.panelChart.BackColor = Color.FromArgb(28, 28, 28);
            this.panelChart.Controls.Add(this.labelPeakArea);
            this.panelChart.Controls.Add(this.textBoxNetPeakArea);
            this.panelChart.Controls.Add(this.labelPosition);
            this.panelChart.Controls.Add(this.labelAxisCoordinates);
            this.panelChart.Controls.Add(this.label_HorizontalMarker_Top);
            this.panelChart.Controls.Add(this.chartGraphHistogram);
            this.panelChart.Dock = DockStyle.Fill;
            this.panelChart.Location = new Point(0, 0);
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new Size(1284, 488);
            this.panelChart.TabIndex = 33;
            // 
            // labelPeakArea
            // 
            this.labelPeakArea.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelPeakArea.AutoSize = true;
            this.labelPeakArea.BackColor = Color.Transparent;
            this.labelPeakArea.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelPeakArea.ForeColor = Color.White;
            this.labelPeakArea.Location = new Point(1047, 21);
            this.labelPeakArea.Name = "labelPeakArea";
            this.labelPeakArea.Size = new Size(75, 16);
            this.labelPeakArea.TabIndex = 6;
            this.labelPeakArea.Text = "Peak Area";
            this.labelPeakArea.Visible = false;
            // 
            // textBoxNetPeakArea
            // 
            this.textBoxNetPeakArea.BackColor = Color.FromArgb(28, 28, 28);
            this.textBoxNetPeakArea.BorderStyle = BorderStyle.None;
            this.textBoxNetPeakArea.Font = new Font("Century Gothic", 9.75F);
            this.textBoxNetPeakArea.Location = new Point(1046, 37);
            this.textBoxNetPeakArea.Multiline = true;
            this.textBoxNetPeakArea.Name = "textBoxNetPeakArea";
            this.textBoxNetPeakArea.ReadOnly = true;
            this.textBoxNetPeakArea.Size = new Size(230, 38);
            this.textBoxNetPeakArea.TabIndex = 37;
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.BackColor = Color.Transparent;
            this.labelPosition.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelPosition.ForeColor = Color.Gainsboro;
            this.labelPosition.Location = new Point(1061, 86);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new Size(37, 16);
            this.labelPosition.TabIndex = 36;
            this.labelPosition.Text = "Temp";
            this.labelPosition.Visible = false;
            // 
            // labelAxisCoordinates
            // 
            this.labelAxisCoordinates.AutoSize = true;
            this.labelAxisCoordinates.BackColor = Color.Transparent;
            this.labelAxisCoordinates.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelAxisCoordinates.ForeColor = Color.Gainsboro;
            this.labelAxisCoordinates.Location = new Point(101, 104);
            this.labelAxisCoordinates.Name = "labelAxisCoordinates";
            this.labelAxisCoordinates.Size = new Size(119, 16);
            this.labelAxisCoordinates.TabIndex = 35;
            this.labelAxisCoordinates.Text = "labelAxisCoordinates";
            this.labelAxisCoordinates.Visible = false;
            // 
            // label_HorizontalMarker_Top
            // 
            this.label_HorizontalMarker_Top.BackColor = Color.Gray;
            this.label_HorizontalMarker_Top.Location = new Point(86, 24);
            this.label_HorizontalMarker_Top.Name = "label_HorizontalMarker_Top";
            this.label_HorizontalMarker_Top.Size = new Size(1, 20);
            this.label_HorizontalMarker_Top.TabIndex = 34;
            this.label_HorizontalMarker_Top.Visible = false;
            // 
            // contextMenuStripChart_RightClick
            // 
            this.contextMenuStripChart_RightClick.Items.AddRange(new ToolStripItem[] {
            this.zoomInWidthToolStripMenuItem,
            this.zoomOutWidthToolStripMenuItem,
            this.exportToExcelToolStripMenuItem});
            this.contextMenuStripChart_RightClick.Name = "contextMenuStripChart_RightClick";
            this.contextMenuStripChart_RightClick.Size = new Size(153, 70);
            // 
            // zoomInWidthToolStripMenuItem
            // 
            this.zoomInWidthToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.zoomInEnergyToolStripMenuItem,
            this.zoomInHeightToolStripMenuItem1,
            this.zoomOutEnergyToolStripMenuItem,
            this.zoomOutHeightToolStripMenuItem1});
            this.zoomInWidthToolStripMenuItem.Name = "zoomInWidthToolStripMenuItem";
            this.zoomInWidthToolStripMenuItem.Size = new Size(152, 22);
            this.zoomInWidthToolStripMenuItem.Text = "Zoom";
            // 
            // zoomInEnergyToolStripMenuItem
            // 
            this.zoomInEnergyToolStripMenuItem.Name = "zoomInEnergyToolStripMenuItem";
            this.zoomInEnergyToolStripMenuItem.Size = new Size(170, 22);
            this.zoomInEnergyToolStripMenuItem.Text = "Zoom-In Energy";
            this.zoomInEnergyToolStripMenuItem.Click += new EventHandler(this.zoomInEnergyToolStripMenuItem_Click);
            // 
            // zoomInHeightToolStripMenuItem1
            // 
            this.zoomInHeightToolStripMenuItem1.Name = "zoomInHeightToolStripMenuItem1";
            this.zoomInHeightToolStripMenuItem1.Size = new Size(170, 22);
            this.zoomInHeightToolStripMenuItem1.Text = "Zoom-In Height";
            this.zoomInHeightToolStripMenuItem1.Click += new EventHandler(this.zoomInHeightToolStripMenuItem1_Click);
            // 
            // zoomOutEnergyToolStripMenuItem
            // 
            this.zoomOutEnergyToolStripMenuItem.Name = "zoomOutEnergyToolStripMenuItem";
            this.zoomOutEnergyToolStripMenuItem.Size = new Size(170, 22);
            this.zoomOutEnergyToolStripMenuItem.Text = "Zoom-Out Energy";
            this.zoomOutEnergyToolStripMenuItem.Click += new EventHandler(this.zoomOutEnergyToolStripMenuItem_Click);
            // 
            // zoomOutHeightToolStripMenuItem1
            // 
            this.zoomOutHeightToolStripMenuItem1.Name = "zoomOutHeightToolStripMenuItem1";
            this.zoomOutHeightToolStripMenuItem1.Size = new Size(170, 22);
            this.zoomOutHeightToolStripMenuItem1.Text = "Zoom-Out Height";
            this.zoomOutHeightToolStripMenuItem1.Click += new EventHandler(this.zoomOutHeightToolStripMenuItem1_Click);
            // 
            // zoomOutWidthToolStripMenuItem
            // 
            this.zoomOutWidthToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.setAsLeftROIToolStripMenuItem,
            this.setAsRightROIToolStripMenuItem,
            this.hideShowToolStripMenuItem});
            this.zoomOutWidthToolStripMenuItem.Name = "zoomOutWidthToolStripMenuItem";
            this.zoomOutWidthToolStripMenuItem.Size = new Size(152, 22);
            this.zoomOutWidthToolStripMenuItem.Text = "Set ROI";
            // 
            // setAsLeftROIToolStripMenuItem
            // 
            this.setAsLeftROIToolStripMenuItem.Name = "setAsLeftROIToolStripMenuItem";
            this.setAsLeftROIToolStripMenuItem.Size = new Size(133, 22);
            this.setAsLeftROIToolStripMenuItem.Text = "Set as left";
            this.setAsLeftROIToolStripMenuItem.Click += new EventHandler(this.setAsLeftROIToolStripMenuItem_Click);
            // 
            // setAsRightROIToolStripMenuItem
            // 
            this.setAsRightROIToolStripMenuItem.Name = "setAsRightROIToolStripMenuItem";
            this.setAsRightROIToolStripMenuItem.Size = new Size(133, 22);
            this.setAsRightROIToolStripMenuItem.Text = "Set as right";
            this.setAsRightROIToolStripMenuItem.Click += new EventHandler(this.setAsRightROIToolStripMenuItem_Click);
            // 
            // hideShowToolStripMenuItem
            // 
            this.hideShowToolStripMenuItem.Name = "hideShowToolStripMenuItem";
            this.hideShowToolStripMenuItem.Size = new Size(133, 22);
            this.hideShowToolStripMenuItem.Text = "Hide/Show";
            this.hideShowToolStripMenuItem.Click += new EventHandler(this.hideShowToolStripMenuItem_Click);
            // 
            // exportToExcelToolStripMenuItem
            // 
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            this.exportToExcelToolStripMenuItem.Size = new Size(152, 22);
            this.exportToExcelToolStripMenuItem.Text = "Export to Excel";
            this.exportToExcelToolStripMenuItem.Click += new EventHandler(this.exportToExcelToolStripMenuItem_Click);
            // 
            // FormGraphPulseHeight
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1284, 661);
            this.Controls.Add(this.panelChart);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelButtons);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1300, 700);
            this.MinimumSize = new Size(1300, 700);
            this.Name = "FormGraphPulseHeight";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pulse Height Spectrum";
            this.FormClosing += new FormClosingEventHandler(this.FormGraphPulseHeight_FormClosing);
            this.Load += new EventHandler(this.FormGraphPulseHeight_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chartGraphHistogram)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelChart.ResumeLayout(false);
            this.panelChart.PerformLayout();
            this.contextMenuStripChart_RightClick.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
