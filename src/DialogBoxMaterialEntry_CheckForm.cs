/*
 * Shows the elemental breakdown of a custom casing or crystal material in a read-only dialog. On
 * Load it reads shared static state: the material name and density from MyMethodsMaterial, and
 * per-element atom and weight fractions from MyMethodsChemicalParse. It then sizes the grid to fit
 * its rows, up to a height limit. The copy button puts every cell, with headers, on the clipboard.
 * That static state must be filled before the form is shown, because the form reads it only once,
 * when it loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;

namespace PELLARIA
{
    public class DialogBoxMaterialEntry_CheckForm : Form
    {
        private IContainer components;
        private Panel panel1;
        private Label labelDensity;
        private Label labelName;
        private DataGridView dataGridViewComposition;
        private Button buttonCopy;

        public DialogBoxMaterialEntry_CheckForm()
        {
            InitializeComponent();
        }

        private void DialogBoxMaterialEntry_CheckForm_Load(object sender, EventArgs e)
        {
            ChangeName();
            BindCompositionToDataGridView(dataGridViewComposition);
            // 230 is the tallest the grid may grow before it switches to a vertical scrollbar.
            ResizeDGV_ScrollVertical(dataGridViewComposition, 230);
        }

        private void ChangeName()
        {
            // The flag picks which material is shown: the casing when false, the crystal when
            // true; each branch reads its own name and density.
            if (MyMethodsMaterial.isEnterMaterialForCrystal == false)
            {
                labelName.Text = "Name: " + MyMethodsMaterial.name_Casing_custom;
                labelDensity.Text = "Density: " + MyMethodsMaterial.Material_CustomCasing.Density.ToString() + " g/cc";
            }
            else
            {
                labelName.Text = "Name: " + MyMethodsMaterial.name_Crystal_custom;
                labelDensity.Text = "Density: " + MyMethodsMaterial.Material_CustomCrystal.Density.ToString() + " g/cc";
            }              
        }

        public static void BindCompositionToDataGridView(DataGridView dataGridViewExtract)
        {
            using (DataTable dataTableElement = new DataTable())
            {
                dataTableElement.Columns.Add("Atomic Number Z", typeof(int));
                dataTableElement.Columns.Add("Element", typeof(string));
                dataTableElement.Columns.Add("Atom Fraction", typeof(string));
                dataTableElement.Columns.Add("Weight Fraction", typeof(string));

                // Every element index in Zi is visited, so Entry and EntryWt must be at least as
                // long as Zi; only elements with a nonzero atom fraction get a row.
                for (int i = 0; i < MyConstantsElements.Zi.Length; i++)
                {
                    if (MyMethodsChemicalParse.Entry[i] != 0)
                    {
                        // Fractions are stored as fixed eight-decimal strings, so 0.5 shows as
                        // 0.50000000.
                        dataTableElement.Rows.Add(MyConstantsElements.Zi[i],
                            MyConstantsElements.Z_symbol[i] + " (" + MyConstantsElements.Z_name[i] + ")",
                            MyMethodsChemicalParse.Entry[i].ToString("0.00000000"),
                            MyMethodsChemicalParse.EntryWt[i].ToString("0.00000000"));
                    }
                }

                dataGridViewExtract.DataSource = dataTableElement;

                // The four columns match the four added to the table above.
                for (int i = 0; i < 4; i++)
                {
                    dataGridViewExtract.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;  //disable sorting
                }
            }
        }

        public static void ResizeDGV_ScrollVertical(DataGridView dataGridViewExtract, int maxHeight)
        {
            // Every row and column counts, whether visible or not. They are added one by one, since
            // Mono's GetRowsHeight and GetColumnsWidth give 0 for DataGridViewElementStates.None.
            int totalHeight = dataGridViewExtract.Rows.Cast<DataGridViewRow>().Sum(row => row.Height) +
                              dataGridViewExtract.ColumnHeadersHeight;
            int totalWidth = dataGridViewExtract.Columns.Cast<DataGridViewColumn>().Sum(column => column.Width);

            // Example: ten 22-pixel rows plus a 30-pixel header give 250 > 230, so the height is
            // capped at 230 and the grid scrolls; at 230 or less the grid fits its content exactly
            // and keeps no scrollbars.
            if (totalHeight > maxHeight)
            {
                // The extra 17 pixels leave room for the vertical scrollbar beside the columns.
                dataGridViewExtract.ClientSize = new System.Drawing.Size(totalWidth + 17, maxHeight);
                dataGridViewExtract.ScrollBars = ScrollBars.Vertical;
            }
            else
                dataGridViewExtract.ClientSize = new System.Drawing.Size(totalWidth, totalHeight);
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            try
            {
                ExportTableToClipboard(dataGridViewComposition);
                MessageBox.Show("Copied to clipboard");
            }
            catch (Exception ex)
            {
                // Clipboard failures raised during the export end up here and are reported, not
                // rethrown.
                MessageBox.Show("The table could not be copied to the clipboard: " + ex.Message, "Copy Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ExportTableToClipboard(DataGridView dataGridViewCopy)
        {
            // MultiSelect must be on for SelectAll to take every cell; ClearSelection afterwards
            // removes the highlight once the content has been copied.
            dataGridViewCopy.MultiSelect = true;
            dataGridViewCopy.SelectAll();
            dataGridViewCopy.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            Clipboard.SetDataObject(dataGridViewCopy.GetClipboardContent());
            dataGridViewCopy.ClearSelection();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.buttonCopy = new Button();
            this.labelDensity = new Label();
            this.labelName = new Label();
            this.dataGridViewComposition = new DataGridView();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewComposition)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonCopy);
            this.panel1.Controls.Add(this.labelDensity);
            this.panel1.Controls.Add(this.labelName);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(469, 71);
            this.panel1.TabIndex = 1;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new Point(367, 9);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(90, 50);
            this.buttonCopy.TabIndex = 2;
            this.buttonCopy.Text = "Table to\r\nclipboard";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
            // 
            // labelDensity
            // 
            this.labelDensity.AutoSize = true;
            this.labelDensity.Location = new Point(12, 35);
            this.labelDensity.Name = "labelDensity";
            this.labelDensity.Size = new Size(128, 17);
            this.labelDensity.TabIndex = 1;
            this.labelDensity.Text = "Density: 1.000 g/cc";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 9);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(77, 17);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "MyMaterial";
            // 
            // dataGridViewComposition
            // 
            this.dataGridViewComposition.AllowUserToAddRows = false;
            this.dataGridViewComposition.AllowUserToDeleteRows = false;
            this.dataGridViewComposition.AllowUserToResizeColumns = false;
            this.dataGridViewComposition.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = SystemColors.Control;
            alternatingRowsStyle.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            alternatingRowsStyle.ForeColor = SystemColors.ControlText;
            alternatingRowsStyle.SelectionBackColor = SystemColors.Control;
            alternatingRowsStyle.SelectionForeColor = SystemColors.ControlText;
            this.dataGridViewComposition.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dataGridViewComposition.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewComposition.BackgroundColor = SystemColors.Control;
            this.dataGridViewComposition.BorderStyle = BorderStyle.None;
            this.dataGridViewComposition.CellBorderStyle = DataGridViewCellBorderStyle.SunkenHorizontal;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            columnHeadersStyle.BackColor = Color.Gainsboro;
            columnHeadersStyle.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = SystemColors.ControlText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComposition.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dataGridViewComposition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Control;
            defaultCellStyle.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Control;
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewComposition.DefaultCellStyle = defaultCellStyle;
            this.dataGridViewComposition.EnableHeadersVisualStyles = false;
            this.dataGridViewComposition.GridColor = Color.FromArgb(160, 160, 160);
            this.dataGridViewComposition.Location = new Point(12, 80);
            this.dataGridViewComposition.Name = "dataGridViewComposition";
            this.dataGridViewComposition.ReadOnly = true;
            this.dataGridViewComposition.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridViewComposition.RowHeadersVisible = false;
            rowsStyle.BackColor = SystemColors.Control;
            rowsStyle.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowsStyle.ForeColor = SystemColors.ControlText;
            this.dataGridViewComposition.RowsDefaultCellStyle = rowsStyle;
            this.dataGridViewComposition.ScrollBars = ScrollBars.None;
            this.dataGridViewComposition.ShowCellErrors = false;
            this.dataGridViewComposition.ShowCellToolTips = false;
            this.dataGridViewComposition.ShowEditingIcon = false;
            this.dataGridViewComposition.ShowRowErrors = false;
            this.dataGridViewComposition.Size = new Size(450, 234);
            this.dataGridViewComposition.TabIndex = 4;
            // 
            // DialogBoxMaterialEntry_CheckForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(469, 316);
            this.Controls.Add(this.dataGridViewComposition);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBoxMaterialEntry_CheckForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Check composition";
            this.Load += new EventHandler(this.DialogBoxMaterialEntry_CheckForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewComposition)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
