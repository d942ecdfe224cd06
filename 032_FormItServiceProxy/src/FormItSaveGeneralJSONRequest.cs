/*
 * Request contract carrying six string settings and a string array of admin users, plus the
 * inherited install type and UserInfo. Every member is a plain string or string array that this
 * class does not validate.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSaveGeneralJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strFortisUser;
    private String strFortisPassword;
    private String strSMTPServer;
    private String strSMTPUser;
    private String strSMTPPassword;
    private String strSMTPUseSSL;
    private String[] strarrFormItAdminUsers;

    #endregion

    #region Public Properties

    /// <summary>
    /// FortisUser and FortisPassword form one credential pair, and SMTPUser and SMTPPassword form
    /// another; this class stores both as given.
    /// </summary>
    [DataMember]
    public String FortisUser
    {
        get
        {
            return strFortisUser;
        }

        set
        {
            strFortisUser = value;
        }
    }

    [DataMember]
    public String FortisPassword
    {
        get
        {
            return strFortisPassword;
        }

        set
        {
            strFortisPassword = value;
        }
    }

    [DataMember]
    public String SMTPServer
    {
        get
        {
            return strSMTPServer;
        }

        set
        {
            strSMTPServer = value;
        }
    }

    [DataMember]
    public String SMTPUser
    {
        get
        {
            return strSMTPUser;
        }

        set
        {
            strSMTPUser = value;
        }
    }

    [DataMember]
    public String SMTPPassword
    {
        get
        {
            return strSMTPPassword;
        }

        set
        {
            strSMTPPassword = value;
        }
    }

    /// <summary>
    /// A string rather than a Boolean, so a value such as true arrives as text and any parsing
    /// happens outside this class.
    /// </summary>
    [DataMember]
    public String SMTPUseSSL
    {
        get
        {
            return strSMTPUseSSL;
        }

        set
        {
            strSMTPUseSSL = value;
        }
    }

    /// <summary>
    /// Mirrors FormItAdminUsers in FormItGetGeneralJSONResponse, so a value read there can be sent
    /// back unchanged; null unless set.
    /// </summary>
    [DataMember]
    public String[] FormItAdminUsers
    {
        get
        {
            return strarrFormItAdminUsers;
        }

        set
        {
            strarrFormItAdminUsers = value;
        }
    }

    #endregion

}
