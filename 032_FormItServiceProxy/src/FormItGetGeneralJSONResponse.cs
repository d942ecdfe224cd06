/*
 * Response contract returning a GeneralSettings object and a string array of admin user names,
 * alongside the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetGeneralJSONResponse : CBaseResponse
{

    #region Private Members

    private GeneralSettings gsSettings;
    private String[] strarrFormItAdminUsers;

    #endregion

    #region Public Properties

    /// <summary>
    /// Serialized as GSSettings, the property name.
    /// </summary>
    [DataMember]
    public GeneralSettings GSSettings
    {
        get
        {
            return gsSettings;
        }

        set
        {
            gsSettings = value;
        }
    }

    /// <summary>
    /// Same member name and type as in FormItSaveGeneralJSONRequest.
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
