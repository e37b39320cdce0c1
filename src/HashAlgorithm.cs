using System;

namespace TelveDex {
    /// <summary>
    /// String hashes used by the registration check.
    /// </summary>
    class HashAlgorithm {
        private HashAlgorithm() {
        }

        /// <summary>
        /// The RS hash: each character is added to the hash times a, and a is multiplied by b
        /// after each character. Overflow wraps around, so any string gives a value.
        /// </summary>
        public static Int64 RSHash(string str) {
            Int64 b = 378551;
            Int64 a = 63689;
            Int64 hash = 0;

            for (int i = 0; i < str.Length; i++) {
                hash = hash * a + str[i];
                a = a * b;
            }

            return hash;
        }
    }
}
