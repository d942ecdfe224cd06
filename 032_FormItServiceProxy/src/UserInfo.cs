/*
 * Serializable block of six strings: authentication token, IP address, password, product ID,
 * session ID and user name. CBaseAdministrationRequest carries it on each derived request.
 * FormItAdminLoginJSONResponse and FormItChangeStandaloneUserPasswordJSONResponse return it.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class UserInfo
{

    #region Private Members

    private String strAuthenticationToken;
    private String strIPAddress;
    private String strPassword;
    private String strProductID;
    private String strSessionID;
    private String strUserName;

    #endregion

    #region Public Properties

    /// <summary>
    /// Every member is a plain string with no checks, and any may be null when the sender omits it.
    /// </summary>
    [DataMember]
    public String AuthenticationToken
    {
        get
        {
            return strAuthenticationToken;
        }

        set
        {
            strAuthenticationToken = value;
        }
    }

    /// <summary>
    /// The address is kept as text and not parsed into an IP address type here.
    /// </summary>
    [DataMember]
    public String IPAddress
    {
        get
        {
            return strIPAddress;
        }

        set
        {
            strIPAddress = value;
        }
    }

    [DataMember]
    public String Password
    {
        get
        {
            return strPassword;
        }

        set
        {
            strPassword = value;
        }
    }

    [DataMember]
    public String ProductID
    {
        get
        {
            return strProductID;
        }

        set
        {
            strProductID = value;
        }
    }

    [DataMember]
    public String SessionID
    {
        get
        {
            return strSessionID;
        }

        set
        {
            strSessionID = value;
        }
    }

    [DataMember]
    public String UserName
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

    #endregion

}
