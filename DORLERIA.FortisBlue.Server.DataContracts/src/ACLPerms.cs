using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Each flag is one permission, and a new instance has every flag false, so nothing is granted
    /// until set. Because the type is Serializable, the compiler-generated backing field of each
    /// auto-property is what gets serialized. Renaming a property renames that field, and
    /// previously serialized data no longer maps onto it.
    /// </summary>
    [Serializable]
    public class ACLPerms
    {
        /// <summary>
        /// Properties follow no alphabetical or category order. The name, not the position,
        /// identifies each serialized value, so keep existing names.
        /// </summary>
        public bool Folder_Delete { get; set; }
        public bool Inbox_Delete { get; set; }
        public bool Field_View { get; set; }
        public bool Folder_Manage_Permissions { get; set; }
        public bool Annotation_Add { get; set; }
        public bool Annotation_Delete { get; set; }
        public bool Annotation_HideRedactions { get; set; }
        public bool Annotation_Manage_Permissions { get; set; }
        public bool Annotation_Modify { get; set; }
        public bool Annotation_View { get; set; }
        public bool Field_Modify { get; set; }
        public bool Field_Set { get; set; }
        public bool Folder_Add { get; set; }
        public bool Folder_Create_Folder { get; set; }
        public bool Folder_Delete_Contents { get; set; }
        public bool Folder_Modify { get; set; }
        public bool Folder_View { get; set; }
        public bool Inbox_Add { get; set; }
        public bool Inbox_Create_Inbox { get; set; }
        public bool Inbox_Delete_Contents { get; set; }
        public bool Inbox_Manage_Permissions { get; set; }
        public bool Inbox_Modify { get; set; }
        public bool Inbox_View { get; set; }
        public bool Master_Data_Modify { get; set; }
        public bool Master_Data_Output { get; set; }
        public bool Master_Data_Purge { get; set; }
        public bool Master_Data_View { get; set; }
        /// <summary>
        /// The Master_ and Other_ groups carry the same thirteen suffixes. Adding a suffix to one
        /// group and not the other leaves them unmatched.
        /// </summary>
        public bool Master_Delete_Document_And_Data { get; set; }
        public bool Master_Document_Annotate { get; set; }
        public bool Master_Document_Manage_Permissions { get; set; }
        public bool Master_Document_Modify { get; set; }
        public bool Master_Document_Move { get; set; }
        public bool Master_Document_Output { get; set; }
        public bool Master_Document_Purge { get; set; }
        public bool Master_Document_View { get; set; }
        public bool Master_Manage_Versions { get; set; }
        public bool Other_Data_Modify { get; set; }
        public bool Other_Data_Output { get; set; }
        public bool Other_Data_Purge { get; set; }
        public bool Other_Data_View { get; set; }
        public bool Other_Delete_Document_And_Data { get; set; }
        public bool Other_Document_Annotate { get; set; }
        public bool Other_Document_Manage_Permissions { get; set; }
        public bool Other_Document_Modify { get; set; }
        public bool Other_Document_Move { get; set; }
        public bool Other_Document_Output { get; set; }
        public bool Other_Document_Purge { get; set; }
        public bool Other_Document_View { get; set; }
        public bool Other_Manage_Versions { get; set; }
        public bool Query_Delete { get; set; }
        public bool Query_Manage_Permissions { get; set; }
        public bool Query_Modify { get; set; }
        public bool Query_Run { get; set; }
        public bool Query_View { get; set; }
        public bool TypeRM_Approve { get; set; }
        public bool TypeRM_CheckoutMedia { get; set; }
        public bool TypeRM_ManageMedia { get; set; }
        public bool TypeRM_Modify { get; set; }
        public bool TypeRM_Set { get; set; }
        public bool Type_Add { get; set; }
        public bool Type_Manage { get; set; }
        public bool Type_ManagePermissions { get; set; }
        public bool Type_View { get; set; }
    }
}
