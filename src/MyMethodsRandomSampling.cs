/*
 * Draws pseudo-random samples for photon transport: Klein–Nishina scattered energies, cosine–sine
 * pairs of random angles, isotropic and rotated unit directions, points on a disk, and Gaussian
 * energy broadening. Every sampler gets its uniforms through RandomNextDouble, which calls
 * whatever method the randomNextDouble delegate is bound to. Within this class only
 * DelegateNextDouble binds that delegate, and RandomReset calls it after rebuilding the generator
 * chosen by SettingsRandomCurrent from randomSeed. The setting must therefore be chosen, and
 * RandomReset or DelegateNextDouble run, before any sampler is used. Batch methods return jagged
 * arrays indexed [component][sample].
 */
using System;
using System.Collections.Generic;

namespace PELLARIA
{
    internal class MyMethodsRandomSampling
    {
        /// <summary>
        /// The numeric values 0 to 3 sit one below the 1 to 4 codes that the settings loader reads
        /// from its file.
        /// </summary>
        public enum SettingsRandom
        {
            Setting1_MersenneTwister = 0,
            Setting2_XorShift64 = 1,
            Setting3_ModifiedKnuths = 2,
            Setting4_Lehmer48Bit = 3
        }
        /// <summary>
        /// Left unassigned here, so it starts at value 0, Setting1_MersenneTwister. Changing it
        /// does not affect sampling until RandomReset or DelegateNextDouble rebinds the delegate.
        /// </summary>
        public static SettingsRandom SettingsRandomCurrent;

        /// <summary>
        /// This one seed is used for every generator, both at type initialization below and on each
        /// RandomReset, so a reset replays the same sequence.
        /// </summary>
        public static ulong randomSeed = 12345;
        public static MersenneTwister random1_mersenneTwister = new MersenneTwister(randomSeed);
        public static RandomXor64 random2_XorShift64 = new RandomXor64(randomSeed);
        /// <summary>
        /// System.Random takes an int seed, hence the cast.
        /// </summary>
        public static Random random3_ModifiedKnuths = new Random((int)randomSeed);
        public static LehmerLCG48Bit random4_Lehmer48Bit = new LehmerLCG48Bit(randomSeed);

        /// <summary>
        /// Sample_GEB calls this once per energy and scales the returned width into its Gaussian
        /// shift.
        /// </summary>
        public delegate double FWHMDelegate(double E);

        public delegate double RandomNextDoubleDelegate();
        /// <summary>
        /// No member of this class assigns this delegate except DelegateNextDouble, so invoking it
        /// before that call finds it null.
        /// </summary>
        public static RandomNextDoubleDelegate randomNextDouble;
        /// <summary>
        /// The delegate captures the instance held in the matching static field at the moment of
        /// binding. Replacing that field later has no effect on sampling until this method runs
        /// again.
        /// </summary>
        public static void DelegateNextDouble()
        {
            switch (MyMethodsRandomSampling.SettingsRandomCurrent)
            {
                case SettingsRandom.Setting1_MersenneTwister: MyMethodsRandomSampling.randomNextDouble = random1_mersenneTwister.genrand_real2; return;
                case SettingsRandom.Setting2_XorShift64: MyMethodsRandomSampling.randomNextDouble = random2_XorShift64.NextDouble; return;
                case SettingsRandom.Setting3_ModifiedKnuths: MyMethodsRandomSampling.randomNextDouble = random3_ModifiedKnuths.NextDouble; return;
                case SettingsRandom.Setting4_Lehmer48Bit: MyMethodsRandomSampling.randomNextDouble = random4_Lehmer48Bit.NextDouble; return;
                default: throw new InvalidOperationException("Invalid setting");
            }
        }

        public static double RandomNextDouble()
        {
            return randomNextDouble();
        }

        /// <summary>
        /// Only the selected generator is replaced with a fresh one seeded from randomSeed. The
        /// rebind at the end is needed because the delegate would otherwise keep drawing from the
        /// discarded instance.
        /// </summary>
        public static void RandomReset()
        {
            switch (MyMethodsRandomSampling.SettingsRandomCurrent)
            {
                case SettingsRandom.Setting1_MersenneTwister: MyMethodsRandomSampling.random1_mersenneTwister = new MersenneTwister(randomSeed); break;
                case SettingsRandom.Setting2_XorShift64: MyMethodsRandomSampling.random2_XorShift64 = new RandomXor64(randomSeed); break;
                case SettingsRandom.Setting3_ModifiedKnuths: MyMethodsRandomSampling.random3_ModifiedKnuths = new Random((int)randomSeed); break;
                case SettingsRandom.Setting4_Lehmer48Bit: MyMethodsRandomSampling.random4_Lehmer48Bit = new LehmerLCG48Bit(randomSeed); break;
                default: throw new InvalidOperationException("Invalid setting");
            }
            DelegateNextDouble();
        }

