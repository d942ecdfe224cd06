/*
 * Response contract reporting four Boolean flags plus a UserInfo block alongside the inherited
 * ResultInfo. Each flag defaults to false if the sender omits it.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItAdminLoginJSONResponse : CBaseResponse
{

    #region Private Members

    private Boolean bRegistered;
    private Boolean bAdminUser;
    private Boolean bFortisUserConfigured;
    private Boolean bMFormsOnly;
    private UserInfo uiUserInfo;

    #endregion

    #region Public Properties

    [DataMember]
    public Boolean Registered
    {
        get
        {
            return bRegistered;
        }

        set
        {
            bRegistered = value;
        }
    }

    [DataMember]
    public Boolean AdminUser
    {
        get
        {
            return bAdminUser;
        }

        set
        {
            bAdminUser = value;
        }
    }

    [DataMember]
    public Boolean FortisUserConfigured
    {
        get
        {
            return bFortisUserConfigured;
        }

        set
        {
            bFortisUserConfigured = value;
        }
    }

    /// <summary>
    /// The data member name comes from the property, so it serializes as mFormsOnly with a
    /// lowercase m even though the field is bMFormsOnly. Renaming the property changes the
    /// serialized name that readers of this contract see.
    /// </summary>
    [DataMember]
    public Boolean mFormsOnly
    {
        get
        {
            return bMFormsOnly;
        }

        set
        {
            bMFormsOnly = value;
        }
    }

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
