/*
 * Response contract returning log text as one string, plus the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetMonitoringLogJSONResponse : CBaseResponse
{

    #region Private Members

    private String strLog;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the responder sets it.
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
