namespace PELLARIA
{
    partial class FormParticleDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonApplyAxisLimits = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxYAxisMax = new System.Windows.Forms.TextBox();
            this.textBoxYAxisMin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxXAxisMax = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxXAxisMin = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonPlane_XZ = new System.Windows.Forms.RadioButton();
            this.radioButtonPlane_XY = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxSourceVector = new System.Windows.Forms.CheckBox();
            this.checkBoxPhotoelectric = new System.Windows.Forms.CheckBox();
            this.checkBoxCompton = new System.Windows.Forms.CheckBox();
            this.checkBoxAnnihilation = new System.Windows.Forms.CheckBox();
            this.checkBoxUnscattered = new System.Windows.Forms.CheckBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxParticleDisplayNPS = new System.Windows.Forms.TextBox();
            this.buttonPlot = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelPhotonConterTotal = new System.Windows.Forms.Label();
            this.chartParticleDisplay = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.backgroundWorkerParticleDisplay = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartParticleDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.textBoxParticleDisplayNPS);
            this.panel1.Controls.Add(this.buttonPlot);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 711);
            this.panel1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonApplyAxisLimits);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBoxYAxisMax);
            this.groupBox3.Controls.Add(this.textBoxYAxisMin);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.textBoxXAxisMax);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.textBoxXAxisMin);
            this.groupBox3.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(16, 367);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(184, 142);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Axis";
            // 
            // buttonApplyAxisLimits
            // 
            this.buttonApplyAxisLimits.Location = new System.Drawing.Point(61, 90);
            this.buttonApplyAxisLimits.Name = "buttonApplyAxisLimits";
            this.buttonApplyAxisLimits.Size = new System.Drawing.Size(102, 28);
            this.buttonApplyAxisLimits.TabIndex = 25;
            this.buttonApplyAxisLimits.Text = "Apply";
            this.buttonApplyAxisLimits.UseVisualStyleBackColor = true;
            this.buttonApplyAxisLimits.Click += new System.EventHandler(this.buttonApplyAxisLimits_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(107, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 17);
            this.label4.TabIndex = 24;
            this.label4.Text = "-";
            // 
            // textBoxYAxisMax
            // 
            this.textBoxYAxisMax.Location = new System.Drawing.Point(119, 57);
            this.textBoxYAxisMax.Name = "textBoxYAxisMax";
            this.textBoxYAxisMax.Size = new System.Drawing.Size(44, 23);
            this.textBoxYAxisMax.TabIndex = 23;
            this.textBoxYAxisMax.Text = "5";
            this.textBoxYAxisMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxYAxisMin
            // 
            this.textBoxYAxisMin.Location = new System.Drawing.Point(61, 57);
            this.textBoxYAxisMin.Name = "textBoxYAxisMin";
            this.textBoxYAxisMin.Size = new System.Drawing.Size(44, 23);
            this.textBoxYAxisMin.TabIndex = 22;
            this.textBoxYAxisMin.Text = "-5";
            this.textBoxYAxisMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 17);
            this.label3.TabIndex = 21;
            this.label3.Text = "Y-axis";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(107, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 17);
            this.label2.TabIndex = 20;
            this.label2.Text = "-";
            // 
            // textBoxXAxisMax
            // 
            this.textBoxXAxisMax.Location = new System.Drawing.Point(119, 27);
            this.textBoxXAxisMax.Name = "textBoxXAxisMax";
            this.textBoxXAxisMax.Size = new System.Drawing.Size(44, 23);
            this.textBoxXAxisMax.TabIndex = 19;
            this.textBoxXAxisMax.Text = "5";
            this.textBoxXAxisMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 18;
            this.label1.Text = "X-axis";
            // 
            // textBoxXAxisMin
            // 
            this.textBoxXAxisMin.Location = new System.Drawing.Point(61, 27);
            this.textBoxXAxisMin.Name = "textBoxXAxisMin";
            this.textBoxXAxisMin.Size = new System.Drawing.Size(44, 23);
            this.textBoxXAxisMin.TabIndex = 0;
            this.textBoxXAxisMin.Text = "-5";
            this.textBoxXAxisMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonPlane_XZ);
            this.groupBox2.Controls.Add(this.radioButtonPlane_XY);
            this.groupBox2.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(16, 66);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(184, 93);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Plane";
            // 
            // radioButtonPlane_XZ
            // 
            this.radioButtonPlane_XZ.AutoSize = true;
            this.radioButtonPlane_XZ.Location = new System.Drawing.Point(16, 51);
            this.radioButtonPlane_XZ.Name = "radioButtonPlane_XZ";
            this.radioButtonPlane_XZ.Size = new System.Drawing.Size(40, 21);
            this.radioButtonPlane_XZ.TabIndex = 17;
            this.radioButtonPlane_XZ.Text = "XZ";
            this.radioButtonPlane_XZ.UseVisualStyleBackColor = true;
            // 
            // radioButtonPlane_XY
            // 
            this.radioButtonPlane_XY.AutoSize = true;
            this.radioButtonPlane_XY.Checked = true;
            this.radioButtonPlane_XY.Location = new System.Drawing.Point(16, 25);
            this.radioButtonPlane_XY.Name = "radioButtonPlane_XY";
            this.radioButtonPlane_XY.Size = new System.Drawing.Size(41, 21);
            this.radioButtonPlane_XY.TabIndex = 16;
            this.radioButtonPlane_XY.TabStop = true;
            this.radioButtonPlane_XY.Text = "XY";
            this.radioButtonPlane_XY.UseVisualStyleBackColor = true;
            this.radioButtonPlane_XY.CheckedChanged += new System.EventHandler(this.radioButtonPlane_XY_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxSourceVector);
            this.groupBox1.Controls.Add(this.checkBoxPhotoelectric);
            this.groupBox1.Controls.Add(this.checkBoxCompton);
            this.groupBox1.Controls.Add(this.checkBoxAnnihilation);
            this.groupBox1.Controls.Add(this.checkBoxUnscattered);
            this.groupBox1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(16, 174);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 178);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display";
            // 
            // checkBoxSourceVector
            // 
            this.checkBoxSourceVector.AutoSize = true;
            this.checkBoxSourceVector.Location = new System.Drawing.Point(16, 29);
            this.checkBoxSourceVector.Name = "checkBoxSourceVector";
            this.checkBoxSourceVector.Size = new System.Drawing.Size(116, 21);
            this.checkBoxSourceVector.TabIndex = 5;
            this.checkBoxSourceVector.Text = "Source vector";
            this.checkBoxSourceVector.UseVisualStyleBackColor = true;
            this.checkBoxSourceVector.CheckedChanged += new System.EventHandler(this.checkBoxSourceVector_CheckedChanged);
            // 
            // checkBoxPhotoelectric
            // 
            this.checkBoxPhotoelectric.AutoSize = true;
            this.checkBoxPhotoelectric.Checked = true;
            this.checkBoxPhotoelectric.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPhotoelectric.Location = new System.Drawing.Point(16, 137);
            this.checkBoxPhotoelectric.Name = "checkBoxPhotoelectric";
            this.checkBoxPhotoelectric.Size = new System.Drawing.Size(113, 21);
            this.checkBoxPhotoelectric.TabIndex = 1;
            this.checkBoxPhotoelectric.Text = "Photoelectric";
            this.checkBoxPhotoelectric.UseVisualStyleBackColor = true;
            this.checkBoxPhotoelectric.CheckedChanged += new System.EventHandler(this.checkBoxPhotoelectric_CheckedChanged);
            // 
            // checkBoxCompton
            // 
            this.checkBoxCompton.AutoSize = true;
            this.checkBoxCompton.Checked = true;
            this.checkBoxCompton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCompton.Location = new System.Drawing.Point(16, 83);
            this.checkBoxCompton.Name = "checkBoxCompton";
            this.checkBoxCompton.Size = new System.Drawing.Size(156, 21);
            this.checkBoxCompton.TabIndex = 4;
            this.checkBoxCompton.Text = "Compton-scattered";
            this.checkBoxCompton.UseVisualStyleBackColor = true;
            this.checkBoxCompton.CheckedChanged += new System.EventHandler(this.checkBoxCompton_CheckedChanged);
            // 
            // checkBoxAnnihilation
            // 
            this.checkBoxAnnihilation.AutoSize = true;
            this.checkBoxAnnihilation.Checked = true;
            this.checkBoxAnnihilation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAnnihilation.Location = new System.Drawing.Point(16, 110);
            this.checkBoxAnnihilation.Name = "checkBoxAnnihilation";
            this.checkBoxAnnihilation.Size = new System.Drawing.Size(103, 21);
            this.checkBoxAnnihilation.TabIndex = 2;
            this.checkBoxAnnihilation.Text = "Annihilation";
            this.checkBoxAnnihilation.UseVisualStyleBackColor = true;
            this.checkBoxAnnihilation.CheckedChanged += new System.EventHandler(this.checkBoxAnnihilation_CheckedChanged);
            // 
            // checkBoxUnscattered
            // 
            this.checkBoxUnscattered.AutoSize = true;
            this.checkBoxUnscattered.Checked = true;
            this.checkBoxUnscattered.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnscattered.Location = new System.Drawing.Point(16, 56);
            this.checkBoxUnscattered.Name = "checkBoxUnscattered";
            this.checkBoxUnscattered.Size = new System.Drawing.Size(104, 21);
            this.checkBoxUnscattered.TabIndex = 3;
            this.checkBoxUnscattered.Text = "Unscattered";
            this.checkBoxUnscattered.UseVisualStyleBackColor = true;
            this.checkBoxUnscattered.CheckedChanged += new System.EventHandler(this.checkBoxUnscattered_CheckedChanged);
            // 
            // buttonClear
            // 
            this.buttonClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonClear.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonClear.FlatAppearance.BorderSize = 0;
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClear.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClear.Location = new System.Drawing.Point(0, 601);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(219, 55);
            this.buttonClear.TabIndex = 13;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(17, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Photons per batch:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxParticleDisplayNPS
            // 
            this.textBoxParticleDisplayNPS.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxParticleDisplayNPS.Location = new System.Drawing.Point(20, 37);
            this.textBoxParticleDisplayNPS.Name = "textBoxParticleDisplayNPS";
            this.textBoxParticleDisplayNPS.Size = new System.Drawing.Size(180, 23);
            this.textBoxParticleDisplayNPS.TabIndex = 1;
            this.textBoxParticleDisplayNPS.Text = "100";
            this.textBoxParticleDisplayNPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxParticleDisplayNPS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxParticleDisplayNPS_KeyPress);
            // 
            // buttonPlot
            // 
            this.buttonPlot.BackColor = System.Drawing.Color.Firebrick;
            this.buttonPlot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPlot.FlatAppearance.BorderSize = 0;
            this.buttonPlot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlot.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlot.ForeColor = System.Drawing.Color.White;
            this.buttonPlot.Location = new System.Drawing.Point(0, 656);
            this.buttonPlot.Name = "buttonPlot";
            this.buttonPlot.Size = new System.Drawing.Size(219, 55);
            this.buttonPlot.TabIndex = 1;
            this.buttonPlot.Text = "Shoot";
            this.buttonPlot.UseVisualStyleBackColor = false;
            this.buttonPlot.Click += new System.EventHandler(this.buttonPlot_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelPhotonConterTotal);
            this.panel2.Controls.Add(this.chartParticleDisplay);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(219, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(715, 711);
            this.panel2.TabIndex = 1;
            // 
            // labelPhotonConterTotal
            // 
            this.labelPhotonConterTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPhotonConterTotal.AutoSize = true;
            this.labelPhotonConterTotal.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPhotonConterTotal.ForeColor = System.Drawing.Color.White;
            this.labelPhotonConterTotal.Location = new System.Drawing.Point(426, 632);
            this.labelPhotonConterTotal.Name = "labelPhotonConterTotal";
            this.labelPhotonConterTotal.Size = new System.Drawing.Size(14, 16);
            this.labelPhotonConterTotal.TabIndex = 15;
            this.labelPhotonConterTotal.Text = "0";
            this.labelPhotonConterTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chartParticleDisplay
            // 
            this.chartParticleDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            chartArea1.Name = "ChartArea1";
            this.chartParticleDisplay.ChartAreas.Add(chartArea1);
            this.chartParticleDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Black;
            legend1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            legend1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.IsTextAutoFit = false;
            legend1.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.SameAsSeriesOrder;
            legend1.Name = "Legend1";
            legend1.Position.Auto = false;
            legend1.Position.Height = 14.3662F;
            legend1.Position.Width = 26.33053F;
            legend1.Position.X = 67.01906F;
            legend1.Position.Y = 7.175399F;
            this.chartParticleDisplay.Legends.Add(legend1);
            this.chartParticleDisplay.Location = new System.Drawing.Point(0, 0);
            this.chartParticleDisplay.Name = "chartParticleDisplay";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series1.Color = System.Drawing.Color.DeepSkyBlue;
            series1.Legend = "Legend1";
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "Photoelectric";
            series1.YValuesPerPoint = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Blue;
            series2.Legend = "Legend1";
            series2.Name = "Annihilation";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Yellow;
            series3.Legend = "Legend1";
            series3.Name = "Compton-scattered";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = System.Drawing.Color.Lime;
            series4.Legend = "Legend1";
            series4.Name = "Unscattered";
            series5.BorderWidth = 2;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = System.Drawing.Color.White;
            series5.IsVisibleInLegend = false;
            series5.Legend = "Legend1";
            series5.Name = "Detector";
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = System.Drawing.Color.Chartreuse;
            series6.Legend = "Legend1";
            series6.Name = "Source vector";
            series7.BorderColor = System.Drawing.Color.Red;
            series7.BorderWidth = 0;
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Color = System.Drawing.Color.White;
            series7.IsVisibleInLegend = false;
            series7.Legend = "Legend1";
            series7.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series7.Name = "Source points";
            this.chartParticleDisplay.Series.Add(series1);
            this.chartParticleDisplay.Series.Add(series2);
            this.chartParticleDisplay.Series.Add(series3);
            this.chartParticleDisplay.Series.Add(series4);
            this.chartParticleDisplay.Series.Add(series5);
            this.chartParticleDisplay.Series.Add(series6);
            this.chartParticleDisplay.Series.Add(series7);
            this.chartParticleDisplay.Size = new System.Drawing.Size(715, 711);
            this.chartParticleDisplay.TabIndex = 0;
            this.chartParticleDisplay.Text = "chart1";
            // 
            // backgroundWorkerParticleDisplay
            // 
            this.backgroundWorkerParticleDisplay.WorkerReportsProgress = true;
            this.backgroundWorkerParticleDisplay.WorkerSupportsCancellation = true;
            this.backgroundWorkerParticleDisplay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerParticleDisplay_DoWork);
            this.backgroundWorkerParticleDisplay.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerParticleDisplay_ProgressChanged);
            this.backgroundWorkerParticleDisplay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerParticleDisplay_RunWorkerCompleted);
            // 
            // FormParticleDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.ClientSize = new System.Drawing.Size(934, 711);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(950, 750);
            this.Name = "FormParticleDisplay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Track Plot";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParticleDisplay_FormClosing);
            this.Load += new System.EventHandler(this.FormParticleDisplay_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartParticleDisplay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartParticleDisplay;
        private System.Windows.Forms.Button buttonPlot;
        private System.ComponentModel.BackgroundWorker backgroundWorkerParticleDisplay;
        private System.Windows.Forms.TextBox textBoxParticleDisplayNPS;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxPhotoelectric;
        private System.Windows.Forms.CheckBox checkBoxCompton;
        private System.Windows.Forms.CheckBox checkBoxUnscattered;
        private System.Windows.Forms.CheckBox checkBoxAnnihilation;
        private System.Windows.Forms.Label labelPhotonConterTotal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonPlane_XZ;
        private System.Windows.Forms.RadioButton radioButtonPlane_XY;
        private System.Windows.Forms.CheckBox checkBoxSourceVector;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxYAxisMax;
        private System.Windows.Forms.TextBox textBoxYAxisMin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxXAxisMax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxXAxisMin;
        private System.Windows.Forms.Button buttonApplyAxisLimits;
    }
}
