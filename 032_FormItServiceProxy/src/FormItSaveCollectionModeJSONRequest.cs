/*
 * Request contract carrying a collection mode string plus the inherited administration members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSaveCollectionModeJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strCollectionMode;

    #endregion

    #region Public Properties

    /// <summary>
    /// Free-form string; the allowed values are not checked here.
    /// </summary>
    [DataMember]
    public String CollectionMode
    {
        get
        {
            return strCollectionMode;
        }

        set
        {
            strCollectionMode = value;
        }
    }

    #endregion

}
