using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Format : Base
    {
        /// <summary>
        /// Attributes and FormatType are plain ints here, not the FormatType enum.
        /// </summary>
        public int Attributes { get; set; }
        public int FormatType { get; set; }
        public string Mask { get; set; }
    }
}
