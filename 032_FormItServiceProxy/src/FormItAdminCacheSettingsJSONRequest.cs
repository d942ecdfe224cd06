/*
 * Request contract that adds a single Boolean flag to the inherited administration request
 * members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItAdminCacheSettingsJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private Boolean bAlreadyAuthenticated;

    #endregion

    #region Public Properties

    /// <summary>
    /// Defaults to false when the incoming data omits it.
    /// </summary>
    [DataMember]
    public Boolean AlreadyAuthenticated
    {
        get
        {
            return bAlreadyAuthenticated;
        }

        set
        {
            bAlreadyAuthenticated = value;
        }
    }

    #endregion

}
