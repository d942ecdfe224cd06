/*
 * Request contract that adds a database ID and a type ID to the UserInfo carried by RequestBase.
 * The UserInfo constructor passes its argument up the chain to RequestRespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name="DatabaseGetListRequest")]
    public class DatabaseGetListRequest : RequestBase
    {
        Guid databaseId;
        Guid typeId;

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

        public DatabaseGetListRequest()
        {
        }

        public DatabaseGetListRequest(UserInfo userInfo) : base(userInfo)
        {
        }
    }
}
