using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Annotation
    {
        /// <summary>
        /// The setter stores the array reference, so later changes by the caller show through.
        /// </summary>
        public byte[] Data { get; set; }
        public Guid ID { get; set; }
        public byte[] Timestamp { get; set; }
    }
}
