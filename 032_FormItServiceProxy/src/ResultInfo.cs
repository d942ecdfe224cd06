/*
 * Serializable result block of three strings (code, detail and message) that CBaseResponse
 * attaches to each derived response.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class ResultInfo
{

    #region Private Members

    private String strResultCode;
    private String strResultDetail;
    private String strResultMessage;

    #endregion

    #region Public Properties

    /// <summary>
    /// The code is a string, not a number, so any comparison against it is on text; all three
    /// members stay null unless set.
    /// </summary>
    [DataMember]
    public String ResultCode
    {
        get
        {
            return strResultCode;
        }

        set
        {
            strResultCode = value;
        }
    }

    [DataMember]
    public String ResultDetail
    {
        get
        {
            return strResultDetail;
        }

        set
        {
            strResultDetail = value;
        }
    }

    [DataMember]
    public String ResultMessage
    {
        get
        {
            return strResultMessage;
        }

        set
        {
            strResultMessage = value;
        }
    }

    #endregion

}
