using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CalraNor.Utils
{
    /// <summary>
    /// Reversible encryption of stored passwords (settings files). AES-256-CBC with a key derived
    /// from the program's fixed passphrase; each result carries its own random IV, so the same text
    /// encrypts differently every time. The result is base64 text for XML.
    /// </summary>
    public static class Encryption
    {
        private const string Passphrase = "CalraNor.Utils.Encryption/StoredPasswords";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("CalraNorSalt2016");
        private const int Iterations = 10000;

        private static readonly byte[] Key = DeriveKey();

        private static byte[] DeriveKey()
        {
            using (var derive = new Rfc2898DeriveBytes(Passphrase, Salt, Iterations))
            {
                return derive.GetBytes(32);
            }
        }

        /// <summary>
        /// null is encrypted as the empty text.
        /// </summary>
        public static string EncryptString(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Throws (FormatException or CryptographicException) for text that EncryptString did not
        /// produce; the settings classes then keep the stored text as it is.
        /// </summary>
        public static string DecryptString(string encryptedText)
        {
            byte[] data = Convert.FromBase64String(encryptedText);
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length * 2)
                    throw new CryptographicException("Not an encrypted text");
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
