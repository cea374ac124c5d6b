/*
 * Plots simulated photon tracks through a detector as a cross-section in either the XY or the XZ
 * plane. ClearPlot rebuilds the chart's seven series in a fixed order, draws the detector outline
 * for the chosen plane, copies the resulting axis limits into the axis text boxes and zeroes the
 * shared photon counter. The Shoot button reads the photon count into MyVariables and runs the
 * transport walk on a BackgroundWorker. When the worker completes, the track coordinate lists held
 * in MyVariables are appended to the series on the UI thread. The series indices 0 to 6 are a
 * contract shared by the rebuild, loading and checkbox code, so changing the order of the Add
 * calls in one place breaks the others.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.ComponentModel;

namespace PELLARIA
{
    public partial class FormParticleDisplay : Form
    {
        /// <summary>
        /// With 0.1 an axis always shows ten intervals whatever its range, for example -5 to 5
        /// gives an interval of 1 and -13.5 to 3.5 gives 1.7.
        /// </summary>
        const double tickMarkSpacingFraction = 0.1; // The spacing between tick marks is (chartAreaRange * tickMarkSpacingFraction)

        public FormParticleDisplay()
        {
            // Must run before any handler below touches chartParticleDisplay or the check boxes,
            // because they are created here.
            InitializeComponent();
        }

        private void FormParticleDisplay_Load(object sender, EventArgs e)
        {
            // ClearPlot rebuilds the series, and CheckBoxSettings then sets each series' Enabled
            // flag from the current check boxes.
            ClearPlot();
            CheckBoxSettings();
        }

        private void FormParticleDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Zeroes the photon total kept in MyVariables, which lives outside this form and would
            // otherwise keep counting from earlier runs.
            ClearPlot();
        }

        /// <summary>
        /// Chooses the plane from the XY radio button; XZ is used whenever XY is unchecked. All
        /// plotted tracks are discarded because the series are recreated.
        /// </summary>
        private void ClearPlot()
        {
            if (radioButtonPlane_XY.Checked == true)
            {
                ChartDefaultSettings_XY();
            }
            else
            {
                ChartDefaultSettings_XZ();
            }

            // Must follow the default settings because it reads the axis limits those methods just
            // set, so the text boxes show the automatic range.
            ChartUpdateAxisLimits();
            labelPhotonConterTotal.Text = $"Photons emitted by source: 0";
            MyVariables.PhotonCounterForParticleDisplay_Total = 0;
        }

        /// <summary>
        /// Sizes a view around the crystal. DisplayCentimeters is 1.65 times the larger of the
        /// crystal depth below zero and its diameter, rounded up. Example: radius 2.5 and y_bottom
        /// -10 give max(10, 5) = 10, then ceil(16.5) = 17; the centre height is -5, so X runs from
        /// -8.5 to 8.5, Y from -13.5 to 3.5, and both intervals are 1.7.
        /// </summary>
        private void ChartDefaultSettings_XY()
        {
            // Find display diameter in cm
            double ParticleGraphProportions = 0.65;
            double DisplayCentimeters = Math.Ceiling((ParticleGraphProportions + 1) * Math.Max(-MyVariables.Cell1_Relative_Crystal_y_bottom, 2 * MyVariables.Cell1_Absolute_Crystal_Radius));

            // Find display center height
            double DisplayHeight = MyVariables.Cell1_Relative_Crystal_y_bottom * 0.5;

            // Has to come before any point is added, because it clears every series and would wipe
            // the outline.
            ChartDefaultSettings_ClearFast();

            // Calcuate axis display ranges
            double DisplayRange = DisplayCentimeters * 0.5;
            double XRange_Low = -DisplayRange;
            double XRange_High = DisplayRange;

            double YRange_High = DisplayHeight + DisplayCentimeters * 0.5;
            double YRange_Low = DisplayHeight - DisplayCentimeters * 0.5;

            // Axis ranges 
            chartParticleDisplay.ChartAreas[0].AxisX.Maximum = XRange_High;
            chartParticleDisplay.ChartAreas[0].AxisX.Minimum = XRange_Low;
            chartParticleDisplay.ChartAreas[0].AxisY.Maximum = YRange_High;
            chartParticleDisplay.ChartAreas[0].AxisY.Minimum = YRange_Low;

            // Display tick mark intervals
            chartParticleDisplay.ChartAreas[0].AxisX.Interval = (XRange_High - XRange_Low) * tickMarkSpacingFraction;
            chartParticleDisplay.ChartAreas[0].AxisY.Interval = (YRange_High - YRange_Low) * tickMarkSpacingFraction;

            // Legend upper right
            chartParticleDisplay.Legends[0].Position.X = 75f;
            chartParticleDisplay.Legends[0].Position.Y = 0f;

            // Display crystal
            chartParticleDisplay.Series[4].Points.AddXY(-MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_bottom);
            chartParticleDisplay.Series[4].Points.AddXY(-MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_top);
            chartParticleDisplay.Series[4].Points.AddXY(MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_top);
            chartParticleDisplay.Series[4].Points.AddXY(MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_bottom);

            // The second five points start again at the bottom left and climb to
            // Cell2_Relative_TopAl_y_top, outlining a band above the crystal top in the same Line
            // series with no empty point in between.
            chartParticleDisplay.Series[4].Points.AddXY(-MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_bottom);         
            chartParticleDisplay.Series[4].Points.AddXY(-MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_top);
            chartParticleDisplay.Series[4].Points.AddXY(-MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell2_Relative_TopAl_y_top);
            chartParticleDisplay.Series[4].Points.AddXY(MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell2_Relative_TopAl_y_top);
            chartParticleDisplay.Series[4].Points.AddXY(MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_top);
            chartParticleDisplay.Series[4].Points.AddXY(-MyVariables.Cell1_Absolute_Crystal_Radius, MyVariables.Cell1_Relative_Crystal_y_top);
        }

        /// <summary>
        /// Draws a square view centred on the origin, sized to 1.5 times the crystal radius and
        /// rounded up. Example: radius 2.5 gives ceil(3.75) = 4, so both axes run from -4 to 4 with
        /// an interval of 0.8.
        /// </summary>
        private void ChartDefaultSettings_XZ()
        {
            // Find display diameter in cm
            double ParticleGraphProportions = 0.5;

            // Clears and recreates the series before the circle points go into series 4.
            ChartDefaultSettings_ClearFast();

            // Find display dimensions
            double DisplayRange = Math.Ceiling(MyVariables.Cell1_Absolute_Crystal_Radius * ParticleGraphProportions + MyVariables.Cell1_Absolute_Crystal_Radius);
            double X_Min = -DisplayRange;
            double X_Max = DisplayRange;
            double Z_Min = X_Min;
            double Z_Max = X_Max;

            // Axis ranges 
            chartParticleDisplay.ChartAreas[0].AxisX.Maximum = X_Max;
            chartParticleDisplay.ChartAreas[0].AxisX.Minimum = X_Min;
            chartParticleDisplay.ChartAreas[0].AxisY.Maximum = Z_Max;
            chartParticleDisplay.ChartAreas[0].AxisY.Minimum = Z_Min;

            // Display tick mark intervals
            chartParticleDisplay.ChartAreas[0].AxisX.Interval = (X_Max - X_Min) * tickMarkSpacingFraction;
            chartParticleDisplay.ChartAreas[0].AxisY.Interval = (Z_Max - Z_Min) * tickMarkSpacingFraction;

            // Draws half the detector
            double NumberOfPoints = 60;
            // Node spacing splits half a period (π) into NumberOfPoints steps
            double NodeSpacing = Math.PI / NumberOfPoints;

            // Describe points counterclockwise according to the equation x = Rcos(theta) --> z = Rsin(theta)
            double Theta = 0;
            // The first loop plots the upper half of the circle from theta 0 to 59π/60. Theta
            // never reaches π, so the last point stops just short of (-R, 0).
            for (int i = 0; i < NumberOfPoints; i++)
            {
                // Calculate x and z
                double x = MyVariables.Cell1_Absolute_Crystal_Radius * Math.Cos(Theta);
                double z = MyVariables.Cell1_Absolute_Crystal_Radius * Math.Sin(Theta);
                chartParticleDisplay.Series[4].Points.AddXY(x, z);

                // Increment angle
                Theta = Theta + NodeSpacing;
            }

            // Describe points counterclockwise according to the equation x = Rcos(theta) --> z = Rsin(theta)
            Theta = 0;
            // The second loop negates the same points, so it starts exactly at (-R, 0) and sweeps
            // the lower half, continuing the path from where the first loop stopped.
            for (int i = 0; i < NumberOfPoints; i++)
            {
                // Calculate x and z
                double x = MyVariables.Cell1_Absolute_Crystal_Radius * Math.Cos(Theta);
                double z = MyVariables.Cell1_Absolute_Crystal_Radius * Math.Sin(Theta);
                chartParticleDisplay.Series[4].Points.AddXY(-x, -z);

                // Increment angle
                Theta = Theta + NodeSpacing;
            }

            // Clean connect back to original point
            chartParticleDisplay.Series[4].Points.AddXY(MyVariables.Cell1_Absolute_Crystal_Radius, 0);
        }

        /// <summary>
        /// Series.Clear removes the designer-made series together with all their points. Re-adding
        /// by name fixes the indices: 0 photoelectric, 1 annihilation, 2 Compton, 3 unscattered, 4
        /// detector, 5 source vector, 6 source points. The style settings below repeat the
        /// designer's settings because the new series start with library defaults.
        /// </summary>
        private void ChartDefaultSettings_ClearFast()
        {
            chartParticleDisplay.Series.Clear();

            // Add series in proper order
            chartParticleDisplay.Series.Add("Photoelectric");
            chartParticleDisplay.Series.Add("Annihilation");
            chartParticleDisplay.Series.Add("Compton-scattered");
            chartParticleDisplay.Series.Add("Unscattered");
            chartParticleDisplay.Series.Add("Detector");
            chartParticleDisplay.Series.Add("Source vector");
            chartParticleDisplay.Series.Add("Source points");

            // Data series type
            chartParticleDisplay.Series[0].ChartType = SeriesChartType.Point;
            chartParticleDisplay.Series[1].ChartType = SeriesChartType.Line;
            chartParticleDisplay.Series[2].ChartType = SeriesChartType.Line;
            chartParticleDisplay.Series[3].ChartType = SeriesChartType.Line;
            chartParticleDisplay.Series[4].ChartType = SeriesChartType.Line;
            chartParticleDisplay.Series[5].ChartType = SeriesChartType.Line;
            chartParticleDisplay.Series[6].ChartType = SeriesChartType.Point;

            // Define colours
            chartParticleDisplay.Series[0].Color = Color.DeepSkyBlue;
            chartParticleDisplay.Series[1].Color = Color.Blue;
            chartParticleDisplay.Series[2].Color = Color.Yellow;
            chartParticleDisplay.Series[3].Color = Color.Lime;
            chartParticleDisplay.Series[4].Color = Color.White;
            chartParticleDisplay.Series[5].Color = Color.Chartreuse;
            chartParticleDisplay.Series[6].Color = Color.White;

            // Detector outline width and source point border colour
            chartParticleDisplay.Series[4].BorderWidth = 2;
            chartParticleDisplay.Series[6].BorderColor = Color.Red;

            // Photoelectric events and sources as points
            chartParticleDisplay.Series[0].MarkerStyle = MarkerStyle.Circle;
            chartParticleDisplay.Series[6].MarkerStyle = MarkerStyle.Circle;

            // Detector and source point series not shown in legend
            chartParticleDisplay.Series[4].IsVisibleInLegend = false;
            chartParticleDisplay.Series[6].IsVisibleInLegend = false;

            // Display series as requested
            CheckBoxSettings();
        }

        /// <summary>
        /// The XY radio button chooses the y coordinate lists and XZ chooses the z lists. Points
        /// already plotted are not re-projected; switching planes goes through ClearPlot instead.
        /// </summary>
        private void ChartLoadTransportResults()
        {
            if (radioButtonPlane_XY.Checked == true)
            {
                ChartLoadTransportResults_XY();
            }
            else
            {
                ChartLoadTransportResults_XZ();
            }
        }

        /// <summary>
        /// Each track is stored as endpoints L and R in parallel lists. The loop count comes from
        /// the xL list, so the y and R lists must be at least as long. Every segment is followed by
        /// an empty DataPoint so that the Line series breaks there instead of joining one track's
        /// end to the next track's start.
        /// </summary>
        private void ChartLoadTransportResults_XY()
        {
            // Unscattered photons
            for (int i = 0; i < MyVariables.ParticleDisplay_Unscattered_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[3].Points.AddXY(MyVariables.ParticleDisplay_Unscattered_xL[i],
                                                            MyVariables.ParticleDisplay_Unscattered_yL[i]);
                // R
                chartParticleDisplay.Series[3].Points.AddXY(MyVariables.ParticleDisplay_Unscattered_xR[i],
                                                            MyVariables.ParticleDisplay_Unscattered_yR[i]);
                // Break line
                chartParticleDisplay.Series[3].Points.Add(new DataPoint(0, 0) { IsEmpty = true });
            }

            // Compton scattered photons
            for (int i = 0; i < MyVariables.ParticleDisplay_Compton_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[2].Points.AddXY(MyVariables.ParticleDisplay_Compton_xL[i],
                                                            MyVariables.ParticleDisplay_Compton_yL[i]);
                // R
                chartParticleDisplay.Series[2].Points.AddXY(MyVariables.ParticleDisplay_Compton_xR[i],
                                                            MyVariables.ParticleDisplay_Compton_yR[i]);
                // Break line
                chartParticleDisplay.Series[2].Points.Add(new DataPoint(0, 0) { IsEmpty = true });
            }

            // Pair-production annihilation photons
            for (int i = 0; i < MyVariables.ParticleDisplay_PairProduction_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[1].Points.AddXY(MyVariables.ParticleDisplay_PairProduction_xL[i],
                                                            MyVariables.ParticleDisplay_PairProduction_yL[i]);
                // R
                chartParticleDisplay.Series[1].Points.AddXY(MyVariables.ParticleDisplay_PairProduction_xR[i],
                                                            MyVariables.ParticleDisplay_PairProduction_yR[i]);
                // Break line
                chartParticleDisplay.Series[1].Points.Add(new DataPoint(0, 0) { IsEmpty = true });
            }

            // Photoelectric absorption
            for (int i = 0; i < MyVariables.ParticleDisplay_Photoelectric_x.Count; i++)
            {
                // Absorption sites are single points in a Point series, so no break points are
                // needed here.
                double x = MyVariables.ParticleDisplay_Photoelectric_x[i];
                double y = MyVariables.ParticleDisplay_Photoelectric_y[i];

                // Handle point at x = 0 (just a little offset of x)
                if (i == 0 && x == 0) { x = 1E-12; }

                chartParticleDisplay.Series[0].Points.AddXY(x, y);
            }

            // Source z-vector
            for (int i = 0; i < MyVariables.ParticleDisplay_SourceVector_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[5].Points.AddXY(MyVariables.ParticleDisplay_SourceVector_xL[i],
                                                            MyVariables.ParticleDisplay_SourceVector_yL[i]);
                // R
                chartParticleDisplay.Series[5].Points.AddXY(MyVariables.ParticleDisplay_SourceVector_xR[i],
                                                            MyVariables.ParticleDisplay_SourceVector_yR[i]);
                // Break line
                chartParticleDisplay.Series[5].Points.Add(new DataPoint(0, 0) { IsEmpty = true });

                // Sources points
                chartParticleDisplay.Series[6].Points.AddXY(MyVariables.ParticleDisplay_SourceVector_xL[i],
                                                            MyVariables.ParticleDisplay_SourceVector_yL[i]);
            }
        }

        /// <summary>
        /// Same layout as the XY loader, but the second coordinate of each point comes from the z
        /// lists, so both planes share the series indices and break-point handling.
        /// </summary>
        private void ChartLoadTransportResults_XZ()
        {
            // Unscattered photons
            for (int i = 0; i < MyVariables.ParticleDisplay_Unscattered_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[3].Points.AddXY(MyVariables.ParticleDisplay_Unscattered_xL[i],
                                                            MyVariables.ParticleDisplay_Unscattered_zL[i]);
                // R
                chartParticleDisplay.Series[3].Points.AddXY(MyVariables.ParticleDisplay_Unscattered_xR[i],
                                                            MyVariables.ParticleDisplay_Unscattered_zR[i]);
                // Break line
                chartParticleDisplay.Series[3].Points.Add(new DataPoint(0, 0) { IsEmpty = true });
            }

            // Compton scattered photons
            for (int i = 0; i < MyVariables.ParticleDisplay_Compton_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[2].Points.AddXY(MyVariables.ParticleDisplay_Compton_xL[i],
                                                            MyVariables.ParticleDisplay_Compton_zL[i]);
                // R
                chartParticleDisplay.Series[2].Points.AddXY(MyVariables.ParticleDisplay_Compton_xR[i],
                                                            MyVariables.ParticleDisplay_Compton_zR[i]);
                // Break line
                chartParticleDisplay.Series[2].Points.Add(new DataPoint(0, 0) { IsEmpty = true });
            }

            // Pair-production annihilation photons
            for (int i = 0; i < MyVariables.ParticleDisplay_PairProduction_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[1].Points.AddXY(MyVariables.ParticleDisplay_PairProduction_xL[i],
                                                            MyVariables.ParticleDisplay_PairProduction_zL[i]);
                // R
                chartParticleDisplay.Series[1].Points.AddXY(MyVariables.ParticleDisplay_PairProduction_xR[i],
                                                            MyVariables.ParticleDisplay_PairProduction_zR[i]);
                // Break line
                chartParticleDisplay.Series[1].Points.Add(new DataPoint(0, 0) { IsEmpty = true });
            }

            // Photoelectric absorption
            for (int i = 0; i < MyVariables.ParticleDisplay_Photoelectric_x.Count; i++)
            {
                double x = MyVariables.ParticleDisplay_Photoelectric_x[i];
                double z = MyVariables.ParticleDisplay_Photoelectric_z[i];

                // Handle point at x = 0 (just a little offset of x)
                if (i == 0 && x == 0) { x = 1E-12; }

                chartParticleDisplay.Series[0].Points.AddXY(x, z);
            }

            // Source z-vector
            for (int i = 0; i < MyVariables.ParticleDisplay_SourceVector_xL.Count; i++)
            {
                // L
                chartParticleDisplay.Series[5].Points.AddXY(MyVariables.ParticleDisplay_SourceVector_xL[i],
                                                            MyVariables.ParticleDisplay_SourceVector_zL[i]);
                // R
                chartParticleDisplay.Series[5].Points.AddXY(MyVariables.ParticleDisplay_SourceVector_xR[i],
                                                            MyVariables.ParticleDisplay_SourceVector_zR[i]);
                // Break line
                chartParticleDisplay.Series[5].Points.Add(new DataPoint(0, 0) { IsEmpty = true });

                // Sources points
                chartParticleDisplay.Series[6].Points.AddXY(MyVariables.ParticleDisplay_SourceVector_xL[i],
                                                            MyVariables.ParticleDisplay_SourceVector_zL[i]);
            }
        }

        /// <summary>
        /// Copies the chart's current axis limits into the four text boxes using current-culture
        /// formatting. double.Parse in the Apply handler reads them back under the same culture.
        /// </summary>
        private void ChartUpdateAxisLimits()
        {
            // Get plot axis limits
            double xMin = chartParticleDisplay.ChartAreas[0].AxisX.Minimum;
            double xMax = chartParticleDisplay.ChartAreas[0].AxisX.Maximum;
            double yMin = chartParticleDisplay.ChartAreas[0].AxisY.Minimum;
            double yMax = chartParticleDisplay.ChartAreas[0].AxisY.Maximum;

            textBoxXAxisMin.Text = xMin.ToString();
            textBoxXAxisMax.Text = xMax.ToString();
            textBoxYAxisMin.Text = yMin.ToString();
            textBoxYAxisMax.Text = yMax.ToString();
        }

        /// <summary>
        /// Emptying the per-run display data happens first, so it also happens when the input is
        /// rejected below.
        /// </summary>
        private void buttonPlot_Click(object sender, EventArgs e)
        {
            // Setup and check source photons
            try
            {
                // Remove old Particle Display data
                MyTallyParticleDisplay.EmptyPlotDisplayVariables_PerRun();

                // Empty or non-numeric text throws FormatException, and values beyond int range
                // throw OverflowException; both are caught below and the handler returns before
                // the worker starts.
                MyVariables.NPS_PD = Convert.ToInt32(textBoxParticleDisplayNPS.Text);

                // Zero or negative counts such as "-3" parse successfully but are rejected here,
                // before the running total is increased.
                if (MyVariables.NPS_PD <= 0)
                {
                    MessageBox.Show("Please enter a positive integer for the number of source photons simulated.", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Add photons to photon counter for this run
                MyVariables.PhotonCounterForParticleDisplay_Total += MyVariables.NPS_PD;

                // Get batch settings
                MySettings.SetupMCBatchDynamic_PD();
            }
            catch (FormatException)
            {
                MessageBox.Show("Please enter a valid integer.", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            catch (OverflowException)
            {
                MessageBox.Show("The number of source photons entered is too large. Please enter a smaller number.", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // The button stays disabled until RunWorkerCompleted enables it again, so a second run
            // cannot start while the walk is still in progress.
            if (!backgroundWorkerParticleDisplay.IsBusy)
            {
                buttonPlot.Enabled = false;

                // Run the background worker to plot data asynchronously
                backgroundWorkerParticleDisplay.RunWorkerAsync();
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Tracks from all earlier runs and the running total are discarded, and the axes
            // return to their automatic limits.
            ClearPlot();
        }

        /// <summary>
        /// Lets the user override the automatic axis limits. Any later ClearPlot, from Clear, a
        /// plane change or closing the form, replaces them with the computed defaults and rewrites
        /// the text boxes.
        /// </summary>
        private void buttonApplyAxisLimits_Click(object sender, EventArgs e)
        {
            try
            {
                // Parse the values from the text boxes
                double xMin = double.Parse(textBoxXAxisMin.Text);
                double xMax = double.Parse(textBoxXAxisMax.Text);
                double yMin = double.Parse(textBoxYAxisMin.Text);
                double yMax = double.Parse(textBoxYAxisMax.Text);

                // Ensure the min is less than the max for both axes
                if (xMax <= xMin)
                {
                    MessageBox.Show("The maximum X value must be greater than the minimum X value.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (yMax <= yMin)
                {
                    MessageBox.Show("The maximum Y value must be greater than the minimum Y value.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Apply the limits to the chart area
                chartParticleDisplay.ChartAreas[0].AxisX.Minimum = xMin;
                chartParticleDisplay.ChartAreas[0].AxisX.Maximum = xMax;
                chartParticleDisplay.ChartAreas[0].AxisY.Minimum = yMin;
                chartParticleDisplay.ChartAreas[0].AxisY.Maximum = yMax;

                // Display tick mark intervals
                chartParticleDisplay.ChartAreas[0].AxisX.Interval = (xMax - xMin) * tickMarkSpacingFraction;
                chartParticleDisplay.ChartAreas[0].AxisY.Interval = (yMax - yMin) * tickMarkSpacingFraction;

            }
            catch (FormatException)
            {
                MessageBox.Show("Please enter valid numbers in the text boxes.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("An error occurred: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on a worker thread and never touches the chart. It only calls the walk, which
        /// leaves its results in MyVariables for RunWorkerCompleted to plot. CancellationPending is
        /// not checked, so once started every batch runs.
        /// </summary>
        private void backgroundWorkerParticleDisplay_DoWork(object sender, DoWorkEventArgs e)
        {
            // Send gamma photons for particle display
            for (int i = 0; i < MyVariables.BatchesPerRun_PD; i++)
            {
                // Send gamma photons for particle display
                MyWalk.PD_MainWalkBatch();
            }

            // Handle batch remainder if it exists - for the remainder of histories
            if (MyVariables.BatchRemainder_PD > 0)
            {
                // Remaining histories are run as one extra, smaller batch. For example, 3 full
                // batches and a remainder of 10 give four walk calls, the last with BatchSize_PD
                // set to 10. The new BatchSize_PD stays in MyVariables after the run.
                MyVariables.BatchSize_PD = MyVariables.BatchRemainder_PD;

                // Send gamma photons for particle display
                MyWalk.PD_MainWalkBatch();
            }
        }

        private void backgroundWorkerParticleDisplay_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread, so it is allowed to update the chart and label. New points are
        /// appended to the existing series without clearing them, so tracks from successive runs
        /// build up on the chart until ClearPlot.
        /// </summary>
        private void backgroundWorkerParticleDisplay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ChartLoadTransportResults();

            labelPhotonConterTotal.Text = $"Photons emitted by source: {MyVariables.PhotonCounterForParticleDisplay_Total}";

            buttonPlot.Enabled = true;
        }

        /// <summary>
        /// Maps each check box to its series index. Series 4, the detector outline, has no check
        /// box and stays enabled. The source vector check box controls series 5 and 6 together.
        /// </summary>
        private void CheckBoxSettings()
        {
            if (checkBoxPhotoelectric.Checked == true)
            {
                chartParticleDisplay.Series[0].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[0].Enabled = false;
            }

            if (checkBoxAnnihilation.Checked == true)
            {
                chartParticleDisplay.Series[1].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[1].Enabled = false;
            }

            if (checkBoxCompton.Checked == true)
            {
                chartParticleDisplay.Series[2].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[2].Enabled = false;
            }

            if (checkBoxUnscattered.Checked == true)
            {
                chartParticleDisplay.Series[3].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[3].Enabled = false;
            }

            if (checkBoxSourceVector.Checked == true)
            {
                chartParticleDisplay.Series[5].Enabled = true;
                chartParticleDisplay.Series[6].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[5].Enabled = false;
                chartParticleDisplay.Series[6].Enabled = false;
            }
        }

        /// <summary>
        /// Each handler below repeats one branch of CheckBoxSettings, so the same indices must be
        /// changed in both places if the series order changes.
        /// </summary>
        private void checkBoxPhotoelectric_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPhotoelectric.Checked == true)
            {
                chartParticleDisplay.Series[0].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[0].Enabled = false;
            }
        }

        private void checkBoxAnnihilation_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAnnihilation.Checked == true)
            {
                chartParticleDisplay.Series[1].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[1].Enabled = false;
            }
        }

        private void checkBoxCompton_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCompton.Checked == true)
            {
                chartParticleDisplay.Series[2].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[2].Enabled = false;
            }
        }

        private void checkBoxUnscattered_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUnscattered.Checked == true)
            {
                chartParticleDisplay.Series[3].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[3].Enabled = false;
            }
        }

        /// <summary>
        /// Lines and their start markers are switched together, so hiding the vectors also hides
        /// the source points.
        /// </summary>
        private void checkBoxSourceVector_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSourceVector.Checked == true)
            {
                chartParticleDisplay.Series[5].Enabled = true;
                chartParticleDisplay.Series[6].Enabled = true;
            }
            else
            {
                chartParticleDisplay.Series[5].Enabled = false;
                chartParticleDisplay.Series[6].Enabled = false;
            }
        }

        /// <summary>
        /// The two radio buttons share a group box, so selecting XZ unchecks XY and raises this
        /// event too. Every plane switch therefore clears the tracks and recomputes the view.
        /// Checked is set in InitializeComponent before this handler is attached, so no clear runs
        /// during construction.
        /// </summary>
        private void radioButtonPlane_XY_CheckedChanged(object sender, EventArgs e)
        {
            ClearPlot();
        }

        private void textBoxParticleDisplayNPS_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering is delegated to MyMethodsSystem.TextboxKeyLimitToNumbers, which
            // receives both the sender and the event arguments.
            MyMethodsSystem.TextboxKeyLimitToNumbers(sender, e);
        }
    }
}
