/*
 * Response contract returning an Inbox array together with a single DatabaseId shared by the whole
 * array. The constructors forward UserInfo and ResultInfo to RespondBase, and both members stay at
 * their defaults until set.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the Inbox GetListResponse object.</summary>
    [DataContract]
    public class InboxesGetListResponse : RespondBase
    {
        private Guid databaseId;
        private Inbox[] inboxes;

        public InboxesGetListResponse() { }
        public InboxesGetListResponse(UserInfo userInfo) : base(userInfo) { }
        public InboxesGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }


        /// <summary>DatabaseID of the inboxes</summary>
        [DataMember]
        public Guid DatabaseId { get { return this.databaseId; } set { this.databaseId = value; } }

        /// <summary>Inbox Objects</summary>
        [DataMember]
        public Inbox[] Inboxes { get { return this.inboxes; } set { this.inboxes = value; } }
    }
}
