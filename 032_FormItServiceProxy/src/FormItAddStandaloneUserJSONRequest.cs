/*
 * Request contract carrying a username and password string to add, alongside the inherited install
 * type and UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItAddStandaloneUserJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strUsername;
    private String strPassword;
    #endregion

    #region Public Properties

    /// <summary>
    /// These two strings are separate from the password held inside the inherited UserInfo.
    /// </summary>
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
