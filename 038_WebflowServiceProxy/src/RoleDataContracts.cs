/*
 * Defines the get-all, save and delete messages for roles as [DataContract] classes, serialized
 * through their [DataMember] properties only. The get-all response returns typed RoleSettings
 * together with users as BlueUser arrays nested three levels deep. The save request instead
 * carries users as an untyped jagged object array.
 */
using System;
using System.Runtime.Serialization;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using WebflowServiceProxy;

#region Get All Roles

[DataContract]
public class WebflowGetAllRolesJSONRequest : CBaseAdministrationRequest
{
    /// <summary>
    /// The only constructor requires the user, so code that builds this request must supply one,
    /// which is stored in the inherited UserInfo. The data contract serializer does not run
    /// constructors when it reads a message, so a deserialized instance skips this assignment.
    /// </summary>
    public WebflowGetAllRolesJSONRequest(UserInfo uiUser)
    {
        UserInfo = uiUser;
    }
}

[DataContract]
public class WebflowGetAllRolesJSONResponse : CBaseResponse
{
    private RoleSettings[] roleSettings;
    private BlueUser[][][] objUsers;

    public WebflowGetAllRolesJSONResponse()
    {
    }

    [DataMember]
    public RoleSettings[] RSSettings
    {
        get
        {
            return roleSettings;
        }
        set
        {
            roleSettings = value;
        }
    }

    /// <summary>
    /// Three levels deep. For example, Users[0][1][2] is the third BlueUser in the second inner
    /// array of the first entry, and each level may differ in length.
    /// </summary>
    [DataMember]
    public BlueUser[][][] Users
    {
        get
        {
            return objUsers;
        }
        set
        {
            objUsers = value;
        }
    }
}

#endregion

#region Save

[DataContract]
public class WebflowSaveRoleJSONRequest : CBaseSaveGeneralRequest
{
    private object[][] arrUsers;
    private bool bOpenStep;
    private string strOpenStepName;

    public WebflowSaveRoleJSONRequest()
    {
    }

    /// <summary>
    /// object[][] rather than BlueUser arrays as in the get-all response, so the element types of
    /// each row are not fixed by the contract.
    /// </summary>
    [DataMember]
    public object[][] Users
    {
        get
        {
            return arrUsers;
        }
        set
        {
            arrUsers = value;
        }
    }

    /// <summary>
    /// A bool, so it is false when unset. OpenStepName is a separate string, and nothing links the
    /// two.
    /// </summary>
    [DataMember]
    public bool OpenStep
    {
        get
        {
            return bOpenStep;
        }
        set
        {
            bOpenStep = value;
        }
    }

    [DataMember]
    public string OpenStepName
    {
        get
        {
            return strOpenStepName;
        }
        set
        {
            strOpenStepName = value;
        }
    }
}

/// <summary>
/// RoleExists is false unless the code building the response sets it.
/// </summary>
[DataContract]
public class WebflowSaveRoleJSONResponse : CBaseResponse
{
    private bool bRoleExists;

    public WebflowSaveRoleJSONResponse()
    {
    }

    [DataMember]
    public bool RoleExists
    {
        get
        {
            return bRoleExists;
        }
        set
        {
            bRoleExists = value;
        }
    }
}

#endregion

#region Delete

[DataContract]
public class WebflowDeleteRoleJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteRoleJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteRoleJSONResponse : CBaseResponse
{
    public WebflowDeleteRoleJSONResponse()
    {
    }
}

#endregion
