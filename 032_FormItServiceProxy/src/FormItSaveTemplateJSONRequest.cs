/*
 * Request contract describing a template to save with name, GUID, description, file and action
 * strings, plus the inherited install type and UserInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSaveTemplateJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strName;
    private String strGUID;
    private String strDescription;
    private String strFile;
    private String strAction;

    #endregion

    #region Public Properties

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

    /// <summary>
    /// Kept as a string and never parsed here; the delete-template request uses a member of the
    /// same name and type.
    /// </summary>
    [DataMember]
    public String GUID
    {
        get
        {
            return strGUID;
        }

        set
        {
            strGUID = value;
        }
    }

    [DataMember]
    public String Description
    {
        get
        {
            return strDescription;
        }

        set
        {
            strDescription = value;
        }
    }

    /// <summary>
    /// The file travels as one string, and this class does not encode, decode or limit it.
    /// </summary>
    [DataMember]
    public String File
    {
        get
        {
            return strFile;
        }

        set
        {
            strFile = value;
        }
    }

    /// <summary>
    /// Free-form string whose allowed values are not defined in this class; null when omitted.
    /// </summary>
    [DataMember]
    public String Action
    {
        get
        {
            return strAction;
        }

        set
        {
            strAction = value;
        }
    }

    #endregion

}
