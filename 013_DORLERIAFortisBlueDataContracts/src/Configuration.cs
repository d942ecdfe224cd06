/*
 * Declares the request and response messages for user preferences, password change, feature
 * access, the user object, authentication, feature-access roles at system and database level, and
 * security policies. Operations come in pairs: a request deriving from RequestBase that carries
 * nothing, an identifier or an object, and a response deriving from RespondBase that carries the
 * result. Every response forwards its userInfo and resultInfo constructor arguments to RespondBase
 * and leaves its own fields null until they are assigned. Role create requests take
 * NewFaSystemRole or NewFaDatabaseRole, while role get, update and create responses carry a full
 * FaSystemRole or FaDatabaseRole. Only [DataMember] properties are serialized, under their
 * property names, and class names become contract names, so renaming either changes the wire
 * format.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Declares no members, so the request carries only what RequestBase holds.
    /// </summary>
    [DataContract]
    public class UserPreferencesGetRequest : RequestBase
    {
        public UserPreferencesGetRequest() : base() { }
    }

    /// <summary>
    /// The contract name comes from the class name, so the Respond suffix used here and in
    /// UserPreferencesSetRespond is part of the wire format; renaming it to Response would change
    /// the contract name that clients expect.
    /// </summary>
    [DataContract]
    public class UserPreferencesGetRespond : RespondBase
    {
        /// <summary>
        /// Stays null after any of the three constructors until the preferences are assigned.
        /// </summary>
        private UserPreferences userPreferences;

        public UserPreferencesGetRespond() : base() { }
        public UserPreferencesGetRespond(UserInfo userInfo) : base(userInfo) { }
        public UserPreferencesGetRespond(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public UserPreferences UserPreferences
        {
            get { return userPreferences; }
            set { userPreferences = value; }
        }
    }




    /// <summary>
    /// Both passwords are ordinary string data members, and either may be null if the sender leaves
    /// it unset.
    /// </summary>
    [DataContract]
    public class ChangePasswordRequest : RequestBase
    {
        private string oldPassword;
        private string newPassword;

        [DataMember]
        public string OldPassword
        {
            get { return oldPassword; }
            set { oldPassword = value; }
        }

        [DataMember]
        public string NewPassword
        {
            get { return newPassword; }
            set { newPassword = value; }
        }
    }


    /// <summary>
    /// Adds no members, so the outcome travels only through what RespondBase carries.
    /// </summary>
    [DataContract]
    public class ChangePasswordResponse : RespondBase
    {
        public ChangePasswordResponse() : base() { }
        public ChangePasswordResponse(UserInfo userInfo) : base(userInfo) { }
        public ChangePasswordResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }



    /// <summary>
    /// Declares no constructor, so only the implicit parameterless one exists, and the full
    /// UserPreferences object is sent as a single member.
    /// </summary>
    [DataContract]
    public class UserPreferencesSetRequest : RequestBase
    {
        private UserPreferences userPreferences;

        [DataMember]
        public UserPreferences UserPreferences
        {
            get { return userPreferences; }
            set { userPreferences = value; }
        }
    }

    /// <summary>
    /// Returns no preferences, unlike UserPreferencesGetRespond; any result comes through
    /// RespondBase.
    /// </summary>
    [DataContract]
    public class UserPreferencesSetRespond : RespondBase
    {
        public UserPreferencesSetRespond() : base() { }
        public UserPreferencesSetRespond(UserInfo userInfo) : base(userInfo) { }
        public UserPreferencesSetRespond(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }


    [DataContract]
    public class UserFeatureAccessGetRequest : RequestBase
    {
        public UserFeatureAccessGetRequest() : base() { }
    }

    [DataContract]
    public class UserFeatureAccessGetResponse : RespondBase
    {
        /// <summary>
        /// Returned under the member name UserFeatureAccess, so the field name userFA never appears
        /// on the wire.
        /// </summary>
        private UserEffectiveFeatureAccess userFA;

        public UserFeatureAccessGetResponse() : base() { }
        public UserFeatureAccessGetResponse(UserInfo userInfo) : base(userInfo) { }
        public UserFeatureAccessGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public UserEffectiveFeatureAccess UserFeatureAccess
        {
            get { return userFA; }
            set { userFA = value; }
        }
    }


    [DataContract]
    public class UserObjectGetRequest : RequestBase
    {
        public UserObjectGetRequest() : base() { }
    }

    /// <summary>
    /// The User object is returned under the member name UserObject and stays null until assigned.
    /// </summary>
    [DataContract]
    public class UserObjectGetResponse : RespondBase
    {
        private User userObj;

        public UserObjectGetResponse() : base() { }
        public UserObjectGetResponse(UserInfo userInfo) : base(userInfo) { }
        public UserObjectGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public User UserObject
        {
            get { return userObj; }
            set { userObj = value; }
        }
    }
    /// <summary>
    /// Adds nothing to RequestBase, and AuthenticateUserResponse adds nothing to RespondBase, so
    /// this pair exchanges only base request and response data.
    /// </summary>
    [DataContract]
    public class AuthenticateUserRequest : RequestBase
    {
        public AuthenticateUserRequest() : base() { }
    }
    [DataContract]
    public class AuthenticateUserResponse : RespondBase
    {
        public AuthenticateUserResponse() : base() { }
        public AuthenticateUserResponse(UserInfo userInfo) : base(userInfo) { }
        public AuthenticateUserResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }


    /// <summary>
    /// Identifies one role by a single RoleId, and nothing in this contract separates system roles
    /// from database roles.
    /// </summary>
    [DataContract]
    public class FARoleDeleteRequest : RequestBase
    {
        private Guid roleID;

        [DataMember]
        public Guid RoleId
        {
            get { return roleID; }
            set { roleID = value; }
        }
    }

    [DataContract]
    public class FARoleDeleteResponse : RespondBase
    {
        public FARoleDeleteResponse() : base() { }
        public FARoleDeleteResponse(UserInfo userInfo) : base(userInfo) { }
        public FARoleDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }


    [DataContract]
    public class SystemFARolesGetRequest : RequestBase
    {
        public SystemFARolesGetRequest() : base() { }
    }

    /// <summary>
    /// SystemRoles holds FaRole entries, the same element type that DatabaseFARolesGetResponse uses
    /// for DBRoles, so the two lists differ only by member name and contract.
    /// </summary>
    [DataContract]
    public class SystemFARolesGetResponse : RespondBase
    {
        private FaRole[] sysFA;

        public SystemFARolesGetResponse() : base() { }
        public SystemFARolesGetResponse(UserInfo userInfo) : base(userInfo) { }
        public SystemFARolesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaRole[] SystemRoles
        {
            get { return sysFA; }
            set { sysFA = value; }
        }
    }


    [DataContract]
    public class DatabaseFARolesGetRequest : RequestBase
    {
        public DatabaseFARolesGetRequest() : base() { }
    }

    [DataContract]
    public class DatabaseFARolesGetResponse : RespondBase
    {
        /// <summary>
        /// Stays null until assigned, so a receiver can get a null DBRoles rather than an empty
        /// array.
        /// </summary>
        private FaRole[] dbFA;
        public DatabaseFARolesGetResponse() : base() { }
        public DatabaseFARolesGetResponse(UserInfo userInfo) : base(userInfo) { } 
        public DatabaseFARolesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaRole[] DBRoles
        {
            get { return dbFA; }
            set { dbFA = value; }
        }
    }


    /// <summary>
    /// Has the same single RoleId member as DatabaseRoleGetRequest; the two differ only by contract
    /// name and by the role type their responses return.
    /// </summary>
    [DataContract]
    public class SystemRoleGetRequest : RequestBase
    {
        private Guid roleID;

        [DataMember]
        public Guid RoleId
        {
            get { return roleID; }
            set { roleID = value; }
        }
    }

    /// <summary>
    /// Returns the full FaSystemRole, while the role list responses return FaRole entries.
    /// </summary>
    [DataContract]
    public class SystemRoleGetResponse : RespondBase
    {
        private FaSystemRole sysRole;

        public SystemRoleGetResponse() : base() { }
        public SystemRoleGetResponse(UserInfo userInfo) : base(userInfo) { }
        public SystemRoleGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaSystemRole Role
        {
            get { return sysRole; }
            set { sysRole = value; }
        }
    }


    [DataContract]
    public class DatabaseRoleGetRequest : RequestBase
    {
        private Guid roleID;

        [DataMember]
        public Guid RoleId
        {
            get { return roleID; }
            set { roleID = value; }
        }
    }

    /// <summary>
    /// Returns FaDatabaseRole under the member name Role, the same name SystemRoleGetResponse uses
    /// for FaSystemRole.
    /// </summary>
    [DataContract]
    public class DatabaseRoleGetResponse : RespondBase
    {
        private FaDatabaseRole dbRole;

        public DatabaseRoleGetResponse() : base() { }
        public DatabaseRoleGetResponse(UserInfo userInfo) : base(userInfo) { }
        public DatabaseRoleGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaDatabaseRole Role
        {
            get { return dbRole; }
            set { dbRole = value; }
        }
    }


    /// <summary>
    /// Sends a complete FaSystemRole, and the matching response returns a FaSystemRole as well.
    /// </summary>
    [DataContract]
    public class SystemRoleUpdateRequest : RequestBase
    {
        private FaSystemRole sysRole;

        [DataMember]
        public FaSystemRole Role
        {
            get { return sysRole; }
            set { sysRole = value; }
        }
    }

    /// <summary>
    /// Returns a role of the same type the update request sent, and the constructors leave it null
    /// until it is assigned.
    /// </summary>
    [DataContract]
    public class SystemRoleUpdateResponse : RespondBase
    {
        private FaSystemRole sysRole;

        public SystemRoleUpdateResponse() : base() { }
        public SystemRoleUpdateResponse(UserInfo userInfo) : base(userInfo) { }
        public SystemRoleUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaSystemRole Role
        {
            get { return sysRole; }
            set { sysRole = value; }
        }
    }


    /// <summary>
    /// The database counterpart of SystemRoleUpdateRequest, using FaDatabaseRole in place of
    /// FaSystemRole.
    /// </summary>
    [DataContract]
    public class DatabaseRoleUpdateRequest : RequestBase
    {
        private FaDatabaseRole dbRole;

        [DataMember]
        public FaDatabaseRole Role
        {
            get { return dbRole; }
            set { dbRole = value; }
        }
    }

    [DataContract]
    public class DatabaseRoleUpdateResponse : RespondBase
    {
        private FaDatabaseRole dbRole;

        public DatabaseRoleUpdateResponse() : base() { }
        public DatabaseRoleUpdateResponse(UserInfo userInfo) : base(userInfo) { }
        public DatabaseRoleUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaDatabaseRole Role
        {
            get { return dbRole; }
            set { dbRole = value; }
        }
    }


    /// <summary>
    /// Takes NewFaSystemRole, while SystemRoleCreateResponse returns FaSystemRole, so role creation
    /// has different input and output types.
    /// </summary>
    [DataContract]
    public class SystemRoleCreateRequest : RequestBase
    {
        private NewFaSystemRole sysRole;

        [DataMember]
        public NewFaSystemRole Role
        {
            get { return sysRole; }
            set { sysRole = value; }
        }
    }

    [DataContract]
    public class SystemRoleCreateResponse : RespondBase
    {
        private FaSystemRole sysRole;

        public SystemRoleCreateResponse() : base() { }
        public SystemRoleCreateResponse(UserInfo userInfo) : base(userInfo) { }
        public SystemRoleCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaSystemRole Role
        {
            get { return sysRole; }
            set { sysRole = value; }
        }
    }


    [DataContract]
    public class DatabaseRoleCreateRequest : RequestBase
    {
        private NewFaDatabaseRole dbRole;

        [DataMember]
        public NewFaDatabaseRole Role
        {
            get { return dbRole; }
            set { dbRole = value; }
        }
    }

    [DataContract]
    public class DatabaseRoleCreateResponse : RespondBase
    {
        /// <summary>
        /// The field is named sysRole but holds an FaDatabaseRole, which is returned under the
        /// member name Role.
        /// </summary>
        private FaDatabaseRole sysRole;

        public DatabaseRoleCreateResponse() : base() { }
        public DatabaseRoleCreateResponse(UserInfo userInfo) : base(userInfo) { }
        public DatabaseRoleCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public FaDatabaseRole Role
        {
            get { return sysRole; }
            set { sysRole = value; }
        }
    }



    [DataContract]
    public class SecurityPoliciesGetRequest : RequestBase
    {
        public SecurityPoliciesGetRequest() : base() { }
    }

    [DataContract]
    public class SecurityPoliciesGetResponse : RespondBase
    {
        /// <summary>
        /// Stays null until assigned, and the getter hands out this array itself rather than a
        /// copy.
        /// </summary>
        private SecurityPolicy[] policies;

        public SecurityPoliciesGetResponse() : base() { }
        public SecurityPoliciesGetResponse(UserInfo userInfo) : base(userInfo) { }
        public SecurityPoliciesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public SecurityPolicy[] Policies
        {
            get { return policies; }
            set { policies = value; }
        }
    }
}
