/*
 * Response contract with a WebFormURL string, the same member used by the matching request and the
 * get response.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSetWebFormURLJSONResponse : CBaseResponse
{

    #region Private Members

    private String strWebFormURL;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the responder sets it.
    /// </summary>
    [DataMember]
    public String WebFormURL
    {
        get
        {
            return strWebFormURL;
        }

        set
        {
            strWebFormURL = value;
        }
    }

    #endregion

}
