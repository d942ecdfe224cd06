/*
 * Carries one page of a rendition between steps. CacheBytes holds the cached page image that an
 * exporter such as JPGExporter decodes, and PageBytes with FileBytesFormat holds the exported
 * result. The identifiers and the OCR word blocks are written only through the Set methods and
 * read through get-only properties.
 */
using System;
using DORLERIA.OCR;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    public class RenderedPage
    {
        /// <summary>
        /// Only SetCacheBytes writes this field, and it stores the array reference it is given.
        /// </summary>
        protected byte[] cacheBytes;
        protected byte[] pageBytes;
        protected Fortis.RenditionFormat bytesFormat;
        protected Guid originatingSystemID;
        protected Guid databaseID;
        protected Guid docVersionID;
        protected Guid fileID;
        protected Guid pageID;
        protected int pageNumber;
        protected WordBlockResult[] textBehind; // Array of one or more words and location

        /// <summary>
        /// Every field stays null, Guid.Empty or 0 until it is set.
        /// </summary>
        public RenderedPage()
        {
        }

        public byte[] CacheBytes
        {
            get { return this.cacheBytes; }
        }

        /// <summary>
        /// JPGExporter.Process sets this, together with FileBytesFormat, after it has encoded all
        /// pages.
        /// </summary>
        public byte[] PageBytes
        {
            get { return this.pageBytes; }
            set { this.pageBytes = value; }
        }

        public Fortis.RenditionFormat FileBytesFormat
        {
            get { return this.bytesFormat; }
            set { this.bytesFormat = value; }
        }

        public void SetCacheBytes(byte[] cacheFile)
        {
            cacheBytes = cacheFile;
        }

        public Guid OriginatingSystemID
        {
            get { return originatingSystemID; }
        }

        public void SetOriginatingSystemID(Guid id)
        {
            originatingSystemID = id;
        }

        public Guid DatabaseID
        {
            get { return databaseID; }
        }

        public void SetDatabaseID(Guid id)
        {
            databaseID = id;
        }

        public Guid DocVersionID
        {
            get { return docVersionID; }
        }

        public void SetDocVersionID(Guid id)
        {
            docVersionID = id;
        }

        public Guid FileID
        {
            get { return fileID; }
        }

        public void SetFileID(Guid id)
        {
            fileID = id;
        }

        public Guid PageID
        {
            get { return pageID; }
        }

        public void SetPageID(Guid id)
        {
            pageID = id;
        }

        /// <summary>
        /// JPGExporter passes this number to BurnAnnotations to pick the annotations it burns into
        /// the page.
        /// </summary>
        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }


        public WordBlockResult[] TextBehind
        {
            get { return textBehind; }
        }

        public void SetTextBehind(WordBlockResult[] txt)
        {
            textBehind = txt;
        }

    } //end of class RenderedPage
}
