using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FederatedQuery : Query
    {
        /// <summary>
        /// Null until assigned, and an empty array names no locations.
        /// </summary>
        public SearchLocation[] Locations { get; set; }
    }
}
