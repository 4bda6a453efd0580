/*
 * Static helpers for base conversion of hash digests, digest byte reordering and one-line file
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.IO;

namespace indivpas
{
    class Utility
    {
        /// <summary>
        /// Example: 16 bytes in base 10 give ceil(16·ln256/ln10) = ceil(38.53) = 39 digits.
        /// </summary>
        public static int numberOfDigit(int iBase, int iDigit, int oBase)
        {
            return (int)Math.Ceiling(iDigit * Math.Log(iBase) / Math.Log(oBase));
        }
        public static int mostSignificantDigit(int iBase, int iDigit, int oBase)
        {
            // Example: 1 byte to base 10 gives a log of 2.408, a fraction of 0.408, and
            // ceil(10^0.408) = ceil(2.56) = 3.
            double log = iDigit * Math.Log(iBase) / Math.Log(oBase);
            double mant = log - Math.Truncate(log);
            return (int)Math.Ceiling(Math.Pow(oBase, mant));
        }

        public static void changeBase(int iBase, byte[] iDigit, int oBase, int[] oDigit)
        {
            if (iBase > 256) throw new Exception("input base too large");

            var idigit = new int[iDigit.Length];
            convert(iDigit, idigit);
            changeBase(iBase, idigit, oBase, oDigit);
        }
        /// <summary>
        /// Digit 0 is least significant: {1, 2} in base 256 gives 1 + 2·256 = 513. Any digit
        /// outside 0..iBase-1 throws.
        /// </summary>
        public static void changeBase(int iBase, int[] iDigit, int oBase, int[] oDigit)
        {
            BigInteger iNum = 0;
            BigInteger cBase = 1;
            for( var i=0; i<iDigit.Length; i++ ) {
                if (iDigit[i] >= iBase) throw new Exception(string.Format("input base too small: digit[{0}]={1} > {2}", i, iDigit[i], iBase));
                if (iDigit[i] < 0) throw new Exception(string.Format("negative number input digit: digit[{0}]={1}", i, iDigit[i]));

                iNum += iDigit[i] * cBase;
                cBase *= iBase;
            }
            changeBase(iNum, oBase, oDigit);
        }
        public static void changeBase(BigInteger iNum, int oBase, int[] oDigit)
        {
            if (iNum < 0) throw new Exception("negative number input");
            // Fills oDigit least significant first, up to its fixed length: 513 in base 10 with 3
            // slots gives {3, 1, 5}. Higher digits that do not fit are dropped, and missing ones
            // are zero.
            for (int j = 0; j < oDigit.Length; ++j, iNum /= oBase) oDigit[j] = (int)(iNum % oBase);
        }

        public static void convert(char[] src, string[] dst)
        {
            for (var i = 0; i < src.Length; i++) dst[i] = new string(src[i], 1);
        }
        public static void convert(byte[] src, int[] dst)
        {
            for (var i = 0; i < src.Length; i++) dst[i] = src[i];
        }

        /// <summary>
        /// Returns only the first line, or null for an empty file.
        /// </summary>
        public static string load(string file)
        {
            string line;
            var sr = new StreamReader(file);
            line = sr.ReadLine();
            sr.Close();
            return line;
        }
        public static void save(string file, string data)
        {
            var sw = new StreamWriter(file);
            sw.WriteLine(data);
            sw.Close();
        }
        public static byte[] littleEndianNumber(byte[] array)
        {
            return array.Reverse().ToArray();
        }
        public static byte[] bigEndianNumber(byte[] array)
        {
            return array;
        }

        /// <summary>
        /// BigInteger reads bytes as little-endian two's complement, so the appended zero keeps the
        /// sign bit clear: digest {0xFF} becomes {0xFF, 0x00}, which is 255 rather than -1.
        /// </summary>
        public static byte[] natualNumber(byte[] array)
        {
            byte[] lde = littleEndianNumber(array);
            byte[] add = new byte[lde.Length + 1];
            lde.CopyTo(add, 0);
            add[lde.Length] = 0;
            return add;
        }
    }
}
