/*
 * Response contract returning a UserInfo block alongside the inherited ResultInfo.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItChangeStandaloneUserPasswordJSONResponse : CBaseResponse
{

    #region Private Members

    private UserInfo uiUserInfo;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the responder sets it.
    /// </summary>
    [DataMember]
    public UserInfo UserInfo
    {
        get
        {
            return uiUserInfo;
        }

        set
        {
            uiUserInfo = value;
        }
    }

    #endregion

}
