using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Zone
    {
        public bool AppendData { get; set; }
        /// <summary>
        /// Type codes are plain ints with no enum, so valid ranges are not checked here.
        /// </summary>
        public int BarCodeType { get; set; }
        public bool Digits { get; set; }
        public Guid FieldID { get; set; }
        public int HandWritingStyle { get; set; }
        public int Height { get; set; }
        public bool LowerCase { get; set; }
        public bool Miscellaneous { get; set; }
        public bool Punctuation { get; set; }
        public int ReadInDir { get; set; }
        public int SequenceNumber { get; set; }
        public int TextType { get; set; }
        public bool UpperCase { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Position and size are separate values, unlike the four-edge Left, Top, Right and Bottom
        /// of the OCR zone requests.
        /// </summary>
        public int XPos { get; set; }
        public int YPos { get; set; }
        public int ZoneType { get; set; }
        public bool ZoomToZone { get; set; }
    }
}
