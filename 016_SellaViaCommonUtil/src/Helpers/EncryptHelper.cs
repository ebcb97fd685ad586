using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    public static class EncryptHelper
    {
        private static readonly byte[] HyKey = Encoding.ASCII.GetBytes("SellaViaHy");

        /// <summary>
        /// Wire codec of the vendor API: UTF-8 bytes XORed with a fixed key, then Base64.
        /// </summary>
        public static string HyEncrypt(string text)
        {
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text ?? "")));
        }

        public static string HyDecrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text)));
        }

        private static byte[] Xor(byte[] data)
        {
            for (int i = 0; i < data.Length; i++) data[i] ^= HyKey[i % HyKey.Length];
            return data;
        }

        /// <summary>
        /// DES (CBC, PKCS7) with the first 8 bytes of the key as key and IV.
        /// </summary>
        public static string DESDecrypt(byte[] data, string key, Encoding encoding)
        {
            byte[] keyBytes = new byte[8];
            Array.Copy(encoding.GetBytes(key), keyBytes, Math.Min(8, encoding.GetByteCount(key)));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = keyBytes, IV = keyBytes })
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return encoding.GetString(ms.ToArray());
            }
        }
    }
}
