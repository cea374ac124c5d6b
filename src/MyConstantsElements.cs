namespace PELLARIA
{
    class MyConstantsElements
    {
        /// <summary>
        /// Atomic numbers Z = 1 to 100; index Z-1 holds element Z in every array of this class.
        /// </summary>
        public static readonly int[] Zi =
        {
              1,   2,   3,   4,   5,   6,   7,   8,   9,  10,
             11,  12,  13,  14,  15,  16,  17,  18,  19,  20,
             21,  22,  23,  24,  25,  26,  27,  28,  29,  30,
             31,  32,  33,  34,  35,  36,  37,  38,  39,  40,
             41,  42,  43,  44,  45,  46,  47,  48,  49,  50,
             51,  52,  53,  54,  55,  56,  57,  58,  59,  60,
             61,  62,  63,  64,  65,  66,  67,  68,  69,  70,
             71,  72,  73,  74,  75,  76,  77,  78,  79,  80,
             81,  82,  83,  84,  85,  86,  87,  88,  89,  90,
             91,  92,  93,  94,  95,  96,  97,  98,  99, 100
        };

        /// <summary>
        /// Element symbols, H to Fm, in Z order.
        /// </summary>
        public static readonly string[] Z_symbol =
        {
            "H",  "He", "Li", "Be", "B",  "C",  "N",  "O",  "F",  "Ne", // Z = 1-10
            "Na", "Mg", "Al", "Si", "P",  "S",  "Cl", "Ar", "K",  "Ca", // Z = 11-20
            "Sc", "Ti", "V",  "Cr", "Mn", "Fe", "Co", "Ni", "Cu", "Zn", // Z = 21-30
            "Ga", "Ge", "As", "Se", "Br", "Kr", "Rb", "Sr", "Y",  "Zr", // Z = 31-40
            "Nb", "Mo", "Tc", "Ru", "Rh", "Pd", "Ag", "Cd", "In", "Sn", // Z = 41-50
            "Sb", "Te", "I",  "Xe", "Cs", "Ba", "La", "Ce", "Pr", "Nd", // Z = 51-60
            "Pm", "Sm", "Eu", "Gd", "Tb", "Dy", "Ho", "Er", "Tm", "Yb", // Z = 61-70
            "Lu", "Hf", "Ta", "W",  "Re", "Os", "Ir", "Pt", "Au", "Hg", // Z = 71-80
            "Tl", "Pb", "Bi", "Po", "At", "Rn", "Fr", "Ra", "Ac", "Th", // Z = 81-90
            "Pa", "U",  "Np", "Pu", "Am", "Cm", "Bk", "Cf", "Es", "Fm"  // Z = 91-100
        };

        /// <summary>
        /// English element names, Hydrogen to Fermium, in Z order.
        /// </summary>
        public static readonly string[] Z_name =
        {
            "Hydrogen", "Helium", "Lithium", "Beryllium", "Boron",
            "Carbon", "Nitrogen", "Oxygen", "Fluorine", "Neon", // Z = 1-10
            "Sodium", "Magnesium", "Aluminium", "Silicon", "Phosphorus",
            "Sulfur", "Chlorine", "Argon", "Potassium", "Calcium", // Z = 11-20
            "Scandium", "Titanium", "Vanadium", "Chromium", "Manganese",
            "Iron", "Cobalt", "Nickel", "Copper", "Zinc", // Z = 21-30
            "Gallium", "Germanium", "Arsenic", "Selenium", "Bromine",
            "Krypton", "Rubidium", "Strontium", "Yttrium", "Zirconium", // Z = 31-40
            "Niobium", "Molybdenum", "Technetium", "Ruthenium", "Rhodium",
            "Palladium", "Silver", "Cadmium", "Indium", "Tin", // Z = 41-50
            "Antimony", "Tellurium", "Iodine", "Xenon", "Caesium",
            "Barium", "Lanthanum", "Cerium", "Praseodymium", "Neodymium", // Z = 51-60
            "Promethium", "Samarium", "Europium", "Gadolinium", "Terbium",
            "Dysprosium", "Holmium", "Erbium", "Thulium", "Ytterbium", // Z = 61-70
            "Lutetium", "Hafnium", "Tantalum", "Tungsten", "Rhenium",
            "Osmium", "Iridium", "Platinum", "Gold", "Mercury", // Z = 71-80
            "Thallium", "Lead", "Bismuth", "Polonium", "Astatine",
            "Radon", "Francium", "Radium", "Actinium", "Thorium", // Z = 81-90
            "Protactinium", "Uranium", "Neptunium", "Plutonium", "Americium",
            "Curium", "Berkelium", "Californium", "Einsteinium", "Fermium" // Z = 91-100
        };

        /// <summary>
        /// Standard atomic weights in g/mol (IUPAC conventional/abridged values). Elements with no
        /// stable isotope (Tc, Pm, Po to Ac, Np to Fm) take the mass number of the longest-lived
        /// isotope.
        /// </summary>
        public static readonly double[] Ai =
        {
            1.008, 4.002602, 6.94, 9.0121831, 10.81,
            12.011, 14.007, 15.999, 18.998403163, 20.1797, // Z = 1-10
            22.98976928, 24.305, 26.9815385, 28.085, 30.973761998,
            32.06, 35.45, 39.948, 39.0983, 40.078, // Z = 11-20
            44.955908, 47.867, 50.9415, 51.9961, 54.938044,
            55.845, 58.933194, 58.6934, 63.546, 65.38, // Z = 21-30
            69.723, 72.630, 74.921595, 78.971, 79.904,
            83.798, 85.4678, 87.62, 88.90584, 91.224, // Z = 31-40
            92.90637, 95.95, 98, 101.07, 102.90550,
            106.42, 107.8682, 112.414, 114.818, 118.710, // Z = 41-50
            121.760, 127.60, 126.90447, 131.293, 132.90545196,
            137.327, 138.90547, 140.116, 140.90766, 144.242, // Z = 51-60
            145, 150.36, 151.964, 157.25, 158.92535,
            162.500, 164.93033, 167.259, 168.93422, 173.045, // Z = 61-70
            174.9668, 178.49, 180.94788, 183.84, 186.207,
            190.23, 192.217, 195.084, 196.966569, 200.592, // Z = 71-80
            204.38, 207.2, 208.9804, 209, 210,
            222, 223, 226, 227, 232.0377, // Z = 81-90
            231.03588, 238.02891, 237, 244, 243,
            247, 247, 251, 252, 257 // Z = 91-100
        };
    }
}
