using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class TypeInfo : Base
    {
        /// <summary>
        /// Both flags default to false, so an unset type reads as neither full-text nor versioned.
        /// </summary>
        public bool Fulltext { get; set; }
        public bool Versioned { get; set; }
    }
}
