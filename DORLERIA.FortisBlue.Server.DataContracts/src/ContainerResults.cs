using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ContainerResults
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Results for this container, grouped in DocumentResults entries.
        /// </summary>
        public DocumentResults[] ResultTypes { get; set; }
    }
}
