/*
 * Response that returns an array of Field along with TypeId and DatabaseId members. Those two
 * members use the same names and casing as on FieldsGetListRequest.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FieldsGetListRespond : RespondBase
    {
        private Field[] fields;
        private Guid typeId;
        private Guid databaseId;

        public FieldsGetListRespond()
        {
        }
        public FieldsGetListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public FieldsGetListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

         /// <summary>
         /// The getter hands out the stored array itself. A null array and an empty array are
         /// written differently on the wire.
         /// </summary>
         [DataMember]
        public Field[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }
        [DataMember]
        public Guid TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }
        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
    }
}
