/*
 * Drives the pulse height and particle display windows as a user would and then checks the tallies
 * the runs leave in MyVariables and on the chart. Values go into grid cells and text boxes,
 * buttons are clicked through fields found by reflection, and WaitFor pumps messages until the
 * background worker stops. Runs gathers the shared steps, and PrepareSource must come before any
 * run because it pushes the grid and text values into static state. Each UI test restores the main
 * window in a finally block, so later tests and StartTests see the defaults again. The table and
 * bin test calls static helpers directly and needs no UI thread.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace PELLARIA.Tests
{
    /// <summary>
    /// The main window's preparation for a source of one nuclide at 10 kBq, 1 cm above the
    /// detector, then a run of the pulse height window.
    /// </summary>
    static class Runs
    {
        /// <summary>
        /// Editing the cell and the text box only changes the controls. The calls below read them
        /// into geometry, broadening constants, activities and the active nuclide set, so a run
        /// started without them would use whatever source was set before.
        /// </summary>
        public static void PrepareSource(string nuclide)
        {
            MyControls.DataGridViewPhotonEmission.Rows[0].Cells["comboBoxColumn"].Value = nuclide;
            MyControls.TextBox_DetectorSource_DistanceY.Text = "1";
            MySettings.SetupGeometry();
            MySettings.SetupGEBConstants();
            MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView();
            MyMethodsRadionuclides.UpdateActiveRadionuclides();
        }

        /// <summary>
        /// Starts from a cleared spectrum, sets the decays and clicks Start in single mode.
        /// </summary>
        public static FormGraphPulseHeight PulseHeight(string nuclide, string decays, bool isSpectrumCleared = true)
        {
            PrepareSource(nuclide);
            // Both energy scans work on the active nuclides, so they need PrepareSource to have
            // run first.
            MyMethodsRadionuclides.GetMaximumEnergyOfActiveRadionuclides_Histogram();
            MyMethodsRadionuclides.GetMostEmittedEnergyOfActiveRadionuclides_Histogram();

            FormGraphPulseHeight window = MyControls.DialogBoxFormGraphPulseHeight;
            window.Show();
            // With false the earlier spectrum and nuclide totals are kept, and the new counts add
            // to them.
            if (isSpectrumCleared)
            {
                // ClearHistogram is private, so it is reached through reflection, and Invoke with
                // null arguments fails if the method gains parameters.
                typeof(FormGraphPulseHeight).GetMethod("ClearHistogram", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window, null);
                MyMethodsRadionuclides.ResetAllRadionuclideTotals();
            }
            Ui.Field<RadioButton>(window, "radioButtonTransportMode_Fast").Checked = true;
            Ui.Field<TextBox>(window, "textBoxHistogramNPS").Text = decays;
            // PerformClick raises Click on this thread, but the run itself goes to the background
            // worker. WaitFor therefore pumps messages until IsBusy clears, which lets the
            // worker's completion events reach this thread, and it throws after three minutes.
            Ui.Field<Button>(window, "buttonStart").PerformClick();
            BackgroundWorker worker = Ui.Field<BackgroundWorker>(window, "backgroundWorkerGraph");
            Ui.WaitFor(() => !worker.IsBusy);
            return window;
        }

        /// <summary>
        /// Puts back Co-60 and broadening model 5, which StartTests expects, and the distance of
        /// 10. It hides the windows rather than closing them, because closing a shown form disposes
        /// it and MyControls would then hold dead instances.
        /// </summary>
        public static void RestoreMainWindow()
        {
            MyControls.DataGridViewPhotonEmission.Rows[0].Cells["comboBoxColumn"].Value = "Co-60";
            MyControls.TextBox_DetectorSource_DistanceY.Text = "10";
            MyControls.ComboBoxGEB.SelectedIndex = 5;
            MyControls.DialogBoxFormGraphPulseHeight.Hide();
            MyControls.DialogBoxFormParticleDisplay.Hide();
        }
    }

    public class WalkTests
    {
        [Fact]
        public void PulseHeightRunOfCs137PeaksAtItsLine()
        {
            Ui.Run(() =>
            {
                try
                {
                    // Without broadening every full deposit of 0.6617 MeV lands in channel 660
                    MyControls.ComboBoxGEB.SelectedIndex = 0;
                    Runs.PulseHeight("Cs-137", "5000");
                    var spectrum = MyVariables.HistogramFixed_Spectrum;
                    Assert.Equal(5000UL, MyVariables.CounterForHistogram_TotalDecays);
                    Assert.True(spectrum[660] > 100, "photopeak counts: " + spectrum[660]);
                    // Skip(400).Take(250) covers channels 400 to 649, and the peak channel must
                    // exceed ten times the highest of them.
                    Assert.True(spectrum[660] > 10 * spectrum.Skip(400).Take(250).Max());
                    // Skip(661) sums channels 661 to 4999, and with no broadening none of them may
                    // hold a count.
                    Assert.Equal(0, spectrum.Skip(661).Sum());
                    // The region of interest must bracket channel 660.
                    Assert.InRange(FormGraphPulseHeight.Left_ROI, 0, 660);
                    Assert.InRange(FormGraphPulseHeight.Right_ROI, 660, 4999);
                    Assert.True(FormGraphPulseHeight.Area_Net > 100);

                    // With the crystal's broadening the peak spreads over its neighbours and stays
                    // well above the Compton continuum below it
                    MyControls.ComboBoxGEB.SelectedIndex = 5;
                    // The checks below read through the spectrum reference taken before this run,
                    // so they see the new counts only while the program keeps filling that same
                    // list object.
                    Runs.PulseHeight("Cs-137", "5000", false);
                    Assert.True(spectrum.Skip(661).Sum() > 0);
                    // Decays that left nothing in the crystal are not broadened into the lowest channels
                    Assert.True(spectrum.Take(10).Sum() < 50);
                    // Channels 640 to 679 around the line must hold over three times the counts in
                    // channels 560 to 599 below it.
                    Assert.True(spectrum.Skip(640).Take(40).Sum() > 3 * spectrum.Skip(560).Take(40).Sum());
                }
                finally
                {
                    Runs.RestoreMainWindow();
                }
            });
        }

        [Fact]
        public void FailedRunIsReportedAndNotRestarted()
        {
            Ui.Run(() =>
            {
                FormGraphPulseHeight window = MyControls.DialogBoxFormGraphPulseHeight;
                BackgroundWorker worker = Ui.Field<BackgroundWorker>(window, "backgroundWorkerGraph");
                TextBox decays = Ui.Field<TextBox>(window, "textBoxHistogramNPS");
                string caption = null;
                // Answers the message box as the user would
                var answer = new Timer { Interval = 50 };
                answer.Tick += (sender, e) =>
                {
                    // ToArray copies the matches first, because closing a form changes
                    // Application.OpenForms during the loop; the caption of the last box closed is
                    // kept.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        caption = box.Text;
                        box.Close();
                    }
                };
                try
                {
                    Runs.PulseHeight("Cs-137", "1000");
                    // The decay count after a good run is the baseline that the failed start must
                    // leave unchanged.
                    ulong decaysBefore = MyVariables.CounterForHistogram_TotalDecays;

                    // Continuous mode with the decays box left empty
                    Ui.Field<RadioButton>(window, "radioButtonTransportMode_Continuous").Checked = true;
                    // An empty decay count in continuous mode is the failing input that the
                    // assertions below expect to be reported.
                    decays.Text = "";
                    answer.Start();
                    Ui.Field<Button>(window, "buttonStart").PerformClick();
                    // The wait needs both conditions, so the checks run only after the box was
                    // answered and the worker is idle.
                    Ui.WaitFor(() => caption != null && !worker.IsBusy);

                    Assert.Equal("Error", caption);
                    // The button caption back at Start and the unchanged counter show that the run
                    // ended and did not begin again.
                    Assert.Equal("Start", Ui.Field<Button>(window, "buttonStart").Text);
                    Assert.Equal(decaysBefore, MyVariables.CounterForHistogram_TotalDecays);
                }
                finally
                {
                    answer.Dispose();
                    // Refilling the decay box keeps the empty text from reaching later runs.
                    decays.Text = "100000";
                    Runs.RestoreMainWindow();
                }
            });
        }

        [Fact]
        public void TablesAndBinsTakeValuesOutsideTheirRange()
        {
            // Every query below the table takes its first value
            Assert.Equal(new[] { 10.0, 10.0 }, MyMethodsInterpolation.InterpolateAlgorithm(new[] { 0.5, 0.2 }, new[] { 1.0, 2.0 }, new[] { 10.0, 20.0 }));
            // The pair-production variant follows the same rule: 2.5 lies below 3.0, the first
            // table point, and gets 10.
            Assert.Equal(new[] { 10.0 }, MyMethodsInterpolation.InterpolateAlgorithmForPP(new[] { 2.5 }, new[] { 3.0, 4.0 }, new[] { 10.0, 20.0 }));

            // Each value counts once in the first bin whose edge lies above it, the largest too
            Assert.Equal(new[] { 1, 2, 0 }, MyMethodsTallying.HistogramGeneral_Values(new[] { 1.6, 0.5, 1.5 }, new[] { 1.0, 2.0, 3.0 }));
            // 5.0 lies above the last edge of 2.0, so it is counted in no bin and both counts stay
            // zero.
            Assert.Equal(new[] { 0, 0 }, MyMethodsTallying.HistogramGeneral_Values(new[] { 5.0 }, new[] { 1.0, 2.0 }));
            // With no values the result still holds one count per edge.
            Assert.Equal(new[] { 0 }, MyMethodsTallying.HistogramGeneral_Values(new double[0], new[] { 1.0 }));
        }

        [Fact]
        public void ParticleDisplayDrawsTracksAndInteractions()
        {
            Ui.Run(() =>
            {
                try
                {
                    Runs.PrepareSource("Cs-137");
                    MyMethodsRadionuclides.UpdateRadionuclideEnergiesAndEmissions_ParticleDisplay();
                    FormParticleDisplay window = MyControls.DialogBoxFormParticleDisplay;
                    window.Show();
                    Ui.Field<TextBox>(window, "textBoxParticleDisplayNPS").Text = "2000";
                    Ui.Field<Button>(window, "buttonPlot").PerformClick();
                    BackgroundWorker worker = Ui.Field<BackgroundWorker>(window, "backgroundWorkerParticleDisplay");
                    Ui.WaitFor(() => !worker.IsBusy);

                    Assert.NotEmpty(MyVariables.ParticleDisplay_Unscattered_xL);
                    Assert.NotEmpty(MyVariables.ParticleDisplay_Compton_xL);
                    Assert.NotEmpty(MyVariables.ParticleDisplay_Photoelectric_x);
                    // Unscattered tracks run from the source plane down to the detector
                    Assert.Equal(0.0, MyVariables.ParticleDisplay_Unscattered_yL.Max());
                    Assert.True(MyVariables.ParticleDisplay_Unscattered_yR.Min() < MyVariables.Cell2_Relative_TopAl_y_top);
                    Chart chart = Ui.Field<Chart>(window, "chartParticleDisplay");
                    // Series 3 must hold exactly three points per unscattered track, and series 0
                    // one point per photoelectric interaction.
                    Assert.Equal(3 * MyVariables.ParticleDisplay_Unscattered_xL.Count, chart.Series[3].Points.Count);
                    Assert.Equal(MyVariables.ParticleDisplay_Photoelectric_x.Count, chart.Series[0].Points.Count);
                    // Source points are separate markers, not joined by lines
                    Assert.Equal(SeriesChartType.Point, chart.Series[6].ChartType);
                }
                finally
                {
                    Runs.RestoreMainWindow();
                }
            });
        }

        [Fact]
        public void EmptyBatchesWalkWithoutError()
        {
            Ui.Run(() =>
            {
                Runs.PrepareSource("Cs-137");
                MyMethodsRadionuclides.UpdateRadionuclideEnergiesAndEmissions_ParticleDisplay();
                Runs.RestoreMainWindow();

                // The run's decays are all done, so the source gives no photon
                MyVariables.NPSDecaysUserSet_H = 0;
                MyVariables.NPSDecaysPerRun_H = 0;
                MyWalk.H_MainWalkBatch();
                Assert.Empty(MyVariables.Energya_HolderPerBatch);

                // Emptying the display lists first makes the check below depend only on this
                // zero-size batch, since the previous test may have left tracks in them.
                MyTallyParticleDisplay.EmptyPlotDisplayVariables_PerRun();
                MyVariables.BatchSize_PD = 0;
                MyWalk.PD_MainWalkBatch();
                Assert.Empty(MyVariables.ParticleDisplay_Unscattered_xL);
                // Reloading the settings puts back values this test set to zero, such as
                // BatchSize_PD, which StartTests expects at 1000 from the settings file.
                MySettings.LoadSettings();
            });
        }
    }
}
