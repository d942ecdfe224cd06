using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SortField : QueryField
    {
        /// <summary>
        /// Defaults to false, meaning not ascending, when left unset.
        /// </summary>
        public bool Ascending { get; set; }
    }
}
