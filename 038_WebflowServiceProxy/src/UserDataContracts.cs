/*
 * Defines the user administration messages: listing users, enabling or disabling a set of users,
 * saving and deleting a user, and fetching a user's steps. BlueUser, the small Name/UserID/Email
 * contract used by the toggle request and by the role get-all response, is also declared here.
 * Every class is a [DataContract] whose [DataMember] properties read and write one private field
 * each, with no conversion. Most requests derive from CBaseAdministrationRequest, the delete
 * request from CBaseDeleteRequest, and every response from CBaseResponse.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy;

#region Get All

[DataContract]
public class WebflowGetAllUsersJSONRequest : CBaseAdministrationRequest
{
    private bool bOnlyGetEnabled;

    public WebflowGetAllUsersJSONRequest()
    {
    }

    /// <summary>
    /// Deserializes as false when omitted, so a caller must send true explicitly to use this
    /// filter.
    /// </summary>
    [DataMember]
    public bool OnlyGetEnabled
    {
        get
        {
            return bOnlyGetEnabled;
        }
        set
        {
            bOnlyGetEnabled = value;
        }
    }
}

[DataContract]
public class WebflowGetAllUsersJSONResponse : CBaseResponse
{
    private UserSettings[] usSettings;
    
    public WebflowGetAllUsersJSONResponse()
    {
    }

    /// <summary>
    /// Null until assigned, and distinct on the wire from an empty array.
    /// </summary>
    [DataMember]
    public UserSettings[] USSettings
    {
        get
        {
            return usSettings;
        }
        set
        {
            usSettings = value;
        }
    }
}

#endregion

#region Get All Roles

/// <summary>
/// Declares no constructor, so the compiler supplies a public parameterless one. All three members
/// are strings that may be null.
/// </summary>
[DataContract]
public class BlueUser
{
    private string strName;
    private string strUserID;
    private string strEmail;

    [DataMember]
    public string Name
    {
        get
        {
            return strName;
        }
        set
        {
            strName = value;
        }
    }

    [DataMember]
    public string UserID
    {
        get
        {
            return strUserID;
        }
        set
        {
            strUserID = value;
        }
    }

    [DataMember]
    public string Email
    {
        get
        {
            return strEmail;
        }
        set
        {
            strEmail = value;
        }
    }
}

#endregion

#region Toggle Webflow Users

/// <summary>
/// A single Enable flag applies to every user in the Users array. An empty or null array names no
/// users.
/// </summary>
[DataContract]
public class WebflowToggleWebflowUsersJSONRequest : CBaseAdministrationRequest
{
    private BlueUser[] blueUsers;
    private bool bEnable;

    public WebflowToggleWebflowUsersJSONRequest()
    {
    }

    [DataMember]
    public BlueUser[] Users
    {
        get
        {
            return blueUsers;
        }
        set
        {
            blueUsers = value;
        }
    }

    [DataMember]
    public bool Enable
    {
        get
        {
            return bEnable;
        }
        set
        {
            bEnable = value;
        }
    }
}

[DataContract]
public class WebflowToggleWebflowUsersJSONResponse : CBaseResponse
{
    public WebflowToggleWebflowUsersJSONResponse()
    {
    }
}

#endregion

#region Save User

/// <summary>
/// Derives from CBaseAdministrationRequest, not CBaseSaveGeneralRequest like the role and form
/// saves. Every member is a string, even those such as OOTO, Configured and DatePrompt that are not
/// obviously free text, so their format is set by the code on either side, not by this contract.
/// </summary>
[DataContract]
public class WebflowSaveUserJSONRequest : CBaseAdministrationRequest
{
    private string strName;
    private string strUserID;
    private string strEmailAddress;
    private string strOOTO;
    /// <summary>
    /// OOTOUser and OOTOUserID are independent strings. Nothing here keeps them consistent with
    /// each other.
    /// </summary>
    private string strOOTOUser;
    private string strOOTOUserID;
    private string strConfigured;
    private string strOutEmail;
    private string strInEmail;
    private string strDatePrompt;

    public WebflowSaveUserJSONRequest()
    {
    }

    [DataMember]
    public string Name
    {
        get
        {
            return strName;
        }
        set
        {
            strName = value;
        }
    }

    [DataMember]
    public string UserID
    {
        get
        {
            return strUserID;
        }
        set
        {
            strUserID = value;
        }
    }

    [DataMember]
    public string EmailAddress
    {
        get
        {
            return strEmailAddress;
        }
        set
        {
            strEmailAddress = value;
        }
    }

    [DataMember]
    public string OOTO
    {
        get
        {
            return strOOTO;
        }
        set
        {
            strOOTO = value;
        }
    }

    [DataMember]
    public string OOTOUser
    {
        get
        {
            return strOOTOUser;
        }
        set
        {
            strOOTOUser = value;
        }
    }

    [DataMember]
    public string OOTOUserID
    {
        get
        {
            return strOOTOUserID;
        }
        set
        {
            strOOTOUserID = value;
        }
    }

    [DataMember]
    public string Configured
    {
        get
        {
            return strConfigured;
        }
        set
        {
            strConfigured = value;
        }
    }

    [DataMember]
    public string OutEmail
    {
        get
        {
            return strOutEmail;
        }
        set
        {
            strOutEmail = value;
        }
    }

    [DataMember]
    public string InEmail
    {
        get
        {
            return strInEmail;
        }
        set
        {
            strInEmail = value;
        }
    }

    [DataMember]
    public string DatePrompt
    {
        get
        {
            return strDatePrompt;
        }
        set
        {
            strDatePrompt = value;
        }
    }
}

[DataContract]
public class WebflowSaveUserJSONResponse : CBaseResponse
{
    public WebflowSaveUserJSONResponse()
    {
    }
}

#endregion

#region Delete User

/// <summary>
/// Unlike the other delete requests, which add nothing, this one adds a UserID of its own on top of
/// CBaseDeleteRequest.
/// </summary>
[DataContract]
public class WebflowDeleteUserJSONRequest : CBaseDeleteRequest
{
    private string strUserID;

    public WebflowDeleteUserJSONRequest()
    {
    }

    [DataMember]
    public string UserID
    {
        get
        {
            return strUserID;
        }
        set
        {
            strUserID = value;
        }
    }
}

[DataContract]
public class WebflowDeleteUserJSONResponse : CBaseResponse
{
    public WebflowDeleteUserJSONResponse()
    {
    }
}

#endregion

#region Get User Steps

/// <summary>
/// Identifies the user by the string UserName, not by UserID.
/// </summary>
[DataContract]
public class WebflowGetUsersStepsJSONRequest : CBaseAdministrationRequest
{
    private string strUserName;

    public WebflowGetUsersStepsJSONRequest()
    {
    }

    [DataMember]
    public string UserName
    {
        get
        {
            return strUserName;
        }
        set
        {
            strUserName = value;
        }
    }
}

[DataContract]
public class WebflowGetUsersStepsJSONResponse : CBaseResponse
{
    private object[][] objUsersSteps;

    public WebflowGetUsersStepsJSONResponse()
    {
    }

    /// <summary>
    /// object[][], so the row layout of each step is fixed only by the code that fills and reads
    /// it. Elements need runtime types the serializer can handle.
    /// </summary>
    [DataMember]
    public object[][] UsersSteps
    {
        get
        {
            return objUsersSteps;
        }
        set
        {
            objUsersSteps = value;
        }
    }
}
#endregion
