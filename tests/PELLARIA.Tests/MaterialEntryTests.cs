/*
 * Drives the material dialog the way a user would: it picks the last item of a material list,
 * which opens the dialog modally, and a call queued on the main window fills in or cancels that
 * dialog. The tests then check the selected material and the attenuation tables built for it, and
 * that the parser rejects entries with a stated reason.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PELLARIA.Tests
{
    public class MaterialEntryTests
    {
        [Fact]
        public void CustomCasingMixtureBuildsTheSameTablesAsTheLibraryMaterial()
        {
            Ui.Run(() =>
            {
                DialogBoxMaterialEntry dialog = MyControls.DialogBoxFormMaterialEntry;
                Material custom = MyMethodsMaterial.Material_CustomCasing;
                // Copies taken while the casing is still the library's default material, for
                // comparison after the custom entry replaces the live tables.
                double[] libraryLAC504 = (double[])MyMethodsMaterial.LAC_504_Casing_Universal.Clone();
                double[] libraryEnergies = (double[])MyMethodsMaterial.a_504_Casing_Universal.Clone();
                try
                {
                    // Choosing the custom entry opens the dialog modally; the user's entry and OK
                    // come in through the dialog's message loop, as a click would
                    Ui.MainWindow.BeginInvoke(new Action(() =>
                    {
                        // ApplyEntry gives null on success or an error text. On error the dialog
                        // is cancelled, so the modal call returns and the asserts fail instead of
                        // the test hanging.
                        string error = dialog.ApplyEntry("Al-MgO", "3.39", "Al 17\r\nMgO   83\r\n", true);
                        dialog.DialogResult = error == null ? DialogResult.OK : DialogResult.Cancel;
                    }));
                    // The queued call above must be posted before this line, because selecting the
                    // last item opens the dialog and this line does not return until the dialog
                    // closes.
                    MyControls.ComboBox_MaterialCasing.SelectedIndex = MyControls.ComboBox_MaterialCasing.Items.Count - 1;

                    Assert.Equal("Define a custom material", MyControls.ComboBox_MaterialCasing.SelectedItem);
                    // The custom Material object stays the same instance named Custom, while the
                    // selected casing carries the name that was entered.
                    Assert.Same(custom, MyMethodsMaterial.Material_CustomCasing);
                    Assert.Equal("Custom", custom.Name);
                    Material selected = MyMethodsMaterial.SelectedCasingMaterial;
                    Assert.Equal("Al-MgO", selected.Name);
                    Assert.Equal(3.39, selected.Density);
                    // Al takes 0.17 at index 12. MgO's 0.83 is split by mass, using Mg 24.305 and
                    // O 15.999 out of 40.304: about 0.500525 at index 11 and 0.329475 at index 7.
                    Assert.Equal(0.17, selected.Composition[12], 6);
                    Assert.Equal(0.500525, selected.Composition[11], 5);
                    Assert.Equal(0.329475, selected.Composition[7], 5);

                    // The library's Al[17 wt%] + MgO[83 wt%] has the same make-up
                    Assert.Equal(libraryEnergies, MyMethodsMaterial.a_504_Casing_Universal);
                    // The energy grid must match exactly, but the coefficients only to 4 decimal
                    // places.
                    for (int i = 0; i < libraryLAC504.Length; i++)
                    {
                        Assert.Equal(libraryLAC504[i], MyMethodsMaterial.LAC_504_Casing_Universal[i], 4);
                    }
                }
                finally
                {
                    // The reset button is reached by its field name on the main window and
                    // clicked. The assert after finally checks that the casing is back to the
                    // default.
                    Ui.Field<Button>(Ui.MainWindow, "buttonResetCasing").PerformClick();
                }
                Assert.Equal(MyMethodsMaterial.DefaultCasingMaterialName, MyMethodsMaterial.SelectedCasingMaterial.Name);
            });
        }

        [Fact]
        public void CancelReturnsTheCrystalListToItsDefault()
        {
            Ui.Run(() =>
            {
                // Cancel is queued the same way, so the dialog that opens when the last crystal
                // item is picked closes at once.
                Ui.MainWindow.BeginInvoke(new Action(() => MyControls.DialogBoxFormMaterialEntry.DialogResult = DialogResult.Cancel));
                MyControls.ComboBox_MaterialCrystal.SelectedIndex = MyControls.ComboBox_MaterialCrystal.Items.Count - 1;

                // The item text only has to begin with the default name.
                Assert.StartsWith(MyMethodsMaterial.DefaultCrystalMaterialName, (string)MyControls.ComboBox_MaterialCrystal.SelectedItem);
                Assert.Equal(MyMethodsMaterial.DefaultCrystalMaterialName, MyMethodsMaterial.SelectedCrystalMaterial.Name);
                Assert.NotEmpty(MyMethodsMaterial.LAC_504_Crystal_Universal);
            });
        }

        [Fact]
        public void EntriesAreParsedOrRejectedWithTheReason()
        {
            Ui.Run(() =>
            {
                DialogBoxMaterialEntry dialog = MyControls.DialogBoxFormMaterialEntry;

                // A compound by weight and by atom
                Assert.Null(dialog.ParseEntry("Water", "1", "H2O", false));
                // For H2O (18.015): hydrogen is 2 × 1.008 / 18.015 ≈ 0.112 by weight and 2 of 3
                // atoms. Oxygen is 15.999 / 18.015 ≈ 0.888, and only these two slots are nonzero.
                Assert.Equal(2 * 1.008 / 18.015, MyMethodsChemicalParse.EntryWt[0], 4);
                Assert.Equal(15.999 / 18.015, MyMethodsChemicalParse.EntryWt[7], 4);
                Assert.Equal(2.0 / 3.0, MyMethodsChemicalParse.Entry[0], 9);
                Assert.Equal(2, MyMethodsChemicalParse.EntryWt.Count(w => w > 0));

                // The rejections are checked in this order: an unknown symbol; a lowercase or
                // bracketed formula; in the line-per-component mode (last argument true), a
                // negative or missing share, quoted with its line number and text; a zero or
                // unparseable density; a blank name; and text made only of a line break.
                Assert.Contains("not an element", dialog.ParseEntry("X", "1", "Xx2", false));
                Assert.Contains("not a valid chemical formula", dialog.ParseEntry("X", "1", "h2o", false));
                Assert.Contains("not a valid chemical formula", dialog.ParseEntry("X", "1", "Na(I)", false));
                Assert.Contains("Line 2 \"MgO -83\"", dialog.ParseEntry("X", "1", "Al 17\nMgO -83", true));
                Assert.Contains("Line 1 \"Al\"", dialog.ParseEntry("X", "1", "Al", true));
                Assert.Contains("density", dialog.ParseEntry("X", "0", "NaI", false));
                Assert.Contains("density", dialog.ParseEntry("X", "1.2.3", "NaI", false));
                Assert.Contains("name", dialog.ParseEntry(" ", "1", "NaI", false));
                Assert.Contains("composition", dialog.ParseEntry("X", "1", "\r\n", false));
            });
        }
    }
}
