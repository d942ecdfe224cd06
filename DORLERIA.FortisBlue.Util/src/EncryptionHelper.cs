using System;

namespace DORLERIA.FortisBlue.Util
{
    /// <summary>
    /// Encrypts the passwords and connection strings that are stored in configuration files and
    /// in the database, so that every part of the suite can read them back.
    /// </summary>
    public class EncryptionHelper
    {
        private const String keyword = "DORLERIA.FortisBlue.Util.EncryptionHelper";

        /// <summary>
        /// The text encrypted and base64 encoded; an empty or null text is returned as it is.
        /// </summary>
        public static String Encrypt(String plainText)
        {
            if (String.IsNullOrEmpty(plainText))
                return plainText;
            return new SymmetricEncryption(keyword).Encrypt(plainText);
        }

        /// <summary>
        /// The text that Encrypt gave; an empty or null text is returned as it is.
        /// </summary>
        public static String Decrypt(String encryptedText)
        {
            if (String.IsNullOrEmpty(encryptedText))
                return encryptedText;
            return new SymmetricEncryption(keyword).Decrypt(encryptedText);
        }
    }
}
