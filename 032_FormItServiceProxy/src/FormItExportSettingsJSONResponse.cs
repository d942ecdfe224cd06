/*
 * Response contract returning an export file path string with the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItExportSettingsJSONResponse : CBaseResponse
{

    #region Private Members

    private String strExportFilePath;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the responder fills it in.
    /// </summary>
    [DataMember]
    public String ExportFilePath
    {
        get
        {
            return strExportFilePath;
        }

        set
        {
            strExportFilePath = value;
        }
    }

    #endregion

}
