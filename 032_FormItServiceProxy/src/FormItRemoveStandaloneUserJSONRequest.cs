/*
 * Request contract naming one user by a username string, plus the inherited administration
 * members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItRemoveStandaloneUserJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strUsername;
    #endregion

    #region Public Properties

    /// <summary>
    /// Unlike the add-user request, no password is sent.
    /// </summary>
    [DataMember]
    public String Username
    {
        get
        {
            return strUsername;
        }

        set
        {
            strUsername = value;
        }
    }

    #endregion

}
