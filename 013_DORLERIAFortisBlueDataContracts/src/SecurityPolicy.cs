/*
 * Security policy contract that converts a server policy by copying its ID, name, description,
 * created and modified values and timestamp, then rebuilding its list of per-user permissions.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Security;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class SecurityPolicy : ObjectBase
    {
        public SecurityPolicy()
        { }

        /// <summary>
        /// The policy argument is read at once, so it must not be null. The created and modified
        /// values become text through ToString, in whatever format that call produces.
        /// </summary>
        public SecurityPolicy(DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy policy)
        {
            this.ID = policy.ID;
            this.Name = policy.Name;
            this.DateCreated = policy.DateCreated.ToString();
            this.DateModified = policy.DateModified.ToString();
            this.Description = policy.Description;
            this.Timestamp = policy.Timestamp;

            // A null server list leaves Permissions null rather than empty; otherwise the array
            // matches the server list in length and order, with x tracking the foreach position.
            if (policy.Permissions != null)
            {
                this.Permissions = new ObjectPermissions[policy.Permissions.Length];
                int x = 0;
                foreach (DORLERIA.FortisBlue.Server.DataContracts.ObjectPermissions perm in policy.Permissions)
                {
                    // Each entry is a new local ObjectPermissions with all twenty flags and the
                    // user ID, name and type copied one by one. A flag added to Permissions needs
                    // its own line here as well as in the Permissions constructor.
                    this.Permissions[x] = new DataContracts.ObjectPermissions();
                    this.Permissions[x].DocumentHistory = perm.DocumentHistory;
                    this.Permissions[x].DocumentCheckOut = perm.DocumentCheckOut;
                    this.Permissions[x].DocumentDelete = perm.DocumentDelete;
                    this.Permissions[x].DocumentManage = perm.DocumentManage;
                    this.Permissions[x].DocumentModify = perm.DocumentModify;
                    this.Permissions[x].DocumentView = perm.DocumentView;
                    this.Permissions[x].DocumentDataModify = perm.DocumentDataModify;
                    this.Permissions[x].FieldModify = perm.FieldModify;
                    this.Permissions[x].FieldSet = perm.FieldSet;
                    this.Permissions[x].FieldView = perm.FieldView;
                    this.Permissions[x].FolderAdd = perm.FolderAdd;
                    this.Permissions[x].FolderManage = perm.FolderManage;
                    this.Permissions[x].FolderView = perm.FolderView;
                    this.Permissions[x].InboxAdd = perm.InboxAdd;
                    this.Permissions[x].InboxManage = perm.InboxManage;
                    this.Permissions[x].InboxView = perm.InboxView;
                    this.Permissions[x].QueryManage = perm.QueryManage;
                    this.Permissions[x].QueryView = perm.QueryView;
                    this.Permissions[x].TypeManage = perm.TypeManage;
                    this.Permissions[x].TypeView = perm.TypeView;
                    this.Permissions[x].UserID = perm.UserID;
                    this.Permissions[x].UserName = perm.UserName;
                    this.Permissions[x].UserType = perm.UserType;
                    x++;
                }
            }

        }

        private ObjectPermissions[] permissions;

        [DataMember]
        public ObjectPermissions[] Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }

    }
}
