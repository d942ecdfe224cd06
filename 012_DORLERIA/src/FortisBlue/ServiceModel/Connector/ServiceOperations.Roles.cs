/*
 * Serves the role and security-policy operations by turning each request into calls on an NOAL
 * object built from the caller's UserInfo, converting between the client DataContracts types and
 * the Server.DataContracts types. Read operations fetch server objects from NOAL and wrap each one
 * through the matching client type's constructor. Create and update operations copy the request's
 * role field by field, including nested database users and permissions, into a new server role,
 * pass it to SetDatabaseRole or SetSystemRole, and wrap the returned role with the Guid that call
 * reports. Every operation ends the same way: a ResultInfo of code "0" and "Success", and the
 * request's UserInfo returned with NOAL's Token and an empty Password. The two update operations
 * reject an empty role ID before doing any other work.
 */
using System;
using System.ServiceModel;

using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
	public partial class ServiceOperations
	{
		//-------------------- SECURITY --------------------

		/// <summary>
		/// Get system Fortis roles.
		/// </summary>
		/// <param name="request">SystemFARolesGetRequest instance containing user information and user authentication token</param>
		public SystemFARolesGetResponse SystemFARolesGet(SystemFARolesGetRequest request)
		{
			// Nothing here catches exceptions, so a failure in NOAL or in any conversion leaves
			// the method before the response is finished; ResultInfo is only ever filled with the
			// success values.
			SystemFARolesGetResponse response = new SystemFARolesGetResponse();
			ResultInfo result = new ResultInfo();

			// NOAL is built per call from the request's UserInfo, and its Token is read back at
			// the end to refresh the caller's authentication token.
			NOAL serviceOperations = new NOAL(request.UserInfo);
			DORLERIA.FortisBlue.Server.DataContracts.FaRole[] systemRoles = serviceOperations.GetSystemRoles();
			// The client array is sized to the server array's length, so the counter below runs
			// from 0 to Length-1; with three roles it fills indices 0, 1 and 2. An empty result
			// gives an empty array, not null.
			DORLERIA.FortisBlue.DataContracts.FaRole[] dcSystemRoles = new DORLERIA.FortisBlue.DataContracts.FaRole[systemRoles.Length];
            int i = 0;
			foreach (DORLERIA.FortisBlue.Server.DataContracts.FaRole role in systemRoles)
            {
                // Each server role is converted through the client FaRole constructor; the counter
                // advances in step with foreach order, so output order matches NOAL's order.
                dcSystemRoles[i] = new DORLERIA.FortisBlue.DataContracts.FaRole(role);
                ++i;
            }

            // These three success values are set unconditionally once the NOAL call and
            // conversions have returned.
            result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;
			// The response's UserInfo comes from the request, so the token set here is NOAL's
			// current Token rather than the one the caller sent.
			response.UserInfo.AuthenticationToken = serviceOperations.Token;
			// Password is emptied so the credential sent in the request is not echoed back in the
			// response.
			response.UserInfo.Password = "";

			response.ResultInfo = result;
			response.SystemRoles = dcSystemRoles;

			return response;
		}

		/// <summary>
		/// Get database Fortis roles.
		/// </summary>
		/// <param name="request">DatabaseFARolesGetRequest containing user information and user authentication token</param>
		public DatabaseFARolesGetResponse DatabaseFARolesGet(DatabaseFARolesGetRequest request)
		{
			// Same flow as SystemFARolesGet, but over GetDatabaseRoles and storing the result in
			// DBRoles.
			DatabaseFARolesGetResponse response = new DatabaseFARolesGetResponse();
			ResultInfo result = new ResultInfo();

			NOAL serviceOperations = new NOAL(request.UserInfo);
			DORLERIA.FortisBlue.Server.DataContracts.FaRole[] databaseRoles = serviceOperations.GetDatabaseRoles();
            DORLERIA.FortisBlue.DataContracts.FaRole[] dcDatabaseRoles = new DORLERIA.FortisBlue.DataContracts.FaRole[databaseRoles.Length];
            int i = 0;
			// Index i tracks the foreach position so each converted role lands at the same index
			// as its source.
			foreach (DORLERIA.FortisBlue.Server.DataContracts.FaRole role in databaseRoles)
            {
                dcDatabaseRoles[i] = new DORLERIA.FortisBlue.DataContracts.FaRole(role);
                ++i;
            }

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;
			response.UserInfo.AuthenticationToken = serviceOperations.Token;
			response.UserInfo.Password = "";

			response.ResultInfo = result;
			response.DBRoles = dcDatabaseRoles;

			return response;
		}

		/// <summary>
		/// Get a system Fortis role.
		/// </summary>
		/// <param name="request">SystemRoleGetRequest containing roleId, user information and user authentication token</param>
		public SystemRoleGetResponse SystemRoleGet(SystemRoleGetRequest request)
		{
			// Fetches one system role by request.RoleId and returns it as a client FaSystemRole;
			// what happens for an unknown ID depends on GetSystemRole and the FaSystemRole
			// constructor.
			SystemRoleGetResponse response = new SystemRoleGetResponse();
			ResultInfo result = new ResultInfo();

			NOAL serviceOperations = new NOAL(request.UserInfo);
			// The server role is passed straight to the client constructor, with no check on what
			// GetSystemRole returns.
			DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole systemRole = serviceOperations.GetSystemRole(request.RoleId);
			DORLERIA.FortisBlue.DataContracts.FaSystemRole dcSystemRole = new DORLERIA.FortisBlue.DataContracts.FaSystemRole(systemRole);

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;
			response.UserInfo.AuthenticationToken = serviceOperations.Token;
			response.UserInfo.Password = "";

			response.ResultInfo = result;
			response.Role = dcSystemRole;

			return response;
		}

		/// <summary>
		/// Get a database Fortis role.
		/// </summary>
		/// <param name="request">DatabaseRoleGetRequest containing roleId, user information and user authentication token</param>
		public DatabaseRoleGetResponse DatabaseRoleGet(DatabaseRoleGetRequest request)
		{
			// Database counterpart of SystemRoleGet: one role by RoleId, converted to a client
			// FaDatabaseRole.
			DatabaseRoleGetResponse response = new DatabaseRoleGetResponse();
			ResultInfo result = new ResultInfo();

			NOAL serviceOperations = new NOAL(request.UserInfo);
			DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole databaseRole = serviceOperations.GetDatabaseRole(request.RoleId);
			DORLERIA.FortisBlue.DataContracts.FaDatabaseRole dcDatabaseRole = new DORLERIA.FortisBlue.DataContracts.FaDatabaseRole(databaseRole);

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;
			response.UserInfo.AuthenticationToken = serviceOperations.Token;
			response.UserInfo.Password = "";

			response.ResultInfo = result;
			response.Role = dcDatabaseRole;

			return response;
		}


		/// <summary>
		/// Update a database Fortis role.
		/// </summary>
		/// <param name="request">DatabaseRoleUpdateRequest containing user information, user authentication token, database id, database name, and update information</param>
        /// <exception cref="DORLERIA.Fortis.PrivirexSafeArgumentException"></exception>
		public DatabaseRoleUpdateResponse DatabaseRoleUpdate(DatabaseRoleUpdateRequest request)
		{
            // An update must name an existing role, so Guid.Empty is refused here, before any
            // copying or NOAL construction; no NOAL call is made for such a request.
            if (request.Role.ID == Guid.Empty)
            {
                ResourceMgr.GetInstance().GetText("NullGuidRoleUpdate");
                // The exception carries a fixed English message.
                throw new Fortis.PrivirexSafeArgumentException("Empty Guid not allowed for Role update operations.");
            }

			DatabaseRoleUpdateResponse response = new DatabaseRoleUpdateResponse();
			ResultInfo result = new ResultInfo();

			// The server role is built by hand rather than through a constructor, so every field
			// the backend needs must be copied below; a field added to the contract is dropped
			// unless it is copied here too.
			DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole serverRole = new DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole();

			serverRole.ID = request.Role.ID;
			serverRole.Name = request.Role.Name;
			// Timestamp is carried over from the request, unlike in DatabaseRoleCreate, which
			// never sets it.
			serverRole.Timestamp = request.Role.Timestamp;
			serverRole.Description = request.Role.Description;

			// Reading Length means a null DBUsers array, or a null Users array below, throws
			// NullReferenceException before NOAL is reached.
			serverRole.DBUsers = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseUsers[request.Role.DBUsers.Length];

			int count = 0;
			foreach (DORLERIA.FortisBlue.DataContracts.DatabaseUsers dbUsers in request.Role.DBUsers)
			{
				// Each database entry gets a fresh server DatabaseUsers, so the server role holds
				// no references to the request's objects at this level.
				serverRole.DBUsers[count] = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseUsers();
				serverRole.DBUsers[count].DBID = dbUsers.DBID;
                serverRole.DBUsers[count].DBName = dbUsers.DBName;

				serverRole.DBUsers[count].Users = new DORLERIA.FortisBlue.Server.DataContracts.User[dbUsers.Users.Length];

				// subCount restarts at zero for every database entry, because each entry owns its
				// own Users array; two databases with 2 and 3 users fill indices 0-1 and then 0-2.
				int subCount = 0;

				foreach (DORLERIA.FortisBlue.DataContracts.User user in dbUsers.Users)
				{
					serverRole.DBUsers[count].Users[subCount] = new DORLERIA.FortisBlue.Server.DataContracts.User();
					serverRole.DBUsers[count].Users[subCount].ID = user.ID;
					serverRole.DBUsers[count].Users[subCount].Name = user.Name;
					serverRole.DBUsers[count].Users[subCount].Type = user.Type;

					subCount++;
				}

				count++;
			}

			// count is reused as the permissions index and must be reset, or the first permission
			// would be written at DBUsers.Length and overflow the array.
			count = 0;

			serverRole.FaPermissions = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission[request.Role.FaPermissions.Length];

			foreach (DORLERIA.FortisBlue.DataContracts.FaPermission permission in request.Role.FaPermissions)
			{
				serverRole.FaPermissions[count] = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission();

				// Allow and Deny are copied as separate values; nothing here reconciles a
				// permission that has both set.
				serverRole.FaPermissions[count].Allow = permission.Allow;
				serverRole.FaPermissions[count].Category = permission.Category;
				serverRole.FaPermissions[count].Deny = permission.Deny;
				serverRole.FaPermissions[count].DisplayCategory = permission.DisplayCategory;
				serverRole.FaPermissions[count].DisplayPermission = permission.DisplayPermission;
				serverRole.FaPermissions[count].Permission = permission.Permission;

				count++;
			}

			// NOAL is constructed only after all copying succeeds, so a malformed role fails
			// without touching the backend.
			NOAL serviceOperations = new NOAL(request.UserInfo);

			// SetDatabaseRole serves both update and create; the Guid it returns replaces
			// serverRole.ID so the returned role carries whatever ID the backend reports.
			Guid newRoleID = serviceOperations.SetDatabaseRole(serverRole);
			serverRole.ID = newRoleID;
            
            // The returned role is converted from the server role that was sent, with only its ID
            // updated, not re-read from the backend.
            DORLERIA.FortisBlue.DataContracts.FaDatabaseRole roleReturned = new DORLERIA.FortisBlue.DataContracts.FaDatabaseRole(serverRole);

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = serviceOperations.Token;
            response.UserInfo.Password = "";

			response.ResultInfo = result;
            response.Role = roleReturned;

            return response;
        }


		/// <summary>
		/// Create a database Fortis role.
		/// </summary>
		/// <param name="request">DatabaseRoleCreateRequest containing user information, user authentication token, and create information</param>
		public DatabaseRoleCreateResponse DatabaseRoleCreate(DatabaseRoleCreateRequest request)
		{
			// Unlike the update path there is no ID check and no ID or Timestamp copy; the server
			// role keeps whatever its constructor leaves for those, and the backend's returned
			// Guid becomes the role's ID.
			DatabaseRoleCreateResponse response = new DatabaseRoleCreateResponse();
			ResultInfo result = new ResultInfo();

			DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole serverRole = new DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole();

			serverRole.Name = request.Role.Name;
			serverRole.Description = request.Role.Description;

			// request.Role is cast to the client FaDatabaseRole to reach DBUsers; a request whose
			// Role is some other type throws InvalidCastException here.
			serverRole.DBUsers = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseUsers[((DORLERIA.FortisBlue.DataContracts.FaDatabaseRole)request.Role).DBUsers.Length];

			int count = 0;
			foreach (DORLERIA.FortisBlue.DataContracts.DatabaseUsers dbUsers in ((DORLERIA.FortisBlue.DataContracts.FaDatabaseRole)request.Role).DBUsers)
			{
				serverRole.DBUsers[count] = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseUsers();
				serverRole.DBUsers[count].DBID = dbUsers.DBID;
				serverRole.DBUsers[count].DBName = dbUsers.DBName;

                serverRole.DBUsers[count].Users = new DORLERIA.FortisBlue.Server.DataContracts.User[dbUsers.Users.Length];

				// Reset per database entry so each inner Users array is filled from index 0.
				int subCount = 0;

				foreach (DORLERIA.FortisBlue.DataContracts.User user in dbUsers.Users)
				{
                    serverRole.DBUsers[count].Users[subCount] = new DORLERIA.FortisBlue.Server.DataContracts.User();
					serverRole.DBUsers[count].Users[subCount].ID = user.ID;
					serverRole.DBUsers[count].Users[subCount].Name = user.Name;
					serverRole.DBUsers[count].Users[subCount].Type = user.Type;
					
					subCount++;
				}

				count++;
			}

			// Reset so the permissions array is filled from index 0 after the DBUsers loop has
			// advanced count.
			count = 0;

			// The same cast is repeated for FaPermissions; the permission copy matches the one in
			// DatabaseRoleUpdate.
			serverRole.FaPermissions = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission[((DORLERIA.FortisBlue.DataContracts.FaDatabaseRole)request.Role).FaPermissions.Length];

			foreach (DORLERIA.FortisBlue.DataContracts.FaPermission permission in ((DORLERIA.FortisBlue.DataContracts.FaDatabaseRole)request.Role).FaPermissions)
			{
				serverRole.FaPermissions[count] = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission();

				serverRole.FaPermissions[count].Allow = permission.Allow;
				serverRole.FaPermissions[count].Category = permission.Category;
				serverRole.FaPermissions[count].Deny = permission.Deny;
				serverRole.FaPermissions[count].DisplayCategory = permission.DisplayCategory;
				serverRole.FaPermissions[count].DisplayPermission = permission.DisplayPermission;
				serverRole.FaPermissions[count].Permission = permission.Permission;

				count++;
			}

			NOAL serviceOperations = new NOAL(request.UserInfo);

			// The create request is sent through the same SetDatabaseRole call as an update.
			Guid newRoleID = serviceOperations.SetDatabaseRole(serverRole);
			serverRole.ID = newRoleID;

            DORLERIA.FortisBlue.DataContracts.FaDatabaseRole roleReturned = new DORLERIA.FortisBlue.DataContracts.FaDatabaseRole(serverRole);

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = serviceOperations.Token;
            response.UserInfo.Password = "";

			response.ResultInfo = result;
            response.Role = roleReturned;

            return response;
        }

		/// <summary>
		/// Update a system Fortis role.
		/// </summary>
		/// <param name="request">SystemRoleUpdateRequest containing user information, user authentication token, and update information</param>
        /// <exception cref="DORLERIA.Fortis.PrivirexSafeArgumentException"></exception>
		public SystemRoleUpdateResponse SystemRoleUpdate(SystemRoleUpdateRequest request)
		{
            // Same empty-Guid guard as DatabaseRoleUpdate, applied before any mapping.
            if (request.Role.ID == Guid.Empty)
            {
                ResourceMgr.GetInstance().GetText("NullGuidRoleUpdate");
                throw new Fortis.PrivirexSafeArgumentException("Empty Guid not allowed for Role update operations.");
            }

			SystemRoleUpdateResponse response = new SystemRoleUpdateResponse();
			ResultInfo result = new ResultInfo();
			DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole serverRole = new DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole();

			serverRole.ID = request.Role.ID;
			serverRole.Name = request.Role.Name;
			// Timestamp is copied from the request for updates only; SystemRoleCreate never sets
			// it.
			serverRole.Timestamp = request.Role.Timestamp;
			serverRole.Description = request.Role.Description;

			// Declared early but only assigned after both copy loops, so NOAL is not constructed
			// if mapping throws.
			DORLERIA.FortisBlue.OAL.NOAL serviceOperations;
			
			int count = 0;

			// System roles carry permissions and a flat Users array instead of per-database user
			// groups.
			serverRole.FaPermissions = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission[request.Role.FaPermissions.Length];

			foreach (DORLERIA.FortisBlue.DataContracts.FaPermission permission in request.Role.FaPermissions)
			{
				serverRole.FaPermissions[count] = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission();

				serverRole.FaPermissions[count].Allow = permission.Allow;
				serverRole.FaPermissions[count].Category = permission.Category;
				serverRole.FaPermissions[count].Deny = permission.Deny;
				serverRole.FaPermissions[count].DisplayCategory = permission.DisplayCategory;
				serverRole.FaPermissions[count].DisplayPermission = permission.DisplayPermission;
				serverRole.FaPermissions[count].Permission = permission.Permission;

				count++;
			}

			// Reset so the Users array is indexed from zero after the permission loop.
			count = 0;

			// A null Users array throws NullReferenceException here, as does a null FaPermissions
			// above.
			serverRole.Users = new DORLERIA.FortisBlue.Server.DataContracts.User[request.Role.Users.Length];

			foreach (DORLERIA.FortisBlue.DataContracts.User user in request.Role.Users)
			{
				serverRole.Users[count] = new DORLERIA.FortisBlue.Server.DataContracts.User();
				serverRole.Users[count].Name = user.Name;
				serverRole.Users[count].ID = user.ID;
				serverRole.Users[count].Type = user.Type;

				count++;
			}
            serviceOperations = new NOAL(request.UserInfo);

			// SetSystemRole returns the role's Guid, which is written back before the client role
			// is built.
			Guid newRoleID = serviceOperations.SetSystemRole(serverRole);
			serverRole.ID = newRoleID;

            DORLERIA.FortisBlue.DataContracts.FaSystemRole roleReturned = new DORLERIA.FortisBlue.DataContracts.FaSystemRole(serverRole);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
			result.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = serviceOperations.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            response.Role = roleReturned;

            return response;
        }

		/// <summary>
		/// Delete a Fortis role.
		/// </summary>
		/// <param name="request">FARoleDeleteRequest containing roleId, user information and user authentication token</param>
		public FARoleDeleteResponse FARoleDelete(FARoleDeleteRequest request)
		{
			// Deletes by request.RoleId alone, with no system or database distinction; the
			// response carries only UserInfo and ResultInfo, no role.
			FARoleDeleteResponse response = new FARoleDeleteResponse();
			ResultInfo result = new ResultInfo();

			NOAL serviceOperations = new NOAL(request.UserInfo);
			serviceOperations.DeleteRole(request.RoleId);

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = serviceOperations.Token;
            response.UserInfo.Password = "";

			response.ResultInfo = result;

			return response;
		}

		/// <summary>
		/// Create a system Fortis role.
		/// </summary>
		/// <param name="request">SystemRoleCreateRequest containing user information, user authentication token, and create information</param>
		public SystemRoleCreateResponse SystemRoleCreate(SystemRoleCreateRequest request)
		{
			// Creates a system role: permissions and users are copied from request.Role cast to
			// the client FaSystemRole, then SetSystemRole supplies the new Guid.
			SystemRoleCreateResponse response = new SystemRoleCreateResponse();
			ResultInfo result = new ResultInfo();

			DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole serverRole = new DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole();
			int count = 0;

			// The cast throws InvalidCastException if request.Role is not a client FaSystemRole,
			// before anything is sent to NOAL.
			serverRole.FaPermissions = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission[((DORLERIA.FortisBlue.DataContracts.FaSystemRole)request.Role).FaPermissions.Length];

			foreach (DORLERIA.FortisBlue.DataContracts.FaPermission permission in ((DORLERIA.FortisBlue.DataContracts.FaSystemRole)request.Role).FaPermissions)
			{
				serverRole.FaPermissions[count] = new DORLERIA.FortisBlue.Server.DataContracts.FaPermission();

				serverRole.FaPermissions[count].Allow = permission.Allow;
				serverRole.FaPermissions[count].Category = permission.Category;
				serverRole.FaPermissions[count].Deny = permission.Deny;
				serverRole.FaPermissions[count].DisplayCategory = permission.DisplayCategory;
				serverRole.FaPermissions[count].DisplayPermission = permission.DisplayPermission;
				serverRole.FaPermissions[count].Permission = permission.Permission;

				count++;
			}
            serverRole.Name = request.Role.Name;
			serverRole.Description = request.Role.Description;
            
            // Reset so the Users copy below starts at index 0 rather than at the number of
            // permissions.
            count = 0;

            serverRole.Users = new DORLERIA.FortisBlue.Server.DataContracts.User[((DORLERIA.FortisBlue.DataContracts.FaSystemRole)request.Role).Users.Length];

            foreach (DORLERIA.FortisBlue.DataContracts.User user in ((DORLERIA.FortisBlue.DataContracts.FaSystemRole)request.Role).Users)
            {
                serverRole.Users[count] = new DORLERIA.FortisBlue.Server.DataContracts.User();
                serverRole.Users[count].Name = user.Name;
                serverRole.Users[count].ID = user.ID;
                serverRole.Users[count].Type = user.Type;

                count++;
            }

			NOAL serviceOperations = new NOAL(request.UserInfo);

			// The ID from SetSystemRole is the only ID the returned role gets, since none was
			// copied from the request.
			Guid newRoleID = serviceOperations.SetSystemRole(serverRole);
			serverRole.ID = newRoleID;

            DORLERIA.FortisBlue.DataContracts.FaSystemRole roleReturned = new DORLERIA.FortisBlue.DataContracts.FaSystemRole(serverRole);

			result.ResultCode = "0";
			result.ResultDetail = "Success";
			result.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = serviceOperations.Token;
            response.UserInfo.Password = "";

			response.ResultInfo = result;
            response.Role = roleReturned;

            return response;
		}

       /// <summary>
        /// Get security policies.
        /// </summary>
        /// <param name="request">SecurityPolicyGetRequest containing user info and user authentication token</param>
        public SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request)
        {
            SecurityPoliciesGetResponse response = new SecurityPoliciesGetResponse();
            ResultInfo result = new ResultInfo();
   
            NOAL serviceOperations = new NOAL(request.UserInfo);

            // The list call is used only for its IDs; each policy is then fetched again in full
            // below.
            DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy[] serverPolicies = serviceOperations.GetSecurityPolicies();
            DORLERIA.FortisBlue.DataContracts.SecurityPolicy[] dataContractPolicies = new DORLERIA.FortisBlue.DataContracts.SecurityPolicy[serverPolicies.Length];
            int i = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy curr in serverPolicies)
            {
                // One GetSecurityPolicy call per listed policy, so four policies cost one list
                // call plus four detail calls, and the response holds the detailed versions rather
                // than the list entries.
                DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy policy = serviceOperations.GetSecurityPolicy(curr.ID);
                dataContractPolicies[i] = new DORLERIA.FortisBlue.DataContracts.SecurityPolicy(policy);
                ++i;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";


            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
           // As in the other operations, the caller receives NOAL's current Token and an emptied
           // Password.
           response.UserInfo.AuthenticationToken = serviceOperations.Token;
           response.UserInfo.Password = "";

            response.ResultInfo = result;
            response.Policies = dataContractPolicies;

            return response;
        }
    }
}
