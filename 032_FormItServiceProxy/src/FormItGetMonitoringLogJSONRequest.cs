/*
 * Request contract holding only a GUID string. It does not derive from CBaseAdministrationRequest,
 * so it carries no UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetMonitoringLogJSONRequest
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
