/*
 * Derives a Rijndael key and IV from a keyword by hashing it with SHA-384, and converts strings to
 * and from Base64 ciphertext with them. A key must be set by the keyword constructor, the Keyword
 * setter or a keyword overload before Encrypt or Decrypt, and each overload replaces the stored
 * key for all later calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace DORLERIA.FortisBlue
{
	public class SymmetricEncryption
	{
		/// <summary>
		/// Null until a keyword is supplied; Encrypt and Decrypt throw InvalidOperationException
		/// while it is unset.
		/// </summary>
		private byte[] Key;
		private byte[] Vector;

		public SymmetricEncryption()
		{
		}

		public SymmetricEncryption(String keyword)
		{
			GenerateKey(keyword);
		}

		public String Keyword
		{
			set { GenerateKey(value); }
		}

		/// <summary>
		/// The 48-byte hash splits into bytes 0-31 for the key and 32-47 for the IV, so one keyword
		/// always gives the same pair and the same plaintext always encrypts to the same text.
		/// </summary>
		private void GenerateKey(String keyword)
		{
			SHA384Managed sha = new SHA384Managed();
			byte[] hash = sha.ComputeHash(new UTF8Encoding().GetBytes(keyword));

			Key = new byte[32];
			Vector = new byte[16];

			Array.Copy(hash, 0, Key, 0, 32);
			Array.Copy(hash, 32, Vector, 0, 16);
		}

		public String Encrypt(String plainText, String keyword)
		{
			GenerateKey(keyword);
			return Encrypt(plainText);
		}

		public String Encrypt(String plainText)
		{
			if (Key == null)
				throw new InvalidOperationException("Keyword must be provided or set.");

			byte[] plainTextArray = new UTF8Encoding().GetBytes(plainText);

			// Uses the class defaults of a 128-bit block, CBC mode and PKCS7 padding, which
			// Decrypt must match.
			RijndaelManaged rm = new RijndaelManaged();
			ICryptoTransform ct = rm.CreateEncryptor(Key, Vector);

			MemoryStream ms = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);

			cs.Write(plainTextArray, 0, plainTextArray.Length);
			cs.FlushFinalBlock();

			cs.Close();
			ms.Close();

			// MemoryStream.ToArray still returns the contents after the stream is closed.
			return Convert.ToBase64String(ms.ToArray());
		}

		public String Decrypt(String encryptedText, string keyword)
		{
			GenerateKey(keyword);
			return Decrypt(encryptedText);
		}

		public String Decrypt(String encryptedText)
		{
			if (Key == null)
				throw new InvalidOperationException("Keyword must be provided or set.");

			byte[] encryptedArray = Convert.FromBase64String(encryptedText);

			RijndaelManaged rm = new RijndaelManaged();
			ICryptoTransform ct = rm.CreateDecryptor(Key, Vector);

			MemoryStream ms = new MemoryStream(encryptedArray);
			CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Read);

			// Padded plaintext is never longer than its ciphertext, so this buffer fits it; n is
			// the count of bytes actually read.
			byte[] decryptedArray = new byte[encryptedArray.Length];
			Int32 n = cs.Read(decryptedArray, 0, decryptedArray.Length);
			ms.Close();
			cs.Close();

			return new UTF8Encoding().GetString(decryptedArray, 0, n);
		}
	}
}
