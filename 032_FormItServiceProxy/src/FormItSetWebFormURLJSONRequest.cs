/*
 * Request contract carrying one URL string plus the inherited administration members.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSetWebFormURLJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strWebFormURL;

    #endregion

    #region Public Properties

    /// <summary>
    /// Not validated here; null if the sender omits it.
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
