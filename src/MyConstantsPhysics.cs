/*
 * Holds the electron rest mass in MeV as a shared constant.
 */
using System.Windows.Forms;

namespace PELLARIA
{
    class MyConstantsPhysics
    {
        public const double ElectronRestMass_MeV = 0.511;

    }
}
