// Stand-in for the ObvaBex library: the AES string encryption the event reports are sent with.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ObvaBex.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// The AES-256 key is the SHA-256 of the UTF-8 bytes of this string. The server decrypts
        /// with the same rule.
        /// </summary>
        public const string KeySource = "ObvaBex.Extensions";

        /// <summary>
        /// AES-256-CBC with PKCS7 padding over the UTF-8 bytes of the text, under a random 16-byte
        /// IV. Returns Base64 of the IV followed by the ciphertext.
        /// </summary>
        public static string EncryptString(this string text)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);

            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(KeySource));
                aes.GenerateIV();

                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    using (CryptoStream crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                    {
                        crypto.Write(plain, 0, plain.Length);
                        crypto.FlushFinalBlock();
                        return Convert.ToBase64String(output.ToArray());
                    }
                }
            }
        }
    }
}
