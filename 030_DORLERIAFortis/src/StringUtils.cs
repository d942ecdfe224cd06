using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace DORLERIA.Fortis
{
    public class StringUtils
    {
        /// <summary>
        /// Converts a .NET date/time format pattern into the PHP date() letters that the web
        /// scripts format with, e.g. "M/d/yyyy h:mm:ss tt" becomes "n/j/Y g:i:s A".
        /// </summary>
        public static string ConvertNetToPHP(string format)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                int run = 1;
                while (i + run < format.Length && format[i + run] == c)
                {
                    run++;
                }

                switch (c)
                {
                    case 'y':
                        result.Append(run >= 3 ? "Y" : "y");
                        break;
                    case 'M':
                        result.Append(run >= 4 ? "F" : run == 3 ? "M" : run == 2 ? "m" : "n");
                        break;
                    case 'd':
                        result.Append(run >= 4 ? "l" : run == 3 ? "D" : run == 2 ? "d" : "j");
                        break;
                    case 'H':
                        result.Append(run >= 2 ? "H" : "G");
                        break;
                    case 'h':
                        result.Append(run >= 2 ? "h" : "g");
                        break;
                    case 'm':
                        result.Append("i");
                        break;
                    case 's':
                        result.Append("s");
                        break;
                    case 't':
                        result.Append("A");
                        break;
                    default:
                        result.Append(c, run);
                        break;
                }

                i += run;
            }

            return result.ToString();
        }

        /// <summary>
        /// Converts the PHP date() letters of a web format mask into the .NET date/time format
        /// pattern, the reverse of ConvertNetToPHP: "n/j/Y g:i:s A" becomes "M/d/yyyy h:mm:ss tt".
        /// </summary>
        public static string ConvertPHPToNet(string format)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in format)
            {
                switch (c)
                {
                    case 'Y': result.Append("yyyy"); break;
                    case 'y': result.Append("yy"); break;
                    case 'F': result.Append("MMMM"); break;
                    case 'M': result.Append("MMM"); break;
                    case 'm': result.Append("MM"); break;
                    case 'n': result.Append("M"); break;
                    case 'l': result.Append("dddd"); break;
                    case 'D': result.Append("ddd"); break;
                    case 'd': result.Append("dd"); break;
                    case 'j': result.Append("d"); break;
                    case 'H': result.Append("HH"); break;
                    case 'G': result.Append("H"); break;
                    case 'h': result.Append("hh"); break;
                    case 'g': result.Append("h"); break;
                    case 'i': result.Append("mm"); break;
                    case 's': result.Append("ss"); break;
                    case 'A':
                    case 'a': result.Append("tt"); break;
                    default: result.Append(c); break;
                }
            }
            return result.ToString();
        }

        public static bool IsGuid(string value)
        {
            Guid guid;
            return Guid.TryParse(value, out guid);
        }

        /// <summary>
        /// Removes the characters that break a file name inside a URL or a script string.
        /// </summary>
        public static string StripInvalidUrlCharacters(string value)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in value)
            {
                if (!char.IsControl(c) && "#%&+?;*\"'<>|".IndexOf(c) < 0)
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// The MD5 hash of the text's UTF-8 bytes, as 32 lower-case hex digits.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder result = new StringBuilder();
                foreach (byte b in hash)
                {
                    result.Append(b.ToString("x2"));
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// Zips a query export (.fex) file into a .zip beside it and returns the zip's path.
        /// </summary>
        public static string CompressFexFile(string fexFilePath)
        {
            string zipFilePath = Path.ChangeExtension(fexFilePath, ".zip");
            using (ZipArchive zip = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(fexFilePath, Path.GetFileName(fexFilePath));
            }
            return zipFilePath;
        }
    }
}
