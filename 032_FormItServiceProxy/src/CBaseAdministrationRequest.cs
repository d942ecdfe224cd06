/*
 * Abstract data contract that gives each derived administration request an install-type string and
 * a UserInfo block. These base members serialize before each derived type's own members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public abstract class CBaseAdministrationRequest
{

    #region Private Members

    private String strFortisInstallType;
    private UserInfo uiUserInfo;

    #endregion

    #region Public Properties

    [DataMember]
    public String FortisInstallType
    {
        get
        {
            return strFortisInstallType;
        }

        set
        {
            strFortisInstallType = value;
        }
    }

    /// <summary>
    /// Stays null unless the sender supplies it, and nothing here checks it.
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
