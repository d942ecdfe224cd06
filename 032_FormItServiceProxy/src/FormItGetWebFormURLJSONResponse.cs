/*
 * Response contract returning one URL string with the inherited ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetWebFormURLJSONResponse : CBaseResponse
{

    #region Private Members

    private String strWebFormURL;

    #endregion

    #region Public Properties

    /// <summary>
    /// Held as a string; nothing here checks that it is a valid URL.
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
