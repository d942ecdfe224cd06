using System;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.Server.OCR
{
    /// <summary>
    /// A failed OCR request, carrying the result code and message that the OCR service sent back.
    /// </summary>
    public class OCRException : BasePrivirexException
    {
        public OCRException(string message, Exception innerException, string errorCode) : base(message, innerException, errorCode)
        {
        }
    }
}
