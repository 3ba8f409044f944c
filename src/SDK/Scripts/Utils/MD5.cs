/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the digest as 32 lowercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// MD5加密
/// </summary>
namespace SDK.Scripts.Utils
{
    public class MD5
    {
        public static string GetMD5(string strToEncrypt)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strToEncrypt);
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] hash = md5.ComputeHash(bytes);
            md5.Clear();
            string value = string.Empty;
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes two lowercase hex digits: 0x0A gives "a", padded to "0a". The
                // 16 digest bytes therefore yield 32 characters.
                value += System.Convert.ToString(hash[i], 16).PadLeft(2, '0');
            }
            return value.PadLeft(32, '0');
        }
    }
}
