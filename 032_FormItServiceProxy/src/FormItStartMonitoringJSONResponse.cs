/*
 * Response contract returning a GUID string with the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItStartMonitoringJSONResponse : CBaseResponse
{

    #region Private Members

    private String strGUID;

    #endregion

    #region Public Properties

    /// <summary>
    /// Same member name and type as the GUID in the monitoring-log and stop-monitoring requests.
    /// </summary>
    [DataMember]
    public String GUID
    {
        get
        {
            return strGUID;
        }

        set
        {
            strGUID = value;
        }
    }

    #endregion

}
