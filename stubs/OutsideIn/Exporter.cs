// Stand-in for Oracle Outside In (the conversion engine behind Server.StellentLib.dll), which no
// registry serves. StellentLib.c hands each call here. It tells apart the types it can read by
// their first bytes, draws plain text and the text of e-mail files (.eml, Outlook .msg, read
// through MsgReader) onto pages and saves every frame of an image; page files
// are named as Outside In names them (out.ext, out0001.ext, ...), JPEG when a quality is given,
// else TIFF with the page's resolution. Other types are refused with -1 and an error text.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace OutsideIn
{
    public static class Exporter
    {
        // Outside In file ids (FI_*) of the types the stand-in tells apart.
        const int FI_TEXT = 1170;
        const int FI_HTML = 1101;
        const int FI_OUTLOOK_MSG = 1143;
        const int FI_MIMEMAIL = 1192;
        const int FI_BMP = 1500;
        const int FI_TIFF = 1501;
        const int FI_GIF = 1503;
        const int FI_JPEGFIF = 1535;
        const int FI_PDF = 1557;
        const int FI_PNG = 1574;

        public static int GetNativeDocType(string inFileName, IntPtr error, int size)
        {
            int type = Identify(inFileName);
            if (type == 0)
            {
                return Fail(error, size, "The file type of " + inFileName + " is not known to the Outside In stand-in");
            }
            return type;
        }

        public static int ExportTextToFile(string inFileName, string outFileName, IntPtr error, int size)
        {
            int type = Identify(inFileName);
            if (type != FI_TEXT && type != FI_OUTLOOK_MSG && type != FI_MIMEMAIL)
            {
                return Fail(error, size, "The Outside In stand-in extracts text from plain text and e-mail files only");
            }
            File.WriteAllText(outFileName, Text(inFileName, type), Encoding.UTF8);
            return 0;
        }

        /// <summary>
        /// Writes the extracted text as UTF-16 XML: each page's text, as ExportToImageFile draws
        /// it, after an empty page element with its ordinal (from 1).
        /// </summary>
        public static int ExportPageInfoFile(string inFileName, string outFileName, IntPtr error, int size)
        {
            string textFile = Path.GetTempFileName();
            int result = ExportTextToFile(inFileName, textFile, error, size);
            if (result == 0)
            {
                var texts = new System.Collections.Generic.List<string>();
                foreach (Bitmap page in TextPages(File.ReadAllText(textFile), 100, texts))
                    page.Dispose();
                using (System.Xml.XmlWriter xml = System.Xml.XmlWriter.Create(outFileName, new System.Xml.XmlWriterSettings { Encoding = Encoding.Unicode }))
                {
                    xml.WriteStartElement("pages");
                    for (int i = 0; i < texts.Count; i++)
                    {
                        xml.WriteStartElement("page");
                        xml.WriteAttributeString("ordinal", (i + 1).ToString());
                        xml.WriteEndElement();
                        xml.WriteString(texts[i]);
                    }
                    xml.WriteEndElement();
                }
            }
            File.Delete(textFile);
            return result;
        }

        /// <summary>
        /// Returns the number of pages written; dpi 0 draws text at 100 DPI.
        /// </summary>
        public static int ExportToImageFile(string inFileName, string outFileName, int quality, IntPtr error, int size, int dpi)
        {
            int type = Identify(inFileName);
            if (type == FI_TEXT || type == FI_OUTLOOK_MSG || type == FI_MIMEMAIL)
            {
                return Save(TextPages(Text(inFileName, type), dpi > 0 ? dpi : 100), outFileName, quality);
            }
            if (type == FI_BMP || type == FI_TIFF || type == FI_GIF || type == FI_JPEGFIF || type == FI_PNG)
            {
                using (Image image = Image.FromFile(inFileName))
                {
                    int frames = image.GetFrameCount(FrameDimension.Page);
                    Bitmap[] pages = new Bitmap[frames];
                    for (int i = 0; i < frames; i++)
                    {
                        image.SelectActiveFrame(FrameDimension.Page, i);
                        pages[i] = new Bitmap(image);
                    }
                    return Save(pages, outFileName, quality);
                }
            }
            return Fail(error, size, "The Outside In stand-in cannot convert " + Path.GetFileName(inFileName) + " to images");
        }

        static int Identify(string path)
        {
            byte[] head = new byte[4096];
            int n;
            using (FileStream fs = File.OpenRead(path))
            {
                n = fs.Read(head, 0, head.Length);
            }
            Func<string, bool> starts = magic => n >= magic.Length && Enumerable.Range(0, magic.Length).All(i => head[i] == magic[i]);
            if (starts("%PDF")) return FI_PDF;
            if (starts("II*\0") || starts("MM\0*")) return FI_TIFF;
            if (starts("\xFF\xD8\xFF")) return FI_JPEGFIF;
            if (starts("\x89PNG")) return FI_PNG;
            if (starts("GIF8")) return FI_GIF;
            if (starts("BM")) return FI_BMP;
            // an Outlook message is a compound file with the message's property streams
            if (starts("\xD0\xCF\x11\xE0") && Encoding.Unicode.GetString(File.ReadAllBytes(path)).Contains("__substg1.0_")) return FI_OUTLOOK_MSG;
            if (Array.IndexOf(head, (byte)0, 0, n) >= 0) return 0;
            string text = Encoding.UTF8.GetString(head, 0, n).TrimStart().ToLowerInvariant();
            // an Internet message begins with its header lines, among them From:; the whole header block, up to its first empty line, is read
            string header = string.Join("\n", File.ReadLines(path).SkipWhile(string.IsNullOrWhiteSpace).TakeWhile(line => line.Length > 0)).TrimStart().ToLowerInvariant();
            if (System.Text.RegularExpressions.Regex.IsMatch(header + "\n", @"^([!-9;-~]+:.*\r?\n([ \t].*\r?\n)*)*from:")) return FI_MIMEMAIL;
            return text.StartsWith("<html") || text.StartsWith("<!doctype html") ? FI_HTML : FI_TEXT;
        }

        /// <summary>
        /// The text of a plain text file; of an e-mail file its sender, recipients, date and
        /// subject, then its body.
        /// </summary>
        static string Text(string path, int type)
        {
            if (type == FI_OUTLOOK_MSG)
            {
                using (MsgReader.Outlook.Storage.Message msg = new MsgReader.Outlook.Storage.Message(path))
                {
                    return "From: " + msg.GetEmailSender(false, false) + "\nTo: " + msg.GetEmailRecipients(MsgReader.Outlook.RecipientType.To, false, false)
                        + "\nSent: " + msg.SentOn + "\nSubject: " + msg.Subject + "\n\n" + msg.BodyText;
                }
            }
            if (type == FI_MIMEMAIL)
            {
                MsgReader.Mime.Message mime = MsgReader.Mime.Message.Load(new FileInfo(path));
                return "From: " + mime.Headers.From + "\nTo: " + mime.GetEmailAddresses(mime.Headers.To, false, false)
                    + "\nSent: " + mime.Headers.Date + "\nSubject: " + mime.Headers.Subject + "\n\n" + (mime.TextBody == null ? "" : mime.TextBody.GetBodyAsText());
            }
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Letter pages with the text's lines, wrapped at the margins; texts, if given, gets the
        /// lines of each page.
        /// </summary>
        static Bitmap[] TextPages(string text, int dpi, System.Collections.Generic.List<string> texts = null)
        {
            var pages = new System.Collections.Generic.List<Bitmap>();
            var lines = new System.Collections.Generic.Queue<string>(text.Replace("\r", "").Split('\n'));
            int width = (int)(8.5 * dpi), height = 11 * dpi;
            float margin = dpi * 0.75f;
            using (Font font = new Font(FontFamily.GenericMonospace, 10f * dpi / 72, GraphicsUnit.Pixel))
            {
                do
                {
                    Bitmap page = new Bitmap(width, height);
                    StringBuilder shown = new StringBuilder();
                    page.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        float y = margin;
                        while (lines.Count > 0 && y + font.Height <= height - margin)
                        {
                            string line = lines.Dequeue();
                            shown.Append(line).Append('\n');
                            SizeF used = g.MeasureString(line, font, (int)(width - 2 * margin));
                            g.DrawString(line, font, Brushes.Black, new RectangleF(margin, y, width - 2 * margin, used.Height));
                            y += Math.Max(used.Height, font.Height);
                        }
                    }
                    pages.Add(page);
                    if (texts != null)
                        texts.Add(shown.ToString());
                }
                while (lines.Count > 0);
            }
            return pages.ToArray();
        }

        static int Save(Bitmap[] pages, string outFileName, int quality)
        {
            string stem = Path.Combine(Path.GetDirectoryName(outFileName), Path.GetFileNameWithoutExtension(outFileName));
            string ext = Path.GetExtension(outFileName);
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == (quality > 0 ? "image/jpeg" : "image/tiff"));
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = quality > 0
                ? new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality)
                : new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            for (int i = 0; i < pages.Length; i++)
            {
                // Through a managed stream: GDI+ would take the callers' Windows paths literally.
                using (FileStream fs = File.Create(i == 0 ? outFileName : stem + i.ToString("X4") + ext))
                {
                    pages[i].Save(fs, codec, parameters);
                }
                // GDI+ here writes a TIFF without its resolution, which Outside In's pages carry
                if (quality == 0)
                    using (BitMiracle.LibTiff.Classic.Tiff tif = BitMiracle.LibTiff.Classic.Tiff.Open(i == 0 ? outFileName : stem + i.ToString("X4") + ext, "r+"))
                    {
                        tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.XRESOLUTION, pages[i].HorizontalResolution > 0 ? pages[i].HorizontalResolution : 96);
                        tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.YRESOLUTION, pages[i].VerticalResolution > 0 ? pages[i].VerticalResolution : 96);
                        tif.SetField(BitMiracle.LibTiff.Classic.TiffTag.RESOLUTIONUNIT, BitMiracle.LibTiff.Classic.ResUnit.INCH);
                        tif.RewriteDirectory();
                    }
                pages[i].Dispose();
            }
            return pages.Length;
        }

        /// <summary>
        /// Writes the error text into the caller's buffer, as the native library does.
        /// </summary>
        static int Fail(IntPtr error, int size, string message)
        {
            byte[] text = Encoding.UTF8.GetBytes(message);
            int length = Math.Min(text.Length, size - 1);
            Marshal.Copy(text, 0, error, length);
            Marshal.WriteByte(error, length, 0);
            return -1;
        }
    }
}
