namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The recognition result of one page, as a document import receives it.
    /// </summary>
    public class OCRResult
    {
        public DORLERIA.OCR.RecognitionResult RecognitionResponse;
    }
}
