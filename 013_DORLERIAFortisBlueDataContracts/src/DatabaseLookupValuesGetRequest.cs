/*
 * Request that names a database and a type by Guid and lists the lookup fields whose values are
 * wanted. Both constructors defer to RequestBase, and the second one passes the caller's UserInfo.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {    

    /// <summary>
    /// Data Contract for the database lookup values get request.
    /// </summary>
    [DataContract]
    public class DatabaseLookupValuesGetRequest : RequestBase {

        private Guid typeID;
        private Guid databaseID;
        /// <summary>
        /// Null unless set, and with EmitDefaultValue left at its default DataContractSerializer
        /// writes it as a nil element, not as an empty list.
        /// </summary>
        private DatabaseLookupField[] lookupFields;

        [DataMember]
        public DatabaseLookupField[] LookupFields
        {
            get { return lookupFields; }
            set { lookupFields = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }

        public DatabaseLookupValuesGetRequest() : base() {
        }

        public DatabaseLookupValuesGetRequest(UserInfo userInfo): base(userInfo) {
        }
    }
}
