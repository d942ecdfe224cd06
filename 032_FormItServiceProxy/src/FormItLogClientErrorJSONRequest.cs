/*
 * Request contract carrying three error strings: message, detail and name. It does not derive from
 * CBaseAdministrationRequest, so it holds no UserInfo or install type.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItLogClientErrorJSONRequest
{

    #region Private Members

    private String strMessage;
    private String strDetail;
    private String strName;

    #endregion

    #region Public Properties

    /// <summary>
    /// Each member is an independent string. Any of them may be null if omitted, and nothing here
    /// requires one to be present.
    /// </summary>
    [DataMember]
    public String Message
    {
        get
        {
            return strMessage;
        }

        set
        {
            strMessage = value;
        }
    }

    [DataMember]
    public String Detail
    {
        get
        {
            return strDetail;
        }

        set
        {
            strDetail = value;
        }
    }

    [DataMember]
    public String Name
    {
        get
        {
            return strName;
        }

        set
        {
            strName = value;
        }
    }

    #endregion

}
