/*
 * Declares the data-contract classes that a data-contract serializer turns into messages and back.
 * There are ten rule descriptions and the request and response shapes for a document query, a
 * document fetch, a document-URL cleanup and a document action. Every property is a plain get/set
 * over a private field and carries [DataMember], so the serializer reads and writes the
 * properties, and their names rather than the field names are the wire names. No class validates,
 * converts or copies a value: a getter returns the stored reference and a setter replaces it. Most
 * requests and responses derive from a base request or response class, and that class's members
 * travel with each message too.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
  
using DORLERIA.FortisBlue.Util;

using System.Xml.Serialization;
using WebflowServiceProxy.FBDocumentService;
using DORLERIA.FortisBlue.DataContracts;
using WebflowServiceProxy;

#region FolderTypeRule
/// <summary>
/// Holds a folder rule as five strings. Nothing here checks that the IDs are well formed or point
/// at real records, so any text, or null, passes through unchanged. Because [DataContract] sets no
/// Name, the contract name is the class name, and renaming the class changes what the other side of
/// the wire sees.
/// </summary>
[DataContract]
public class FolderTypeRule
{
   #region Member vars
   /// <summary>
   /// Each field starts as null, and the empty constructor leaves it null. A data-contract
   /// serializer does not run constructors when it builds an object, so a member missing from an
   /// incoming message also stays null.
   /// </summary>
   private string strFolderRuleName;
   private string strFolderRuleDescription;
   private string strFolderRuleNewDatabaseID;
   private string strFolderRuleStartFolderID;
   private string strFolderRuleAdditionalFolderPath;
   #endregion
   #region Constructors
   /// <summary>
   /// Default Constructor
   /// </summary>
   public FolderTypeRule()
   {
   }
   #endregion
   #region Properties

   /// <summary>
   /// [DataMember] sits on the property, not the field, so the wire name is FolderRuleName.
   /// Renaming the private field changes nothing on the wire, but renaming the property breaks
   /// peers that still use the old name.
   /// </summary>
   [DataMember]
   public string FolderRuleName
   {
      get
      {
         return this.strFolderRuleName;
      }
      set
      {
         this.strFolderRuleName = value;
      }
   }
   [DataMember]
   public string FolderRuleDescription
   {
      get
      {
         return this.strFolderRuleDescription;
      }
      set
      {
         this.strFolderRuleDescription = value;
      }
   }
   /// <summary>
   /// The database and start-folder IDs are strings, not Guids, so their format is whatever the
   /// sender supplies, and an empty string is stored as readily as a real ID.
   /// </summary>
   [DataMember]
   public string FolderRuleNewDatabaseID
   {
      get
      {
         return this.strFolderRuleNewDatabaseID;
      }
      set
      {
         this.strFolderRuleNewDatabaseID = value;
      }
   }
   [DataMember]
   public string FolderRuleStartFolderID
   {
      get
      {
         return this.strFolderRuleStartFolderID;
      }
      set
      {
         this.strFolderRuleStartFolderID = value;
      }
   }
   /// <summary>
   /// Stored as given. No path joining, trimming or separator handling happens here.
   /// </summary>
   [DataMember]
   public string FolderRuleAdditionalFolderPath
   {
      get
      {
         return this.strFolderRuleAdditionalFolderPath;
      }
      set
      {
         this.strFolderRuleAdditionalFolderPath = value;
      }
   }
   #endregion
}
#endregion // FolderTypeRule
#region ProgramTypeRule
/// <summary>
/// Describes a program rule in seven string members, each null until set. Like every rule class
/// here it stands alone with no shared base, so a member added to one rule class does not appear in
/// the others.
/// </summary>
[DataContract]
public class ProgramTypeRule
{
   #region Member vars
   private string strProgramRuleName;
   private string strProgramRuleDescription;
   private string strProgramRulePath;
   private string strProgramRuleArguments;
   /// <summary>
   /// The wait flag, its timeout and the kill flag are strings rather than bool or int. Any reader
   /// that needs a flag or a number must parse them and decide what null, empty or malformed text
   /// means, because this class accepts any text.
   /// </summary>
   private string strProgramRuleWaitForExit;
   private string strProgramRuleWaitForExitTimeout;
   private string strProgramRuleKillAfterWait;
   #endregion
   #region Constructors
   /// <summary>
   /// Sets nothing, so an instance made with new and one built by the serializer both start with
   /// all seven members null.
   /// </summary>
   public ProgramTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string ProgramRuleName
   {
      get
      {
         return this.strProgramRuleName;
      }
      set
      {
         this.strProgramRuleName = value;
      }
   }
   [DataMember]
   public string ProgramRuleDescription
   {
      get
      {
         return this.strProgramRuleDescription;
      }
      set
      {
         this.strProgramRuleDescription = value;
      }
   }
   [DataMember]
   public string ProgramRulePath
   {
      get
      {
         return this.strProgramRulePath;
      }
      set
      {
         this.strProgramRulePath = value;
      }
   }
   [DataMember]
   public string ProgramRuleArguments
   {
      get
      {
         return this.strProgramRuleArguments;
      }
      set
      {
         this.strProgramRuleArguments = value;
      }
   }
   [DataMember]
   public string ProgramRuleWaitForExit
   {
      get
      {
         return this.strProgramRuleWaitForExit;
      }
      set
      {
         this.strProgramRuleWaitForExit = value;
      }
   }
   [DataMember]
   public string ProgramRuleWaitForExitTimeout
   {
      get
      {
         return this.strProgramRuleWaitForExitTimeout;
      }
      set
      {
         this.strProgramRuleWaitForExitTimeout = value;
      }
   }
   [DataMember]
   public string ProgramRuleKillAfterWait
   {
      get
      {
         return this.strProgramRuleKillAfterWait;
      }
      set
      {
         this.strProgramRuleKillAfterWait = value;
      }
   }
   #endregion
}
#endregion // ProgramTypeRule
#region ScriptTypeRule
/// <summary>
/// Has the program rule's three wait settings plus a script type, file name and parameter string,
/// but the two classes share no base. Code that handles both must read each one's own properties.
/// </summary>
[DataContract]
public class ScriptTypeRule
{
   #region Member vars
   private string strScriptRuleName;
   private string strScriptRuleDescription;
   /// <summary>
   /// Free text. The class defines no list of allowed script types and rejects none.
   /// </summary>
   private string strScriptRuleScriptType;
   private string strScriptRuleScriptFileName;
   /// <summary>
   /// The parameters are one string. Any structure inside it is left for the reader to split.
   /// </summary>
   private string strScriptRuleScriptParameters;
   /// <summary>
   /// These wait settings have the same string typing as the program rule's but carry the
   /// ScriptRule prefix in their wire names, so the two rule types cannot be read through one
   /// property name.
   /// </summary>
   private string strScriptRuleWaitForExit;
   private string strScriptRuleWaitForExitTimeout;
   private string strScriptRuleKillAfterWait;
   #endregion
   #region Constructors
   public ScriptTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string ScriptRuleName
   {
      get
      {
         return this.strScriptRuleName;
      }
      set
      {
         this.strScriptRuleName = value;
      }
   }
   [DataMember]
   public string ScriptRuleDescription
   {
      get
      {
         return this.strScriptRuleDescription;
      }
      set
      {
         this.strScriptRuleDescription = value;
      }
   }
   [DataMember]
   public string ScriptRuleScriptType
   {
      get
      {
         return this.strScriptRuleScriptType;
      }
      set
      {
         this.strScriptRuleScriptType = value;
      }
   }
   [DataMember]
   public string ScriptRuleScriptFileName
   {
      get
      {
         return this.strScriptRuleScriptFileName;
      }
      set
      {
         this.strScriptRuleScriptFileName = value;
      }
   }
   [DataMember]
   public string ScriptRuleScriptParameters
   {
      get
      {
         return this.strScriptRuleScriptParameters;
      }
      set
      {
         this.strScriptRuleScriptParameters = value;
      }
   }
   [DataMember]
   public string ScriptRuleWaitForExit
   {
      get
      {
         return this.strScriptRuleWaitForExit;
      }
      set
      {
         this.strScriptRuleWaitForExit = value;
      }
   }
   [DataMember]
   public string ScriptRuleWaitForExitTimeout
   {
      get
      {
         return this.strScriptRuleWaitForExitTimeout;
      }
      set
      {
         this.strScriptRuleWaitForExitTimeout = value;
      }
   }
   [DataMember]
   public string ScriptRuleKillAfterWait
   {
      get
      {
         return this.strScriptRuleKillAfterWait;
      }
      set
      {
         this.strScriptRuleKillAfterWait = value;
      }
   }
   #endregion
}
#endregion // ScriptTypeRule
#region SQLTypeRule
/// <summary>
/// Carries only a name and a description. It and the document-delete rule are the only rule classes
/// with just these two members.
/// </summary>
[DataContract]
public class SQLTypeRule
{
   #region Member vars
   /// <summary>
   /// Null until set. With no other settings in this class, the name and description are the whole
   /// message.
   /// </summary>
   private string strSQLRuleName;
   private string strSQLRuleDescription;
   #endregion
   #region Constructors
   public SQLTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string SQLRuleName
   {
      get
      {
         return this.strSQLRuleName;
      }
      set
      {
         this.strSQLRuleName = value;
      }
   }
   [DataMember]
   public string SQLRuleDescription
   {
      get
      {
         return this.strSQLRuleDescription;
      }
      set
      {
         this.strSQLRuleDescription = value;
      }
   }
   #endregion
}
#endregion // SQLTypeRule
#region SecurityPolicyChangeTypeRule
/// <summary>
/// Holds a name, a description and one policy ID, all strings.
/// </summary>
[DataContract]
public class SecurityPolicyChangeTypeRule
{
   #region Member vars
   private string strSecurityPolicyChangeRuleName;
   private string strSecurityPolicyChangeRuleDescription;
   /// <summary>
   /// A string, so an ID in any format, or none, is accepted and sent on unchanged.
   /// </summary>
   private string strSecurityPolicyChangeRuleSecurityPolicyID;
   #endregion
   #region Constructors
   public SecurityPolicyChangeTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string SecurityPolicyChangeRuleName
   {
      get
      {
         return this.strSecurityPolicyChangeRuleName;
      }
      set
      {
         this.strSecurityPolicyChangeRuleName = value;
      }
   }
   [DataMember]
   public string SecurityPolicyChangeRuleDescription
   {
      get
      {
         return this.strSecurityPolicyChangeRuleDescription;
      }
      set
      {
         this.strSecurityPolicyChangeRuleDescription = value;
      }
   }
   [DataMember]
   public string SecurityPolicyChangeRuleSecurityPolicyID
   {
      get
      {
         return this.strSecurityPolicyChangeRuleSecurityPolicyID;
      }
      set
      {
         this.strSecurityPolicyChangeRuleSecurityPolicyID = value;
      }
   }
   #endregion
}
#endregion // SecurityPolicyChangeTypeRule
#region DocumentDeleteTypeRule
/// <summary>
/// The name and description pair is all this rule carries. It has no further settings.
/// </summary>
[DataContract]
public class DocumentDeleteTypeRule
{
   #region Member vars
   private string strDocumentDeleteRuleName;
   private string strDocumentDeleteRuleDescription;
   #endregion
   #region Constructors
   public DocumentDeleteTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string DocumentDeleteRuleName
   {
      get
      {
         return this.strDocumentDeleteRuleName;
      }
      set
      {
         this.strDocumentDeleteRuleName = value;
      }
   }
   [DataMember]
   public string DocumentDeleteRuleDescription
   {
      get
      {
         return this.strDocumentDeleteRuleDescription;
      }
      set
      {
         this.strDocumentDeleteRuleDescription = value;
      }
   }
   #endregion
}
#endregion // DocumentDeleteTypeRule
#region DataExportTypeRule
/// <summary>
/// The largest rule class, with ten string members. Four describe a data file (path, name, mode and
/// format definition), and four cover documents (path, name, export type and an export flag).
/// </summary>
[DataContract]
public class DataExportTypeRule
{
   #region Member vars
   private string strDataExportRuleName;
   private string strDataExportRuleDescription;
   private string strDataExportRuleDataFilePath;
   private string strDataExportRuleDataFileName;
   /// <summary>
   /// The mode and the document export type are free text. No accepted values are listed or
   /// enforced here.
   /// </summary>
   private string strDataExportRuleDataFileMode;
   /// <summary>
   /// The format definition is one string. The class does not parse it or check it is well formed.
   /// </summary>
   private string strDataExportRuleFormatDefinition;
   /// <summary>
   /// The export flag is a string, not a bool, so a reader has to parse it, and null or empty
   /// passes through.
   /// </summary>
   private string strDataExportRuleExportDocuments;
   private string strDataExportRuleDocumentFilePath;
   private string strDataExportRuleDocumentFileName;
   private string strDataExportRuleDocumentExportType;
   #endregion
   #region Constructors
   public DataExportTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string DataExportRuleName
   {
      get
      {
         return this.strDataExportRuleName;
      }
      set
      {
         this.strDataExportRuleName = value;
      }
   }
   [DataMember]
   public string DataExportRuleDescription
   {
      get
      {
         return this.strDataExportRuleDescription;
      }
      set
      {
         this.strDataExportRuleDescription = value;
      }
   }
   [DataMember]
   public string DataExportRuleDataFilePath
   {
      get
      {
         return this.strDataExportRuleDataFilePath;
      }
      set
      {
         this.strDataExportRuleDataFilePath = value;
      }
   }
   [DataMember]
   public string DataExportRuleDataFileName
   {
      get
      {
         return this.strDataExportRuleDataFileName;
      }
      set
      {
         this.strDataExportRuleDataFileName = value;
      }
   }
   [DataMember]
   public string DataExportRuleDataFileMode
   {
      get
      {
         return this.strDataExportRuleDataFileMode;
      }
      set
      {
         this.strDataExportRuleDataFileMode = value;
      }
   }
   [DataMember]
   public string DataExportRuleFormatDefinition
   {
      get
      {
         return this.strDataExportRuleFormatDefinition;
      }
      set
      {
         this.strDataExportRuleFormatDefinition = value;
      }
   }
   [DataMember]
   public string DataExportRuleExportDocuments
   {
      get
      {
         return this.strDataExportRuleExportDocuments;
      }
      set
      {
         this.strDataExportRuleExportDocuments = value;
      }
   }
   [DataMember]
   public string DataExportRuleDocumentFilePath
   {
      get
      {
         return this.strDataExportRuleDocumentFilePath;
      }
      set
      {
         this.strDataExportRuleDocumentFilePath = value;
      }
   }
   [DataMember]
   public string DataExportRuleDocumentFileName
   {
      get
      {
         return this.strDataExportRuleDocumentFileName;
      }
      set
      {
         this.strDataExportRuleDocumentFileName = value;
      }
   }
   [DataMember]
   public string DataExportRuleDocumentExportType
   {
      get
      {
         return this.strDataExportRuleDocumentExportType;
      }
      set
      {
         this.strDataExportRuleDocumentExportType = value;
      }
   }
   #endregion
}
#endregion // DataExportTypeRule
#region StepExecuteTypeRule
/// <summary>
/// Eight string members name a step, two query settings, a query type, a process type and a
/// no-document handler. Each value is a single string, and this class parses none of them.
/// </summary>
[DataContract]
public class StepExecuteTypeRule
{
   #region Member vars
   private string strStepExecuteRuleName;
   private string strStepExecuteRuleDescription;
   private string strStepExecuteRuleStepName;
   private string strStepExecuteRuleQueryType;
   /// <summary>
   /// The field rules and prompt values are each one string. Whatever structure they carry is not
   /// interpreted or checked here.
   /// </summary>
   private string strStepExecuteRuleQueryFieldRules;
   private string strStepExecuteRuleQueryPromptValues;
   private string strStepExecuteRuleProcessType;
   /// <summary>
   /// Free text, null until set. Nothing limits which handler names may be given.
   /// </summary>
   private string strStepExecuteRuleNoDocHandler;
   #endregion
   #region Constructors
   public StepExecuteTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string StepExecuteRuleName
   {
      get
      {
         return this.strStepExecuteRuleName;
      }
      set
      {
         this.strStepExecuteRuleName = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleDescription
   {
      get
      {
         return this.strStepExecuteRuleDescription;
      }
      set
      {
         this.strStepExecuteRuleDescription = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleStepName
   {
      get
      {
         return this.strStepExecuteRuleStepName;
      }
      set
      {
         this.strStepExecuteRuleStepName = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleQueryType
   {
      get
      {
         return this.strStepExecuteRuleQueryType;
      }
      set
      {
         this.strStepExecuteRuleQueryType = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleQueryFieldRules
   {
      get
      {
         return this.strStepExecuteRuleQueryFieldRules;
      }
      set
      {
         this.strStepExecuteRuleQueryFieldRules = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleQueryPromptValues
   {
      get
      {
         return this.strStepExecuteRuleQueryPromptValues;
      }
      set
      {
         this.strStepExecuteRuleQueryPromptValues = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleProcessType
   {
      get
      {
         return this.strStepExecuteRuleProcessType;
      }
      set
      {
         this.strStepExecuteRuleProcessType = value;
      }
   }
   [DataMember]
   public string StepExecuteRuleNoDocHandler
   {
      get
      {
         return this.strStepExecuteRuleNoDocHandler;
      }
      set
      {
         this.strStepExecuteRuleNoDocHandler = value;
      }
   }
   #endregion
}
#endregion // StepExecuteTypeRule
#region DatabaseLookupTypeRule
/// <summary>
/// Five string members. Unlike every other rule class, three of them carry no rule prefix, so their
/// wire names are LookupField, LookupFieldID and MultipleRecords, and they could collide with a
/// similarly named member if this class ever gained a base.
/// </summary>
[DataContract]
public class DatabaseLookupTypeRule
{
   #region Member vars
   private string strDatabaseLookupRuleName;
   private string strDatabaseLookupRuleDescription;
   /// <summary>
   /// The lookup field name and its ID are independent strings. Nothing here checks that they match
   /// or that either is set.
   /// </summary>
   private string strLookupField;
   private string strLookupFieldID;
   /// <summary>
   /// A string, not a bool, so a reader must parse it and choose a meaning for null or empty.
   /// </summary>
   private string strMultipleRecords;
   #endregion
   #region Constructors
   public DatabaseLookupTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string DatabaseLookupRuleName
   {
      get
      {
         return this.strDatabaseLookupRuleName;
      }
      set
      {
         this.strDatabaseLookupRuleName = value;
      }
   }
   [DataMember]
   public string DatabaseLookupRuleDescription
   {
      get
      {
         return this.strDatabaseLookupRuleDescription;
      }
      set
      {
         this.strDatabaseLookupRuleDescription = value;
      }
   }
   [DataMember]
   public string LookupField
   {
      get
      {
         return this.strLookupField;
      }
      set
      {
         this.strLookupField = value;
      }
   }
   [DataMember]
   public string LookupFieldID
   {
      get
      {
         return this.strLookupFieldID;
      }
      set
      {
         this.strLookupFieldID = value;
      }
   }
   [DataMember]
   public string MultipleRecords
   {
      get
      {
         return this.strMultipleRecords;
      }
      set
      {
         this.strMultipleRecords = value;
      }
   }
   #endregion
}
#endregion // DatabaseLookupTypeRule
#region CaptureTemplateTypeRule
/// <summary>
/// Carries a name, a description and one template ID string.
/// </summary>
[DataContract]
public class CaptureTemplateTypeRule
{
   #region Member vars
   private string strCaptureTemplateRuleName;
   private string strCaptureTemplateRuleDescription;
   /// <summary>
   /// The ID is kept as text. No Guid parsing or format check happens here.
   /// </summary>
   private string strCaptureTemplateRuleID;
   #endregion
   #region Constructors
   public CaptureTemplateTypeRule()
   {
   }
   #endregion
   #region Properties

   [DataMember]
   public string CaptureTemplateRuleName
   {
      get
      {
         return this.strCaptureTemplateRuleName;
      }
      set
      {
         this.strCaptureTemplateRuleName = value;
      }
   }
   [DataMember]
   public string CaptureTemplateRuleDescription
   {
      get
      {
         return this.strCaptureTemplateRuleDescription;
      }
      set
      {
         this.strCaptureTemplateRuleDescription = value;
      }
   }
   [DataMember]
   public string CaptureTemplateRuleID
   {
      get
      {
         return this.strCaptureTemplateRuleID;
      }
      set
      {
         this.strCaptureTemplateRuleID = value;
      }
   }
   #endregion
}
#endregion // CaptureTemplateTypeRule
#region WebflowWebQueryJSONRequest

/// <summary>
/// Query request that names a document type by name and by ID. It also carries a step, process
/// labels, row bounds, a count flag and a sort override. It derives from CBaseDocumentRequest, and
/// the serializer writes that base class's members before this class's own.
/// </summary>
[DataContract]
public class WebflowWebQueryJSONRequest : CBaseDocumentRequest
{
   #region Member vars

   /// <summary>
   /// DocType and DocTypeID are separate strings. Nothing here keeps them consistent or decides
   /// which one wins when both are set and disagree.
   /// </summary>
   private string strDocType;
   private string strDocTypeID;
   private UserStep usStep;
   private string strProcessName;
   private string strProcessDescription;
   /// <summary>
   /// The row bounds are plain ints that default to 0 when absent. No check rejects negatives or
   /// keeps StartRow at or below EndRow, so StartRow 50 with EndRow 10 is stored exactly as sent.
   /// </summary>
   private int startRow;
   private int endRow;
   /// <summary>
   /// Defaults to false when the incoming message omits it, just as an unset instance reports
   /// false.
   /// </summary>
   private bool getCount;
   private string sortOverrideField;
   #endregion
   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebQueryJSONRequest()
   {
   }
   #endregion

   #region Properties

   /// <summary>
   /// [DataMember] has no Order here, so within this class the serializer emits DocType, DocTypeID,
   /// EndRow, GetCount, ProcessDescription, ProcessName, SortOverrideField, StartRow, Step in
   /// alphabetical order. Reordering these declarations therefore does not change the wire order.
   /// </summary>
   [DataMember]
   public string DocType
   {
      get
      {
         return this.strDocType;
      }
      set
      {
         this.strDocType = value;
      }
   }
   [DataMember]
   public string DocTypeID
   {
      get
      {
         return this.strDocTypeID;
      }
      set
      {
         this.strDocTypeID = value;
      }
   }
   [DataMember]
   public UserStep Step
   {
      get
      {
         return this.usStep;
      }
      set
      {
         this.usStep = value;
      }
   }
   [DataMember]
   public string ProcessName
   {
      get
      {
         return this.strProcessName;
      }
      set
      {
         this.strProcessName = value;
      }
   }
   [DataMember]
   public string ProcessDescription
   {
      get
      {
         return this.strProcessDescription;
      }
      set
      {
         this.strProcessDescription = value;
      }
   }
   [DataMember]
   public int StartRow
   {
      get
      {
         return this.startRow;
      }
      set
      {
         this.startRow = value;
      }
   }
   [DataMember]
   public int EndRow
   {
      get
      {
         return this.endRow;
      }
      set
      {
         this.endRow = value;
      }
   }
   [DataMember]
   public bool GetCount
   {
      get
      {
         return this.getCount;
      }
      set
      {
         this.getCount = value;
      }
   }

   /// <summary>
   /// Null unless set. The class does not check that the value names a real field.
   /// </summary>
   [DataMember]
   public string SortOverrideField
   {
      get
      {
         return this.sortOverrideField;
      }
      set
      {
         this.sortOverrideField = value;
      }
   }
   #endregion
}
#endregion // WebflowWebQueryJSONRequest
#region WebflowWebQueryJSONResponse

/// <summary>
/// Query response with user info, an array of document results and a separate count. Count is its
/// own int, so it is not tied to Documents.Length: Count 120 with 20 results can be sent.
/// </summary>
[DataContract]
public class WebflowWebQueryJSONResponse : CBaseResponse
{
   #region Member vars

   /// <summary>
   /// The fully qualified type names pin these members to the imported DataContracts namespace. A
   /// short name would resolve through the using directives and could become ambiguous if another
   /// imported namespace declared the same name.
   /// </summary>
   private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;
   /// <summary>
   /// The getter hands out this array itself, so changing an element through Documents changes this
   /// response. A null array and an empty one are written differently on the wire.
   /// </summary>
   private DORLERIA.FortisBlue.DataContracts.DocumentResults[] arrDocuments;
   private int count;
   #endregion
   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebQueryJSONResponse()
   {
   }
   #endregion

   #region Properties

   /// <summary>
   /// Defaults to 0 when unset. Zero alone cannot tell "no matches" apart from "count not filled
   /// in".
   /// </summary>
   [DataMember]
   public int Count
   {
      get
      {
         return this.count;
      }
      set
      {
         this.count = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
   {
      get
      {
         return this.uiUserInfo;
      }
      set
      {
         this.uiUserInfo = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.DocumentResults[] Documents
   {
      get
      {
         return this.arrDocuments;
      }
      set
      {
         this.arrDocuments = value;
      }
   }
   #endregion
}
#endregion // WebflowWebQueryJSONResponse

#region WebflowWebGetDocumentJSONRequest
/// <summary>
/// Identifies one document by database, type and ID strings. It also carries a step, a host string,
/// tab details, cached pick-list names and process labels, and it inherits its base request's
/// members.
/// </summary>
[DataContract]
public class WebflowWebGetDocumentJSONRequest : CBaseDocumentRequest
{
   #region Member vars

   private string strDatabase;
   private string strDocType;
   /// <summary>
   /// Kept as text. No parse or existence check happens here, and database, type and ID are not
   /// checked against each other.
   /// </summary>
   private string strDocID;
   private UserStep usStep;

   /// <summary>
   /// Host, tab ID and tab title are plain strings. No URL or format validation happens here.
   /// </summary>
   private string strWebflowWebServicesHost;
   private string strWebflowTabId;
   private string strWebflowTabTitle;

   /// <summary>
   /// Two string arrays stored by reference. They may be null, empty or hold duplicates, and this
   /// class rejects none of these.
   /// </summary>
   private string[] arrPickListsCached;
   private string[] arrNestedPickListsCached;

   /// <summary>
   /// Process name and description appear with the same wire names on the query, document and
   /// action requests.
   /// </summary>
   private string strProcessName;
   private string strProcessDescription;
   #endregion
      
   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebGetDocumentJSONRequest()
   {
   }
   #endregion

   #region Properties

   [DataMember]
   public string Database
   {
      get
      {
         return this.strDatabase;
      }
      set
      {
         this.strDatabase = value;
      }
   }
   [DataMember]
   public string DocType
   {
      get
      {
         return this.strDocType;
      }
      set
      {
         this.strDocType = value;
      }
   }
   [DataMember]
   public string DocID
   {
      get
      {
         return this.strDocID;
      }
      set
      {
         this.strDocID = value;
      }
   }

   [DataMember]
   public UserStep Step
   {
      get
      {
         return this.usStep;
      }
      set
      {
         this.usStep = value;
      }
   }


   [DataMember]
   public string WebflowWebServicesHost
   {
      get
      {
         return this.strWebflowWebServicesHost;
      }
      set
      {
         this.strWebflowWebServicesHost = value;
      }
   }
   [DataMember]
   public string WebflowTabId
   {
      get
      {
         return this.strWebflowTabId;
      }
      set
      {
         this.strWebflowTabId = value;
      }
   }
   [DataMember]
   public string WebflowTabTitle
   {
      get
      {
         return this.strWebflowTabTitle;
      }
      set
      {
         this.strWebflowTabTitle = value;
      }
   }
   [DataMember]
   public string[] PickListsCached
   {
      get
      {
         return this.arrPickListsCached;
      }
      set
      {
         this.arrPickListsCached = value;
      }
   }
   [DataMember]
   public string[] NestedPickListsCached
   {
      get
      {
         return this.arrNestedPickListsCached;
      }
      set
      {
         this.arrNestedPickListsCached = value;
      }
   }
   [DataMember]
   public string ProcessName
   {
      get
      {
         return this.strProcessName;
      }
      set
      {
         this.strProcessName = value;
      }
   }
   [DataMember]
   public string ProcessDescription
   {
      get
      {
         return this.strProcessDescription;
      }
      set
      {
         this.strProcessDescription = value;
      }
   }
   #endregion
}
#endregion // WebflowWebGetDocumentJSONRequest

#region WebflowWebGetDocumentJSONResponse
/// <summary>
/// Document response holding the same six members as the data-only response under the same names,
/// plus DocURL, PickLists, FormatMasks and DocumentTypeID. The two classes are not related by
/// inheritance, so a change to a shared member must be made in both by hand.
/// </summary>
[DataContract]
public class WebflowWebGetDocumentJSONResponse : CBaseResponse
{
   #region Member vars
   
   private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;
   /// <summary>
   /// Despite its arr prefix, this field holds a single string, not an array.
   /// </summary>
   private string arrDocURL;
   private DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields;
   private DORLERIA.FortisBlue.DataContracts.FieldGroup[] arrDocTypeFieldGroups;
   private DORLERIA.FortisBlue.DataContracts.Document docDocument;
   private DORLERIA.FortisBlue.DataContracts.PicklistDefinition[] arrPickLists;
   /// <summary>
   /// OriginalFields is kept apart from Document. Nothing here keeps the two in step, and the
   /// serializer sends both as given.
   /// </summary>
   private string[] arrOriginalFields;
   private DORLERIA.FortisBlue.DataContracts.FieldGroupData[] arrFieldGroupData;
   /// <summary>
   /// The property and its type share the name FormatMasks, which C# permits, and the name is
   /// resolved by context inside this class.
   /// </summary>
   private FormatMasks[] arrFormatMasks;
   /// <summary>
   /// Guid is a value type, so DocumentTypeID is never null. A response that never sets it sends
   /// the default Guid instead of leaving the member absent, unlike the string type IDs on the
   /// requests.
   /// </summary>
   private System.Guid docTypeId;
   #endregion

   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebGetDocumentJSONResponse()
   {
   }
   #endregion

   #region Properties

   /// <summary>
   /// Sorts first among this class's members on the wire, because no Order is given and names are
   /// placed alphabetically after the base class's members.
   /// </summary>
   [DataMember]
   public System.Guid DocumentTypeID
   {
      get
      {
         return this.docTypeId;
      }
      set
      {
         this.docTypeId = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
   {
      get
      {
         return this.uiUserInfo;
      }
      set
      {
         this.uiUserInfo = value;
      }
   }
   [DataMember]
   public string DocURL
   {
      get
      {
         return this.arrDocURL;
      }
      set
      {
         this.arrDocURL = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.Field[] DocTypeFields
   {
      get
      {
         return this.arrDocTypeFields;
      }
      set
      {
         this.arrDocTypeFields = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.FieldGroup[] DocTypeFieldGroups
   {
      get
      {
         return this.arrDocTypeFieldGroups;
      }
      set
      {
         this.arrDocTypeFieldGroups = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.Document Document
   {
      get
      {
         return this.docDocument;
      }
      set
      {
         this.docDocument = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.PicklistDefinition[] PickLists
   {
      get
      {
         return this.arrPickLists;
      }
      set
      {
         this.arrPickLists = value;
      }
   }
   [DataMember]
   public string[] OriginalFields
   {
      get
      {
         return this.arrOriginalFields;
      }
      set
      {
         this.arrOriginalFields = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.FieldGroupData[] FieldGroupData
   {
      get
      {
         return this.arrFieldGroupData;
      }
      set
      {
         this.arrFieldGroupData = value;
      }
   }
   [DataMember]
   public FormatMasks[] FormatMasks
   {
      get
      {
         return this.arrFormatMasks;
      }
      set
      {
         this.arrFormatMasks = value;
      }
   }

   #endregion
}
#endregion // WebflowWebGetDocumentJSONResponse

#region WebflowWebGetDocumentDataJSONResponse
/// <summary>
/// Carries the six members it shares with the full document response, under the same wire names. A
/// reader of this response gets no DocURL, PickLists, FormatMasks or DocumentTypeID, and code
/// switching between the two must not expect them.
/// </summary>
[DataContract]
public class WebflowWebGetDocumentDataJSONResponse : CBaseResponse
{
   #region Member vars

   private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;
   private DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields;
   private DORLERIA.FortisBlue.DataContracts.FieldGroup[] arrDocTypeFieldGroups;
   /// <summary>
   /// A single Document reference, null until set. The getter returns the stored object, so edits
   /// through it change this response.
   /// </summary>
   private DORLERIA.FortisBlue.DataContracts.Document docDocument;
   private string[] arrOriginalFields;
   private DORLERIA.FortisBlue.DataContracts.FieldGroupData[] arrFieldGroupData;
   #endregion

   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebGetDocumentDataJSONResponse()
   {
   }
   #endregion

   #region Properties

   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
   {
      get
      {
         return this.uiUserInfo;
      }
      set
      {
         this.uiUserInfo = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.Field[] DocTypeFields
   {
      get
      {
         return this.arrDocTypeFields;
      }
      set
      {
         this.arrDocTypeFields = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.FieldGroup[] DocTypeFieldGroups
   {
      get
      {
         return this.arrDocTypeFieldGroups;
      }
      set
      {
         this.arrDocTypeFieldGroups = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.Document Document
   {
      get
      {
         return this.docDocument;
      }
      set
      {
         this.docDocument = value;
      }
   }
   [DataMember]
   public string[] OriginalFields
   {
      get
      {
         return this.arrOriginalFields;
      }
      set
      {
         this.arrOriginalFields = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.FieldGroupData[] FieldGroupData
   {
      get
      {
         return this.arrFieldGroupData;
      }
      set
      {
         this.arrFieldGroupData = value;
      }
   }

   #endregion
}
#endregion // WebflowWebGetDocumentDataJSONResponse

#region WebflowWebCleanDocumentsJSONRequest
/// <summary>
/// The only request class here without a base class. It serializes just DocumentURLs and CallerName
/// and none of the members the other requests inherit.
/// </summary>
[DataContract]
public class WebflowWebCleanDocumentsJSONRequest
{
   #region Member vars

   /// <summary>
   /// May be null, empty or hold duplicate URLs. The array is passed through as assigned, with no
   /// filtering or copying.
   /// </summary>
   private string[] arrDocumentURLs;
   /// <summary>
   /// A plain string. Nothing here checks that it is set.
   /// </summary>
   private string strCallerName;

   #endregion

   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebCleanDocumentsJSONRequest()
   {
   }
   #endregion

   #region Properties

   [DataMember]
   public string[] DocumentURLs
   {
      get
      {
         return this.arrDocumentURLs;
      }
      set
      {
         this.arrDocumentURLs = value;
      }
   }
   [DataMember]
   public string CallerName
   {
      get
      {
         return this.strCallerName;
      }
      set
      {
         this.strCallerName = value;
      }
   }

   #endregion
}
#endregion // WebflowWebCleanDocumentsJSONRequest

#region WebflowWebCleanDocumentsJSONResponse
/// <summary>
/// Adds no members. Everything it serializes comes from CBaseResponse, so this class only gives the
/// cleanup reply a contract name of its own.
/// </summary>
[DataContract]
public class WebflowWebCleanDocumentsJSONResponse : CBaseResponse
{
   #region Constructors

   /// <summary>
   /// Simple Constructor
   /// </summary>

   public WebflowWebCleanDocumentsJSONResponse()
   {
   }
   #endregion
}
#endregion // WebflowWebCleanDocumentsJSONResponse

#region WebflowWebProcessDocumentActionJSONRequest
/// <summary>
/// The largest request class. It names the database and document type by both name and ID, and
/// identifies the document by two separate ID strings. It also carries current and original field
/// values, field definitions and group data, a dirty flag, a tab ID, the action and step to run, a
/// document URL and process labels.
/// </summary>
[DataContract]
public class WebflowWebProcessDocumentActionJSONRequest : CBaseDocumentRequest
{
   #region Member vars
   /// <summary>
   /// The database and the document type each have a name and an ID member. These are independent
   /// strings, and nothing here requires either one or checks that they agree.
   /// </summary>
   private string strDatabaseName;
   private string strDocTypeName;
   private string strDocTypeID;
   private string strDatabaseID;
   /// <summary>
   /// ID and DocumentID are two separate strings. This class does not define how they relate or
   /// which takes precedence.
   /// </summary>
   private string strID;
   private string strDocumentID;
   /// <summary>
   /// FieldData and OriginalFieldData are parallel only by intent of shape, and no length check
   /// exists: 5 current values with 4 originals is stored as sent.
   /// </summary>
   private string[] arrFieldData;
   private string[] arrOriginalFieldData;
   /// <summary>
   /// These definition and group arrays have the same types as the members of the document
   /// responses, so values read from a response can be assigned here directly. The arrays are then
   /// shared references, not copies.
   /// </summary>
   private DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields;
   private DORLERIA.FortisBlue.DataContracts.FieldGroupData[] arrFieldGroupData;
   private DORLERIA.FortisBlue.DataContracts.FieldGroup[] arrDocTypeFieldGroups;
   /// <summary>
   /// Defaults to false and is set only by the sender. It is not worked out from any difference
   /// between FieldData and OriginalFieldData.
   /// </summary>
   private bool bDocumentDirty;
   private string strWebflowTabId;
   /// <summary>
   /// Free text. The class holds no list of valid action names and does not check it against
   /// StepToProcess.
   /// </summary>
   private string strActionNameToProcess;
   private UserStep usStepToProcess;
   /// <summary>
   /// A plain string, null until set, with no URL format check.
   /// </summary>
   private string strDocumentURL;

   private string strProcessName;
   private string strProcessDescription;

   #endregion
   #region Constructors
   /// <summary>
   /// Simple Constructor
   /// </summary>
   public WebflowWebProcessDocumentActionJSONRequest()
   {
   }
   #endregion
   #region Properties
   /// <summary>
   /// With no Order on any member, the serializer places ActionNameToProcess first among this
   /// class's members and Step-related and URL members by alphabet, whatever the declaration order
   /// below.
   /// </summary>
   [DataMember]
   public string DatabaseName
   {
      get
      {
         return this.strDatabaseName;
      }
      set
      {
         this.strDatabaseName = value;
      }
   }
   [DataMember]
   public string DatabaseID
   {
      get
      {
         return this.strDatabaseID;
      }
      set
      {
         this.strDatabaseID = value;
      }
   }
   [DataMember]
   public string DocTypeName
   {
      get
      {
         return this.strDocTypeName;
      }
      set
      {
         this.strDocTypeName = value;
      }
   }
   [DataMember]
   public string DocTypeID
   {
      get
      {
         return this.strDocTypeID;
      }
      set
      {
         this.strDocTypeID = value;
      }
   }
   [DataMember]
   public string ID
   {
      get
      {
         return this.strID;
      }
      set
      {
         this.strID = value;
      }
   }
   [DataMember]
   public string DocumentID
   {
      get
      {
         return this.strDocumentID;
      }
      set
      {
         this.strDocumentID = value;
      }
   }
   [DataMember]
   public string[] FieldData
   {
      get
      {
         return this.arrFieldData;
      }
      set
      {
         this.arrFieldData = value;
      }
   }
   [DataMember]
   public string[] OriginalFieldData
   {
      get
      {
         return this.arrOriginalFieldData;
      }
      set
      {
         this.arrOriginalFieldData = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.Field[] DocTypeFields
   {
      get
      {
         return this.arrDocTypeFields;
      }
      set
      {
         this.arrDocTypeFields = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.FieldGroupData[] FieldGroupData
   {
      get
      {
         return this.arrFieldGroupData;
      }
      set
      {
         this.arrFieldGroupData = value;
      }
   }
   [DataMember]
   public DORLERIA.FortisBlue.DataContracts.FieldGroup[] DocTypeFieldGroups
   {
      get
      {
         return this.arrDocTypeFieldGroups;
      }
      set
      {
         this.arrDocTypeFieldGroups = value;
      }
   }
   [DataMember]
   public bool DocumentDirty
   {
      get
      {
         return this.bDocumentDirty;
      }
      set
      {
         this.bDocumentDirty = value;
      }
   }

   [DataMember]
   public string WebflowTabId
   {
      get
      {
         return this.strWebflowTabId;
      }
      set
      {
         this.strWebflowTabId = value;
      }
   }
   [DataMember]
   public string ActionNameToProcess
   {
      get
      {
         return this.strActionNameToProcess;
      }
      set
      {
         this.strActionNameToProcess = value;
      }
   }
   [DataMember]
   public UserStep StepToProcess
   {
      get
      {
         return this.usStepToProcess;
      }
      set
      {
         this.usStepToProcess = value;
      }
   }
   [DataMember]
   public string DocumentURL
   {
      get
      {
         return this.strDocumentURL;
      }
      set
      {
         this.strDocumentURL = value;
      }
   }
   [DataMember]
   public string ProcessName
   {
      get
      {
         return this.strProcessName;
      }
      set
      {
         this.strProcessName = value;
      }
   }
   [DataMember]
   public string ProcessDescription
   {
      get
      {
         return this.strProcessDescription;
      }
      set
      {
         this.strProcessDescription = value;
      }
   }
   #endregion
}
#endregion // WebflowWebProcessDocumentActionJSONRequest
