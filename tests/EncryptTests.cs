/*
 * Tests Encrypt end to end: host entries are encrypted into a temporary file one per line, read
 * back and decrypted, and the file must not show the plain addresses or names.
 */
using System;
using System.IO;
using System.Linq;
using SmartX.SmartXUtility;
using Xunit;

namespace SmartX.Tests
{
    public class EncryptTests
    {
        [Fact]
        public void CacheFileRoundTrip()
        {
            string[] entries = { "1=10.20.30.41 www.torritix.com", "5=10.20.30.45 www.torritix.com" };
            string path = Path.GetTempFileName();
            try
            {
                // Written as Utility.CreateCSVFile writes the cache, read back as Pageload reads it.
                using (StreamWriter DocWriter = new StreamWriter(path))
                {
                    // Base64 output holds no line breaks, so each entry stays on exactly one line.
                    foreach (string entry in entries)
                        DocWriter.WriteLine(Encrypt.EncryptString(entry));
                }
                string file = File.ReadAllText(path);
                Assert.DoesNotContain("10.20.30.41", file);
                Assert.DoesNotContain("www.torritix.com", file);
                // A fresh random IV per call makes the cipher text vary, so only decrypted values
                // are compared.
                Assert.Equal(entries, File.ReadAllLines(path).Select(Encrypt.DecryptString).ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DecryptOfPlainTextThrows()
        {
            // Dots, spaces and a mid-string equals sign are not valid Base64, so decoding fails
            // before any decryption.
            Assert.ThrowsAny<Exception>(() => Encrypt.DecryptString("1=10.20.30.41 www.torritix.com"));
        }
    }
}
