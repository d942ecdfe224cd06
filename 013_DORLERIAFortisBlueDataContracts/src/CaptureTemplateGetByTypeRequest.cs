/*
 * Request contract that adds one Guid member, TypeID, to the members RequestBase serializes,
 * naming the type whose capture templates are wanted.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the CaptureTemplateGetByType object.</summary>
    [DataContract]
    public class CaptureTemplateGetByTypeRequest : RequestBase
    {
        private Guid typeID;

        [DataMember]
        public Guid TypeID { get { return this.typeID; } set { this.typeID = value; } }
    }
}
