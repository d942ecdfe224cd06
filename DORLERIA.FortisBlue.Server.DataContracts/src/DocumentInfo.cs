using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DocumentInfo
    {
        public bool canIncrementMinor { get; set; }
        public bool canUndoCheckOut { get; set; }
        public DateTime dateCreated { get; set; }
        public DateTime dateModified { get; set; }
        public string description { get; set; }
        public string documentName { get; set; }
        /// <summary>
        /// hasCheckedOut and isCheckedOut are distinct flags, and nothing here keeps them
        /// consistent.
        /// </summary>
        public bool hasCheckedOut { get; set; }
        public bool isCheckedOut { get; set; }
        public bool isMaster { get; set; }
        public string objectPath { get; set; }
        public bool onLegalHold { get; set; }
        public Guid primaryFieldID { get; set; }
        public bool versioning { get; set; }
        public Guid captureTemplate { get; set; }
        /// <summary>
        /// Both version parts default to zero, so an unset version reads as 0.0.
        /// </summary>
        public int majorVersion { get; set; }
        public int minorVersion { get; set; }
        public int pageCount { get; set; }
    }
}
