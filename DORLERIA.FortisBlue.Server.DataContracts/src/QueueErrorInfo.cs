using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// ItemType is a plain int and ItemXML is raw text; neither is parsed or checked here.
    /// </summary>
    [Serializable]
    public class QueueErrorInfo
    {
        public Guid DatabaseID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string ErrorText { get; set; }
        public int ItemType { get; set; }
        public string ItemXML { get; set; }
        public string Name { get; set; }
        public Guid ObjectID { get; set; }
        public Guid QueueErrorID { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
