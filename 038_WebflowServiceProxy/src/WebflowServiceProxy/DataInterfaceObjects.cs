/*
 * Declares the data contracts that the service proxy exchanges: requests and responses for
 * document actions, pick lists, email OOTO entries, test emails, queries and SQL Server connection
 * tests, plus the tag-value groups gathered by TagReplacementValues. Each class pairs a private
 * backing field with a public get/set property marked DataMember, and holds no logic apart from
 * constructor defaults and one copying constructor. Only the properties are serialized, under
 * their own names, so the field names never appear on the wire. Constructor defaults hold only for
 * objects made with new, because the data-contract serializers create instances without running a
 * constructor.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace WebflowServiceProxy
{
    /// <summary>
    /// Result of a document action. It adds to CBaseResponse a condition flag, two message strings,
    /// a document identifier string and a UserInfo object. DataContractAttribute sets no Name, so
    /// the contract takes the class name, and renaming the class changes the contract that clients
    /// see.
    /// </summary>
    [DataContractAttribute]
    public class WebflowWebProcessDocumentActionJSONResponse : CBaseResponse
    {
        /// <summary>
        /// Starts false, so a response whose code fills in only the messages still reports
        /// ConditionPassed as false.
        /// </summary>
        private bool bConditionPassed;
        private string strConditionResponseMessage;
        private string strConditionResponseMessageDetail;
        private string strDocIDUpdated;
        /// <summary>
        /// Stored by reference, and the getter hands back the same UserInfo instance, so changes
        /// made through it affect this response.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        /// <summary>
        /// Sets nothing, so the flag stays false and the strings and UserInfo stay null. DataMember
        /// emits default values unless told otherwise, so those nulls are still written when the
        /// response is serialized.
        /// </summary>
        public WebflowWebProcessDocumentActionJSONResponse()
        {
        }

        /// <summary>
        /// DataMember has no Name or Order here, so the member is written under the property name.
        /// It comes after the base class members and in alphabetical order, not in declaration
        /// order.
        /// </summary>
        [DataMember()]
        public bool ConditionPassed
        {
            get
            {
                return bConditionPassed;
            }
            // The serializer rejects a DataMember property that has no set accessor, so every
            // property in these contracts keeps both get and set.
            set
            {
                bConditionPassed = value;
            }
        }

        [DataMember()]
        public string ConditionResponseMessage
        {
            get
            {
                return strConditionResponseMessage;
            }
            set
            {
                strConditionResponseMessage = value;
            }
        }

        /// <summary>
        /// A second message string, set independently of ConditionResponseMessage; either may be
        /// null while the other is filled.
        /// </summary>
        [DataMember()]
        public string ConditionResponseMessageDetail
        {
            get
            {
                return strConditionResponseMessageDetail;
            }
            set
            {
                strConditionResponseMessageDetail = value;
            }
        }

        /// <summary>
        /// Kept as a string, so no format is enforced; an empty string and null both pass through
        /// as given.
        /// </summary>
        [DataMember()]
        public string DocIDUpdated
        {
            get
            {
                return strDocIDUpdated;
            }
            set
            {
                strDocIDUpdated = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get
            {
                return uiUserInfo;
            }
            set
            {
                uiUserInfo = value;
            }
        }
    }

    /// <summary>
    /// Request for several pick lists at once, adding a database name and an array of pick list IDs
    /// to CBaseDocumentRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetPickListCollectionJSONRequest : CBaseDocumentRequest
    {
        /// <summary>
        /// A plain string with no check on content; null is allowed and is sent as null.
        /// </summary>
        private string strDatabase;
        /// <summary>
        /// The array is held by reference, so a caller that keeps its own array and later edits it
        /// also changes what this request will send.
        /// </summary>
        private string[] arrPickListIDs;

        public WebflowGetPickListCollectionJSONRequest()
        {
        }

        [DataMember()]
        public string Database
        {
            get
            {
                return strDatabase;
            }
            set
            {
                strDatabase = value;
            }
        }

        /// <summary>
        /// A null array and an empty array are distinct values here and serialize differently, as
        /// null versus an empty list.
        /// </summary>
        [DataMember()]
        public string[] PickListIDs
        {
            get
            {
                return arrPickListIDs;
            }
            set
            {
                arrPickListIDs = value;
            }
        }
    }

    /// <summary>
    /// Response holding an array of PicklistDefinition objects on top of CBaseResponse. The
    /// constructor sets nothing, so the array stays null unless a caller assigns one.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetPickListCollectionJSONResponse : CBaseResponse
    {
        private DORLERIA.FortisBlue.DataContracts.PicklistDefinition[] arrPickLists;

        public WebflowGetPickListCollectionJSONResponse()
        {
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.PicklistDefinition[] PickLists
        {
            get
            {
                return arrPickLists;
            }
            set
            {
                arrPickLists = value;
            }
        }
    }

    /// <summary>
    /// One format mask held as three values: a regular-expression string, a second format string
    /// and a maximum length. It has no base class, and nothing here checks the values, so an
    /// invalid pattern or a negative MaxLength is kept as given.
    /// </summary>
    [DataContractAttribute]
    public class FormatMasks
    {
        /// <summary>
        /// The pattern is kept as plain text; no Regex object is built from it here.
        /// </summary>
        private string strRegEx;
        private string strFortisFormat;
        /// <summary>
        /// Unset, MaxLength is 0, which a reader cannot tell apart from an explicit 0.
        /// </summary>
        private int iMaxLength;

		public FormatMasks()
		{
		}

        [DataMember()]
        public string RegEx
        {
            get
            {
                return strRegEx;
            }
            set
            {
                strRegEx = value;
            }
        }

        [DataMember()]
        public string FortisFormat
        {
            get
            {
                return strFortisFormat;
            }
            set
            {
                strFortisFormat = value;
            }
        }

        [DataMember()]
        public int MaxLength
        {
            get
            {
                return iMaxLength;
            }
            set
            {
                iMaxLength = value;
            }
        }

    }

    /// <summary>
    /// Collects the five tag-value groups (fields, the document, users, roles and other values)
    /// into one object that is passed and serialized as a unit.
    /// </summary>
    [DataContractAttribute]
    public class TagReplacementValues
    {
        /// <summary>
        /// Each group field is filled by the constructor and can be replaced through its property.
        /// </summary>
        private FieldTagValues ftFieldTags;
        private DocumentTagValues dtDocumentTags;
        private UserTagValues utUserTags;
        private RoleTagValues rtRoleTags;
        private OtherTagValues otOtherTags;

        /// <summary>
        /// Creates an empty object for each group. For an instance made with new, all five getters
        /// then return objects, and a caller can set, say, DocumentTags.DocumentID at once. A
        /// deserialized instance skips this constructor, and any group missing from the input stays
        /// null.
        /// </summary>
        public TagReplacementValues()
        {
            ftFieldTags = new FieldTagValues();
            dtDocumentTags = new DocumentTagValues();
            utUserTags = new UserTagValues();
            rtRoleTags = new RoleTagValues();
            otOtherTags = new OtherTagValues();
        }

        [DataMember()]
        public FieldTagValues FieldTags
        {
            get
            {
                return ftFieldTags;
            }
            // Accepts null, which undoes the non-null state the constructor set up; code that
            // later reads FieldTags.DocTypeFields would then throw NullReferenceException.
            set
            {
                ftFieldTags = value;
            }
        }

        [DataMember()]
        public DocumentTagValues DocumentTags
        {
            get
            {
                return dtDocumentTags;
            }
            set
            {
                dtDocumentTags = value;
            }
        }

        [DataMember()]
        public UserTagValues UserTags
        {
            get
            {
                return utUserTags;
            }
            set
            {
                utUserTags = value;
            }
        }

        [DataMember()]
        public RoleTagValues RoleTags
        {
            get
            {
                return rtRoleTags;
            }
            set
            {
                rtRoleTags = value;
            }
        }

        [DataMember()]
        public OtherTagValues OtherTags
        {
            get
            {
                return otOtherTags;
            }
            set
            {
                otOtherTags = value;
            }
        }

    }

    /// <summary>
    /// Field-related tag values held as four arrays: field definitions, field data strings, field
    /// group definitions and field group data. The class does not tie the arrays' lengths or orders
    /// to each other.
    /// </summary>
    [DataContractAttribute]
    public class FieldTagValues
    {
        private DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields;
        private string[] strarrFieldData;
        private DORLERIA.FortisBlue.DataContracts.FieldGroup[] arrDocTypeFieldGroups;
        private DORLERIA.FortisBlue.DataContracts.FieldGroupData[] arrFieldGroupData;

		/// <summary>
		/// Unlike DocumentTagValues and UserTagValues, it initializes nothing. All four arrays are
		/// null, even inside a TagReplacementValues built with new.
		/// </summary>
		public FieldTagValues()
		{
		}

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.Field[] DocTypeFields
        {
            get
            {
                return arrDocTypeFields;
            }
            set
            {
                arrDocTypeFields = value;
            }
        }

        /// <summary>
        /// Every field value travels as a string, whatever the field's own type; a number such as
        /// 42 is held as "42".
        /// </summary>
        [DataMember()]
        public string[] FieldData
        {
            get
            {
                return strarrFieldData;
            }
            set
            {
                strarrFieldData = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.FieldGroup[] DocTypeFieldGroups
        {
            get
            {
                return arrDocTypeFieldGroups;
            }
            set
            {
                arrDocTypeFieldGroups = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.FieldGroupData[] FieldGroupData
        {
            get
            {
                return arrFieldGroupData;
            }
            set
            {
                arrFieldGroupData = value;
            }
        }

    }

    /// <summary>
    /// Document tag values, all kept as strings, including the dates and the page count. Any
    /// formatting happens before the values are set, and nothing here parses them.
    /// </summary>
    [DataContractAttribute]
    public class DocumentTagValues
    {
        private string strDatabase;
        private string strDatabaseID;
        private string strDocumentType;
        private string strDocumentTypeID;
        private string strDocumentID;
        private string strDocumentVersionID;
        private string strHyperlink;
        private string strURL;
        private string strDocumentName;
        private string strVersion;
        private string strDateCreated;
        private string strDateModified;
        private string strPageCount;
        private string strDescription;

		/// <summary>
		/// Sets all fourteen strings to empty. For instances built in code, the getters then return
		/// "" rather than null until real values are assigned.
		/// </summary>
		public DocumentTagValues()
		{
			strDatabase				= "";
			strDatabaseID			= "";
			strDocumentType			= "";
			strDocumentTypeID		= "";
			strDocumentID			= "";
			strDocumentVersionID	= "";
			strHyperlink			= "";
			strURL					= "";
			strDocumentName			= "";
			strVersion				= "";
			strDateCreated			= "";
			strDateModified			= "";
			strPageCount			= "";
			strDescription			= "";
		}

        [DataMember()]
        public string Database
        {
            get
            {
                return strDatabase;
            }
            set
            {
                strDatabase = value;
            }
        }

        [DataMember()]
        public string DatabaseID
        {
            get
            {
                return strDatabaseID;
            }
            set
            {
                strDatabaseID = value;
            }
        }

        [DataMember()]
        public string DocumentType
        {
            get
            {
                return strDocumentType;
            }
            set
            {
                strDocumentType = value;
            }
        }

        [DataMember()]
        public string DocumentTypeID
        {
            get
            {
                return strDocumentTypeID;
            }
            set
            {
                strDocumentTypeID = value;
            }
        }

        [DataMember()]
        public string DocumentID
        {
            get
            {
                return strDocumentID;
            }
            set
            {
                strDocumentID = value;
            }
        }

        [DataMember()]
        public string DocumentVersionID
        {
            get
            {
                return strDocumentVersionID;
            }
            set
            {
                strDocumentVersionID = value;
            }
        }

        /// <summary>
        /// Hyperlink and URL are separate strings; nothing here derives one from the other or
        /// checks either as a link.
        /// </summary>
        [DataMember()]
        public string Hyperlink
        {
            get
            {
                return strHyperlink;
            }
            set
            {
                strHyperlink = value;
            }
        }

        [DataMember()]
        public string URL
        {
            get
            {
                return strURL;
            }
            set
            {
                strURL = value;
            }
        }

        [DataMember()]
        public string DocumentName
        {
            get
            {
                return strDocumentName;
            }
            set
            {
                strDocumentName = value;
            }
        }

        [DataMember()]
        public string Version
        {
            get
            {
                return strVersion;
            }
            set
            {
                strVersion = value;
            }
        }

        /// <summary>
        /// A date held as text in whatever form the setter received, unlike
        /// OtherTagValues.DateAndTime, which is a DateTime.
        /// </summary>
        [DataMember()]
        public string DateCreated
        {
            get
            {
                return strDateCreated;
            }
            set
            {
                strDateCreated = value;
            }
        }

        [DataMember()]
        public string DateModified
        {
            get
            {
                return strDateModified;
            }
            set
            {
                strDateModified = value;
            }
        }

        /// <summary>
        /// A count held as text: a 12-page document has PageCount "12", and arithmetic on it needs
        /// parsing first.
        /// </summary>
        [DataMember()]
        public string PageCount
        {
            get
            {
                return strPageCount;
            }
            set
            {
                strPageCount = value;
            }
        }

        [DataMember()]
        public string Description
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

    }

    /// <summary>
    /// User tag values as four strings: User and UserEmail, plus OOTOUser with OOTOUserEmail.
    /// </summary>
    [DataContractAttribute]
    public class UserTagValues
    {
        /// <summary>
        /// Like the other three members, given an empty-string default by the constructor.
        /// </summary>
        private string strUser;
        private string strUserEmail;
        private string strOOTOUser;
        private string strOOTOUserEmail;

		/// <summary>
		/// Same empty-string default as DocumentTagValues, applied to all four members.
		/// </summary>
		public UserTagValues()
		{
			strUser			= "";
			strUserEmail	= "";
			strOOTOUser		= "";
			strOOTOUserEmail = "";
		}

        [DataMember()]
        public string User
        {
            get
            {
                return strUser;
            }
            set
            {
                strUser = value;
            }
        }

        [DataMember()]
        public string UserEmail
        {
            get
            {
                return strUserEmail;
            }
            set
            {
                strUserEmail = value;
            }
        }

        [DataMember()]
        public string OOTOUser
        {
            get
            {
                return strOOTOUser;
            }
            set
            {
                strOOTOUser = value;
            }
        }

        [DataMember()]
        public string OOTOUserEmail
        {
            get
            {
                return strOOTOUserEmail;
            }
            set
            {
                strOOTOUserEmail = value;
            }
        }

    }

    /// <summary>
    /// Role tag values: a whole WebflowGetAllRolesJSONResponse, the current role name and an array
    /// of UserSettings. Because a response object is nested here, everything that object serializes
    /// is embedded under Roles.
    /// </summary>
    [DataContractAttribute]
    public class RoleTagValues
    {
        /// <summary>
        /// The field name differs from the property name Roles; only the property name is used when
        /// serializing.
        /// </summary>
        private WebflowGetAllRolesJSONResponse roleSettings;
        private string strCurrentRoleName;
        /// <summary>
        /// Likewise exposed as USSettings, which is the name that gets serialized.
        /// </summary>
        private UserSettings[] userSettings;

		/// <summary>
		/// Leaves all three members null. CurrentRoleName gets no empty-string default, unlike the
		/// strings of the neighbouring tag classes.
		/// </summary>
		public RoleTagValues()
		{
		}

        [DataMember()]
        public WebflowGetAllRolesJSONResponse Roles
        {
            get
            {
                return roleSettings;
            }
            set
            {
                roleSettings = value;
            }
        }

        [DataMember()]
        public string CurrentRoleName
        {
            get
            {
                return strCurrentRoleName;
            }
            set
            {
                strCurrentRoleName = value;
            }
        }

        [DataMember()]
        public UserSettings[] USSettings
        {
            get
            {
                return userSettings;
            }
            set
            {
                userSettings = value;
            }
        }
    }

    /// <summary>
    /// Other tag values: one DateTime plus eleven strings. They cover server, process, step and
    /// role names and descriptions, a document count, a date prompt and a GUID.
    /// </summary>
    [DataContractAttribute]
    public class OtherTagValues
    {
        /// <summary>
        /// A DateTime is a struct and never null. Left unset it holds DateTime.MinValue, and the
        /// constructor leaves it that way.
        /// </summary>
        private DateTime dtDateAndTime;
        private string strServerName;
        private string strServerDomain;
        private string strProcessName;
        private string strProcessDescription;
        private string strStepName;
        private string strStepDescription;
        private string strRoleName;
        private string strRoleDescription;
        /// <summary>
        /// A count kept as text, as in DocumentTagValues.PageCount.
        /// </summary>
        private string strDocumentCount;
        private string strDatePrompt;
        private string strGUID;

		/// <summary>
		/// Defaults the eleven strings to empty; DateAndTime is the one member not touched.
		/// </summary>
		public OtherTagValues()
		{
			strServerName			= "";
			strServerDomain			= "";
			strProcessName			= "";
			strProcessDescription	= "";
			strStepName				= "";
			strStepDescription		= "";
			strRoleName				= "";
			strRoleDescription		= "";
			strDocumentCount		= "";
			strDatePrompt			= "";
			strGUID					= "";
		}

        [DataMember()]
        public DateTime DateAndTime
        {
            get
            {
                return dtDateAndTime;
            }
            set
            {
                dtDateAndTime = value;
            }
        }

        [DataMember()]
        public string ServerName
        {
            get
            {
                return strServerName;
            }
            set
            {
                strServerName = value;
            }
        }

        [DataMember()]
        public string ServerDomain
        {
            get
            {
                return strServerDomain;
            }
            set
            {
                strServerDomain = value;
            }
        }

        [DataMember()]
        public string ProcessName
        {
            get
            {
                return strProcessName;
            }
            set
            {
                strProcessName = value;
            }
        }

        [DataMember()]
        public string ProcessDescription
        {
            get
            {
                return strProcessDescription;
            }
            set
            {
                strProcessDescription = value;
            }
        }

        [DataMember()]
        public string StepName
        {
            get
            {
                return strStepName;
            }
            set
            {
                strStepName = value;
            }
        }

        [DataMember()]
        public string StepDescription
        {
            get
            {
                return strStepDescription;
            }
            set
            {
                strStepDescription = value;
            }
        }

        [DataMember()]
        public string RoleName
        {
            get
            {
                return strRoleName;
            }
            set
            {
                strRoleName = value;
            }
        }

        [DataMember()]
        public string RoleDescription
        {
            get
            {
                return strRoleDescription;
            }
            set
            {
                strRoleDescription = value;
            }
        }

        [DataMember()]
        public string DocumentCount
        {
            get
            {
                return strDocumentCount;
            }
            set
            {
                strDocumentCount = value;
            }
        }

        [DataMember()]
        public string DatePrompt
        {
            get
            {
                return strDatePrompt;
            }
            set
            {
                strDatePrompt = value;
            }
        }

        /// <summary>
        /// Held as a string, not a Guid as in SelectField.ID, so its format is not checked.
        /// </summary>
        [DataMember()]
        public string GUID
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

    }

    /// <summary>
    /// Request for all email OOTO entries. It adds no members, so its serialized content is
    /// whatever CBaseAdministrationRequest provides, and only its contract name sets it apart from
    /// that base.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetAllEmailOOTOsJSONRequest : CBaseAdministrationRequest
    {
        public WebflowGetAllEmailOOTOsJSONRequest()
        {
        }
    }

    /// <summary>
    /// Response carrying an array of OOTOEmailSettings, null until assigned.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetAllEmailOOTOsJSONResponse : CBaseResponse
    {
        private OOTOEmailSettings[] eootoSettings;

        public WebflowGetAllEmailOOTOsJSONResponse()
        {
        }

        [DataMember()]
        public OOTOEmailSettings[] EOOTOSettings
        {
            get
            {
                return eootoSettings;
            }
            set
            {
                eootoSettings = value;
            }
        }

    }

    /// <summary>
    /// Save request for an email OOTO entry, adding six strings for recipients, sender, subject and
    /// body to CBaseSaveGeneralRequest. Each address member is a single string, and nothing here
    /// splits, counts or validates the addresses in it.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSaveEmailOOTOJSONRequest : CBaseSaveGeneralRequest
    {
        /// <summary>
        /// Like the other five strings, null until set, since the constructor is empty.
        /// </summary>
        private string strEmailTo;
        private string strEmailFrom;
        private string strEmailCC;
        private string strEmailBCC;
        private string strEmailSubject;
        private string strEmailBody;

		public WebflowSaveEmailOOTOJSONRequest()
		{
        }

        [DataMember()]
        public string EmailTo
        {
            get
            {
                return strEmailTo;
            }
            set
            {
                strEmailTo = value;
            }
        }

        [DataMember()]
        public string EmailFrom
        {
            get
            {
                return strEmailFrom;
            }
            set
            {
                strEmailFrom = value;
            }
        }

        [DataMember()]
        public string EmailCC
        {
            get
            {
                return strEmailCC;
            }
            set
            {
                strEmailCC = value;
            }
        }

        [DataMember()]
        public string EmailBCC
        {
            get
            {
                return strEmailBCC;
            }
            set
            {
                strEmailBCC = value;
            }
        }

        [DataMember()]
        public string EmailSubject
        {
            get
            {
                return strEmailSubject;
            }
            set
            {
                strEmailSubject = value;
            }
        }

        [DataMember()]
        public string EmailBody
        {
            get
            {
                return strEmailBody;
            }
            set
            {
                strEmailBody = value;
            }
        }

    }

    /// <summary>
    /// Save response whose only added member is the EmailOOTOExists flag.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSaveEmailOOTOJSONResponse : CBaseResponse
    {
        /// <summary>
        /// Starts false, so the response reports no existing entry unless code sets it true.
        /// </summary>
        private bool bEmailOOTOExists;

        public WebflowSaveEmailOOTOJSONResponse()
        {
        }

        [DataMember()]
        public bool EmailOOTOExists
        {
            get
            {
                return bEmailOOTOExists;
            }
            set
            {
                bEmailOOTOExists = value;
            }
        }
    }

    /// <summary>
    /// Delete request with no members of its own; all it carries is declared by CBaseDeleteRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowDeleteEmailOOTOJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteEmailOOTOJSONRequest()
        {
        }

    }

    /// <summary>
    /// Delete response adding nothing to CBaseResponse; any outcome is carried by the base members.
    /// </summary>
    [DataContractAttribute]
    public class WebflowDeleteEmailOOTOJSONResponse : CBaseResponse
    {
        public WebflowDeleteEmailOOTOJSONResponse()
        {
        }

    }

    /// <summary>
    /// Request for a test email: server, user name, password, SSL setting and the To and From
    /// addresses, all strings on top of CBaseAdministrationRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowTestEmailJSONRequest : CBaseAdministrationRequest
    {
        private string strServer;
        private string strUsername;
        private string strPassword;
        /// <summary>
        /// A string rather than a bool, so "true", "1" and "" all pass through unchanged; turning
        /// it into a flag is up to the code that reads the request.
        /// </summary>
        private string strUseSSL;
        private string strTo;
        private string strFrom;

		public WebflowTestEmailJSONRequest()
		{
		}

        [DataMember()]
        public string Server
        {
            get
            {
                return strServer;
            }
            set
            {
                strServer = value;
            }
        }

        [DataMember()]
        public string Username
        {
            get
            {
                return strUsername;
            }
            set
            {
                strUsername = value;
            }
        }

        [DataMember()]
        public string Password
        {
            get
            {
                return strPassword;
            }
            set
            {
                strPassword = value;
            }
        }

        [DataMember()]
        public string UseSSL
        {
            get
            {
                return strUseSSL;
            }
            set
            {
                strUseSSL = value;
            }
        }

        [DataMember()]
        public string To
        {
            get
            {
                return strTo;
            }
            set
            {
                strTo = value;
            }
        }

        [DataMember()]
        public string From
        {
            get
            {
                return strFrom;
            }
            set
            {
                strFrom = value;
            }
        }

    }

     /// <summary>
     /// Test email response adding nothing to CBaseResponse.
     /// </summary>
     [DataContractAttribute]
     public class WebflowTestEmailJSONResponse : CBaseResponse
     {
         public WebflowTestEmailJSONResponse()
         {
         }
     }

     /// <summary>
     /// Request to run a test query. Its ten members match those of
     /// WebflowGetTestQueryParametersRequest in name and type, and both derive from
     /// CBaseDocumentRequest. No shared type links the two, so a change to one leaves the other as
     /// it is.
     /// </summary>
     [DataContractAttribute]
     public class WebflowTestQueryJSONRequest : CBaseDocumentRequest
     {
         private string strDatabaseID;
         private string strDocType;
         private string strDocTypeID;
         private string strQueryType;
         /// <summary>
         /// An array of FolderInfo held by reference; null and empty are distinct and serialize
         /// differently.
         /// </summary>
         private FolderInfo[] fiStartFolders;
         /// <summary>
         /// A string rather than a bool, passed through as given.
         /// </summary>
         private string strSubFolders;
         /// <summary>
         /// A jagged array: each rule is its own string array. One request can hold a three-element
         /// rule and a one-element rule together, and any inner array may be null.
         /// </summary>
         private string[][] arrQueryFieldRules;
         private string strQuerySet;
         private string strQueryID;
         /// <summary>
         /// Elements are typed object, so a data-contract serializer must resolve each element's
         /// runtime type. Strings, numbers and other primitives work directly, while other types
         /// must be declared as known types or serialization fails.
         /// </summary>
         private object[] arrQueryPromptValues;

         /// <summary>
         /// Leaves all ten members null, so an unset QueryFieldRules or QueryPromptValues is null
         /// rather than an empty array.
         /// </summary>
         public WebflowTestQueryJSONRequest()
         {
         }

         [DataMember()]
         public string DatabaseID
         {
             get
             {
                 return strDatabaseID;
             }
             set
             {
                 strDatabaseID = value;
             }
         }

         [DataMember()]
         public string DocType
         {
             get
             {
                 return strDocType;
             }
             set
             {
                 strDocType = value;
             }
         }

         [DataMember()]
         public string DocTypeID
         {
             get
             {
                 return strDocTypeID;
             }
             set
             {
                 strDocTypeID = value;
             }
         }

         [DataMember()]
         public string QueryType
         {
             get
             {
                 return strQueryType;
             }
             set
             {
                 strQueryType = value;
             }
         }

         [DataMember()]
         public FolderInfo[] StartFolders
         {
             get
             {
                 return fiStartFolders;
             }
             set
             {
                 fiStartFolders = value;
             }
         }

         [DataMember()]
         public string SubFolders
         {
             get
             {
                 return strSubFolders;
             }
             set
             {
                 strSubFolders = value;
             }
         }

         [DataMember()]
         public string[][] QueryFieldRules
         {
             get
             {
                 return arrQueryFieldRules;
             }
             set
             {
                 arrQueryFieldRules = value;
             }
         }

         [DataMember()]
         public string QuerySet
         {
             get
             {
                 return strQuerySet;
             }
             set
             {
                 strQuerySet = value;
             }
         }

         [DataMember()]
         public string QueryID
         {
             get
             {
                 return strQueryID;
             }
             set
             {
                 strQueryID = value;
             }
         }

         [DataMember()]
         public object[] QueryPromptValues
         {
             get
             {
                 return arrQueryPromptValues;
             }
             set
             {
                 arrQueryPromptValues = value;
             }
         }
     }

     /// <summary>
     /// Result of a test query: a ResultInfo and an array of DocumentResults. Unlike most responses
     /// here it has no base class, so it carries nothing from CBaseResponse.
     /// </summary>
     [DataContractAttribute]
     public class WebflowTestQueryJSONResponse
     {
         private DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo;
         private DORLERIA.FortisBlue.DataContracts.DocumentResults[] arrDocuments;

         /// <summary>
         /// Leaves both members null.
         /// </summary>
         public WebflowTestQueryJSONResponse()
         {
         }

         [DataMember()]
         public DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo
         {
             get
             {
                 return riResultInfo;
             }
             set
             {
                 riResultInfo = value;
             }
         }

         [DataMember()]
         public DORLERIA.FortisBlue.DataContracts.DocumentResults[] Documents
         {
             get
             {
                 return arrDocuments;
             }
             set
             {
                 arrDocuments = value;
             }
         }
     }

    /// <summary>
    /// A selectable field, identified by a name and a Guid.
    /// </summary>
    [DataContractAttribute]
    public class SelectField
    {
        /// <summary>
        /// The fields sit next to their properties rather than at the top. Placement has no effect,
        /// since only the DataMember properties are serialized.
        /// </summary>
        private string name;

        [DataMember()]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// As a value type the ID is never null, and data-contract serializers write it in its
        /// string form.
        /// </summary>
        private Guid id;

        [DataMember()]
        public Guid ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

    }

    /// <summary>
    /// Request for the parameters of a test query, with the same ten members as
    /// WebflowTestQueryJSONRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetTestQueryParametersRequest : CBaseDocumentRequest
    {
        private string strDatabaseID;
        private string strDocType;
        private string strDocTypeID;
        private string strQueryType;
        private FolderInfo[] fiStartFolders;
        private string strSubFolders;
        /// <summary>
        /// Same jagged form as in WebflowTestQueryJSONRequest; inner arrays may differ in length or
        /// be null.
        /// </summary>
        private string[][] arrQueryFieldRules;
        private string strQuerySet;
        private string strQueryID;
        /// <summary>
        /// Same object-typed elements as the matching member of WebflowTestQueryJSONRequest, so
        /// each runtime type must be resolvable by the serializer.
        /// </summary>
        private object[] arrQueryPromptValues;

        /// <summary>
        /// Sets nothing, so every member starts null.
        /// </summary>
        public WebflowGetTestQueryParametersRequest()
        {
        }

        [DataMember()]
        public string DatabaseID
        {
            get
            {
                return strDatabaseID;
            }
            set
            {
                strDatabaseID = value;
            }
        }

        [DataMember()]
        public string DocType
        {
            get
            {
                return strDocType;
            }
            set
            {
                strDocType = value;
            }
        }

        [DataMember()]
        public string DocTypeID
        {
            get
            {
                return strDocTypeID;
            }
            set
            {
                strDocTypeID = value;
            }
        }

        [DataMember()]
        public string QueryType
        {
            get
            {
                return strQueryType;
            }
            set
            {
                strQueryType = value;
            }
        }

        [DataMember()]
        public FolderInfo[] StartFolders
        {
            get
            {
                return fiStartFolders;
            }
            set
            {
                fiStartFolders = value;
            }
        }

        [DataMember()]
        public string SubFolders
        {
            get
            {
                return strSubFolders;
            }
            set
            {
                strSubFolders = value;
            }
        }

        [DataMember()]
        public string[][] QueryFieldRules
        {
            get
            {
                return arrQueryFieldRules;
            }
            set
            {
                arrQueryFieldRules = value;
            }
        }

        [DataMember()]
        public string QuerySet
        {
            get
            {
                return strQuerySet;
            }
            set
            {
                strQuerySet = value;
            }
        }

        [DataMember()]
        public string QueryID
        {
            get
            {
                return strQueryID;
            }
            set
            {
                strQueryID = value;
            }
        }

        [DataMember()]
        public object[] QueryPromptValues
        {
            get
            {
                return arrQueryPromptValues;
            }
            set
            {
                arrQueryPromptValues = value;
            }
        }
    }

    /// <summary>
    /// Parameters of a test query: ResultInfo, the query definition, its prompts, database and
    /// document type identifiers, and the select fields. Like the other query responses it has no
    /// base class.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetTestQueryParametersResponse
    {
        private DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo;
        private DORLERIA.FortisBlue.DataContracts.FederatedQuery queryDefinition;
        private DORLERIA.FortisBlue.DataContracts.QueryPrompts queryPrompts;
        private string strDatabaseID;
        private string strDocType;
        private string strDocTypeID;
        /// <summary>
        /// An array of SelectField held by reference, null until set.
        /// </summary>
        private SelectField[] selectFields;

        public WebflowGetTestQueryParametersResponse()
        {
        }

        /// <summary>
        /// Copies seven members from a WebflowGetQueryParametersResponse through the property
        /// setters. The SelectFields array is shared rather than cloned, so replacing an element
        /// through either object shows in both. SelectFieldGroups has no counterpart here and is
        /// dropped. A null obj throws NullReferenceException before any member is set.
        /// </summary>
        public WebflowGetTestQueryParametersResponse(WebflowGetQueryParametersResponse obj)
        {
            this.DatabaseID = obj.DatabaseID;
            this.DocType = obj.DocType;
            this.DocTypeID = obj.DocTypeID;
            this.QueryDefinition = obj.QueryDefinition;
            this.QueryPrompts = obj.QueryPrompts;
            this.ResultInfo = obj.ResultInfo;
            this.SelectFields = obj.SelectFields;
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo
        {
            get
            {
                return riResultInfo;
            }
            set
            {
                riResultInfo = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.FederatedQuery QueryDefinition
        {
            get
            {
                return queryDefinition;
            }
            set
            {
                queryDefinition = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.QueryPrompts QueryPrompts
        {
            get
            {
                return queryPrompts;
            }
            set
            {
                queryPrompts = value;
            }
        }

        [DataMember()]
        public string DatabaseID
        {
            get
            {
                return strDatabaseID;
            }
            set
            {
                strDatabaseID = value;
            }
        }

        [DataMember()]
        public string DocType
        {
            get
            {
                return strDocType;
            }
            set
            {
                strDocType = value;
            }
        }

        [DataMember()]
        public string DocTypeID
        {
            get
            {
                return strDocTypeID;
            }
            set
            {
                strDocTypeID = value;
            }
        }

        [DataMember()]
        public SelectField[] SelectFields
        {
            get
            {
                return selectFields;
            }
            set
            {
                selectFields = value;
            }
        }

    }

    /// <summary>
    /// Request for the query parameters of a step, adding a document type name and ID, a UserStep,
    /// and a process name and description to CBaseDocumentRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetQueryParametersRequest : CBaseDocumentRequest
    {
        private string strDocType;
        private string strDocTypeID;
        /// <summary>
        /// A UserStep object held by reference, null until set.
        /// </summary>
        private UserStep usStep;
        private string strProcessName;
        private string strProcessDescription;

        public WebflowGetQueryParametersRequest()
        {
        }

        [DataMember()]
        public string DocType
        {
            get
            {
                return strDocType;
            }
            set
            {
                strDocType = value;
            }
        }

        [DataMember()]
        public string DocTypeID
        {
            get
            {
                return strDocTypeID;
            }
            set
            {
                strDocTypeID = value;
            }
        }

        [DataMember()]
        public UserStep Step
        {
            get
            {
                return usStep;
            }
            set
            {
                usStep = value;
            }
        }

        [DataMember()]
        public string ProcessName
        {
            get
            {
                return strProcessName;
            }
            set
            {
                strProcessName = value;
            }
        }

        [DataMember()]
        public string ProcessDescription
        {
            get
            {
                return strProcessDescription;
            }
            set
            {
                strProcessDescription = value;
            }
        }
    }

    /// <summary>
    /// Query parameters response with the same seven members as
    /// WebflowGetTestQueryParametersResponse plus SelectFieldGroups, and likewise no base class.
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetQueryParametersResponse
    {
        private DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo;
        private DORLERIA.FortisBlue.DataContracts.FederatedQuery queryDefinition;
        private DORLERIA.FortisBlue.DataContracts.QueryPrompts queryPrompts;
        private string strDatabaseID;
        private string strDocType;
        private string strDocTypeID;
        private SelectField[] selectFields;
        private string[] selectFieldGroups;

        /// <summary>
        /// Sets nothing, so all eight members start null.
        /// </summary>
        public WebflowGetQueryParametersResponse()
        {
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo
        {
            get
            {
                return riResultInfo;
            }
            set
            {
                riResultInfo = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.FederatedQuery QueryDefinition
        {
            get
            {
                return queryDefinition;
            }
            set
            {
                queryDefinition = value;
            }
        }

        [DataMember()]
        public DORLERIA.FortisBlue.DataContracts.QueryPrompts QueryPrompts
        {
            get
            {
                return queryPrompts;
            }
            set
            {
                queryPrompts = value;
            }
        }

        [DataMember()]
        public string DatabaseID
        {
            get
            {
                return strDatabaseID;
            }
            set
            {
                strDatabaseID = value;
            }
        }

        [DataMember()]
        public string DocType
        {
            get
            {
                return strDocType;
            }
            set
            {
                strDocType = value;
            }
        }

        [DataMember()]
        public string DocTypeID
        {
            get
            {
                return strDocTypeID;
            }
            set
            {
                strDocTypeID = value;
            }
        }

        [DataMember()]
        public SelectField[] SelectFields
        {
            get
            {
                return selectFields;
            }
            set
            {
                selectFields = value;
            }
        }


        /// <summary>
        /// Present only on this type. Converting to WebflowGetTestQueryParametersResponse loses it,
        /// because that constructor copies only the other seven members.
        /// </summary>
        [DataMember()]
        public string[] SelectFieldGroups
        {
            get
            {
                return selectFieldGroups;
            }
            set
            {
                selectFieldGroups = value;
            }
        }
    }

    /// <summary>
    /// Request for a SQL Server connection test: authentication type, server, user, password and a
    /// custom connection string, all strings on top of CBaseAdministrationRequest. Nothing here
    /// combines them into a connection string or checks that AuthType agrees with the other
    /// members.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSQLServerTestJSONRequest : CBaseAdministrationRequest
    {
        /// <summary>
        /// Free text rather than an enum, so any value is accepted and passed on unchanged.
        /// </summary>
        private string strAuthType;
        private string strServer;
        private string strUser;
        private string strPassword;
        /// <summary>
        /// Held apart from Server, User and Password. Both forms can be set at once and are sent
        /// together as given.
        /// </summary>
        private string strCustomConnectionString;

        /// <summary>
        /// Leaves all five strings null.
        /// </summary>
        public WebflowSQLServerTestJSONRequest()
        {
        }

        [DataMember()]
        public string AuthType
        {
            get
            {
                return strAuthType;
            }
            set
            {
                strAuthType = value;
            }
        }

        [DataMember()]
        public string Server
        {
            get
            {
                return strServer;
            }
            set
            {
                strServer = value;
            }
        }

        [DataMember()]
        public string User
        {
            get
            {
                return strUser;
            }
            set
            {
                strUser = value;
            }
        }

        [DataMember()]
        public string Password
        {
            get
            {
                return strPassword;
            }
            set
            {
                strPassword = value;
            }
        }

        [DataMember()]
        public string CustomConnectionString
        {
            get
            {
                return strCustomConnectionString;
            }
            set
            {
                strCustomConnectionString = value;
            }
        }

    }
}
