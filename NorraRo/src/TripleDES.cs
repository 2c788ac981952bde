using System;
using System.Security.Cryptography;
using System.Text;

namespace NorraRo
{
    /// <summary>
    /// Encrypts card data, workstation keys and dates for storage: Triple-DES (CBC, PKCS7) with the
    /// program's own key, written as Base64. Decrypt reads back only what Encrypt wrote; other text
    /// fails with a CryptographicException or FormatException.
    /// </summary>
    public class TripleDES
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("NorraRo-POS/3DES.key-v01");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("NorraRo!");

        public string Encrypt(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            return Convert.ToBase64String(Transform(data, true));
        }

        /// <summary>
        /// An empty value stays empty, since empty card columns are read back through here.
        /// </summary>
        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(text), false));
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            using (ICryptoTransform t = encrypt ? des.CreateEncryptor(Key, IV) : des.CreateDecryptor(Key, IV))
            {
                return t.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
