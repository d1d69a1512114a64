// Stand-in for the bank's Java cipher helper (reached through IKVM), which no registry serves here:
// the named algorithm, the key's UTF-8 bytes, ECB, PKCS7 padding, Base64 out.
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.infosys.feba.tools.shoppingmallencryption
{
    public static class ShoppingMallSymmetricCipherHelper
    {
        public static string encrypt(string text, string key, string algorithm)
        {
            using (var cipher = SymmetricAlgorithm.Create(algorithm))
            {
                cipher.Key = Encoding.UTF8.GetBytes(key);
                cipher.Mode = CipherMode.ECB;
                cipher.Padding = PaddingMode.PKCS7;
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(cipher.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
