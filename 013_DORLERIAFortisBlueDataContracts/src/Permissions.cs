/*
 * Defines a contract of twenty independent boolean access flags covering documents, folders,
 * inboxes, types, fields and queries. ObjectPermissions extends it with the ID, name and type of
 * the user the flags belong to. The converting constructor copies every flag from the server
 * Permissions object. SecurityPolicy instead fills ObjectPermissions property by property, so the
 * two copy lists have to stay in step.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class Permissions
    {
        /// <summary>
        /// Leaves every flag false, the same result as converting a null server object.
        /// </summary>
        public Permissions()
        {

        }

        /// <summary>
        /// Copies all twenty flags straight into the backing fields. A null argument returns early,
        /// so the object grants nothing and every flag stays false. A flag added to this class must
        /// be added here, and in the SecurityPolicy copy loop, or converted objects will keep it
        /// false.
        /// </summary>
        public Permissions(DORLERIA.FortisBlue.Server.DataContracts.Permissions perms)
        {
            if (perms == null)
                return;

            this.documentHistory = perms.DocumentHistory;
            this.documentCheckOut = perms.DocumentCheckOut;
            this.documentDelete = perms.DocumentDelete;
            this.documentManage = perms.DocumentManage;
            this.documentModify = perms.DocumentModify;
            this.documentView = perms.DocumentView;
            this.documentDataModify = perms.DocumentDataModify;
            this.fieldModify = perms.FieldModify;
            this.fieldSet = perms.FieldSet;
            this.fieldView = perms.FieldView;
            this.folderAdd = perms.FolderAdd;
            this.folderManage = perms.FolderManage;
            this.folderView = perms.FolderView;
            this.inboxAdd = perms.InboxAdd;
            this.inboxManage = perms.InboxManage;
            this.inboxView = perms.InboxView;
            this.queryManage = perms.QueryManage;
            this.queryView = perms.QueryView;
            this.typeManage = perms.TypeManage;
            this.typeView = perms.TypeView;
        }

        /// <summary>
        /// Each flag is a plain bool with no coupling to the others; for example, setting
        /// DocumentManage does not set DocumentView.
        /// </summary>
        private bool documentView;
        [DataMember]
        public bool DocumentView
        {
            get { return documentView; }
            set { documentView = value; }
        }
        private bool documentModify;
        [DataMember]
        public bool DocumentModify
        {
            get { return documentModify; }
            set { documentModify = value; }
        }
        private bool documentDelete;
        [DataMember]
        public bool DocumentDelete
        {
            get { return documentDelete; }
            set { documentDelete = value; }
        }
        private bool documentHistory;
        [DataMember]
        public bool DocumentHistory
        {
            get { return documentHistory; }
            set { documentHistory = value; }
        }
        private bool documentCheckOut;

        [DataMember]
        public bool DocumentCheckOut
        {
            get { return documentCheckOut; }
            set { documentCheckOut = value; }
        }
        private bool documentManage;

        [DataMember]
        public bool DocumentManage
        {
            get { return documentManage; }
            set { documentManage = value; }
        }
        private bool documentDataModify;

        [DataMember]
        public bool DocumentDataModify
        {
            get { return documentDataModify; }
            set { documentDataModify = value; }
        }
        private bool folderView;

        [DataMember]
        public bool FolderView
        {
            get { return folderView; }
            set { folderView = value; }
        }
        private bool folderAdd;

        [DataMember]
        public bool FolderAdd
        {
            get { return folderAdd; }
            set { folderAdd = value; }
        }
        private bool folderManage;

        [DataMember]
        public bool FolderManage
        {
            get { return folderManage; }
            set { folderManage = value; }
        }
        private bool inboxView;

        [DataMember]
        public bool InboxView
        {
            get { return inboxView; }
            set { inboxView = value; }
        }
        private bool inboxAdd;

        [DataMember]
        public bool InboxAdd
        {
            get { return inboxAdd; }
            set { inboxAdd = value; }
        }
        private bool inboxManage;

        [DataMember]
        public bool InboxManage
        {
            get { return inboxManage; }
            set { inboxManage = value; }
        }
        private bool typeView;

        [DataMember]
        public bool TypeView
        {
            get { return typeView; }
            set { typeView = value; }
        }
        private bool typeManage;

        [DataMember]
        public bool TypeManage
        {
            get { return typeManage; }
            set { typeManage = value; }
        }
        private bool fieldView;

        [DataMember]
        public bool FieldView
        {
            get { return fieldView; }
            set { fieldView = value; }
        }
        private bool fieldSet;

        [DataMember]
        public bool FieldSet
        {
            get { return fieldSet; }
            set { fieldSet = value; }
        }
        private bool fieldModify;

        [DataMember]
        public bool FieldModify
        {
            get { return fieldModify; }
            set { fieldModify = value; }
        }
        private bool queryView;

        [DataMember]
        public bool QueryView
        {
            get { return queryView; }
            set { queryView = value; }
        }
        private bool queryManage;

        [DataMember]
        public bool QueryManage
        {
            get { return queryManage; }
            set { queryManage = value; }
        }

    }

    /// <summary>
    /// Permissions tied to one user identity. It has no converting constructor, so SecurityPolicy
    /// fills its inherited flags and its user members by property assignment.
    /// </summary>
    [DataContract]
    public class ObjectPermissions : Permissions
    {
        private Guid userID;

        [DataMember]
        public Guid UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        private string userName;

        [DataMember]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        private string userType;

        [DataMember]
        public string UserType
        {
            get { return userType; }
            set { userType = value; }
        }

    }
}
