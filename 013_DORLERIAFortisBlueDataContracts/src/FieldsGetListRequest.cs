/*
 * Request contract for a field list, scoped by a database GUID and a type GUID. Both are
 * Guid.Empty when they are absent from the message.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FieldsGetListRequest : RequestBase
    {
        private Guid databaseId;
        private Guid typeId;

         [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
        [DataMember]
        public Guid TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }
    }
}
