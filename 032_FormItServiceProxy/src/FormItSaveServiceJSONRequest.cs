/*
 * Request contract holding thirteen string settings, plus the inherited install type and UserInfo.
 * There are four account fields, five error-email fields, and four more for log attachment,
 * polling interval, restart and reprocessing. Every member is a string, even those whose names
 * suggest Booleans or numbers. No type checking happens during serialization, and any parsing
 * happens outside this class.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItSaveServiceJSONRequest : CBaseAdministrationRequest
{

    #region Private Members

    private String strAccountType;
    private String strAccountUser;
    private String strAccountPass;
    private String strAccountDomain;
    private String strEmailErrors;
    private String strEmailErrorsSMTPTo;
    private String strEmailErrorsSMTPFrom;
    private String strEmailErrorsSMTPCC;
    private String strEmailErrorsSMTPBCC;
    private String strAttachServiceLog;
    private String strPollingInterval;
    private String strRestartServiceApplySettings;
    private String strReprocessFormSubmission;

    #endregion

    #region Public Properties

    /// <summary>
    /// The first four members repeat the names and types in FormItTestImpersonateJSONRequest and
    /// DefaultUserAccount, so the same account values can fill either contract.
    /// </summary>
    [DataMember]
    public String AccountType
    {
        get
        {
            return strAccountType;
        }

        set
        {
            strAccountType = value;
        }
    }

    [DataMember]
    public String AccountUser
    {
        get
        {
            return strAccountUser;
        }

        set
        {
            strAccountUser = value;
        }
    }

    [DataMember]
    public String AccountPass
    {
        get
        {
            return strAccountPass;
        }

        set
        {
            strAccountPass = value;
        }
    }

    [DataMember]
    public String AccountDomain
    {
        get
        {
            return strAccountDomain;
        }

        set
        {
            strAccountDomain = value;
        }
    }

    /// <summary>
    /// A string flag, independent of the four address members that follow; setting addresses does
    /// not imply it.
    /// </summary>
    [DataMember]
    public String EmailErrors
    {
        get
        {
            return strEmailErrors;
        }

        set
        {
            strEmailErrors = value;
        }
    }

    /// <summary>
    /// To, From, CC and BCC are single strings, and how several addresses would be separated within
    /// one is not defined here.
    /// </summary>
    [DataMember]
    public String EmailErrorsSMTPTo
    {
        get
        {
            return strEmailErrorsSMTPTo;
        }

        set
        {
            strEmailErrorsSMTPTo = value;
        }
    }

    [DataMember]
    public String EmailErrorsSMTPFrom
    {
        get
        {
            return strEmailErrorsSMTPFrom;
        }

        set
        {
            strEmailErrorsSMTPFrom = value;
        }
    }

    [DataMember]
    public String EmailErrorsSMTPCC
    {
        get
        {
            return strEmailErrorsSMTPCC;
        }

        set
        {
            strEmailErrorsSMTPCC = value;
        }
    }

    [DataMember]
    public String EmailErrorsSMTPBCC
    {
        get
        {
            return strEmailErrorsSMTPBCC;
        }

        set
        {
            strEmailErrorsSMTPBCC = value;
        }
    }

    [DataMember]
    public String AttachServiceLog
    {
        get
        {
            return strAttachServiceLog;
        }

        set
        {
            strAttachServiceLog = value;
        }
    }

    /// <summary>
    /// A string, so a value like 60 arrives as text; its unit and range are not checked in this
    /// class.
    /// </summary>
    [DataMember]
    public String PollingInterval
    {
        get
        {
            return strPollingInterval;
        }

        set
        {
            strPollingInterval = value;
        }
    }

    /// <summary>
    /// This member and the next are strings rather than Booleans, so a sender may pass any text;
    /// each is null when omitted.
    /// </summary>
    [DataMember]
    public String RestartServiceApplySettings
    {
        get
        {
            return strRestartServiceApplySettings;
        }

        set
        {
            strRestartServiceApplySettings = value;
        }
    }

    [DataMember]
    public String ReprocessFormSubmission
    {
        get
        {
            return strReprocessFormSubmission;
        }

        set
        {
            strReprocessFormSubmission = value;
        }
    }

    #endregion

}
