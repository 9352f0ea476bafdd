 /*
  * Hashes a string's UTF-8 bytes with MD5 and returns the digest as 32 lowercase hex characters.
  */
 using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace UnityGiftFoundation
{
	public class StringUtils
	{
		public static string Md5Sum(string strToEncrypt)
		{
			UTF8Encoding ue = new UTF8Encoding();
			byte[] bytes = ue.GetBytes(strToEncrypt);

			// hash bytes
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] hashBytes = md5.ComputeHash(bytes);

			// Convert the hash bytes to a string (base 16)
			string hashString = "";

			for (int i = 0; i < hashBytes.Length; i++)
			{
				// Each byte becomes two hex digits, with PadLeft restoring the leading zero, so
				// 0x0a gives 0a.
				hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
			}

			return hashString.PadLeft(32, '0');
		}

	}
}
