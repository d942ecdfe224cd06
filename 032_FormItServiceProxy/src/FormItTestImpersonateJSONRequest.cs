/*
 * Request contract carrying four account strings (type, user, password and domain), plus the
 * inherited install type and UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItTestImpersonateJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strAccountType;
    private String strAccountUser;
    private String strAccountPass;
    private String strAccountDomain;

    #endregion

    #region Public Properties

    /// <summary>
    /// These four names match the first four members of FormItSaveServiceJSONRequest and of
    /// DefaultUserAccount, which also has an AccountServer that is not sent here.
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

    /// <summary>
    /// Held as a plain string; null if omitted.
    /// </summary>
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

    #endregion

}
