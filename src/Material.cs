/*
 * Defines a material record holding a name, a density, a composition array sized when it is built,
 * and a GEB object with three numeric coefficients.
 */
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace PELLARIA
{
    class Material
    {
        //definition of a material for the dictionary
        #region Class data

        public string Name { get; set; }
        public double Density { get; set; }
        public double[] Composition { get; set; }
        public GEB Geb { get; set; }

        #endregion

        #region Class constructors
        /// <summary>
        /// The composition array gets one slot per element, all zero, and a new GEB is attached.
        /// </summary>
        public Material(int numberOfElements)
        {
            Composition = new double[numberOfElements];
            Geb = new GEB();
        }
        #endregion
    }

    class GEB
    {
        #region Class data

        public double a { get; set; }
        public double b { get; set; }
        public double c { get; set; }

        #endregion

    }
}
