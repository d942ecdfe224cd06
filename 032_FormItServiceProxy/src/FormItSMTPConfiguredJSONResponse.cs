/*
 * Response contract returning a Boolean and a server string, alongside the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSMTPConfiguredJSONResponse : CBaseResponse
{

    #region Private Members

    private Boolean bSMTPConfigured;
    private String strSMTPServer;

    #endregion

    #region Public Properties

    /// <summary>
    /// False when omitted. The two members are independent, so nothing ties a true value to a
    /// non-null server.
    /// </summary>
    [DataMember]
    public Boolean SMTPConfigured
    {
        get
        {
            return bSMTPConfigured;
        }

        set
        {
            bSMTPConfigured = value;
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

    #endregion

}
