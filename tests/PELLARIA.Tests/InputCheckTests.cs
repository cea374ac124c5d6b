/*
 * Sets text in the main window's shared entry controls and grid cells, then checks the exact
 * message that each input check throws. Each test restores the entries it changed in finally,
 * because the controls live on for the other tests.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PELLARIA.Tests
{
    /// <summary>
    /// The checks that the main window's buttons rest on; the window shows their messages.
    /// </summary>
    public class InputCheckTests
    {
        /// <summary>
        /// ThrowsAny fails the test unless the action throws, and it accepts any exception type.
        /// Only the message text is pinned.
        /// </summary>
        private static string MessageOf(Action action)
        {
            return Assert.ThrowsAny<Exception>(action).Message;
        }

        [Fact]
        public void GeometryEntriesAreChecked()
        {
            Ui.Run(() =>
            {
                try
                {
                    // A diameter of 8 gives a source radius of 4, wider than the crystal's radius.
                    MyControls.TextBoxSourceDiameter.Text = "8";
                    Assert.Equal("Source radius must not exceed crystal radius.", MessageOf(MySettings.SetupGeometry));

                    // With both the source and crystal diameters at zero there is no radius left,
                    // and this check comes up before any height check.
                    MyControls.TextBoxSourceDiameter.Text = "0";
                    MyControls.TextBox_CrystalDiameter.Text = "0";
                    Assert.Equal("Total geometry radius must be greater than zero.", MessageOf(MySettings.SetupGeometry));

                    MyControls.TextBox_CrystalDiameter.Text = "7.62";
                    // Zeroing the crystal height and the top aluminum thickness is enough for a
                    // zero total height, with the other entries as they stand.
                    MyControls.TextBox_CrystalHeight.Text = "0";
                    MyControls.TextBoxTopAluminumThickness.Text = "0";
                    Assert.Equal("Total geometry height must be greater than zero.", MessageOf(MySettings.SetupGeometry));

                    // Two decimal points make the entry unparseable, and that is reported in place
                    // of any geometry rule.
                    MyControls.TextBox_CrystalHeight.Text = "7.6.2";
                    Assert.Equal("One or more entries in the geometry text boxes could not be converted to a number.", MessageOf(MySettings.SetupGeometry));

                    MyControls.TextBox_GEB_b.Text = "";
                    Assert.Equal("One or more entries in the GEB constants text boxes could not be converted to a number.", MessageOf(MySettings.SetupGEBConstants));
                }
                finally
                {
                    // Puts back each entry changed above; the crystal diameter was already set
                    // back to 7.62 in the body. GEB b is rewritten from the selected crystal
                    // material's constant.
                    MyControls.TextBoxSourceDiameter.Text = "0.5";
                    MyControls.TextBox_CrystalHeight.Text = "7.62";
                    MyControls.TextBoxTopAluminumThickness.Text = "0.1";
                    MyControls.TextBox_GEB_b.Text = MyMethodsMaterial.SelectedCrystalMaterial.Geb.b.ToString();
                }
            });
        }

        [Fact]
        public void ActivitiesAreChecked()
        {
            Ui.Run(() =>
            {
                // Row 0 is the Co-60 row, and its Activity cell is given typed double values
                // directly.
                DataGridViewCell activity = MyControls.DataGridViewPhotonEmission.Rows[0].Cells["Activity (kBq)"];
                DataTable table = (DataTable)MyControls.DataGridViewPhotonEmission.DataSource;
                try
                {
                    // A zero activity passes the grid read; it is the later
                    // UpdateActiveRadionuclides that rejects a zero total.
                    activity.Value = 0.0;
                    MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView();
                    Assert.Equal("No nuclide activity is entered or the total activity is zero.", MessageOf(MyMethodsRadionuclides.UpdateActiveRadionuclides));

                    // A negative value is already rejected while the grid is read.
                    activity.Value = -5.0;
                    Assert.Equal("Activity value cannot be negative.", MessageOf(MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView));

                    // Two rows of the same nuclide add up, and the shares follow the activities
                    activity.Value = 10.0;
                    // Row 0 has 10 kBq of Co-60 and row 1 gets 30 kBq of Cs-137, a total of 40.
                    // Co-60's share is 10 / 40 = 0.25, and the largest cumulative share is 1.
                    DataGridViewRow second = MyControls.DataGridViewPhotonEmission.Rows[1];
                    second.Cells["comboBoxColumn"].Value = "Cs-137";
                    second.Cells["Activity (kBq)"].Value = 30.0;
                    MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView();
                    MyMethodsRadionuclides.UpdateActiveRadionuclides();
                    Assert.Equal(40.0, MyVariables.totalActivitykBq);
                    Assert.Equal(0.25, MyVariables.activeRadionuclides.Single(r => r.Name == "Co-60").Activity.Normalized);
                    Assert.Equal(1.0, MyVariables.activeRadionuclides.Max(r => r.Activity.CumulativeNormalized));

                    // Row 1 keeps its 30 kBq but loses its nuclide, and that is an error.
                    second.Cells["comboBoxColumn"].Value = null;
                    Assert.Equal("No radionuclide selected.", MessageOf(MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView));
                }
                finally
                {
                    // Row 0 goes back to 10 kBq, and the first column of row 1 in the bound table
                    // is set to DBNull.
                    activity.Value = 10.0;
                    table.Rows[1][0] = DBNull.Value;
                }
            });
        }
    }
}
