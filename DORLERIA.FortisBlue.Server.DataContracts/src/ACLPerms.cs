using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ACLPerms
    {
        public bool Folder_Delete { get; set; }
        public bool Inbox_Delete { get; set; }
        public bool Field_View { get; set; }
        public bool Folder_Manage_Permissions { get; set; }
    }
}
