using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace PELLARIA
{
    class MyMethodsChemicalParse
    {
        //--------------Starting chemical parsing ------------------------------------------

        /* Rule 1: Up to 100 elements can be listed in a combination (Z = atomic number)
         * Rule 2: Only integer format is allowed for atomic composition
         * NOTE: recommend normalization of each fraction to one
        */
        public static double[] Entry = new double[100];
        public static double[] EntryWt = new double[100];
        public static double[] EntryTemporary = new double[100];
        public static double[] fi = new double[100];
        public static double[] wi = new double[100];
        public static double[] fizi = new double[100];

        public static int error_MixtureEntryLineNumber = 0;
        public static string error_MixtureEntryLineName;


        public static string[] LineEntryChop(string singleEntryFnc)
        {
            string[] singleMixtureEntry = new string[2];
            // remove multiple double spaces inside the line:

            RegexOptions options = RegexOptions.None;
            // Runs of spaces are cut to one so the split yields formula then weight; tabs and
            // leading spaces are not handled and give other parts.
            Regex regex = new Regex("[ ]{2,}", options);
            singleEntryFnc = regex.Replace(singleEntryFnc, " ");

            singleMixtureEntry = singleEntryFnc.Split(' ');
            return singleMixtureEntry;
        }

        /// <summary>
        /// Adds one formula, scaled by chemicalWt, into EntryWt. The formula is first turned into
        /// weight fractions that sum to one, so chemicalWt alone sets its share of the mixture.
        /// </summary>
        public static void CompoundChopper(string chemicalFormula, double chemicalWt)
        {
            //-------------------Get the compounds and evalue to a zero array------------------------------------------------
            Array.Clear(EntryTemporary, 0, EntryTemporary.Length);

            //---------------Get Chemical Formula and parse its string------------------------------------------------------
            string elmPattern = @"([A-Z][a-z]*)([0-9]*)"; // Elements symbol and subscript
            string fmlPattern = @"^(" + elmPattern + ")+$"; // Formula

            // The whole string must be element symbols with optional digits, so "(", spaces,
            // lowercase starts or charges fail here.
            if (!Regex.IsMatch(chemicalFormula, fmlPattern))
            {
                throw new System.FormatException("Input string was in an incorrect format.");
            }

            foreach (Match atoms in Regex.Matches(chemicalFormula, elmPattern))
            {
                //get atom bracket value:
                string name = atoms.Groups[1].Value;
                // An element with no digits after it counts as one atom; long.Parse throws on a
                // subscript too large for a long.
                long quantity = atoms.Groups[2].Value != "" ? long.Parse(atoms.Groups[2].Value) : 1;

                //get index of compound
                int indexofAtom = Array.FindIndex(MyConstantsElements.Z_symbol, s => s.Equals(name));

                //calculate stoich fraction of atom
                EntryTemporary[indexofAtom] = EntryTemporary[indexofAtom] + quantity;
            }
            //------- Evaluate Atomic Weights------------------------------
            EntryTemporary = ArrayToWt(EntryTemporary);

            //------- Normalize stoich fraction of array-------------------
            EntryTemporary = ArrayNormalize(EntryTemporary);

            //---------Define elements in Entry and Weight array using molecular weight
            for (int n = 0; n < (EntryTemporary.Length); n++)
            {
                // weight chemcial section
                EntryTemporary[n] = EntryTemporary[n] * chemicalWt;
                // EntryWt is added to, never reset here, so each call stacks on the previous ones;
                // callers clear it first.
                EntryWt[n] = EntryWt[n] + EntryTemporary[n];
            }

        }

        /// <summary>
        /// A zero sum divides every entry by zero, which gives NaN, not an exception. Example: {1,
        /// 3} becomes {0.25, 0.75}.
        /// </summary>
        public static double[] ArrayNormalize(double[] arrayInput)
        {
            double[] norm = new double[arrayInput.Length];
            double S = arrayInput.Sum();
            for (int m = 0; m < arrayInput.Length; m++)
            {
                norm[m] = (arrayInput[m]) / S;
            }
            return norm;
        }
        /// <summary>
        /// Multiplies each atom count by the Ai entry at the same index, so Ai must be ordered like
        /// Z_symbol. Example: counts {2, 1} with Ai {1, 16} give {2, 16}.
        /// </summary>
        public static double[] ArrayToWt(double[] arrayInput)
        // uses the mass (stoichiometric) fraction of compound
        {
            double[] wt = new double[arrayInput.Length];

            for (int n = 0; n < (arrayInput.Length); n++)
            {
                wt[n] = arrayInput[n] * MyConstantsElements.Ai[n];
            }

            return wt;
        }

        /// <summary>
        /// Divides each weight by the Ai entry at the same index; an element with Ai of zero at a
        /// nonzero weight would give infinity.
        /// </summary>
        public static double[] ArrayToAtom(double[] arrayInput)
        {
            // Converts Weight Fraction to Atomic Fraction
            double[] atom = new double[arrayInput.Length];

            for (int n = 0; n < (arrayInput.Length); n++)
            {
                atom[n] = arrayInput[n] / MyConstantsElements.Ai[n];
            }

            return atom;
        }


        

        // Chemical Parser Rutine: for Mixtures (multiple lines)
        public static void TextboxMixtureParse(string[] allLines)
        {
            // ----- Clear Arrays---------
            Array.Clear(Entry, 0, Entry.Length);
            // Both arrays must be cleared first because CompoundChopper adds to EntryWt rather
            // than replacing it.
            Array.Clear(EntryWt, 0, EntryWt.Length);
            // ----- Clear Counter -------
            error_MixtureEntryLineNumber = 0;
            // only used for error throw.


            for (int counter = 0; counter < allLines.Length; counter++)
            {
                // The count starts at one, so after an exception it names the failing line in the
                // same way as the line text kept with it.
                error_MixtureEntryLineNumber += 1;
                error_MixtureEntryLineName = allLines[counter].ToString();

                // Only the first two space-separated parts are used; any extra parts are ignored,
                // and a line with a single part fails when the weight is read.
                string[] MixtureEntryElements = new string[2];
                // array to collect substance symbole and weight fraction in this order.
                MixtureEntryElements = LineEntryChop(allLines[counter]);

                // Convert to double; the weight is written with a decimal point, whatever the
                // machine's culture
                double mixtureWt = double.Parse(MixtureEntryElements[1], NumberStyles.Float, CultureInfo.InvariantCulture);
                // A zero weight is accepted and adds nothing; only a negative weight is rejected.
                if (mixtureWt < 0) 
                { 
                    throw new System.Exception(); 
                }

                // Chop the first part of the array as chemical formula with chemical weight to compound chopper
                CompoundChopper(MixtureEntryElements[0], mixtureWt);
            }

            //Noramlize the weights.
            EntryWt = ArrayNormalize(EntryWt);

            //converte to atom
            Entry = ArrayToAtom(EntryWt);

            //Normalize
            Entry = ArrayNormalize(Entry);
        }

        /// <summary>
        /// Same steps as the mixture parse with a single formula at weight one.
        /// </summary>
        public static void TextboxCompoundParse(string singleLine)
        {
            // ----- Clear Arrays---------
            Array.Clear(Entry, 0, Entry.Length);
            Array.Clear(EntryWt, 0, EntryWt.Length);

            CompoundChopper(singleLine, 1);

            //Noramlize the weights.
            EntryWt = ArrayNormalize(EntryWt);

            //converte to atom
            Entry = ArrayToAtom(EntryWt);

            //Normalize
            Entry = ArrayNormalize(Entry);

        }

    }
}
