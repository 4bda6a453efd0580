/*
 * Holds the inputs for one derived password (site, user, passphrase, salt, a "method-digits"
 * parameter and a length) and turns them into a password and a background color. The six strings
 * come in through the set overloads and go out or come back as one tab-separated line, with the
 * passphrase always blanked on output. compute hashes the UTF-8 concatenation of site, user,
 * passphrase and salt and stores the digest. password and color both read that stored digest, so
 * compute must run first.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace indivpas
{
    class IndivPas
    {
        /// <summary>
        /// These are the six fields compared by == and written by serialize; length_ is the text
        /// form that length() parses.
        /// </summary>
        public string site, user, passphrase, salt, parameter, length_;
        /// <summary>
        /// Set only by compute; password and color read it.
        /// </summary>
        public byte[] digest;
        public string pass;

        /// <summary>
        /// Registers the SHA224 type under the name "SHA224" so that HashAlgorithm.Create with that
        /// name, as the main window calls it, can resolve it.
        /// </summary>
        static IndivPas()
        {
            CryptoConfig.AddAlgorithm(typeof(SHA224), "SHA224");
        }

        public IndivPas(string site, string user, string passphrase, string salt, string parameter, string length)
        {
            this.set(site, user, passphrase, salt, parameter, length);
        }
        public IndivPas( IndivPas original )
        {
            set(original);
        }
        /// <summary>
        /// Compares only the six input strings, so digest and pass have no effect on equality; the
        /// main window relies on this to detect unsaved edits.
        /// </summary>
        public static bool operator==( IndivPas left, IndivPas right )
        {
            if ( left.site != right.site ) return false;
            if ( left.user != right.user ) return false;
            if ( left.passphrase != right.passphrase ) return false;
            if ( left.salt != right.salt ) return false;
            if ( left.parameter != right.parameter ) return false;
            if ( left.length_ != right.length_ ) return false;
            return true;
        }
        public static bool operator!=(IndivPas left, IndivPas right)
        {
            return !(left == right);
        }
        public override bool Equals(object obj)
        {
            if ( obj == null || GetType() != obj.GetType() ) return false;
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public void set(string site, string user, string passphrase, string salt, string parameter, string length)
        {
            this.site = site;
            this.user = user;
            this.passphrase = passphrase;
            this.salt = salt;
            this.parameter = parameter;
            this.length_ = length;
        }
        public void set( IndivPas original )
        {
            site = original.site;
            user = original.user;
            passphrase = original.passphrase;
            salt = original.salt;
            parameter = original.parameter;
            length_ = original.length_;
        }
        public void set( string[] array, int offset = 0 )
        {
            set(array[offset], array[offset + 1], array[offset + 2], array[offset + 3], array[offset + 4], array[offset + 5]);
        }
        public void set(string serial)
        {
            set(parallelize(serial));
        }
        /// <summary>
        /// Passes an empty passphrase, so a saved line never carries the passphrase and a loaded
        /// one has it empty.
        /// </summary>
        public string get()
        {
            return serialize(site, user, "", salt, parameter, length_);
        }

        public static string[] array(string site, string user, string passphrase, string salt, string parameter, string length)
        {
            return new string[] { site, user, passphrase, salt, parameter, length };
        }
        public static string serialize(string site, string user, string passphrase, string salt, string parameter, string length) {
            return string.Join("\t", array(site, user, passphrase, salt, parameter, length));
        }
        /// <summary>
        /// Needs at least six tab-separated fields; a tab inside any value would shift every later
        /// field.
        /// </summary>
        public static IndivPas parallelize(string serial) {
            var array = serial.Split('\t');
            return new IndivPas(array[0], array[1], array[2], array[3], array[4], array[5]);
        }

        public void save( string file )
        {
            Utility.save(file, get());
        }
        public void load(string file)
        {
            set(Utility.load(file));
        }

        /// <summary>
        /// Example: site "a", user "b", passphrase "c" and salt "d" give the UTF-8 bytes of
        /// "abcd\n".
        /// </summary>
        public byte[] message()
        {
            return Encoding.UTF8.GetBytes(site + user + passphrase + salt + "\n");
        }

        /// <summary>
        /// Returns the text before the first '-': "SHA256-base62" gives "SHA256". With no '-',
        /// Substring gets a length of -1 and throws.
        /// </summary>
        public string method()
        {
            return parameter.Substring(0, parameter.IndexOf("-"));
        }
        public byte[] compute(HashAlgorithm ha)
        {
            this.digest = ha.ComputeHash(this.message());
            return this.digest;
        }

        /// <summary>
        /// Returns the text after the first '-': "SHA256-base62" gives "base62".
        /// </summary>
        public string digit()
        {
            return parameter.Substring(parameter.IndexOf("-") + 1);
        }

        public int length()
        {
            // Throws FormatException on non-numeric text, which the main window catches.
            return int.Parse(length_);
        }
        
        public string password(DigitCharacter dc)
        {
            // Counts the digits needed to hold the digest in the target base: a 32-byte digest in
            // base 62 gives ceil(32·ln256/ln62) = ceil(42.99) = 43.
            var oDigit = new int[Utility.numberOfDigit(256, digest.Length, dc.getBase())];
            // The reversal makes the digest's last byte least significant, so the digest is read
            // as a big-endian number; oDigit[0] receives the least significant output digit.
            Utility.changeBase(256, Utility.littleEndianNumber(digest), dc.getBase(), oDigit);
            pass = dc.toString(oDigit);
            if (length_ != "") {
                var l = length();
                // Truncates only for a positive length shorter than the result; zero, negative or
                // longer values keep the full string.
                if (0 < l && l < pass.Length)
                    pass = pass.Substring(0, l);
            }
            return pass;
        }

        public System.Windows.Media.Color color(HashAlgorithm ha)
        {
            // Hashes the stored digest again, so compute must already have run. The first three
            // bytes become red, green and blue before Colors.Gray is added with Color's +
            // operator.
            var hashcode = ha.ComputeHash(digest);
            return System.Windows.Media.Color.FromRgb(hashcode[0], hashcode[1], hashcode[2])
                  + System.Windows.Media.Colors.Gray;
        }
    }
}
