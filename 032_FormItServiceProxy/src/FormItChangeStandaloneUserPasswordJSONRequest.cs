/*
 * Request contract carrying a username and a password string, with the same member names as the
 * add-user request, plus the inherited members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItChangeStandaloneUserPasswordJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strUsername;
    private String strPassword;
    #endregion

    #region Public Properties

    [DataMember]
    public String Username
    {
        get
        {
            return strUsername;
        }

        set
        {
            strUsername = value;
        }
    }

    /// <summary>
    /// Passed as a plain string member with no transformation in this class.
    /// </summary>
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

    #endregion

}
