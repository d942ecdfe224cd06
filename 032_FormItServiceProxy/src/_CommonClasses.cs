/*
 * Declares the data-contract classes that carry requests and responses for administering form
 * submissions: listing web forms, reading, saving and deleting submissions, listing template and
 * web-form fields, loading validation data, the three validation calls, and a test e-mail. Each
 * request derives from CBaseAdministrationRequest and each response from CBaseResponse. The
 * classes hold no logic beyond field-backed properties, so any checking, parsing or defaulting
 * happens in the code that fills or reads them. Only members marked DataMember are serialized,
 * under their property names. TagReplacementValues bundles three further contracts that group
 * values as web-form, Fortis and other tags.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceProcess;

using FormItServiceProxy.FBDocumentService;

/// <summary>
/// Summary description for FormItGetWebFormListJSONResponse
/// </summary>
[DataContract]
public class FormItGetWebFormListJSONResponse : CBaseResponse
{
    string[] strarrWebFormList;
    
    /// <summary>
    /// The backing field has no DataMember attribute, so the list is written only through this
    /// property and under the name WebFormList.
    /// </summary>
    [DataMember]
    public string[] WebFormList
    {
        get { return strarrWebFormList; }
        set { strarrWebFormList = value; }
    }

    /// <summary>
    /// DataContractSerializer does not run constructors when it deserializes, so any setup placed
    /// here would apply only to instances built in code.
    /// </summary>
    public FormItGetWebFormListJSONResponse()
	{
	}
}
/// <summary>
/// Summary description for FormItGetAllFormSubmissionsJSONRequest
/// </summary>
[DataContract]
public class FormItGetAllFormSubmissionsJSONRequest : CBaseAdministrationRequest
{
    /// <summary>
    /// Adds no members of its own; everything the request carries is inherited from
    /// CBaseAdministrationRequest.
    /// </summary>
    public FormItGetAllFormSubmissionsJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItGetAllFormSubmissionsJSONResponse
/// </summary>
[DataContract]
public class FormItGetAllFormSubmissionsJSONResponse : CBaseResponse
{
    FormSubmissionSettings[] fsSettings;
    /// <summary>
    /// Three levels of untyped object arrays, one level more than the FieldMapping of the validate
    /// requests, so readers must test or cast each value they take out.
    /// </summary>
    object[][][] objFieldMapping;
    /// <summary>
    /// An array of FieldGroup arrays, one level deeper than the FieldGroup[] that a save request
    /// carries.
    /// </summary>
    FieldGroup[][] objFieldGroupMapping;
    object[][][] objBarcodes;
    /// <summary>
    /// Leaves all four arrays null, so code that reads a response nobody populated must allow for
    /// null.
    /// </summary>
    public FormItGetAllFormSubmissionsJSONResponse()
	{
	}

    /// <summary>
    /// Nothing here requires this array's length to match the outer length of FieldMapping,
    /// FieldGroupMapping or Barcodes.
    /// </summary>
    [DataMember]
    public FormSubmissionSettings[] FSSettings
    {
        get { return fsSettings; }
        set { fsSettings = value; }
    }

    [DataMember]
    public object[][][] FieldMapping
    {
        get { return objFieldMapping; }
        set { objFieldMapping = value; }
    }
	
    [DataMember]
    public FieldGroup[][] FieldGroupMapping
    {
        get { return objFieldGroupMapping; }
        set { objFieldGroupMapping = value; }
    }

    /// <summary>
    /// Same three-level object shape as FieldMapping, and unlike the object[][] Barcodes of the
    /// validate requests.
    /// </summary>
    [DataMember]
    public object[][][] Barcodes
    {
        get { return objBarcodes; }
        set { objBarcodes = value; }
    }
}
/// <summary>
/// Summary description for FormItSaveFormSubmissionJSONRequest
/// </summary>
[DataContract]
public class FormItSaveFormSubmissionJSONRequest : CBaseAdministrationRequest
{
    /// <summary>
    /// Every setting in this request is a string, including ones such as ConversionDPI,
    /// ConversionColor or CleanOutput that may hold numbers or flags; nothing in this class parses
    /// or checks them.
    /// </summary>
    string strName;
    string strGUID;
    string strDescription;
    string strTemplateGUID;
    string strWebForm;
    string strCleanOutput;
    string strConversion;
    string strConversionType;
    string strConversionDPI;
    string strConversionColor;
    string strOutputFileName;
    string strFortisAction;
    string strDatabaseGUID;
    string strDocTypeGUID;
    string strStartFolderGUID;
    string strAdditionalFolderPath;
    /// <summary>
    /// System.Array accepts an array of any element type and rank, so the mapping's shape is fixed
    /// only by the code that sets and reads it.
    /// </summary>
    System.Array arrFieldMapping;
    FieldGroup[] arrFieldGroupMapping;
    string strEmailTo;
    string strEmailFrom;
    string strEmailCC;
    string strEmailBCC;
    string strEmailSubject;
    string strEmailBody;
    string strEmailAttachments;
    string strAction;
    /// <summary>
    /// Also an untyped System.Array, where the validate requests use object[][] for Barcodes.
    /// </summary>
    System.Array arrBarcodes;

    /// <summary>
    /// DataMember has no Name here, so each member is serialized under its property name and
    /// renaming a property changes the contract; without Order set, DataContractSerializer writes
    /// members alphabetically.
    /// </summary>
    [DataMember]
    public string Name
    {
        get { return strName; }
        set { strName = value; }
    }

    [DataMember]
    public string GUID
    {
        get { return strGUID; }
        set { strGUID = value; }
    }

    [DataMember]
    public string Description
    {
        get { return strDescription; }
        set { strDescription = value; }
    }

    [DataMember]
    public string TemplateGUID
    {
        get { return strTemplateGUID; }
        set { strTemplateGUID = value; }
    }

    [DataMember]
    public string WebForm
    {
        get { return strWebForm; }
        set { strWebForm = value; }
    }

    [DataMember]
    public string CleanOutput
    {
        get { return strCleanOutput; }
        set { strCleanOutput = value; }
    }

    [DataMember]
    public string Conversion
    {
        get { return strConversion; }
        set { strConversion = value; }
    }

    [DataMember]
    public string ConversionType
    {
        get { return strConversionType; }
        set { strConversionType = value; }
    }

    [DataMember]
    public string ConversionDPI
    {
        get { return strConversionDPI; }
        set { strConversionDPI = value; }
    }

    [DataMember]
    public string ConversionColor
    {
        get { return strConversionColor; }
        set { strConversionColor = value; }
    }

    [DataMember]
    public string OutputFileName
    {
        get { return strOutputFileName; }
        set { strOutputFileName = value; }
    }

    [DataMember]
    public string FortisAction
    {
        get { return strFortisAction; }
        set { strFortisAction = value; }
    }

    [DataMember]
    public string DatabaseGUID
    {
        get { return strDatabaseGUID; }
        set { strDatabaseGUID = value; }
    }

    [DataMember]
    public string DocTypeGUID
    {
        get { return strDocTypeGUID; }
        set { strDocTypeGUID = value; }
    }

    [DataMember]
    public string StartFolderGUID
    {
        get { return strStartFolderGUID; }
        set { strStartFolderGUID = value; }
    }

    [DataMember]
    public string AdditionalFolderPath
    {
        get { return strAdditionalFolderPath; }
        set { strAdditionalFolderPath = value; }
    }

    [DataMember]
    public System.Array FieldMapping
    {
        get { return arrFieldMapping; }
        set { arrFieldMapping = value; }
    }
	
    [DataMember]
    public FieldGroup[] FieldGroupMapping
    {
        get { return arrFieldGroupMapping; }
        set { arrFieldGroupMapping = value; }
    }

    [DataMember]
    public string EmailTo
    {
        get { return strEmailTo; }
        set { strEmailTo = value; }
    }

    [DataMember]
    public string EmailFrom
    {
        get { return strEmailFrom; }
        set { strEmailFrom = value; }
    }
	
    [DataMember]
    public string EmailCC
    {
        get { return strEmailCC; }
        set { strEmailCC = value; }
    }
	
    [DataMember]
    public string EmailBCC
    {
        get { return strEmailBCC; }
        set { strEmailBCC = value; }
    }	

    [DataMember]
    public string EmailSubject
    {
        get { return strEmailSubject; }
        set { strEmailSubject = value; }
    }

    [DataMember]
    public string EmailBody
    {
        get { return strEmailBody; }
        set { strEmailBody = value; }
    }

    [DataMember]
    public string EmailAttachments
    {
        get { return strEmailAttachments; }
        set { strEmailAttachments = value; }
    }

    [DataMember]
    public string Action
    {
        get { return strAction; }
        set { strAction = value; }
    }

    [DataMember]
    public System.Array Barcodes
    {
        get { return arrBarcodes; }
        set { arrBarcodes = value; }
    }

    public FormItSaveFormSubmissionJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItSaveFormSubmissionJSONResponse
/// </summary>
[DataContract]
public class FormItSaveFormSubmissionJSONResponse : CBaseResponse
{
	public FormItSaveFormSubmissionJSONResponse()
	{
	}
}
/// <summary>
/// Summary description for FormItDeleteFormSubmissionJSONRequest
/// </summary>
[DataContract]
public class FormItDeleteFormSubmissionJSONRequest : CBaseAdministrationRequest
{
    /// <summary>
    /// The only member this request adds; the GUID stays a string and is not converted to
    /// System.Guid here, so malformed text passes through.
    /// </summary>
    string strGUID;

    [DataMember]
    public string GUID
    {
        get { return strGUID; }
        set { strGUID = value; }
    }

    public FormItDeleteFormSubmissionJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItDeleteFormSubmissionJSONResponse
/// </summary>
[DataContract]
public class FormItDeleteFormSubmissionJSONResponse : CBaseResponse
{
    public FormItDeleteFormSubmissionJSONResponse()
	{
    }
}

/// <summary>
/// Summary description for FormItGetAllTemplateFieldsJSONRequest
/// </summary>
[DataContract]
public class FormItGetAllTemplateFieldsJSONRequest : CBaseAdministrationRequest
{
	/// <summary>
	/// Adds no members; the inherited members fully describe the request.
	/// </summary>
	public FormItGetAllTemplateFieldsJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItGetAllTemplateFieldsJSONResponse
/// </summary>
[DataContract]
public class FormItGetAllTemplateFieldsJSONResponse : CBaseResponse
{
	/// <summary>
	/// One TemplateFieldList per entry; nothing here fixes how the entries are ordered or keyed.
	/// </summary>
	TemplateFieldList[] flTemplateFields;
	public FormItGetAllTemplateFieldsJSONResponse()
	{
	}
	
	[DataMember]
	public TemplateFieldList[] TemplateFields
	{
		get { return flTemplateFields; }
		set { flTemplateFields = value; }
	}
}
/// <summary>
/// Summary description for FormItGetAllWebFormFieldsJSONRequest
/// </summary>
[DataContract]
public class FormItGetAllWebFormFieldsJSONRequest : CBaseAdministrationRequest
{
	/// <summary>
	/// Adds no members; the inherited members fully describe the request.
	/// </summary>
	public FormItGetAllWebFormFieldsJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItGetAllWebFormFieldsJSONResponse
/// </summary>
[DataContract]
public class FormItGetAllWebFormFieldsJSONResponse : CBaseResponse
{
	/// <summary>
	/// Left null until set; an empty result and an unset one differ only in null versus a
	/// zero-length array.
	/// </summary>
	WebFormFieldList[] flWebFormFields;
	public FormItGetAllWebFormFieldsJSONResponse()
	{
	}
	
	[DataMember]
	public WebFormFieldList[] WebFormFields
	{
		get { return flWebFormFields; }
		set { flWebFormFields = value; }
	}
}
/// <summary>
/// Summary description for FormItGetValidationFormDataJSONRequest
/// </summary>
[DataContract]
public class FormItGetValidationFormDataJSONRequest : CBaseAdministrationRequest
{
	/// <summary>
	/// Both identifiers are plain strings; a null or empty value is passed through unchanged.
	/// </summary>
	string strWebFormName;
	string strTemplateGUID;
	
	[DataMember]
	public string WebFormName
	{
		get { return strWebFormName; }
		set { strWebFormName = value; }
	}
	
	[DataMember]
	public string TemplateGUID
	{
		get { return strTemplateGUID; }
		set { strTemplateGUID = value; }
	}
	
	public FormItGetValidationFormDataJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItGetValidationFormDataJSONResponse
/// </summary>
[DataContract]
public class FormItGetValidationFormDataJSONResponse : CBaseResponse
{
	/// <summary>
	/// Holds the list of submissions together with TemplateName; the two are set independently.
	/// </summary>
	WebFormSubmissions[] fsSubmissions;
	string strTemplateName;
	public FormItGetValidationFormDataJSONResponse()
	{
	}
	[DataMember]
	public WebFormSubmissions[] FSSubmissions
	{
		get { return fsSubmissions; }
		set { fsSubmissions = value; }
	}
	
	[DataMember]
	public string TemplateName
	{
		get { return strTemplateName; }
		set { strTemplateName = value; }
	}
}
/// <summary>
/// Summary description for FormItValidateTemplateJSONRequest
/// </summary>
[DataContract]
public class FormItValidateTemplateJSONRequest : CBaseAdministrationRequest
{
	/// <summary>
	/// This member set is identical to FormItValidateFortisJSONRequest and
	/// FormItValidateEmailJSONRequest, but each is a separate contract, so a change to one does not
	/// reach the other two.
	/// </summary>
	string strSubmissionDataGUID;
	/// <summary>
	/// A single FormSubmissionSettings, where the get-all response carries an array of them.
	/// </summary>
	FormSubmissionSettings fsSettings;
	/// <summary>
	/// object[][] here, one level fewer than the object[][][] FieldMapping in the get-all response.
	/// </summary>
	object[][] objFieldMapping;
	object[][] objBarcodes;
	/// <summary>
	/// A fully qualified DatabaseInfo array, so several entries can travel with one request.
	/// </summary>
	DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] dbiDatabases;
	string strFullFolderPath;
	public FormItValidateTemplateJSONRequest()
	{
	}
	[DataMember]
	public string SubmissionDataGUID
	{
		get { return strSubmissionDataGUID; }
		set { strSubmissionDataGUID = value; }
	}
	
	[DataMember]
	public FormSubmissionSettings FSSettings
	{
		get { return fsSettings;}
		set { fsSettings = value; }
	}
	
	[DataMember]
	public object[][] FieldMapping
	{
		get { return objFieldMapping; }
		set { objFieldMapping = value; }
	}
	
	[DataMember]
	public object[][] Barcodes
	{
		get { return objBarcodes; }
		set { objBarcodes = value; }
	}
	
	[DataMember]
	public DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] Databases
	{
		get { return dbiDatabases; }
		set { dbiDatabases = value; }
	}
	
	[DataMember]
	public string FullFolderPath
	{
		get { return strFullFolderPath; }
		set { strFullFolderPath = value; }
	}
}
/// <summary>
/// Summary description for FormItValidateTemplateJSONResponse
/// </summary>
[DataContract]
public class FormItValidateTemplateJSONResponse : CBaseResponse
{
	/// <summary>
	/// Three independent strings; nothing requires OutputFileName to be part of GeneratedFilePath.
	/// </summary>
	string strGeneratedFilePath;
	string strOutputFileName;
	string strDetailsHTML;
	public FormItValidateTemplateJSONResponse()
	{
	}
	
	[DataMember]
	public string GeneratedFilePath
	{
		get { return strGeneratedFilePath; }
		set { strGeneratedFilePath = value; }
	}
	
	[DataMember]
	public string OutputFileName
	{
		get { return strOutputFileName; }
		set { strOutputFileName = value; }
	}
	
	[DataMember]
	public string DetailsHTML
	{
		get { return strDetailsHTML; }
		set { strDetailsHTML = value; }
	}
}

/// <summary>
/// Summary description for FormItValidateFortisJSONRequest
/// </summary>
[DataContract]
public class FormItValidateFortisJSONRequest : CBaseAdministrationRequest
{
	/// <summary>
	/// Same members, types and names as the template validation request, so both produce the same
	/// serialized shape.
	/// </summary>
	string strSubmissionDataGUID;
	FormSubmissionSettings fsSettings;
	object[][] objFieldMapping;
	object[][] objBarcodes;
	DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] dbiDatabases;
	string strFullFolderPath;
	public FormItValidateFortisJSONRequest()
	{
	}
	[DataMember]
	public string SubmissionDataGUID
	{
		get { return strSubmissionDataGUID; }
		set { strSubmissionDataGUID = value; }
	}
	
	[DataMember]
	public FormSubmissionSettings FSSettings
	{
		get { return fsSettings;}
		set { fsSettings = value; }
	}
	
	[DataMember]
	public object[][] FieldMapping
	{
		get { return objFieldMapping; }
		set { objFieldMapping = value; }
	}
	
	[DataMember]
	public object[][] Barcodes
	{
		get { return objBarcodes; }
		set { objBarcodes = value; }
	}
	
	[DataMember]
	public DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] Databases
	{
		get { return dbiDatabases; }
		set { dbiDatabases = value; }
	}
	
	[DataMember]
	public string FullFolderPath
	{
		get { return strFullFolderPath; }
		set { strFullFolderPath = value; }
	}
}
/// <summary>
/// Summary description for FormItValidateFortisJSONResponse
/// </summary>
[DataContract]
public class FormItValidateFortisJSONResponse : CBaseResponse
{
	/// <summary>
	/// The request also carries a FullFolderPath, and nothing in these classes ties the two values
	/// together.
	/// </summary>
	string strDetailsHTML;
	string strFullFolderPath;
	public FormItValidateFortisJSONResponse()
	{
	}
	
	[DataMember]
	public string DetailsHTML
	{
		get { return strDetailsHTML; }
		set { strDetailsHTML = value; }
	}
	
	[DataMember]
	public string FullFolderPath
	{
		get { return strFullFolderPath; }
		set { strFullFolderPath = value; }
	}
}
/// <summary>
/// Summary description for FormItValidateEmailJSONRequest
/// </summary>
[DataContract]
public class FormItValidateEmailJSONRequest : CBaseAdministrationRequest
{
	string strSubmissionDataGUID;
	FormSubmissionSettings fsSettings;
	object[][] objFieldMapping;
	object[][] objBarcodes;
	DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] dbiDatabases;
	string strFullFolderPath;
	public FormItValidateEmailJSONRequest()
	{
	}
	[DataMember]
	public string SubmissionDataGUID
	{
		get { return strSubmissionDataGUID; }
		set { strSubmissionDataGUID = value; }
	}
	
	[DataMember]
	public FormSubmissionSettings FSSettings
	{
		get { return fsSettings;}
		set { fsSettings = value; }
	}
	
	[DataMember]
	public object[][] FieldMapping
	{
		get { return objFieldMapping; }
		set { objFieldMapping = value; }
	}
	
	[DataMember]
	public object[][] Barcodes
	{
		get { return objBarcodes; }
		set { objBarcodes = value; }
	}
	
	[DataMember]
	public DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] Databases
	{
		get { return dbiDatabases; }
		set { dbiDatabases = value; }
	}
	
	[DataMember]
	public string FullFolderPath
	{
		get { return strFullFolderPath; }
		set { strFullFolderPath = value; }
	}
}
/// <summary>
/// Summary description for FormItValidateEmailJSONResponse
/// </summary>
[DataContract]
public class FormItValidateEmailJSONResponse : CBaseResponse
{
	/// <summary>
	/// Carries only DetailsHTML, the smallest of the three validation responses.
	/// </summary>
	string strDetailsHTML;
	public FormItValidateEmailJSONResponse()
	{
	}
	
	[DataMember]
	public string DetailsHTML
	{
		get { return strDetailsHTML; }
		set { strDetailsHTML = value; }
	}
}

/// <summary>
/// Summary description for FormItTestEmailJSONRequest
/// </summary>
[DataContract]
public class FormItTestEmailJSONRequest : CBaseAdministrationRequest
{
	/// <summary>
	/// All connection settings are strings, UseSSL included, so turning it into a boolean is left
	/// to the consumer.
	/// </summary>
	string strServer;
	string strUsername;
	string strPassword;
	string strUseSSL;
	string strTo;
	string strFrom;
	
	[DataMember]
	public string Server
	{
		get { return strServer; }
		set { strServer = value; }
	}
	
	[DataMember]
	public string Username
	{
		get { return strUsername; }
		set { strUsername = value; }
	}
	
	[DataMember]
	public string Password
	{
		get { return strPassword; }
		set { strPassword = value; }
	}
	
	[DataMember]
	public string UseSSL
	{
		get { return strUseSSL; }
		set { strUseSSL = value; }
	}
	
	[DataMember]
	public string To
	{
		get { return strTo; }
		set { strTo = value; }
	}
	
	[DataMember]
	public string From
	{
		get { return strFrom; }
		set { strFrom = value; }
	}
	
	public FormItTestEmailJSONRequest()
	{
	}
}
/// <summary>
/// Summary description for FormItTestEmailJSONResponse
/// </summary>
[DataContract]
public class FormItTestEmailJSONResponse : CBaseResponse
{
	/// <summary>
	/// Adds no members; any result travels in the inherited CBaseResponse members.
	/// </summary>
	public FormItTestEmailJSONResponse()
	{
	}
}

/// <summary>
/// Summary description for TagReplacementValues
/// </summary>
[DataContract]
public class TagReplacementValues
{
	/// <summary>
	/// Each section is its own data contract, so it serializes as a nested object under the
	/// property name.
	/// </summary>
	WebFormTagValues wftWebFormTags;
	FortisTagValues ftFortisTags;
	OtherTagValues otOtherTags;
	
	/// <summary>
	/// Creates all three sections, so an instance built in code starts with none of them null; on
	/// deserialization the constructor is skipped, so a section exists only if the payload supplies
	/// it.
	/// </summary>
	public TagReplacementValues()
	{
		wftWebFormTags = new WebFormTagValues();
		ftFortisTags = new FortisTagValues();
		otOtherTags = new OtherTagValues();
	}
	
	/// <summary>
	/// The setter accepts null, which undoes the constructor's setup for this section.
	/// </summary>
	[DataMember]
	public WebFormTagValues WebFormTags
	{
		get { return wftWebFormTags; }
		set { wftWebFormTags = value; }
	}
	
	[DataMember]
	public FortisTagValues FortisTags
	{
		get { return ftFortisTags; }
		set { ftFortisTags = value; }
	}
	
	[DataMember]
	public OtherTagValues OtherTags
	{
		get { return otOtherTags; }
		set { otOtherTags = value; }
	}
}
/// <summary>
/// Summary description for WebFormTagValues
/// </summary>
[DataContract]
public class WebFormTagValues
{
	/// <summary>
	/// Two separate arrays; nothing checks that their lengths match or that equal positions belong
	/// together, so that pairing rests with the code that fills them.
	/// </summary>
	string[] strarrFormFieldNames;
	string[] strarrFormFieldData;
	/// <summary>
	/// Leaves both arrays null, unlike the string members of the other two tag classes, which start
	/// empty.
	/// </summary>
	public WebFormTagValues()
	{
	}
	[DataMember]
	public string[] FormFieldNames
	{
		get { return strarrFormFieldNames; }
		set { strarrFormFieldNames = value; }
	}
	
	[DataMember]
	public string[] FormFieldData
	{
		get { return strarrFormFieldData; }
		set { strarrFormFieldData = value; }
	}
}
/// <summary>
/// Summary description for FortisTagValues
/// </summary>
[DataContract]
public class FortisTagValues
{
	string strDatabase;
	string strDatabaseID;
	string strDocumentType;
	string strDocumentTypeID;
	/// <summary>
	/// Starts every string as empty rather than null, so a freshly built instance can go into
	/// string operations without null checks; for example Database.Length is 0 instead of throwing.
	/// </summary>
	public FortisTagValues()
	{
		strDatabase = "";
		strDatabaseID = "";
		strDocumentType = "";
		strDocumentTypeID = "";
	}
	[DataMember]
	public string Database
	{
		get { return strDatabase; }
		set { strDatabase = value; }
	}
	
	[DataMember]
	public string DatabaseID
	{
		get { return strDatabaseID; }
		set { strDatabaseID = value; }
	}
	
	[DataMember]
	public string DocumentType
	{
		get { return strDocumentType; }
		set { strDocumentType = value; }
	}
	
	[DataMember]
	public string DocumentTypeID
	{
		get { return strDocumentTypeID; }
		set { strDocumentTypeID = value; }
	}
}
/// <summary>
/// Summary description for OtherTagValues
/// </summary>
[DataContract]
public class OtherTagValues
{
	string strTemplateName;
	string strWebFormName;
	string strWebFormSubmissionGUID;
	/// <summary>
	/// DateTime is a value type and the constructor does not set it, so it starts as
	/// default(DateTime), which equals DateTime.MinValue.
	/// </summary>
	DateTime dtDateAndTime;
	string strServerName;
	string strServerDomain;
	string strGUID;
	
	/// <summary>
	/// Sets the six strings to empty; DateAndTime keeps its default value.
	/// </summary>
	public OtherTagValues()
	{
		strTemplateName = "";
		strWebFormName = "";
		strWebFormSubmissionGUID = "";
		strServerName = "";
		strServerDomain = "";
		strGUID = "";
	}
	
	[DataMember]
	public string TemplateName
	{
		get { return strTemplateName; }
		set { strTemplateName = value; }
	}
	
	[DataMember]
	public string WebFormName
	{
		get { return strWebFormName; }
		set { strWebFormName = value; }
	}
	
	[DataMember]
	public string WebFormSubmissionGUID
	{
		get { return strWebFormSubmissionGUID; }
		set { strWebFormSubmissionGUID = value; }
	}
	
	/// <summary>
	/// Serialized as a DateTime; any Kind or time zone handling depends on how the caller sets the
	/// value.
	/// </summary>
	[DataMember]
	public DateTime DateAndTime
	{
		get { return dtDateAndTime; }
		set { dtDateAndTime = value; }
	}
	
	[DataMember]
	public string ServerName
	{
		get { return strServerName; }
		set { strServerName = value; }
	}
	
	[DataMember]
	public string ServerDomain
	{
		get { return strServerDomain; }
		set { strServerDomain = value; }
	}
	
	[DataMember]
	public string GUID
	{
		get { return strGUID; }
		set { strGUID = value; }
	}
}
