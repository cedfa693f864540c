/*
 * Encrypts and decrypts strings with DES, using the library's default mode and padding. Encrypt
 * and Decrypt read a key and IV from ResourceKeys.StringDecoder and pass them to the WithKey
 * methods. Ciphertext travels as a string of hex digit pairs. Any exception returns the input
 * unchanged.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
namespace StringEncryption
{
    class DesStringCipher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encrypt(string text)
        {
            string key = ResourceKeys.StringDecoder.Decode(39022);
            string iv = ResourceKeys.StringDecoder.Decode(39042);
            return EncryptWithKey(text, key, iv);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptWithKey(string text, string key, string iv)
        {
            try
            {
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                // DES needs exactly 8 key bytes, so a key that is not 8 ASCII characters makes the
                // setter throw, and the catch returns the plaintext. The IV has the same rule.
                des.Key = System.Text.Encoding.ASCII.GetBytes(key);
                des.IV = System.Text.Encoding.ASCII.GetBytes(iv);
                byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes(text);
                // BitConverter.ToString writes each byte as two uppercase hex digits, joined by
                // dashes. The Replace removes the decoded string from that output.
                return System.BitConverter.ToString(des.CreateEncryptor().TransformFinalBlock(plainBytes, 0, plainBytes.Length)).Replace(ResourceKeys.StringDecoder.Decode(39062), string.Empty);
            }
            catch { return text; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Decrypt(string text)
        {
            // These indices differ from Encrypt's. Encrypt's output decrypts here only if both
            // pairs decode to the same key and IV.
            string key = ResourceKeys.StringDecoder.Decode(39068);
            string iv = ResourceKeys.StringDecoder.Decode(39088);
            return DecryptWithKey(text, key, iv);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecryptWithKey(string text, string key, string iv)
        {
            try
            {
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                des.Key = System.Text.Encoding.ASCII.GetBytes(key);
                des.IV = System.Text.Encoding.ASCII.GetBytes(iv);
                // Integer division drops a trailing odd character, so "ABC" yields one byte. A
                // non-hex pair makes byte.Parse throw, and the input comes back unchanged.
                byte[] cipherBytes = new byte[text.Length / 2];
                int charIndex = 0;
                for (int byteIndex = 0; byteIndex < text.Length / 2; byteIndex++)
                {
                    cipherBytes[byteIndex] = byte.Parse(text[charIndex].ToString() + text[charIndex + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    charIndex += 2;
                }
                byte[] plainBytes = des.CreateDecryptor().TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                return System.Text.Encoding.UTF8.GetString(plainBytes, 0, plainBytes.Length);
            }
            catch { return text; }
        }
    }
}
