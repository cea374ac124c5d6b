/*
 * Checks the state the main window leaves after its first load, run on the shared UI thread
 * through Ui.Run: the control fields it hands to MyControls, values read from the settings file,
 * both material lists with their defaults, the broadening models and the first row of the nuclide
 * grid. Ui.Run builds the window only once, and other tests change the same static state, so these
 * checks hold only while those tests put back what they change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PELLARIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadLinksItsControlsAndSelectsTheDefaults()
        {
            Ui.Run(() =>
            {
                // Assert.Same compares references, so MyControls must hold the running window's
                // own designer field and not a second combo box.
                Assert.Same(Ui.Field<ComboBox>(Ui.MainWindow, "comboBoxMaterialCasing"), MyControls.ComboBox_MaterialCasing);
                // FindForm walks up the parent chain, so a match shows the grid sits inside the
                // window Ui created.
                Assert.Same(Ui.MainWindow, MyControls.DataGridViewPhotonEmission.FindForm());
                Assert.Same(Ui.MainWindow, MyControls.TextBox_GEB_a.FindForm());

                // Settings file: histogram, generator and batch sizes
                Assert.Equal(5000, MyVariables.HistogramFixed_Spectrum.Count);
                Assert.Equal(0.001, MyVariables.HistogramFixed_Floor[0], 9);
                Assert.Equal(MyMethodsRandomSampling.SettingsRandom.Setting2_XorShift64, MyMethodsRandomSampling.SettingsRandomCurrent);
                Assert.Equal(1000, MyVariables.BatchSize_PD);
                Assert.Equal(1000UL, MyVariables.BatchSizeDecays_H);

                // Both material lists, the defaults selected and their tables built
                Assert.StartsWith(MyMethodsMaterial.DefaultCasingMaterialName + " (", (string)MyControls.ComboBox_MaterialCasing.SelectedItem);
                Assert.StartsWith(MyMethodsMaterial.DefaultCrystalMaterialName + " (", (string)MyControls.ComboBox_MaterialCrystal.SelectedItem);
                Assert.Equal(3, MyControls.ComboBox_MaterialCasing.Items.Count);
                Assert.Equal("Define a custom material", MyControls.ComboBox_MaterialCrystal.Items[2]);
                Assert.Equal(3.667, MyMethodsMaterial.SelectedCrystalMaterial.Density);
                Assert.NotEmpty(MyMethodsMaterial.LAC_504_Casing_Universal);
                Assert.NotEmpty(MyMethodsMaterial.LAC_522_Crystal_Universal);

                // The crystal's broadening constants in the mixed root-quadratic model
                Assert.Equal(6, MyControls.ComboBoxGEB.Items.Count);
                Assert.Equal(5, MyControls.ComboBoxGEB.SelectedIndex);
                // ToString uses the current culture, so the check passes with any decimal
                // separator, provided the window formats the box the same way.
                Assert.Equal((-0.00789).ToString(), MyControls.TextBox_GEB_a.Text);

                // The radionuclides, with Co-60 at 10 kBq in the grid
                Assert.Equal(new[] { "Am-241", "Co-60", "Cs-137", "Na-22" }, MyVariables.allRadionuclides.Select(r => r.Name).OrderBy(n => n));
                Assert.Equal("Co-60", MyControls.DataGridViewPhotonEmission.Rows[0].Cells["comboBoxColumn"].Value);
                // The cell is compared as a boxed double, so the grid must store 10.0 and not the
                // text "10" or an int.
                Assert.Equal(10.0, MyControls.DataGridViewPhotonEmission.Rows[0].Cells["Activity (kBq)"].Value);
            });
        }
    }
}
