/*
 * Contracts for pick lists. One request asks for the items of a pick list by Guid, and its
 * matching Respond class holds the list id with an array of PicklistItem. The other request sends
 * a string to check against a pick list, and its Respond class holds a validity flag and a string
 * value. Requests sit in the Contracts region, and the responses, named with Respond rather than
 * Response, sit in the Responses region.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Contracts
    [DataContract]
    public class PickListItemGetListRequest : RequestBase
    {
        private Guid pickListId;

        [DataMember]
        public Guid PickListId
        {
            get { return pickListId; }
            set { pickListId = value; }
        }
    }

    [DataContract]
    public class PickListValidateDataRequest : RequestBase
    {
        private Guid pickListId;
        private string data;

        [DataMember]
        public Guid PickListId
        {
            get { return pickListId; }
            set { pickListId = value; }
        }

        /// <summary>
        /// Passed as received: null or empty strings are not rejected here, so handling them falls
        /// to the service.
        /// </summary>
        [DataMember]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    #endregion

    #region Responses

    [DataContract]
    public class PickListItemGetListRespond : RespondBase
    {
        private Guid pickListId;
        private PicklistItem[] picklistItems;

        public PickListItemGetListRespond()
        {
        }

        public PickListItemGetListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public PickListItemGetListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Guid PickListId
        {
            get { return pickListId; }
            set { pickListId = value; }
        }

        /// <summary>
        /// A receiver sees null, not an empty array, when this member is absent from the message.
        /// </summary>
        [DataMember]
        public PicklistItem[] PicklistItems
        {
            get { return picklistItems; }
            set { picklistItems = value; }
        }
    }

    [DataContract]
    public class PickListValidateDataRespond : RespondBase
    {
        private bool isValid;
        private string plValue;

        public PickListValidateDataRespond()
        {
        }

        public PickListValidateDataRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public PickListValidateDataRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Serialized as Value, the property name, even though the backing field is plValue.
        /// </summary>
        [DataMember]
        public string Value
        {
            get { return plValue; }
            set { plValue = value; }
        }

        [DataMember]
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }
    }

    #endregion
}
