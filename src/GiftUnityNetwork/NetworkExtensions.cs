/*
 * Builds the request signature: Encrpt sets the query to accesskey=MD5(body + MD5(salt)), hashing
 * UTF-8 bytes through BestHTTP. Assigning Query replaces any query already on the builder, so the
 * URL carries only accesskey as its query.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Linq.Expressions;

using BestHTTP.Extensions;

namespace GiftUnityNetwork
{
	public static class NetworkExtensions
	{
        public static UriBuilder Encrpt(this UriBuilder builder, string body) {
            //规则: { 'accesskey' : md5(body+md5(salt) )}
            builder.Query = "accesskey=" + body.MD5EncrptWithSand();
            return builder;
        }
        public static string MD5EncrptWithSand(this string body) {
            return (body + "YOUR_SALT".GiftCalculateMD5Hash()).GiftCalculateMD5Hash();
        }

        public static string GiftCalculateMD5Hash(this string input) {
            return BestHTTP.Extensions.Extensions.CalculateMD5Hash(input.GetUtfBytes());
        }

        public static byte[] GetUtfBytes(this string str) {
            return System.Text.Encoding.UTF8.GetBytes(str);
        }
    }
}
