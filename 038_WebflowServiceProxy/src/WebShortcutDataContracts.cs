/*
 * Defines the save and delete messages for web shortcuts as [DataContract] classes. The save
 * request repeats the URL and flat Roles members of the form save request on
 * CBaseSaveGeneralRequest.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy;

/// <summary>
/// Same members and types as the form save request, but the two are separate classes, so a change
/// to one is not reflected in the other.
/// </summary>
[DataContract]
public class WebflowSaveWebShortcutJSONRequest : CBaseSaveGeneralRequest
{
    private string strURL;
    private string[] strarrRoles;

    public WebflowSaveWebShortcutJSONRequest()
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
/// WebShortcutExists is false unless set, including when a payload omits it.
/// </summary>
[DataContract]
public class WebflowSaveWebShortcutJSONResponse : CBaseResponse
{
    private bool bWebShortcutExists;

    public WebflowSaveWebShortcutJSONResponse()
    {
    }

    [DataMember]
    public bool WebShortcutExists
    {
        get
        {
            return bWebShortcutExists;
        }
        set
        {
            bWebShortcutExists = value;
        }
    }
}

[DataContract]
public class WebflowDeleteWebShortcutJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteWebShortcutJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteWebShortcutJSONResponse : CBaseResponse
{
    public WebflowDeleteWebShortcutJSONResponse()
    {
    }
}
