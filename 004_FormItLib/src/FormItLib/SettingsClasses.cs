using System;

// The settings structures that Settings reads and writes. Every value is a string and starts
// empty, so a setting that was never saved reads as "".

public class GeneralSettings
{
    /// <summary>
    /// Flags and numbers such as strSMTPUseSSL are held as text too, so callers parse them. An
    /// unset value is "", never null.
    /// </summary>
    public string strName = "";
    public string strSettingsVersion = "";
    public string strFormItAdminUsers = "";
    public string strAllFortisAdminUsers = "";
    public string strFortisUser = "";
    public string strFortisPassword = "";
    public string strFortisUseLocalPathsForImport = "";
    public string strSMTPServer = "";
    public string strSMTPUser = "";
    public string strSMTPPassword = "";
    public string strSMTPUseSSL = "";
    public string strCollectionMode = "";
    public string strFormItWebURL = "";
}

public class StandaloneUserSettings
{
    /// <summary>
    /// These values default to "" like the other settings classes, so a blank login reads as an
    /// empty string rather than null.
    /// </summary>
    public string strUsername = "";
    public string strPassword = "";
}

public class ServiceSettings
{
    /// <summary>
    /// strPollingInterval is text here; whatever reads it has to turn it into a number.
    /// </summary>
    public string strName = "";
    public string strAccountType = "";
    public string strAccountUser = "";
    public string strAccountPass = "";
    public string strAccountServer = "";
    public string strAccountDomain = "";
    public string strEmailErrors = "";
    public string strEmailErrorsSMTPTo = "";
    public string strEmailErrorsSMTPFrom = "";
    public string strEmailErrorsSMTPCC = "";
    public string strEmailErrorsSMTPBCC = "";
    public string strAttachServiceLog = "";
    public string strPollingInterval = "";
    public string strRestartServiceApplySettings = "";
    public string strReprocessFormSubmission = "";
}

public class MonitoringTask
{
    public string strName = "";
    /// <summary>
    /// The GUID is kept as a string, so it is compared by its text rather than as a Guid value.
    /// </summary>
    public string strGUID = "";
}

public class TemplateSettings
{
    public string strGUID = "";
    public string strName = "";
    public string strDescription = "";
    public string strType = "";
    public string strFile = "";
}

public class FormSubmissionSettings
{
    public string strGUID = "";
    public string strName = "";
    public string strDescription = "";
    public string strTemplateGUID = "";
    public string strWebForm = "";
    public string strCleanOutput = "";
    public string strConversion = "";
    public string strConversionType = "";
    public string strConversionDPI = "";
    public string strConversionColor = "";
    public string strOutputFileName = "";
    public string strFortisAction = "";
    public string strDatabaseGUID = "";
    public string strDocTypeGUID = "";
    public string strStartFolderGUID = "";
    public string strAdditionalFolderPath = "";
    public string strFieldMapping = "";
    public string strFieldGroupMapping = "";
    public string strEmailTo = "";
    public string strEmailFrom = "";
    public string strEmailCC = "";
    public string strEmailBCC = "";
    public string strEmailSubject = "";
    public string strEmailBody = "";
    public string strEmailAttachments = "";
    public string strBarcodes = "";
}

// One field group of a form submission's FieldGroupMapping ("name*|*id*&*field*|*id*|*map...").
public class FieldGroup
{
    /// <summary>
    /// Unlike the settings classes, these auto-properties start as null, and MapFields starts as a
    /// null array, until they are parsed from the mapping.
    /// </summary>
    public string FieldGroupName { get; set; }
    public string FieldGroupID { get; set; }
    public MapField[] MapFields { get; set; }

    public class MapField
    {
        public string FieldName { get; set; }
        public string FieldID { get; set; }
        public string MapFieldName { get; set; }
    }
}

// CMSWord.CreatePDFBarcode's result: the JPEG of the barcode.
public class PDFBarcodeReturn
{
    /// <summary>
    /// The barcode result comes back as a flag plus the JPEG held in a string, not as raw bytes.
    /// </summary>
    public bool Success;
    public string JpgOutput;
}
