// Stand-in for PDFTron PDFNet (pdftron.PDF), a commercial SDK that no registry serves. It reads
// a PDF's page count and document information through the PDFsharp package.
using System;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace pdftron.PDF
{
    /// <summary>
    /// A PDF date; a date the document does not hold is null.
    /// </summary>
    public class Date
    {
        public ushort year;
        public byte month;
        public byte day;
        public byte hour;
        public byte minute;
        public byte second;

        internal static Date FromDateTime(DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                return null;
            }
            return new Date
            {
                year = (ushort)value.Year,
                month = (byte)value.Month,
                day = (byte)value.Day,
                hour = (byte)value.Hour,
                minute = (byte)value.Minute,
                second = (byte)value.Second
            };
        }
    }

    public class PDFDocInfo
    {
        private readonly PdfDocumentInformation info;

        internal PDFDocInfo(PdfDocumentInformation info)
        {
            this.info = info;
        }

        public string GetAuthor() { return info.Author; }
        public string GetCreator() { return info.Creator; }
        public string GetProducer() { return info.Producer; }
        public string GetKeywords() { return info.Keywords; }
        public string GetSubject() { return info.Subject; }
        public string GetTitle() { return info.Title; }
        public Date GetCreationDate() { return Date.FromDateTime(info.CreationDate); }
        public Date GetModDate() { return Date.FromDateTime(info.ModificationDate); }
    }

    public partial class PDFDoc : IDisposable
    {
        private readonly PdfDocument document;

        public PDFDoc(string filename)
        {
            document = PdfReader.Open(filename, PdfDocumentOpenMode.InformationOnly);
        }

        public PDFDocInfo GetDocInfo()
        {
            return new PDFDocInfo(document.Info);
        }

        public int GetPageCount()
        {
            return document.PageCount;
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}
