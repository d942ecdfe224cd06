using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SharePointServer
    {
        public bool Authorized { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public Guid ID { get; set; }
        /// <summary>
        /// MachineID is an int, unlike the Guid ID; the two are set independently.
        /// </summary>
        public int MachineID { get; set; }
        public string Name { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
