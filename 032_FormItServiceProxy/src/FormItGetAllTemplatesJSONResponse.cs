/*
 * Response contract reporting an install flag, a version string and an array of TemplateSettings,
 * alongside the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetAllTemplatesJSONResponse : CBaseResponse
{
    #region Private Members

    private Boolean bOfficeInstalled;
    private String strOfficeVersion;
    private TemplateSettings[] tSettings;

    #endregion

    #region Public Properties

    [DataMember]
    public Boolean OfficeInstalled
    {
        get
        {
            return bOfficeInstalled;
        }

        set
        {
            bOfficeInstalled = value;
        }
    }

    /// <summary>
    /// The version is a string, so no format is enforced; it stays null unless set.
    /// </summary>
    [DataMember]
    public String OfficeVersion
    {
        get
        {
            return strOfficeVersion;
        }

        set
        {
            strOfficeVersion = value;
        }
    }
    
    /// <summary>
    /// Serialized under the property name TSettings, not the field name.
    /// </summary>
    [DataMember]
    public TemplateSettings[] TSettings
    {
        get
        {
            return tSettings;
        }

        set
        {
            tSettings = value;
        }
    }

    #endregion

}
