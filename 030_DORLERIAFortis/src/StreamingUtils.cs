using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// Reads, writes, types and scrubs the files of the document store.
    /// </summary>
    public class StreamingUtils
    {
        public static byte[] GetFileBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static void SetFileBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// The MIME type of a file, from its extension.
        /// </summary>
        public static string CheckType(string path)
        {
            return MimeMapping.GetMimeMapping(path);
        }

        /// <summary>
        /// Removes the control characters other than tab and line breaks from an exported text
        /// file, so that hit offsets match the text shown; returns the file name.
        /// </summary>
        public static string RemoveInvalidCharsForHitHiliting(string fileName)
        {
            string text;
            Encoding encoding;
            using (StreamReader reader = new StreamReader(fileName, true))
            {
                text = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (!char.IsControl(c) || c == '\t' || c == '\r' || c == '\n')
                {
                    result.Append(c);
                }
            }
            File.WriteAllText(fileName, result.ToString(), encoding);
            return fileName;
        }

        /// <summary>
        /// Overwrites files with the scrub of the given document type; nothing when the settings
        /// hold none for it.
        /// </summary>
        public static void ScrubFiles(Guid typeID, string[] files, FileScrubSettings[] settings)
        {
            if (settings == null)
            {
                return;
            }
            foreach (FileScrubSettings setting in settings)
            {
                if (setting.id == typeID)
                {
                    foreach (string file in files)
                    {
                        ScrubFile(file, setting);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Overwrites files with the passes of a scrub mode; None and NoScrub leave them.
        /// </summary>
        public static void ScrubFiles(string[] files, FileScrubMode mode)
        {
            if (mode == FileScrubMode.None || mode == FileScrubMode.NoScrub)
            {
                return;
            }
            FileScrubSettings setting = new FileScrubSettings();
            setting.PassWriteValues = mode == FileScrubMode.OnePass ? FileScrubType.onePass
                : mode == FileScrubMode.Dod3Pass ? FileScrubType.dod3Pass : FileScrubType.gutmann35Pass;
            foreach (string file in files)
            {
                ScrubFile(file, setting);
            }
        }

        /// <summary>
        /// Overwrites a file in place: one pass of zeros; DoD 5220.22-M zeros, ones and random
        /// bytes; or 35 passes of random bytes. The caller deletes the file.
        /// </summary>
        public static void ScrubFile(string file, FileScrubSettings settings)
        {
            int passes = settings.PassWriteValues == FileScrubType.onePass ? 1
                : settings.PassWriteValues == FileScrubType.dod3Pass ? 3 : 35;
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Write))
            {
                byte[] buffer = new byte[64 * 1024];
                long length = stream.Length;
                for (int pass = 0; pass < passes; pass++)
                {
                    stream.Position = 0;
                    for (long written = 0; written < length; written += buffer.Length)
                    {
                        if (settings.PassWriteValues == FileScrubType.gutmann35Pass || pass == 2)
                        {
                            rng.GetBytes(buffer);
                        }
                        else
                        {
                            byte fill = (byte)(pass == 0 ? 0x00 : 0xFF);
                            for (int i = 0; i < buffer.Length; i++)
                            {
                                buffer[i] = fill;
                            }
                        }
                        stream.Write(buffer, 0, (int)Math.Min(buffer.Length, length - written));
                    }
                    stream.Flush(true);
                }
            }
        }
    }
}
