/*
 * Collects a name, a density in g/cc and a composition for the custom casing or crystal material,
 * whichever MyMethodsMaterial.isEnterMaterialForCrystal selects. ParseEntry validates the input.
 * On success it leaves the composition in the MyMethodsChemicalParse arrays and the name and
 * density in this form's fields. ApplyEntry parses, writes the result into the custom Material,
 * then sets a new selected Material built from it. Check parses and stores only the name and
 * density, then shows a second dialog. These steps share static state, so a successful ParseEntry
 * must come right before StoreNameAndDensity or the EntryWt copy; otherwise they use an older
 * entry.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace PELLARIA
{
    /// <summary>
    /// Dialog for a custom casing or crystal material, as MyMethodsMaterial.isEnterMaterialForCrystal
    /// says. One instance is shown modally again and again.
    /// </summary>
    public class DialogBoxMaterialEntry : Form
    {
        private Label labelTarget;
        private Label labelName;
        private Label labelDensity;
        private Label labelComposition;
        private Label labelHint;
        private TextBox textBoxName;
        private TextBox textBoxDensity;
        private TextBox textBoxComposition;
        private RadioButton radioButtonCompound;
        private RadioButton radioButtonMixture;
        private Button buttonCheck;
        private Button buttonOK;
        private Button buttonCancel;

        // Name and density of the last entry that parsed without error
        private string parsedName;
        /// <summary>
        /// Read only by StoreNameAndDensity; until a parse succeeds they hold the previous entry's
        /// values.
        /// </summary>
        private double parsedDensity;

        public DialogBoxMaterialEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses and validates one entry. On success it returns null and leaves the composition in
        /// MyMethodsChemicalParse.Entry / EntryWt; otherwise it returns the error text. Blank lines
        /// of the composition are ignored and every line is trimmed. No material is changed here.
        /// </summary>
        public string ParseEntry(string name, string density, string composition, bool isMixture)
        {
            // Null is treated as empty; the trimmed name is what gets stored.
            name = (name ?? "").Trim();
            if (name.Length == 0)
            {
                return "Enter a name for the material.";
            }

            double densityValue;
            try
            {
                // Invariant culture accepts only '.' as the decimal separator, so "2.70" gives 2.7
                // and "2,70" fails and is reported as an invalid density.
                densityValue = Convert.ToDouble((density ?? "").Trim(), CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // Zero sends a parse failure to the positive-number test below, so bad text and
                // non-positive values get the same message.
                densityValue = 0;
            }
            // The negated test also rejects NaN
            if (!(densityValue > 0) || double.IsInfinity(densityValue))
            {
                return "The density must be a positive number in g/cc, e.g. 2.70.";
            }

            // Each of CRLF, LF and CR ends a line, and blank entries are dropped. For example, "
            // MgO 83\r\n\r\nAl 17 " gives the two lines "MgO 83" and "Al 17".
            string[] lines = (composition ?? "").Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None)
                .Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
            // A composition that is empty or all whitespace reaches this point with no lines.
            if (lines.Length == 0)
            {
                return "Enter the composition: one chemical formula for a compound, or one \"formula weight\" line per component for a mixture.";
            }

            if (isMixture)
            {
                try
                {
                    MyMethodsChemicalParse.TextboxMixtureParse(lines);
                }
                catch (Exception ex)
                {
                    // The line name and number are read from MyMethodsChemicalParse, which the
                    // mixture parse leaves set when it throws.
                    string lineName = MyMethodsChemicalParse.error_MixtureEntryLineName;
                    string reason = "The formula or the weight is not valid.";
                    // Causes are tested in order: missing weight (the line splits into fewer than
                    // two parts), unknown element, negative weight, then the general message.
                    if (MyMethodsChemicalParse.LineEntryChop(lineName).Length < 2)
                    {
                        reason = "The weight is missing.";
                    }
                    else if (ex is IndexOutOfRangeException)
                    {
                        reason = "The formula contains a symbol that is not an element (H to Fm).";
                    }
                    // The parser throws a plain Exception only for a negative weight
                    else if (ex.GetType() == typeof(Exception))
                    {
                        reason = "The weight must not be negative.";
                    }
                    return "Line " + MyMethodsChemicalParse.error_MixtureEntryLineNumber + " \"" + lineName + "\": " + reason
                        + "\r\nWrite a chemical formula, a space and a weight on each line, e.g. MgO 83.";
                }
            }
            else
            {
                // Checked before parsing, so "NaI" and "CsI" on two lines get this message rather
                // than a parse error.
                if (lines.Length > 1)
                {
                    return "A compound is one chemical formula on one line. Choose Mixture to enter several components.";
                }
                try
                {
                    MyMethodsChemicalParse.TextboxCompoundParse(lines[0]);
                }
                catch (IndexOutOfRangeException)
                {
                    return "\"" + lines[0] + "\" contains a symbol that is not an element (H to Fm).";
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    return "\"" + lines[0] + "\" is not a valid chemical formula. Write element symbols, each with an optional whole number, e.g. H2O (no brackets, spaces or charges).";
                }
            }

            // Zero amounts everywhere (e.g. "H0" or all weights 0) normalize to NaN
            if (MyMethodsChemicalParse.EntryWt.Any(w => double.IsNaN(w) || double.IsInfinity(w)))
            {
                return "The composition has no element with a positive amount.";
            }

            // Stored only after every check passes, so a failed parse keeps the previous name and
            // density.
            parsedName = name;
            parsedDensity = densityValue;
            return null;
        }

        /// <summary>
        /// The OK work without closing: fills the custom material held by the list (same object) and
        /// makes the selected material a new copy of it under the entered name. Returns null on
        /// success, or the error text with no material changed.
        /// </summary>
        public string ApplyEntry(string name, string density, string composition, bool isMixture)
        {
            // Parses before anything is written, so an error returns with no material changed.
            string error = ParseEntry(name, density, composition, isMixture);
            if (error != null)
            {
                return error;
            }

            // Writes into the shared custom object, so the list entry that holds it shows the new
            // name and density.
            Material custom = StoreNameAndDensity();
            // Weight fractions at index Z-1, as the library loader fills them
            Array.Clear(custom.Composition, 0, custom.Composition.Length);
            // Copies at most the length of the custom array; if EntryWt is shorter, the rest stays
            // zero from the clear above.
            Array.Copy(MyMethodsChemicalParse.EntryWt, custom.Composition, Math.Min(custom.Composition.Length, MyMethodsChemicalParse.EntryWt.Length));

            // A separate object with a cloned array and a new GEB, so later changes to the custom
            // material's composition or GEB object don't reach the selection.
            Material selected = new Material(custom.Composition.Length)
            {
                Name = parsedName,
                Density = custom.Density,
                Composition = (double[])custom.Composition.Clone(),
                Geb = new GEB { a = custom.Geb.a, b = custom.Geb.b, c = custom.Geb.c }
            };

            // The flag is read again here, so it must not change between StoreNameAndDensity and
            // this test, or name and composition go to different targets.
            if (MyMethodsMaterial.isEnterMaterialForCrystal == false)
            {
                MyMethodsMaterial.SelectedCasingMaterial = selected;
            }
            else
            {
                MyMethodsMaterial.SelectedCrystalMaterial = selected;
            }
            return null;
        }

        // Sets the custom name and density of the casing or crystal from the last parsed entry
        private Material StoreNameAndDensity()
        {
            if (MyMethodsMaterial.isEnterMaterialForCrystal == false)
            {
                MyMethodsMaterial.name_Casing_custom = parsedName;
                MyMethodsMaterial.Material_CustomCasing.Density = parsedDensity;
                return MyMethodsMaterial.Material_CustomCasing;
            }
            else
            {
                MyMethodsMaterial.name_Crystal_custom = parsedName;
                MyMethodsMaterial.Material_CustomCrystal.Density = parsedDensity;
                return MyMethodsMaterial.Material_CustomCrystal;
            }
        }

        // The one instance is shown again and again with the flag set just before, so the target
        // is refreshed every time the form becomes visible, not only at Load
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                string target = MyMethodsMaterial.isEnterMaterialForCrystal ? "detector crystal" : "casing (front layer)";
                Text = "Custom material: " + target;
                labelTarget.Text = "Define the material of the " + target + ".";
            }
            base.OnVisibleChanged(e);
        }

        private void ShowError(string text)
        {
            MessageBox.Show(text, "Custom material", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Check stores only the name and density in the custom material; the composition stays in
        /// the MyMethodsChemicalParse arrays and is not copied as OK does.
        /// </summary>
        private void buttonCheck_Click(object sender, EventArgs e)
        {
            string error = ParseEntry(textBoxName.Text, textBoxDensity.Text, textBoxComposition.Text, radioButtonMixture.Checked);
            if (error != null)
            {
                ShowError(error);
                return;
            }
            StoreNameAndDensity();
            // Modal, so this handler waits until that dialog is closed.
            MyControls.DialogBoxFormMaterialEntry_CheckForm.ShowDialog();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // On error the dialog stays open with the input kept, so the user can correct it.
            string error = ApplyEntry(textBoxName.Text, textBoxDensity.Text, textBoxComposition.Text, radioButtonMixture.Checked);
            if (error != null)
            {
                ShowError(error);
                return;
            }
            // Setting the result closes the modal dialog
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel changes nothing itself; a name and density already stored by Check stay in place.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Compound starts checked, and both radio buttons sit directly on the form, so choosing
        /// one clears the other. With no AcceptButton set, Enter in the composition box starts a
        /// new line.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTarget = new Label();
            this.labelName = new Label();
            this.labelDensity = new Label();
            this.labelComposition = new Label();
            this.labelHint = new Label();
            this.textBoxName = new TextBox();
            this.textBoxDensity = new TextBox();
            this.textBoxComposition = new TextBox();
            this.radioButtonCompound = new RadioButton();
            this.radioButtonMixture = new RadioButton();
            this.buttonCheck = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new Point(12, 12);
            this.labelTarget.Text = "Define the material of the casing (front layer).";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 47);
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new Point(140, 44);
            this.textBoxName.Size = new Size(272, 23);
            this.textBoxName.TabIndex = 0;
            // 
            // labelDensity
            // 
            this.labelDensity.AutoSize = true;
            this.labelDensity.Location = new Point(12, 80);
            this.labelDensity.Text = "Density (g/cc):";
            // 
            // textBoxDensity
            // 
            this.textBoxDensity.Location = new Point(140, 77);
            this.textBoxDensity.Size = new Size(100, 23);
            this.textBoxDensity.TabIndex = 1;
            this.textBoxDensity.KeyPress += new KeyPressEventHandler(MyMethodsSystem.TextboxKeyLimitToDecimalPositive);
            // 
            // labelComposition
            // 
            this.labelComposition.AutoSize = true;
            this.labelComposition.Location = new Point(12, 113);
            this.labelComposition.Text = "Composition:";
            // 
            // radioButtonCompound
            // 
            this.radioButtonCompound.AutoSize = true;
            this.radioButtonCompound.Checked = true;
            this.radioButtonCompound.Location = new Point(140, 111);
            this.radioButtonCompound.TabIndex = 2;
            this.radioButtonCompound.TabStop = true;
            this.radioButtonCompound.Text = "Compound";
            // 
            // radioButtonMixture
            // 
            this.radioButtonMixture.AutoSize = true;
            this.radioButtonMixture.Location = new Point(260, 111);
            this.radioButtonMixture.TabIndex = 3;
            this.radioButtonMixture.Text = "Mixture";
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.Location = new Point(12, 142);
            this.labelHint.Text = "Compound: one formula, e.g. NaI\r\nMixture: \"formula weight\" on each line, e.g. Al 17";
            // 
            // textBoxComposition
            // 
            this.textBoxComposition.AcceptsReturn = true;
            this.textBoxComposition.Location = new Point(12, 182);
            this.textBoxComposition.Multiline = true;
            this.textBoxComposition.ScrollBars = ScrollBars.Vertical;
            this.textBoxComposition.Size = new Size(400, 130);
            this.textBoxComposition.TabIndex = 4;
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new Point(12, 324);
            this.buttonCheck.Size = new Size(90, 32);
            this.buttonCheck.TabIndex = 5;
            this.buttonCheck.Text = "Check";
            this.buttonCheck.Click += new EventHandler(this.buttonCheck_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(226, 324);
            this.buttonOK.Size = new Size(90, 32);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(322, 324);
            this.buttonCancel.Size = new Size(90, 32);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // DialogBoxMaterialEntry
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(424, 368);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelDensity);
            this.Controls.Add(this.textBoxDensity);
            this.Controls.Add(this.labelComposition);
            this.Controls.Add(this.radioButtonCompound);
            this.Controls.Add(this.radioButtonMixture);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.textBoxComposition);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBoxMaterialEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Custom material";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
