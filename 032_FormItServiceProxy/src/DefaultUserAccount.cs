/*
 * Serializable holder for five account strings: type, user, password, domain and server. It does
 * not derive from the request or response bases, so it carries no UserInfo or ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class DefaultUserAccount
{

    #region Private Members

    private String strAccountType;
    private String strAccountUser;
    private String strAccountPass;
    private String strAccountDomain;
    private String strAccountServer;

    #endregion
    #region Public Properties

    /// <summary>
    /// Every member is a plain string that nothing here parses. Values such as the account type
    /// pass through unvalidated and default to null.
    /// </summary>
    [DataMember]
    public String AccountType
    {
        get
        {
            return strAccountType;
        }

        set
        {
            strAccountType = value;
        }
    }

    [DataMember]
    public String AccountUser
    {
        get
        {
            return strAccountUser;
        }

        set
        {
            strAccountUser = value;
        }
    }

    [DataMember]
    public String AccountPass
    {
        get
        {
            return strAccountPass;
        }

        set
        {
            strAccountPass = value;
        }
    }

    [DataMember]
    public String AccountDomain
    {
        get
        {
            return strAccountDomain;
        }

        set
        {
            strAccountDomain = value;
        }
    }

    /// <summary>
    /// Server is the one member this class has beyond the four account fields shared with
    /// FormItSaveServiceJSONRequest and FormItTestImpersonateJSONRequest.
    /// </summary>
    [DataMember]
    public String AccountServer
    {
        get
        {
            return strAccountServer;
        }

        set
        {
            strAccountServer = value;
        }
    }

    #endregion
}
