// Stand-in for the BestHTTP library: the MD5 helpers of BestHTTP.Extensions that the SDK calls.
using System.Security.Cryptography;
using System.Text;

namespace BestHTTP.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// MD5 of the string's ASCII bytes, as lower-case hex.
        /// </summary>
        public static string CalculateMD5Hash(this string input)
        {
            return Encoding.ASCII.GetBytes(input).CalculateMD5Hash();
        }

        /// <summary>
        /// MD5 of the bytes, as lower-case hex.
        /// </summary>
        public static string CalculateMD5Hash(this byte[] input)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(input);
            }

            StringBuilder builder = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                builder.Append(b.ToString("x2"));
            }
            return builder.ToString();
        }
    }
}
