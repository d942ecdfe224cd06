/*
 * Request contract holding to, from and log strings alongside the inherited install type and
 * UserInfo.
 */
using System;
using System.Runtime.Serialization;

/// <summary>
/// Sends log text by email.
/// </summary>
[DataContract]
public class FormItServiceMonitorSendEmailJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strTo;
    private String strFrom;
    private String strLog;

    #endregion

    #region Public Properties

    /// <summary>
    /// Single strings; nothing here splits or validates addresses, and each stays null if omitted.
    /// </summary>
    [DataMember]
    public String To
    {
        get
        {
            return strTo;
        }

        set
        {
            strTo = value;
        }
    }

    [DataMember]
    public String From
    {
        get
        {
            return strFrom;
        }

        set
        {
            strFrom = value;
        }
    }
    /// <summary>
    /// Same member name as the Log in FormItGetMonitoringLogJSONResponse, so text read there can be
    /// passed on unchanged.
    /// </summary>
    [DataMember]
    public String Log
    {
        get
        {
            return strLog;
        }

        set
        {
            strLog = value;
        }
    }

    #endregion

}
