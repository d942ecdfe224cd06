using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Output formats; the first five have the numbers of 013's OutputFormat (Tiff, Pdf, JPG,
    /// Native, JPGZIP), which the callers cast.
    /// </summary>
    public enum OutputFormat
    {
        MultiPageTiff,
        MultiPagePdf,
        JPG,
        OriginalFile,
        JPGZIP,
        AnnotatedTiff,
        AnnotatedPdf
    }
}
