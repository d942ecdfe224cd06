using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Both IDs default to Guid.Empty when unset; nothing here validates them.
    /// </summary>
    [Serializable]
    public class SearchLocation
    {
        public Guid ContainerID { get; set; }
        public Guid DatabaseID { get; set; }
    }
}
