/*
 * Encrypts text to Base64 through one shared instance. Its key and IV are computed once in the
 * private constructor, so the output depends only on the input text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// Rijndael加密(单例)，结果为Base64文字
    /// </summary>
    public class Rijndael
    {
        private static Rijndael m_Instance;
        private readonly byte[] m_Key;
        /// <summary>
        /// Filled from the first 16 bytes of m_Key in the constructor.
        /// </summary>
        private readonly byte[] m_IV = new byte[16];

        private Rijndael()
        {
            // The key is derived from this class's name: the same text always encrypts the same way.
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 gives 32 bytes, so the cipher runs with a 256-bit key.
                m_Key = sha.ComputeHash(Encoding.UTF8.GetBytes(typeof(Rijndael).FullName));
            }
            Array.Copy(m_Key, m_IV, m_IV.Length);
        }

        public static Rijndael Instatnce
        {
            get
            {
                // The instance is built on first use of the property.
                if (m_Instance == null)
                {
                    m_Instance = new Rijndael();
                }
                return m_Instance;
            }
        }

        public string Encrypt(string text)
        {
            using (RijndaelManaged aes = new RijndaelManaged())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(m_Key, m_IV))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // RijndaelManaged's defaults apply here: a 128-bit block, CBC and PKCS7 padding.
                // The ciphertext is therefore the UTF-8 length rounded up to the next 16 bytes
                // before Base64; 5 bytes give 16, and 16 bytes give 32.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
