/*
 * Request contract with only a GUID string. It lacks the administration base, so it carries no
 * UserInfo or install type.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItStopMonitoringJSONRequest
{

    #region Private Members

    private String strGUID;

    #endregion

    #region Public Properties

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
