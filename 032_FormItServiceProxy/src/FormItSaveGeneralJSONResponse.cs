/*
 * Response contract returning one Boolean with the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSaveGeneralJSONResponse : CBaseResponse
{
    #region Private Members

    private Boolean bFortisUserConfigured;

    #endregion

    #region Public Properties

    /// <summary>
    /// Same name as the flag in FormItAdminLoginJSONResponse; false when omitted.
    /// </summary>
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

    #endregion

}
