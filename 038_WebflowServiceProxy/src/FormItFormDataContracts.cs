/*
 * Defines the get-all, save and delete messages for forms. Each is a [DataContract] class whose
 * [DataMember] properties simply read and write private fields, with no validation. Requests build
 * on CBaseAdministrationRequest, CBaseSaveGeneralRequest or CBaseDeleteRequest, and responses on
 * CBaseResponse.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy;

#region Get All

/// <summary>
/// Derives from CBaseAdministrationRequest rather than CBaseGetAllRequest, which the action get-all
/// requests use.
/// </summary>
[DataContract]
public class WebflowGetAllFormItFormsJSONRequest : CBaseAdministrationRequest
{
    public WebflowGetAllFormItFormsJSONRequest()
    {
    }
}

[DataContract]
public class WebflowGetAllFormItFormsJSONResponse : CBaseResponse
{
    private FormItSettings[] fiSettings;
    private string[][] strarrRoles;

    public WebflowGetAllFormItFormsJSONResponse()
    {
    }

    [DataMember]
    public FormItSettings[] FISettings
    {
        get
        {
            return fiSettings;
        }
        set
        {
            fiSettings = value;
        }
    }

    /// <summary>
    /// string[][], one level deeper than the save request's Roles. Each inner array may differ in
    /// length or be null.
    /// </summary>
    [DataMember]
    public string[][] Roles
    {
        get
        {
            return strarrRoles;
        }
        set
        {
            strarrRoles = value;
        }
    }
}

#endregion

#region Save

/// <summary>
/// Adds URL and a flat Roles list to CBaseSaveGeneralRequest. The web shortcut save request
/// declares the same two members with the same types.
/// </summary>
[DataContract]
public class WebflowSaveFormItFormJSONRequest : CBaseSaveGeneralRequest
{
    private string strURL;
    private string[] strarrRoles;

    public WebflowSaveFormItFormJSONRequest()
    {
    }

    [DataMember]
    public string URL
    {
        get
        {
            return strURL;
        }
        set
        {
            strURL = value;
        }
    }

    [DataMember]
    public string[] Roles
    {
        get
        {
            return strarrRoles;
        }
        set
        {
            strarrRoles = value;
        }
    }
}

/// <summary>
/// FormItFormExists is false unless set, including when a payload omits it.
/// </summary>
[DataContract]
public class WebflowSaveFormItFormJSONResponse : CBaseResponse
{
    private bool bFormItFormExists;

    public WebflowSaveFormItFormJSONResponse()
    {
    }

    [DataMember]
    public bool FormItFormExists
    {
        get
        {
            return bFormItFormExists;
        }
        set
        {
            bFormItFormExists = value;
        }
    }
}

#endregion

#region Delete

[DataContract]
public class WebflowDeleteFormItFormJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteFormItFormJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteFormItFormJSONResponse : CBaseResponse
{
    public WebflowDeleteFormItFormJSONResponse()
    {
    }
}

#endregion
