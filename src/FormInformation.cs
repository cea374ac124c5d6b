/*
 * Modal dialog showing the software line taken from the report header and a fixed description;
 * Close returns OK and also answers the Enter key.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PELLARIA
{
    /// <summary>
    /// Information dialog: the program's name and version, as the exported reports give them, and
    /// what the program does.
    /// </summary>
    public class FormInformation : Form
    {
        private Label labelSoftware;
        private Label labelDescription;
        private Button buttonClose;

        public FormInformation()
        {
            // The label text is set after InitializeComponent, since the label exists only from
            // then on.
            InitializeComponent();

            // The second line of the report header names the software and its version
            labelSoftware.Text = MyMethodsSystem.ExportSoftwareHeader("").Split('\n')[1];
        }

        private void InitializeComponent()
        {
            this.labelSoftware = new Label();
            this.labelDescription = new Label();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // labelSoftware
            // 
            this.labelSoftware.AutoSize = true;
            this.labelSoftware.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelSoftware.Location = new Point(12, 15);
            this.labelSoftware.Name = "labelSoftware";
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new Point(12, 45);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(420, 40);
            this.labelDescription.Text = "Monte Carlo simulation of gamma-ray spectrometry with a scintillation detector.";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new Point(342, 95);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(90, 30);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FormInformation
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 137);
            this.Controls.Add(this.labelSoftware);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonClose);
            this.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInformation";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
