using System;
using System.Text;

namespace WTIRC4
{
    // RC4 stream cipher of the stored passwords. Cipher text is handed around as a string of
    // byte-valued characters (0-255) and stored base64 encoded; plain text and key are UTF-8.
    public class RC4
    {
        /// <summary>
        /// ISO-8859-1 maps every byte 0-255 to the char with the same code and back, so cipher
        /// bytes survive the string round trip unchanged. UTF-8 would corrupt any byte above 127.
        /// </summary>
        static readonly Encoding Bytes = Encoding.GetEncoding("ISO-8859-1");

        public string Encrypt(string strKey, string strText, bool bKeyIsHex)
        {
            return Bytes.GetString(Crypt(KeyBytes(strKey, bKeyIsHex), Encoding.UTF8.GetBytes(strText)));
        }

        public string Decrypt(string strKey, string strData, bool bKeyIsHex)
        {
            return Encoding.UTF8.GetString(Crypt(KeyBytes(strKey, bKeyIsHex), Bytes.GetBytes(strData)));
        }

        public string base64Encode(string strData)
        {
            return Convert.ToBase64String(Bytes.GetBytes(strData));
        }

        public string base64Decode(string strData)
        {
            return Bytes.GetString(Convert.FromBase64String(strData));
        }

        static byte[] KeyBytes(string strKey, bool bKeyIsHex)
        {
            if (!bKeyIsHex)
            {
                return Encoding.UTF8.GetBytes(strKey);
            }
            // Each pair of hex digits gives one byte, so "0A1B" becomes {0x0A, 0x1B}. An odd last
            // digit is ignored, and a non-hex pair throws FormatException.
            byte[] key = new byte[strKey.Length / 2];
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = Convert.ToByte(strKey.Substring(i * 2, 2), 16);
            }
            return key;
        }

        /// <summary>
        /// XOR with the keystream is its own inverse, so the same routine both encrypts and
        /// decrypts.
        /// </summary>
        static byte[] Crypt(byte[] key, byte[] data)
        {
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
            }
            // An empty key makes key.Length zero, and the modulo here throws
            // DivideByZeroException.
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] output = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                output[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return output;
        }
    }
}
