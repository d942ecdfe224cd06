using System;
using System.IO;
using System.Security.Cryptography;

namespace DORLERIA.FortisBlue.Util
{
    /// <summary>
    /// Encrypts exported files with a password into "name.fbenc" files and decrypts them on
    /// import. A file holds a random salt followed by the AES-256 encrypted content; key and IV
    /// are derived from the password and the salt.
    /// </summary>
    public class AesEncryption
    {
        private const String extension = ".fbenc";
        private const int saltSize = 16;

        /// <summary>
        /// Writes filePath encrypted to filePath + ".fbenc" and deletes filePath.
        /// </summary>
        public static bool EncryptFile_Aes(String filePath, out String aesFilePath, String password)
        {
            aesFilePath = filePath + extension;
            byte[] salt = new byte[saltSize];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(salt);
            }
            using (Aes aes = CreateAes(password, salt))
            using (FileStream output = new FileStream(aesFilePath, FileMode.Create))
            {
                output.Write(salt, 0, salt.Length);
                using (CryptoStream cs = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                using (FileStream input = File.OpenRead(filePath))
                {
                    input.CopyTo(cs);
                }
            }
            File.Delete(filePath);
            return true;
        }

        /// <summary>
        /// Decrypts a ".fbenc" file into the file of the same name without ".fbenc", beside it or,
        /// with toTempFolder, in a new folder under the temp folder. False when the password is
        /// wrong or the file is not an encrypted file.
        /// </summary>
        public static bool DecryptFile_Aes(String aesFilePath, out String filePath, String password, bool toTempFolder)
        {
            String name = Path.GetFileName(aesFilePath);
            if (name.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - extension.Length);
            String folder = Path.GetDirectoryName(aesFilePath);
            if (toTempFolder)
            {
                folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
            }
            filePath = Path.Combine(folder, name);

            try
            {
                using (FileStream input = File.OpenRead(aesFilePath))
                {
                    byte[] salt = new byte[saltSize];
                    if (input.Read(salt, 0, saltSize) != saltSize)
                        return false;
                    using (Aes aes = CreateAes(password, salt))
                    using (CryptoStream cs = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (FileStream output = new FileStream(filePath, FileMode.Create))
                    {
                        cs.CopyTo(output);
                    }
                }
                return true;
            }
            catch (CryptographicException)
            {
                File.Delete(filePath);
                return false;
            }
        }

        private static Aes CreateAes(String password, byte[] salt)
        {
            Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(password, salt, 10000);
            Aes aes = Aes.Create();
            aes.Key = keyBytes.GetBytes(32);
            aes.IV = keyBytes.GetBytes(16);
            return aes;
        }
    }
}
