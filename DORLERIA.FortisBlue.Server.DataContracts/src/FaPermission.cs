using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FaPermission
    {
        /// <summary>
        /// Allow and Deny are separate flags, so both may be true or both false.
        /// </summary>
        public bool Allow { get; set; }
        public string Category { get; set; }
        public bool Deny { get; set; }
        public string DisplayCategory { get; set; }
        public string DisplayPermission { get; set; }
        public string Permission { get; set; }
    }
}