        /// <summary>
        /// Each input energy is sampled on its own, by the rejection method below switchEnergy and
        /// by the direct method otherwise. The results come back in the same order and units as the
        /// inputs, and an empty input gives an empty array.
        /// </summary>
        public static double[] KleinNishinaSamplingMethod(double[] E_MeV)
        {
            double[] samples = new double[E_MeV.Length];
            double switchEnergy = 2.935420743639922;// 1.5 MeV in units of mc², where the sampling changes method
            for (int i = 0; i < E_MeV.Length; i++)
            {
                if (E_MeV[i] < switchEnergy)
                    samples[i] = KleinNishina_KahnMethod(E_MeV[i]);
                else
                    samples[i] = KleinNishina_KoblingerMethod(E_MeV[i]);
            }
            return samples;
        }

        /// <summary>
        /// Rejection sampler. Each attempt draws three uniforms: the first picks one of two
        /// proposal shapes with probability chanceSlope, the second sets the energy ratio
        /// compareValue, and the third tests acceptance. The loop repeats until a test passes. Both
        /// branches keep compareValue within [1, 1 + 2E], so the result lies in [E/(1+2E), E]. For
        /// E = 1, epsilon = 1 and chanceSlope = 3/11 ≈ 0.273.
        /// </summary>
        private static double KleinNishina_KahnMethod(double E)
        {
            double epsilon = 1 / E;
            double chanceSlope = (epsilon + 2) / (9 * epsilon + 2);
            double compareValue;
            while (true)
            {
                double random1 = RandomNextDouble();
                var r1_ = RandomNextDouble();
                var random2 = RandomNextDouble();
                if (random1 <= chanceSlope)
                {
                    // With E = 1 and r1_ = 0.5, compareValue is 2 and temp is 0.5, so the bound is
                    // 4(0.5 − 0.25) = 1 and that draw always passes.
                    compareValue = 2 * r1_ * E + 1;
                    double temp = 1 / compareValue;
                    if (random2 <= 4 * (temp - temp * temp))
                        return E * temp;
                }
                else
                {
                    compareValue = (epsilon + 2) / (epsilon + 2 * (1 - r1_));
                    double temp = 1 / compareValue;
                    // intercept equals 1 − epsilon·(compareValue − 1), which is 1 at compareValue
                    // 1 and −1 at compareValue 1 + 2E.
                    double intercept = 1 + epsilon - epsilon * compareValue;
                    if (random2 <= 0.5 * (temp + intercept * intercept))
                        return E * temp;
                }
            }
        }

        /// <summary>
        /// Direct sampler without rejection, using exactly two uniforms per call. The first uniform
        /// picks one of four inversion formulas by cumulative thresholds, and the second feeds that
        /// formula. Every branch maps r1_ from [0,1) onto YPrime within [1, 1 + 2E], and the result
        /// is E / YPrime.
        /// </summary>
        private static double KleinNishina_KoblingerMethod(double E)
        {
            double epsilon = 1 / E;
            double epsilon_doubled1 = 1 + 2 * E;
            double epsilon_doubled2 = 1 - 1 / (epsilon_doubled1 * epsilon_doubled1);
            double log_epsilon_doubled1 = Math.Log(epsilon_doubled1);
            double alpha_1 = 2 * epsilon;
            double alpha_2 = (1 - (1 + epsilon_doubled1) * epsilon * epsilon) * log_epsilon_doubled1;
            double alpha_3 = epsilon_doubled2 * 0.5;
            // This is the reciprocal of the total weight, with alpha_1 counted twice because two
            // bands share that weight.
            double alpha_total = 1 / (alpha_1 + alpha_1 + alpha_2 + alpha_3);
            // The thresholds split [0,1) into bands weighted alpha_1, alpha_2, alpha_1 and alpha_3
            // over the total, with A_3 = A_2 + A_1. For E = 4: alpha_1 = 0.5, alpha_2 ≈ 0.824 and
            // alpha_3 ≈ 0.494, giving A_1 ≈ 0.216, A_2 ≈ 0.571 and A_3 ≈ 0.787, which leaves about
            // 0.213 for the top band.
            double A_1 = alpha_1 * alpha_total;
            double A_2 = A_1 + alpha_2 * alpha_total;
            double A_3 = A_2 + A_1;

            double compareValue = RandomNextDouble();
            var r1_ = RandomNextDouble();
            double YPrime;
            if (compareValue > A_3)
            {
                // In the top band, r1_ = 0 gives 1 and r1_ near 1 gives 1 + 2E, because
                // epsilon_doubled2 = 1 − 1/(1+2E)².
                YPrime = 1 / Math.Sqrt(1 - epsilon_doubled2 * r1_);
            }
            else if (compareValue > A_2)
            {
                YPrime = epsilon_doubled1 / (1 + 2 * E * r1_);
            }
            else if (compareValue > A_1)
            {
                YPrime = Math.Pow(epsilon_doubled1, r1_);
            }
            else
            {
                YPrime = 1 + 2 * E * r1_;
            }
            return E / YPrime;
        }

