/*
 * Adds string helpers for clipping, taking the text between two markers and splitting on a string
 * separator, plus RSA encryption to Base64 and back. Encryption and decryption both build their
 * key pair from a named key container, so decrypting needs the name that was used to encrypt.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringExtensions
    {
        public static string Left(this string s, int length)
        {
            // Clamps length into 0..s.Length, so Left("abc", 5) gives "abc" and a negative length
            // gives "".
            return s.Substring(0, Math.Max(0, Math.Min(length, s.Length)));
        }

        public static string Right(this string s, int length)
        {
            // Right("abcdef", 2) starts at 6 - 2 = 4 and gives "ef".
            return s.Substring(s.Length - Math.Max(0, Math.Min(length, s.Length)));
        }

        /// <summary>The text between the first start and the end after it; "" where either is missing.</summary>
        public static string GetBetween(this string s, string start, string end)
        {
            int from = s.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            // The end marker is searched only after the start marker, so "[a]b]" between "[" and
            // "]" gives "a".
            int to = s.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : s.Substring(from, to - from);
        }

        public static string[] Split(this string s, string separator, StringSplitOptions options)
        {
            return s.Split(new[] { separator }, options);
        }

        /// <summary>Encrypts to Base64 with the RSA key pair kept in the key container named key; "" names the program's own.</summary>
        public static string EncryptRSA(this string s, string key)
        {
            // The true argument selects OAEP padding, which DecryptRSA uses as well.
            using (var rsa = KeyPair(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), true));
        }

        public static string DecryptRSA(this string s, string key)
        {
            using (var rsa = KeyPair(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(s), true));
        }

        private static RSACryptoServiceProvider KeyPair(string key)
        {
            // An empty key falls back to the container named App, and the container keeps its
            // pair, so later calls with the same name reuse it.
            return new RSACryptoServiceProvider(2048, new CspParameters { KeyContainerName = key == "" ? "App" : key });
        }
    }
}
