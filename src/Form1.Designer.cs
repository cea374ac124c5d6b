namespace PELLARIA
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.groupBoxGeometry = new System.Windows.Forms.GroupBox();
            this.labelDetectorSourceDistanceY = new System.Windows.Forms.Label();
            this.textBoxDetectorSourceDistanceY = new System.Windows.Forms.TextBox();
            this.labelCrystalDiameter = new System.Windows.Forms.Label();
            this.textBoxCrystalDiameter = new System.Windows.Forms.TextBox();
            this.labelCrystalHeight = new System.Windows.Forms.Label();
            this.textBoxCrystalHeight = new System.Windows.Forms.TextBox();
            this.labelTopAluminumThickness = new System.Windows.Forms.Label();
            this.textBoxTopAluminumThickness = new System.Windows.Forms.TextBox();
            this.labelSourceDiameter = new System.Windows.Forms.Label();
            this.textBoxSourceDiameter = new System.Windows.Forms.TextBox();
            this.groupBoxMaterials = new System.Windows.Forms.GroupBox();
            this.labelMaterialCasing = new System.Windows.Forms.Label();
            this.comboBoxMaterialCasing = new System.Windows.Forms.ComboBox();
            this.buttonResetCasing = new System.Windows.Forms.Button();
            this.labelMaterialCrystal = new System.Windows.Forms.Label();
            this.comboBoxMaterialCrystal = new System.Windows.Forms.ComboBox();
            this.buttonResetCrystal = new System.Windows.Forms.Button();
            this.groupBoxRadionuclides = new System.Windows.Forms.GroupBox();
            this.dataGridViewPhotonEmission = new System.Windows.Forms.DataGridView();
            this.groupBoxGEB = new System.Windows.Forms.GroupBox();
            this.comboBoxGEB = new System.Windows.Forms.ComboBox();
            this.labelGEB_a = new System.Windows.Forms.Label();
            this.textBoxGEB_a = new System.Windows.Forms.TextBox();
            this.labelGEB_b = new System.Windows.Forms.Label();
            this.textBoxGEB_b = new System.Windows.Forms.TextBox();
            this.labelGEB_c = new System.Windows.Forms.Label();
            this.textBoxGEB_c = new System.Windows.Forms.TextBox();
            this.buttonPulseHeight = new System.Windows.Forms.Button();
            this.buttonParticleDisplay = new System.Windows.Forms.Button();
            this.buttonInformation = new System.Windows.Forms.Button();
            this.groupBoxGeometry.SuspendLayout();
            this.groupBoxMaterials.SuspendLayout();
            this.groupBoxRadionuclides.SuspendLayout();
            this.groupBoxGEB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhotonEmission)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Text = "P-TReCK-OBDAVIO";
            this.labelTitle.Name = "labelTitle";
            // 
            // groupBoxGeometry
            // 
            this.groupBoxGeometry.Location = new System.Drawing.Point(12, 50);
            this.groupBoxGeometry.Size = new System.Drawing.Size(380, 200);
            this.groupBoxGeometry.Text = "Geometry (cm)";
            this.groupBoxGeometry.Name = "groupBoxGeometry";
            this.groupBoxGeometry.Controls.Add(this.labelDetectorSourceDistanceY);
            this.groupBoxGeometry.Controls.Add(this.textBoxDetectorSourceDistanceY);
            this.groupBoxGeometry.Controls.Add(this.labelCrystalDiameter);
            this.groupBoxGeometry.Controls.Add(this.textBoxCrystalDiameter);
            this.groupBoxGeometry.Controls.Add(this.labelCrystalHeight);
            this.groupBoxGeometry.Controls.Add(this.textBoxCrystalHeight);
            this.groupBoxGeometry.Controls.Add(this.labelTopAluminumThickness);
            this.groupBoxGeometry.Controls.Add(this.textBoxTopAluminumThickness);
            this.groupBoxGeometry.Controls.Add(this.labelSourceDiameter);
            this.groupBoxGeometry.Controls.Add(this.textBoxSourceDiameter);
            // 
            // labelDetectorSourceDistanceY
            // 
            this.labelDetectorSourceDistanceY.AutoSize = true;
            this.labelDetectorSourceDistanceY.Location = new System.Drawing.Point(10, 31);
            this.labelDetectorSourceDistanceY.Text = "Source to detector distance";
            this.labelDetectorSourceDistanceY.Name = "labelDetectorSourceDistanceY";
            // 
            // textBoxDetectorSourceDistanceY
            // 
            this.textBoxDetectorSourceDistanceY.Location = new System.Drawing.Point(260, 28);
            this.textBoxDetectorSourceDistanceY.Size = new System.Drawing.Size(100, 23);
            this.textBoxDetectorSourceDistanceY.Text = "10";
            this.textBoxDetectorSourceDistanceY.Name = "textBoxDetectorSourceDistanceY";
            this.textBoxDetectorSourceDistanceY.TabIndex = 0;
            this.textBoxDetectorSourceDistanceY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGeometry_KeyPress);
            // 
            // labelCrystalDiameter
            // 
            this.labelCrystalDiameter.AutoSize = true;
            this.labelCrystalDiameter.Location = new System.Drawing.Point(10, 64);
            this.labelCrystalDiameter.Text = "Crystal diameter";
            this.labelCrystalDiameter.Name = "labelCrystalDiameter";
            // 
            // textBoxCrystalDiameter
            // 
            this.textBoxCrystalDiameter.Location = new System.Drawing.Point(260, 61);
            this.textBoxCrystalDiameter.Size = new System.Drawing.Size(100, 23);
            this.textBoxCrystalDiameter.Text = "7.62";
            this.textBoxCrystalDiameter.Name = "textBoxCrystalDiameter";
            this.textBoxCrystalDiameter.TabIndex = 1;
            this.textBoxCrystalDiameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGeometry_KeyPress);
            // 
            // labelCrystalHeight
            // 
            this.labelCrystalHeight.AutoSize = true;
            this.labelCrystalHeight.Location = new System.Drawing.Point(10, 97);
            this.labelCrystalHeight.Text = "Crystal height";
            this.labelCrystalHeight.Name = "labelCrystalHeight";
            // 
            // textBoxCrystalHeight
            // 
            this.textBoxCrystalHeight.Location = new System.Drawing.Point(260, 94);
            this.textBoxCrystalHeight.Size = new System.Drawing.Size(100, 23);
            this.textBoxCrystalHeight.Text = "7.62";
            this.textBoxCrystalHeight.Name = "textBoxCrystalHeight";
            this.textBoxCrystalHeight.TabIndex = 2;
            this.textBoxCrystalHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGeometry_KeyPress);
            // 
            // labelTopAluminumThickness
            // 
            this.labelTopAluminumThickness.AutoSize = true;
            this.labelTopAluminumThickness.Location = new System.Drawing.Point(10, 130);
            this.labelTopAluminumThickness.Text = "Front layer thickness";
            this.labelTopAluminumThickness.Name = "labelTopAluminumThickness";
            // 
            // textBoxTopAluminumThickness
            // 
            this.textBoxTopAluminumThickness.Location = new System.Drawing.Point(260, 127);
            this.textBoxTopAluminumThickness.Size = new System.Drawing.Size(100, 23);
            this.textBoxTopAluminumThickness.Text = "0.1";
            this.textBoxTopAluminumThickness.Name = "textBoxTopAluminumThickness";
            this.textBoxTopAluminumThickness.TabIndex = 3;
            this.textBoxTopAluminumThickness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGeometry_KeyPress);
            // 
            // labelSourceDiameter
            // 
            this.labelSourceDiameter.AutoSize = true;
            this.labelSourceDiameter.Location = new System.Drawing.Point(10, 163);
            this.labelSourceDiameter.Text = "Source diameter";
            this.labelSourceDiameter.Name = "labelSourceDiameter";
            // 
            // textBoxSourceDiameter
            // 
            this.textBoxSourceDiameter.Location = new System.Drawing.Point(260, 160);
            this.textBoxSourceDiameter.Size = new System.Drawing.Size(100, 23);
            this.textBoxSourceDiameter.Text = "0.5";
            this.textBoxSourceDiameter.Name = "textBoxSourceDiameter";
            this.textBoxSourceDiameter.TabIndex = 4;
            this.textBoxSourceDiameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGeometry_KeyPress);
            // 
            // groupBoxMaterials
            // 
            this.groupBoxMaterials.Location = new System.Drawing.Point(404, 50);
            this.groupBoxMaterials.Size = new System.Drawing.Size(384, 200);
            this.groupBoxMaterials.Text = "Materials";
            this.groupBoxMaterials.Name = "groupBoxMaterials";
            this.groupBoxMaterials.Controls.Add(this.labelMaterialCasing);
            this.groupBoxMaterials.Controls.Add(this.comboBoxMaterialCasing);
            this.groupBoxMaterials.Controls.Add(this.buttonResetCasing);
            this.groupBoxMaterials.Controls.Add(this.labelMaterialCrystal);
            this.groupBoxMaterials.Controls.Add(this.comboBoxMaterialCrystal);
            this.groupBoxMaterials.Controls.Add(this.buttonResetCrystal);
            // 
            // labelMaterialCasing
            // 
            this.labelMaterialCasing.AutoSize = true;
            this.labelMaterialCasing.Location = new System.Drawing.Point(10, 28);
            this.labelMaterialCasing.Text = "Front layer (casing)";
            this.labelMaterialCasing.Name = "labelMaterialCasing";
            // 
            // comboBoxMaterialCasing
            // 
            this.comboBoxMaterialCasing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterialCasing.Location = new System.Drawing.Point(10, 50);
            this.comboBoxMaterialCasing.Size = new System.Drawing.Size(280, 24);
            this.comboBoxMaterialCasing.Name = "comboBoxMaterialCasing";
            this.comboBoxMaterialCasing.TabIndex = 5;
            this.comboBoxMaterialCasing.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterialCasing_SelectedIndexChanged);
            // 
            // buttonResetCasing
            // 
            this.buttonResetCasing.Location = new System.Drawing.Point(296, 49);
            this.buttonResetCasing.Size = new System.Drawing.Size(78, 26);
            this.buttonResetCasing.Text = "Reset";
            this.buttonResetCasing.UseVisualStyleBackColor = true;
            this.buttonResetCasing.Name = "buttonResetCasing";
            this.buttonResetCasing.TabIndex = 6;
            this.buttonResetCasing.Click += new System.EventHandler(this.buttonResetCasing_Click);
            // 
            // labelMaterialCrystal
            // 
            this.labelMaterialCrystal.AutoSize = true;
            this.labelMaterialCrystal.Location = new System.Drawing.Point(10, 108);
            this.labelMaterialCrystal.Text = "Crystal";
            this.labelMaterialCrystal.Name = "labelMaterialCrystal";
            // 
            // comboBoxMaterialCrystal
            // 
            this.comboBoxMaterialCrystal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterialCrystal.Location = new System.Drawing.Point(10, 130);
            this.comboBoxMaterialCrystal.Size = new System.Drawing.Size(280, 24);
            this.comboBoxMaterialCrystal.Name = "comboBoxMaterialCrystal";
            this.comboBoxMaterialCrystal.TabIndex = 7;
            this.comboBoxMaterialCrystal.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterialCrystal_SelectedIndexChanged);
            // 
            // buttonResetCrystal
            // 
            this.buttonResetCrystal.Location = new System.Drawing.Point(296, 129);
            this.buttonResetCrystal.Size = new System.Drawing.Size(78, 26);
            this.buttonResetCrystal.Text = "Reset";
            this.buttonResetCrystal.UseVisualStyleBackColor = true;
            this.buttonResetCrystal.Name = "buttonResetCrystal";
            this.buttonResetCrystal.TabIndex = 8;
            this.buttonResetCrystal.Click += new System.EventHandler(this.buttonResetCrystal_Click);
            // 
            // groupBoxRadionuclides
            // 
            this.groupBoxRadionuclides.Location = new System.Drawing.Point(12, 260);
            this.groupBoxRadionuclides.Size = new System.Drawing.Size(460, 280);
            this.groupBoxRadionuclides.Text = "Radionuclides";
            this.groupBoxRadionuclides.Name = "groupBoxRadionuclides";
            this.groupBoxRadionuclides.Controls.Add(this.dataGridViewPhotonEmission);
            // 
            // dataGridViewPhotonEmission
            // 
            this.dataGridViewPhotonEmission.AllowUserToAddRows = false;
            this.dataGridViewPhotonEmission.AllowUserToResizeRows = false;
            this.dataGridViewPhotonEmission.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPhotonEmission.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPhotonEmission.Location = new System.Drawing.Point(10, 25);
            this.dataGridViewPhotonEmission.RowHeadersVisible = false;
            this.dataGridViewPhotonEmission.Size = new System.Drawing.Size(440, 245);
            this.dataGridViewPhotonEmission.Name = "dataGridViewPhotonEmission";
            this.dataGridViewPhotonEmission.TabIndex = 9;
            // 
            // groupBoxGEB
            // 
            this.groupBoxGEB.Location = new System.Drawing.Point(484, 260);
            this.groupBoxGEB.Size = new System.Drawing.Size(304, 110);
            this.groupBoxGEB.Text = "Energy broadening (GEB), E and FWHM in MeV";
            this.groupBoxGEB.Name = "groupBoxGEB";
            this.groupBoxGEB.Controls.Add(this.comboBoxGEB);
            this.groupBoxGEB.Controls.Add(this.labelGEB_a);
            this.groupBoxGEB.Controls.Add(this.textBoxGEB_a);
            this.groupBoxGEB.Controls.Add(this.labelGEB_b);
            this.groupBoxGEB.Controls.Add(this.textBoxGEB_b);
            this.groupBoxGEB.Controls.Add(this.labelGEB_c);
            this.groupBoxGEB.Controls.Add(this.textBoxGEB_c);
            // 
            // comboBoxGEB
            // 
            this.comboBoxGEB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGEB.DropDownWidth = 360;
            this.comboBoxGEB.Location = new System.Drawing.Point(10, 28);
            this.comboBoxGEB.Size = new System.Drawing.Size(284, 24);
            this.comboBoxGEB.Name = "comboBoxGEB";
            this.comboBoxGEB.TabIndex = 10;
            // 
            // labelGEB_a
            // 
            this.labelGEB_a.AutoSize = true;
            this.labelGEB_a.Location = new System.Drawing.Point(10, 72);
            this.labelGEB_a.Text = "a";
            this.labelGEB_a.Name = "labelGEB_a";
            // 
            // textBoxGEB_a
            // 
            this.textBoxGEB_a.Location = new System.Drawing.Point(28, 69);
            this.textBoxGEB_a.Size = new System.Drawing.Size(68, 23);
            this.textBoxGEB_a.Text = "0";
            this.textBoxGEB_a.Name = "textBoxGEB_a";
            this.textBoxGEB_a.TabIndex = 11;
            this.textBoxGEB_a.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGEB_KeyPress);
            // 
            // labelGEB_b
            // 
            this.labelGEB_b.AutoSize = true;
            this.labelGEB_b.Location = new System.Drawing.Point(106, 72);
            this.labelGEB_b.Text = "b";
            this.labelGEB_b.Name = "labelGEB_b";
            // 
            // textBoxGEB_b
            // 
            this.textBoxGEB_b.Location = new System.Drawing.Point(124, 69);
            this.textBoxGEB_b.Size = new System.Drawing.Size(68, 23);
            this.textBoxGEB_b.Text = "0";
            this.textBoxGEB_b.Name = "textBoxGEB_b";
            this.textBoxGEB_b.TabIndex = 12;
            this.textBoxGEB_b.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGEB_KeyPress);
            // 
            // labelGEB_c
            // 
            this.labelGEB_c.AutoSize = true;
            this.labelGEB_c.Location = new System.Drawing.Point(202, 72);
            this.labelGEB_c.Text = "c";
            this.labelGEB_c.Name = "labelGEB_c";
            // 
            // textBoxGEB_c
            // 
            this.textBoxGEB_c.Location = new System.Drawing.Point(220, 69);
            this.textBoxGEB_c.Size = new System.Drawing.Size(68, 23);
            this.textBoxGEB_c.Text = "0";
            this.textBoxGEB_c.Name = "textBoxGEB_c";
            this.textBoxGEB_c.TabIndex = 13;
            this.textBoxGEB_c.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGEB_KeyPress);
            // 
            // buttonPulseHeight
            // 
            this.buttonPulseHeight.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPulseHeight.Location = new System.Drawing.Point(484, 384);
            this.buttonPulseHeight.Size = new System.Drawing.Size(304, 44);
            this.buttonPulseHeight.Text = "Pulse height spectrum";
            this.buttonPulseHeight.UseVisualStyleBackColor = true;
            this.buttonPulseHeight.Name = "buttonPulseHeight";
            this.buttonPulseHeight.TabIndex = 14;
            this.buttonPulseHeight.Click += new System.EventHandler(this.buttonPulseHeight_Click);
            // 
            // buttonParticleDisplay
            // 
            this.buttonParticleDisplay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonParticleDisplay.Location = new System.Drawing.Point(484, 438);
            this.buttonParticleDisplay.Size = new System.Drawing.Size(304, 44);
            this.buttonParticleDisplay.Text = "Particle display";
            this.buttonParticleDisplay.UseVisualStyleBackColor = true;
            this.buttonParticleDisplay.Name = "buttonParticleDisplay";
            this.buttonParticleDisplay.TabIndex = 15;
            this.buttonParticleDisplay.Click += new System.EventHandler(this.buttonParticleDisplay_Click);
            // 
            // buttonInformation
            // 
            this.buttonInformation.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonInformation.Location = new System.Drawing.Point(484, 492);
            this.buttonInformation.Size = new System.Drawing.Size(304, 34);
            this.buttonInformation.Text = "Information";
            this.buttonInformation.UseVisualStyleBackColor = true;
            this.buttonInformation.Name = "buttonInformation";
            this.buttonInformation.TabIndex = 16;
            this.buttonInformation.Click += new System.EventHandler(this.buttonInformation_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 552);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBoxGeometry);
            this.Controls.Add(this.groupBoxMaterials);
            this.Controls.Add(this.groupBoxRadionuclides);
            this.Controls.Add(this.groupBoxGEB);
            this.Controls.Add(this.buttonPulseHeight);
            this.Controls.Add(this.buttonParticleDisplay);
            this.Controls.Add(this.buttonInformation);
            this.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "P-TReCK-OBDAVIO";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBoxGeometry.ResumeLayout(false);
            this.groupBoxGeometry.PerformLayout();
            this.groupBoxMaterials.ResumeLayout(false);
            this.groupBoxMaterials.PerformLayout();
            this.groupBoxRadionuclides.ResumeLayout(false);
            this.groupBoxRadionuclides.PerformLayout();
            this.groupBoxGEB.ResumeLayout(false);
            this.groupBoxGEB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhotonEmission)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.GroupBox groupBoxGeometry;
        private System.Windows.Forms.Label labelDetectorSourceDistanceY;
        private System.Windows.Forms.TextBox textBoxDetectorSourceDistanceY;
        private System.Windows.Forms.Label labelCrystalDiameter;
        private System.Windows.Forms.TextBox textBoxCrystalDiameter;
        private System.Windows.Forms.Label labelCrystalHeight;
        private System.Windows.Forms.TextBox textBoxCrystalHeight;
        private System.Windows.Forms.Label labelTopAluminumThickness;
        private System.Windows.Forms.TextBox textBoxTopAluminumThickness;
        private System.Windows.Forms.Label labelSourceDiameter;
        private System.Windows.Forms.TextBox textBoxSourceDiameter;
        private System.Windows.Forms.GroupBox groupBoxMaterials;
        private System.Windows.Forms.Label labelMaterialCasing;
        private System.Windows.Forms.ComboBox comboBoxMaterialCasing;
        private System.Windows.Forms.Button buttonResetCasing;
        private System.Windows.Forms.Label labelMaterialCrystal;
        private System.Windows.Forms.ComboBox comboBoxMaterialCrystal;
        private System.Windows.Forms.Button buttonResetCrystal;
        private System.Windows.Forms.GroupBox groupBoxRadionuclides;
        private System.Windows.Forms.DataGridView dataGridViewPhotonEmission;
        private System.Windows.Forms.GroupBox groupBoxGEB;
        private System.Windows.Forms.ComboBox comboBoxGEB;
        private System.Windows.Forms.Label labelGEB_a;
        private System.Windows.Forms.TextBox textBoxGEB_a;
        private System.Windows.Forms.Label labelGEB_b;
        private System.Windows.Forms.TextBox textBoxGEB_b;
        private System.Windows.Forms.Label labelGEB_c;
        private System.Windows.Forms.TextBox textBoxGEB_c;
        private System.Windows.Forms.Button buttonPulseHeight;
        private System.Windows.Forms.Button buttonParticleDisplay;
        private System.Windows.Forms.Button buttonInformation;
    }
}