        /// <summary>
        /// A point is drawn in the square [−1,1]², rejected when it falls outside the unit circle,
        /// and scaled to unit length, which yields the cosine and sine of a uniform angle. About
        /// π/4 of the draws are kept, so each sample costs about 1.27 point draws on average.
        /// nSteps 0 returns two empty arrays.
        /// </summary>
        public static double[][] Sample_CosPhi_SinPhi(int nSteps)
        {
            double[][] cosPhiSphi = new double[2][];
            cosPhiSphi[0] = new double[nSteps];
            cosPhiSphi[1] = new double[nSteps];
            int i = 0;
            while (i < nSteps)
            {
                Double X = 1 - 2 * RandomNextDouble();
                Double Y = 1 - 2 * RandomNextDouble();
                Double SUBTOT = X * X + Y * Y;
                // continue skips the increment, so the next draw refills the same slot.
                if (SUBTOT > 1) continue;
                else
                {
                    Double OneOverSqrt = 1 / Math.Sqrt(SUBTOT);
                    cosPhiSphi[0][i] = X * OneOverSqrt;
                    cosPhiSphi[1][i] = Y * OneOverSqrt;
                    i++;
                }
            }
            return cosPhiSphi;
        }

        /// <summary>
        /// z is uniform on [−1,1], and the azimuth comes from the same circle rejection as
        /// Sample_CosPhi_SinPhi, so x² + y² + z² = 1 for each sample. The rows are x, y, z.
        /// </summary>
        public static double[][] Sample_Omega_Isotropic(int nSteps)
        {
            double[][] Omega = new double[3][];
            Omega[0] = new double[nSteps];
            Omega[1] = new double[nSteps];
            Omega[2] = new double[nSteps];
            for (int i = 0; i < nSteps; i++)
            {
                Omega[2][i] = 2 * RandomNextDouble() - 1; //cosTheta
                var  SinTheta = Math.Sqrt(1 - Omega[2][i] * Omega[2][i]);
                Double X;
                Double Y;
                Double subtot;

                do
                {
                    X = 1 - 2 * RandomNextDouble();
                    Y = 1 - 2 * RandomNextDouble();
                    subtot = X * X + Y * Y;
                } while (subtot > 1);

                Double m = 1.0 / Math.Sqrt(subtot);
                Double CosPhi = X * m;
                Double SinPhi = Y * m;

                Omega[0][i] = SinTheta * CosPhi;
                Omega[1][i] = SinTheta * SinPhi;
            }
            return Omega;
        }

        /// <summary>
        /// This makes the same draws in the same order as one iteration of Sample_Omega_Isotropic
        /// and returns them as {x, y, z}.
        /// </summary>
        public static double[] Sample_Omega_IsotropicSingle()
        {
            double[] Omega = new double[3];
            Omega[2] = 2 * RandomNextDouble() - 1; //cosTheta

            var SinTheta = Math.Sqrt(1 - Omega[2] * Omega[2]);
            Double X;
            Double Y;
            Double subtot;

            do
            {
                X = 1 - 2 * RandomNextDouble();
                Y = 1 - 2 * RandomNextDouble();
                subtot = X * X + Y * Y;
            } while (subtot > 1);

            Double m = 1.0 / Math.Sqrt(subtot);
            Double CosPhi = X * m;
            Double SinPhi = Y * m;

            Omega[0] = SinTheta * CosPhi;
            Omega[1] = SinTheta * SinPhi;

            return Omega;
        }

