using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Transactions;

using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Linq;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Defines the public and private methods related to the ACL.
	/// </summary>
	public class ACL : ObjectBase
	{
        private ACL_DS memberACLDataSet;

        // used to hold the owner name and owner type between transactions. This does not get saved with the FortisType
        private string ownerName;
        private string ownerType;

		#region property and field declarations

		/// <summary>
		/// Event handle to determine if ACL modification can take place.
		/// </summary>
		private static ManualResetEvent ACLDataLocked = new ManualResetEvent(true);

		/// <summary>
		/// Guid of the default ACL.
		/// </summary>
		private static Guid defaultACLID = new Guid("93E9B73F-FBCA-449F-B125-A197EF82CCD0");

		/// <summary>
		/// Name of the default ACL.
		/// </summary>
		private static string defaultACLName = "System Default";

		/// <summary>
		/// Display name of the system object owner.
		/// </summary>
		private static string ACLOwnerName = "Owner";

		/// <summary>
		/// Permission setting for the ACL.
		/// </summary>
		public enum Permission
		{
			/// <summary>
			/// No permission inidicator
			/// </summary>
            None = 0x00,    
            /// <summary>
            /// View permissions
            /// </summary>
            View			= 0x01,
            /// <summary>
            /// Add permission
            /// </summary>
            Add				= 0x02,		
            /// <summary>
            /// Modify (rename) permission
            /// </summary>
            Modify			= 0x04,		
            /// <summary>
            /// Delete permission
            /// </summary>
            Delete			= 0x08,		
            /// <summary>
            /// Set permission
            /// </summary>
            Set				= 0x10,		
            /// <summary>
            /// Delete Content permission
            /// </summary>
            DeleteContent	= 0x20,		
            /// <summary>
            /// Run (query only) permission
            /// </summary>
            Run				= 0x40,		
            /// <summary>
            /// Manage Versions permission
            /// </summary>
            ManageVersions	= 0x80,		
            /// <summary>
            /// Output (Query) permission
            /// </summary>
            Output			= 0x100,    
            /// <summary>
            /// Manage Permissions permission
            /// </summary>
            ManagePermissions = 0x200,	
            /// <summary>
            /// Manage permission
            /// </summary>
            Manage			= 0x400,	
            /// <summary>
            /// Move permission
            /// </summary>
            Move			= 0x800,	
            /// <summary>
            /// Hide Redactions permission
            /// </summary>
            HideRedactions  = 0x1000,	
            /// <summary>
            /// Create Folder permission
            /// </summary>
            CreateFolder	= 0x2000,	
            /// <summary>
            /// Create permission
            /// </summary>
            Create			= 0x4000,	
            /// <summary>
            /// Approve permission
            /// </summary>
            Approve			= 0x8000,   
            /// <summary>
            /// Checkout (Media) permission
            /// </summary>
            Checkout		= 0x10000,	
            /// <summary>
            /// Annotate permission
            /// </summary>
            Annotate		= 0x20000,  
            /// <summary>
            /// Purge permission
            /// </summary>
            Purge			= 0x40000,	
            /// <summary>
            /// Modify data permission
            /// </summary>
            ModifyData      = 0x80000,	
            /// <summary>
            /// All persmissions
            /// </summary>
            All				= Int32.MaxValue
		}
		#endregion

		#region GetPolicies()
		/// <summary>
		/// Returns a collection of SecurityPolicies available to the current database.
		/// </summary>
		/// <returns>SecurityPolicy[] -- an array of SecurityPolicies
		/// </returns>
		public SecurityPolicy[] GetPolicies()
		{
			// Only summary columns are selected. Permissions are not loaded for the listing.
			DataColumn[] selectCols = 
				new DataColumn[] {memberACLDataSet.fvw_ACL.ListIDColumn, 
				memberACLDataSet.fvw_ACL.NameColumn, 
				memberACLDataSet.fvw_ACL.DateCreatedColumn, 
				memberACLDataSet.fvw_ACL.DateModifiedColumn, 
				memberACLDataSet.fvw_ACL.DescriptionColumn};
			// Results are sorted by list name.
			System.Data.DataSet returnedDataSet = 
				GetRecords(new DataTable[] {memberACLDataSet.fvw_ACL}, 
				null, selectCols, null, null, null, 
				null, memberACLDataSet.fvw_ACL.NameColumn.ColumnName, false);
			SecurityPolicy[] returnedSecurityPolicy = null;
			// A null return means no table came back. An empty table gives an empty array instead.
			if (returnedDataSet != null && returnedDataSet.Tables.Count > 0)
			{
				DataTable dataTab = returnedDataSet.Tables[0];
				int dataTabCount = dataTab.Rows.Count;
				returnedSecurityPolicy = new SecurityPolicy[dataTabCount];
				for (int i = 0; i < dataTabCount; i++)
				{
					returnedSecurityPolicy[i] = new SecurityPolicy();
                    returnedSecurityPolicy[i].ID = (Guid)dataTab.Rows[i][memberACLDataSet.fvw_ACL.ListIDColumn.ColumnName];
                    returnedSecurityPolicy[i].Name = (string)dataTab.Rows[i][memberACLDataSet.fvw_ACL.NameColumn.ColumnName];
                    returnedSecurityPolicy[i].DateCreated = (DateTime)dataTab.Rows[i][memberACLDataSet.fvw_ACL.DateCreatedColumn.ColumnName];
                    returnedSecurityPolicy[i].DateModified = (DateTime)dataTab.Rows[i][memberACLDataSet.fvw_ACL.DateModifiedColumn.ColumnName];
                    // A null description is turned into an empty string.
                    if (dataTab.Rows[i][memberACLDataSet.fvw_ACL.DescriptionColumn.ColumnName] != DBNull.Value)
                    {
                        returnedSecurityPolicy[i].Description = (string)dataTab.Rows[i][memberACLDataSet.fvw_ACL.DescriptionColumn.ColumnName];
                    }
                    else
                    {
                        returnedSecurityPolicy[i].Description = "";
                    }
				}
				return returnedSecurityPolicy;
			}
			else 
			{
				return null;
			}
		}
		#endregion

        #region GetSecurityPolicy(Guid policyID)
        /// <summary>
        /// Based on the supplied unique ID, return the associated SecurityPolicy
        /// </summary>
        /// <param name="policyID">policy Id</param>
        /// <returns>SecurityPolicy</returns>
	    public SecurityPolicy Get(Guid policyID)
        {
            // The returned policy is built from the object already loaded.
            ACLDataSet list = GetList();            
            return createSecurityPolicy(list);
        }
        #endregion

        /// <summary>
        /// Add/Modify the DORLERIA Security Policy.
        /// </summary>
        /// <param name="policy">DORLERIA Security Policy data to add or modify.</param>
        /// <returns>ACL ID.</returns>
        public Guid Set(SecurityPolicy policy)
        {
            // createACLDataSet throws on a duplicate name before anything is written.
            ACLDataSet ds = createACLDataSet(policy);
            set(ds);
            // The user cache is cleared only after set() has committed, so cached rights are
            // re-read from the new list.
            UserFactory.GetFactory().ClearCache();            
            return ObjectID;
        }

        #region Delete()
        /// <summary>
        /// Public method to delete the currently loaded ACL.
        /// </summary>
        /// <returns></returns>
        public void Delete()
        {
            // Intentioanlly not using ReplaceList.  Deleting the ACL should be a last resort, so we don't need the extra logic to find an alternate that meets the user's permission needs.
            if (ObjectID == ACL.DefaultACL)
                throw new OALException(ResourceMgr.GetInstance().GetText("ACLSysDefDel"));

            // Confirm the ACL to be deleted is not actually in use.
            if (IsACLInUse())
                throw new OALException(ResourceMgr.GetInstance().GetText("ACLInUseDel"));

            using (TransactionScope ts = new TransactionScope(scopeOption, options))
            {
                string ACLName = this.GetString(memberACLDataSet.FTBACL, memberACLDataSet.FTBACL.NameColumn, memberACLDataSet.FTBACL.ListIDColumn, FormatLiteral(ObjectID));
                // The permissions table comes before the ACL table, so child rows go before their
                // parent. intRecsAffected[1] is the ACL table's count.
                string[] deleteDataTables = new string[] { memberACLDataSet.FTBACLPermissions.TableName, memberACLDataSet.FTBACL.TableName };
                string[] deleteDataColumns = new string[] { memberACLDataSet.FTBACL.ListIDColumn.ColumnName };
                int[] intRecsAffected = DeleteDataTableRecords(deleteDataTables, deleteDataColumns, new string[] { FormatLiteral(ObjectID) });
                // Exactly one ACL row must have been deleted. Zero means it was already gone, and
                // the scope is then left without Complete so the permission deletes roll back as
                // well.
                if (intRecsAffected[1] == 1)
                {
                    // ObjectName is set from the name read before the delete, so the audit record
                    // carries the deleted list's name.
                    ObjectName = ACLName;
                    AuditEvent(ObjectTypes.DORLERIASecurityPolicy, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.Delete);
                    ts.Complete();
                    // The cache is cleared only once the delete has been committed in this scope.
                    UserFactory.GetFactory().ClearCache();
                }
                else
                    throw new OALException(ResourceMgr.GetInstance().GetText("ACLDel"));
            }
        }
        #endregion

        /// <summary>
        /// Determines if any of the permmision values are true (ie should be inserted into the DB as an ACL Permission).
        /// </summary>
        /// <param name="perms">Permissions of the user group in question.</param>
        /// <returns>True if any permission column value is true (not false).</returns>
        private bool somePermissionTrue(Permissions perms)
        {
            bool permissionsExist = false;

            // True if at least one right the policy exposes is set. Rights with no policy field
            // are not checked.
            if (perms.DocumentHistory ||
                perms.DocumentCheckOut ||
                perms.DocumentDelete ||
                perms.DocumentManage ||
                perms.DocumentModify ||
                perms.DocumentDataModify ||
                perms.DocumentView ||
                perms.FieldModify ||
                perms.FieldSet ||
                perms.FieldView ||
                perms.FolderAdd ||
                perms.FolderManage ||
                perms.FolderView ||
                perms.InboxAdd ||
                perms.InboxManage ||
                perms.InboxView ||
                perms.QueryManage ||
                perms.QueryView ||
                perms.TypeManage ||
                perms.TypeView)
            {
                permissionsExist = true;
            }

            return permissionsExist;
        }

        #region DataSet Setup
        /// <summary>
        /// Creates the ACLDataSet out of the DORLERIA Security Policy to add/modify.
        /// </summary>
        /// <param name="policy">DORLERIA Security Policy data to add or modify.</param>
        /// <returns>ACLDataSet</returns>
        private ACLDataSet createACLDataSet(SecurityPolicy policy)
        {
            ACLDataSet ds = new ACLDataSet();

            //Setup the parent table value(s).	
            ds.ACL.AddACLRow(Guid.Empty, //list id will be provided by Get_Stored procedure
                policy.Name, policy.Timestamp, "", "", 
                policy.DateCreated, policy.DateModified, policy.Description);  

            // A policy may keep its own name. Another list already holding the name is rejected
            // with a safe exception that can be shown to the user.
            Guid listId = GetID(memberACLDataSet.FTBACL, memberACLDataSet.FTBACL.ListIDColumn, memberACLDataSet.FTBACL.NameColumn, FormatLiteral(policy.Name));
            if (listId != Guid.Empty && listId != policy.ID)
            {
                throw new OALSafeException(string.Format(rsMgr.GetText("DuplicateName"), policy.Name, rsMgr.GetText("ACLObject")));
            }

            //Setup the child table values (ACLPermissions)
            ACLDataSet.PermissionsDataTable perm = ds.Permissions;
      
            //Make a row for each user/group in the list.
            foreach (ObjectPermissions user in policy.Permissions)
            {
                // Users with no right set at all get no row. An all-false entry is therefore not
                // stored and drops out of the list.
                if (somePermissionTrue(user))
                {
					//Setup the permission rows.
					perm.AddPermissionsRow(user.UserID, user.UserName, user.UserType,
                        false,
                        user.FolderAdd, false, false, false, user.FolderView, user.FolderManage,
                        false, false, false, user.QueryView, user.QueryManage,
                        false, user.TypeView, user.TypeManage, false, false, false, false, false, false,
                        user.FieldSet, user.FieldModify, user.FieldView,
                        false, user.DocumentCheckOut, false, false,
                        false, user.DocumentManage, false, user.DocumentDelete,
                        user.DocumentView, user.DocumentModify, false, false,
                        false,
                        false, user.DocumentCheckOut, false, false,
                        false, user.DocumentManage, false, user.DocumentDelete,
                        user.DocumentView, user.DocumentModify, false, false,
                        false,
                        false, false, false, false, user.DocumentDataModify,
                        user.DocumentHistory,
                        user.InboxAdd, false, false, user.InboxManage, false, user.InboxView, false);
                }
            }
            
            // The rows are accepted so the dataset starts out as unmodified input.
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// Creates the Fortis SecurityPolicy out of the ACLDataSet.
        /// </summary>
        /// <param name="aclDS">ACLDataSet containing the Fortis ACL</param>
        /// <returns>SecurityPolicy</returns>
        private SecurityPolicy createSecurityPolicy(ACLDataSet aclDS)
        {
            SecurityPolicy policy = new SecurityPolicy();

            policy.DateCreated = DateCreated;
            policy.DateModified = DateModified;
            policy.Description = Description;
            policy.ID = ID;
            policy.Name = Name;
            policy.Timestamp = (byte[])ObjectTimestamp;

            // The array is sized from the row count before the loop, so each row fills exactly one
            // slot in order.
            int j = aclDS.Permissions.Rows.Count;
            policy.Permissions = new ObjectPermissions[j];
            int i = 0;

            foreach (ACLDataSet.PermissionsRow row in aclDS.Permissions.Rows)
            {
                policy.Permissions[i] = new ObjectPermissions();
                policy.Permissions[i].UserID = row.UserID;
                policy.Permissions[i].UserName = row.UserName;
                policy.Permissions[i].UserType = row.UserType;

                policy.Permissions[i].DocumentView = row.Master_Data_View;
                policy.Permissions[i].DocumentModify = row.Master_Data_Modify;
                policy.Permissions[i].DocumentDelete = row.Master_Document_and_Data_Delete;
                // DocumentCheckOut maps to Master_Document_Modify, the column that holds the
                // Modify bit at offset 16. Only the master columns are read back, even though
                // createACLDataSet writes both groups.
                policy.Permissions[i].DocumentCheckOut = row.Master_Document_Modify;
                policy.Permissions[i].DocumentHistory = row.Document_History;
                policy.Permissions[i].DocumentManage = row.Master_Document_Manage_Permissions;
                policy.Permissions[i].DocumentDataModify = row.Document_Data_Modify;
                policy.Permissions[i].FolderView = row.Folder_View;
                policy.Permissions[i].FolderAdd = row.Folder_Add;
                policy.Permissions[i].FolderManage = row.Folder_Manage_Permissions;
                policy.Permissions[i].InboxView = row.Inbox_View;
                policy.Permissions[i].InboxAdd = row.Inbox_Add;
                policy.Permissions[i].InboxManage = row.Inbox_Manage_Permissions;
                policy.Permissions[i].TypeView = row.Type_View;
                policy.Permissions[i].TypeManage = row.Type_Manage;
                policy.Permissions[i].FieldView = row.Field_View;
                policy.Permissions[i].FieldSet = row.Field_Set;
                policy.Permissions[i].FieldModify = row.Field_Modify;
                policy.Permissions[i].QueryView = row.Query_View;
                policy.Permissions[i].QueryManage = row.Query_Manage_Permissions;
                i++;
            }

            return policy;
        }
        #endregion

		#region HasXXXPermission methods
		/// <summary>
		/// Determines whether or not the passed in permission value indicates view permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasViewPermission(int perm)
		{
			// The mask test is true only when that single bit is set. For example, 0x203 & 0x02
			// equals 0x02, so Add is true. The same holds for every HasXxxPermission below.
			return ((perm & (int)Permission.View) == (int)Permission.View ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates add permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasAddPermission(int perm)
		{
			return ((perm & (int)Permission.Add) == (int)Permission.Add ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Set permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasSetPermission(int perm)
		{
			return ((perm & (int)Permission.Set) == (int)Permission.Set ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates modify permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasModifyPermission(int perm)
		{
			return ((perm & (int)Permission.Modify) == (int)Permission.Modify ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Delete permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasDeletePermission(int perm)
		{
			return ((perm & (int)Permission.Delete) == (int)Permission.Delete ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Run permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasRunPermission(int perm)
		{
			return ((perm & (int)Permission.Run) == (int)Permission.Run ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Delete Content permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasDeleteContentPermission(int perm)
		{
			return ((perm & (int)Permission.DeleteContent) == (int)Permission.DeleteContent ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Manage Versions permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasManageVersionsPermission(int perm)
		{
			return ((perm & (int)Permission.ManageVersions) == (int)Permission.ManageVersions ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Output permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasOutputPermission(int perm)
		{
			return ((perm & (int)Permission.Output) == (int)Permission.Output ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Manage Permissions permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasManagePermissionsPermission(int perm)
		{
			return ((perm & (int)Permission.ManagePermissions) == (int)Permission.ManagePermissions ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Manage permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasManagePermission(int perm)
		{
			return ((perm & (int)Permission.Manage) == (int)Permission.Manage ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Move permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasMovePermission(int perm)
		{
			return ((perm & (int)Permission.Move) == (int)Permission.Move ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Hide Redactions permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasHideRedactionsPermission(int perm)
		{
			return ((perm & (int)Permission.HideRedactions) == (int)Permission.HideRedactions ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Create Folder permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasCreateFolderPermission(int perm)
		{
			return ((perm & (int)Permission.CreateFolder) == (int)Permission.CreateFolder ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Create permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasCreatePermission(int perm)
		{
			return ((perm & (int)Permission.Create) == (int)Permission.Create ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Approve permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasApprovePermission(int perm)
		{
			return ((perm & (int)Permission.Approve) == (int)Permission.Approve ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Checkout(media) permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasCheckoutPermission(int perm)
		{
			return ((perm & (int)Permission.Checkout) == (int)Permission.Checkout ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Annotate permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasAnnotatePermission(int perm)
		{
			return ((perm & (int)Permission.Annotate) == (int)Permission.Annotate ? true : false);
		}

		/// <summary>
		/// Determines whether or not the passed in permission value indicates Purge permission.
		/// </summary>
		/// <param name="perm">Int of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
		private static bool HasPurgePermission(int perm)
		{
			return ((perm & (int)Permission.Purge) == (int)Permission.Purge ? true : false);
		}

        /// <summary>
        /// Determines whether or not the passed in permission value indicates Master Document and Data Delete permission.
        /// </summary>
        /// <param name="perm">Int of permissions defined by enum Permissions.</param>
        /// <returns>boolean.</returns>
        private static bool HasDeleteDocumentAndData(int perm)
        {
            return ((perm & (int)Permission.Delete) == (int)Permission.Delete ? true : false);
        }

		/// <summary>
		/// Adds view permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetViewPermission(ref int perms)
		{
			// The bit is OR-ed in, so setting the same right twice has no further effect.
			perms = (perms | (int)Permission.View);
		}

		/// <summary>
		/// Adds add permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetAddPermission(ref int perms)
		{
			perms = (perms | (int)Permission.Add);
		}

		/// <summary>
		/// Adds Set permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetSetPermission(ref int perms)
		{
			perms = (perms | (int)Permission.Set);
		}

		/// <summary>
		/// Adds modify permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetModifyPermission(ref int perms)
		{
			perms = (perms | (int)Permission.Modify);
		}

		/// <summary>
		/// Adds delete permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetDeletePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Delete);
		}

		/// <summary>
		/// Adds Delete Content permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetDeleteContentPermission(ref int perms)
		{
			perms = (perms | (int)Permission.DeleteContent);
		}

		/// <summary>
		/// Adds Run permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetRunPermission(ref int perms)
		{
			perms = (perms | (int)Permission.Run);
		}

		/// <summary>
		/// Adds ManageVersions permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetManageVersionsPermission(ref int perms)
		{
			perms = (perms | (int)Permission.ManageVersions);
		}

		/// <summary>
		/// Adds Output permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetOutputPermission(ref int perms)
		{
			perms = (perms | (int)Permission.Output);
		}

		/// <summary>
		/// Adds Manage Permissions permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetManagePermissionsPermission(ref int perms)
		{
			perms = (perms | (int)Permission.ManagePermissions);
		}

		/// <summary>
		/// Adds Manage permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetManagePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Manage);
		}

		/// <summary>
		/// Adds Move permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetMovePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Move);
		}

		/// <summary>
		/// Adds Hide Redactions permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetHideRedactionsPermission(ref int perms)
		{
			perms = (perms | (int)Permission.HideRedactions);
		}

		/// <summary>
		/// Adds Create Folder permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetCreateFolderPermission(ref int perms)
		{
			perms = (perms | (int)Permission.CreateFolder);
		}

		/// <summary>
		/// Adds Create permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetCreatePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Create);
		}

		/// <summary>
		/// Adds Approve permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetApprovePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Approve);
		}

		/// <summary>
		/// Adds Checkout (Media) permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetCheckoutPermission(ref int perms)
		{
			perms = (perms | (int)Permission.Checkout);
		}

		/// <summary>
		/// Adds Annotate permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetAnnotatePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Annotate);
		}

		/// <summary>
		/// Adds Purge permission to the passed in permissin value.
		/// </summary>
		/// <param name="perms">Int of permissions defined by enum Permissions.</param>
		/// <returns>modified int</returns>
		private static void SetPurgePermission(ref int perms)
		{
			perms = (perms | (int)Permission.Purge);
		}

        /// <summary>
        /// Adds Master Document and Data Delete to the passed in permissin value.
        /// </summary>
        /// <param name="perms">Int of permissions defined by enum Permissions.</param>
        /// <returns>modified int</returns>
        private static void SetDeleteDocumentAndData(ref int perms)
        {
            perms = (perms | (int)Permission.Delete);
        }
		#endregion

		#region static Permission Arrays
		/// <summary>
		/// Permission Array where there are no permissions.
		/// </summary>
		internal static byte[] NoPermissions
		{
			get
            {
                // A zeroed array means that no right is set in any slot.
                byte[] arr = new byte[81]; // initialized to 0's by C#
				return arr;
			}
		}

		/// <summary>
		/// Permission Arrayt where all permissions are enabled.
		/// </summary>
		internal static byte[] AllPermissions
		{
			get
			{
				// Every byte is 0xFF, so every bit of every slot is set. Read back, each slot is
				// -1 as an Int32, which makes every Has check true.
				return new byte[] {
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                        0xFF};
			}
		}
		#endregion
        #region ACL Per-Object Permission bit/byte checkers

		/// <summary>
		/// Determines whether or not the passed in permission array value indicates folder add permission.
		/// </summary>
		/// <param name="perms">byte[] of permissions defined by enum Permissions.</param>
		/// <returns>boolean.</returns>
        public static bool HasFolderAdd(byte[] perms)
		{
			// Reads the folder slot at offset 0. The array must have at least offset plus 4 bytes,
			// or BitConverter throws. Other categories use the offsets listed in
			// setPermissionsTableRecords.
			return HasAddPermission(BitConverter.ToInt32(perms, 0));
		}

		public static bool HasFolderModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 0));
		}

		public static bool HasFolderDelete(byte[] perms)
		{
			return HasDeletePermission(BitConverter.ToInt32(perms, 0));
		}

		public static bool HasFolderDeleteContent(byte[] perms)
		{
			return HasDeleteContentPermission(BitConverter.ToInt32(perms, 0));
		}

		public static bool HasFolderView(byte[] perms)
		{
            return HasViewPermission(BitConverter.ToInt32(perms, 0));
		}

        public static bool HasFolderCreateFolder(byte[] perms)
        {
            return HasCreateFolderPermission(BitConverter.ToInt32(perms, 0));
        }

		public static bool HasFolderManagePermissions(byte[] perms)
		{
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 0));
		}

		public static bool HasQueryRun(byte[] perms)
		{
			return HasRunPermission(BitConverter.ToInt32(perms, 4));
		}

		public static bool HasQueryModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 4));
		}

		public static bool HasQueryDelete(byte[] perms)
		{
			return HasDeletePermission(BitConverter.ToInt32(perms, 4));
		}

		public static bool HasQueryView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 4));
		}

		public static bool HasQueryManagePermissions(byte[] perms)
		{
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 4));
		}

		public static bool HasTypeAdd(byte[] perms)
		{
			return HasAddPermission(BitConverter.ToInt32(perms, 8));
		}

		public static bool HasTypeView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 8));
		}

		public static bool HasTypeManage(byte[] perms)
		{
			return HasManagePermission(BitConverter.ToInt32(perms, 8));
		}

		public static bool HasTypeManagePermissions(byte[] perms)
		{
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 8));
		}
        
		public static bool HasFieldSet(byte[] perms)
		{
			return HasSetPermission(BitConverter.ToInt32(perms, 12));
		}

		public static bool HasFieldModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 12));
		}

        public static bool HasFieldView(byte[] perms)
        {
            return HasViewPermission(BitConverter.ToInt32(perms, 12));
        }

		public static bool HasMasterDocumentView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDocumentCheckOut(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDocumentOutput(byte[] perms)
		{
			return HasOutputPermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDocumentPurge(byte[] perms)
		{
			return HasPurgePermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDocumentMove(byte[] perms)
		{
			return HasMovePermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDocumentManagePermissions(byte[] perms)
		{
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDocumentAnnotate(byte[] perms)
		{
			return HasAnnotatePermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDeleteDocumentAndData(byte[] perms)
		{
			return HasDeletePermission(BitConverter.ToInt32(perms, 16));
		}

		public static bool HasMasterDataView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 20));
		}

		public static bool HasMasterDataModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 20));
		}

		public static bool HasMasterDataOutput(byte[] perms)
		{
			return HasOutputPermission(BitConverter.ToInt32(perms, 20));
		}

		public static bool HasMasterDataPurge(byte[] perms)
		{
			return HasPurgePermission(BitConverter.ToInt32(perms, 20));
		}

        public static bool HasMasterManageVersions(byte[] perms)
        {
            return HasManageVersionsPermission(BitConverter.ToInt32(perms, 20));
        }

		public static bool HasOtherDocumentView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 24));
		}

		public static bool HasOtherDocumentModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 24));
		}

		public static bool HasOtherDocumentOutput(byte[] perms)
		{
			return HasOutputPermission(BitConverter.ToInt32(perms, 24));
		}

		public static bool HasOtherDocumentPurge(byte[] perms)
		{
			return HasPurgePermission(BitConverter.ToInt32(perms, 24));
		}

		public static bool HasOtherDocumentMove(byte[] perms)
		{
			return HasMovePermission(BitConverter.ToInt32(perms, 24));
		}

		public static bool HasOtherDocumentManagePermissions(byte[] perms)
		{
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 24));
		}

		public static bool HasOtherDocumentAnnotate(byte[] perms)
		{
			return HasAnnotatePermission(BitConverter.ToInt32(perms, 24));
		}

        public static bool HasOtherDeleteDocumentAndData(byte[] perms)
        {
            return HasDeletePermission(BitConverter.ToInt32(perms, 24));
        }

		public static bool HasOtherDataView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 28));
		}

		public static bool HasOtherDataModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 28));
		}

		public static bool HasOtherDataOutput(byte[] perms)
		{
			return HasOutputPermission(BitConverter.ToInt32(perms, 28));
		}

		public static bool HasOtherDataPurge(byte[] perms)
		{
			return HasPurgePermission(BitConverter.ToInt32(perms, 28));
		}

        public static bool HasOtherManageVersions(byte[] perms)
        {
            return HasManageVersionsPermission(BitConverter.ToInt32(perms, 28));
        }

		public static bool HasAnnotationView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 32));
		}

		public static bool HasAnnotationAdd(byte[] perms)
		{
			return HasAddPermission(BitConverter.ToInt32(perms, 32));
		}

		public static bool HasAnnotationModify(byte[] perms)
		{
            return HasModifyPermission(BitConverter.ToInt32(perms, 32));
		}

		public static bool HasAnnotationDelete(byte[] perms)
		{
			return HasDeletePermission(BitConverter.ToInt32(perms, 32));
		}

		public static bool HasDocumentModifyData(byte[] perms)
		{
			// This reads the HideRedactions bit at offset 32, the bit that Document_Data_Modify is
			// stored under.
			return HasHideRedactionsPermission(BitConverter.ToInt32(perms, 32));
		}

		public static bool HasDocumentHistory(byte[] perms)
		{
			// This reads the ManagePermissions bit at offset 32, the bit that Document_History is
			// stored under.
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 32));
		}

		public static bool HasInboxAdd(byte[] perms)
		{
			return HasAddPermission(BitConverter.ToInt32(perms, 36));
		}

		public static bool HasInboxModify(byte[] perms)
		{
			return HasModifyPermission(BitConverter.ToInt32(perms, 36));
		}

		public static bool HasInboxDelete(byte[] perms)
		{
			return HasDeletePermission(BitConverter.ToInt32(perms, 36));
		}

		public static bool HasInboxDeleteContent(byte[] perms)
		{
			return HasDeleteContentPermission(BitConverter.ToInt32(perms, 36));
		}

		public static bool HasInboxManagePermissions(byte[] perms)
		{
			return HasManagePermissionsPermission(BitConverter.ToInt32(perms, 36));
		}

		public static bool HasInboxView(byte[] perms)
		{
			return HasViewPermission(BitConverter.ToInt32(perms, 36));
		}

        public static bool HasInboxCreateInbox(byte[] perms)
        {
            return HasCreatePermission(BitConverter.ToInt32(perms, 36));
        }

        public static bool HasTypeRMSet(byte[] perms)
        {
            return HasSetPermission(BitConverter.ToInt32(perms, 40));
        }

        public static bool HasTypeRMModify(byte[] perms)
        {
            return HasModifyPermission(BitConverter.ToInt32(perms, 40));
        }

        public static bool HasTypeRMApprove(byte[] perms)
        {
            return HasApprovePermission(BitConverter.ToInt32(perms, 40));
        }

        public static bool HasTypeRMManageMedia(byte[] perms)
        {
            return HasManagePermission(BitConverter.ToInt32(perms, 40));
        }

        public static bool HasTypeRMCheckoutMedia(byte[] perms)
        {
            return HasCheckoutPermission(BitConverter.ToInt32(perms, 40));
        }

        /// <summary>
        /// Decodes every right from one stored blob into a flat object, using the same offsets and
        /// bits as setPermissionsTableRecords.
        /// </summary>
        public static ACLPerms GetACLPerms(byte[] perms)
        {
            return new ACLPerms()
            {
                Folder_Create_Folder = ACL.HasFolderCreateFolder(perms),
                Folder_Add = ACL.HasFolderAdd(perms),
                Folder_Modify = ACL.HasFolderModify(perms),
                Folder_Delete = ACL.HasFolderDelete(perms),
                Folder_Delete_Contents = ACL.HasFolderDeleteContent(perms),
                Folder_View = ACL.HasFolderView(perms),
                Folder_Manage_Permissions = ACL.HasFolderManagePermissions(perms),
                Query_Run = ACL.HasQueryRun(perms),
                Query_Modify = ACL.HasQueryModify(perms),
                Query_Delete = ACL.HasQueryDelete(perms),
                Query_View = ACL.HasQueryView(perms),
                Query_Manage_Permissions = ACL.HasQueryManagePermissions(perms),
                Type_Add = ACL.HasTypeAdd(perms),
                Type_View = ACL.HasTypeView(perms),
                Type_Manage = ACL.HasTypeManage(perms),
                Type_ManagePermissions = ACL.HasTypeManagePermissions(perms),
                TypeRM_Set = ACL.HasTypeRMSet(perms),
                TypeRM_Modify = ACL.HasTypeRMModify(perms),
                TypeRM_Approve = ACL.HasTypeRMApprove(perms),
                TypeRM_ManageMedia = ACL.HasTypeRMManageMedia(perms),
                TypeRM_CheckoutMedia = ACL.HasTypeRMCheckoutMedia(perms),
                Field_Set = ACL.HasFieldSet(perms),
                Field_Modify = ACL.HasFieldModify(perms),
                Field_View = ACL.HasFieldView(perms),
                Master_Document_View = ACL.HasMasterDocumentView(perms),
                Master_Document_Modify = ACL.HasMasterDocumentCheckOut(perms),
                Master_Document_Output = ACL.HasMasterDocumentOutput(perms),
                Master_Document_Purge = ACL.HasMasterDocumentPurge(perms),
                Master_Document_Move = ACL.HasMasterDocumentMove(perms),
                Master_Document_Manage_Permissions = ACL.HasMasterDocumentManagePermissions(perms),
                Master_Document_Annotate = ACL.HasMasterDocumentAnnotate(perms),
                Master_Delete_Document_And_Data = ACL.HasMasterDeleteDocumentAndData(perms),
                Master_Data_View = ACL.HasMasterDataView(perms),
                Master_Data_Modify = ACL.HasMasterDataModify(perms),
                Master_Data_Output = ACL.HasMasterDataOutput(perms),
                Master_Data_Purge = ACL.HasMasterDataPurge(perms),
                Master_Manage_Versions = ACL.HasMasterManageVersions(perms),
                Other_Document_View = ACL.HasOtherDocumentView(perms),
                Other_Document_Modify = ACL.HasOtherDocumentModify(perms),
                Other_Document_Output = ACL.HasOtherDocumentOutput(perms),
                Other_Document_Purge = ACL.HasOtherDocumentPurge(perms),
                Other_Document_Move = ACL.HasOtherDocumentMove(perms),
                Other_Document_Manage_Permissions = ACL.HasOtherDocumentManagePermissions(perms),
                Other_Document_Annotate = ACL.HasOtherDocumentAnnotate(perms),
                Other_Delete_Document_And_Data = ACL.HasOtherDeleteDocumentAndData(perms),
                Other_Data_View = ACL.HasOtherDataView(perms),
                Other_Data_Modify = ACL.HasOtherDataModify(perms),
                Other_Data_Output = ACL.HasOtherDataOutput(perms),
                Other_Data_Purge = ACL.HasOtherDataPurge(perms),
                Other_Manage_Versions = ACL.HasOtherManageVersions(perms),
                Annotation_View = ACL.HasAnnotationView(perms),
                Annotation_Add = ACL.HasAnnotationAdd(perms),
                Annotation_Modify = ACL.HasAnnotationModify(perms),
                Annotation_Delete = ACL.HasAnnotationDelete(perms),
                Annotation_HideRedactions = ACL.HasDocumentModifyData(perms),
                Annotation_Manage_Permissions = ACL.HasDocumentHistory(perms),
                Inbox_Add = ACL.HasInboxAdd(perms),
                Inbox_Modify = ACL.HasInboxModify(perms),
                Inbox_Delete = ACL.HasInboxDelete(perms),
                Inbox_Delete_Contents = ACL.HasInboxDeleteContent(perms),
                Inbox_Manage_Permissions = ACL.HasInboxManagePermissions(perms),
                Inbox_View = ACL.HasInboxView(perms),
                Inbox_Create_Inbox = ACL.HasInboxCreateInbox(perms)
            };
        }
        #endregion Per Object Bit/Byte Checkers

		#region constructors

		/// <summary>
		/// Constructor setups the Storedprocedures for ACL.
		/// </summary>
		/// <param name="db">Database object which is used for to get the connection.</param>
		private ACL(Database db, ACL_DS aclDS) : base(db, aclDS)
		{
			//Access the ACL table in the main database
			UseSystemDatabase = true;

            memberACLDataSet = aclDS;

            TimestampColumn = memberACLDataSet.FTBACL.TimestampColumn;
            ObjectIDColumn = memberACLDataSet.FTBACL.ListIDColumn;
		}

		/// <summary>
		/// Constructor that creates a new instance of ACL that is based upon the the passed in Guid.
		/// </summary>
		/// <param name="db">Database connection to use.</param>
		/// <param name="id">Guid that uniquely identifies the ACL in the database.</param>
		internal ACL(Database db, Guid id) : this(db, new ACL_DS())
		{
			// Only the ID is set here. Data is loaded later by EstablishObject.
			this.ObjectID = id;
		}
		#endregion

		#region static properties

		/// <summary>
		/// Gets the Guid of the default ACL.
		/// </summary>
		internal static Guid DefaultACL
		{
			get
			{
				return defaultACLID;
			}
		}		
		#endregion

		#region Methods

		/// <summary>
		/// Locates the methods ACL entry in the database and fills in the required instance variables with the retrieved values.
		/// </summary>
		internal void EstablishObject()
		{
            // The header is loaded first, and permissions are loaded only once the list is known
            // to exist.
            GetDataSetRecords(memberACLDataSet, new DataTable[] { memberACLDataSet.fvw_ACL }, null, memberACLDataSet.fvw_ACL.ListIDColumn, FormatLiteral(ObjectID));

            if (memberACLDataSet.fvw_ACL.Rows.Count == 0)
            {
				// An unknown ID throws before any member field is set.
				throw new OALException(ResourceMgr.GetInstance().GetText("ACLNotFound"));
			}

            GetDataSetRecords(memberACLDataSet, new DataTable[] { memberACLDataSet.fvw_ACLPermissions }, null, memberACLDataSet.fvw_ACLPermissions.ListIDColumn, FormatLiteral(ObjectID));

            ObjectName = memberACLDataSet.fvw_ACL[0].Name;
			ObjectDateCreated = memberACLDataSet.fvw_ACL[0].DateCreated;
			ObjectDateModified = memberACLDataSet.fvw_ACL[0].DateModified;
			OwnerID = memberACLDataSet.fvw_ACL[0].OwnerID;
			ObjectTimestamp = (Rowver)memberACLDataSet.fvw_ACL[0].Timestamp;

            // Owner name and type are held only in memory, so GetList can return them without
            // another query.
            ownerName = memberACLDataSet.fvw_ACL[0].OwnerName;
            ownerType = memberACLDataSet.fvw_ACL[0].OwnerType;

			// A null description is turned into an empty string, so callers never see DBNull.
			if (memberACLDataSet.fvw_ACL[0].IsDescriptionNull())
            {
				ObjectDescription = "";
            }
            else
            {
				ObjectDescription = memberACLDataSet.fvw_ACL[0].Description;
            }
		}

        #region Misc ACL Functions
        /// <summary>
		/// Sets up the child table of the ACLDataSet with data from the ACL_DS.
		/// </summary>
		/// <param name="tbl">Typed data set of ACLdataset.</param>
		private void setPermissionTableRows(ACLDataSet.PermissionsDataTable tbl)
		{	
			// One blob per stored user is decoded and added as a row.
			byte[] perms;
            foreach (ACL_DS.fvw_ACLPermissionsRow rw in memberACLDataSet.fvw_ACLPermissions)
            {
                perms = rw.Permissions;
                tbl.AddPermissionsRow(
                    rw.UserID, rw.UserName, rw.UserType,
                    ACL.HasFolderCreateFolder(perms),
                    ACL.HasFolderAdd(perms),
                    ACL.HasFolderModify(perms),
                    ACL.HasFolderDelete(perms),
                    ACL.HasFolderDeleteContent(perms),
                    ACL.HasFolderView(perms),
                    ACL.HasFolderManagePermissions(perms),
                    ACL.HasQueryRun(perms),
                    ACL.HasQueryModify(perms),
                    ACL.HasQueryDelete(perms),
                    ACL.HasQueryView(perms),
                    ACL.HasQueryManagePermissions(perms),
                    ACL.HasTypeAdd(perms),
                    ACL.HasTypeView(perms),
                    ACL.HasTypeManage(perms),
                    ACL.HasTypeManagePermissions(perms),
                    ACL.HasTypeRMSet(perms),
                    ACL.HasTypeRMModify(perms),
                    ACL.HasTypeRMApprove(perms),
                    ACL.HasTypeRMManageMedia(perms),
                    ACL.HasTypeRMCheckoutMedia(perms),
                    ACL.HasFieldSet(perms),
                    ACL.HasFieldModify(perms),
                    ACL.HasFieldView(perms),
                    ACL.HasMasterDocumentView(perms),
                    ACL.HasMasterDocumentCheckOut(perms),
                    ACL.HasMasterDocumentOutput(perms),
                    ACL.HasMasterDocumentPurge(perms),
                    ACL.HasMasterDocumentMove(perms),
                    ACL.HasMasterDocumentManagePermissions(perms),
                    ACL.HasMasterDocumentAnnotate(perms),
                    ACL.HasMasterDeleteDocumentAndData(perms),
                    ACL.HasMasterDataView(perms),
                    ACL.HasMasterDataModify(perms),
                    ACL.HasMasterDataOutput(perms),
                    ACL.HasMasterDataPurge(perms),
                    ACL.HasMasterManageVersions(perms),
                    ACL.HasOtherDocumentView(perms),
                    ACL.HasOtherDocumentModify(perms),
                    ACL.HasOtherDocumentOutput(perms),
                    ACL.HasOtherDocumentPurge(perms),
                    ACL.HasOtherDocumentMove(perms),
                    ACL.HasOtherDocumentManagePermissions(perms),
                    ACL.HasOtherDocumentAnnotate(perms),
                    ACL.HasOtherDeleteDocumentAndData(perms),
                    ACL.HasOtherDataView(perms),
                    ACL.HasOtherDataModify(perms),
                    ACL.HasOtherDataOutput(perms),
                    ACL.HasOtherDataPurge(perms),
                    ACL.HasOtherManageVersions(perms),
                    ACL.HasAnnotationView(perms),
                    ACL.HasAnnotationAdd(perms),
                    ACL.HasAnnotationModify(perms),
                    ACL.HasAnnotationDelete(perms),
                    ACL.HasDocumentModifyData(perms),
                    ACL.HasDocumentHistory(perms),
                    ACL.HasInboxAdd(perms),
                    ACL.HasInboxModify(perms),
                    ACL.HasInboxDelete(perms),
                    ACL.HasInboxManagePermissions(perms),
                    ACL.HasInboxCreateInbox(perms),
                    ACL.HasInboxView(perms),
                    ACL.HasInboxDeleteContent(perms)
                );
            }
        }

        /// <summary>
        /// Sets up the FTBACL table in this dataset with data from ACL_DS.
        /// </summary>
        /// <param name="tbl">Typed data set with ACLdataset..</param>
        private void setPermissionsTableRecords(ACLDataSet.PermissionsDataTable tbl, bool update, out int recsInserted)
        {
            // Called with update false from AddNewList and true from UpdateList. It fills
            // FTBACLPermissions and changes existing fvw_ACLPermissions rows.
            recsInserted = 0;
            int intAddPerm;
            byte[] perms;
            Guid userid;

            foreach (ACLDataSet.PermissionsRow rw in tbl.Rows)
            {
                // The permission blob is made of 4-byte Int32 slots, one per object category.
                // Folder is at offset 0, Query 4, Type 8, Field 12, Master Document 16, Master
                // Data 20, Other Document 24, Other Data 28, Annotation 32, Inbox 36 and Type RM
                // 40. These offsets must match the HasXxx readers exactly, or stored rights will
                // be read back under the wrong category.
                byte[] @intAddBits;
                // Initialize the permissions array
                perms = new byte[80]; // starts out all 0x00

                intAddPerm = 0;
                if (rw.Folder_Create_Folder) { ACL.SetCreateFolderPermission(ref intAddPerm); }
                if (rw.Folder_Add) { ACL.SetAddPermission(ref intAddPerm); }
                if (rw.Folder_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Folder_Delete) { ACL.SetDeletePermission(ref intAddPerm); }
                if (rw.Folder_Delete_Contents) { ACL.SetDeleteContentPermission(ref intAddPerm); }
                if (rw.Folder_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Folder_Manage_Permissions) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                // BitConverter uses the machine's byte order, so on little-endian hardware the low
                // byte comes first. For example, Folder_View, Folder_Add and
                // Folder_Manage_Permissions give 0x01|0x02|0x200 = 0x203, which is stored as bytes
                // 03 02 00 00 at offset 0. The readers in HasFolderXxx use the same BitConverter
                // call, so writing and reading stay symmetric.
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 0);

                intAddPerm = 0;
                if (rw.Query_Run) { ACL.SetRunPermission(ref intAddPerm); }
                if (rw.Query_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Query_Delete) { ACL.SetDeletePermission(ref intAddPerm); }
                if (rw.Query_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Query_Manage_Permissions) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 4);

                intAddPerm = 0;
                if (rw.Type_Add) { ACL.SetAddPermission(ref intAddPerm); }
                if (rw.Type_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Type_Manage) { ACL.SetManagePermission(ref intAddPerm); }
                if (rw.Type_Manage_Permissions) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 8);
                
                intAddPerm = 0;
                if (rw.Field_Set) { ACL.SetSetPermission(ref intAddPerm); }
                if (rw.Field_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Field_View) { ACL.SetViewPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 12);

                intAddPerm = 0;
                if (rw.Master_Document_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Master_Document_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Master_Document_Output) { ACL.SetOutputPermission(ref intAddPerm); }
                if (rw.Master_Document_Purge) { ACL.SetPurgePermission(ref intAddPerm); }
                if (rw.Master_Document_Move) { ACL.SetMovePermission(ref intAddPerm); }
                if (rw.Master_Document_Manage_Permissions) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                if (rw.Master_Document_Annotate) { ACL.SetAnnotatePermission(ref intAddPerm); }
                // Document-and-data delete shares the plain Delete bit (0x08).
                // SetDeleteDocumentAndData and HasDeleteDocumentAndData are aliases of the Delete
                // helpers.
                if (rw.Master_Document_and_Data_Delete) { ACL.SetDeleteDocumentAndData(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 16);

                intAddPerm = 0;
                if (rw.Master_Data_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Master_Data_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Master_Data_Output) { ACL.SetOutputPermission(ref intAddPerm); }
                if (rw.Master_Data_Purge) { ACL.SetPurgePermission(ref intAddPerm); }
                if (rw.Master_Manage_Versions) { ACL.SetManageVersionsPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 20);

                intAddPerm = 0;
                if (rw.Other_Document_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Other_Document_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Other_Document_Output) { ACL.SetOutputPermission(ref intAddPerm); }
                if (rw.Other_Document_Purge) { ACL.SetPurgePermission(ref intAddPerm); }
                if (rw.Other_Document_Move) { ACL.SetMovePermission(ref intAddPerm); }
                if (rw.Other_Document_Manage_Permissions) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                if (rw.Other_Document_Annotate) { ACL.SetAnnotatePermission(ref intAddPerm); }
                if (rw.Other_Document_and_Data_Delete) { ACL.SetDeleteDocumentAndData(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 24);
                
                intAddPerm = 0;
                if (rw.Other_Data_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Other_Data_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Other_Data_Output) { ACL.SetOutputPermission(ref intAddPerm); }
                if (rw.Other_Data_Purge) { ACL.SetPurgePermission(ref intAddPerm); }
                if (rw.Other_Manage_Versions) { ACL.SetManageVersionsPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 28);
                                        
                intAddPerm = 0;
                if (rw.Annotation_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Annotation_Add) { ACL.SetAddPermission(ref intAddPerm); }
                if (rw.Annotation_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Annotation_Delete) { ACL.SetDeletePermission(ref intAddPerm); }
                // Document_Data_Modify is stored as the HideRedactions bit in the annotation slot,
                // and HasDocumentModifyData reads that same bit back. Renaming the bit on one side
                // only would silently drop this right.
                if (rw.Document_Data_Modify) { ACL.SetHideRedactionsPermission(ref intAddPerm); }
                // Document_History is stored as the ManagePermissions bit of the annotation slot
                // (0x200 at offset 32), and HasDocumentHistory reads that same bit back.
                if (rw.Document_History) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 32);
                                        
                intAddPerm = 0;
                if (rw.Inbox_Add) { ACL.SetAddPermission(ref intAddPerm); }
                if (rw.Inbox_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Inbox_Delete) { ACL.SetDeletePermission(ref intAddPerm); }
                if (rw.Inbox_Manage_Permissions) { ACL.SetManagePermissionsPermission(ref intAddPerm); }
                if (rw.Inbox_View) { ACL.SetViewPermission(ref intAddPerm); }
                if (rw.Inbox_Create_Inbox) { ACL.SetCreatePermission(ref intAddPerm); }
                if (rw.Inbox_Delete_Contents) { ACL.SetDeleteContentPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 36);
                
                intAddPerm = 0;
                if (rw.Type_RM_Set) { ACL.SetSetPermission(ref intAddPerm); }
                if (rw.Type_RM_Modify) { ACL.SetModifyPermission(ref intAddPerm); }
                if (rw.Type_RM_Approve) { ACL.SetApprovePermission(ref intAddPerm); }
                if (rw.Type_RM_Manage_Media) { ACL.SetManagePermission(ref intAddPerm); }
                if (rw.Type_RM_Checkout_Media) { ACL.SetCheckoutPermission(ref intAddPerm); }
                intAddBits = BitConverter.GetBytes(intAddPerm); //might have padding
                intAddBits.CopyTo(perms, 40);
                
                userid = rw.UserID;
                if (update)
                {
                    //First we need to check if it's an update or new add.
                    var filter = FormatSelectColumnname(memberACLDataSet.fvw_ACLPermissions.UserIDColumn.ColumnName)
                        + "=" + FormatLiteral(userid);
                    // Stored rows are matched on user ID. The incoming dataset has one row per
                    // user.
                    var permissions = (ACL_DS.fvw_ACLPermissionsRow[])memberACLDataSet.fvw_ACLPermissions.Select(filter);

                    // A single existing row for this user means an update. Zero rows mean the user
                    // is new to the list and gets inserted. Only inserts are counted in
                    // recsInserted.
                    if (permissions.Length == 1)
                    {
                        // This is an update, but do we need to update?  Check the permissions bits and see which ones differ.
                        int minLength = Math.Min(perms.Length, permissions[0].Permissions.Length);
                        for (int iByte = 0; iByte < minLength; iByte++)
                        {
                            if (permissions[0].Permissions[iByte] != perms[iByte])
                            {
                                // The whole blob and the denormalised view flags are replaced
                                // together, so the flag columns always agree with the bits in
                                // Permissions. The break stops once one difference has been found.
                                permissions[0].Permissions = perms;
                                permissions[0].FolderView = rw.Folder_View;
                                // The view flag columns are copied from the data view rights, not
                                // the document view rights.
                                permissions[0].MasterDocumentView = rw.Master_Data_View;
                                permissions[0].OldDocumentView = rw.Other_Data_View;
                                permissions[0].QueryView = rw.Query_View;
                                permissions[0].TypeView = rw.Type_View;
                                permissions[0].TypeAdd = rw.Type_Add;
                                permissions[0].InboxView = rw.Inbox_View;
                                break;
                            }
                        }
                        
                    }
                    else
                    {
                        //We need to do an insert.
                        this.memberACLDataSet.FTBACLPermissions.AddFTBACLPermissionsRow(
                            this.ObjectID, 
                            userid, 
                            rw.Folder_View, 
                            rw.Master_Data_View, 
                            rw.Other_Data_View,
                            rw.Query_View, 
                            rw.Type_View, 
                            rw.Type_Add,
                            rw.Inbox_View,
                            perms);

                        // UpdateList compares this count with the number of rows actually
                        // inserted, so it must count only rows added to FTBACLPermissions.
                        recsInserted = recsInserted + 1;
                    }
                }
                else
                {
                    //Nothing in the table, so this is an insert.
                    this.memberACLDataSet.FTBACLPermissions.AddFTBACLPermissionsRow(
                            this.ObjectID, 
                            userid, 
                            rw.Folder_View, 
                            rw.Master_Data_View, 
                            rw.Other_Data_View,
                            rw.Query_View, 
                            rw.Type_View, 
                            rw.Type_Add,
                            rw.Inbox_View,
                            perms);

                    recsInserted = recsInserted + 1;
                }
            }
        }
        #endregion

        #region ACL Add/Update/Repalce
        /// <summary>
        /// Adds a new ACL to the DB.
        /// </summary>
        /// <param name="ds">ACL dataset containing the ACL information to save.</param>
        private void AddNewList(ACLDataSet ds)
        {
            if (ds.ACL.Rows.Count != 1)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("ACLTblSnglRow"));
            }
            // A new list always gets a fresh Guid and timestamp. Any ID carried in the dataset is
            // not used.
            ObjectID = Guid.NewGuid();
            ObjectTimestamp = new Rowver();
            ObjectName = ds.ACL[0].ListName;
            OwnerID = ds.ACL[0].OwnerID;
            // An empty owner becomes the system object owner.
            if (OwnerID == Guid.Empty)
            {
                OwnerID = UserGrp.SystemObjectOwnerID;
            }
            // Created and modified times are the same UTC instant for a new list.
            ObjectDateCreated = ObjectDateModified = DateTime.UtcNow;
            if (ds.ACL[0].IsDescriptionNull())
            {
                ObjectDescription = "";
            }
            else
            {
                ObjectDescription = ds.ACL[0].Description;
            }

            // The dataset is cleared first so that only this list's row and its permission rows
            // are inserted.
            this.memberACLDataSet.Clear();
            this.memberACLDataSet.FTBACL.AddFTBACLRow(ObjectID, OwnerID,
                ObjectName, (byte[])ObjectTimestamp, DateCreated, DateModified, Description);

            int[] intRecsAffected = this.InsertDataTableRecords(new DataTable[] { this.memberACLDataSet.FTBACL });
            if (intRecsAffected[0] == 1)
            {
                int intNumPermsSet;

                setPermissionsTableRecords(ds.Permissions, false, out intNumPermsSet);
                // A list with no permission rows is valid, and only its header is inserted.
                if (intNumPermsSet > 0)
                {
                    int recsInserted = this.InsertDataTableRecords(new DataTable[] { this.memberACLDataSet.FTBACLPermissions })[0];
                    // Every permission row built for the new list must be inserted, otherwise the
                    // scope in set() rolls back.
                    if (recsInserted != this.memberACLDataSet.FTBACLPermissions.Rows.Count)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("ACLPermIns"));
                    }
                }
            }
            else
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("ACLIns"));
            }
        }

        /// <summary>
        /// Updates an existing ACL in the DB.
        /// </summary>
        /// <param name="ds">ACL dataset containing the ACL information to save.</param>
        private void UpdateList(ACLDataSet ds)
        {
            if (ds.ACL.Rows.Count != 1)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("ACLTblSnglRow"));
            }
            else if (ObjectTimestamp != (Rowver)ds.ACL[0].Timestamp)
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("ACLDtNotCurr"));
            }
            else
            {
                Guid ownerID = ds.ACL[0].OwnerID;
                string name = ds.ACL[0].ListName;
                if (ownerID != OwnerID)
                {
                    // An empty owner means the system object owner, the same rule AddNewList
                    // applies.
                    if (ownerID == Guid.Empty)
                    {
                        ownerID = UserGrp.SystemObjectOwnerID;
                    }
                    memberACLDataSet.fvw_ACL[0].OwnerID = ownerID;
                }
                if (name != ObjectName)
                {
                    memberACLDataSet.fvw_ACL[0].Name = name;
                }
                if (Description != ds.ACL[0].Description)
                {
                    memberACLDataSet.fvw_ACL[0].Description = ds.ACL[0].Description;
                }
                memberACLDataSet.fvw_ACL[0].DateModified = DateTime.UtcNow;

                var updateCols = new DataColumn[] { memberACLDataSet.fvw_ACL.OwnerIDColumn, 
                    memberACLDataSet.fvw_ACL.NameColumn, 
                    memberACLDataSet.fvw_ACL.DateModifiedColumn, 
                    memberACLDataSet.fvw_ACL.DescriptionColumn };
                var dataTables = new DataTable[] { memberACLDataSet.fvw_ACL };
                var dataTableNames = new string[] { memberACLDataSet.fvw_ACL.TableName };

                // The ACL header is matched on both ListID and Timestamp, so the row is written
                // only if it has not changed since it was loaded.
                UpdateDataTableRecords(dataTables, dataTableNames, updateCols,
                    new DataColumn[] { memberACLDataSet.fvw_ACL.ListIDColumn, memberACLDataSet.fvw_ACL.TimestampColumn });

                bool permsDeleted = false;
                // Cleared first so that only this update's delete candidates and new inserts are
                // in the table when it is sent to the database.
                memberACLDataSet.FTBACLPermissions.Clear();

                // Any stored user that is missing from the incoming permissions is copied into
                // FTBACLPermissions for deletion. The delete itself runs only after the header and
                // permission updates below.
                foreach (ACL_DS.fvw_ACLPermissionsRow aclPerm in memberACLDataSet.fvw_ACLPermissions)
                {
                    string filter = FormatSelectColumnname(memberACLDataSet.fvw_ACLPermissions.UserIDColumn.ColumnName) + "=" + FormatLiteral(aclPerm.UserID);
                    var foundRows = ds.Permissions.Select(filter);

                    if (foundRows.Length == 0)
                    {
                        //Delete after completing the update.
                        memberACLDataSet.FTBACLPermissions.AddFTBACLPermissionsRow(
                            aclPerm.ListID, aclPerm.UserID, aclPerm.FolderView, aclPerm.MasterDocumentView, aclPerm.OldDocumentView,
                            aclPerm.QueryView, aclPerm.TypeView, aclPerm.TypeAdd, aclPerm.InboxView, aclPerm.Permissions);
                        permsDeleted = true;
                    }
                }

                if (permsDeleted)
                {
                    // AcceptChanges turns the just-added rows into Unchanged rows, so that Delete
                    // marks them as Deleted instead of removing them. Calling Delete on an Added
                    // row would only detach it from the table, and no database delete would be
                    // issued.
                    memberACLDataSet.FTBACLPermissions.AcceptChanges();

                    foreach (ACL_DS.FTBACLPermissionsRow delPerm in memberACLDataSet.FTBACLPermissions)
                    {
                        delPerm.Delete();
                    }
                }

                dataTables = new DataTable[] { memberACLDataSet.fvw_ACLPermissions };
                dataTableNames = new string[] { memberACLDataSet.fvw_ACLPermissions.TableName };
                int intNumPermsSet;

                setPermissionsTableRecords(ds.Permissions, true, out intNumPermsSet);
                updateCols = new DataColumn[]{memberACLDataSet.fvw_ACLPermissions.ListIDColumn, 
                    memberACLDataSet.fvw_ACLPermissions.UserIDColumn, 
                    memberACLDataSet.fvw_ACLPermissions.FolderViewColumn,
                    memberACLDataSet.fvw_ACLPermissions.MasterDocumentViewColumn, 
                    memberACLDataSet.fvw_ACLPermissions.OldDocumentViewColumn,
                    memberACLDataSet.fvw_ACLPermissions.QueryViewColumn, 
                    memberACLDataSet.fvw_ACLPermissions.TypeAddColumn,
                    memberACLDataSet.fvw_ACLPermissions.TypeViewColumn, 
                    memberACLDataSet.fvw_ACLPermissions.InboxViewColumn,
                    memberACLDataSet.fvw_ACLPermissions.PermissionsColumn
                };

                // Existing permission rows are matched on ListID plus UserID. Rows left Unchanged
                // by setPermissionsTableRecords are not written.
                UpdateDataTableRecords(dataTables, dataTableNames, updateCols,
                    new DataColumn[] { memberACLDataSet.fvw_ACLPermissions.ListIDColumn, memberACLDataSet.fvw_ACLPermissions.UserIDColumn });

                if (permsDeleted)
                {
                    var deleteTables = new DataTable[] { memberACLDataSet.FTBACLPermissions };
                    DeleteDataTableRecords(deleteTables,
                        new DataColumn[] { memberACLDataSet.FTBACLPermissions.ListIDColumn, memberACLDataSet.FTBACLPermissions.UserIDColumn });
                }

                if (intNumPermsSet > 0)
                {
                    int recsInserted = this.InsertDataTableRecords(new DataTable[] { this.memberACLDataSet.FTBACLPermissions })[0];
                    // Every new user row must be inserted. Because the transaction in set() is not
                    // completed, a shortfall here throws and the whole update is rolled back.
                    if (recsInserted != intNumPermsSet)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("ACLInsUpd"));
                    }
                }

                // Type timestamps are bumped and this ACL is dropped from the factory cache, so
                // cached objects that depend on it are re-read with the new rights.
                FortisType.UpdateTimestampsforACLUpdate(this.DB, this.ObjectID);
                ACLFactory.GetFactory().DeleteObjectFromCache(this.ID);
            }
        }

        /// <summary>
        /// Replaces all usage of this ACL with the incoming ACL.
        /// </summary>
        /// <param name="newListID"></param>
        public void ReplaceList(Guid newListID)
        {
            // The replacement list is loaded first, so an unknown ID throws before any usage is
            // changed.
            ACL newObj = ACLFactory.GetFactory().GetACL(this.DB, newListID);
            newObj.EstablishObject();

            // The system database and every user and inbox database are rewritten inside one
            // scope, so a failure in any database leaves the old list in place everywhere.
            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(this.scopeOption, this.options))
            {
                ObjectSecurity sec = new ObjectSecurity(this.DB, true);
                // The true flag limits this call to the security (system) database. The loop below
                // passes false for each individual database.
                sec.ReplaceACL(this.ObjectID, newListID);

                // Now, replace in all of the non-system DBs
                Guid[] dbids = DB.GetUserAndInboxDatabaseIDs(); // required because GetUserDatabaseIDs may or may not include both of these
                foreach (Guid dbid in dbids)
                {
                    Database indivDB = DatabaseFactory.GetFactory().GetDatabase(dbid, this.DB.User);
                    ObjectSecurity localSec = new ObjectSecurity(indivDB, false); // not just the security DB
                    // The type timestamps are bumped so that cached type objects are re-read after
                    // the swap.
                    FortisType.UpdateTimestampsforACLUpdate(this.DB, this.ObjectID); // Update the changed type's timestamp, so that if the DB Connection class has cached this object, it will be re-read.
                    localSec.ReplaceACL(this.ObjectID, newListID);
                }

                ts.Complete();
            }
        }
        #endregion

        #region ACL Usage
        /// <summary>
        /// ACL Usage display section
        /// </summary>
        /// <param name="db"></param>
        /// <param name="usageDS"></param>
        /// <param name="outDT"></param>
        private void addACLUsage(Database db, DataSet usageDS, DataTable outDT)
        {
            string dbName = db.DisplayName;
            RWFortisType returnType;
            string typeCategory = string.Empty,
                    objectPath = string.Empty;
            Guid objectID;
            DORLERIAObjectType objectType;
            ObjectBase obj;
            string objectTypeStr;

            foreach (DataRow row in usageDS.Tables[0].Rows)
            {
                // Usage rows have the object ID in column 0 and its object type, stored as a
                // short, in column 1.
                objectID = (Guid)row[0];
                // The type code is read as a short before the enum cast, so the column must hold
                // that type.
                objectType = (DORLERIAObjectType)(short)row[1];
                objectPath = string.Empty; // Not applicable for Types or Attributes, will be filled in for others below.
                switch (objectType)
                {
                    case DORLERIAObjectType.Type:
                        returnType = RWTypeFactory.GetFactory().GetRWType(db, objectID);
                        if (returnType.Folder)
                        {
                            typeCategory = ResourceMgr.GetInstance().GetText("FolderTypeObject");
                        }
                        else
                        {
                            typeCategory = ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                        }
                        if (!db.IsSystemDatabase)
                        {
                            // Type paths are looked up only in non-system databases. In the system
                            // database the path is always the admin root.
                            string[] typePaths = returnType.GetTypePaths(objectID);
                            // A type that is not found in any folder path falls back to the admin
                            // root path, so every type still produces at least one row.
                            if (typePaths.Length <= 0)
                            {
                                typePaths = new string[]{ ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + typeCategory + "\\" + returnType.Name };
                            }
                            // A type reachable from several paths adds one output row per path.
                            for (int ii = 0; ii < typePaths.Length; ii++)
                            {
                                outDT.Rows.Add(new object[] { objectID, returnType.Name, typePaths[ii], typeCategory });
                            }
                            objectTypeStr = "Type";
                        }
                        else
                        {
                            outDT.Rows.Add(new object[] { objectID, returnType.Name, ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.GetInstance().GetText("DocumentTypeObject"), typeCategory });
                        }
                        // Type rows are added above and the shared add below is skipped, because a
                        // type has no single ObjectBase path.
                        continue;
                    case DORLERIAObjectType.Field:
                        Guid fieldRWType = FortisType.GetFieldType(db, objectID);
                        FortisType fieldRWObj = TypeFactory.GetFactory().GetType(db, fieldRWType);
                        // A field is found through the type that owns it.
                        obj = (Field)fieldRWObj.Fields[objectID];
                        objectTypeStr = "Field";
                        break;
                    case DORLERIAObjectType.Folder:
                    case DORLERIAObjectType.Inbox:
                        obj = FolderFactory.GetFactory().GetFolder(db, objectID);
                        // Folders and inboxes use the same object type. The database decides the
                        // label, and an inbox database reports the name FortisInbox.
                        if (db.DBMSName == "FortisInbox")
                        {
                            objectTypeStr = "Inbox";
                        }
                        else
                        {
                            objectTypeStr = "Folder";
                        }
                        // A folder's path is taken as is, without the database name prefix that
                        // other objects get below.
                        objectPath = obj.GetPath();
                        break;
                    case DORLERIAObjectType.Query:
                        obj = QueryFactory.GetFactory().GetQuery(db, objectID);
                        objectTypeStr = "Query";
                        break;
                    case DORLERIAObjectType.Document:
                        obj = DocumentFactory.GetFactory().GetDocument(db, objectID);
                        objectTypeStr = "Document";
                        break;
                    case DORLERIAObjectType.Annotation:
                        // Annotations are rejected here because ACL usage cannot report them. Any
                        // such row aborts the whole usage listing.
                        throw new OALException(ResourceMgr.GetInstance().GetText("ACLAnnUse"));
                    default:
                        throw new OALException(ResourceMgr.GetInstance().GetText("ACLInvObjUse"));
                }
                string objectName = obj.Name;
                // An empty path means the object is not a folder, and the database display name is
                // put in front so the location is unambiguous across databases.
                if (objectPath == string.Empty)
                {
                    objectPath = dbName + "/" + obj.GetPath();
                }
                outDT.Rows.Add(new object[] { objectID, objectName, objectPath, objectTypeStr });
            }
        }

        /// <summary>
        /// Gets the objects and attributes that are using this ACL.
        /// </summary>
        public DataSet GetACLUsage()
        {
            System.Data.DataSet ds = new DataSet("ACL Usage");
            System.Data.DataTable usage = ds.Tables.Add("Usage");
            usage.Columns.Add("Object ID", System.Type.GetType("System.Guid"));
            usage.Columns.Add("Object Name", System.Type.GetType("System.String"));
            usage.Columns.Add("Object Path", System.Type.GetType("System.String"));
            usage.Columns.Add("Object Type", System.Type.GetType("System.String"));

            Database dbSystem = DatabaseFactory.GetFactory().GetDatabase(this.DB.User);
            ObjectSecurity sysSec = new ObjectSecurity(dbSystem, true);
            DataSet systemACLUsage = sysSec.GetACLUsage(this.ObjectID);
            // No tables in the result means no matches. The same rule holds for each user database
            // below.
            if (systemACLUsage.Tables.Count > 0) // if == 0, then no matches.
            {
                addACLUsage(dbSystem, systemACLUsage, usage);
            }

            Guid[] dbids = dbSystem.GetUserAndInboxDatabaseIDs();
            foreach (Guid dbid in dbids)
            {
                Database userDB = DatabaseFactory.GetFactory().GetDatabase(dbid, this.DB.User);
                // Databases the caller has no permissions on are skipped, so the listing covers
                // only what this user can reach.
                if (userDB.HasPermissions)
                {
                    ObjectSecurity userSec = new ObjectSecurity(userDB, false);
                    DataSet userACLUsage = userSec.GetACLUsage(this.ObjectID);
                    if (userACLUsage.Tables.Count > 0) // if == 0, then no matches.
                    {
                        addACLUsage(userDB, userACLUsage, usage);
                    }
                }
            }

            // The result is marked unmodified so callers see it as fresh data and not as pending
            // changes.
            ds.AcceptChanges(); //Set ds as unmodified
            return ds;
        }

        /// <summary>
        /// Gets the objects and attributes that are using this ACL, and returns true as soon as there's one. WARNING: This function is slow.
        /// </summary>
        public bool IsACLInUse()
        {
            Database dbSystem = DatabaseFactory.GetFactory().GetDatabase(this.DB.User);
            ObjectSecurity sysSec = new ObjectSecurity(dbSystem, true);
            DataSet systemACLUsage = sysSec.GetACLUsage(this.ObjectID);
            // A table with zero rows also means unused, not only a missing table.
            if (systemACLUsage.Tables.Count > 0 && systemACLUsage.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
            foreach (Guid dbid in dbids)
            {
                Database userDB = DatabaseFactory.GetFactory().GetDatabase(dbid, this.DB.User);
                // Databases without permissions for this user are not checked, so a use in one of
                // them is not seen here.
                if (userDB.HasPermissions)
                {
                    ObjectSecurity userSec = new ObjectSecurity(userDB, false);
                    DataSet userACLUsage = userSec.GetACLUsage(this.ObjectID);
                    if (userACLUsage.Tables.Count > 0 && userACLUsage.Tables[0].Rows.Count > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
        #endregion

        #region methods

		/// <summary>
		/// Returns the ACLs in which the given user or group has an entry.
		/// </summary>
		/// <param name="guidUserID">Guid of the user or group.</param>
		/// <returns>Usage entries for the matching ACLs.</returns>
		internal Usage[] GetACLForUser(Guid guidUserID)
		{
			DataTable[] tables = new DataTable[] { memberACLDataSet.FTBACL, memberACLDataSet.FTBACLPermissions };
			DataColumn[] selectCols = new DataColumn[] { memberACLDataSet.FTBACL.ListIDColumn, memberACLDataSet.FTBACL.NameColumn };
			DataColumn[] whereCols = new DataColumn[] { memberACLDataSet.FTBACLPermissions.UserIDColumn };
			// The ACL and permission tables are joined and filtered on the user ID. The result is
			// one usage entry per list that names this user.
			object[][] rows = GetRows(tables, selectCols, whereCols, new string[] { FormatLiteral(guidUserID) },
				null, memberACLDataSet.FTBACL.ListIDColumn, null, false, Logical.And);
			Usage[] usages = new Usage[rows.GetLength(0)];
			for (int i = 0; i < rows.GetLength(0); i++)
			{
				usages[i] = new Usage((Guid)rows[i][0], ResourceMgr.GetInstance().GetText("ACLObject"),
					(string)rows[i][1], ResourceMgr.GetInstance().GetText("ACLObjectPath"));
			}
			return usages;
		}

		/// <summary>
		/// Determines whether an ACL with the given ID exists.
		/// </summary>
		/// <param name="aclID">Guid of the ACL.</param>
		/// <returns>True if the ACL exists.</returns>
		internal bool IsACLValid(Guid aclID)
		{
			// An ID counts as valid only if an ACL row with it exists.
			if (GetCount(memberACLDataSet.FTBACL, memberACLDataSet.FTBACL.ListIDColumn, FormatLiteral(aclID)) == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Creates the system default ACL in the database.
		/// </summary>
		internal void CreateDefaultACL()
		{
			memberACLDataSet.Clear();
			// The default list is created with the fixed ID, the system owner and no permission
			// rows. Exactly one row must be inserted.
			memberACLDataSet.FTBACL.AddFTBACLRow(DefaultACL, UserGrp.SystemObjectOwnerID, defaultACLName,
				(byte[])new Rowver(), DateTime.UtcNow, DateTime.UtcNow, "");
			int[] intRecsAffected = InsertDataTableRecords(new DataTable[] { memberACLDataSet.FTBACL });
			if (intRecsAffected[0] != 1)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("DefACL"));
			}
		}

		/// <summary>
		/// Gets all the permission assosiated with the method.
		/// </summary>
		/// <returns>Number of permission entries added.</returns>
		public int GetPermissions(ACLPermissions permissionsList)
		{
            // The list is loaded on demand when it has not been established yet.
            if (memberACLDataSet.fvw_ACL.Rows.Count == 0)
            {
                EstablishObject();
            }

			int intFilledPerms = 0;
			// The group data is loaded once and reused for each existence check.
			DataSet grpRecSet = DB.User.InitUserIDDataSet();

			//Check for each record in the permission table.  If it exists add it.  If not, throw out the record
			//as we will get a table size mismatch error since not all permissions in the database will be found
			//as valid groups on this instance
			foreach (ACL_DS.fvw_ACLPermissionsRow row in memberACLDataSet.fvw_ACLPermissions.Rows)
			{
                Guid userid = row.UserID;
				// Entries for users or groups that are unknown to this instance are skipped.
				// Adding them would make the permission table size disagree with the known groups.
				if (DB.User.UserGroupExists(userid, grpRecSet))
				{
					permissionsList.Add(userid, row.Permissions);
					intFilledPerms++;
				}
			}
			return intFilledPerms;
		}

		#region GetACLName()
		/// <summary>
		/// Returns the current list name
		/// </summary>
		/// <returns></returns>
		public string GetACLName()
		{
			return GetString(memberACLDataSet.FTBACL, memberACLDataSet.FTBACL.NameColumn, 
                memberACLDataSet.FTBACL.ListIDColumn, FormatLiteral(ObjectID));
		}
		#endregion

		/// <summary>
		/// Returns a new ACLDataSet populated with default values.
		/// </summary>
		/// <returns>ACLDataSet</returns>
		public ACLDataSet GetNewList()
		{
			try
			{
				ACLDataSet aclDS = new ACLDataSet();

				System.Data.DataSet dsGroups = DB.User.GetUserGroupNames(UserType.Group);
				ACLDataSet.PermissionsDataTable dtblPermissions = aclDS.Permissions;

				foreach (DataRow row in dsGroups.Tables[0].Rows)
				{
                    string grpName;
					// The system object owner is shown under the fixed display name instead of its
					// stored name.
					if ((Guid)row[0] == UserGrp.SystemObjectOwnerID)
					{
						grpName = ACLOwnerName;
					}
					else
					{
						grpName = (string)row[3];
					}
                    // The new list starts with every group present and every right false. Each
                    // argument after the three identity columns is one right column.
                    dtblPermissions.AddPermissionsRow((Guid)row[0], grpName, (string)row[1], false, false, false, false, false, false, false, false,
                        false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                        false, false, false, false,
                        false, false, false, false, false, false, false, false, false, false, false, false,
                        false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                        false, false, false, false, false, false, false, false, false);
				}
				aclDS.AcceptChanges();
				return aclDS;
			}
			finally
			{
				// The member dataset is always cleared and its constraints turned back on, even if
				// reading the groups fails, so no partial state is left for the next call.
				this.memberACLDataSet.Clear();
				this.memberACLDataSet.EnforceConstraints = true;
			}
		}

		/// <summary>
		/// Returns an ACLDataSet filled with the ACL information.
		/// </summary>
		public ACLDataSet GetList()
		{
			ACLDataSet ds = new ACLDataSet();

            // The dataset is new here, so this branch always runs. It adds the single header row
            // that UpdateList expects.
            if (ds.ACL.Count == 0)
            {
                ds.ACL.AddACLRow(OwnerID, this.ObjectName,
                (byte[])ObjectTimestamp, ownerName, ownerType, DateCreated, DateModified, Description);
            }
            // Each stored blob is decoded into one boolean column per right.
            setPermissionTableRows(ds.Permissions);
			return ds;
		}

		/// <summary>
		/// Returns a DataSet containing all ACLs.
		/// </summary>
		public DataSet GetACLList()
		{		
            DataColumn[] selectCols = new DataColumn[] { memberACLDataSet.fvw_ACL.ListIDColumn, 
                memberACLDataSet.fvw_ACL.NameColumn, 
                memberACLDataSet.fvw_ACL.OwnerIDColumn, 
                memberACLDataSet.fvw_ACL.DateCreatedColumn, 
                memberACLDataSet.fvw_ACL.DateModifiedColumn, 
                memberACLDataSet.fvw_ACL.DescriptionColumn,
                memberACLDataSet.fvw_ACL.OwnerNameColumn,
                memberACLDataSet.fvw_ACL.OwnerTypeColumn
            };
            DataSet ds = GetRecords(memberACLDataSet.fvw_ACL, selectCols, null, null);
			// The table and the Name column are renamed to ACL and ListName for callers. The
			// default list's ID is put in an extended property so the system list can be
			// recognised.
			ds.Tables[0].TableName = "ACL";
            ds.ExtendedProperties.Add("SystemList", ACL.defaultACLID.ToString());
            ds.Tables[0].Columns[memberACLDataSet.fvw_ACL.NameColumn.ColumnName].ColumnName = "ListName";
            // Lists owned by the system owner show the fixed owner display name.
            DataRow[] systemUserRows = ds.Tables[0].Select(FormatSelectColumnname(memberACLDataSet.fvw_ACL.OwnerIDColumn.ColumnName) + " = " + FormatLiteral(UserGrp.SystemObjectOwnerID));
            foreach (DataRow rw in systemUserRows)
            {
                rw[memberACLDataSet.fvw_ACL.OwnerNameColumn.ColumnName] = ACL.ACLOwnerName;
            }
			return ds;
		}

		/// <summary>
		/// Adds or updates the ACL with the information from the ACLDataSet.
		/// </summary>
		private void set(ACLDataSet ds)
		{
            // Add or update, audit record and commit all happen in one scope. A failure at any
            // step, including the audit, leaves nothing written.
            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(this.scopeOption, this.options))
            {
                DORLERIA.FortisBlue.Server.DataContracts.AuditEvent e;
                // An empty ObjectID marks an object that has never been saved. AddNewList assigns
                // a fresh Guid that Set then returns.
                if (this.ObjectID == Guid.Empty)
                {
                    AddNewList(ds);
                    e = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.Add;
                }
                else
                {
                    UpdateList(ds);
                    e = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.Modify;
                }
                AuditEvent(ObjectTypes.DORLERIASecurityPolicy, e);
                ts.Complete();
            }
		}

		/// <summary>
		/// Removes the given user or group from all ACLs.
		/// </summary>
		/// <param name="userID">Guid of the user or group.</param>
		/// <returns>True on success, false if the removal failed.</returns>
		public bool DeleteACLUserGroup(Guid userID)
		{
			try
			{
				using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(this.scopeOption, this.options))
				{
					string[] deleteDataTables = new string[] { memberACLDataSet.FTBACLPermissions.TableName };
					string[] deleteDataColumns = new string[] { memberACLDataSet.FTBACLPermissions.UserIDColumn.ColumnName };
					// Every permission row for this user is deleted, across all lists.
					DeleteDataTableRecords(deleteDataTables, deleteDataColumns, new string[] { FormatLiteral(userID) });
					ts.Complete();
					return true;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogError(ex);
				return false;
			}
		}
        #endregion
    }
}
