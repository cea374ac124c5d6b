/*
 * Makes a radionuclide pick in the grid's empty last row the way a user's choice would, and checks
 * that the pick stays, that a new empty row appears and that the empty row is skipped when the
 * activities are summed. The finally block trims the bound table back to its two rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PELLARIA.Tests
{
    public class RadionuclideGridTests
    {
        [Fact]
        public void PickingARadionuclideInTheEmptyRowKeepsItAndAddsARow()
        {
            Ui.Run(() =>
            {
                DataGridView grid = MyControls.DataGridViewPhotonEmission;
                DataTable table = (DataTable)grid.DataSource;
                try
                {
                    // At the start there are two rows: row 0 with a nuclide and row 1 empty.
                    Assert.Equal(2, table.Rows.Count);

                    // A user's pick in the empty row's radionuclide cell
                    grid.CurrentCell = grid.Rows[1].Cells["comboBoxColumn"];
                    grid.BeginEdit(true);
                    var comboBox = (ComboBox)grid.EditingControl;
                    comboBox.SelectedItem = "Cs-137";
                    // Setting SelectedItem from code does not raise SelectionChangeCommitted,
                    // which WinForms raises only for a user's choice, so the protected method is
                    // invoked by reflection instead.
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(comboBox, new object[] { EventArgs.Empty });
                    grid.EndEdit();

                    Assert.Equal("Cs-137", grid.Rows[1].Cells["comboBoxColumn"].Value);
                    // Committing the pick keeps Cs-137 in row 1 and adds a new empty row 2.
                    Assert.Equal(3, table.Rows.Count);
                    Assert.Null(grid.Rows[2].Cells["comboBoxColumn"].Value);

                    // The empty row below is skipped when the activities are summed
                    grid.Rows[1].Cells["Activity (kBq)"].Value = 5.0;
                    MyMethodsRadionuclides.UpdateAllRadionuclideActivitiesFromDataGridView();
                    MyMethodsRadionuclides.UpdateActiveRadionuclides();
                    Assert.Equal(5.0, MyVariables.activeRadionuclides.Single(r => r.Name == "Cs-137").Activity.InKBq);
                    // The total of 15 is the 5 kBq entered here plus row 0's 10.
                    Assert.Equal(15.0, MyVariables.totalActivitykBq);
                }
                finally
                {
                    // The current cell moves to row 0 before removal, off the rows that are
                    // deleted. Rows are removed at index 1 until two remain, so row 0 survives.
                    grid.CurrentCell = grid.Rows[0].Cells["comboBoxColumn"];
                    while (table.Rows.Count > 2)
                    {
                        table.Rows.RemoveAt(1);
                    }
                    grid.Rows[1].Cells["comboBoxColumn"].Value = null;
                    table.Rows[1][0] = DBNull.Value;
                }
            });
        }
    }
}
