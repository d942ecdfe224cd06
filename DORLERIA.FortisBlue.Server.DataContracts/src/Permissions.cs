/*
 * The rights a caller holds on an object, one flag per action, grouped by document, field, folder,
 * inbox, query and type; Base.UsersEffPerms carries the effective set for the object it comes
 * with.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Permissions
    {
        /// <summary>
        /// The flags are independent; nothing in this class ties a Manage or Modify flag to its
        /// View flag.
        /// </summary>
        public bool DocumentCheckOut { get; set; }
        public bool DocumentDataModify { get; set; }
        public bool DocumentDelete { get; set; }
        public bool DocumentHistory { get; set; }
        public bool DocumentManage { get; set; }
        public bool DocumentModify { get; set; }
        public bool DocumentView { get; set; }
        public bool FieldModify { get; set; }
        public bool FieldSet { get; set; }
        public bool FieldView { get; set; }
        public bool FolderAdd { get; set; }
        public bool FolderManage { get; set; }
        public bool FolderView { get; set; }
        public bool InboxAdd { get; set; }
        public bool InboxManage { get; set; }
        public bool InboxView { get; set; }
        public bool QueryManage { get; set; }
        public bool QueryView { get; set; }
        public bool TypeManage { get; set; }
        public bool TypeView { get; set; }
    }
}
