using System;
using System.Security.Cryptography;
using System.Text;

namespace DORLERIA.FortisBlue.Util
{
    /// <summary>
    /// Salted SHA-256 hashes of user passwords.
    /// </summary>
    public class SHA256Encryption
    {
        /// <summary>
        /// A random salt of the given number of bytes, base64 encoded.
        /// </summary>
        public static String GenerateSalt(int size)
        {
            byte[] salt = new byte[size];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(salt);
            }
            return Convert.ToBase64String(salt);
        }

        /// <summary>
        /// The base64 encoded SHA-256 hash of the password followed by the salt.
        /// </summary>
        public static String GenerateHash(String password, String salt)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password + salt)));
            }
        }
    }
}
