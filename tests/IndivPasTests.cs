/*
 * Tests the path from stored settings to a password. A digit set is read from lib/<name>.digit or
 * built from a string, and compute hashes the IndivPas fields with the algorithm named by
 * method(). After that, password renders the hash in the digit set. Other tests cover length
 * handling, saving and loading, and whether each character-set name in MainWindow's source has a
 * file with that many digits.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Xunit;

namespace indivpas
{
    // MainWindow.MenuItem_Click とファイル操作の呼び出し順にたどる
    public class IndivPasTests
    {
        private static DigitCharacter libSet(string digit)
        {
            // The relative path resolves against the working directory, so the test run needs a
            // lib folder there.
            var reader = new StreamReader("lib" + Path.DirectorySeparatorChar + digit + ".digit");
            var dc = new DigitCharacter(reader);
            reader.Close();
            return dc;
        }

        private static string generate(IndivPas ip, DigitCharacter dc)
        {
            // password reads the hash that compute stores, so compute must come first.
            ip.compute(HashAlgorithm.Create(ip.method()));
            return ip.password(dc);
        }

        [Theory]
        [InlineData("SHA256-base62", "xZVpkWKNAniF")]
        [InlineData("SHA224-base62", "1MzoAsM1UOO4")]
        public void GeneratesFromLibSet(string parameter, string expected)
        {
            var ip = new IndivPas("example.com", "alice", "secret", "1", parameter, "12");
            Assert.Equal(expected, generate(ip, libSet(ip.digit())));
        }

        [Fact]
        public void GeneratesFromCustomSet()
        {
            var cset = "0123456789" + "abcdefghijklmnopqrstuvwxyz" + "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            var ip = new IndivPas("example.com", "bob", "secret", "1", "MD5-", "");
            // With an empty length, the whole MD5 hash is rendered. In base 62, 128 bits need 22
            // digits, because 62^21 is below 2^128.
            Assert.Equal("0GeZJB71zpDPjGM1qXG4Jz", generate(ip, new DigitCharacter(cset)));
        }

        // 上位の 0 も桁に残り、0 と桁数以上の長さでは切らない
        [Theory]
        [InlineData("0")]
        [InlineData("99")]
        public void KeepsLeadingZerosAndWholeLength(string length)
        {
            var ip = new IndivPas("example.com", "alice", "secret", "122", "SHA1-base16", length);
            // SHA1 gives 160 bits, which is 40 hex digits here including two leading zeros. Both 0
            // and 99 return all 40.
            Assert.Equal("007f8a9e13fc7c05a8db658e6f8711f27352257d", generate(ip, libSet(ip.digit())));
        }

        [Fact]
        public void RejectsLengthThatIsNoNumber()
        {
            var ip = new IndivPas("example.com", "alice", "secret", "1", "SHA256-base62", "abc");
            Assert.Throws<FormatException>(() => generate(ip, libSet(ip.digit())));
        }

        // パスフレーズはファイルに書かない
        [Fact]
        public void SavesAndLoads()
        {
            var file = Path.GetTempFileName();
            var saved = new IndivPas("example.com", "alice", "secret", "1", "SHA256-base62", "12");
            saved.save(file);
            // These placeholder fields are overwritten by load.
            var loaded = new IndivPas("", "", "", "", "CAT-", "");
            loaded.load(file);
            File.Delete(file);
            Assert.Equal("", loaded.passphrase);
            loaded.passphrase = saved.passphrase;
            Assert.True(loaded == saved);
            loaded.salt = "2";
            Assert.True(loaded != saved);
        }

        [Fact]
        public void EachCharacterSetHasItsDigits()
        {
            var source = File.ReadAllText(Path.Combine("..", "..", "..", "..", "src", "Sources", "MainWindow.xaml.cs"));
            var names = Regex.Matches(source, "\"(base[^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(30, names.Count);
            foreach (var name in names) {
                var dc = libSet(name);
                var digits = Enumerable.Range(0, dc.getBase()).Select(dc.item).ToList();
                // The first run of decimal digits in the name gives the base, for example 62 from
                // "base62".
                var n = int.Parse(Regex.Match(name, @"\d+").Value);
                Assert.Equal(n, digits.Count);
                // Counting distinct non-empty items against n means no item may be blank or
                // repeated.
                Assert.Equal(n, digits.Distinct().Count(digit => digit != ""));
            }
        }
    }
}
