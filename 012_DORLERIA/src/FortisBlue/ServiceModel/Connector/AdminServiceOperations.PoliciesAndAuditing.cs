/*
 * Admin service calls for database folder trees, groups and users, security policies, reason code
 * lists and audit settings. Each public method builds an NOAL session from the request's UserInfo,
 * calls one or more session methods, and wraps the server objects in data contract types. It then
 * fills the response with result code "0" and "Success", and returns the caller's UserInfo with
 * the session's token and an emptied password. No method catches exceptions, so any failure in a
 * session call or conversion reaches the caller instead of a non-zero result code. Policy create
 * and update both save through SetSecurityPolicy and then read the policy back by the returned ID.
 */
using System;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Util;
using System.Linq;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class AdminServiceOperations
    {
        /// <summary>
        /// Builds one DatabaseInfo per server database with its folders and types, and puts an
        /// "Inboxes" entry first when GetInboxList returns a list. It then drops every entry whose
        /// Folders is still null. For example, with 3 databases and a non-null inbox list,
        /// allDatabaseInfo has 4 slots, the inbox entry takes slot 0 and database i goes to slot i
        /// + 1.
        /// </summary>
        public DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetList(DatabaseFolderTreeAdminGetListRequest request)
        {
            DatabaseFolderTreeAdminGetListResponse response = new DatabaseFolderTreeAdminGetListResponse();
            ResultInfo result = new ResultInfo();
            // The admin session is used only for the token returned at the end. All data reads in
            // this method go through the session built with NOAL(false).
            NOAL adminSession = new NOAL(request.UserInfo, null);
            NOAL regularOALSession = new NOAL(false);
            DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo[] dbs = regularOALSession.GetDatabases();
            DatabaseInfo[] allDatabaseInfo;

            //Add the Inboxes storage
            var startIndex = 0;
            Guid inboxStorageID;
            // A null list means no inbox entry is added and startIndex stays 0. An empty list
            // still adds the entry.
            var inboxes = regularOALSession.GetInboxList(out inboxStorageID);
            if (inboxes != null)
            {
                var databaseInfo = new DatabaseInfo(inboxStorageID, "Inboxes", "Inboxes", 1, 0);
                // One root folder with ID Guid.Empty holds the inbox folders, and it gets children
                // only when there is at least one inbox. Folders is always set on this entry, so
                // the filter below keeps it even when there are no inboxes.
                Folder[] rootFolders = new Folder[1];
                rootFolders[0] = new Folder();
                rootFolders[0].ID = Guid.Empty;
                rootFolders[0].Name = "Inboxes";
                if (inboxes.Length > 0)
                {
                    Folder[] folders = new Folder[inboxes.Length];

                    for (int i = 0; i < inboxes.Length; i++)
                    {
                        var f = new Folder(inboxes[i]);
                        folders[i] = f;
                    }
                    rootFolders[0].Folders = folders;
                }
                databaseInfo.Folders = rootFolders;
                
                // The result's Length is read directly, so a null type list from GetAllTypes
                // throws here. The same holds for the database loop below.
                var inboxTypes = regularOALSession.GetAllTypes(inboxStorageID);
                
                var types = new TypeInfo[inboxTypes.Length];
            
                for (var j = 0; j < inboxTypes.Length; j++)
                {
                    var t = new TypeInfo(inboxTypes[j]);
                    types[j] = t;
                }
                databaseInfo.TypeInfos = types;

                // One extra slot at index 0 holds the inbox entry, which is why database entries
                // are written at i + startIndex.
                allDatabaseInfo = new DatabaseInfo[dbs.Length + 1];
                allDatabaseInfo[0] = databaseInfo;
                startIndex = 1;
            }
            else
            {
                allDatabaseInfo = new DatabaseInfo[dbs.Length];
            }

            //Populate the folder information for each database.
            if (allDatabaseInfo.Length > startIndex)
            {
                for (int i = 0; i < dbs.Length; i++)
                {
                    var serverDb = dbs[i];
                    var databaseInfo = new DatabaseInfo(serverDb);
                    var serverFolders = regularOALSession.GetFolderList(databaseInfo.ID, Guid.Empty);
                    // Sized 0 when the server returns null. The array is only attached when the
                    // checks below pass.
                    var folders = new Folder[serverFolders == null ? 0 : serverFolders.Length];
                    if (serverFolders != null && serverFolders.Length > 0)
                    {
                        // Folders is assigned only when the list is non-empty and its first folder
                        // has a non-empty ID. Otherwise this method leaves Folders as the
                        // constructor set it, and a null value removes the database in the filter
                        // below.
                        if (serverFolders[0].ID != Guid.Empty)
                        {
                            for (var j = 0; j < serverFolders.Length; j++)
                            {
                                var s = serverFolders[j];
                                var f = new Folder(s);
                                folders[j] = f;
                            }

                            databaseInfo.Folders = folders;
                        }
                    }

                    var serverTypes = regularOALSession.GetAllTypes(databaseInfo.ID);
                    var types = new TypeInfo[serverTypes.Length];

                    for (var j = 0; j < serverTypes.Length; j++)
                    {
                        var t = new TypeInfo(serverTypes[j]);
                        types[j] = t;
                    }
                    databaseInfo.TypeInfos = types;
                    databaseInfo.DbType = 1;  //Will need to adjust this if other database types are added.

                    // The offset keeps slot 0 free for the inbox entry when there is one.
                    allDatabaseInfo[i + startIndex] = databaseInfo;
                }
            }

            // Compaction takes two passes: count the entries with non-null Folders, then copy them
            // in order. For example, 4 entries where slots 1 and 3 have null Folders give a
            // 2-element array holding slots 0 and 2.
            var notEmptyCount = 0;
            
            for (var i = 0; i < allDatabaseInfo.Length; i++)
            {
                if (allDatabaseInfo[i].Folders != null)
                {
                    notEmptyCount++;
                }
            }
            
            // When no entry has folders, Databases is returned as null, not as an empty array.
            DatabaseInfo[] compressedDatabaseInfos = null; //now remove the empty ones
            if (notEmptyCount > 0)
            {
                compressedDatabaseInfos = new DatabaseInfo[notEmptyCount];
                var dbInfoIndex = 0;
                for (int i = 0; i < allDatabaseInfo.Length; i++)
                {
                    if (allDatabaseInfo[i].Folders != null)
                    {
                        compressedDatabaseInfos[dbInfoIndex] = new DatabaseInfo();
                        compressedDatabaseInfos[dbInfoIndex] = allDatabaseInfo[i];
                        dbInfoIndex++;
                    }
                }
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = request.UserInfo;
            // The caller's UserInfo is sent back with the admin session's token, and its password
            // is blanked so it is not echoed in the response.
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            
            response.Databases = compressedDatabaseInfos;
            
            return response;
        }

        /// <summary>
        /// Returns only the entries whose Type equals "Group", compared with case-sensitive ordinal
        /// string equality, sorted by Name. For example, entries (User "x", Group "b", Group "a")
        /// give [a, b].
        /// </summary>
        public GroupsGetResponse GroupsGet(GroupsGetRequest request)
        {
            GroupsGetResponse response = new GroupsGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            // A null result makes the LINQ Where call throw ArgumentNullException.
            var serverGroups = adminSession.GetUserAndGroupNames();

            var groups = serverGroups.Where(user => user.Type == "Group").OrderBy(user => user.Name).Select(user => new User(user)).ToArray();

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.Groups = groups;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Looks up the groups of the user given by request.UserID.
        /// </summary>
        public GroupNamesOfUserGetResponse GroupNamesOfUserGet(GroupNamesOfUserGetRequest request)
        {
            GroupNamesOfUserGetResponse response = new GroupNamesOfUserGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            var serverGroups = adminSession.GroupNamesOfUserGet(request.UserID);

            User[] groups;
            
            // A null or empty server result becomes an empty array, so Groups is never null in
            // this response.
            if (serverGroups != null && serverGroups.Length > 0)
            {
                groups = new User[serverGroups.Length];
                var index = 0;
                foreach (var u in serverGroups)
                {
                    groups[index] = new User(u);
                    index += 1;
                }
            }
            else
            {
                groups = new User[0];
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.Groups = groups;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Unlike GroupsGet, nothing is filtered or sorted: users and groups come back together in
        /// server order. A null server result throws when its Length is read.
        /// </summary>
        public GroupsAndUsersGetResponse GroupsAndUsersGet(GroupsAndUsersGetRequest request)
        {
            GroupsAndUsersGetResponse response = new GroupsAndUsersGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            var serverGroups = adminSession.GetUserAndGroupNames();

            var groups = new DORLERIA.FortisBlue.DataContracts.User[serverGroups.Length];

            var index = 0;
            foreach (var u in serverGroups)
            {
                groups[index] = new DORLERIA.FortisBlue.DataContracts.User(u);
                index += 1;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.GroupsAndUsers = groups;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Fetches one policy by request.SecurityPolicyID and wraps it in a SecurityPolicy
        /// contract.
        /// </summary>
        public SecurityPolicyGetResponse SecurityPolicyGet(SecurityPolicyGetRequest request)
        {
            SecurityPolicyGetResponse response = new SecurityPolicyGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            var serverPolicy = adminSession.GetSecurityPolicy(request.SecurityPolicyID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            response.Policy = new SecurityPolicy(serverPolicy);
            
            return response;
        }

        /// <summary>
        /// Converts the contract policy to the server form, saves it with SetSecurityPolicy, then
        /// reads it back by the ID that call returns. The response therefore shows the policy as
        /// stored, not as sent.
        /// </summary>
        public SecurityPolicyCreateResponse SecurityPolicyCreate(SecurityPolicyCreateRequest request)
        {
            SecurityPolicyCreateResponse response = new SecurityPolicyCreateResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            //Convert to OALSecurityPolicy
            var serverPolicy = convertToOALSecurityPolicy(request.Policy);

            //Create the policy.
            var newID = adminSession.SetSecurityPolicy(serverPolicy);

            //Retrieve the security policy
            serverPolicy = adminSession.GetSecurityPolicy(newID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            response.Policy = new SecurityPolicy(serverPolicy);

            return response;
        }

        /// <summary>
        /// Runs the same convert, save and re-read steps as SecurityPolicyCreate with the same
        /// SetSecurityPolicy call. Nothing in this method tells an update apart from a create.
        /// </summary>
        public SecurityPolicyUpdateResponse SecurityPolicyUpdate(SecurityPolicyUpdateRequest request)
        {
            SecurityPolicyUpdateResponse response = new SecurityPolicyUpdateResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            //Convert to OALSecurityPolicy
            var serverPolicy = convertToOALSecurityPolicy(request.Policy);

            //Save the policy.
            var newID = adminSession.SetSecurityPolicy(serverPolicy);

            //Retrieve the security policy
            serverPolicy = adminSession.GetSecurityPolicy(newID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            response.Policy = new SecurityPolicy(serverPolicy);

            return response;
        }

        /// <summary>
        /// Success is reported once DeleteSecurityPolicy returns without throwing, and the response
        /// carries no policy.
        /// </summary>
        public SecurityPolicyDeleteResponse SecurityPolicyDelete(SecurityPolicyDeleteRequest request)
        {
            SecurityPolicyDeleteResponse response = new SecurityPolicyDeleteResponse();
            ResultInfo result = new ResultInfo();
            
            NOAL adminSession = new NOAL(request.UserInfo, null);
            
            adminSession.DeleteSecurityPolicy(request.SecurityPolicyID);
                        
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// Called by Setup.aspx. The read/write session's type initializer does the work: with
        /// RefreshUsersOnStartup "Yes" in OAL.Settings it writes the product's groups and users
        /// into the system database and gives its database rows their default admin group, user
        /// group and server, then sets the key to "No". A failure reaches the page as an exception.
        /// </summary>
        public void SetupDatabasesForFirstUse()
        {
            // Unlike the other methods, this uses the parameterless constructor, so no caller
            // credentials are passed. The instance is not kept after construction.
            NOAL session = new NOAL();
        }

        /// <summary>
        /// Lists the policies, then fetches each one again by ID and converts that full record. N
        /// policies cost N + 1 session calls; for example, 5 policies make 6 calls. Output order
        /// follows GetSecurityPolicies.
        /// </summary>
        public SecurityPoliciesGetResponse SecurityPoliciesAdminGetList(SecurityPoliciesGetRequest request)
        {
            SecurityPoliciesGetResponse response = new SecurityPoliciesGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            var serverPolicies = adminSession.GetSecurityPolicies();
            
            var policies = new DORLERIA.FortisBlue.DataContracts.SecurityPolicy[serverPolicies.Length];

            int index = 0;
            // The array is sized from serverPolicies.Length, so a null list throws before this
            // loop.
            foreach (var serverPolicy in serverPolicies)
            {
                var policyInfo = adminSession.GetSecurityPolicy(serverPolicy.ID);
                policies[index] = new DORLERIA.FortisBlue.DataContracts.SecurityPolicy(policyInfo);
                index++;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Policies = policies;
            return response;
        }

        /// <summary>
        /// Each server list is converted directly. Unlike policies, lists are not fetched again one
        /// by one.
        /// </summary>
        public ReasonCodeListsGetResponse ReasonCodeListsGet(ReasonCodeListsGetRequest request)
        {
            ReasonCodeListsGetResponse response = new ReasonCodeListsGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new NOAL(request.UserInfo, null);

            var serverReasonCodeLists = adminSession.GetReasonCodeLists();

            var reasonCodeList = new DORLERIA.FortisBlue.DataContracts.AuditingReasonCodeList[serverReasonCodeLists.Length];

            int index = 0;
            foreach (var serverReasonCodeList in serverReasonCodeLists)
            {                
                reasonCodeList[index] = new DORLERIA.FortisBlue.DataContracts.AuditingReasonCodeList(serverReasonCodeList);
                index++;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.CodeLists = reasonCodeList;
            return response;
        }

        /// <summary>
        /// Reads the current auditing event settings and wraps them in the contract type.
        /// </summary>
        public AuditSettingsGetResponse AuditSettingsGet(AuditSettingsGetRequest request)
        {
            AuditSettingsGetResponse response = new AuditSettingsGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null);

            var settings = adminSession.GetAuditingSettings();

            var outSettings = new DORLERIA.FortisBlue.DataContracts.AuditingEventSettings(settings);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Settings = outSettings;
            return response;
        }

        /// <summary>
        /// Converts the contract settings to the server form and saves them. Unlike policy create,
        /// the stored settings are not read back into the response.
        /// </summary>
        public AuditSettingsUpdateResponse AuditSettingsUpdate(AuditSettingsUpdateRequest request)
        {
            AuditSettingsUpdateResponse response = new AuditSettingsUpdateResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null);

            var settings = ConvertToServerAuditSettings(request.Settings);

            adminSession.UpdateAuditSettings(settings);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// DaysToKeep is passed to ArchiveAuditRecords unchanged. This method checks no range, so
        /// zero or negative values reach the session as they are.
        /// </summary>
        public AuditRecordsArchiveResponse AuditRecordsArchive(AuditRecordsArchiveRequest request)
        {
            AuditRecordsArchiveResponse response = new AuditRecordsArchiveResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null);
            
            adminSession.ArchiveAuditRecords(request.DaysToKeep);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// Fetches a single reason code list by request.ListID and wraps it in the contract type.
        /// </summary>
        public ReasonCodeListGetResponse ReasonCodeListGet(ReasonCodeListGetRequest request)
        {
            ReasonCodeListGetResponse response = new ReasonCodeListGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL adminSession = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null);

            var serverReasonCodeList = adminSession.GetReasonCodeList(request.ListID);

            var reasonCodeList = new DORLERIA.FortisBlue.DataContracts.AuditingReasonCodeList(serverReasonCodeList);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = adminSession.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.CodeList = reasonCodeList;
            return response;
        }
    }
}
