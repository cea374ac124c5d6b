/*
 * Shows a read-only summary of the pulse-height run in a grid and three labels. The constructor
 * builds a string table from MyVariables.activeRadionuclides and binds it to the grid. It fills
 * the labels from the MyVariables histogram counters, and TotalsText later joins those label
 * texts. InitializeComponent must run before any of this, because it creates the controls that the
 * constructor assigns to.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PELLARIA
{
    /// <summary>
    /// Read-only report of the pulse-height run so far: the per-line decay results that the CSV
    /// export writes above the spectrum, and the run's totals. The content is read once, in the
    /// constructor, so a new report must be created to see later results.
    /// </summary>
    public class DialogBoxHistogramReport : Form
    {
        private Panel panelTotals;
        private Label labelTotalDecays;
        private Label labelTotalPhotons;
        private Label labelEffectiveTime;
        private Panel panelButtons;
        private Button buttonClose;
        private DataGridView dataGridViewReport;

        public DialogBoxHistogramReport()
        {
            // Runs first because the grid and the labels are null until it creates them.
            InitializeComponent();
            // Kept as a property so callers can read the same rows the grid shows.
            ReportTable = BuildReportTable();
            dataGridViewReport.DataSource = ReportTable;
            // The grid builds its columns from the table when DataSource is set, so this loop only
            // finds columns after that assignment.
            foreach (DataGridViewColumn column in dataGridViewReport.Columns)
            {
                // The cells hold text, so sorting would order numbers as strings.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Invariant culture keeps the numbers the same whatever the user's regional settings
            // are.
            labelTotalDecays.Text = "Total decays: " + MyVariables.CounterForHistogram_TotalDecays.ToString(CultureInfo.InvariantCulture);
            labelTotalPhotons.Text = "Total photons emitted: " + MyVariables.CounterForHistogram_TotalPhotonsEmitted.ToString(CultureInfo.InvariantCulture);
            // Six significant digits, e.g. 9.67742 s.
            labelEffectiveTime.Text = "Effective time: " + MyVariables.CounterForHistogram_TotalEffectiveTime.ToString("G6", CultureInfo.InvariantCulture) + " s";
        }

        /// <summary>
        /// One row per emission line, with the columns and values of the CSV export; every cell
        /// is text, and the first three cells are empty except on a radionuclide's first row.
        /// </summary>
        public DataTable ReportTable { get; }

        /// <summary>
        /// The three totals labels, one per line.
        /// </summary>
        public string TotalsText
        {
            get
            {
                // Built from the label texts, so it holds the totals as read in the constructor,
                // not the current counters.
                return labelTotalDecays.Text + Environment.NewLine + labelTotalPhotons.Text + Environment.NewLine + labelEffectiveTime.Text;
            }
        }

        /// <summary>
        /// Walks radionuclide, then decay type, then decay event, then final-level event, and adds
        /// one row for each final-level event. For example, a nuclide with two events of two final
        /// levels each gives four rows.
        /// </summary>
        private static DataTable BuildReportTable()
        {
            DataTable table = new DataTable("Report");
            // Rows.Add below passes its nine values in this order, so adding or moving a column
            // means changing that argument list too.
            string[] columns = { "Radionuclide", "Activity (kBq)", "Total decays simulated", "Energy (keV)", "No. of gammas emitted", "Intensity (%)", "Initial level", "Final level", "Decay type" };
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }

            CultureInfo inv = CultureInfo.InvariantCulture;
            foreach (Radionuclide radionuclide in MyVariables.activeRadionuclides)
            {
                // Reset for each radionuclide and cleared only after a row is added. A nuclide
                // whose first events are null still gets its name on its first real row, and a
                // nuclide with no final-level events adds no row.
                bool isFirstLine = true;
                foreach (DecayType decayType in radionuclide.DecayTypes)
                {
                    foreach (DecayEvent dEvent in decayType.DecayEvents)
                    {
                        // Levels with no emission hold null, as in the export.
                        if (dEvent == null)
                        {
                            continue;
                        }
                        // Energy is scaled from MeV to keV and intensity from a fraction to
                        // percent, e.g. 0.662 becomes 662 and 0.851 becomes 85.1.
                        foreach (FinalLevelEvent finalEvent in dEvent.FinalLevelEvents)
                        {
                            // Name, activity and decays appear on the radionuclide's first row only.
                            table.Rows.Add(
                                isFirstLine ? radionuclide.Name : "",
                                isFirstLine ? radionuclide.Activity.InKBq.ToString(inv) : "",
                                isFirstLine ? radionuclide.Decays.ToString(inv) : "",
                                (finalEvent.EnergyMeV * 1000).ToString(inv),
                                finalEvent.PhotonEmissions.ToString(inv),
                                (finalEvent.Intensity * 100).ToString(inv),
                                dEvent.InitialLevel.ToString(inv),
                                finalEvent.FinalLevel.ToString(inv),
                                decayType.Name);
                            isFirstLine = false;
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// The form uses this button as both AcceptButton and CancelButton, so Enter and Esc also
        /// run this handler.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// One font object is shared by the form, the column headers and the cells. The selection
        /// colours equal the normal colours, so selected cells look unselected.
        /// </summary>
        private void InitializeComponent()
        {
            Font font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.panelTotals = new Panel();
            this.labelTotalDecays = new Label();
            this.labelTotalPhotons = new Label();
            this.labelEffectiveTime = new Label();
            this.panelButtons = new Panel();
            this.buttonClose = new Button();
            this.dataGridViewReport = new DataGridView();
            this.panelTotals.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).BeginInit();
            this.SuspendLayout();
            // panelTotals
            this.panelTotals.Controls.Add(this.labelTotalDecays);
            this.panelTotals.Controls.Add(this.labelTotalPhotons);
            this.panelTotals.Controls.Add(this.labelEffectiveTime);
            this.panelTotals.Dock = DockStyle.Top;
            this.panelTotals.Size = new Size(1000, 84);
            // labelTotalDecays, labelTotalPhotons, labelEffectiveTime
            this.labelTotalDecays.AutoSize = true;
            this.labelTotalDecays.Location = new Point(12, 9);
            this.labelTotalDecays.Name = "labelTotalDecays";
            this.labelTotalPhotons.AutoSize = true;
            this.labelTotalPhotons.Location = new Point(12, 33);
            this.labelTotalPhotons.Name = "labelTotalPhotons";
            this.labelEffectiveTime.AutoSize = true;
            this.labelEffectiveTime.Location = new Point(12, 57);
            this.labelEffectiveTime.Name = "labelEffectiveTime";
            // panelButtons
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Size = new Size(1000, 48);
            // buttonClose
            this.buttonClose.Location = new Point(898, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(90, 30);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // dataGridViewReport
            this.dataGridViewReport.AllowUserToAddRows = false;
            this.dataGridViewReport.AllowUserToDeleteRows = false;
            this.dataGridViewReport.AllowUserToResizeRows = false;
            this.dataGridViewReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewReport.BackgroundColor = SystemColors.Control;
            this.dataGridViewReport.BorderStyle = BorderStyle.None;
            this.dataGridViewReport.CellBorderStyle = DataGridViewCellBorderStyle.SunkenHorizontal;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            columnHeadersStyle.BackColor = Color.Gainsboro;
            columnHeadersStyle.Font = font;
            columnHeadersStyle.ForeColor = SystemColors.ControlText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewReport.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dataGridViewReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Control;
            defaultCellStyle.Font = font;
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Control;
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            this.dataGridViewReport.DefaultCellStyle = defaultCellStyle;
            this.dataGridViewReport.Dock = DockStyle.Fill;
            this.dataGridViewReport.EnableHeadersVisualStyles = false;
            this.dataGridViewReport.GridColor = Color.FromArgb(160, 160, 160);
            this.dataGridViewReport.Name = "dataGridViewReport";
            this.dataGridViewReport.ReadOnly = true;
            this.dataGridViewReport.RowHeadersVisible = false;
            this.dataGridViewReport.TabIndex = 1;
            // DialogBoxHistogramReport
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 400);
            // The grid is added first so it fills the space the docked panels leave.
            this.Controls.Add(this.dataGridViewReport);
            this.Controls.Add(this.panelTotals);
            this.Controls.Add(this.panelButtons);
            this.Font = font;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBoxHistogramReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Simulation report";
            this.panelTotals.ResumeLayout(false);
            this.panelTotals.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
