namespace Raltavia.Common
{
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// AES of the file service's protocol. Key and IV are derived from the key string with MD5,
    /// the way Security derives its key.
    /// </summary>
    public class AES
    {
        private static string strkey = "<encryption-key>";

        private static Aes Create()
        {
            MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
            Aes aes = Aes.Create();
            aes.Key = hashMD5.ComputeHash(Encoding.ASCII.GetBytes(strkey));
            aes.IV = hashMD5.ComputeHash(aes.Key);
            return aes;
        }

        public static byte[] EncryptAes(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            using (Aes aes = Create())
            {
                return aes.CreateEncryptor().TransformFinalBlock(buffer, 0, buffer.Length);
            }
        }

        public static string DecryptAes(byte[] data)
        {
            using (Aes aes = Create())
            {
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
