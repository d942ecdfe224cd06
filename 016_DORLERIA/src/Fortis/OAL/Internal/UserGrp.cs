/*
 * Keeps user and group accounts in the FTBUser table and their memberships in FTBGroupMembership
 * and FTBFlatGroupMembership, and serves lookups, account edits, soft deletion, password checks
 * and license reservations over those tables. Constructing a UserGrp with an ID or domain username
 * runs EstablishObject, which loads the stored row or, when none exists, binds an IUserGrpInfo
 * created by reflection from configuration and inserts the account with its memberships. Group
 * edits write direct members into both membership tables and add nested members, found by the
 * recursive getUsersInGroup, only to FTBGroupMembership; RefreshFortisUsersAndGroups rebuilds that
 * expansion for every group. Edit paths first pass CheckEdit, which needs the configured
 * user-group class that UseFortisBlueUsers matches, and most of them end by clearing the
 * UserFactory cache. Static state holds fixed IDs and a lazily loaded admin group ID guarded by
 * userLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Transactions;
using DORLERIA.FortisBlue.DataContracts;
using Group = DORLERIA.FortisBlue.Server.DataContracts.Group;
using LoggedInUserInfo = DORLERIA.FortisBlue.Server.DataContracts.LoggedInUserInfo;
using User = DORLERIA.FortisBlue.Server.DataContracts.User;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using ObjectAccessLayer;
using AccountLevel = DORLERIA.FortisBlue.Server.DataContracts.AccountLevel;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Class representing a user or group.
    /// </summary>
    public class UserGrp : ObjectBase
    {
        #region Static Data
        /// <summary>
        /// ID of the Everyone group. CreateUser, AddUser and ClearMembershipInGroupsUser add every
        /// account they touch to it. CreateGroup and UpdateGroup refuse it as a member, and
        /// UpdateGroup refuses to edit it.
        /// </summary>
        public static readonly Guid everyoneGroupID = new Guid("CFB720AC-4948-4119-A9A0-AADCCBFD108D");
        /// <summary>
        /// ObjectGuid value that RefreshReservedLicenses excludes, so the group row carrying it
        /// never receives a reservation row.
        /// </summary>
        protected static readonly string everyoneGroupObjectGuid = "000000000000000000000000000000000";
        protected static readonly string everyoneGroupName = "Everyone";
        protected static readonly string everyoneGroupDomainUsername = "Everyone\\Everyone";
        /// <summary>
        /// Guid.Empty means "not loaded yet". AdminID fills it on first access. If the configured
        /// admin group cannot be resolved and the lookup returns Guid.Empty, every later access
        /// repeats the lookup.
        /// </summary>
        protected static Guid adminGroupID;
        protected static readonly Guid sysAdmID = new Guid("CFB720AC-4948-4119-A9A0-AADCCBFD108D");
        protected static readonly string sysAdmObjectGuid = "000000000000000000000000000000001";
        protected static readonly string sysAdmName = "SYADM";
        protected static readonly string sysAdmUsername = "SYSADM";
        /// <summary>
        /// Owner ID returned by SystemObjectOwnerID and used by GetSystemUser. GetMembershipList
        /// exempts this ID from the rule that a non-group account must have at least one
        /// membership.
        /// </summary>
        protected static readonly Guid systemOwnerID = new Guid("C4CC3D78-BD60-49B9-93DC-9A8CFAC5B5D0");
        protected static readonly string systemOwnerObjectGuid = "000000000000000000000000000000001";
        protected static readonly string systemOwnerName = "System";
        protected static readonly string systemOwnerDomainUsername = "System\\System";

        /// <summary>
        /// One lock shared by all instances. It guards the lazy admin ID load and the
        /// check-then-insert in EstablishObject, so first-time creation of different accounts is
        /// serialized across the process.
        /// </summary>
        protected static object userLock = new object();
        /// <summary>
        /// Written by GetAdminID with the configured admin group name each time the admin ID is
        /// resolved.
        /// </summary>
        private static string adminName;
        #endregion

        public static Guid SystemObjectOwnerID
        {
            get
            {
                return systemOwnerID;
            }
        }

        public static string SystemObjectOwnerName
        {
            get
            {
                return systemOwnerName;
            }
        }

        #region Internal Methods
        /// <summary>
        /// Method to get the user or group information instance based on configuration.
        /// </summary>
        /// <returns>Instance of user or group information.</returns>
        protected static IUserGrpInfo GetUserGrpInfoInstance()
        {
            // The assembly and class names are read from Configuration on every call, and a new
            // instance is created each time.
            try
            {
                string assemblyname = Configuration.UserGroupAssembly;
                string classname = Configuration.UserGroupClass;
                Assembly asm = Assembly.Load(assemblyname);
                object obj = asm.CreateInstance(classname);
                // Assembly.CreateInstance returns null when the class is not found, and null fails
                // this type test. A misspelled class name therefore ends in the
                // AsmNotImpIUserGrpInfo branch rather than a type-load error.
                if (obj is IUserGrpInfo)
                    return obj as IUserGrpInfo;
                else
                    throw new OALException(rsMgr.GetText("AsmNotImpIUserGrpInfo"));
            }
            catch (Exception e)
            {
                // Any failure is wrapped here, including the AsmNotImpIUserGrpInfo exception
                // thrown inside the try. That exception reaches callers only as the inner
                // exception of a UsrGrpInfoInst OALException.
                throw new OALException(rsMgr.GetText("UsrGrpInfoInst"), e);
            }
        }

        /// <summary>
        /// Method to get user or group information for the specified user.
        /// </summary>
        /// <param name="objectGuid"></param>
        /// <param name="domainUsername"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        protected static IUserGrpInfo GetUserGrpInfo(string objectGuid, string domainUsername, bool group)
        {
            // Each call builds a fresh provider instance and binds it. Callers must check IsBound
            // afterwards, as AddUser does, because Bind itself reports no failure here.
            IUserGrpInfo userinfo;
            userinfo = GetUserGrpInfoInstance();
            userinfo.Bind(objectGuid, domainUsername, group);
            return userinfo;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the system user.
        /// </summary>
        /// <returns>System user.</returns>
        public static UserGrp GetSystemUser()
        {
            // The system owner ID is never Guid.Empty, so the constructor below always runs
            // EstablishObject. Getting the system user therefore always queries the database.
            Guid id = SystemObjectOwnerID;
            UserGrp usergrp = new UserGrp(id, GetUserNameFromID(id));
            return usergrp;
        }

        /// <summary>
        /// Gets the username from the user id.
        /// </summary>
        /// <remarks>The behavior of this method differs depending on whether the server or client is calling it because
        /// reserved licenses are ignored on the client.  The reason for this is that the client was not designed to
        /// consume reservations and has no impact in the current usage of the code.  Since the client may have no rights
        /// to the license configuration tables, it is improper to retrieve them in such a situation.</remarks>
        /// <param name="ID">User ID.</param>
        /// <returns>Username associated with ID.</returns>
        public static string GetUserNameFromID(Guid ID)
        {
            // Name resolution is delegated to a new UserHelper on each call. No result is cached
            // here.
            UserHelper uh = new UserHelper();
            return uh.GetUserName(ID);
        }

        /// <summary>
        /// Gets the user ID from the object guid.
        /// </summary>
        /// <remarks>The behavior of this method differs depending on whether the server or client is calling it because
        /// reserved licenses are ignored on the client.  The reason for this is that the client was not designed to
        /// consume reservations and has no impact in the current usage of the code.  Since the client may have no rights
        /// to the license configuration tables, it is improper to retrieve them in such a situation.</remarks>
        /// <param name="objectGuid">Active directory assigned GUID.</param>
        /// <returns>User ID.</returns>
        public static Guid GetUserIDFromObjectGuid(string objectGuid)
        {
            UserHelper uh = new UserHelper();
            // The boolean tells UserHelper which form the string has. Here it is true for an
            // object GUID; GetUserIDFromDomainUsername passes false for a domain username.
            Guid result = uh.GetUserID(objectGuid, true);
            return result;
        }

        /// <summary>
        /// Gets the user ID from the object guid.
        /// </summary>
        /// <remarks>The behavior of this method differs depending on whether the server or client is calling it because
        /// reserved licenses are ignored on the client.  The reason for this is that the client was not designed to
        /// consume reservations and has no impact in the current usage of the code.  Since the client may have no rights
        /// to the license configuration tables, it is improper to retrieve them in such a situation.</remarks>
        /// <param name="domainUsername">Username and domain as DOMAIN\USERNAME or DOMAIN/USERNAME.
        /// For local users use "LOCAL/USERNAME" or "LOCAL\USERNAME".</param>
        /// <returns>User ID.</returns>
        public static Guid GetUserIDFromDomainUsername(string domainUsername)
        {
            UserHelper uh = new UserHelper();
            Guid result = uh.GetUserID(domainUsername, false);
            return result;
        }

        /// <summary>
        /// Gets the user ID.
        /// </summary>
        /// <remarks>The behavior of this method differs depending on whether the server or client is calling it because
        /// reserved licenses are ignored on the client.  The reason for this is that the client was not designed to
        /// consume reservations and has no impact in the current usage of the code.  Since the client may have no rights
        /// to the license configuration tables, it is improper to retrieve them in such a situation.</remarks>
        internal static Guid GetUserID()
        {
            // Get all users group Object Guid.
            return GetUserIDFromDomainUsername(Configuration.FortisGroupName);
        }

        /// <summary>
        /// Called only from AdminID while userLock is held. It sets adminName and adminGroupID
        /// together.
        /// </summary>
        private static void GetAdminID()
        {
            // Get all admins group Object Guid.
            adminName = Configuration.FortisAdminGroupName;
            adminGroupID = GetUserIDFromDomainUsername(adminName);
        }

        #region Constructors
        // Creates a system generated user address.
        private UserGrp(Guid id, string domainUser, string objGuid, Database db)
            : base(db, null)
        {
            // This constructor only sets state and never looks the account up; the internal
            // overload decides whether to call EstablishObject. UseSystemDatabase is set before
            // anything else runs against db.
            UseSystemDatabase = true;
            ObjectID = id;
            domainUsername = domainUser;
            db.User = this;      // Don't create a new user object inside DB
            // userTableName and the two column-name fields are readonly, so only a constructor can
            // set them. That is why both constructors copy this metadata from a fresh UserDS.
            UserDS typedDS = new UserDS();
            TimestampColumn = typedDS.FTBUser.TimestampColumn;
            ObjectIDColumn = typedDS.FTBUser.UserIDColumn;
            userTableName = typedDS.FTBUser.TableName;
            userIDColulmnName = typedDS.FTBUser.UserIDColumn.ColumnName;
            distinguishedNameColumnName = typedDS.FTBUser.DistinguishedNameColumn.ColumnName;
            // The parameterless constructor leaves sessionid null. The SessionID getter turns that
            // into an empty string.
            sessionid = "";
        }

        /// <summary>
        /// Constructor for a user/group.
        /// </summary>
        /// <remarks>The behavior of this constructor differs depending on whether the server or client is calling it because
        /// reserved licenses are ignored on the client.  The reason for this is that the client was not designed to
        /// consume reservations and has no impact in the current usage of the code.  Since the client may have no rights
        /// to the license configuration tables, it is improper to retrieve them in such a situation.</remarks>
        /// <param name="id">User ID.</param>
        /// <param name="domainUsername">Username and domain as DOMAIN\USERNAME or DOMAIN/USERNAME.
        /// For local users use "LOCAL/USERNAME" or "LOCAL\USERNAME".</param>
        internal UserGrp(Guid id, string domainUsername)
            : this(id, domainUsername, null, new Database(null))
        {
            // Lookup is skipped only when both arguments are absent, which is the pair
            // RefreshUsersAndGroups passes. An empty, non-null domainUsername still reaches
            // EstablishObject. With a Guid.Empty id, getUserRecord then throws UsrNameAndIDNull,
            // because "" fails its username test.
            if ((id != Guid.Empty) || (domainUsername != null))
            {
                EstablishObject();
            }
        }

        // Call is made to derived class that already has valid Database connection
        // without paramaters. Then object is connected to an existing object
        // using
        internal UserGrp()
            : base(null)
        {
            // Chains to base with no database and runs no lookup. Members that need DB, such as
            // CheckPassword, create the database on demand.
            UserDS typedDS = new UserDS();
            TimestampColumn = typedDS.FTBUser.TimestampColumn;
            ObjectIDColumn = typedDS.FTBUser.UserIDColumn;
            userTableName = typedDS.FTBUser.TableName;
            userIDColulmnName = typedDS.FTBUser.UserIDColumn.ColumnName;
            distinguishedNameColumnName = typedDS.FTBUser.DistinguishedNameColumn.ColumnName;
        }
        #endregion

        /// <summary>
        /// Method to refresh users groups from the LDAP.
        /// </summary>
        public void RefreshUsersAndGroups()
        {
            RWUserGrp grp;

            // Uses the virtual IsAdministrator, so which rule applies depends on the configured
            // user mode and on any override.
            if (this.IsAdministrator == false)
            {
                throw new OALException(rsMgr.GetText("RfhUsrGrpUsrNotAdm"));
            }

            // Guid.Empty and null are the arguments that the UserGrp(Guid, string) constructor
            // treats as "no lookup".
            grp = new RWUserGrp(Guid.Empty, null);
            grp.RefreshUserGroupTables();
        }

        /// <summary>
        /// Method to get the group names containing a user.
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public User[] GetGroupNamesOfUser(Guid userID)
        {
            // Resolves group names in two passes. It first maps every Group-type row's UserID to
            // its DistinguishedName, then reads the user's FTBFlatGroupMembership rows. A
            // membership whose group row is not typed Group has no dictionary entry, so the
            // indexer at the Add call throws KeyNotFoundException.
            UserDS typedDS = new UserDS();
            GetDataSetRecords(typedDS, new DataTable[] {typedDS.FTBUser},
                typedDS.FTBUser.UserTypeColumn, FormatLiteral(UserType.Group.ToString()));
            Dictionary<Guid, string> groupNames = new Dictionary<Guid, string>();

            foreach (UserDS.FTBUserRow row in typedDS.FTBUser.Rows)
            {
                groupNames.Add(row.UserID, row.DistinguishedName);
            }
            // The second query fills another table of the same UserDS, so the FTBUser rows loaded
            // above stay available.
            GetDataSetRecords(typedDS, new DataTable[] {typedDS.FTBFlatGroupMembership},
                typedDS.FTBFlatGroupMembership.UserIDColumn, FormatLiteral(userID));
            List<User> allUserGroups = new List<User>();
            foreach (UserDS.FTBFlatGroupMembershipRow row in typedDS.FTBFlatGroupMembership)
            {
                allUserGroups.Add(new User() { ID = row.GroupID, Name = groupNames[row.GroupID] }); 
            }
            return allUserGroups.ToArray();
        }

        public List<Guid> GetGroupIDsOfUser(Guid userID)
        {
            // Reads the fvw_GroupMembership view rather than the flat table and returns bare group
            // IDs without resolving names. The result is an empty list, not null, when the user
            // has no rows.
            UserDS typedDS = new UserDS();
            List<Guid> allUserGroups = new List<Guid>();
            GetDataSetRecords(typedDS, typedDS.fvw_GroupMembership,null,
                typedDS.fvw_GroupMembership.UserIDColumn, FormatLiteral(userID), null, null,
                new DataColumn[] { typedDS.fvw_GroupMembership.DistinguishedNameColumn });
            foreach (UserDS.fvw_GroupMembershipRow row in typedDS.fvw_GroupMembership)
            {
                allUserGroups.Add(row.GroupID);
            }
            return allUserGroups;
        }
        /// <summary>
        /// Method to get a list of all the users and groups.
        /// </summary>
        /// <remarks>A list of fortis specific users and groups are added to the list of users and groups
        /// from the backend services.</remarks>
        /// <returns>Array of users and groups.</returns>
        public User[] GetUserGroupNames()
        {
            // Returns every FTBUser row typed User or Group, ordered by type and then name, as
            // User objects. It returns null rather than an empty array when nothing matches;
            // checkLastSysAdmin and RefreshFortisUsersAndGroups iterate this result.
            UserDS typedDS = new UserDS();

            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DateCreatedColumn,
                    typedDS.FTBUser.DateModifiedColumn,typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.TimestampColumn, typedDS.FTBUser.AccountTypeColumn,
                    typedDS.FTBUser.PasswordColumn, typedDS.FTBUser.EMailColumn,
                    typedDS.FTBUser.ObjectGuidColumn};
            // The where column and value arrays pair up by index. Both entries name
            // UserTypeColumn, and Logical.Or at the call joins them, giving UserType = User OR
            // UserType = Group.
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserTypeColumn};
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.User.ToString()), FormatLiteral(UserType.Group.ToString())};
            string orderByClauseString = typedDS.FTBUser.UserTypeColumn.ColumnName + ", " +
                    typedDS.FTBUser.DistinguishedNameColumn.ColumnName;

            DataSet retUserDS = GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, userTableWhereColumns, whereValues, null, orderByClauseString,
                false, Logical.Or);

            // The result is built only when GetRecords returned a table with at least one row;
            // every other outcome falls through to null.
            if ((retUserDS != null) && (retUserDS.Tables.Count > 0) && (retUserDS.Tables[0].Rows.Count > 0))
            {
                DataTable table = retUserDS.Tables[0];
                int rows = table.Rows.Count;
                User[] users = new User[rows];
                
                for (int i = 0; i < rows; i++)
                {
                    users[i] = new User();
                    // Direct casts of ID, name and type throw InvalidCastException if those
                    // columns hold DBNull. Only AccountType and Password get explicit null
                    // handling below.
                    users[i].ID =
                        (Guid)table.Rows[i][typedDS.FTBUser.UserIDColumn.ColumnName];
                    users[i].Name =
                        (string)table.Rows[i][typedDS.FTBUser.DistinguishedNameColumn.ColumnName];
                    users[i].Type =
                        (string)table.Rows[i][typedDS.FTBUser.UserTypeColumn.ColumnName];
                    users[i].DateCreated = table.Rows[i][typedDS.FTBUser.DateCreatedColumn.ColumnName].ToString();
                    users[i].DateModified = table.Rows[i][typedDS.FTBUser.DateModifiedColumn.ColumnName].ToString();
                    // A null account type becomes level 0. Otherwise the boxed value is unboxed as
                    // short, which must match the column's stored type exactly, and is then cast
                    // to AccountLevel.
                    if (table.Rows[i][typedDS.FTBUser.AccountTypeColumn.ColumnName] == DBNull.Value ||
                        table.Rows[i][typedDS.FTBUser.AccountTypeColumn.ColumnName] == null)
                    {
                        users[i].UserLevel = 0;
                    }
                    else
                    {
                        users[i].UserLevel = (AccountLevel)(short)
                        table.Rows[i][typedDS.FTBUser.AccountTypeColumn.ColumnName];
                    }
                    // A null password becomes an empty string so consumers never see DBNull.
                    if (table.Rows[i][typedDS.FTBUser.PasswordColumn.ColumnName] == DBNull.Value ||
                        table.Rows[i][typedDS.FTBUser.PasswordColumn.ColumnName] == null)
                    {
                        users[i].Password = "";
                    }
                    else
                    {
                        users[i].Password = table.Rows[i][typedDS.FTBUser.PasswordColumn.ColumnName].ToString();
                    }
                    // DBNull.ToString() yields an empty string, so a missing e-mail comes back as
                    // "" without a separate check.
                    users[i].EmailAddress = table.Rows[i][typedDS.FTBUser.EMailColumn.ColumnName].ToString();
                    // The raw byte[] rowversion goes through Rowver's explicit conversion
                    // operator.
                    users[i].TimeStamp = (Rowver)(byte[])
                        table.Rows[i][typedDS.FTBUser.TimestampColumn.ColumnName];
                    users[i].DomainUserName = table.Rows[i][typedDS.FTBUser.DomainUserNameColumn.ColumnName].ToString();
                }
                return users;
            }
            return null;
        }

        /// <summary>
        /// Method to get the domains deleted users.
        /// </summary>
        /// <returns>Array of users.</returns>
        public User[] GetDeletedUsers()
        {
            // Same projection as GetUserGroupNames, but it keeps only rows typed DeletedUser, the
            // type DeleteUser writes. It also returns null when none exist.
            UserDS typedDS = new UserDS();
            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DateCreatedColumn,
                    typedDS.FTBUser.DateModifiedColumn,typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.TimestampColumn, typedDS.FTBUser.AccountTypeColumn,
                    typedDS.FTBUser.PasswordColumn, typedDS.FTBUser.EMailColumn,
                    typedDS.FTBUser.ObjectGuidColumn};
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn};
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.DeletedUser.ToString())};
            string orderByClauseString = typedDS.FTBUser.UserTypeColumn.ColumnName + ", " +
                    typedDS.FTBUser.DistinguishedNameColumn.ColumnName;

            // This GetRecords overload takes no result DataSet and no Logical argument, because a
            // single where condition needs no join.
            DataSet retUserDS = GetRecords(typedDS.FTBUser,
                typedDS.FTBUser.TableName, userTableSourceColumns, userTableWhereColumns,
                new string[] { FormatLiteral(UserType.DeletedUser.ToString()) } , null, orderByClauseString, false);


            // An empty result gives null, matching GetUserGroupNames.
            if ((retUserDS != null) && (retUserDS.Tables.Count > 0) && (retUserDS.Tables[0].Rows.Count > 0))
            {
                DataTable table = retUserDS.Tables[0];
                int rows = table.Rows.Count;
                User[] users = new User[rows];

                for (int i = 0; i < rows; i++)
                {
                    users[i] = new User();
                    users[i].ID =
                        (Guid)table.Rows[i][typedDS.FTBUser.UserIDColumn.ColumnName];
                    users[i].Name =
                        (string)table.Rows[i][typedDS.FTBUser.DistinguishedNameColumn.ColumnName];
                    users[i].Type =
                        (string)table.Rows[i][typedDS.FTBUser.UserTypeColumn.ColumnName];
                    users[i].DateCreated = table.Rows[i][typedDS.FTBUser.DateCreatedColumn.ColumnName].ToString();
                    users[i].DateModified = table.Rows[i][typedDS.FTBUser.DateModifiedColumn.ColumnName].ToString();
                    if (table.Rows[i][typedDS.FTBUser.AccountTypeColumn.ColumnName] == DBNull.Value ||
                        table.Rows[i][typedDS.FTBUser.AccountTypeColumn.ColumnName] == null)
                    {
                        users[i].UserLevel = 0;
                    }
                    else
                    {
                        users[i].UserLevel = (AccountLevel)(short)
                        table.Rows[i][typedDS.FTBUser.AccountTypeColumn.ColumnName];
                    }
                    if (table.Rows[i][typedDS.FTBUser.PasswordColumn.ColumnName] == DBNull.Value ||
                        table.Rows[i][typedDS.FTBUser.PasswordColumn.ColumnName] == null)
                    {
                        users[i].Password = "";
                    }
                    else
                    {
                        users[i].Password = table.Rows[i][typedDS.FTBUser.PasswordColumn.ColumnName].ToString();
                    }
                    users[i].EmailAddress = table.Rows[i][typedDS.FTBUser.EMailColumn.ColumnName].ToString();
                    users[i].TimeStamp = (Rowver)(byte[])
                        table.Rows[i][typedDS.FTBUser.TimestampColumn.ColumnName];
                    users[i].DomainUserName = table.Rows[i][typedDS.FTBUser.DomainUserNameColumn.ColumnName].ToString();
                }
                return users;
            }
            return null;
        }

        public User GetUserObj()
        {
            // Loads this instance's own row, filtered on UserType = User AND UserID = this.ID. The
            // column list includes SaltColumn, which BuildUserObject reads. A deleted account or a
            // group therefore yields null; ChangePassword relies on this lookup.
            UserDS typedDS = new UserDS();

            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DateCreatedColumn,
                    typedDS.FTBUser.DateModifiedColumn,typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.TimestampColumn, typedDS.FTBUser.AccountTypeColumn,
                    typedDS.FTBUser.PasswordColumn, typedDS.FTBUser.EMailColumn,
                    typedDS.FTBUser.ObjectGuidColumn, typedDS.FTBUser.SaltColumn                     
                    };
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserIDColumn};
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.User.ToString()), FormatLiteral(this.ID)};
           
            DataSet retUserDS = this.GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, userTableWhereColumns, whereValues, null, null,
                false, Logical.And);

            // Row count is checked inside rather than in this test, so an empty table returns the
            // still-null user.
            if ((retUserDS != null) && (retUserDS.Tables.Count > 0)  )
            {
                DataTable table = retUserDS.Tables[0];
                int rows = table.Rows.Count;
                User user = null;               
                if (rows > 0)
                {
                    user = BuildUserObject(typedDS, table);
                }              
                return user;
            }
            return null;
        }

        /// <summary>
        /// Maps only row 0 of the table. The table must contain the Salt column, which is why every
        /// caller either selects SaltColumn explicitly or, as CheckPassword does, passes the fully
        /// loaded FTBUser table.
        /// </summary>
        private static User BuildUserObject(UserDS typedDS, DataTable table)
        {
            User user = new User();
            user.ID =
                (Guid)table.Rows[0][typedDS.FTBUser.UserIDColumn.ColumnName];
            user.Name =
                (string)table.Rows[0][typedDS.FTBUser.DistinguishedNameColumn.ColumnName];
            user.Type =
                (string)table.Rows[0][typedDS.FTBUser.UserTypeColumn.ColumnName];
            user.DateCreated = table.Rows[0][typedDS.FTBUser.DateCreatedColumn.ColumnName].ToString();
            user.DateModified = table.Rows[0][typedDS.FTBUser.DateModifiedColumn.ColumnName].ToString();
            if (table.Rows[0][typedDS.FTBUser.AccountTypeColumn.ColumnName] == DBNull.Value ||
                table.Rows[0][typedDS.FTBUser.AccountTypeColumn.ColumnName] == null)
            {
                user.UserLevel = 0;
            }
            else
            {
                user.UserLevel = (AccountLevel)(short)
                table.Rows[0][typedDS.FTBUser.AccountTypeColumn.ColumnName];
            }
            if (table.Rows[0][typedDS.FTBUser.PasswordColumn.ColumnName] == DBNull.Value ||
                table.Rows[0][typedDS.FTBUser.PasswordColumn.ColumnName] == null)
            {
                user.Password = "";
            }
            else
            {
                user.Password = table.Rows[0][typedDS.FTBUser.PasswordColumn.ColumnName].ToString();
            }

            // An empty Salt is how CheckPassword recognises a password stored before hashing, so
            // null is normalised to "" rather than left as DBNull.
            if (table.Rows[0][typedDS.FTBUser.SaltColumn.ColumnName] == DBNull.Value ||
                table.Rows[0][typedDS.FTBUser.SaltColumn.ColumnName] == null)
            {
                user.Salt = "";
            }
            else
            {
                user.Salt = table.Rows[0][typedDS.FTBUser.SaltColumn.ColumnName].ToString();
            }

            user.EmailAddress = table.Rows[0][typedDS.FTBUser.EMailColumn.ColumnName].ToString();
            user.TimeStamp = (Rowver)(byte[])
                table.Rows[0][typedDS.FTBUser.TimestampColumn.ColumnName];
            user.DomainUserName = table.Rows[0][typedDS.FTBUser.DomainUserNameColumn.ColumnName].ToString();
            return user;
        }

        /// <summary>
        /// The filter also requires UserType = User, so a group ID or a deleted user's ID returns
        /// null despite the parameter name. DeleteUser reads its target through here.
        /// </summary>
        public User GetUserObjbyID(Guid userorgroupid)
        {
            UserDS typedDS = new UserDS();

            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DateCreatedColumn,
                    typedDS.FTBUser.DateModifiedColumn,typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.TimestampColumn, typedDS.FTBUser.AccountTypeColumn,
                    typedDS.FTBUser.PasswordColumn, typedDS.FTBUser.EMailColumn,
                    typedDS.FTBUser.ObjectGuidColumn,typedDS.FTBUser.SaltColumn};
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserIDColumn};
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.User.ToString()), FormatLiteral(userorgroupid)};

            DataSet retUserDS = GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, userTableWhereColumns, whereValues, null, null,
                false, Logical.And);


            // The row count is tested both here and inside; either test alone would yield null for
            // an empty table.
            if ((retUserDS != null) && (retUserDS.Tables.Count > 0) && (retUserDS.Tables[0].Rows.Count > 0))
            {
                DataTable table = retUserDS.Tables[0];
                int rows = table.Rows.Count;
                User user = null;
                if (rows > 0)
                {
                    user = BuildUserObject(typedDS, table);
                }
                return user;
            }
            return null;
        }

        /// <summary>
        /// Counterpart of GetUserObjbyID that matches only rows typed DeletedUser. UnDeleteUser
        /// uses it, so an active account ID returns null here.
        /// </summary>
        public User GetDeletedUserObjbyID(Guid userid)
        {
            UserDS typedDS = new UserDS();
            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DateCreatedColumn,
                    typedDS.FTBUser.DateModifiedColumn,typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.TimestampColumn, typedDS.FTBUser.AccountTypeColumn,
                    typedDS.FTBUser.PasswordColumn, typedDS.FTBUser.EMailColumn,
                    typedDS.FTBUser.ObjectGuidColumn, typedDS.FTBUser.SaltColumn};
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserIDColumn};
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.DeletedUser.ToString()), FormatLiteral(userid)};

            DataSet retUserDS = GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, userTableWhereColumns, whereValues, null, null,
                false, Logical.And);


            if ((retUserDS != null) && (retUserDS.Tables.Count > 0) 
                && (retUserDS.Tables[0].Rows.Count > 0))
            {
                DataTable table = retUserDS.Tables[0];
                int rows = table.Rows.Count;
                User user  = null;
                if (rows > 0)
                {
                    user = BuildUserObject(typedDS, table);
                }
                return user;
            }
            return null;
        }
        /// <summary>
        /// Method to create a user.
        /// </summary>
        /// <param name="usr"></param>
        /// <returns></returns>
        public User CreateUser(User usr)
        {

            // Refuses all creation unless the configured user-group class passes
            // UseFortisBlueUsers.
            CheckEdit();
            Guid ID;
            Rowver tsColumn;
            string name;
            DateTime dateCreated;
            DateTime dateModified;

            UserDS typedDS;
            String password = "";

            // A new salt is generated for each account. Only the salted hash is stored in the row,
            // while usr.Password keeps the plain text the caller supplied.
            String salt = SHA256Encryption.GenerateSalt(32);
            password = SHA256Encryption.GenerateHash(usr.Password, salt);
            tsColumn = new Rowver();
            ID = Guid.NewGuid();
            name = usr.Name;
            dateCreated = DateTime.UtcNow;
            dateModified = DateTime.UtcNow;
            typedDS = new UserDS();

            // The caller may create accounts up to their own level and no higher. With a caller
            // level of 2, requesting 2 passes and requesting 3 throws cannotPromoteUser. Values
            // compare as the numeric short of the enum.
            if ((short)usr.UserLevel > this.userLevel)
            {
                throw new OALSafeException(rsMgr.GetText("cannotPromoteUser"));
            }
            // The caller's object is mutated: usr receives the new ID and, after insertion, the
            // timestamp, and the same instance is returned.
            usr.ID = ID;
            typedDS.FTBUser.AddFTBUserRow(ID, usr.DomainUserName, usr.Type, "", usr.DistinguishedName, usr.Name, "", usr.EmailAddress, dateCreated,
                dateModified, tsColumn, password, (short)usr.UserLevel, salt);

            //Insert User
            int[] rowsAffected = InsertDataTableRecords(new DataTable[] { typedDS.FTBUser });

            // The timestamp handed back is the Rowver created above, not a value read back from
            // the database.
            usr.TimeStamp = tsColumn;

            //Clear user DS
            typedDS.FTBUser.Clear();

            //Add everyone group to the new user.
            typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(everyoneGroupID, ID);
            // New users join only Everyone, written to both membership tables so both the expanded
            // and the direct view contain it.
            typedDS.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow(everyoneGroupID, ID);
            typedDS.EnforceConstraints = true;

            //Insert group membership
            DataTable table = typedDS.FTBGroupMembership.GetChanges();
            // GetChanges returns only the rows added since the FTBUser.Clear above, so the two
            // membership tables are inserted together.
            DataTable pathTable = typedDS.FTBFlatGroupMembership.GetChanges();
            if ((table != null) && (table.Rows.Count > 0))
            {
                InsertDataTableRecords(new DataTable[] {table, pathTable});
            }

            // Requires exactly one inserted user row. The check runs after the membership insert,
            // and no transaction scope spans these inserts.
            if (rowsAffected[0] != 1)
                throw new OALException("User insert error.");
            // UserFactory lookups are cached, so the cache is dropped to make the new account
            // visible to GetUserByID.
            this.clearUserCache();
            return usr;
        }

        /// <summary>
        /// Method to update the user table.
        /// </summary>
        /// <param name="usr"></param>
        /// <returns></returns>
        public User UpdateUser(User usr)
        {
            // Loads the stored row by usr.ID and edits it in place. FTBUser[0] is used without a
            // count check, so an unknown ID throws IndexOutOfRangeException before any change.
            UserDS typedDS = new UserDS();
            ArrayList columnNames = new ArrayList();
            typedDS.FTBUser.Clear(); // A user
            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBUser },
                typedDS.FTBUser.UserIDColumn, FormatLiteral(usr.ID));

            // Level, password and type changes are honoured only in this mode. The e-mail change
            // further down applies in every mode.
            if (UseFortisBlueUsers())
            {
                // A caller cannot edit anyone whose stored level is above their own, even to
                // change fields other than the level.
                if (typedDS.FTBUser[0].AccountType > this.userLevel)
                {
                    throw new OALSafeException(rsMgr.GetText("cannotModifyHigherUser"));
                }
                // The level is rewritten only when it differs. A change is capped at the caller's
                // level, so a level-2 caller can set 1 or 2 but not 3.
                if (typedDS.FTBUser[0].AccountType != (short)usr.UserLevel)
                {
                    if ((short)usr.UserLevel > this.userLevel)
                    {
                        throw new OALSafeException(rsMgr.GetText("cannotPromoteUser"));
                    }
                    typedDS.FTBUser[0].AccountType = (short) usr.UserLevel;
                    columnNames.Add(typedDS.FTBUser.AccountTypeColumn);
                }
                // Null or empty means "keep the existing hash". DeleteUser and UnDeleteUser send
                // "" so the stored password survives. A non-empty value is rehashed with a new
                // salt, and the hash and salt are written back into usr for CheckPassword to read.
                if (usr.Password != null && usr.Password != "")
                {
                    typedDS.FTBUser[0].Salt = SHA256Encryption.GenerateSalt(32);
                    typedDS.FTBUser[0].Password = SHA256Encryption.GenerateHash(usr.Password, typedDS.FTBUser[0].Salt);
                    usr.Salt = typedDS.FTBUser[0].Salt;
                    usr.Password = typedDS.FTBUser[0].Password;
                    columnNames.Add(typedDS.FTBUser.PasswordColumn);
                    columnNames.Add(typedDS.FTBUser.SaltColumn);
                }
                if (typedDS.FTBUser[0].DistinguishedName != usr.Name)
                {
                    String name = usr.Name;
                }
                // A non-null, different Type is applied. DeleteUser and UnDeleteUser rely on this
                // to switch an account between User and DeletedUser.
                if (typedDS.FTBUser[0].UserType != usr.Type && usr.Type != null)
                {
                    typedDS.FTBUser[0].UserType = usr.Type;
                    columnNames.Add(typedDS.FTBUser.UserTypeColumn);
                }
                if (typedDS.FTBUser[0].DomainUserName != usr.DomainUserName)
                {
                    String DU = usr.DomainUserName;
                }
                if (typedDS.FTBUser[0].FriendlyName != usr.FriendlyName)
                {
                    String fn = usr.FriendlyName;
                }
            }

            if (typedDS.FTBUser[0].EMail != usr.EmailAddress && usr.EmailAddress != null)
            {
                typedDS.FTBUser[0].EMail = usr.EmailAddress;
                columnNames.Add(typedDS.FTBUser.EMailColumn);
            }
            // Nothing is written when no tracked column changed. Otherwise DateModified is stamped
            // and added, so every update touches it.
            if (columnNames.Count > 0)
            {
                typedDS.FTBUser[0].DateModified = DateTime.UtcNow;
                columnNames.Add(typedDS.FTBUser.DateModifiedColumn);

                // Only the listed columns are sent to UpdateDataTableRecords, keyed by UserID, so
                // untouched fields keep their database values.
                DataColumn[] columns = convertArrayList(columnNames);
                //Update User
                using (TransactionScope scope = new TransactionScope(scopeOption, options))
                {
                    // If no row is updated, the exception leaves the scope without Complete, and
                    // disposing the scope rolls back the transaction.
                    int updatedRecords = UpdateDataTableRecords(
                        new DataTable[] { typedDS.FTBUser },
                        new string[] { typedDS.FTBUser.TableName }, columns,
                        new DataColumn[] { typedDS.FTBUser.UserIDColumn })[0];

                    if (updatedRecords == 0)
                        throw new OALException("User update error.");
                    scope.Complete();
                }
                this.UpdateTimestamp();
            }
            // The cache is cleared even when no column changed.
            this.clearUserCache();
            return usr;
        }

        /// <summary>
        /// A non-empty userid takes precedence; username is used only when userid is Guid.Empty.
        /// Both paths also require UserType = User.
        /// </summary>
        public User GetUser(string username, Guid userid)
        {
            UserDS typedDS = new UserDS();
            typedDS.FTBUser.Clear(); // A user
            DataColumn searchColumn = null;
            string searchValue = "";
            if (userid != Guid.Empty)
            {
                searchColumn = typedDS.FTBUser.UserIDColumn;
                searchValue = FormatLiteral(userid);
            }
            else if (!String.IsNullOrEmpty(username))
            {
                searchColumn = typedDS.FTBUser.DistinguishedNameColumn;
                // Keeps only the part after the last backslash before matching DistinguishedName:
                // "DOM\alice" becomes "alice". With no backslash, LastIndexOf returns -1, so +1
                // yields 0 and the whole string is used. Forward slashes are not split.
                username = username.Substring(username.LastIndexOf('\\') + 1);
                searchValue = FormatLiteral(username);
            }
            else throw new OALSafeException("Please specify either a username or user id.");

            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBUser },
                null,
                new DataColumn[] { searchColumn , typedDS.FTBUser.UserTypeColumn},
                new string[] { searchValue, FormatLiteral(UserType.User.ToString()) });  
            // Password is always returned blank. A null AccountType maps to level 0, as in
            // BuildUserObject.
            if (typedDS.FTBUser.Count > 0)
            {
                return new User() {
                    ID = typedDS.FTBUser[0].UserID,
                    Name = typedDS.FTBUser[0].DistinguishedName,
                    TimeStamp = typedDS.FTBUser[0].Timestamp,
                    UserLevel = typedDS.FTBUser[0].IsAccountTypeNull() ? 0 : (AccountLevel)typedDS.FTBUser[0].AccountType,
                    Password = "" ,
                    Type = typedDS.FTBUser[0].UserType,
                    EmailAddress = typedDS.FTBUser[0].EMail,
                    DomainUserName = typedDS.FTBUser[0].DomainUserName,
                    DistinguishedName = typedDS.FTBUser[0].DistinguishedName,
                    FriendlyName = typedDS.FTBUser[0].FriendlyName,
                    DateModified = typedDS.FTBUser[0].DateModified.ToString(),
                    DateCreated = typedDS.FTBUser[0].DateCreated.ToString()
                };
            }

            // The error message reports whichever key was actually searched.
            if (searchColumn == typedDS.FTBUser.UserIDColumn)
            {
                throw new OALSafeException(String.Format("Unable to find user with user id {0}", userid));
            }
            else
            {
                throw new OALSafeException(String.Format("Unable to find user with username {0}", username));
            }
        }

        /// <summary>
        /// The hash of oldPassword, computed with the stored salt, must equal the stored hash. Then
        /// the plain new password goes to UpdateUser, which salts and hashes it. An empty
        /// newPassword passes through UpdateUser as "keep existing", so the old password stays
        /// valid.
        /// </summary>
        public void ChangePassword(string oldPassword, string newPassword)
        {
            CheckEdit();
            User myInfo = this.GetUserObj();
            // GetUserObj returns null for a deleted account or a group, so myInfo is dereferenced
            // here on the assumption that this instance is an active user.
            if (false == SHA256Encryption.GenerateHash(oldPassword, myInfo.Salt).Equals(myInfo.Password))
            {
                throw new OALSafeException(rsMgr.GetText("currentPWIncorrect"));
            }
            myInfo.Password = newPassword;
            this.UpdateUser(myInfo);
        }

        /// <summary>
        /// Throws cannotModifyUsers unless the configured class passes UseFortisBlueUsers. The true
        /// result is ignored by every caller shown.
        /// </summary>
        private bool CheckEdit()
        {
            if (!UseFortisBlueUsers())
            {
                throw new OALSafeException(rsMgr.GetText("cannotModifyUsers"));
            }
            return true;
        }

        private bool CheckAdminForUsers()
        {
            // Deletion and restoration need at least BusinessUnitAdministrator. Lower levels throw
            // mustBeAppAdmin.
            if (userLevel < (short)AccountLevel.BusinessUnitAdministrator)
            {
                throw new OALSafeException(rsMgr.GetText("mustBeAppAdmin"));
            }
            return true;
        }
        private bool GroupNameExists(string name)
        {
            UserDS typedDS = new UserDS();
            typedDS.FTBUser.Clear();
            // Counts rows typed Group whose DomainUserName equals the given value. Deleted groups
            // and other types are not treated as a clash.
            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBUser },
                null, new DataColumn[] { typedDS.FTBUser.UserTypeColumn,
                typedDS.FTBUser.DomainUserNameColumn},
                new string[] { FormatLiteral(UserType.Group.ToString()),FormatLiteral(name) });

            return typedDS.FTBUser.Rows.Count > 0;

        }

        

        /// <summary>
        /// Method to create a group.
        /// </summary>
        /// <param name="grp"></param>
        /// <returns></returns>
        public Group CreateGroup(Group grp)
        {
            CheckEdit();
            // CreateGroup passes grp.Name into this DomainUserName comparison.
            if (GroupNameExists(grp.Name))
            {
                throw new OALSafeException(String.Format(rsMgr.GetText("groupExists"),grp.Name));
            }
            // UsersAndGroups is indexed here without a null test, so this loop expects an array,
            // possibly empty.
            for (int i = 0; i < grp.UsersAndGroups.Length; i++)
            {
                if (grp.UsersAndGroups[i] == everyoneGroupID)
                {
                    throw new OALSafeException(rsMgr.GetText("cannotUseEveryoneGroupAsSubGroup"));
                }
            }
            

            Guid id;
            Rowver rv;
            string name;
            DateTime modDate;
            DateTime creDate;
            UserDS userds;

            // The group gets a fresh ID and a row with level 0 and empty password and salt, plus a
            // reservation row with count 0 so the reserved-license methods find it.
            rv = new Rowver();
            id = Guid.NewGuid();
            name = grp.Name;
            creDate = DateTime.UtcNow;
            modDate = DateTime.UtcNow;
            userds = new UserDS();

            grp.ID = id;
            userds.FTBUser.AddFTBUserRow(id, grp.DomainUserName, grp.Type, "", grp.DistinguishedName, grp.Name, "",
                "", creDate, modDate, rv, "", 0, "");
            userds.FTBReservedLicenses.AddFTBReservedLicensesRow(grp.ID, 0);

            // User and reservation rows go in one call. Their counts are checked only after
            // members are inserted.
            int[] rowsAffected = InsertDataTableRecords(new DataTable[] { userds.FTBUser, userds.FTBReservedLicenses });
            grp.TimeStamp = rv;

            // Add member to newly created group
            if (grp.UsersAndGroups != null && grp.UsersAndGroups.Length > 0)
            {
                // Seeding the set with the direct members stops nested expansion from re-adding
                // them. With direct members {A, G} and G holding {A, B}, expansion yields A and B,
                // but only B is added.
                HashSet<Guid> addedIDs = new HashSet<Guid>(grp.UsersAndGroups);
                for (int i = 0; i < grp.UsersAndGroups.Length; i++)
                {
                    // Both tables are cleared on each pass so that GetChanges returns only this
                    // member's rows.
                    userds.FTBGroupMembership.Clear();
                    userds.FTBFlatGroupMembership.Clear();
                    // The direct pair goes into both tables. Nested members found below are added
                    // to FTBGroupMembership only.
                    userds.FTBGroupMembership.AddFTBGroupMembershipRow(id, grp.UsersAndGroups[i]);
                    userds.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow(id, grp.UsersAndGroups[i]);

                    // IsGroup is read from the returned object without a null test here;
                    // UpdateGroup tests for null.
                    UserGrp memberUser = UserFactory.GetFactory().GetUserByID(grp.UsersAndGroups[i]);

                    // Iterate through each member the new Group and if that member is a
                    // group then get all of its subusers/subgroups.
                    ArrayList listofIDs = new ArrayList();
                    ArrayList excludeIDs = new ArrayList();
                    // Seeding the exclusions with the new group's ID keeps the recursion from
                    // listing the group inside itself.
                    excludeIDs.Add(grp.ID);  // A group can't be a member of itself
                    if (memberUser.IsGroup)
                        getUsersInGroup(ref excludeIDs, ref listofIDs, grp.UsersAndGroups[i]);

                    // For each member of the group add them to the group membership.
                    for (int j = 0; j < listofIDs.Count; j++)
                    {
                        // HashSet.Add returns false for an ID already present, so each nested ID
                        // is written at most once per group across all direct members.
                        if (addedIDs.Add((Guid)listofIDs[j]))
                            userds.FTBGroupMembership.AddFTBGroupMembershipRow(grp.ID, (Guid)listofIDs[j]);

                    }
                    DataTable table = userds.FTBGroupMembership.GetChanges();
                    DataTable pathTable = userds.FTBFlatGroupMembership.GetChanges();
                    if ((table != null) && (table.Rows.Count > 0))
                    {
                        InsertDataTableRecords(new DataTable[] { table, pathTable });
                        
                    }
                }
            }
            // Both inserts from the first call must have affected exactly one row each.
            if (rowsAffected[0] != 1 || rowsAffected[1] != 1)
                throw new OALException("User insert error.");

            return grp;
        }

        /// <summary>
        /// Method to update a group.
        /// </summary>
        /// <param name="grp"></param>
        /// <returns></returns>
        public Group UpdateGroup(Group grp)
        {
            CheckEdit();
            // Everyone cannot be edited, since every user's baseline membership depends on it.
            if (grp.ID == UserGrp.everyoneGroupID)
            {
                throw new OALSafeException(rsMgr.GetText("cannotModifyEveryoneGroup"));
            }
            // A null UsersAndGroups skips this check, because the code below then leaves
            // membership untouched.
            for (int i = 0; grp.UsersAndGroups != null && i < grp.UsersAndGroups.Length; i++)
            {
                if (grp.UsersAndGroups[i] == everyoneGroupID)
                {
                    throw new OALSafeException(rsMgr.GetText("cannotUseEveryoneGroupAsSubGroup"));
                }
            }
            
            // Loads the stored group row by ID and indexes row 0 without a count check.
            UserDS userds = new UserDS();
            ArrayList columnNames = new ArrayList();
            userds.FTBUser.Clear(); // A group
            GetDataSetRecords(userds, new DataTable[] { userds.FTBUser },
                userds.FTBUser.UserIDColumn, FormatLiteral(grp.ID));

            // Name maps to DistinguishedName. Each field is written only when the new value is
            // non-null and different, so null means "leave unchanged".
            if (userds.FTBUser[0].DistinguishedName != grp.Name && grp.Name != null)
            {
                userds.FTBUser[0].DistinguishedName = grp.Name;
                columnNames.Add(userds.FTBUser.DistinguishedNameColumn);
            }
            if (userds.FTBUser[0].DomainUserName != grp.DomainUserName && grp.DomainUserName != null)
            {
                userds.FTBUser[0].DomainUserName = grp.DomainUserName;
                columnNames.Add(userds.FTBUser.DomainUserNameColumn);
            }
            if (userds.FTBUser[0].FriendlyName != grp.FriendlyName && grp.FriendlyName != null)
            {
                userds.FTBUser[0].FriendlyName = grp.FriendlyName;
                columnNames.Add(userds.FTBUser.FriendlyNameColumn);
            }
            // Same pattern as UpdateUser: no write when nothing changed, DateModified stamped
            // otherwise, and a zero update count rolls the scope back.
            if (columnNames.Count > 0)
            {
                userds.FTBUser[0].DateModified = DateTime.UtcNow;
                columnNames.Add(userds.FTBUser.DateModifiedColumn);

                DataColumn[] columns = convertArrayList(columnNames);

                // Update group
                using (TransactionScope scope = new TransactionScope(scopeOption, options))
                {
                    int updatedRecords = UpdateDataTableRecords(
                        new DataTable[] { userds.FTBUser },
                        new string[] { userds.FTBUser.TableName }, columns,
                        new DataColumn[] { userds.FTBUser.UserIDColumn })[0];

                    if (updatedRecords == 0)
                        throw new OALException("Group update error.");
                    scope.Complete();
                }
                this.UpdateTimestamp();
            }

            // Null leaves membership untouched. An empty array deletes all direct and expanded
            // rows for the group and adds none back.
            if (grp.UsersAndGroups != null)
            {
                // Both membership tables lose every row where this group is the container before
                // the new list is written.
                DeleteDataTableRecords(new string[] { userds.FTBGroupMembership.TableName },
                    new string[] { userds.FTBGroupMembership.GroupIDColumn.ColumnName },
                    new string[] { FormatLiteral(grp.ID) });
                
                DeleteDataTableRecords(new string[] { userds.FTBFlatGroupMembership.TableName },
                    new string[] { userds.FTBFlatGroupMembership.GroupIDColumn.ColumnName },
                    new string[] { FormatLiteral(grp.ID) });

                // Direct members seed the de-duplication set, as in CreateGroup.
                HashSet<Guid> addedIDs = new HashSet<Guid>(grp.UsersAndGroups);
                // Add new members to the group
                for (int i = 0; i < grp.UsersAndGroups.Length; i++)
                {
                    userds.FTBGroupMembership.Clear();
                    userds.FTBFlatGroupMembership.Clear();
                    userds.FTBGroupMembership.AddFTBGroupMembershipRow(grp.ID, grp.UsersAndGroups[i]);
                    userds.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow(grp.ID, grp.UsersAndGroups[i]);

                    UserGrp memberUser = UserFactory.GetFactory().GetUserByID(grp.UsersAndGroups[i]);

                    // Iterate through each member the new Group and if that member is a
                    // group then get all of its subusers/subgroups.
                    ArrayList listofIDs = new ArrayList();
                    // A member ID unknown to UserFactory is still inserted as a direct pair; only
                    // its nested expansion is skipped.
                    if (memberUser != null)
                    {
                        if (memberUser.IsGroup)
                        {
                            ArrayList excludeIDs = new ArrayList();
                            excludeIDs.Add(grp.ID);  // A group can't be a member of itself
                            getUsersInGroup(ref excludeIDs, ref listofIDs, grp.UsersAndGroups[i]);
                        }
                    }

                    // for each member of the group add them to the group membership.
                    for (int j = 0; j < listofIDs.Count; j++)
                        if (addedIDs.Add((Guid)listofIDs[j]))
                            userds.FTBGroupMembership.AddFTBGroupMembershipRow(
                                grp.ID, (Guid)listofIDs[j]);

                    DataTable table = userds.FTBGroupMembership.GetChanges();
                    DataTable pathTable = userds.FTBFlatGroupMembership.GetChanges();
                    if ((table != null) && (table.Rows.Count > 0))
                    {
                        InsertDataTableRecords(new DataTable[] { table, pathTable });
                    }
                }
                // Groups that contain this one also hold expanded copies of its old members, so
                // every group's expansion is rebuilt.
                RefreshFortisUsersAndGroups();
            }



            this.clearUserCache();

            return grp;
        }

        /// <summary>
        /// Rebuilds the whole expanded table. It wipes FTBGroupMembership, then recomputes it for
        /// every row typed Group, in name order, from the direct memberships kept in
        /// FTBFlatGroupMembership.
        /// </summary>
        private void RefreshFortisUsersAndGroups()
        {
            
            // The global wipe must come first. RefreshGroupMembership deletes only its own group's
            // rows, and skips groups with no direct members, whose stale expanded rows would
            // otherwise remain.
            this.ClearNestedGroupMembershipFromDB();
            User[] users = this.GetUserGroupNames();

            // The literal "Group" equals UserType.Group.ToString(), since an enum's ToString
            // yields the member name.
            var usersAndGroups = from user in users
                        where user.Type == "Group"
                        orderby user.Name
                        select user;

            foreach (var user in usersAndGroups)
            {
                // For each member of the group add them to the group membership.
                this.RefreshGroupMembership(user);
            }
        }

        private void ClearNestedGroupMembershipFromDB()
        {
            // Deletes every row in FTBGroupMembership, direct pairs included. Until
            // RefreshGroupMembership repopulates it, membership lookups in GetMembershipList find
            // nothing for any account.
            UserDS typedDS = new UserDS();

            DeleteDataTableRecords(new string[] { typedDS.FTBGroupMembership.TableName },
                null, null);  // no filter, so all of FTBGroupMembership is deleted
        }

        /// <summary>
        /// Recomputes one group's expanded rows. It reads the direct members from
        /// FTBFlatGroupMembership through GetGroup, deletes the group's FTBGroupMembership rows,
        /// and reinserts each direct pair plus its nested members. The flat table is never changed
        /// here.
        /// </summary>
        private void RefreshGroupMembership(User basicgroup)
        {
            UserDS typedDS = new UserDS();
            ArrayList columnNames = new ArrayList();
            typedDS.FTBUser.Clear();
            Group grp = this.GetGroup(basicgroup.ID);

            // A group with no direct members is skipped entirely, including the delete.
            if (grp.UsersAndGroups != null && grp.UsersAndGroups.Length > 0)
            {
                DeleteDataTableRecords(new string[] { typedDS.FTBGroupMembership.TableName },
                    new string[] { typedDS.FTBGroupMembership.GroupIDColumn.ColumnName },
                    new string[] { FormatLiteral(grp.ID) });

                HashSet<Guid> addedIDs = new HashSet<Guid>(grp.UsersAndGroups);
                // Add new members to the group
                for (int i = 0; i < grp.UsersAndGroups.Length; i++)
                {
                        // Cleared on each pass so that GetChanges returns only this member's rows;
                        // the flat table stays empty here.
                        typedDS.FTBGroupMembership.Clear();
                        typedDS.FTBFlatGroupMembership.Clear();
                        typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(grp.ID, grp.UsersAndGroups[i]);

                        UserGrp memberUser = UserFactory.GetFactory().GetUserByID(grp.UsersAndGroups[i]);

                        // Iterate through each member the new Group and if that member is a
                        // group then get all of its subusers/subgroups.
                        ArrayList listofIDs = new ArrayList();
                        if (memberUser != null)
                        {
                            if (memberUser.IsGroup)
                            {
                                ArrayList excludeIDs = new ArrayList();
                                excludeIDs.Add(grp.ID);  // A group can't be a member of itself
                                getUsersInGroup(ref excludeIDs, ref listofIDs, grp.UsersAndGroups[i]);
                            }
                        }

                        // for each member of the group add them to the group membership.
                        for (int j = 0; j < listofIDs.Count; j++)
                            if (addedIDs.Add((Guid)listofIDs[j]))
                                typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(
                                    grp.ID, (Guid)listofIDs[j]);

                        DataTable table = typedDS.FTBGroupMembership.GetChanges();
                        if ((table != null) && (table.Rows.Count > 0))
                        {
                            // Only FTBGroupMembership is inserted, because the direct pairs
                            // already exist in the flat table.
                            InsertDataTableRecords(new DataTable[] { table });
                        }
                }
            }
        }


        
        /// <summary>
        /// Depth-first expansion of grpID's direct members into listofIDs. Each group visited is
        /// added to excludeIDs before recursing, which stops cycles. With exclusions {N}, G2
        /// holding G1 and G1 holding G2: G1 is visited, then G2, whose member G1 is excluded, so
        /// recursion ends. Users are not added to excludeIDs, so a user reachable two ways appears
        /// twice; callers de-duplicate.
        /// </summary>
        public void getUsersInGroup(ref ArrayList excludeIDs, ref ArrayList listofIDs, Guid grpID)
        {
            Group grp;
            UserGrp memberUser;
            // GetGroup indexes the row directly, so an ID with no FTBUser row throws here.
            grp = GetGroup(grpID);

            if (grp.UsersAndGroups != null && grp.UsersAndGroups.Length > 0)
            {
                for (int i = 0; i < grp.UsersAndGroups.Length; i++)
                {
                    // An excluded ID is neither listed nor descended into.
                    if (!(excludeIDs.Contains(grp.UsersAndGroups[i])))
                    {
                        memberUser = UserFactory.GetFactory().GetUserByID(grp.UsersAndGroups[i]);
                        if (memberUser != null)
                        {
                            if (memberUser.IsGroup)
                            {
                                // The subgroup is excluded before the recursive call, so a path
                                // leading back to it stops.
                                excludeIDs.Add(memberUser.ID);
                                getUsersInGroup(ref excludeIDs, ref listofIDs, grp.UsersAndGroups[i]);
                            }
                        }
                        // The member is appended after its own subtree, so nested members precede
                        // the subgroup's ID in the list.
                        listofIDs.Add(grp.UsersAndGroups[i]);
                    }
                }
            }
        }



        /// <summary>
        /// Method to get a group with all of its members.
        /// </summary>
        /// <param name="groupID"></param>
        public Group GetGroup(Guid groupID)
        {
            // Builds a Group from the FTBUser row and its FTBFlatGroupMembership rows, which are
            // direct members only. There is no type check, and a missing row throws
            // IndexOutOfRangeException.
            UserDS userds = new UserDS();
            userds.FTBUser.Clear();
            GetDataSetRecords(userds, new DataTable[] { userds.FTBUser },
                userds.FTBUser.UserIDColumn, FormatLiteral(groupID));
            Group grp = new Group();
            grp.ID = userds.FTBUser[0].UserID;
            grp.Name = userds.FTBUser[0].DistinguishedName;
            grp.TimeStamp = userds.FTBUser[0].Timestamp;
            // Groups carry no level, password or e-mail, so fixed blanks are returned.
            grp.UserLevel = 0;
            grp.Password = "";
            grp.Type = userds.FTBUser[0].UserType;
            grp.EmailAddress = "";
            grp.DomainUserName = userds.FTBUser[0].DomainUserName;
            grp.DistinguishedName = userds.FTBUser[0].DistinguishedName;
            grp.FriendlyName = userds.FTBUser[0].FriendlyName;
            grp.DateModified = userds.FTBUser[0].DateModified.ToString();
            grp.DateCreated = userds.FTBUser[0].DateCreated.ToString();

            grp.UsersAndGroups = new Guid[0];
            object[][] rows = null;
            // GetRows returns one object[] per matching row, holding only the selected UserID
            // column, hence the [0] below.
            rows = GetRows(userds.FTBFlatGroupMembership,
                    new DataColumn[] { userds.FTBFlatGroupMembership.UserIDColumn },
                    userds.FTBFlatGroupMembership.GroupIDColumn, FormatLiteral(groupID));

            grp.UsersAndGroups = new Guid[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                grp.UsersAndGroups[i] = (Guid)rows[i][0];
            }
            return grp;
        }

        public bool CheckPassword(string userName, string password)
        {
            // An instance from the parameterless constructor has no database, so one is obtained
            // from the factory on first use.
            if (DB == null)
                DB = DatabaseFactory.GetFactory().GetDatabase(this);
            UserDS userds = new UserDS();
            // Matches DistinguishedName exactly, with no domain stripping as in GetUser.
            GetDataSetRecords(userds, new DataTable[] { userds.FTBUser },
                userds.FTBUser.DistinguishedNameColumn, FormatLiteral(userName));
            if (userds.FTBUser.Count > 0)
            {
                // Encrypt the unencrypted password.
                if (string.IsNullOrEmpty(userds.FTBUser[0].Salt))
                {
                    // An empty salt marks a password stored by EncryptionHelper rather than
                    // hashed. It is decrypted and passed to UpdateUser, which salts and hashes it
                    // and writes it back. This migration runs before the deactivation check.
                    User passwordChange = BuildUserObject(userds, userds.FTBUser);
                    string raw = EncryptionHelper.Decrypt(passwordChange.Password);
                    passwordChange.Password = raw;
                    passwordChange = this.UpdateUser(passwordChange);
                    // Otherwise this wouldn't be updated.
                    userds.FTBUser[0].Password = passwordChange.Password;
                    userds.FTBUser[0].Salt = passwordChange.Salt;
                }
                // A deleted account throws instead of returning false, so callers can report
                // deactivation separately from a wrong password.
                if (userds.FTBUser[0].UserType == UserType.DeletedUser.ToString())
                {
                    throw new OALSafeException("This user has been deactivated.");
                }
                // Only rows typed User can authenticate; groups and other types fall through to
                // false.
                if (userds.FTBUser[0].UserType == UserType.User.ToString())
                {
                    string storedPass = userds.FTBUser[0].Password;
                    string storedSalt = userds.FTBUser[0].Salt;
                    if (SHA256Encryption.GenerateHash(password, storedSalt).Equals(storedPass))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method to delete a group.
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public string DeleteGroup(Guid groupID)
        {
            // Needs edit mode and at least BusinessUnitAdministrator.
            CheckEdit();
            CheckAdminForUsers();
            UserDS userds = new UserDS();
            
            string toReturn = "";
            
            // Reading the group first yields the returned name and throws for an unknown ID before
            // anything is deleted.
            toReturn = this.GetGroup(groupID).Name;
            // The group is removed wherever it appears as container or member in both membership
            // tables, then its FTBUser row and reservation row are removed. All deletes commit or
            // roll back together.
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                DeleteDataTableRecords(new string[] { userds.FTBGroupMembership.TableName },
                    new string[] { userds.FTBGroupMembership.GroupIDColumn.ColumnName },
                    new string[] { FormatLiteral(groupID) });

                DeleteDataTableRecords(new string[] { userds.FTBGroupMembership.TableName },
                    new string[] { userds.FTBGroupMembership.UserIDColumn.ColumnName },
                    new string[] { FormatLiteral(groupID) });

                DeleteDataTableRecords(new string[] { userds.FTBFlatGroupMembership.TableName },
                    new string[] { userds.FTBFlatGroupMembership.GroupIDColumn.ColumnName },
                    new string[] { FormatLiteral(groupID) });

                DeleteDataTableRecords(new string[] { userds.FTBFlatGroupMembership.TableName },
                    new string[] { userds.FTBFlatGroupMembership.UserIDColumn.ColumnName },
                    new string[] { FormatLiteral(groupID) });

                DeleteDataTableRecords(new string[] { userds.FTBUser.TableName },
                    new string[] { userds.FTBGroupMembership.UserIDColumn.ColumnName },
                    new string[] { FormatLiteral(groupID) });

                DeleteDataTableRecords(new string[] { userds.FTBReservedLicenses.TableName },
                    new string[] { userds.FTBReservedLicenses.GroupIDColumn.ColumnName },
                    new string[] { FormatLiteral(groupID) });

                this.ClearMembershipInRolesAndPolicies(groupID);
                scope.Complete();
            }
            // Groups that contained this one hold expanded rows that are now stale.
            RefreshFortisUsersAndGroups();
            // Cached UserGrp instances may still list this group, so the factory cache is dropped.
            this.clearUserCache();

            return toReturn;
        }

        private void clearUserCache()
        {
            // Every cached entry is discarded, not just the one edited, so the next GetUserByID
            // call for any ID reloads from the database.
            UserFactory.GetFactory().ClearCache();
        }
        /// <summary>
        /// Method to delete a user.
        /// </summary>
        /// <param name="userID"></param>
        public string DeleteUser(Guid userID)
        {
            // A soft delete: the row is kept and retyped as DeletedUser, so GetDeletedUsers and
            // UnDeleteUser can find it later.
            CheckEdit();
            CheckAdminForUsers();

            User usr = this.GetUserObjbyID(userID);
            UserFactory fact = UserFactory.GetFactory();
            
            UserGrp user = fact.GetUserByID(userID);
            // Session tokens are matched by lowercasing both the session username and the
            // account's DomainUsername.
            LoggedInUserInfo[] loggedInUsers = this.GetLoggedInUsers();
            foreach (LoggedInUserInfo userinfo in loggedInUsers)
            {
                if (userinfo.UserName.ToLower() == user.DomainUsername.ToLower())
                {
                    this.DeleteUserToken(userinfo);
                }
            }

            string toReturn = "";
            toReturn = usr.Name;

            // Only deleting a system administrator triggers the count of remaining system
            // administrators.
            if (usr.UserLevel == AccountLevel.SystemAdministrator)
            {
                checkLastSysAdmin();
            }
            
            // Password "" tells UpdateUser to keep the stored hash, so restoring the account
            // restores its old password.
            usr.Type = UserType.DeletedUser.ToString();
            usr.Password = "";
            this.UpdateUser(usr);

            // Memberships shrink to Everyone only. UnDeleteUser does not restore them.
            this.ClearMembershipInGroupsUser(userID);
            this.clearUserCache();
            return toReturn;
        }

        /// <summary>
        /// Counts SystemAdministrator accounts among active User and Group rows, stopping as soon
        /// as a second is found. Exactly one means the target is the last, so deletion is refused.
        /// With counts of 2 it returns early; with 0 it does not throw.
        /// </summary>
        private void checkLastSysAdmin()
        {
            int sysAdminCount = 0;
            User[] users = GetUserGroupNames();
            foreach (User usrs in users)
            {
                if (usrs.UserLevel == AccountLevel.SystemAdministrator)
                {
                    sysAdminCount++;
                }
                if (sysAdminCount > 1)
                {
                    return;
                }
            }
            if (sysAdminCount == 1)
            {
                throw new OALSafeException(rsMgr.GetText("mustHaveSysAdmin"));
            }
        }

        /// <summary>
        /// Retypes a DeletedUser row back to User. The empty password keeps the stored hash.
        /// Membership stays at Everyone, as DeleteUser left it.
        /// </summary>
        public string UnDeleteUser(Guid userID)
        {
            CheckEdit();
            CheckAdminForUsers();
            User usr = GetDeletedUserObjbyID(userID);
            string toReturn = "";
            toReturn = usr.Name;
            usr.Type = UserType.User.ToString();
            usr.Password = "";
            UpdateUser(usr);
            clearUserCache();
            return toReturn;
        }

        /// <summary>
        /// Clears all the memberships of a user in groups.
        /// </summary>
        /// <param name="userorgroupid"></param>
        private void ClearMembershipInGroupsUser(Guid userorgroupid)
        {
            // Removes the account as a member from both tables and re-adds Everyone in both, all
            // in one transaction. Expanded rows in groups that reached the account through nesting
            // are not recomputed here.
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                UserDS typedDS = new UserDS();
                DeleteDataTableRecords(new string[] { typedDS.FTBGroupMembership.TableName },
                        new string[] { typedDS.FTBGroupMembership.UserIDColumn.ColumnName },
                        new string[] { FormatLiteral(userorgroupid) });
                DeleteDataTableRecords(new string[] { typedDS.FTBFlatGroupMembership.TableName },
                        new string[] { typedDS.FTBFlatGroupMembership.UserIDColumn.ColumnName },
                        new string[] { FormatLiteral(userorgroupid) });
                typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(everyoneGroupID, userorgroupid);
                typedDS.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow(everyoneGroupID, userorgroupid);
                DataTable table = typedDS.FTBGroupMembership.GetChanges();
                DataTable pathTable = typedDS.FTBFlatGroupMembership.GetChanges();
                if ((table != null) && (table.Rows.Count > 0))
                {
                    InsertDataTableRecords(new DataTable[] { table, pathTable });
                }
                scope.Complete();
            }
        }

        /// <summary>
        /// Clear membership in all the roles and policies.
        /// </summary>
        /// <param name="userorgroupid"></param>
        private void ClearMembershipInRolesAndPolicies(Guid userorgroupid)
        {
        }

        /// <summary>
        /// Get an array of ReservedLicenseGroup's that describes the set of groups
        /// to which license reservations apply.  Any group omitted from the list has
        /// one valid reservation for any document accessed to which that group has
        /// permissions.  The ReservedCount indicates how many valid reservations the
        /// group has in addition to the default.  The GroupID and GroupName indicate
        /// the identification and name of that group.
        /// </summary>
        /// <returns></returns>
        public ReservedLicenseGroup[] GetReservedLicenseGroups()
        {
            // Reads every row of the fvw_ReservedLicenses view. The result is an empty array, not
            // null, when the view has no rows.
            List<ReservedLicenseGroup> groupList = new List<ReservedLicenseGroup>();
            UserDS userds = new UserDS();

            GetDataSetRecords(userds, new DataTable[] { userds.fvw_ReservedLicenses }, null, null,
                null, null, null, new DataColumn[] { userds.fvw_ReservedLicenses.DistinguishedNameColumn });
            if (userds.fvw_ReservedLicenses.Count > 0)
            {
                foreach (UserDS.fvw_ReservedLicensesRow row in userds.fvw_ReservedLicenses.Rows)
                {
                    ReservedLicenseGroup group = new ReservedLicenseGroup()
                    {
                        GroupID = row.GroupID,
                        GroupName = row.DistinguishedName,
                        ReservedCount = row.LicenseCount
                    };
                    groupList.Add(group);
                }
            }
            return groupList.ToArray();
        }

        /// <summary>
        /// Get an array of ReservedLicenseGroup's that describes the set of groups
        /// to which license reservations apply.  Any group omitted from the list has
        /// one valid reservation for any document accessed to which that group has
        /// permissions.  The ReservedCount indicates how many valid reservations the
        /// group has in addition to the default.  The GroupID and GroupName indicate
        /// the identification and name of that group.
        /// </summary>
        /// <param name="groups">An array of ReservedLicenseGroup's that describes the set of groups.</param>
        public void SetReservedLicenseGroups(ReservedLicenseGroup[] groups)
        {
            // Overwrites counts on existing reservation rows only. A group in the input with no
            // stored row is ignored, and any stored group absent from the input is reset to 0.
            // With rows {A:2, B:5} and input [{A,3}], the result is A 3 and B 0.
            UserDS userds = new UserDS();
            Dictionary<Guid, int> groupsDictionary = new Dictionary<Guid, int>();
            GetDataSetRecords(userds, new DataTable[] { userds.FTBReservedLicenses });
            foreach (ReservedLicenseGroup group in groups)
            {
                // Dictionary.Add throws on a repeated GroupID, so duplicate input fails before any
                // row is changed.
                groupsDictionary.Add(group.GroupID, group.ReservedCount);
            }
            foreach (UserDS.FTBReservedLicensesRow row in userds.FTBReservedLicenses.Rows)
            {
                if (groupsDictionary.ContainsKey(row.GroupID))
                {
                    row.LicenseCount = groupsDictionary[row.GroupID];
                }
                else
                {
                    row.LicenseCount = 0;
                }
            }
            // Every loaded row is written back, whether or not its count changed.
            UpdateDataTableRecords(new DataTable[] {userds.FTBReservedLicenses});
        }

        /// <summary>
        /// Gets a value indicating whether any reserved licensing is configured on the system.  The
        /// button that creates this flag would clear it if the administrator configured all number of
        /// reservations to zero on all groups.
        /// </summary>
        /// <returns>true if any group has a reservation count greater than zero</returns>
        public bool IsReservedLicensingConfigured()
        {
            UserDS userds = new UserDS();

            // The filter is a raw WHERE fragment on LicenseCount, so true means at least one row
            // in the view has a positive count.
            GetDataSetRecords(userds, new DataTable[] { userds.fvw_ReservedLicenses }, null, null,
                null, " WHERE " + userds.fvw_ReservedLicenses.LicenseCountColumn.ColumnName + " > 0 ", null);
            return userds.fvw_ReservedLicenses.Rows.Count > 0;
        }

        /// <summary>
        /// Refresh the list of groups that have reservations.
        /// </summary>
        internal void RefreshReservedLicenses()
        {
            // Synchronises reservation rows with current Group rows, except the one carrying
            // everyoneGroupObjectGuid. Rows for groups that no longer qualify are deleted, and
            // groups without a row get one with count 0.
            UserDS userds = new UserDS();

            GetDataSetRecords(userds, new DataTable[] { userds.FTBReservedLicenses });
            // The extra AND fragment is appended to the UserType = Group condition, excluding the
            // Everyone group row by its ObjectGuid.
            GetDataSetRecords(userds, new DataTable[] { userds.FTBUser },
                null, new DataColumn[] { userds.FTBUser.UserTypeColumn },
                new string[] { FormatLiteral(UserType.Group.ToString()) }, " AND " +
                    userds.FTBUser.ObjectGuidColumn.ColumnName + " <> " +
                    FormatLiteral(everyoneGroupObjectGuid));

            var reservedRows = userds.FTBReservedLicenses.AsEnumerable();
            var groupRows = userds.FTBUser.AsEnumerable();

            // ToArray forces both queries to run now. Without it, the lazy sequences would be
            // evaluated after the deletes and adds below had already changed the tables they read.
            UserDS.FTBReservedLicensesRow[] deleteRows = (from r in reservedRows
                                                          where !(from e in groupRows
                                                                  select e.UserID).Contains(r.GroupID)
                                                          select r).ToArray();
            UserDS.FTBUserRow[] insertRows = (from g in groupRows
                                              where !(from e in reservedRows
                                                      select e.GroupID).Contains(g.UserID)
                                              select g).ToArray();
            foreach (UserDS.FTBReservedLicensesRow deleteRow in deleteRows)
            {
                deleteRow.Delete();
            }
            foreach (UserDS.FTBUserRow row in insertRows)
            {
                userds.FTBReservedLicenses.AddFTBReservedLicensesRow(row.UserID, 0);
            }
            if (deleteRows.Length > 0)
            {
                // GetChanges(Deleted) picks out only the rows marked for deletion above.
                DeleteDataTableRecords(new DataTable[] { userds.FTBReservedLicenses.GetChanges(DataRowState.Deleted)});
            }
            if (insertRows.Length > 0)
            {
                // GetChanges(Added) picks out only the count-0 rows just added.
                InsertDataTableRecords(new DataTable[] { userds.FTBReservedLicenses.GetChanges(DataRowState.Added) });
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get the Guid of the FortisAdministrators group.
        /// </summary>
        public static Guid AdminID
        {
            // Double-checked locking: the unlocked test avoids the lock once the ID is known, and
            // the test inside the lock stops two threads from both resolving it.
            get
            {
                // Get all admins group Object Guid.
                if (adminGroupID == Guid.Empty)
                {
                    lock (userLock)
                    {
                        if (adminGroupID == Guid.Empty)
                            GetAdminID();
                    }
                }
                return adminGroupID;
            }
        }

        /// <summary>
        /// Whether the user represents a group.
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return this.isGroup;
            }
        }

        /// <summary>
        /// Whether the user is an administrator.
        /// </summary>
        public virtual bool IsAdministrator
        {
            // In the UseFortisBlueUsers mode, any level above NormalUser counts as administrator.
            // Otherwise the flag set by GetMembershipList applies, which is true only when the
            // admin group ID was found among the memberships.
            get
            {
                if (!UseFortisBlueUsers())
                    return (this.isAdministrator);
                else
                {
                    if (this.userLevel > (short)AccountLevel.NormalUser)
                    {
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets all logged in users  FOR THIS DATABASE.
        /// </summary>
        /// <returns></returns>
        public LoggedInUserInfo[] GetLoggedInUsers()
        {
            // A new Authentication object per call. The list covers sessions it tracks for this
            // database.
            Authentication auth = new Authentication();
            return auth.GetLoggedInUsers();
        }

        public void DeleteUserToken(LoggedInUserInfo userInfo)
        {
            Authentication auth = new Authentication();
            auth.DeleteUserToken(userInfo);
        }

        private bool UseLocalUsersAndGroups()
        {
            // The user-group class setting is read on every call, and its value is uppercased
            // before comparison, so case differences in configuration do not matter.
            string userGroupClassName =
                ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS,
                FortisConstants.CONFIG_KEY_USER_GROUP_CLASS).ToString();
            return (userGroupClassName.ToUpper() == "DORLERIA.FORTIS.WINNT.USERGRPINFO");
        }
        private bool UseFortisBlueUsers()
        {
            // Reads the same setting as UseLocalUsersAndGroups and compares it with a different
            // fixed class name. This test decides both the edit gate and which level rules apply.
            string userGroupClassName =
                ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS,
                FortisConstants.CONFIG_KEY_USER_GROUP_CLASS).ToString();
            return (userGroupClassName.ToUpper() == "DORLERIA.FORTISBLUE.SERVER.FORTISUSERGRPINFO");
        }
        /// <summary>
        /// Get the user/group real name.
        /// </summary>
        public string FriendlyName
        {
            get
            {
                return this.friendlyName;
            }
        }

        /// <summary>
        /// Get the Windows domain username.
        /// </summary>
        /// <remarks>
        /// The domain component of the username works with all forms of Windows login names.
        /// </remarks>
        public string DomainUsername
        {
            get
            {
                return this.domainUsername;
            }
        }

        /// <summary>
        /// Get the user e-mail address.
        /// </summary>
        public string EMail
        {
            get
            {
                return this.email;
            }
        }

        /// <summary>
        /// Get the user account level.
        /// </summary>
        public short UserLevel
        {
            get
            {
                return this.userLevel;
            }
        }

        /// <summary>
        /// Returns the membership list of the user (groups the user belongs to).
        /// </summary>
        public ArrayList MembershipList
        {
            // Can be null: a non-group account with no membership rows in the UseFortisBlueUsers
            // mode leaves it unset.
            get
            {
                return this.membershipList;
            }
        }

        /// <summary>
        /// Returns the user table name (FTBUser).
        /// </summary>
        public string UserTableName
        {
            get
            {
                return this.userTableName;
            }
        }
        /// <summary>
        /// Returns the user ID column name.
        /// </summary>
        public string UserIDColumnName
        {
            get
            {
                return this.userIDColulmnName;
            }
        }

        /// <summary>
        /// Returns the distinguished name column.
        /// </summary>
        public string DistinguishedNameColumnName
        {
            get
            {
                return this.distinguishedNameColumnName;
            }
        }

        // Private properties
        private readonly string userTableName;
        private readonly string userIDColulmnName;
        private readonly string distinguishedNameColumnName;

        /// <summary>
        /// Get the user/group Windows domain username.
        /// </summary>
        private string domainUsername;

        /// <summary>
        /// Get whether the user is actually a group.
        /// </summary>
        private bool isGroup;

        /// <summary>
        /// True if user is an administrator, false if not.
        /// </summary>
        private bool isAdministrator;

        /// <summary>
        /// Get the user real name.
        /// </summary>
        private string friendlyName;

        /// <summary>
        /// Get the user e-mail address.
        /// </summary>
        private string email;

        /// <summary>
        /// Get the session id.
        /// </summary>
        private string sessionid;

        /// <summary>
        /// Get the membership list of the user (groups the user belongs to).
        /// </summary>
        private ArrayList membershipList;

        private string type;

        /// <summary>
        /// Stored password column loaded by EstablishObject, or "" when the column is null.
        /// </summary>
        private string password;

        /// <summary>
        /// Get the user account level.
        /// </summary>
        protected short userLevel;

        /// <summary>
        /// Computed once in EstablishObject for this account's ObjectID; not refreshed afterwards.
        /// </summary>
        private UserEffectiveFaPermissions usersFAPermissions;

        /// <summary>
        /// Read from UserPreference when the object is established.
        /// </summary>
        private int resultPaneCount;

        private int searchTimeLimit;

        public int ResultPaneCount
        {
            get { return this.resultPaneCount; }
        }
        public int SearchTimeLimit
        {
            get { return this.searchTimeLimit; }
        }
        public UserEffectiveFaPermissions UsersEffectiveFAPermissions
        {
            get { return this.usersFAPermissions; }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Get the session id.
        /// </summary>
        internal string SessionID
        {
            get
            {
                // Null is returned as an empty string so callers never receive null.
                if (this.sessionid == null)
                    return "";
                return this.sessionid;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Method to determine if the user exists in the database.
        /// If the user does not exist then create it.
        /// Then get the internal object ID from the user table.
        /// </summary>
        internal void EstablishObject()
        {
            // Finds the account, or inserts it when absent, then fills the instance fields,
            // memberships, feature permissions and preferences. The first lookup runs without the
            // lock; the repeat inside the lock stops two threads from both inserting the same
            // account.
            UserDS typedDS = new UserDS();
            bool userAdded = false;
            object[] row = getUserRecord(typedDS);
            if (row == null) // Not in system, can add because it is found in LDAP
            {
                Object thisLock = userLock;
                lock (thisLock)
                {
                    row = getUserRecord(typedDS);
                    if (row == null) // Not in system, can add because it is found in LDAP
                    {

                        // AddUser runs inside a transaction scope, so a failure partway rolls back
                        // the user and membership inserts together.
                        using (TransactionScope scope = new TransactionScope(scopeOption, options))
                        {
                            AddUser(typedDS);
                            userAdded = true;
                            scope.Complete();
                        }
                    }
                }
            }
            // A newly added account already had its fields set by AddUser, so only an existing row
            // is copied here.
            if (!userAdded)  // Have previously retrieved data
            {
                // The indices follow the column order of the FTBUser row that GetRow returns.
                // Reordering the table's columns would misassign or break these casts.
                this.ObjectID = (Guid)row[0];
                this.ObjectName = (string)row[4];
                this.ObjectDescription = (string)row[6];
                this.ObjectDateCreated = (DateTime)row[8];
                this.ObjectDateModified = (DateTime)row[9];
                this.ObjectTimestamp = (Rowver)(byte[])row[10];
                this.domainUsername = (string)(row[1]);
                this.friendlyName = (string)row[5];
                this.email = (string)row[7];
                this.password = (row[11] == DBNull.Value) ? "" : (string)row[11];
                this.userLevel = (row[12] == DBNull.Value) ? (short)0 : (short)row[12];
                // Group, DeletedGroup and FortisGroup all count as groups; any other type is a
                // user.
                string type = (string)row[2];
                if ((type == UserType.Group.ToString()) ||
                    (type == UserType.DeletedGroup.ToString()) ||
                    (type == UserType.FortisGroup.ToString()))
                {
                    this.isGroup = true;
                }
                else
                {
                    this.isGroup = false;
                }
            }
            // Reset before GetMembershipList, which sets it to true when the admin group appears
            // among the memberships.
            this.isAdministrator = false;

            GetMembershipList(userAdded, typedDS);

            // These run for new and existing accounts alike and need ObjectID set by this point.
            this.usersFAPermissions = this.getEffectiveFAPermissions();
            UserPreference pref = new UserPreference(DB, ID);
            this.resultPaneCount = pref.GetResultPaneCount();
            this.searchTimeLimit = pref.GetSearchTimeLimit();
        }

        /// <summary>
        /// A newly added account takes its membership rows from the in-memory table that AddUser
        /// filled. An existing one queries FTBGroupMembership, the expanded table, so admin rights
        /// held through a nested group are detected.
        /// </summary>
        private void GetMembershipList(bool userAdded, UserDS typedDS)
        {
            int rows;
            object[][] rows1 = null;
            if (!userAdded)
            {
                rows1 = GetRows(typedDS.FTBGroupMembership,
                    new DataColumn[] { typedDS.FTBGroupMembership.GroupIDColumn },
                    typedDS.FTBGroupMembership.UserIDColumn, FormatLiteral(this.ObjectID));
                rows = rows1.Length;
            }
            else
            {
                rows = typedDS.FTBGroupMembership.Rows.Count;
            }
            if (rows > 0)
            {
                // Reading AdminID may trigger its one-time resolution under userLock.
                Guid adminid = AdminID;
                this.membershipList = new ArrayList(rows);
                for (int i = 0; i < rows; i++)
                {
                    Guid grpID = userAdded ? typedDS.FTBGroupMembership[i].GroupID : (Guid)rows1[i][0];
                    this.membershipList.Add(grpID);
                    if (grpID == adminid)
                    {
                        this.isAdministrator = true;
                    }
                }
            }
            else
            {
                // A non-group account with no memberships, other than the system owner, is
                // rejected with UsrNotUsrAdmGrp, except in the UseFortisBlueUsers mode, where
                // membershipList stays null.
                if ((this.isGroup != true) && this.ID != SystemObjectOwnerID)
                {
                    if (!UseFortisBlueUsers())
                    {
                        throw new OALSafeException(rsMgr.GetText("UsrNotUsrAdmGrp"));
                    }
                }
                else
                {
                    this.membershipList = new ArrayList();
                }
            }
        }

        /// <summary>
        /// Looks the row up by ObjectID when set, otherwise by domain username, and throws when
        /// neither is given. A null result means "not stored yet", which EstablishObject treats as
        /// a cue to insert.
        /// </summary>
        private object[] getUserRecord(UserDS typedDS)
        {
            object[] row;
            //
            // See if user exists
            //
            if (this.ObjectID != Guid.Empty)
            {
                try
                {
                    row = GetRow(typedDS.FTBUser,
                        null, typedDS.FTBUser.UserIDColumn, FormatLiteral(this.ObjectID));
                }
                catch (Exception e)
                {
                    throw new OALSafeException(String.Format(rsMgr.GetText("UserInfoConnectError")), e);
                }
            }
            else if ((this.domainUsername != null) && (this.domainUsername != ""))  // Admin portal gets user record
            {
                object[] row1 = null;
                try
                {
                    // The username is uppercased to match the form AddUserTableRow stores.
                    row1 = GetRow(typedDS.FTBUser,
                        null, typedDS.FTBUser.DomainUserNameColumn, FormatLiteral(this.domainUsername.ToUpper()));
                    // When the name lookup misses and neither configured mode is active, the
                    // provider is bound by name and the row is searched again by its ObjectGuid.
                    if (row1 == null && !UseFortisBlueUsers() && !UseLocalUsersAndGroups())
                    {
                        IUserGrpInfo userinfo = GetUserGrpInfo(null, this.domainUsername, false);
                        row1 = GetRow(typedDS.FTBUser, null, typedDS.FTBUser.ObjectGuidColumn, FormatLiteral(userinfo.ObjectGuid.ToString()));
                    }
                    row = row1;
                }
                catch (Exception e)
                {
                    throw new OALSafeException(String.Format(rsMgr.GetText("UserInfoConnectError")), e);
                }
            }
            else
            {
                throw new OALSafeException(rsMgr.GetText("UsrNameAndIDNull"));
            }
            return row;
        }

        private UserEffectiveFaPermissions getEffectiveFAPermissions()
        {
            FeatureAccess fa = new FeatureAccess(DB, Guid.Empty);
            return fa.GetUsersEffectivePermissions(this.ObjectID);
        }

        /// <summary>
        /// private Method to add a user/group to the database.
        /// </summary>
        private void AddUser(UserDS typedDS)
        {
            IUserGrpInfo user;
            try
            {
                // Binds by domain username only. An unbound result goes to the else branch with
                // the provider's Error text.
                user = GetUserGrpInfo(null, domainUsername, false);
                if (user.IsBound)
                {
                    ArrayList grouplist = user.GetMembership();
                    typedDS.Clear();
                    // All FTBUser rows are loaded so the account's groups can be matched by
                    // ObjectGuid against the provider's membership list.
                    GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBUser }, null, null);
                    bool inUserTable = false;
                    // Constraints are off while membership rows reference an account whose FTBUser
                    // row is added only later in AddUserTableRow; they are turned back on once
                    // that row exists.
                    typedDS.EnforceConstraints = false;
                    foreach (UserDS.FTBUserRow tablerow in typedDS.FTBUser)
                    {
                        if (tablerow.UserType == UserType.Group.ToString())
                        {
                            string groupObjectGuid = tablerow.ObjectGuid;
                            if (grouplist.IndexOf(groupObjectGuid) != -1)
                            {
                                // The ObjectID is created at the first matching group, so all
                                // membership rows and the user row share it.
                                if (!inUserTable)
                                {
                                    this.ObjectID = Guid.NewGuid();
                                    inUserTable = true;
                                }
                                typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(tablerow.UserID, this.ObjectID);
                                typedDS.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow(tablerow.UserID, this.ObjectID);
                            }
                        }
                    }
                    // The user exists in the directory but isn't in any of the groups that correspond
                    // to the system's users/groups.
                    if (!inUserTable && typedDS.FTBUser.Count > 0)
                    {
                        throw new OALSafeException(rsMgr.GetText("UsrNotUsrAdmGrp"));
                    }
                    AddUserTableRow(user, typedDS);
                    // The fields are set directly, since EstablishObject does not reload a freshly
                    // added account.
                    this.ObjectName = user.Name;
                    this.ObjectTimestamp = new Rowver(8);
                    string friendlyName = user.FriendlyName;
                    if (friendlyName == null || friendlyName == "")
                        friendlyName = user.Name;
                    this.friendlyName = friendlyName;
                    this.isGroup = false;
                    typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(everyoneGroupID, this.ObjectID);
                    typedDS.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow(everyoneGroupID, this.ObjectID);
                    typedDS.EnforceConstraints = true;
                    DataTable membershipTable = typedDS.FTBGroupMembership.GetChanges();
                    DataTable flattableTable = typedDS.FTBFlatGroupMembership.GetChanges();

                    // The user row is inserted before the membership rows that reference it.
                    DataTable changes = typedDS.FTBUser.GetChanges();
                    if ((changes != null) && (changes.Rows.Count > 0))
                    {
                        InsertDataTableRecords(new DataTable[] { changes });
                    }
                    if ((membershipTable != null) && (membershipTable.Rows.Count > 0))
                    {
                        InsertDataTableRecords(new DataTable[] { membershipTable, flattableTable });
                    }
                }
                else
                {
                    // This OALException is itself caught by the general handler below and
                    // rewrapped as AddUsrGrpInfo.
                    throw new OALException(String.Format(rsMgr.GetText("GetUserGroupInfoBindError"),
                        this.domainUsername), new Exception(user.Error));
                }
            }
            catch (OALSafeException)
            {
                // Exceptions already of type OALSafeException, such as UsrNotUsrAdmGrp, pass
                // through unwrapped.
                throw;
            }
            catch (Exception e)
            {
                throw new OALSafeException(rsMgr.GetText("AddUsrGrpInfo"), e);
            }
        }

        private void AddUserTableRow(IUserGrpInfo user, UserDS typedDS)
        {
            UserDS.FTBUserRow newrow = typedDS.FTBUser.NewFTBUserRow();
            newrow[typedDS.FTBUser.UserIDColumn] = this.ObjectID;
            // Normalises the domain name to uppercase with backslashes: "dom/alice" becomes
            // "DOM\ALICE".
            newrow[typedDS.FTBUser.DomainUserNameColumn] = user.DomainName.Replace("/", "\\").ToUpper();
            newrow[typedDS.FTBUser.UserTypeColumn] =
                user.IsGroup ? UserType.Group.ToString() : UserType.User.ToString();
            newrow[typedDS.FTBUser.ObjectGuidColumn] = user.ObjectGuid;
            newrow[typedDS.FTBUser.DistinguishedNameColumn] = user.Name;
            // Groups use their name as friendly name. Users fall back to the name when the
            // provider gives none.
            if (user.IsGroup)
            {
                newrow[typedDS.FTBUser.FriendlyNameColumn] = user.Name;
            }
            else
            {
                string friendlyName = user.FriendlyName;
                if (friendlyName == null || friendlyName == "")
                    friendlyName = user.Name;
                newrow[typedDS.FTBUser.FriendlyNameColumn] = friendlyName;
            }
            // Failures reading Description or EMail from the provider are absorbed, and the field
            // is stored as "".
            try
            {
                this.ObjectDescription = user.Description;
            }
            catch (Exception)
            {
                this.ObjectDescription = "";
            }
            newrow[typedDS.FTBUser.DescriptionColumn] = this.ObjectDescription;
            try
            {
                this.email = user.EMail;
            }
            catch (Exception)
            {
                this.email = "";
            }
            newrow[typedDS.FTBUser.EMailColumn] = this.email;
            newrow[typedDS.FTBUser.DateCreatedColumn] = DateTime.UtcNow;
            newrow[typedDS.FTBUser.DateModifiedColumn] = DateTime.UtcNow;
            typedDS.FTBUser.AddFTBUserRow(newrow);
        }

        #endregion

        #region internal function
        /// <summary>
        /// Requires a dataset from InitUserIDDataSet and throws MustInitUserIDDataSet for null
        /// before delegating.
        /// </summary>
        public bool UserGroupExists(Guid id, DataSet userTableDS)
        {
            if (userTableDS == null)
            {
                throw new OALException(rsMgr.GetText("MustInitUserIDDataSet"));
            }
            return this.userGroupExists(id, userTableDS);        
        }

        /// <summary>
        /// Loads ID, friendly name, ObjectGuid and type for every FTBUser row, so repeated
        /// existence checks can scan memory instead of querying.
        /// </summary>
        public DataSet InitUserIDDataSet()
        {
            UserDS typedDS = new UserDS();
            DataSet userGroupDS = GetRecords(typedDS.FTBUser,
                new DataColumn[] { typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.FriendlyNameColumn,
                typedDS.FTBUser.ObjectGuidColumn, typedDS.FTBUser.UserTypeColumn});
            return userGroupDS;
        }

        /// <summary>
        /// Linear scan of the first table. An ID counts as existing unless its type is DeletedGroup
        /// or DeletedUser. If the table reports errors, each erroneous row is logged and false is
        /// returned without scanning.
        /// </summary>
        private bool userGroupExists(Guid ID, DataSet userTableDS)
        {
            if (userTableDS != null && userTableDS.Tables.Count > 0)
            {
                if (userTableDS.Tables[0].HasErrors == false)
                {
                    UserDS userDS = new UserDS();
                    foreach (DataRow userRow in userTableDS.Tables[0].Rows)
                    {
                        if ((Guid)userRow[userDS.FTBUser.UserIDColumn.ColumnName] == ID &&
                            (String)userRow[userDS.FTBUser.UserTypeColumn.ColumnName] != UserType.DeletedGroup.ToString() &&
                            (String)userRow[userDS.FTBUser.UserTypeColumn.ColumnName] != UserType.DeletedUser.ToString())
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    //Display errors.
                    foreach (DataRow userRow in userTableDS.Tables[0].Rows)
                    {
                        if (userRow.HasErrors == true)
                            LogManager.LogError(userRow.RowError);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Used for checking if a group exists for the purpose of deleting or deactivating
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="userTableDS"></param>
        /// <returns></returns>
        public bool GroupExists(Guid ID, DataSet userTableDS)
        {
            // Stricter than userGroupExists because it also excludes User. Any type other than
            // DeletedGroup, DeletedUser and User counts, so Group, FortisGroup or System rows
            // match.
            if (userTableDS != null && userTableDS.Tables.Count > 0)
            {
                if (userTableDS.Tables[0].HasErrors == false)
                {
                    UserDS userDS = new UserDS();
                    foreach (DataRow userRow in userTableDS.Tables[0].Rows)
                    {
                        if ((Guid)userRow[userDS.FTBUser.UserIDColumn.ColumnName] == ID &&
                            (String)userRow[userDS.FTBUser.UserTypeColumn.ColumnName] != UserType.DeletedGroup.ToString() &&
                            (String)userRow[userDS.FTBUser.UserTypeColumn.ColumnName] != UserType.DeletedUser.ToString() && 
                            (String)userRow[userDS.FTBUser.UserTypeColumn.ColumnName] != UserType.User.ToString())
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    //Display errors.
                    foreach (DataRow userRow in userTableDS.Tables[0].Rows)
                    {
                        if (userRow.HasErrors == true)
                            LogManager.LogError(userRow.RowError);
                    }
                }
            }
            return false;
        }

        #region user Information
        public DataSet GetUserAndGroupNames()
        {
            UserDS typedDS = new UserDS();

            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DescriptionColumn,
                    typedDS.FTBUser.EMailColumn};
            // Three UserType conditions OR'd together, paired with whereValues by index: User,
            // Group and FortisGroup.
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserTypeColumn,
                    typedDS.FTBUser.UserTypeColumn};
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.User.ToString()), FormatLiteral(UserType.Group.ToString()), 
                    FormatLiteral(UserType.FortisGroup.ToString())};
            string orderByClauseString = typedDS.FTBUser.UserTypeColumn.ColumnName + ", " +
                    typedDS.FTBUser.DistinguishedNameColumn.ColumnName;

            DataSet retUserDS = GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, userTableWhereColumns, whereValues, null, orderByClauseString,
                false, Logical.Or);

            return retUserDS;
        }

        public DataSet GetACLUserAndGroupNames()
        {
            UserDS typedDS = new UserDS();

            DataSet retDataSet = new DataSet("UserGroupNames");
            // A narrower projection of only ID, type and name, which the ACL listing needs.
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn};
            DataColumn[] userTableWhereColumns = new DataColumn[] {
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserTypeColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.UserTypeColumn};
            // Each value pairs with the where column at the same index.
            string[] whereValues = new string[] {
                    FormatLiteral(UserType.User.ToString()), FormatLiteral(UserType.System.ToString()),
                    FormatLiteral(UserType.Group.ToString()),FormatLiteral(UserType.FortisGroup.ToString())};
            string orderByClauseString = typedDS.FTBUser.UserTypeColumn.ColumnName + ", " +
                    typedDS.FTBUser.DistinguishedNameColumn.ColumnName;

            DataSet retUserDS = GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, userTableWhereColumns, whereValues,null, orderByClauseString,
                false, Logical.Or);

            return retUserDS;
        }

        /// <summary>
        /// Selects rows of the single given type, ordered by name alone.
        /// </summary>
        public DataSet GetUserGroupNames(UserType nameType)
        {
            UserDS typedDS = new UserDS();
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DescriptionColumn,
                    typedDS.FTBUser.EMailColumn};
            string orderByClauseString = typedDS.FTBUser.DistinguishedNameColumn.ColumnName;

            DataSet retUserDS = GetRecords(typedDS.FTBUser, typedDS.FTBUser.TableName, userTableSourceColumns,
                new DataColumn[] { typedDS.FTBUser.UserTypeColumn }, new string[] {
                    FormatLiteral(nameType.ToString())}, null, orderByClauseString, false);

            return retUserDS;
        }

        /// <summary>
        /// Get all the users and groups that have access to a particular database.
        /// </summary>
        /// <param name="dbUserID">ID of database user group.</param>
        /// <param name="dbAdminID">ID of database admin user group.</param>
        /// <returns>The datatable of users and groups.</returns>
        internal DataSet GetDatabaseUserAndGroupNames(Guid dbUserID, Guid dbAdminID)
        {
            UserDS typedDS = new UserDS();

            DataSet retDataSet = new DataSet("UserGroupNames");
            DataColumn[] userTableSourceColumns = new DataColumn[] {
                    typedDS.FTBUser.UserIDColumn, typedDS.FTBUser.DomainUserNameColumn,
                    typedDS.FTBUser.UserTypeColumn, typedDS.FTBUser.DistinguishedNameColumn,
                    typedDS.FTBUser.FriendlyNameColumn, typedDS.FTBUser.DescriptionColumn,
                    typedDS.FTBUser.EMailColumn };
            // Hand-built filter: the rows whose UserID is returned by ffn_DatabaseAccessList for
            // the two IDs, plus the two group rows themselves, which are listed even when the
            // function returns none. Both IDs go through FormatLiteral.
            string whereClauseString = " WHERE " + FormatColumnname(typedDS.FTBUser.UserIDColumn.ColumnName) + " IN " +
                    "(SELECT * FROM ffn_DatabaseAccessList("+
                    FormatLiteral(dbUserID)+","+FormatLiteral(dbAdminID)+")) OR (" + 
                    FormatColumnname(typedDS.FTBUser.UserIDColumn.ColumnName) + " = " + 
                    FormatLiteral(dbAdminID) + " OR " + FormatColumnname(typedDS.FTBUser.UserIDColumn.ColumnName) +
                    " = " + FormatLiteral(dbUserID) + ")"; 

            // The where column and value arrays are null, so whereClauseString is the whole filter
            // and the Logical.Or argument joins nothing.
            DataSet retUserDS = GetRecords(retDataSet, typedDS.FTBUser, typedDS.FTBUser.TableName,
                userTableSourceColumns, null, null, whereClauseString, typedDS.FTBUser.UserTypeColumn.ColumnName, 
                false, Logical.Or);

            return retUserDS;
        }
        #endregion
        #endregion
    }
}
