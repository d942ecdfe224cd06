/*
 * Response contract returning user names as a string array with the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetAllUsersJSONResponse : CBaseResponse
{

    #region Private Members

    private String[] strarrUsers;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the responder sets it.
    /// </summary>
    [DataMember]
    public String[] Users
    {
        get
        {
            return strarrUsers;
        }

        set
        {
            strarrUsers = value;
        }
    }

    #endregion

}
