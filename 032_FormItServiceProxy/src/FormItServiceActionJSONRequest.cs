/*
 * Request contract carrying a single action string plus the inherited administration members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItServiceActionJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strAction;

    #endregion

    #region Public Properties
    /// <summary>
    /// Accepted values are not listed or checked here.
    /// </summary>
    [DataMember]
    public String Action
    {
        get
        {
            return strAction;
        }

        set
        {
            strAction = value;
        }
    }

    #endregion

}
