using System;
using System.Security.Cryptography;
using System.Text;

namespace SalesManagement.Util
{
    public static class KeyGenerator
    {
        /// <summary>
        /// cipherText is Base64 of a 16-byte IV followed by AES-256-CBC (PKCS7) cipher text; the AES
        /// key is the SHA-256 of the UTF-8 key string. An empty cipherText gives an empty string.
        /// </summary>
        public static string DecryptString(string key, string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return "";

            byte[] data = Convert.FromBase64String(cipherText);
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, 16, data.Length - 16);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
