/*
 * Turns text into a reversible string and back using Triple DES in ECB mode, keyed by the MD5 hash
 * of a fixed key string. Encrypt emits Base64 with '+' and '/' replaced by '-' and '_', and
 * Decrypt reverses that swap before decoding. The two methods must therefore keep the same key,
 * mode and character substitution.
 */
namespace WordAddIn
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class Security
    {
        private static string strkey = "<encryption-key>";

        public static string Encrypt(string text)
        {
            try
            {
                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
                // MD5 yields 16 bytes, a valid Triple DES key length, so the hash is assigned
                // directly as the key.
                byte[] byteHash = hashMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strkey));
                hashMD5 = null;
                DES.Key = byteHash;
                DES.Mode = CipherMode.ECB;
                byte[] Buffer = System.Text.Encoding.UTF8.GetBytes(text);
                // With the default PKCS7 padding, output is rounded up to 8-byte blocks. For
                // example, a 5-byte UTF-8 input becomes 8 cipher bytes and 12 Base64 characters.
                return Convert.ToBase64String(DES.CreateEncryptor().TransformFinalBlock(Buffer, 0, Buffer.Length)).Replace('+', '-').Replace('/', '_');
            }
            catch (System.Exception ex)
            {
                // Failures are returned as text beginning "Wrong Input. " rather than thrown.
                return "Wrong Input. " + ex.Message;
            }
        }

        public static string Decrypt(string text)
        {
            text = text.Replace('-', '+').Replace('_', '/');
            try
            {
                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
                byte[] byteHash = hashMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strkey));
                hashMD5 = null;
                DES.Key = byteHash;
                DES.Mode = CipherMode.ECB;
                byte[] Buffer = Convert.FromBase64String(text);
                string decrypted = System.Text.Encoding.UTF8.GetString(DES.CreateDecryptor().TransformFinalBlock(Buffer, 0, Buffer.Length));
                DES = null;
                return decrypted;
            }
            catch (System.Exception ex)
            {
                // Any failure, such as invalid Base64 or a padding mismatch, yields an empty
                // string.
                return "";
            }
        }
    }
}
