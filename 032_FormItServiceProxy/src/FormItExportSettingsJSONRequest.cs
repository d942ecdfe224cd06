/*
 * Request contract selecting what to export: three string members and two string arrays for forms
 * and templates. It also carries the inherited install type and UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItExportSettingsJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strExportGeneral;
    private String strExportProcessing;
    private String strExportConfigurationData;
    private String[] strarrExportForms;
    private String[] strarrExportTemplates;

    #endregion

    #region Public Properties

    /// <summary>
    /// The three section members are strings, not Booleans, so any on/off meaning depends on how
    /// the receiver reads the text.
    /// </summary>
    [DataMember]
    public String ExportGeneral
    {
        get
        {
            return strExportGeneral;
        }

        set
        {
            strExportGeneral = value;
        }
    }

    [DataMember]
    public String ExportProcessing
    {
        get
        {
            return strExportProcessing;
        }

        set
        {
            strExportProcessing = value;
        }
    }

    [DataMember]
    public String ExportConfigurationData
    {
        get
        {
            return strExportConfigurationData;
        }

        set
        {
            strExportConfigurationData = value;
        }
    }

    /// <summary>
    /// Each array stays null unless set. A null array and an empty array serialize differently, so
    /// a sender meaning "none" should use one form consistently.
    /// </summary>
    [DataMember]
    public String[] ExportForms
    {
        get
        {
            return strarrExportForms;
        }

        set
        {
            strarrExportForms = value;
        }
    }

    [DataMember]
    public String[] ExportTemplates
    {
        get
        {
            return strarrExportTemplates;
        }

        set
        {
            strarrExportTemplates = value;
        }
    }

    #endregion

}
