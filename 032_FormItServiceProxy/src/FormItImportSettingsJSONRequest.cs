/*
 * Request contract naming an import file as a string, plus the inherited install type and
 * UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItImportSettingsJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strImportFileName;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the sender includes it.
    /// </summary>
    [DataMember]
    public String ImportFileName
    {
        get
        {
            return strImportFileName;
        }

        set
        {
            strImportFileName = value;
        }
    }

    #endregion

}
