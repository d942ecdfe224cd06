using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Location
    {
        public Guid ContainerID { get; set; }
        public Guid DatabaseID { get; set; }
    }
}
