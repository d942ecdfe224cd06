using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Event
    {
        public Guid DatabaseID { get; set; }
        public string DatabaseName { get; set; }
        public string DocumentID { get; set; }
        public string EventGroupName { get; set; }
        public Guid EventID { get; set; }
        public string EventName { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when not set. The class does not fix the DateTime Kind.
        /// </summary>
        public DateTime EventTime { get; set; }
        public string FieldData { get; set; }
        public Guid ObjectID { get; set; }
        public string ObjectName { get; set; }
        public string ObjectPath { get; set; }
        public string ReasonCode { get; set; }
        public string UserName { get; set; }
        public string ObjectSecurityPolicyName { get; set; }
        /// <summary>
        /// Defaults to the zero member of ObjectTypes when not set.
        /// </summary>
        public ObjectTypes ObjectType { get; set; }
    }
}
