using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// A data-and-documents import that failed after it had imported some documents; it carries
    /// how many went in, so a batch import can still count them.
    /// </summary>
    public class DataImportException : OALSafeException
    {
        public DataImportException(string message, int documentsImported) : base(message)
        {
            DocumentsImported = documentsImported;
        }

        public int DocumentsImported { get; private set; }
    }
}
