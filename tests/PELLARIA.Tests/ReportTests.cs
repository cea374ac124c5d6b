/*
 * Runs a 2000-decay Co-60 pulse-height run, opens the histogram report and checks its line table
 * and totals text against the totals the run left on the nuclide. The main window is restored
 * afterwards.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace PELLARIA.Tests
{
    public class ReportTests
    {
        [Fact]
        public void ReportListsTheLinesAndTotalsOfTheRun()
        {
            Ui.Run(() =>
            {
                try
                {
                    Runs.PulseHeight("Co-60", "2000");
                    Radionuclide cobalt = MyVariables.activeRadionuclides.Single();

                    using (var report = new DialogBoxHistogramReport())
                    {
                        DataRowCollection rows = report.ReportTable.Rows;
                        // Co-60 gives two lines. Only the first row carries the nuclide, activity
                        // and decay count, and the second row's first three cells are blank.
                        Assert.Equal(2, rows.Count);
                        Assert.Equal(new object[] { "Co-60", "10", "2000", "1332.492" }, rows[0].ItemArray.Take(4));
                        Assert.Equal(new object[] { "", "", "", "1173.228" }, rows[1].ItemArray.Take(4));
                        Assert.Equal(new object[] { "99.85", "2", "1", "B-" }, rows[1].ItemArray.Skip(5));

                        // The emitted counts are parsed from text cells. Each range leaves room
                        // for decays that skip that line.
                        ulong emitted1332 = ulong.Parse((string)rows[0]["No. of gammas emitted"]);
                        ulong emitted1173 = ulong.Parse((string)rows[1]["No. of gammas emitted"]);
                        Assert.InRange(emitted1332, 1990UL, 2000UL);
                        Assert.InRange(emitted1173, 1980UL, 2000UL);
                        Assert.Equal(cobalt.PhotonEmissions, emitted1332 + emitted1173);
                        Assert.Contains("Total decays: 2000", report.TotalsText);
                        Assert.Contains("Total photons emitted: " + (emitted1332 + emitted1173), report.TotalsText);
                        // 2000 decays at 10 kBq, that is 10 000 per second, gives 0.2 s.
                        Assert.Contains("Effective time: 0.2 s", report.TotalsText);
                    }
                }
                finally
                {
                    Runs.RestoreMainWindow();
                }
            });
        }
    }
}
