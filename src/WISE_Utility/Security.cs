/*
 * Converts strings to upper-case hex DES ciphertext and back, with EncryptPwd and DecryptPwd
 * passing a fixed key and IV to the general EncryptDES and DecryptDES. Both directions return
 * their input unchanged on any failure, so the return value alone does not show whether conversion
 * happened.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;

namespace WISE_Utility
{
    class Security
    {
        public static string EncryptPwd(string encryptStr)
        {
            string key = "KEY_HERE";
            string iv = "IV_HERE_";
            return EncryptDES(encryptStr, key, iv);
        }

        /// <summary>
        /// DES加密字串
        /// </summary>
        /// <param name="original">原始字串</param>
        /// <returns>加密後字串</returns>
        public static string EncryptDES(string original, string key, string iv)
        {
            try
            {
                // Key and IV are taken as ASCII bytes and must come to 8 bytes each for DES,
                // otherwise setting them throws and the original string is returned. UTF-8 text is
                // encrypted with the provider's defaults (CBC, PKCS7 padding) and hexed with
                // BitConverter's dashes removed: bytes 0A 1F give "0A1F". Padding rounds up to
                // whole 8-byte blocks, so 5 input bytes yield 16 hex characters and 8 yield 32.
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                cryptoProvider.Key = System.Text.Encoding.ASCII.GetBytes(key);
                cryptoProvider.IV = System.Text.Encoding.ASCII.GetBytes(iv);
                byte[] bytes = Encoding.UTF8.GetBytes(original);
                return BitConverter.ToString(
                    cryptoProvider.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length)
                    ).Replace("-", string.Empty);
            }
            catch 
            {
                return original;
            }
        }

        public static string DecryptPwd(string EnDesStr)
        {
            string key = "KEY_HERE";
            string iv = "IV_HERE_";
            return DecryptDES(EnDesStr, key, iv);
        }

        /// <summary>
        /// DES解密字串
        /// </summary>
        /// <param name="hexString">DES加密字串</param>
        /// <returns>原始字串</returns>
        public static string DecryptDES(String hexString, string key, string iv)
        {
            try
            {
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                cryptoProvider.Key = System.Text.Encoding.ASCII.GetBytes(key);
                cryptoProvider.IV = System.Text.Encoding.ASCII.GetBytes(iv);
                // Two hex characters make one byte, so "0A1F" becomes {0x0A, 0x1F}; an odd
                // trailing character is dropped by the integer halving, and a non-hex pair makes
                // byte.Parse throw, returning hexString unchanged.
                byte[] b = new byte[hexString.Length / 2];
                int j = 0;
                for (int i = 0; i < hexString.Length / 2; i++)
                {
                    b[i] = byte.Parse(hexString[j].ToString() + hexString[j + 1].ToString(), NumberStyles.HexNumber);
                    j = j + 2;
                }
                // This also throws, and so returns the input, when the data is not whole 8-byte
                // blocks or its padding does not decrypt correctly under this key.
                byte[] bytes = cryptoProvider.CreateDecryptor().TransformFinalBlock(b, 0, b.Length);
                return System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
            catch
            {
                return hexString;
            }
        }

    }


}
