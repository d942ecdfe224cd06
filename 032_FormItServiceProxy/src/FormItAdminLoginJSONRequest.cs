/*
 * Request contract that adds one Boolean, Embedded, to the inherited install type and UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItAdminLoginJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private Boolean bEmbedded;

    #endregion

    #region Public Properties

    /// <summary>
    /// False when omitted from incoming data.
    /// </summary>
    [DataMember]
    public Boolean Embedded
    {
        get
        {
            return bEmbedded;
        }

        set
        {
            bEmbedded = value;
        }
    }

    #endregion

}
