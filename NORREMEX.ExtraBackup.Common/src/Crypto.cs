using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Symmetric encryption of the task's strings, keyed by the task ID.
    /// </summary>
    public static class Crypto
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("NORREMEX.ExtraBackup");

        /// <summary>
        /// Encrypts the text with AES under a key derived from the task ID; the result is Base64 text.
        /// </summary>
        public static string Encrypt(string text, long key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Decrypts Base64 text made by Encrypt with the same task ID.
        /// </summary>
        public static string Decrypt(string text, long key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes Create(long key)
        {
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key.ToString(), Salt, 1000))
            {
                Aes aes = Aes.Create();
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                return aes;
            }
        }
    }
}
