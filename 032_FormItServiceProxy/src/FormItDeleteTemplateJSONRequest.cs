/*
 * Request contract that identifies a template by a GUID string, plus the inherited members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItDeleteTemplateJSONRequest : CBaseAdministrationRequest
{

    #region Private Members
    private String strGUID;
    #endregion

    #region Public Properties

    /// <summary>
    /// Kept as a string; nothing here parses it as a Guid.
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
