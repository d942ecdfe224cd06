using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum OutputFormat
    {
        MultiPageTiff,
        MultiPagePdf,
        OriginalFile,
        AnnotatedTiff,
        AnnotatedPdf
    }
}
