// A small working replacement for the MersenneTwister class that the game takes from outside and no
// registry serves: MT19937, written from the published algorithm of Matsumoto and Nishimura.
public class MersenneTwister {
	const int N = 624;
	const int M = 397;
	const uint MATRIX_A = 0x9908b0dfU;
	const uint UPPER_MASK = 0x80000000U;
	const uint LOWER_MASK = 0x7fffffffU;

	uint[] mt = new uint[N];
	int mti;

	public MersenneTwister(ulong[] init_key){
		init_by_array(init_key);
	}

	void init_genrand(uint s){
		mt[0] = s;
		for (mti = 1; mti < N; mti++){
			mt[mti] = 1812433253U * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
		}
	}

	void init_by_array(ulong[] init_key){
		init_genrand(19650218U);
		int i = 1;
		int j = 0;
		for (int k = (N > init_key.Length ? N : init_key.Length); k > 0; k--){
			mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1664525U)) + (uint)init_key[j] + (uint)j;
			i++;
			j++;
			if (i >= N){ mt[0] = mt[N - 1]; i = 1; }
			if (j >= init_key.Length){ j = 0; }
		}
		for (int k = N - 1; k > 0; k--){
			mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1566083941U)) - (uint)i;
			i++;
			if (i >= N){ mt[0] = mt[N - 1]; i = 1; }
		}
		mt[0] = 0x80000000U;
	}

	uint genrand_int32(){
		uint y;
		if (mti >= N){
			int kk;
			for (kk = 0; kk < N - M; kk++){
				y = (mt[kk] & UPPER_MASK) | (mt[kk + 1] & LOWER_MASK);
				mt[kk] = mt[kk + M] ^ (y >> 1) ^ ((y & 1U) * MATRIX_A);
			}
			for (; kk < N - 1; kk++){
				y = (mt[kk] & UPPER_MASK) | (mt[kk + 1] & LOWER_MASK);
				mt[kk] = mt[kk + (M - N)] ^ (y >> 1) ^ ((y & 1U) * MATRIX_A);
			}
			y = (mt[N - 1] & UPPER_MASK) | (mt[0] & LOWER_MASK);
			mt[N - 1] = mt[M - 1] ^ (y >> 1) ^ ((y & 1U) * MATRIX_A);
			mti = 0;
		}
		y = mt[mti++];
		y ^= (y >> 11);
		y ^= (y << 7) & 0x9d2c5680U;
		y ^= (y << 15) & 0xefc60000U;
		y ^= (y >> 18);
		return y;
	}

	// An int from 0 to n-1.
	public int genrand_N(int n){
		return (int)(genrand_int32() % (uint)n);
	}
}
