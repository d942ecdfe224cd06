using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region Delete Deleted Users

	/// <summary>
	/// This object is used to delete a permanently deleted user.
	/// </summary>
	[DataContract]
	public class UserDeleteRequest : RequestBase
	{
        /// <summary>
        /// Guid.Empty when not assigned. The request is still serializable in that state.
        /// </summary>
        Guid userID;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserDeleteRequest()
		{ }

        /// <summary>
        /// Id of the user you are trying to delete
        /// </summary>
        [DataMember]
        public Guid UserID
        {
            // Wire name "UserID", shared with the other user requests.
            get { return userID; }
            // No check on the value.
            set { userID = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the user delete request.
	/// </summary>
	[DataContract]
	public class UserDeleteResponse : RespondBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UserDeleteResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public UserDeleteResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public UserDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }   
	}

	#endregion

	#region UnDelete Users

	/// <summary>
	/// This object is used to undelete a permanently deleted user.
	/// </summary>
	[DataContract]
	public class UserUnDeleteRequest : RequestBase
	{
        /// <summary>
        /// Same shape as UserDeleteRequest. Only the class, and so the contract name, tells the
        /// service which action is wanted.
        /// </summary>
        Guid userID;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserUnDeleteRequest()
		{ }

        /// <summary>
        /// Id of the user you are trying to undelete
        /// </summary>
        [DataMember]
        public Guid UserID
        {
            // Guid.Empty unless set.
            get { return userID; }
            // Accepts any value, including Guid.Empty.
            set { userID = value; }
        }

	}

	/// <summary>
	/// This object is used as a response to the user undelete request.
	/// </summary>
	[DataContract]
	public class UserUnDeleteResponse : RespondBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UserUnDeleteResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public UserUnDeleteResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public UserUnDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }    
	}

	#endregion

	#region Deleted Users GetList

	/// <summary>
	/// This object is used to get a list of deleted users.
	/// </summary>
	[DataContract]
	public class DeletedUsersGetRequest : RequestBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DeletedUsersGetRequest() { }
	}

	/// <summary>
	/// This object is used as a response to the deleted users retrieve request.
	/// </summary>
	[DataContract]
	public class DeletedUsersGetResponse : RespondBase
	{
        /// <summary>
        /// An array of User. Null when the service did not assign it.
        /// </summary>
        User[] deletedUsers;

		/// <summary>
		/// Constructor
		/// </summary>
        public DeletedUsersGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DeletedUsersGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DeletedUsersGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// List of deleted users
        /// </summary>
        [DataMember]
        public User[] DeletedUsers
		{
			// Callers must tell null apart from an empty list.
			get	{ return deletedUsers; }
			// Required by the serializer.
			set	{ deletedUsers = value; }
		}
	}

	#endregion

	#region GetGroups

	/// <summary>
	/// This object is used to get a list of groups.
	/// </summary>
	[DataContract]
	public class GroupsGetRequest : RequestBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public GroupsGetRequest() { }
	}

	/// <summary>
	/// This object is used as a response to the groups retrieve request.
	/// </summary>
	[DataContract]
	public class GroupsGetResponse : RespondBase
	{
        /// <summary>
        /// Groups are carried as User objects, not as Group. Code reading this list works with the
        /// User type.
        /// </summary>
        User[] groups;

		/// <summary>
		/// Constructor
		/// </summary>
		public GroupsGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupsGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupsGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// List of groups
        /// </summary>
        [DataMember]
        public User[] Groups
		{
			// Null unless filled.
			get	{ return groups; }
			// Needed for deserialization.
			set	{ groups = value; }
		}
	}

	#endregion

	#region Get Group Names of a User

	/// <summary>
	/// This object is used to get group of a selected user
    /// </summary>
	[DataContract]
	public class GroupNamesOfUserGetRequest : RequestBase
	{
        /// <summary>
        /// Guid.Empty unless set.
        /// </summary>
        Guid userID;

		/// <summary>
		/// Constructor
		/// </summary>
		public GroupNamesOfUserGetRequest() { }

        /// <summary>
        /// User ID
        /// </summary>
        [DataMember]
        public Guid UserID
        {
            // Wire name "UserID".
            get { return userID; }
            // No validation is done.
            set { userID = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the group names of a user retrieve request.
	/// </summary>
	[DataContract]
	public class GroupNamesOfUserGetResponse : RespondBase
	{
        /// <summary>
        /// Despite the class name, this carries full User objects rather than plain name strings.
        /// </summary>
        User[] groups;

		/// <summary>
		/// Constructor
		/// </summary>
		public GroupNamesOfUserGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupNamesOfUserGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupNamesOfUserGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// List of Groups
        /// </summary>
        [DataMember]
        public User[] Groups
		{
			// Null when the service returned nothing.
			get	{ return groups; }
			// Used by the serializer.
			set	{ groups = value; }
		}
	}

	#endregion

	#region Get Group

	/// <summary>
	/// This object is used to get a group.
	/// </summary>
	[DataContract]
	public class GroupGetRequest : RequestBase
	{
        /// <summary>
        /// Guid.Empty unless set.
        /// </summary>
        Guid groupID;

		/// <summary>
		/// Constructor
		/// </summary>
        public GroupGetRequest() { }

        /// <summary>
        /// Group ID
        /// </summary>
        [DataMember]
        public Guid GroupID
        {
            // Wire name "GroupID", the same as in GroupDeleteRequest.
            get { return groupID; }
            // Accepts any Guid.
            set { groupID = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the Group retrieve request.
	/// </summary>
	[DataContract]
	public class GroupGetResponse : RespondBase
	{
		/// <summary>
		/// This single-group reply uses the Group type, while the list replies carry groups as
		/// User.
		/// </summary>
		Group group;

		/// <summary>
		/// Constructor
		/// </summary>
		public GroupGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }    
    
        /// <summary>
        /// Requested Group
        /// </summary>
        [DataMember]
		public Group Group
		{
            // Null when no group was returned.
            get { return group; }
            // Written by the serializer.
            set { group = value; }
		}
	}

    #endregion

    #region Delete Group

	/// <summary>
	/// This object is used to send a request to delete an existing group from the database.
	/// </summary>
	[DataContract]
	public class GroupDeleteRequest : RequestBase
	{
		/// <summary>
		/// Guid.Empty unless set.
		/// </summary>
		Guid groupID;

		/// <summary>
		/// Constructor
		/// </summary>
		public GroupDeleteRequest() { }

		/// <summary>
		/// ID of the group to delete.
		/// </summary>
		[DataMember]
		public Guid GroupID
		{
			// The same ID as in GroupGetRequest can be passed here.
			get	{ return groupID; }
			// No local checks are made.
			set	{ groupID = value; }
		}
	}

	/// <summary>
	/// This object is used as a response to the Group delete request.
	/// </summary>
	[DataContract]
	public class GroupDeleteResponse : RespondBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public GroupDeleteResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupDeleteResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }      
	}
	#endregion Delete Group

	#region GetGroupsAndUsers

	/// <summary>
	/// This object is used to get a list of groups and users.
	/// </summary>
	[DataContract]
	public class GroupsAndUsersGetRequest : RequestBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public GroupsAndUsersGetRequest() { }
	}

	/// <summary>
	/// This object is used as a response to the GroupsAndUsers retrieve request.
	/// </summary>
	[DataContract]
	public class GroupsAndUsersGetResponse : RespondBase
	{
        /// <summary>
        /// Groups and users are returned together in one User array. Nothing in this type marks
        /// which entries are groups.
        /// </summary>
        User[] groupsandusers;

        /// <summary>
		/// Constructor
		/// </summary>
        public GroupsAndUsersGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupsAndUsersGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupsAndUsersGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// List of groups and users
        /// </summary>
        [DataMember]
        public User[] GroupsAndUsers
		{
            // Null unless the service assigns the list.
            get { return groupsandusers; }
            // Required for deserialization.
            set { groupsandusers = value; }
		}
	}

	#endregion

	#region Create Users
	/// <summary>
	/// This object is used to send a request to create a new user or groups in the database.
	/// </summary>
	[DataContract]
	public class UserCreateRequest : RequestBase
	{
		/// <summary>
		/// Typed as User even though the doc says users or groups. Groups also have their own
		/// GroupCreateRequest, which carries a Group.
		/// </summary>
		User newUser;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserCreateRequest() { }

        /// <summary>
        /// User or Group to add.
        /// </summary>
        [DataMember]
        public User NewUser
        {
            // Null is accepted locally.
            get { return newUser; }
            // Stores the reference without copying it.
            set { newUser = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the user create request.
	/// </summary>
	[DataContract]
	public class UserCreateResponse : RespondBase
	{
		/// <summary>
		/// The user as created by the service, which may include values the client did not send.
		/// </summary>
		User newUser;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserCreateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public UserCreateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public UserCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }   
    
        /// <summary>
        /// New User created
        /// </summary>
        [DataMember]
        public User NewUser
        {
            // Null when creation failed. Check the result first.
            get { return newUser; }
            // Used by the serializer.
            set { newUser = value; }
        }
    }

	#endregion

	#region Update Users
	/// <summary>
	/// This object is used to send a request to update users in the database.
	/// </summary>
	[DataContract]
	public class UserUpdateRequest : RequestBase
	{
        /// <summary>
        /// The member is named NewUser here too, so the create and update requests have the same
        /// wire shape.
        /// </summary>
        User newUser;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserUpdateRequest() { }

        /// <summary>
        /// New User data to update
        /// </summary>
        [DataMember]
        public User NewUser
        {
            // Null is allowed here.
            get { return newUser; }
            // Stores the reference as given.
            set { newUser = value; }
        }  
	}

	/// <summary>
	/// This object is used as a response to the user update request.
	/// </summary>
	[DataContract]
	public class UserUpdateResponse : RespondBase
	{
        /// <summary>
        /// The user after the update, as returned by the service.
        /// </summary>
        User newUser;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserUpdateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public UserUpdateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public UserUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// Upated User
        /// </summary>
        [DataMember]
        public User NewUser
		{
            // Null unless the service fills it.
            get { return newUser; }
            // Written by the serializer.
            set { newUser = value; }
		}
	}

	#endregion

	#region Get User
	/// <summary>
	/// This object is used to send a request to get a user
	/// </summary>
	[DataContract]
	public class UserGetRequest : RequestBase
	{
		/// <summary>
		/// Both a name and an ID are sent every time. The name is null and the ID is Guid.Empty
		/// when either is left unset.
		/// </summary>
		string userName;
        /// <summary>
        /// Serialized even when unset, as Guid.Empty.
        /// </summary>
        Guid userID;

		/// <summary>
		/// Constructor
		/// </summary>
        public UserGetRequest() { }

        /// <summary>
        /// User name
        /// </summary>
        [DataMember]
        public string UserName
        {
            // Wire name "UserName".
            get { return userName; }
            // Null is allowed here.
            set { userName = value; }
        }

        /// <summary>
        /// User ID
        /// </summary>
        [DataMember]
        public Guid UserID
        {
            // Wire name "UserID".
            get { return userID; }
            // Any Guid is accepted.
            set { userID = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the user retrieve request.
	/// </summary>
	[DataContract]
	public class UserGetResponse : RespondBase
	{
        /// <summary>
        /// Null when no user was returned.
        /// </summary>
        User user;

        /// <summary>
		/// Constructor
		/// </summary>
        public UserGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public UserGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public UserGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }   
    
        /// <summary>
        /// Requested User
        /// </summary>
        [DataMember]
        public User User
		{
            // Check the base class result before reading this.
            get { return user; }
            // Used by the serializer.
            set { user = value; }
		}
	}

	#endregion

	#region Create Groups
	/// <summary>
	/// This object is used to send a request to create a new groups in the database.
	/// </summary>
	[DataContract]
	public class GroupCreateRequest : RequestBase
	{
        /// <summary>
        /// Null until assigned.
        /// </summary>
        Group newGroup;

        /// <summary>
		/// Constructor
		/// </summary>
        public GroupCreateRequest() { }

        /// <summary>
        /// Group to add.
        /// </summary>
        [DataMember]
        public Group NewGroup
        {
            // Wire name "NewGroup", shared by the group create and update messages.
            get { return newGroup; }
            // Stores the reference as given.
            set { newGroup = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the Group create request.
	/// </summary>
	[DataContract]
	public class GroupCreateResponse : RespondBase
	{
        /// <summary>
        /// The group as created by the service.
        /// </summary>
        Group newGroup;

        /// <summary>
		/// Constructor
		/// </summary>
        public GroupCreateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupCreateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }   
    
        /// <summary>
        /// Newly created group
        /// </summary>
        [DataMember]
        public Group NewGroup
		{
            // Null when creation failed.
            get { return newGroup; }
            // Used by the serializer.
            set { newGroup = value; }
		}
	}
	#endregion

	#region Update Groups
	/// <summary>
	/// This object is used to send a request to update groups in the database.
	/// </summary>
	[DataContract]
	public class GroupUpdateRequest : RequestBase
	{
        /// <summary>
        /// Same member name as in the create request, so both requests have the same shape.
        /// </summary>
        Group newGroup;

        /// <summary>
		/// Constructor
		/// </summary>
        public GroupUpdateRequest() { }

        /// <summary>
        /// Group to update.
        /// </summary>
        [DataMember]
        public Group NewGroup
        {
            // Null is allowed locally.
            get { return newGroup; }
            // Stores the reference without copying it.
            set { newGroup = value; }
        }
	}

	/// <summary>
	/// This object is used as a response to the Group update request.
	/// </summary>
	[DataContract]
	public class GroupUpdateResponse : RespondBase
	{
        /// <summary>
        /// The group after the update, as returned by the service.
        /// </summary>
        Group newGroup;

        /// <summary>
		/// Constructor
		/// </summary>
        public GroupUpdateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public GroupUpdateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public GroupUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// Updated Group
        /// </summary>
        [DataMember]
        public Group NewGroup
        {
            // Null unless filled.
            get { return newGroup; }
            // Used by the serializer.
            set { newGroup = value; }
        }
	}
	#endregion

    #region Get Security Policy

    /// <summary>
	/// This object is used to send a request to get security policy details of a specified policy.
	/// </summary>
	[DataContract]
	public class SecurityPolicyGetRequest : RequestBase
	{
        /// <summary>
        /// There is no explicit constructor, so the implicit public one is used. The ID is
        /// Guid.Empty until set.
        /// </summary>
        Guid securityPolicyID;

		/// <summary>
		/// The ID of the security policy whose details are desired.
		/// </summary>
		[DataMember]
		public Guid SecurityPolicyID
		{
			// Listing the setter before the getter has no effect on serialization.
			set	{ securityPolicyID = value; }
			// Wire name "SecurityPolicyID".
			get { return securityPolicyID;}
		}
	}

	/// <summary>
	/// This object is used to send a response to a request to get security policy details.
	/// </summary>
	[DataContract]
	public class SecurityPolicyGetResponse : RespondBase
	{
		/// <summary>
		/// Null when no policy was returned.
		/// </summary>
		SecurityPolicy policy;

        /// <summary>
		/// Constructor
		/// </summary>
        public SecurityPolicyGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public SecurityPolicyGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public SecurityPolicyGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }    
    
        /// <summary>
        /// Requested Security Policy
        /// </summary>
        [DataMember]
        public SecurityPolicy Policy
		{
            // Check the result before use.
            get { return policy; }
            // Used by the serializer.
            set { policy = value; }
		}
	}

	#endregion

	#region Create Security Policy

	/// <summary>
	/// This object is used to send a request to create a security policy.
	/// </summary>
	[DataContract]
	public class SecurityPolicyCreateRequest : RequestBase
	{
		/// <summary>
		/// There is no explicit constructor. The field is null until assigned.
		/// </summary>
		SecurityPolicy securityPolicy;

		/// <summary>
		/// The security policy that we want to add to the database.
		/// </summary>
		[DataMember]
		public SecurityPolicy Policy
		{
			// Wire name "Policy". It comes from the property name, not from the field, which is
			// called securityPolicy.
			get	{return securityPolicy;} 
			// Null is accepted.
			set	{securityPolicy = value;}
		}
	}

    /// <summary>
    /// This object is used as a response to the security policy create request.
    /// </summary>
	[DataContract]
	public class SecurityPolicyCreateResponse : RespondBase
	{
		/// <summary>
		/// The policy as stored by the service.
		/// </summary>
		SecurityPolicy securityPolicy;

        /// <summary>
		/// Constructor
		/// </summary>
        public SecurityPolicyCreateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public SecurityPolicyCreateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public SecurityPolicyCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

		/// <summary>
		/// The security policy that has been created.
		/// </summary>
		[DataMember]
		public SecurityPolicy Policy
		{
			// Null when creation failed.
			get	{ return securityPolicy; }
			// Used by the serializer.
			set	{ securityPolicy = value; }
		}
	}

	#endregion

    #region Update Security Policy

    /// <summary>
	/// This object is used to send a request to update a security policy.
	/// </summary>
	[DataContract]
	public class SecurityPolicyUpdateRequest : RequestBase
	{
		/// <summary>
		/// Same shape as the create request. Only the class name tells the service which action is
		/// wanted.
		/// </summary>
		SecurityPolicy securityPolicy;

		/// <summary>
		/// The new security policy.
		/// </summary>
		[DataMember]
		public SecurityPolicy Policy
		{
			// Wire name "Policy".
			get	{return securityPolicy;} 
			// Stores the reference as given.
			set	{securityPolicy = value;}
		}
	}

	/// <summary>
	/// Object for security policy update response.
	/// </summary>
	[DataContract]
	public class SecurityPolicyUpdateResponse : RespondBase
	{
		/// <summary>
		/// The policy after the update.
		/// </summary>
		SecurityPolicy securityPolicy;

        /// <summary>
		/// Constructor
		/// </summary>
        public SecurityPolicyUpdateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public SecurityPolicyUpdateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public SecurityPolicyUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

		/// <summary>
		/// The security policy that was updated.
		/// </summary>
		[DataMember]
		public SecurityPolicy Policy
		{
			// Null unless filled.
			get	{ return securityPolicy; }
			// Used by the serializer.
			set	{ securityPolicy = value; }
		}
	}

	#endregion

    #region Delete Security Policy

    /// <summary>
	/// This object is used to send a request to delete a security policy.
	/// </summary>
	[DataContract]
	public class SecurityPolicyDeleteRequest : RequestBase
	{
		/// <summary>
		/// Guid.Empty unless set.
		/// </summary>
		Guid securityPolicyID;

        /// <summary>
		/// Constructor
		/// </summary>
		public SecurityPolicyDeleteRequest() { }
     
		/// <summary>
		/// ID of the security policy to delete.
		/// </summary>
		[DataMember]
		public Guid SecurityPolicyID
		{
			// Setter listed first. This has no effect on the wire.
			set	{ securityPolicyID = value; }
			// Wire name "SecurityPolicyID", shared with SecurityPolicyGetRequest.
			get { return securityPolicyID;}
		}
	}

	#endregion
}