        /// <summary>
        /// Each incoming unit direction is turned through angle theta[i] in radians, with the
        /// azimuth taken from CosPhi_SinPhi[0][i] and [1][i]. The incoming polar sine comes from
        /// its z component. The loop length follows Omegax, so every other array must be at least
        /// that long. The inputs are left unchanged and new arrays are returned.
        /// </summary>
        public static double[][] Sample_OmegaPrime(double[] Omegax, double[] Omegay, double[] Omegaz, double[] theta, double[][] CosPhi_SinPhi)
        {
            double[][] Omega = new double[3][];
            int nSteps = Omegax.Length;
            Omega[0] = new double[nSteps];
            Omega[1] = new double[nSteps];
            Omega[2] = new double[nSteps];
            for (int i = 0; i < nSteps; i++)
            {
                var SinTheta = Math.Sqrt(1 - Omegaz[i] * Omegaz[i]);
                Double OneOverSinTheta = 1 / SinTheta;
                Double CosThi = Math.Cos(theta[i]);
                Double SinThi = Math.Sin(theta[i]);

                Omega[0][i] = Omegax[i] * CosThi - SinThi * OneOverSinTheta * (Omegax[i] * Omegaz[i] * CosPhi_SinPhi[0][i] + Omegay[i] * CosPhi_SinPhi[1][i]);
                Omega[1][i] = Omegay[i] * CosThi - SinThi * OneOverSinTheta * (Omegay[i] * Omegaz[i] * CosPhi_SinPhi[0][i] - Omegax[i] * CosPhi_SinPhi[1][i]);
                // With theta 0, the cosine 1 and sine 0 return the incoming direction unchanged.
                Omega[2][i] = Omegaz[i] * CosThi + SinThi * SinTheta * CosPhi_SinPhi[0][i];
            }
            return Omega;
        }

        /// <summary>
        /// Points are uniform on a disk of radius R in the x–z plane, found by rejection from the
        /// enclosing square. samples[1], the y row, is never written and stays 0. Only points
        /// strictly outside the disk are rejected, so rim points are kept, and R = 0 accepts
        /// all-zero points at once.
        /// </summary>
        public static double[][] Sample_DiskSource(int nSteps, double R)
        {
            double[][] samples = new double[3][];
            samples[0] = new double[nSteps];
            samples[1] = new double[nSteps];
            samples[2] = new double[nSteps];
            int i = 0;
            while (i < nSteps)
            {
                Double x = R * (2 * RandomNextDouble() - 1);
                Double z = R * (2 * RandomNextDouble() - 1);
                if (x * x + z * z > R * R) continue;
                else
                {
                    samples[0][i] = x;
                    samples[2][i] = z;
                    i++;
                }
            }
            return samples;
        }

        /// <summary>
        /// This is the single-point form, ordered {x, 0, z} to match the rows of Sample_DiskSource.
        /// </summary>
        public static double[] Sample_DiskSourceSingle(double R)
        {
            double x;
            double z;
            do
            {
                x = R * (2 * RandomNextDouble() - 1);
                z = R * (2 * RandomNextDouble() - 1);
            }
            while (x * x + z * z > R * R);
            return new double[] { x, 0, z };
        }

        /// <summary>
        /// A Gaussian shift is added to every energy in place, and the same list is returned, so
        /// the caller's list changes. The normal deviate comes from the Box–Muller formula on two
        /// uniforms. Its spread is the FWHMMethod width at the unbroadened energy times the fixed
        /// factor. Negative results are clamped to 0, and an empty list is returned untouched.
        /// </summary>
        public static List<double> Sample_GEB(FWHMDelegate FWHMMethod, List<double> E_unbroaden)
        {
            for (int i = 0; i < E_unbroaden.Count; i++)
            {
                double gaussian = Math.Sqrt(-2 * Math.Log(1.0 - RandomNextDouble())) * Math.Cos(2 * Math.PI * RandomNextDouble()); // 1.0 - RandomNextDouble() to exclude Log(0.0)
                // E_broaden
                E_unbroaden[i] += FWHMMethod(E_unbroaden[i]) * 0.42466090014401 * gaussian;
                if (E_unbroaden[i] < 0) E_unbroaden[i] = 0;
            }
            return E_unbroaden;
        }
    }
}
