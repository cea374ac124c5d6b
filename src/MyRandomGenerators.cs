namespace PELLARIA
{
    /// <summary>
    /// MT19937, the 32-bit Mersenne Twister, seeded with the low 32 bits of the seed.
    /// </summary>
    class MersenneTwister
    {
        private const int N = 624;
        private const int M = 397;
        private readonly uint[] mt = new uint[N];
        private int mti;

        public MersenneTwister(ulong seed)
        {
            // init_genrand
            mt[0] = (uint)seed;
            for (mti = 1; mti < N; mti++)
            {
                mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
            }
        }

        private uint genrand_int32()
        {
            uint y;
            if (mti >= N)
            {
                // Regenerate the whole state of 624 words at once.
                for (int k = 0; k < N; k++)
                {
                    y = (mt[k] & 0x80000000u) | (mt[(k + 1) % N] & 0x7fffffffu);
                    mt[k] = mt[(k + M) % N] ^ (y >> 1) ^ ((y & 1u) * 0x9908b0dfu);
                }
                mti = 0;
            }

            y = mt[mti++];
            y ^= y >> 11;
            y ^= (y << 7) & 0x9d2c5680u;
            y ^= (y << 15) & 0xefc60000u;
            y ^= y >> 18;
            return y;
        }

        /// <summary>
        /// Uniform on [0, 1): the next 32-bit output divided by 2^32.
        /// </summary>
        public double genrand_real2()
        {
            return genrand_int32() * (1.0 / 4294967296.0);
        }
    }

    /// <summary>
    /// Xorshift64 with shifts 13, 7 and 17. A zero seed would stay zero, so it is replaced.
    /// </summary>
    class RandomXor64
    {
        private ulong state;

        public RandomXor64(ulong seed)
        {
            state = seed != 0 ? seed : 88172645463325252UL;
        }

        /// <summary>
        /// Uniform on [0, 1): the top 53 bits divided by 2^53.
        /// </summary>
        public double NextDouble()
        {
            state ^= state << 13;
            state ^= state >> 7;
            state ^= state << 17;
            return (state >> 11) * (1.0 / 9007199254740992.0);
        }
    }

    /// <summary>
    /// 48-bit linear congruential generator x = (0x5DEECE66D x + 0xB) mod 2^48, started from the
    /// low 48 bits of the seed.
    /// </summary>
    class LehmerLCG48Bit
    {
        private const ulong Mask48 = (1UL << 48) - 1;
        private ulong state;

        public LehmerLCG48Bit(ulong seed)
        {
            state = seed & Mask48;
        }

        /// <summary>
        /// Uniform on [0, 1): the new state divided by 2^48.
        /// </summary>
        public double NextDouble()
        {
            state = (0x5DEECE66DUL * state + 0xBUL) & Mask48;
            return state * (1.0 / 281474976710656.0);
        }
    }
}
