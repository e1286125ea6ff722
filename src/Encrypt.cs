using System;
using System.Security.Cryptography;
using System.Text;

namespace SmartX.SmartXUtility
{
    /// <summary>
    /// AES encryption of the host entries in the cache file and of the Voyager text. The key is
    /// derived here from a fixed passphrase, so every SmartX reads what any SmartX wrote. Each
    /// result is one Base64 line: a random IV followed by the cipher text.
    /// </summary>
    public static class Encrypt
    {
        private static readonly byte[] Key = DeriveKey("SmartX host entries", "SmartX.SmartXUtility");

        private static byte[] DeriveKey(string passphrase, string salt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(passphrase, Encoding.UTF8.GetBytes(salt), 10000))
            {
                return derive.GetBytes(32);
            }
        }

        public static string EncryptString(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                }
                byte[] output = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, output, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, output, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(output);
            }
        }

        // Throws for a text that EncryptString did not make: not Base64, too short, or bad padding.
        public static string DecryptString(string cipherText)
        {
            byte[] input = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(input, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, iv.Length, input.Length - iv.Length));
                }
            }
        }
    }
}
