using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Zones for one page; Zones stays null until assigned.
    /// </summary>
    [Serializable]
    public class PageTemplate
    {
        public int PageNumber { get; set; }
        public Zone[] Zones { get; set; }
    }
}
