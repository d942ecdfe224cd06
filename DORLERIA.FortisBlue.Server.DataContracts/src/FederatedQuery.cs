using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FederatedQuery : Query
    {
        public Location[] Locations { get; set; }
    }
}
