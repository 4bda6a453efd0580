/*
 * Holds an ordered set of digit symbols, where a symbol's position is its digit value, so numbers
 * given as digit indices can be written out in a base equal to the symbol count. The symbols come
 * from a string (through an array sized to its character count), an array, a list, or the lines of
 * one or more readers. save writes them one per line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace indivpas
{
    class DigitCharacter
    {
        private String[] digits;

        public DigitCharacter(String digitString)
        {
            set(digitString);
        }

        public DigitCharacter(String[] digits)
        {
            set(digits);
        }

        public DigitCharacter(List<String> digits)
        {
            set(digits);
        }

        public DigitCharacter(StreamReader file)
        {
            load(file);
        }

        public DigitCharacter(StreamReader[] files)
        {
            load(files);
        }

        public void set(String digitString)
        {
            char[] c_array = digitString.ToCharArray();
            digits = new string[c_array.Length];
            Utility.convert(c_array, digits);
        }

        public void set(String[] digits)
        {
            // Keeps the caller's array itself, so later changes to it show up here.
            this.digits = digits;
        }

        public void set(List<String> digits)
        {
            this.digits = digits.ToArray();
        }

        public static void load(StreamReader file, List<String> digits)
        {
            // Peek returns -1 at end of stream, so every remaining line, empty ones included,
            // becomes a symbol.
            while (file.Peek() >= 0)
                digits.Add(file.ReadLine());
        }

        public static void load(StreamReader[] files, List<String> digits)
        {
            // Readers are read in order, so the first file's lines get the lowest digit values.
            foreach (StreamReader file in files)
                load(file, digits);
        }

        public void load(StreamReader file)
        {
            List<String> digits = new List<String>();
            load(file, digits);
            set(digits);
        }

        public void load(StreamReader[] files)
        {
            List<String> digits = new List<String>();
            load(files, digits);
            set(digits);
        }

        public void save(StreamWriter file)
        {
            foreach (String digit in digits)
                file.WriteLine(digit);
        }

        public String item(int index)
        {
            return digits[index];
        }

        public int getBase()
        {
            return digits.Length;
        }

        public String toString(int[] digit)
        {
            String result = "";
            // Input is least significant first, and reversing puts the most significant place
            // leftmost. With symbols "0" to "9", {3,1} gives "13". An index outside 0 to base-1
            // throws in item.
            foreach (int place in digit.Reverse())
                result += item(place);
            return result;
        }
    }
}
