/*
 * Converts energies to electron rest-mass units, turns energy pairs into Compton scattering
 * angles, and evaluates five FWHM forms of energy from the shared coefficients MyVariables.GEB_a,
 * GEB_b and GEB_c.
 */
using System;

namespace PELLARIA
{
    internal class MyMethodsPhysicsConversions
    {
        public static double[] Energymc_to_ThetaInRad(double[] ao, double[] a)
        {
            double[] Theta_rad = new double[ao.Length];
            for (int i = 0; i < ao.Length; i++)
            {
                // cos θ = 1 + 1/ao - 1/a, the Compton relation with ao the energy before and a
                // after scattering, both in rest-mass units; ao = 2, a = 1 gives acos(0.5) ≈ 1.047
                // rad, and arguments outside [-1, 1] give NaN.
                Theta_rad[i] = Math.Acos(1 / ao[i] + 1 - 1 / a[i]);
            }

            return Theta_rad;
        }




        public static double Energy_to_Energymc(double E)
        {
            double a = 1 / MyConstantsPhysics.ElectronRestMass_MeV;

            return E * a;
        }

        public static double FWHM_1_Linear(double E)
        {
            return MyVariables.GEB_a + MyVariables.GEB_b * E;
        }

        public static double FWHM_2_Quadratic(double E)
        {
            return MyVariables.GEB_a + MyVariables.GEB_b * E + MyVariables.GEB_c * E * E;
        }

        public static double FWHM_3_RootLinear(double E)
        {
            return Math.Sqrt(MyVariables.GEB_a * MyVariables.GEB_a + MyVariables.GEB_b * E);
        }

        public static double FWHM_4_RootQuadratic(double E)
        {
            return Math.Sqrt(MyVariables.GEB_a + MyVariables.GEB_b * E + MyVariables.GEB_c * E * E);
        }

        public static double FWHM_5_MixedRootQuadratic(double E)
        {
            return MyVariables.GEB_a + MyVariables.GEB_b * Math.Sqrt(E + MyVariables.GEB_c * E * E);
        }
    }
}
