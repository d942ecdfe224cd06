using System;

namespace DORLERIA.OCR
{
    /// <summary>
    /// The kinds of recognition data stored for a page.
    /// </summary>
    public enum RecognitionType
    {
        PlainTextInfo,
        WordBlockInfo,
        BarCodeInfo,
        HandwritingInfo,
        MICRInfo,
        ZoneInfo
    }

    /// <summary>
    /// Which kinds of recognition data a read returns.
    /// </summary>
    [Serializable]
    public class RecognitionOptions
    {
        public bool ProcessPlainText;
        public bool ProcessTextBehind;
        public bool ProcessBarCode;
        public bool ProcessHandwriting;
        public bool ProcessMicr;
        public bool ProcessZoneTemplate;
    }

    /// <summary>
    /// The recognition data of one page; a kind that was not read stays null.
    /// </summary>
    [Serializable]
    public class RecognitionResult
    {
        public int PageNumber;
        public string PlainText;
        public WordBlockResult[] WordBlockResults;
        public BarCodeResult[] BarCodeResults;
        public HandwritingResult[] HandwritingResults;
        public MicrResult[] MicrResults;
        public ZoneResult[] ZoneResults;
    }

    /// <summary>
    /// A recognised item and its position on the page, in pixels.
    /// </summary>
    [Serializable]
    public class PositionedResult
    {
        public int Left;
        public int Top;
        public int Width;
        public int Height;
    }

    [Serializable]
    public class WordBlockResult : PositionedResult
    {
        public string Word;
        public string OriginalWord;
        public int SequenceNumber;
    }

    [Serializable]
    public class BarCodeResult : PositionedResult
    {
        public string TextResult;
    }

    [Serializable]
    public class HandwritingResult : PositionedResult
    {
        public string TextResult;
    }

    [Serializable]
    public class MicrResult : PositionedResult
    {
        public string TextResult;
    }

    [Serializable]
    public class ZoneResult : PositionedResult
    {
        public string Text;
        public int SequenceNumber;
    }
}
