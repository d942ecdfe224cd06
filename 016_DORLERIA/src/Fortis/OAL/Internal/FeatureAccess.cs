/*
 * Reads and writes feature-access roles, meaning system and database roles with their allow/deny
 * permission rows and member users, and works out one user's effective permissions from them.
 * GetNew and Get build a role whose flat permission array follows the category and permission
 * string tables loaded from the resource manager, and Get fills Allow and Deny from the stored
 * rows. Set and Delete change the role, permission and membership tables inside one transaction,
 * write an audit entry, and then clear the user factory cache. GetUsersEffectivePermissions first
 * folds every system role of the user into instance allow/deny fields. It then does the same per
 * database for database roles and combines the two, where any deny cancels any allow. Most methods
 * stage rows in the one typed dataset held by the instance, and Get and
 * GetUsersEffectivePermissions clear it when they finish.
 */
using System;
using System.Data;
using System.Collections;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;
using RoleType = DORLERIA.FortisBlue.DataContracts.RoleType;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// ****************************************************************************
    /// <summary>
    /// This class is used to model the permissions and associated roles for these
    /// users of FortisBlue.  A permission (FaPermission) allows or denies that user
    /// the ability to do FeatureAccess (FA).  Typical values are to allow/deny 
    /// including an item to an Inbox, allow/deny query exporting, etc.  The current
    /// list of FA can be derived from FortisBlue.  The application maintains a string
    /// table of categories and permission names for use as both IDs and display
    /// names in languages other than English.
    /// 
    /// Permissions are assigned to system roles (built-in privileged
    /// permissions) and database (FolderType, Inbox and Query) roles.  They avoid
    /// the tediousness of assigning the same privileges to hundreds of users.Instead,
    /// a user role is created when a user or group is added in a production
    /// environment. These roles relate the group or user instance to one or more built
    /// in system roles and it may be related to a number of database roles since
    /// FortisBlue is almost always configured with multiple databases.  Each database
    /// (including FolderTypes, Inboxes and Queries) includes a default database
    /// role.
    /// 
    /// A system role may have a value for each system permission (FaPermission) that
    /// indicates that the user has been allowed or denied a privilege.  Similarly, a
    /// database role may have a value for each database permission (FaPermission)
    /// that indicates that the user has been allowed or denied a database privilege.
    /// 
    /// A system role permission supersedes any database permission that also applies.
    /// System permissions are pertinent to the privileged functionality of FortisBlue
    /// while database permissions can be applied (extended) to databases selectively
    /// to provide an even finer granularity for FeatureAccess.  Please refer to the
    /// FortisBlue User's Guide for details.
    /// </summary>
    /// ****************************************************************************
    public class FeatureAccess : ObjectBase
    {
        /// <summary>
        /// Typed reference to the same dataset handed to the base class. The loads in this class
        /// fill its tables and the lookups read from them, so its contents are per-call scratch
        /// data that must not be trusted across calls without clearing.
        /// </summary>
        private FeatureAccessDS typedDS;

        /// <summary>
        /// Category and permission string tables, read once when the type is first used and shared
        /// by all instances. The *IDs arrays hold the strings stored in the Category and Permission
        /// columns, and the *Names arrays hold the matching display text. They are parallel: index
        /// i is a category and [i][m] is the m-th permission of that category. An ID table and its
        /// display table must line up entry by entry, and setupRole only compares their outer
        /// lengths.
        /// </summary>
        private static string[] sysCategoryNames = ObjectBase.rsMgr.GetCategoryList("SysCategories");
        private static string[] databaseCategoryNames = ObjectBase.rsMgr.GetCategoryList("DBCategories");
        private static string[][] sysPermissionNames = ObjectBase.rsMgr.GetPermissionLists("SysCategories");
        private static string[][] dbPermissionNames = ObjectBase.rsMgr.GetPermissionLists("DBCategories");
        private static string[] sysCategoryIDs = ObjectBase.rsMgr.GetCategoryIDList("SysCategories");
        private static string[] databaseCategoryIDs = ObjectBase.rsMgr.GetCategoryIDList("DBCategories");
        private static string[][] sysPermissionIDs = ObjectBase.rsMgr.GetPermissionIDList("SysCategories");
        private static string[][] dbPermissionIDs = ObjectBase.rsMgr.GetPermissionIDList("DBCategories");

        /// <summary>
        /// Accumulators for system-role permissions. handleAllSystemRoles resets them to false and
        /// getFAPermission only ever raises them to true. After all roles are folded in, each pair
        /// therefore means "some role allowed" and "some role denied". They stay set after
        /// handleAllSystemRoles returns because handleAllDBRoles reads them when it combines system
        /// and database results.
        /// </summary>
        private bool allowDocumentEmail;

        private bool allowDocumentExport;

        private bool allowDocumentExportEncrypted;

        private bool allowDocumentLaunch;

        private bool allowDocumentPrint;

        private bool allowDocumentUndoCheckOut;

        private bool allowFolderAdd;

        private bool allowInboxAdd;

        private bool allowQueryAdd;

        private bool allowQueryExport;
         
        private bool allowPreferencesSetUser;

        private bool allowProcessesManage;

        private bool allowBatchImportTasksManage;

        private bool allowFullTextReindex;

        private bool allowCaptureTemplate;

        /// <summary>
        /// Deny counterparts of the system accumulators above. A true value here cancels the
        /// matching allow in every composed result built from these fields, whichever role raised
        /// it.
        /// </summary>
        private bool denyDocumentEmail;

        private bool denyDocumentExport;

        private bool denyDocumentExportEncrypted;

        private bool denyDocumentLaunch;

        private bool denyDocumentPrint;

        private bool denyDocumentUndoCheckOut;

        private bool denyFolderAdd;

        private bool denyInboxAdd;

        private bool denyQueryAdd;

        private bool denyQueryExport;

        private bool denyPreferencesSetUser;

        private bool denyProcessesManage;

        private bool denyBatchImportTasksManage;

        private bool denyFullTextReindex;

        private bool denyCaptureTemplate;

        /// <summary>
        /// Accumulators for database-role permissions. handleAllDBRoles resets them at the start of
        /// each database, so they reflect only the roles of the database currently being processed
        /// and never leak into the next one.
        /// </summary>
        private bool allowDbDocumentEmail;

        private bool allowDbDocumentExport;

        private bool allowDbDocumentExportEncrypted;

        private bool allowDbDocumentLaunch;

        private bool allowDbDocumentPrint;

        private bool allowDbDocumentUndoCheckOut;

        private bool allowDbCaptureTemplate;

        private bool allowDbFolderAdd;

        private bool allowDbInboxAdd;

        private bool allowDbQueryAdd;

        private bool allowDbQueryExport;

        /// <summary>
        /// Deny counterparts of the database accumulators. In the per-database result each is ORed
        /// with the system deny of the same feature before it cancels the allow.
        /// </summary>
        private bool denyDbDocumentEmail;

        private bool denyDbDocumentExport;

        private bool denyDbDocumentExportEncrypted;

        private bool denyDbDocumentLaunch;

        private bool denyDbDocumentPrint;

        private bool denyDbDocumentUndoCheckOut;

        private bool denyDbCaptureTemplate;

        private bool denyDbFolderAdd;

        private bool denyDbInboxAdd;

        private bool denyDbQueryAdd;

        private bool denyDbQueryExport;

        #region constructor and class specific methods

        /// ------------------------------------------------------------
        /// <summary>
        /// This is the object data constructor.
        /// </summary>
        /// <param name="db">The database pertinent to this object</param>
        /// <param name="featureAccessDS">The object's data</param>
        /// ------------------------------------------------------------
        private FeatureAccess(Database db, FeatureAccessDS featureAccessDS)
            : base(db, (DataSet)featureAccessDS)
        {
            // Set before any member runs a query, so it applies to every load, insert, update and
            // delete this object makes through the base class.
            this.UseSystemDatabase = true;
            // Kept as the typed class so members can reach FTBAccessRoles, FTBAccessPermissions,
            // FTBUserRoles and FTBUserDBRoles and their column objects without casting the base
            // DataSet.
            this.typedDS = featureAccessDS;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// This is the object constructor.
        /// </summary>
        /// <param name="db">The database pertinent to this object</param>
        /// <param name="id">The id of this object</param>
        /// ------------------------------------------------------------
        internal FeatureAccess(Database db, Guid id)
            : this(db, new FeatureAccessDS())
        {
            // ObjectID identifies the role for Get, Delete and Set. Guid.Empty makes Set insert a
            // new role and assign it a fresh ID.
            this.ObjectID = id;
        }

        /// <summary>
        /// Fills faPermissions in place with one entry per permission, flattened category by
        /// category. i and j advance together, so both index the same category, while k runs over
        /// the whole output. For categories A with two permissions and B with one, A's entries land
        /// in slots 0 and 1 and B's in slot 2. faPermissions must hold the total permission count,
        /// which setupRole sizes exactly, and each display permission list must be at least as long
        /// as its ID list.
        /// </summary>
        private void setPermissions(string[] categories, string[][] permissionNames, 
                                string[] displayCategories, string[][] displayPermissionNames, 
                                FaPermission[] faPermissions)
        {            
            int i = 0;
            int k = 0;
            for (int j = 0; j < categories.Length; j++)
            {
                for (int m = 0; m < permissionNames[i].Length; m++)
                {
                    // Each slot gets the ID strings as Category and Permission, the display
                    // strings for the UI, and its Allow/Deny from a matching row already in
                    // typedDS, if there is one.
                    faPermissions[k++] = setPermission(categories[j], permissionNames[i][m], displayCategories[i], displayPermissionNames[i][m]);
                }
                i++;
            }
        }

        /// <summary>
        /// Picks the system or database string tables by requestedType and creates an empty role of
        /// the matching concrete class. It returns a permission array sized to the total number of
        /// permissions. The same array instance is stored in the role's FaPermissions, so filling
        /// the returned array with setPermissions also fills the role. Every type other than System
        /// takes the database branch.
        /// </summary>
        private FaPermission[] setupRole(RoleType requestedType, out string[] categoryNames, out string[][] permissionNames, 
            out string[] displayCategoryNames, out string[][] displayPermissionNames, out FaRole role)
        {
            FaPermission[] permissions;

            if (requestedType == RoleType.System)
            {
                //set up FeatureAccess table for sysRoleRoleType
                // fill in with available permissions
                categoryNames = sysCategoryIDs;
                permissionNames = sysPermissionIDs;
                displayCategoryNames = sysCategoryNames;
                displayPermissionNames = sysPermissionNames;
                // Only the outer counts are compared, meaning the number of categories and the
                // number of permission lists. A mismatch means the ID and display resources
                // disagree, and the role can't be built.
                if (categoryNames.Length != displayCategoryNames.Length
                    || permissionNames.Length != displayPermissionNames.Length)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("FAPermissionXMLDataInvalid"));
                }
                role = new FaSystemRole();
                int j = permissionNames.Length;
                int p = 0;

                // Sums the permission count of each category to size the flat array. For
                // categories of 6, 2 and 1 permissions, p ends as 9.
                for (int k = 0; k < j; k++)
                {
                    p += permissionNames[k].Length;
                }
                permissions = new FaPermission[p];
                ((FaSystemRole)role).FaPermissions = permissions;
            }
            else
            {
                //set up FeatureAccess table for databaseRoleType
                // fill in with available permissions
                categoryNames = databaseCategoryIDs;
                permissionNames = dbPermissionIDs;
                displayCategoryNames = databaseCategoryNames;
                displayPermissionNames = dbPermissionNames;
                if (categoryNames.Length != displayCategoryNames.Length
                    || permissionNames.Length != displayPermissionNames.Length)
                {
                    
                    throw new OALException(ObjectBase.rsMgr.GetText("FAPermissionXMLDataInvalid"));
                }
                role = new FaDatabaseRole();
                ((FaDatabaseRole)role).DBUsers = this.DB.GetUserAndInboxDatabaseNamesAndIDs();
                int i = permissionNames.Length;
                int j = 0;

                for (int k = 0; k < i; k++)
                {
                    // Same summing as the system branch, giving one slot per database permission
                    // across all database categories.
                    j += permissionNames[k].Length;
                }
                permissions = new FaPermission[j];
                ((FaDatabaseRole)role).FaPermissions = permissions;
            }
            return permissions;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method returns the permissions in the database pertinent for a
        /// particular permission and category.
        /// </summary>
        /// ------------------------------------------------------------------------
        private FaPermission setPermission(string category, string permission, 
                                            string displayCategories, string displayPermissionNames)
        {
            FaPermission faPermission = new FaPermission();
            faPermission.Category = category;
            faPermission.Permission = permission;
            faPermission.DisplayCategory = displayCategories;
            faPermission.DisplayPermission = displayPermissionNames;
            // Linear scan of every loaded permission row. The first row whose Category and
            // Permission both equal the given ID strings supplies Allow and Deny. With no match,
            // or with an empty table, the flags keep the defaults of a new FaPermission.
            foreach (FeatureAccessDS.FTBAccessPermissionsRow fapRow in typedDS.FTBAccessPermissions.Rows)
            {
                if (fapRow.Category == category && fapRow.Permission == permission)
                {
                    faPermission.Allow = fapRow.AllowPermission;
                    faPermission.Deny = fapRow.DenyPermission;
                    // Returns at the first match, so any later duplicate row for the same category
                    // and permission pair is ignored.
                    return faPermission;
                }
            }
            return faPermission;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method returns the specified feature access as two values,
        /// 'allow' and 'deny'.
        /// </summary>
        /// ------------------------------------------------------------------------
        private void getFAPermission(FeatureAccessDS.FTBAccessPermissionsRow[] rows, string category, string permission, 
                                        bool admin, ref bool allow, ref bool deny)
        {
            // Administrator shortcut: allow is forced to true and deny is left as the caller reset
            // it. rows is never read on this path, which is why callers pass null here.
            if (admin)
            {
                allow = true;
                return;
            }
            // Flags are only ever raised, never cleared. Calling this once per role therefore ORs
            // the results of all roles into the same pair of fields.
            foreach (FeatureAccessDS.FTBAccessPermissionsRow fapRow in rows)
            {
                if (fapRow.Category == category && fapRow.Permission == permission)
                {
                    if (fapRow.DenyPermission)	//if deny and allow are on in the same FT, just go with deny		
                        deny = true;
                    if (fapRow.AllowPermission)
                        allow = true;
                    // Stops at the first row matching the category and permission within this
                    // role's rows; later matches are not read.
                    break;
                }

            }
        }

        private void setUsersSysPermissionsForRole(FeatureAccessDS.FTBAccessPermissionsRow[] rows, 
                            bool admin, UserSysFaPermissions userPermissions)
        {
            //Do role system permissions
            getFAPermission(rows, "Documents", "EMail", admin, ref allowDocumentEmail, ref denyDocumentEmail);
            // Each call pairs a stored category and permission ID string with one allow/deny field
            // pair. These literals must equal the Category and Permission values written by Set,
            // which come from the resource ID tables when the role was built by GetNew or Get.
            getFAPermission(rows, "Documents", "Export", admin, ref allowDocumentExport, ref denyDocumentExport);
            getFAPermission(rows, "Documents", "ExportEncrypted", admin, ref allowDocumentExportEncrypted, ref denyDocumentExportEncrypted);
            getFAPermission(rows, "Documents", "Launch", admin, ref allowDocumentLaunch, ref denyDocumentLaunch);
            getFAPermission(rows, "Documents", "Print", admin, ref allowDocumentPrint, ref denyDocumentPrint);
            getFAPermission(rows, "Documents", "UnDoCheckOut", admin, ref allowDocumentUndoCheckOut, ref denyDocumentUndoCheckOut);
            getFAPermission(rows, "Documents", "CaptureTemplate", admin, ref allowCaptureTemplate, ref denyCaptureTemplate);
            getFAPermission(rows, "Folders", "Add", admin, ref allowFolderAdd, ref denyFolderAdd);
            getFAPermission(rows, "Inboxes", "Add", admin, ref allowInboxAdd, ref denyInboxAdd);
            getFAPermission(rows, "Preferences", "SetUser", admin, ref allowPreferencesSetUser, ref denyPreferencesSetUser);
            getFAPermission(rows, "Queries", "Add", admin, ref allowQueryAdd, ref denyQueryAdd);
            getFAPermission(rows, "Queries", "Export", admin, ref allowQueryExport, ref denyQueryExport);
            getFAPermission(rows, "Processes", "Manage", admin, ref allowProcessesManage, ref denyProcessesManage);
            getFAPermission(rows, "BatchImportTasks", "Manage", admin, ref allowBatchImportTasksManage, ref denyBatchImportTasksManage);

        }           

        private void setUsersDBPermissionsForRole(FeatureAccessDS.FTBAccessPermissionsRow[] rows, 
                            bool admin, UserDBFaPermissions userPermissions)
        {
            //Do role DB permissions
            getFAPermission(rows, "Documents", "EMail", admin, ref allowDbDocumentEmail, ref denyDbDocumentEmail);
            // Same category and permission strings as the system set, minus Preferences, Processes
            // and BatchImportTasks, but these write the database accumulators instead of the
            // system ones.
            getFAPermission(rows, "Documents", "Export", admin, ref allowDbDocumentExport, ref denyDbDocumentExport);
            getFAPermission(rows, "Documents", "ExportEncrypted", admin, ref allowDbDocumentExportEncrypted, ref denyDbDocumentExportEncrypted);
            getFAPermission(rows, "Documents", "Launch", admin, ref allowDbDocumentLaunch, ref denyDbDocumentLaunch);
            getFAPermission(rows, "Documents", "Print", admin, ref allowDbDocumentPrint, ref denyDbDocumentPrint);
            getFAPermission(rows, "Documents", "UnDoCheckOut", admin, ref allowDbDocumentUndoCheckOut, ref denyDbDocumentUndoCheckOut);
            getFAPermission(rows, "Documents", "CaptureTemplate", admin, ref allowDbCaptureTemplate, ref denyDbCaptureTemplate);
            getFAPermission(rows, "Folders", "Add", admin, ref allowDbFolderAdd, ref denyDbFolderAdd);
            getFAPermission(rows, "Inboxes", "Add", admin, ref allowDbInboxAdd, ref denyDbInboxAdd);
            getFAPermission(rows, "Queries", "Add", admin, ref allowDbQueryAdd, ref denyDbQueryAdd);
            getFAPermission(rows, "Queries", "Export", admin, ref allowDbQueryExport, ref denyDbQueryExport);
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Get all FTBAccessPermission rows associated with FTBUserRole into typedDS.
        /// </summary>
        /// ------------------------------------------------------------------------
        private void getUsersRolePermissions()
        {
            // Only role ID, category, permission and the two flags are requested, which is all the
            // effective-permission code reads. Callers then pick each role's rows in memory with
            // Select on RoleID, so one load serves every role the user belongs to.
            DataColumn[] requestedColumns = new DataColumn[] {typedDS.FTBAccessPermissions.RoleIDColumn,
			                        typedDS.FTBAccessPermissions.CategoryColumn, typedDS.FTBAccessPermissions.PermissionColumn,
			                        typedDS.FTBAccessPermissions.AllowPermissionColumn, typedDS.FTBAccessPermissions.DenyPermissionColumn};

            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBAccessPermissions }, requestedColumns, null, null, null, null, new DataColumn[] { typedDS.FTBAccessPermissions.RoleIDColumn });
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Looking at all the system roles this user is in and finding out what the
        /// permissions are. An administrator gets all permissions allowed.
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="sysFaPermissions"></param>
        /// ------------------------------------------------------------------------
        private bool handleAllSystemRoles(Guid userID, UserSysFaPermissions sysFaPermissions)
        {
            // Every accumulator starts false so results from an earlier call on this instance
            // can't carry over. The administrator test below reads the connected DB user, not the
            // userID argument, and an administrator skips the membership query entirely.
            allowDocumentEmail = false;
            allowDocumentExport = false;
            allowDocumentExportEncrypted = false;
            allowDocumentLaunch = false;
            allowDocumentPrint = false;
            allowDocumentUndoCheckOut = false;
            allowFolderAdd = false;
            allowInboxAdd = false;
            allowQueryAdd = false;
            allowQueryExport = false;
            allowPreferencesSetUser = false;
            allowProcessesManage = false;
            allowBatchImportTasksManage = false;
            allowFullTextReindex = false;
            allowCaptureTemplate = false;
            // denies
            denyDocumentEmail = false;
            denyDocumentExport = false;
            denyDocumentExportEncrypted = false;
            denyDocumentLaunch = false;
            denyDocumentPrint = false;
            denyDocumentUndoCheckOut = false;
            denyFolderAdd = false;
            denyInboxAdd = false;
            denyQueryAdd = false;
            denyQueryExport = false;
            denyPreferencesSetUser = false;
            denyProcessesManage = false;
            denyBatchImportTasksManage = false;
            denyFullTextReindex = false;
            denyCaptureTemplate = false;
            //first check if the user is their system administrator
            if (!this.DB.User.IsAdministrator)
            {
                // Non-administrators: the stored procedure returns this user's role memberships.
                // Its rows are read through the FTBUserRoles RoleID column name, so the result
                // must expose a column of that name.
                IDataParameter[] par = GetParameterArray(1);
                par[0] = GetParameter("@UserID", userID);
                DataSet ds = GetRecords("fsp_GetUsersRoleMembership", new string[] { "RoleMembership" }, par, false);
                // Permissions are loaded and roles folded in only when the procedure returns
                // exactly one table. Otherwise the composed flags come from the reset
                // accumulators, so all three are false, and false is returned.
                if (ds.Tables.Count == 1)
                {
                    getUsersRolePermissions();

                    //Iterate all the user's roles until all roles are processed or
                    // until all permissions are fully set
                    // this variable checks to see that each role is handled only once; with the
                    // selects below on the user role and FTBAccessPermission table
                    Guid roleID = Guid.Empty;
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {  //grab all system roles for this user in one pass
                        Guid rID = (Guid)r[typedDS.FTBUserRoles.RoleIDColumn.ColumnName];
                        // Only a role ID equal to the previous row's is skipped, so just
                        // back-to-back repeats are dropped. A repeat elsewhere is processed again,
                        // but because flags are only raised the result is the same.
                        if (rID != roleID)
                        {
                            roleID = rID;

                            // Builds a DataTable.Select filter of the form RoleID = literal, using
                            // the base class's column and literal formatting. The result is cast
                            // to the typed row array that getFAPermission expects.
                            string selectString =
                                FormatSelectColumnname(typedDS.FTBAccessPermissions.RoleIDColumn.ColumnName)
                                + "=" + FormatLiteral(rID);
                            FeatureAccessDS.FTBAccessPermissionsRow[] rows
                                = (FeatureAccessDS.FTBAccessPermissionsRow[])typedDS.FTBAccessPermissions.Select(selectString);
                            // A role with no stored permission rows contributes nothing; every
                            // flag it could touch keeps its current value.
                            if (rows.Length > 0)
                            {
                                //Process the system permissions in the access permission table 
                                setUsersSysPermissionsForRole(rows, false, sysFaPermissions);
                            }
                        }
                    }
                    // Only these three system-only features are composed here. The other system
                    // accumulators reach the caller through the per-database combination in
                    // handleAllDBRoles. Example: one role allows Processes/Manage and another
                    // denies it, so both flags are true and HasProcessesManage is false.
                    sysFaPermissions.HasPreferencesSetUser = (allowPreferencesSetUser && !denyPreferencesSetUser);
                    sysFaPermissions.HasProcessesManage = (allowProcessesManage && !denyProcessesManage);
                    sysFaPermissions.HasDocumentCaptureTemplate = (allowCaptureTemplate && !denyCaptureTemplate);
                    // true tells the caller that typedDS now holds the access permission rows, so
                    // handleAllDBRoles doesn't load them again.
                    return true;
                }
                sysFaPermissions.HasPreferencesSetUser = (allowPreferencesSetUser && !denyPreferencesSetUser);
                sysFaPermissions.HasProcessesManage = (allowProcessesManage && !denyProcessesManage);
                sysFaPermissions.HasDocumentCaptureTemplate = (allowCaptureTemplate && !denyCaptureTemplate);
                return false;
            }
            // Administrator path: every allow accumulator set by the role method becomes true
            // while the denies stay false, so each flag composed from them comes out true. No
            // memberships or permission rows are read.
            setUsersSysPermissionsForRole(null, true, sysFaPermissions);
            sysFaPermissions.HasPreferencesSetUser = (allowPreferencesSetUser && !denyPreferencesSetUser);
            sysFaPermissions.HasProcessesManage = (allowProcessesManage && !denyProcessesManage);
            sysFaPermissions.HasDocumentCaptureTemplate = (allowCaptureTemplate && !denyCaptureTemplate);
            // HasAdmin is assigned only on this path; on the other paths it keeps the value the
            // new UserSysFaPermissions started with. Returning false means no permission rows were
            // loaded, so handleAllDBRoles loads them on first need.
            sysFaPermissions.HasAdmin = (this.DB.User.IsAdministrator);
            return false;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Query all of the database roles this user is in and find the permissions
        /// associated to those values
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="obtainedRolePermissions"></param>
        /// <param name="usersEffectivePermission"></param>
        /// ------------------------------------------------------------------------
        private void handleAllDBRoles(Guid userID, bool obtainedRolePermissions, UserEffectiveFaPermissions usersEffectivePermission)
        {
            // The database ID list fixes both the size and the order of the result: entry a of
            // DBFaPermissions belongs to usersDatabaseIDs[a].
            Guid[] usersDatabaseIDs = this.DB.GetUserAndInboxDatabaseIDs();
            // Databases the user administers skip the role lookup and get every database allow
            // raised instead.
            Guid[] usersAdminDatabaseIDs = this.DB.GetAdminDatabaseIDs();
            //get permissions for the database roles this user is in
            usersEffectivePermission.DBFaPermissions = new UserDBFaPermissions[usersDatabaseIDs.Length];
            IDataParameter[] par = GetParameterArray(1);
            par[0] = GetParameter("@UserID", userID);
            // Database role memberships are fetched once for all databases and then filtered per
            // database in memory below.
            DataSet ds = GetRecords("fsp_GetUsersDBRoleMembership", new string[] { "DBRoleMembership" }, par, false);
            int a = 0;
            foreach (Guid databaseID in usersDatabaseIDs)
            {
                bool adminDB = false;
                // Linear search of the admin list; a match marks this database as one the user
                // administers.
                foreach (Guid dbadmID in usersAdminDatabaseIDs)
                {
                    if (dbadmID == databaseID)
                    {
                        adminDB = true;
                        break;
                    }
                }
                // Reset per database so one database's roles never affect another's result. The
                // system accumulators are not reset here and apply unchanged to every database.
                allowDbDocumentEmail = false;
                allowDbDocumentExport = false;
                allowDbDocumentExportEncrypted = false;
                allowDbDocumentLaunch = false;
                allowDbDocumentPrint = false;
                allowDbDocumentUndoCheckOut = false;
                allowDbFolderAdd = false;
                allowDbInboxAdd = false;
                allowDbQueryAdd = false;
                allowDbQueryExport = false;
                allowDbCaptureTemplate = false;
                denyDbDocumentEmail = false;
                denyDbDocumentExport = false;
                denyDbDocumentExportEncrypted = false;
                denyDbDocumentLaunch = false;
                denyDbDocumentUndoCheckOut = false;
                denyDbDocumentPrint = false;
                denyDbFolderAdd = false;
                denyDbInboxAdd = false;
                denyDbQueryAdd = false;
                denyDbQueryExport = false;
                denyDbCaptureTemplate = false;

                usersEffectivePermission.DBFaPermissions[a] = new UserDBFaPermissions();

                usersEffectivePermission.DBFaPermissions[a].DBID = databaseID;

                if (!adminDB)
                {
                    // As in the system pass, memberships are used only when the procedure returned
                    // exactly one table. Otherwise the system accumulators alone shape this
                    // database's result.
                    if (ds.Tables.Count == 1)
                    {
                        // Select database user roles pertinent to databaseID
                        // Get the userRole and check the FAPermissions with the userID
                        string selectString =
                        FormatSelectColumnname(typedDS.FTBUserDBRoles.DatabaseIDColumn.ColumnName)
                        + "=" + FormatLiteral(databaseID);
                        // Selects the membership rows for this database, reading DatabaseID and
                        // RoleID through the FTBUserDBRoles column names.
                        DataRow[] rowIDs = ds.Tables[0].Select(selectString);

                        if (rowIDs != null)
                        {
                            Guid roleID = Guid.Empty;
                            foreach (DataRow r in rowIDs)
                            {  //grab all database roles for this user in one pass
                                Guid rID = (Guid)r[typedDS.FTBUserDBRoles.RoleIDColumn.ColumnName];
                                // As with system roles, only back-to-back repeats of a role ID are
                                // skipped, and a repeat elsewhere only re-raises the same flags.
                                if (rID != roleID)
                                {
                                    roleID = rID;
                                    // Permission rows are loaded lazily the first time any
                                    // database role needs them. The local flag then prevents
                                    // reloading for later roles and later databases within this
                                    // call.
                                    if (!obtainedRolePermissions)
                                    {
                                        this.getUsersRolePermissions();
                                        obtainedRolePermissions = true;
                                    }
                                    string selectString2 =
                                        FormatSelectColumnname(typedDS.FTBAccessPermissions.RoleIDColumn.ColumnName)
                                        + "=" + FormatLiteral(rID);
                                    FeatureAccessDS.FTBAccessPermissionsRow[] rows
                                        = (FeatureAccessDS.FTBAccessPermissionsRow[])typedDS.FTBAccessPermissions.Select(selectString2);
                                    if (rows.Length > 0)
                                    {
                                        //Process the database permissions in the access permission table 
                                        setUsersDBPermissionsForRole(rows, false, usersEffectivePermission.DBFaPermissions[a]);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Admin database: all database allows become true and database denies stay
                    // false, so only system denies can still remove a feature. For example, a
                    // system role that denies Documents/Print still leaves HasDocumentPrint false
                    // here.
                    setUsersDBPermissionsForRole(null, true, usersEffectivePermission.DBFaPermissions[a]);
                }

                // Combination rule per feature: the feature is allowed by some system or database
                // role and denied by none. Example: system allow Export is true and database deny
                // Export is true, giving (true || false) && !(false || true) = false.
                usersEffectivePermission.DBFaPermissions[a].HasDocumentEmail = (allowDocumentEmail || allowDbDocumentEmail) && !(denyDocumentEmail || denyDbDocumentEmail);
                usersEffectivePermission.DBFaPermissions[a].HasDocumentExport = (allowDocumentExport || allowDbDocumentExport) && !(denyDocumentExport || denyDbDocumentExport);
                usersEffectivePermission.DBFaPermissions[a].HasDocumentExportEncrypted = (allowDocumentExportEncrypted || allowDbDocumentExportEncrypted) && !(denyDocumentExportEncrypted || denyDbDocumentExportEncrypted);
                usersEffectivePermission.DBFaPermissions[a].HasDocumentLaunch = (allowDocumentLaunch || allowDbDocumentLaunch) && !(denyDocumentLaunch || denyDbDocumentLaunch);
                usersEffectivePermission.DBFaPermissions[a].HasDocumentPrint = (allowDocumentPrint || allowDbDocumentPrint) && !(denyDocumentPrint || denyDbDocumentPrint);
                usersEffectivePermission.DBFaPermissions[a].HasDocumentUndoCheckOut = (allowDocumentUndoCheckOut || allowDbDocumentUndoCheckOut) && !(denyDocumentUndoCheckOut || denyDbDocumentUndoCheckOut);
                usersEffectivePermission.DBFaPermissions[a].HasFolderAdd = (allowFolderAdd || allowDbFolderAdd) && !(denyFolderAdd || denyDbFolderAdd);
                usersEffectivePermission.DBFaPermissions[a].HasInboxAdd = (allowInboxAdd || allowDbInboxAdd) && !(denyInboxAdd || denyDbInboxAdd);
                usersEffectivePermission.DBFaPermissions[a].HasQueryAdd = (allowQueryAdd || allowDbQueryAdd) && !(denyQueryAdd || denyDbQueryAdd);
                usersEffectivePermission.DBFaPermissions[a].HasQueryExport = (allowQueryExport || allowDbQueryExport) && !(denyQueryExport || denyDbQueryExport);

                // a advances in step with usersDatabaseIDs, so each database fills its own slot.
                a++;
            }
        }
        #endregion constructor and class specific methods

        #region public methods

        #region GetRoles

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method gets all roles of a given type
        /// </summary>
        /// <param name="type">type</param>
        /// <returns>list of roles</returns>
        /// ------------------------------------------------------------------------
        public FaRole[] GetRoles(RoleType type)
        {
            // Reads ID, name, description and the two dates of every role whose Type column equals
            // the numeric value of type. Each returned object array keeps this column order, which
            // the casts below rely on.
            DataColumn[] requestedColumns = new DataColumn[] {
			                                        typedDS.FTBAccessRoles.RoleIDColumn,
							                                         typedDS.FTBAccessRoles.NameColumn, 
							                                         typedDS.FTBAccessRoles.DescriptionColumn,
							                                         typedDS.FTBAccessRoles.DateCreatedColumn,
							                                         typedDS.FTBAccessRoles.DateModifiedColumn };
            
            object[][] rows = GetRows(typedDS.FTBAccessRoles, requestedColumns, typedDS.FTBAccessRoles.TypeColumn,
                FormatLiteral((int)type));
            int len = rows.Length;
            FaRole[] roles = new FaRole[len];
            for (int i = 0; i < len; i++)
            {
                roles[i] = new FaRole();
                roles[i].ID = (Guid)rows[i][0];
                roles[i].Name = (string)rows[i][1];
                // A null description becomes an empty string; the other columns are cast directly
                // and must be non-null.
                roles[i].Description = rows[i][2] != System.DBNull.Value ? (string)rows[i][2] : "";
                roles[i].DateCreated = (DateTime)rows[i][3];
                roles[i].DateModified = (DateTime)rows[i][4];
            }
            return roles;
        }
        #endregion GetRoles
        #region GetUsersEffectivePermissions

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Get a user's effective privileges to access certain system functionality.
        /// </summary>
        /// <param name="userID">User to get permissions for</param>
        /// <returns>A UserEffectiveFaPermissions struct containing the rolles that determine
        /// a user's privileges.</returns>
        /// ------------------------------------------------------------------------
        public UserEffectiveFaPermissions GetUsersEffectivePermissions(Guid userID)
        {
            try
            {
                // Constraint checks are suspended while only some columns are loaded into typedDS.
                // The finally block clears all tables and restores the checks, whether the method
                // returns or throws.
                this.typedDS.EnforceConstraints = false;
                UserEffectiveFaPermissions usersEffectivePermission = new UserEffectiveFaPermissions();
                usersEffectivePermission.SysFaPermissions = new UserSysFaPermissions();

                // Order matters. handleAllSystemRoles must run first because handleAllDBRoles
                // combines the system accumulators it leaves in the instance fields, and its
                // return value says whether permission rows are already loaded.
                bool obtainedRolePermissions = this.handleAllSystemRoles(userID, usersEffectivePermission.SysFaPermissions);
                handleAllDBRoles(userID, obtainedRolePermissions, usersEffectivePermission);
                return usersEffectivePermission;
            }
            finally
            {
                // clean up the data in the DS so we don't accidently use it
                this.typedDS.Clear();
                this.typedDS.EnforceConstraints = true;
            }
        }
        #endregion GetUsersEffectivePermissions

        #region GetNew

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method is used to get a new FaRole record with typesafe permissions
        /// </summary>
        /// ------------------------------------------------------------------------
        public FaRole GetNew(RoleType requestedType)
        {
            string[] categoryNames;
            string[][] permissionNames;
            string[] displayCategoryNames;
            string[][] displayPermissionNames;
            FaRole role;
            // Builds an empty role of the requested type and fills its permission array with every
            // category/permission pair from the resource tables. Allow and Deny come from whatever
            // FTBAccessPermissions rows typedDS holds, and keep their defaults when it holds none.
            // Nothing is written to the database.
            FaPermission[] permissions = setupRole(requestedType, out categoryNames, out permissionNames, 
                out displayCategoryNames, out displayPermissionNames, out role);
            setPermissions(categoryNames, permissionNames, 
                        displayCategoryNames, displayPermissionNames, permissions);

            return role;
        }

        #endregion GetNew

        #region Get

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method is used to retrieve all the details for a Role object.
        /// This method assumes the pertinent id is the object's identifier.
        /// </summary>
        /// <returns>
        /// An FaRole struct
        /// </returns>
        /// ------------------------------------------------------------------------
        public FaRole Get(RoleType requestedType)
        {
            try
            {
                // Starts from an empty dataset so rows left from an earlier call can't be matched
                // as this role's data.
                this.typedDS.Clear();
                this.typedDS.EnforceConstraints = false;

                // Get the role
                GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBAccessRoles }, typedDS.FTBAccessRoles.RoleIDColumn,
                    FormatLiteral(this.ObjectID));

                // Exactly one role row must match ObjectID; any other count raises RoleNotFound
                // before the role is built.
                if (typedDS.FTBAccessRoles.Rows.Count != 1)
                {
                    throw new OALSafeException(ObjectBase.rsMgr.GetText("RoleNotFound"));
                }
                string[] categoryNames;
                string[][] permissionNames;
                string[] displayCategoryNames;
                string[][] displayPermissionNames;
                FaRole role;
                // The stored type must match what the caller asked for. Requesting a system role
                // with a database role's ID raises RoleTypeError.
                RoleType roleType = (RoleType)typedDS.FTBAccessRoles[0].Type;

                if (roleType != requestedType)
                {
                    //this really should be an OALException - it is for admins and not the UI
                    throw new OALException(ObjectBase.rsMgr.GetText("RoleTypeError"));
                }
                // setupRole must run before getRoleMembership. For a database role it creates the
                // DBUsers entries whose users getRoleMembership fills.
                FaPermission[] permissions = setupRole(requestedType, out categoryNames, out permissionNames, 
                    out displayCategoryNames, out displayPermissionNames, out role);

                //get role membership so that roles created before change to user and group id works(pre 11.50)
                getRoleMembership(requestedType, role);
                // Role properties are copied from the loaded row. The Timestamp is handed back so
                // that a later Set can detect a change made in between.
                role.ID = typedDS.FTBAccessRoles[0].RoleID;
                role.Name = typedDS.FTBAccessRoles[0].Name;
                role.DateCreated = typedDS.FTBAccessRoles[0].DateCreated;
                role.DateModified = typedDS.FTBAccessRoles[0].DateModified;
                role.Description = typedDS.FTBAccessRoles[0].IsDescriptionNull() ? "" : typedDS.FTBAccessRoles[0].Description;
                role.Timestamp = typedDS.FTBAccessRoles[0].Timestamp;

                //set up the access permissions
                GetDataSetRecords(typedDS, typedDS.FTBAccessPermissions, null,
                    typedDS.FTBAccessPermissions.RoleIDColumn, FormatLiteral(this.ObjectID), null, null,
                    new DataColumn[] { typedDS.FTBAccessPermissions.CategoryColumn, typedDS.FTBAccessPermissions.PermissionColumn });
                //typedDS contains specifics about FeatureAccess
                setPermissions(categoryNames, permissionNames, displayCategoryNames,
                    displayPermissionNames, permissions);

                // By now setPermissions has filled the role's permission array from the rows
                // loaded for this role's ID, matched by category and permission strings.
                return role;
            }
            finally
            {
                // clean up the data in the DS so we don't accidently use it
                this.typedDS.Clear();
                this.typedDS.EnforceConstraints = true;
            }
        }

        #endregion Get

        #region Delete

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method deletes a role.
        /// Make sure to initialize ID before calling this method.
        /// </summary>
        /// ------------------------------------------------------------------------
        public void Delete()
        {
            AuditEvent auditEvent;
            // The role type is read first only to choose the audit event. Every type other than
            // System is audited as a database role deletion.
            RoleType roleType = (RoleType)GetShort(typedDS.FTBAccessRoles,
                typedDS.FTBAccessRoles.TypeColumn,
                typedDS.FTBAccessRoles.RoleIDColumn,
                FormatLiteral(this.ID));
            if (roleType == RoleType.System)
            {
                auditEvent = FortisBlue.Server.DataContracts.AuditEvent.ObjectFeatureAccessSystemRoleDeleted;
            }
            else
            {
                auditEvent = FortisBlue.Server.DataContracts.AuditEvent.ObjectFeatureAccessDatabaseRoleDeleted;
            }

            string name = "";
            // Get the role
            typedDS.Clear();
            // The role row is loaded only to get its name for the audit entry. A missing role
            // stops the delete before anything changes.
            typedDS.EnforceConstraints = false;
            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBAccessRoles }, typedDS.FTBAccessRoles.RoleIDColumn,
                   FormatLiteral(this.ObjectID));
            if (typedDS.FTBAccessRoles.Rows.Count != 1)
            {
                throw new OALSafeException(ObjectBase.rsMgr.GetText("RoleNotFound"));
            }
            name = typedDS.FTBAccessRoles[0].Name;
            // The deletes and the audit entry share one transaction. Either the role's rows leave
            // all four tables and the audit is written, or, if anything throws before Complete,
            // nothing is committed.
            using (TransactionScope s = new TransactionScope(scopeOption, options))
            {
                // delete FTBUserRoles, FTBAccessPermissions and FTBAccessRoles
                // where this role is involved
                string[] tables = new string[] { typedDS.FTBUserRoles.TableName, typedDS.FTBUserDBRoles.TableName, typedDS.FTBAccessPermissions.TableName, typedDS.FTBAccessRoles.TableName };
                // A single role ID column name and value are passed for all four tables. The
                // membership and permission tables come before FTBAccessRoles in the list.
                string[] colNames = new string[] { typedDS.FTBAccessPermissions.RoleIDColumn.ColumnName };
                DeleteDataTableRecords(tables, colNames, new string[] { FormatLiteral(this.ObjectID) });
                AuditEvent(ObjectTypes.Role, auditEvent, name);
                s.Complete();
            }
            //clear the userFactory since user may have been changed to the roles
            UserFactory.GetFactory().ClearCache();
        }
        #endregion Delete

        #region Set

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method saves or updates a role object.
        /// </summary>
        /// <returns>
        /// The newly created (on insert) or passed (on update) ID.
        /// </returns>
        /// ------------------------------------------------------------------------
        public Guid Set(FaRole role)
        {
            //set ObjectID to Guid.Empty to create a new role
            bool isNew;
            // On an update, fields collects the role columns that changed; only those columns are
            // written back.
            ArrayList fields = new ArrayList();
            RoleType type;
            // The concrete class decides the role type: FaSystemRole means System, and any other
            // FaRole is handled as a database role.
            if (role is FaSystemRole)
            {
                type = RoleType.System;
            }
            else
            {
                type = RoleType.Database;
            }
            // Clears staged rows so that only this role's rows are inserted or reinserted below.
            typedDS.Clear();

            AuditEvent auditEvent;

            if (this.ObjectID == Guid.Empty)	//we have a new role
            {
                isNew = true;
                // The new ID is assigned before the permission and membership rows are staged,
                // because those rows carry ObjectID as their role ID.
                this.ObjectID = Guid.NewGuid();
                // Both dates are set to the current UTC time, and a new Rowver is stored as the
                // row's timestamp.
                typedDS.FTBAccessRoles.AddFTBAccessRolesRow(this.ObjectID, (short)type, role.Name, Guid.Empty,
                    new Rowver(), System.DateTime.UtcNow, System.DateTime.UtcNow, role.Description);
                if (type == RoleType.System)
                {
                    auditEvent = FortisBlue.Server.DataContracts.AuditEvent.ObjectFeatureAccessSystemRoleCreated;
                }
                else
                {
                    auditEvent = FortisBlue.Server.DataContracts.AuditEvent.ObjectFeatureAccessDatabaseRoleCreated;
                }
            }
            else
            {
                //get the existing role
                isNew = false;
                // Existing role: exactly one row must exist for ObjectID, and the not-found
                // message is chosen by the role's class.
                GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBAccessRoles }, typedDS.FTBAccessRoles.RoleIDColumn, FormatLiteral(this.ObjectID));
                if (typedDS.FTBAccessRoles.Rows.Count != 1)
                {
                    if (role is FaSystemRole)
                    {
                        throw new OALSafeException(ObjectBase.rsMgr.GetText("SystemRoleNotFound"));
                    }
                    throw new OALSafeException(ObjectBase.rsMgr.GetText("DatabaseRoleNotFound"));
                }

                // Saving a role as the other class can't change its stored type.
                if (typedDS.FTBAccessRoles[0].Type != (short)type)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("NoRoleTypeChange"));
                }

                // Optimistic concurrency check: the caller's Timestamp must equal the stored one,
                // so the role passed in must carry the Timestamp returned by Get. A change saved
                // in between makes this throw FANotCurr.
                if (((Rowver)typedDS.FTBAccessRoles[0].Timestamp) != ((Rowver)role.Timestamp))
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("FANotCurr"));
                }

                //process the changed fields
                fields.Add(typedDS.FTBAccessRoles.DateModifiedColumn);
                // DateModified is always written on update, even when nothing else changed.
                typedDS.FTBAccessRoles[0].DateModified = System.DateTime.UtcNow;

                if (typedDS.FTBAccessRoles[0].Name != role.Name)
                {
                    typedDS.FTBAccessRoles[0].Name = role.Name;
                    fields.Add(typedDS.FTBAccessRoles.NameColumn);
                }
                // Description rules: a null from the caller counts as empty, and a stored null
                // counts as empty too. It is written only if the two differ, and an empty value is
                // stored as null. Example: stored null with incoming "" is no change, while stored
                // "x" with incoming null becomes "", differs, and is stored as null.
                if (role.Description == null)
                {
                    role.Description = "";
                }
                if ((typedDS.FTBAccessRoles[0].IsDescriptionNull() 
                    && role.Description != "" )
                    || (!typedDS.FTBAccessRoles[0].IsDescriptionNull() 
                    && typedDS.FTBAccessRoles[0].Description != role.Description))
                {
                    if (role.Description == "")
                    {
                        role.Description = null;
                    }
                    typedDS.FTBAccessRoles[0].Description = role.Description;
                    fields.Add(typedDS.FTBAccessRoles.DescriptionColumn);
                }
                if (type == RoleType.System)
                {
                    auditEvent = FortisBlue.Server.DataContracts.AuditEvent.ObjectFeatureAccessSystemRolePropertiesChanged;
                }
                else
                {
                    auditEvent = FortisBlue.Server.DataContracts.AuditEvent.ObjectFeatureAccessDatabaseRolePropertiesChanged;
                }
            }
            this.ObjectName = role.Name;

            // Permission and membership rows are staged before the transaction opens. On update
            // they replace the stored ones entirely, so the role passed in must hold the complete
            // lists, not just the changes.
            setAccessPermissions(type, role);
            setRoleMembership(type, role);

            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // Update the Role table
                if (isNew)
                {
                    if (type == RoleType.System)
                    {
                        // A new role inserts its role row, its permission rows and the membership
                        // table matching its type, all inside the transaction.
                        InsertDataTableRecords(new DataTable[] { typedDS.FTBAccessRoles, typedDS.FTBAccessPermissions, typedDS.FTBUserRoles});
                    }
                    else
                    {
                        InsertDataTableRecords(new DataTable[] { typedDS.FTBAccessRoles, typedDS.FTBAccessPermissions, typedDS.FTBUserDBRoles });
                    }
                }
                else
                {
                    // Only DateModified plus any changed Name or Description are updated, keyed on
                    // RoleID.
                    DataColumn[] updatedColumns = convertArrayList(fields);
                    UpdateDataTableRecords(
                        new DataTable[] { typedDS.FTBAccessRoles }, new string[] { typedDS.FTBAccessRoles.TableName },
                        updatedColumns, new DataColumn[] { typedDS.FTBAccessRoles.RoleIDColumn });

                    // ReInsert all the new access permissions
                    if (type == RoleType.System)
                    {
                        // The stored permissions and memberships for this role ID are deleted and
                        // then reinserted from the staged rows, within the same transaction.
                        DeleteDataTableRecords(new string[] { typedDS.FTBAccessPermissions.TableName, typedDS.FTBUserRoles.TableName },
                    new string[] { typedDS.FTBAccessPermissions.RoleIDColumn.ColumnName }, new string[] { FormatLiteral(this.ObjectID) });
                        InsertDataTableRecords(new DataTable[] { typedDS.FTBAccessPermissions, typedDS.FTBUserRoles });
                    }
                    else
                    {
                        DeleteDataTableRecords(new string[] { typedDS.FTBAccessPermissions.TableName, typedDS.FTBUserDBRoles.TableName },
                    new string[] { typedDS.FTBAccessPermissions.RoleIDColumn.ColumnName }, new string[] { FormatLiteral(this.ObjectID) });
                        InsertDataTableRecords(new DataTable[] { typedDS.FTBAccessPermissions, typedDS.FTBUserDBRoles });
                    }
                }

                // The audit entry is written inside the transaction, so it commits or rolls back
                // together with the role changes.
                AuditEvent(ObjectTypes.Role, auditEvent);
                transaction.Complete();
            }
            //clear the userFactory since user may have been changed to the roles
            UserFactory.GetFactory().ClearCache();
            return this.ObjectID;
        }

        #region helper methods
        private void setAccessPermissions(RoleType type, FaRole role)
        {
            FaPermission[] FaPermissions;
            if (type == RoleType.System)
            {
                FaPermissions = ((FaSystemRole)role).FaPermissions;
            }
            else
            {
                FaPermissions = ((FaDatabaseRole)role).FaPermissions;
            }
            //Go through the user sent permissions and insert the pertinent ones
            foreach (FaPermission f in FaPermissions)
            {
                // Every permission in the role becomes one staged row under this ObjectID,
                // whatever its Allow and Deny values are; none are filtered out.
                this.typedDS.FTBAccessPermissions.AddFTBAccessPermissionsRow(this.ObjectID, f.Category,
                    f.Permission, f.Allow, f.Deny);
            }
        }

        private void setRoleMembership(RoleType type, FaRole role)
        {
            if (type == RoleType.System)
            {
                User[] users = ((FaSystemRole)role).Users;
                // A null Users list stages no system memberships, so after an update's
                // delete-and-reinsert the role has no members.
                if ( users != null)
                {
                    foreach (User u in users)
                    {
                        this.typedDS.FTBUserRoles.AddFTBUserRolesRow(u.ID, this.ObjectID);
                    }
                }
            }
            else
            {
                // Each database entry stages one FTBUserDBRoles row per user, carrying that
                // entry's DBID. A null entry list or a null user list stages nothing.
                DatabaseUsers[] dbUsers = ((FaDatabaseRole)role).DBUsers;
                if (dbUsers != null)
                {
                    foreach (DatabaseUsers d in dbUsers)
                    {

                        if (d.Users != null)
                        {
                            foreach (User u in d.Users)
                            {
                                this.typedDS.FTBUserDBRoles.AddFTBUserDBRolesRow(u.ID, this.ObjectID, d.DBID);
                            }
                        }
                        
                    }
                }
            }
        }
        #endregion helper methods
        #endregion Set

        #region Get and Set helper methods
        private User setUser(User user)
        {
            // Copies only ID, Name and Type into a fresh User, so callers get new objects rather
            // than the ones from the name list.
            return new User() { ID = user.ID, Name = user.Name, Type = user.Type };
        }

        /// <summary>
        /// Linear scans that compare the Guid in userIDColumnName with user.ID. One overload takes
        /// a table's rows, the other the array returned by Select.
        /// </summary>
        private bool userInRole(User user, DataRowCollection roleUsers, string userIDColumnName)
        {
            foreach (DataRow r in roleUsers)
            {
                if ((Guid)r[userIDColumnName] == user.ID)
                {
                    return true;
                }
            }
            return false;
        }
        private bool userInRole(User user, DataRow[] roleUsers, string userIDColumnName)
        {
            foreach (DataRow r in roleUsers)
            {
                if ((Guid)r[userIDColumnName] == user.ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method is used to retrieve all the details for the users for a 
        /// given role.  It uses the typedDS for the work.
        /// </summary>
        /// ------------------------------------------------------------------------
        private void getRoleMembership(RoleType type, FaRole role)
        {
            //find me the users in this role
            User[] users = this.DB.User.GetUserGroupNames();
            // The user and group name list drives the output order. Members appear in that list's
            // order, not the stored row order, and each is copied through setUser.
            if (type == RoleType.System)
            {
                // Get FTBUserRoles based on ObjectID of role
                GetDataSetRecords(typedDS, typedDS.FTBUserRoles, new DataColumn[] { typedDS.FTBUserRoles.UserIDColumn },
                    typedDS.FTBUserRoles.RoleIDColumn, FormatLiteral(this.ObjectID), null, null, null);
                
                ((FaSystemRole)role).Users = new User[typedDS.FTBUserRoles.Rows.Count];
                // The array is sized to the number of stored memberships and filled as matches are
                // found while walking the user list.
                User[] roleUsers = ((FaSystemRole)role).Users;
                int i = 0;
                
                foreach (User user in users)
                {
                    if (userInRole(user, typedDS.FTBUserRoles.Rows, typedDS.FTBUserRoles.UserIDColumn.ColumnName))
                    {
                        roleUsers[i] = setUser(user);
                        i++;
                    }
                }
            }
            else
            {
                // Get FTBUserDBRoles based on ObjectID of role
                GetDataSetRecords(typedDS, typedDS.FTBUserDBRoles,
                    new DataColumn[] { typedDS.FTBUserDBRoles.DatabaseIDColumn, typedDS.FTBUserDBRoles.UserIDColumn},
                    typedDS.FTBUserDBRoles.RoleIDColumn, FormatLiteral(this.ObjectID), null, null, new DataColumn[] { typedDS.FTBUserDBRoles.DatabaseIDColumn });

                // DBUsers was filled by setupRole with this DB's databases, so only memberships
                // for those databases are returned. Each entry gets the users whose rows carry its
                // DBID.
                DatabaseUsers[] dBUsers = ((FaDatabaseRole)role).DBUsers;
                foreach (DatabaseUsers databaseUsers in dBUsers)
                {
                    string selectString =
                        FormatSelectColumnname(typedDS.FTBUserDBRoles.DatabaseIDColumn.ColumnName)
                        + "=" + FormatLiteral(databaseUsers.DBID);
                    FeatureAccessDS.FTBUserDBRolesRow[] userRows = (FeatureAccessDS.FTBUserDBRolesRow[])typedDS.FTBUserDBRoles.Select(selectString);
                    if (userRows != null)
                    {
                        // Sized to this database's membership rows and filled in the order of the
                        // user list.
                        databaseUsers.Users = new User[userRows.Length];
                        User[] dbUsers = databaseUsers.Users;
                        int i = 0;
                        foreach (User user in users)
                        {
                            if (userInRole(user, userRows, typedDS.FTBUserDBRoles.UserIDColumn.ColumnName))
                            {
                                dbUsers[i] = setUser(user);
                                i++;
                            }
                        }
                    }
                    else
                    {
                        databaseUsers.Users = new User[0];
                    }
                }
            }
        }
        #endregion Get and Set helper methods
        #region GetRolesByUser

        /// ------------------------------------------------------------------------
        /// <summary>
        /// This method returns all of the system roles that use the passed UserID.  If a user is in a system
        /// role, then they can't be deleted.
        /// </summary>
        /// <returns>
        /// An array of Usage structs that are usages of the passed UserID
        /// </returns>
        /// ------------------------------------------------------------------------
        internal Usage[] GetRolesByUser(Guid guidUserID)
        {
            //Get the System roles the user is in
            object[][] rowSysRoles = base.GetRows(new DataTable[] { this.typedDS.FTBUserRoles,
                                        this.typedDS.FTBAccessRoles }, new DataColumn[] {
                                        this.typedDS.FTBAccessRoles.RoleIDColumn,
                                        this.typedDS.FTBAccessRoles.NameColumn }, new DataColumn[] {
                                        this.typedDS.FTBUserRoles.UserIDColumn }, new string[] {
                                        FormatLiteral(guidUserID) }, null, this.typedDS.FTBAccessRoles.RoleIDColumn, null, false, Logical.And);
            //Get the database roles the user is in
            object[][] rowDBRoles = base.GetRows(new DataTable[] { this.typedDS.FTBUserDBRoles,
                                        this.typedDS.FTBAccessRoles }, new DataColumn[] {
                                        this.typedDS.FTBAccessRoles.RoleIDColumn,this.typedDS.FTBAccessRoles.NameColumn }, 
                                        new DataColumn[] { this.typedDS.FTBUserDBRoles.UserIDColumn }, new string[] {
                                        FormatLiteral(guidUserID) }, null, this.typedDS.FTBAccessRoles.RoleIDColumn, null, false, Logical.And);
            //Create the list of system roles users as being used
            Usage[] usages = new Usage[rowSysRoles.GetLength(0) + rowDBRoles.GetLength(0)];
            // Both queries join a membership table with FTBAccessRoles, filter on the user ID and
            // return role ID and name. The result lists system roles first, then database roles.
            // With 2 system and 3 database rows, slots 0 and 1 come from rowSysRoles and slots 2
            // to 4 from rowDBRoles, with k running from 0 to 2.
            int i;
            for (i = 0; i < rowSysRoles.GetLength(0); i++)
            {
                usages[i] = new Usage();
                usages[i].ObjectID = (Guid)rowSysRoles[i][0];
                usages[i].ObjectName = (string)rowSysRoles[i][1];
                // Type and path texts come from the resource manager, with separate strings for
                // system and database roles so the caller can tell the two kinds apart.
                usages[i].ObjectType = ObjectBase.rsMgr.GetText("SystemRoleObject");
                usages[i].ObjectPath = ObjectBase.rsMgr.GetText("SystemRoleObjectPath");
            }


            int k = 0;
            for (int j = rowSysRoles.GetLength(0); j < (rowSysRoles.GetLength(0) + rowDBRoles.GetLength(0)); j++)
            {
                usages[j] = new Usage();
                usages[j].ObjectID = (Guid)rowDBRoles[k][0];
                usages[j].ObjectName = (string)rowDBRoles[k][1];
                usages[j].ObjectType = ObjectBase.rsMgr.GetText("DatabaseRoleObject");
                usages[j].ObjectPath = ObjectBase.rsMgr.GetText("DatabaseRoleObjectPath");
                k++;
            }
            return usages;
        }

        #endregion GetRolesByUser

        #endregion public methods
    }
}
