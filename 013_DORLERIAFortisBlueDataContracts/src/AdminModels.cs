/*
 * Converts server-side user, preference, feature-access and role objects into serializable data
 * contracts that mirror them field by field. Each class has a parameterless constructor and a
 * constructor that copies from the matching server type. Nested objects are converted by calling
 * the constructor of the matching contract type, so a role's users, permissions and per-database
 * user lists are rebuilt as new contract objects and arrays. UserPreferences also turns ten
 * per-column order numbers into one sorted array, using SystemFieldOrderComparer. Some values are
 * left out or replaced while copying, such as passwords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Security;
using DORLERIA.FortisBlue.Server.DataContracts;


namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Orders grid columns so that every column with a nonzero Order comes first in ascending
    /// Order, and columns with Order 0 go last. Ties, including all the zero-order columns, are
    /// broken by Name. UserPreferences uses it to build SystemFieldsOrder.
    /// </summary>
    public class SystemFieldOrderComparer : IComparer<SystemFieldColumn>
    {
        /// <summary>
        /// Both arguments must be non-null, because Order and Name are read without a check.
        /// Example: x.Order 3 and y.Order 0 gives -1, so x comes first. x.Order 0 and y.Order 2
        /// gives 1, so x comes after. x.Order 2 and y.Order 5 gives -1.
        /// </summary>
        public int Compare( SystemFieldColumn x, SystemFieldColumn y)
        {
            // When x has the larger Order, x would normally sort after y. The only exception is y
            // being 0, which means y belongs at the end.
            if (x.Order > y.Order)
            {
                // y.Order is 0 here and x.Order is larger, so x is returned as coming before the
                // zero-order y.
                if (y.Order == 0)
                    return -1;
                else
                    return 1;
            }
            else if (x.Order == y.Order)
                return string.Compare(x.Name, y.Name);
            else 
            {
                // x.Order is smaller than y.Order. If x.Order is 0, x still goes after y because 0
                // sorts last. Otherwise the smaller nonzero order comes first.
                if( x.Order == 0)
                    return 1;
                else
                    return -1;
            }
        }
    
    }
    
    /// <summary>
    /// Client-facing copy of one user's preference settings. It also holds the order of the
    /// system-field grid columns as a sorted array instead of one number per column.
    /// </summary>
    [DataContract]
    public class UserPreferences
    {
        private short _openDocInTabOrWindow;
        private string _homeLocation;
        private string _theme;
        private int _resultPaneCount;
        private short _documentInitialSize;
        private short _documentThumbnailSize;
        private bool _showToolTips;
        private short _pageDocumentBy;
        private bool _highlightHits;
        private string _ocrLanguage;
        private bool _mailDocsAsLinks;
        private short _mailFormat;
        private bool _queryMultipleValues;
        private bool _nextDocumentOnSave;
        private bool _enterSaveOnLastField;
        private bool _disableSilverlightPrinting;
        private bool _promptOnExit;
        private bool _enableResultMouseover;
        private bool _pinNavigationPanel;
        private bool _mailIncludeIndexData;
        private bool _mailAttachDocuments;
        private bool _mailEncryptDocuments;
        /// <summary>
        /// When built from the server object, this holds only "" or the marker "*MASKED*", never
        /// the server's password text. The setter stores whatever it is given.
        /// </summary>
        private string _mailEncryptPassword;
        private bool _includeDateAndTime;
        private string _signatureFileName;

        /// <summary>
        /// Sorted by SystemFieldOrderComparer when built from the server preferences. It stays null
        /// after the parameterless constructor until it is assigned.
        /// </summary>
        private SystemFieldColumn[] systemFieldsOrder;

        /// <summary>
        /// Leaves every field at its default, with null strings and a null column array.
        /// DataContractSerializer does not run constructors, so deserialized values come only from
        /// the data.
        /// </summary>
        public UserPreferences() { }

        /// <summary>
        /// Copies each preference from the server object and masks the encryption password. It then
        /// builds the column order array from the ten GridColumnOrder_ values. A null userPref
        /// throws on the first property read.
        /// </summary>
        public UserPreferences(DORLERIA.FortisBlue.Server.DataContracts.UserPreferences userPref)
        {
            this._openDocInTabOrWindow = userPref.OpenDocInTabOrWindow;
            this._homeLocation = userPref.HomeLocation;
            this._resultPaneCount = userPref.ResultPaneCount;
            this._documentInitialSize = userPref.DocumentInitialSize;
            this._documentThumbnailSize = userPref.DocumentThumbnailSize;
            this._showToolTips = userPref.ShowToolTips;
            this._pageDocumentBy = userPref.PageDocumentBy;
            this._theme = userPref.Theme;
            this._highlightHits = userPref.HighlightHits;
            this._ocrLanguage = userPref.OcrLanguage;
            this._mailDocsAsLinks = userPref.MailDocsAsLinks;
            this._mailFormat = userPref.MailFormat;
            this._queryMultipleValues = userPref.QueryMultipleValues;
            this._nextDocumentOnSave = userPref.NextDocumentOnSave;
            this._enterSaveOnLastField = userPref.EnterSaveOnLastField;
            this._disableSilverlightPrinting = userPref.DisableSilverlightPrinting;
            this._promptOnExit = userPref.PromptOnExit;
            this._enableResultMouseover = userPref.EnableResultMouseover;
            this._pinNavigationPanel = userPref.PinNavigationPanel;
            this._mailIncludeIndexData = userPref.MailIncludeIndexData;
            this._mailAttachDocuments = userPref.MailAttachDocuments;
            this._mailEncryptDocuments = userPref.MailEncryptDocuments;
            this._includeDateAndTime = userPref.IncludeDateAndTime;
            this._signatureFileName = userPref.SignatureFileName;
            // A null or empty password becomes "". Any other value becomes the literal "*MASKED*",
            // so a caller can tell whether a password is set without seeing it.
            this._mailEncryptPassword = string.IsNullOrEmpty(userPref.MailEncryptPassword) ? "" : "*MASKED*";

            // One entry per system field, pairing a fixed display name with the user's stored
            // order number. The names are also the tie-break key when orders are equal.
            List<SystemFieldColumn> tempColumnNames = new List<SystemFieldColumn>
                                                            {
                                                                new SystemFieldColumn{ Name = "Checked Out By", Order = userPref.GridColumnOrder_CheckedOutBy},
                                                                new SystemFieldColumn{ Name = "Date Created", Order = userPref.GridColumnOrder_DateCreated},
                                                                new SystemFieldColumn{ Name = "Date Modified", Order = userPref.GridColumnOrder_DateModified}, 
                                                                new SystemFieldColumn{ Name = "Description", Order = userPref.GridColumnOrder_Description},
                                                                new SystemFieldColumn{ Name = "Document ID", Order = userPref.GridColumnOrder_DocumentID},
                                                                new SystemFieldColumn{ Name = "Folder ID", Order = userPref.GridColumnOrder_FolderID},
                                                                new SystemFieldColumn{ Name = "ID", Order = userPref.GridColumnOrder_ID},
                                                                new SystemFieldColumn{ Name = "Name", Order = userPref.GridColumnOrder_Name},                                                                
                                                                new SystemFieldColumn{ Name = "Page Count", Order = userPref.GridColumnOrder_PageCount},                                                                
                                                                new SystemFieldColumn{ Name = "Version", Order = userPref.GridColumnOrder_Version}                                                                
                                                                                                                                
                                                                };
            // Example: Name has order 1, Date Created has order 2, and the rest have 0. The result
            // is Name, Date Created, then Checked Out By, Date Modified, Description, Document ID,
            // Folder ID, ID, Page Count and Version, ordered by string.Compare.
            tempColumnNames.Sort(new SystemFieldOrderComparer());
            // The sorted list is copied into the array that the SystemFieldsOrder property
            // serializes.
            systemFieldsOrder = tempColumnNames.ToArray();

        }

        [DataMember]
        public bool DisableSilverlightPrinting
        {
            get { return _disableSilverlightPrinting; }
            set { _disableSilverlightPrinting = value; }
        }

        [DataMember]
        public short OpenDocInTabOrWindow
        {
            get { return _openDocInTabOrWindow; }
            set { _openDocInTabOrWindow = value; }
        }

        [DataMember]
        public short MailFormat
        {
            get { return _mailFormat; }
            set { _mailFormat = value; }
        }

        [DataMember]
        public bool HighlightHits
        {
            get { return _highlightHits; }
            set { _highlightHits = value; }
        }

        [DataMember]
        public string OcrLanguage
        {
            get { return _ocrLanguage; }
            set { _ocrLanguage = value; }
        }

        [DataMember]
        public bool MailDocsAsLinks
        {
            get { return _mailDocsAsLinks; }
            set { _mailDocsAsLinks = value; }
        }

        [DataMember]
        public bool QueryMultipleValues
        {
            get { return _queryMultipleValues; }
            set { _queryMultipleValues = value; }
        }

        [DataMember]
        public string Theme
        {
            get { return _theme; }
            set { _theme = value; }
        }

        [DataMember]
        public string HomeLocation
        {
            get { return _homeLocation; }
            set { _homeLocation = value; }
        }

        [DataMember]
        public int ResultPaneCount
        {
            get { return _resultPaneCount; }
            set { _resultPaneCount = value; }
        }

        [DataMember]
        public short DocumentInitialSize
        {
            get { return _documentInitialSize; }
            set { _documentInitialSize = value; }
        }

        [DataMember]
        public short DocumentThumbnailSize
        {
            get { return _documentThumbnailSize; }
            set { _documentThumbnailSize = value; }
        }

        [DataMember]
        public bool ShowToolTips
        {
            get { return _showToolTips; }
            set { _showToolTips = value; }
        }

        [DataMember]
        public short PageDocumentBy
        {
            get { return _pageDocumentBy; }
            set { _pageDocumentBy = value; }
        }

        [DataMember]
        public bool EnterSaveOnLastField
        {
            get { return _enterSaveOnLastField; }
            set { _enterSaveOnLastField = value; }
        }

        [DataMember]
        public bool NextDocumentOnSave
        {
            get { return _nextDocumentOnSave; }
            set { _nextDocumentOnSave = value; }
        }

        [DataMember]
        public bool PromptOnExit
        {
            get { return _promptOnExit; }
            set { _promptOnExit = value; }
        }

        [DataMember]
        public bool EnableResultMouseover
        {
            get { return _enableResultMouseover; }
            set { _enableResultMouseover = value; }
        }

        [DataMember]
        public bool PinNavigationPanel
        {
            get { return _pinNavigationPanel; }
            set { _pinNavigationPanel = value; }
        }

        [DataMember]
        public bool MailIncludeIndexData
        {
            get { return _mailIncludeIndexData; }
            set { _mailIncludeIndexData = value; }
        }

        [DataMember]
        public bool MailAttachDocuments
        {
            get { return _mailAttachDocuments; }
            set { _mailAttachDocuments = value; }
        }

        [DataMember]
        public bool MailEncryptDocuments
        {
            get { return _mailEncryptDocuments; }
            set { _mailEncryptDocuments = value; }
        }

        [DataMember]
        public string MailEncryptPassword
        {
            get { return _mailEncryptPassword; }
            set { _mailEncryptPassword = value; }
        }

        [DataMember]
        public bool IncludeDateAndTime
        {
            get { return _includeDateAndTime; }
            set { _includeDateAndTime = value; }
        }

        [DataMember]
        public string SignatureFileName
        {
            get { return _signatureFileName; }
            set { _signatureFileName = value; }
        }

        /// <summary>
        /// An array of column name and order pairs, in the display order that the comparer produced
        /// when built from the server preferences.
        /// </summary>
        [DataMember]
        public SystemFieldColumn[] SystemFieldsOrder
        {
            get { return systemFieldsOrder; }
            set { systemFieldsOrder = value;  }
        }

    }

    /// <summary>
    /// Groups a user's system-wide feature flags with one entry of per-database feature flags for
    /// each database.
    /// </summary>
    [DataContract]
    public class UserEffectiveFeatureAccess
    {
        UserSystemFeatureAccess sysFa;
        UserDBFeatureAccess[] dbFa;

        /// <summary>
        /// Leaves both members null. Callers that read DBFeatureAccess must handle null when the
        /// object was not built from server permissions.
        /// </summary>
        public UserEffectiveFeatureAccess()
        { }

        /// <summary>
        /// Wraps the system permissions. It then fills an array of the same length as
        /// userFA.DBFaPermissions, in the same order. A null DBFaPermissions throws when its Length
        /// is read.
        /// </summary>
        public UserEffectiveFeatureAccess(DORLERIA.FortisBlue.Server.DataContracts.UserEffectiveFaPermissions userFA)
        {
            this.SystemFeatureAccess = new UserSystemFeatureAccess(userFA.SysFaPermissions);
            // The array is sized up front, so the count index below must advance exactly once per
            // source element.
            this.DBFeatureAccess = new UserDBFeatureAccess[userFA.DBFaPermissions.Length];
            int count = 0;
            // Every element is converted and no element is skipped. A null element throws inside
            // the UserDBFeatureAccess constructor when it reads DBID.
            foreach (DORLERIA.FortisBlue.Server.DataContracts.UserDBFaPermissions dbFaPerms in userFA.DBFaPermissions)
            {
                UserDBFeatureAccess dbFAPermissions = new UserDBFeatureAccess(dbFaPerms);
                this.DBFeatureAccess[count] = dbFAPermissions;
                count++;
            }
        }

        [DataMember]
        public UserSystemFeatureAccess SystemFeatureAccess
        {
            get { return sysFa; }
            set { sysFa = value; }
        }

        [DataMember]
        public UserDBFeatureAccess[] DBFeatureAccess
        {
            get { return dbFa; }
            set { dbFa = value; }
        }

    }

    /// <summary>
    /// System-level feature flags for one user. All flags default to false until set.
    /// </summary>
    [DataContract]
    public class UserSystemFeatureAccess
    {
        private bool hasPreferencesSetUser;
        private bool hasProcessesManage;
        private bool hasBatchImportTasksManage;
        private bool hasDocumentCaptureTemplate;
        private bool hasAdmin;

        public UserSystemFeatureAccess()
        { }

        /// <summary>
        /// Copies four flags. HasBatchImportTasksManage is not read from sysFA, so it keeps its
        /// default false unless it is set later through its property.
        /// </summary>
        public UserSystemFeatureAccess( DORLERIA.FortisBlue.Server.DataContracts.UserSysFaPermissions sysFA)
        {
            HasPreferencesSetUser = sysFA.HasPreferencesSetUser;
            HasProcessesManage = sysFA.HasProcessesManage;
            HasDocumentCaptureTemplate = sysFA.HasDocumentCaptureTemplate;
            HasAdmin = sysFA.HasAdmin;
        }

        [DataMember]
        public bool HasAdmin
        {
            get { return hasAdmin; }
            set { hasAdmin = value; }
        }

        [DataMember]
        public bool HasDocumentCaptureTemplate
        {
            get { return hasDocumentCaptureTemplate; }
            set { hasDocumentCaptureTemplate = value; }
        }

        [DataMember]
        public bool HasPreferencesSetUser
        {
            get { return hasPreferencesSetUser; }
            set { hasPreferencesSetUser = value; }
        }

        [DataMember]
        public bool HasProcessesManage
        {
            get { return hasProcessesManage; }
            set { hasProcessesManage = value; }
        }

        /// <summary>
        /// Serialized like the other flags. Objects built by the copying constructor always carry
        /// false here.
        /// </summary>
        [DataMember]
        public bool HasBatchImportTasksManage
        {
            get { return hasBatchImportTasksManage; }
            set { hasBatchImportTasksManage = value; }
        }
    }

    /// <summary>
    /// Feature flags for one user within a single database, identified by DBID.
    /// </summary>
    [DataContract]
    public class UserDBFeatureAccess
    {
        Guid dbID;
        bool hasDocumentEmail;
        bool hasDocumentExport;
        bool hasDocumentExportEncrypted;
        bool hasDocumentLaunch;
        bool hasDocumentPrint;
        bool hasDocumentUnDoCheckOut;
        bool hasFolderAdd;
        bool hasInboxAdd;
        bool hasQueryAdd;
        bool hasQueryExport;

        public UserDBFeatureAccess()
        { }

        /// <summary>
        /// Copies the database id and the ten flags one to one. A null dbFA throws at the first
        /// read.
        /// </summary>
        public UserDBFeatureAccess(DORLERIA.FortisBlue.Server.DataContracts.UserDBFaPermissions dbFA)
        {
            this.DBID = dbFA.DBID;
            HasDocumentEmail = dbFA.HasDocumentEmail;
            HasDocumentExport = dbFA.HasDocumentExport;
            // Writing the field directly has the same effect as the plain setter, which only
            // stores the value.
            hasDocumentExportEncrypted = dbFA.HasDocumentExportEncrypted;
            HasDocumentLaunch = dbFA.HasDocumentLaunch;
            HasDocumentPrint = dbFA.HasDocumentPrint;
            // The server property is spelled HasDocumentUndoCheckOut. The wire name here comes
            // from this property, HasDocumentUnDoCheckOut, because DataMember sets no explicit
            // Name.
            HasDocumentUnDoCheckOut = dbFA.HasDocumentUndoCheckOut;
            HasFolderAdd = dbFA.HasFolderAdd;
            HasInboxAdd = dbFA.HasInboxAdd;
            HasQueryAdd = dbFA.HasQueryAdd;
            HasQueryExport = dbFA.HasQueryExport;
        }

        [DataMember]
        public Guid DBID
        {
            get { return dbID; }
            set { dbID = value; }
        }

        [DataMember]
        public bool HasDocumentEmail
        {
            get { return hasDocumentEmail; }
            set { hasDocumentEmail = value; }
        }

        [DataMember]
        public bool HasDocumentExport
        {
            get { return hasDocumentExport; }
            set { hasDocumentExport = value; }
        }

        [DataMember]
        public bool HasDocumentExportEncrypted
        {
            get { return hasDocumentExportEncrypted; }
            set { hasDocumentExportEncrypted = value; }
        }

        [DataMember]
        public bool HasDocumentLaunch
        {
            get { return hasDocumentLaunch; }
            set { hasDocumentLaunch = value; }
        }

        [DataMember]
        public bool HasDocumentPrint
        {
            get { return hasDocumentPrint; }
            set { hasDocumentPrint = value; }
        }

        [DataMember]
        public bool HasDocumentUnDoCheckOut
        {
            get { return hasDocumentUnDoCheckOut; }
            set { hasDocumentUnDoCheckOut = value; }
        }

        [DataMember]
        public bool HasFolderAdd
        {
            get { return hasFolderAdd; }
            set { hasFolderAdd = value; }
        }

        [DataMember]
        public bool HasInboxAdd
        {
            get { return hasInboxAdd; }
            set { hasInboxAdd = value; }
        }

        [DataMember]
        public bool HasQueryAdd
        {
            get { return hasQueryAdd; }
            set { hasQueryAdd = value; }
        }

        [DataMember]
        public bool HasQueryExport
        {
            get { return hasQueryExport; }
            set { hasQueryExport = value; }
        }

    }

    /// <summary>
    /// Serializable user or account record. It is also the base for Group, so group records reuse
    /// the same identity and date members.
    /// </summary>
    [DataContract]
    public class User
    {
        Guid id;
        string name;
        string type;
        string emailAddress;
        string domainUserName;
        string distinguishedName;
        string friendlyName;
        /// <summary>
        /// Password and oldpassword are never filled by the copying constructor. They are set only
        /// by callers through the properties.
        /// </summary>
        string password;
        string oldpassword;
        AccountLevel userLevel;
        string dateCreated;
        string dateModified;
        byte[] timeStamp;

        public User() { }

        /// <summary>
        /// Copies identity, naming, dates, timestamp and level from the server user. Password and
        /// OldPassword are not copied and stay null.
        /// </summary>
        public User(DORLERIA.FortisBlue.Server.DataContracts.User user)
        {
            this.ID = user.ID;
            this.Name = user.Name;
            this.Type = user.Type;
            this.DateCreated = user.DateCreated;
            this.DateModified = user.DateModified;
            this.DomainUserName = user.DomainUserName;
            this.DistinguishedName = user.DistinguishedName;
            this.friendlyName = user.FriendlyName;
            this.EmailAddress = user.EmailAddress;
            this.timeStamp = user.TimeStamp;
            // The server level is cast to AccountLevel without a range check, so a number with no
            // matching enum member is kept as that number.
            this.userLevel = (AccountLevel)user.UserLevel;
        }

        [DataMember]
        public Guid ID
        {
            get { return this.id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { name = value; }
        }

        [DataMember]
        public string DomainUserName
        {
            get { return this.domainUserName; }
            set { domainUserName = value; }
        }

        [DataMember]
        public string DistinguishedName
        {
            get { return this.distinguishedName; }
            set { distinguishedName = value; }
        }

        [DataMember]
        public string FriendlyName
        {
            get { return this.friendlyName; }
            set { friendlyName = value; }
        }

        /// <summary>
        /// Null on objects built from server users. It holds a value only when a caller assigns one
        /// before sending.
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return this.password; }
            set { password = value; }
        }

        [DataMember]
        public string OldPassword
        {
            get { return this.oldpassword; }
            set { oldpassword = value; }
        }

        [DataMember]
        public string EmailAddress
        {
            get { return this.emailAddress; }
            set { emailAddress = value; }
        }

        [DataMember]
        public string Type
        {
            get { return this.type; }
            set { type = value; }
        }

        [DataMember]
        public AccountLevel UserLevel
        {
            get { return this.userLevel; }
            set { userLevel = value; }
        }

        [DataMember]
        public string DateCreated
        {
            get { return this.dateCreated; }
            set { dateCreated = value; }
        }

        [DataMember]
        public string DateModified
        {
            get { return this.dateModified; }
            set { dateModified = value; }
        }

        [DataMember]
        public byte[] TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

    }


    /// <summary>
    /// A User record that also lists the ids of its members, which may be users or other groups.
    /// </summary>
    [DataContract]
    public class Group : User
    {
        Guid[] usersAndGroups;

        [DataMember]
        public Guid[] UsersAndGroups
        {
            get { return usersAndGroups; }
            set { usersAndGroups = value; }
        }

        /// <summary>
        /// The base constructor accepts the server group as a server user and copies the shared
        /// fields. This class then copies the member ids.
        /// </summary>
        public Group(DORLERIA.FortisBlue.Server.DataContracts.Group grp)
            : base(grp)
        {

            // A new array is allocated and filled element by element, so later changes to the
            // server array's contents do not reach this one. A null UsersAndGroups throws here.
            usersAndGroups = new Guid[grp.UsersAndGroups.Length];
            for (int count = 0; count < grp.UsersAndGroups.Length; count++)
            {
                usersAndGroups[count] = grp.UsersAndGroups[count];
            }
        }
    }

    /// <summary>
    /// One database's id and name together with the users attached to it within a role.
    /// </summary>
    [DataContract]
    public class DatabaseUsers
    {
        Guid dbID;
        string dbName;
        User[] users;

        public DatabaseUsers()
        { }

        /// <summary>
        /// Converts each server user, but skips null entries. Users can therefore be shorter than
        /// the source array: three entries with one null give two users. A null dbusers.Users
        /// throws.
        /// </summary>
        public DatabaseUsers(DORLERIA.FortisBlue.Server.DataContracts.DatabaseUsers dbusers)
        {
            this.DBID = dbusers.DBID;
            this.DBName = dbusers.DBName;
            List<User> tempUsers = new List<User>();
            foreach (DORLERIA.FortisBlue.Server.DataContracts.User user in dbusers.Users)
            {
                // Null entries are dropped rather than converted, because the User constructor
                // reads members of its argument.
                if (user == null)
                    continue;
                tempUsers.Add(new User(user));
            }
            // ToArray keeps the order of the non-null source users.
            this.Users = tempUsers.ToArray();
        }

        [DataMember]
        public Guid DBID
        {
            get { return this.dbID; }
            set { dbID = value; }
        }

        [DataMember]
        public string DBName
        {
            get { return this.dbName; }
            set { dbName = value; }
        }

        [DataMember]
        public User[] Users
        {
            get { return this.users; }
            set { users = value; }
        }

    }

    /// <summary>
    /// Common role data copied from the server role into the members inherited from ObjectBase. It
    /// is the base for system and database roles.
    /// </summary>
    [DataContract]
    public class FaRole : ObjectBase
    {
        public FaRole()
        { }

        /// <summary>
        /// Copies id, name, timestamp and description directly. The two dates are turned into
        /// strings.
        /// </summary>
        public FaRole(DORLERIA.FortisBlue.Server.DataContracts.FaRole role)
        {
            ID = role.ID;
            Name = role.Name;
            Timestamp = role.Timestamp;
            Description = role.Description;
            // The dates are stored as text produced by the server value's ToString, so the format
            // follows that type's default formatting.
            DateCreated = role.DateCreated.ToString();
            DateModified = role.DateModified.ToString();
        }
    }

    /// <summary>
    /// A system-wide role together with its member users and the feature permissions it grants or
    /// denies.
    /// </summary>
    [DataContract]
    public class FaSystemRole : FaRole
    {
        User[] users;
        FaPermission[] faPermissions;

        public FaSystemRole()
        { }

        /// <summary>
        /// The base constructor copies the common role fields first. Then users are converted with
        /// null entries skipped, and permissions are converted one per source element.
        /// </summary>
        public FaSystemRole(DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole role) : base(role)
        {
            int count = 0;
            // Built as a list so that null users can be skipped without leaving gaps in the array.
            List<User> tempUsers = new List<User>();
            foreach (DORLERIA.FortisBlue.Server.DataContracts.User user in role.Users)
            {
                if (user == null)
                    continue;
                tempUsers.Add( new User(user));
            }
            users = tempUsers.ToArray();

            // The permissions array matches role.FaPermissions in length and order. Nulls are not
            // skipped here, so a null element throws in the FaPermission constructor.
            this.FaPermissions = new FaPermission[role.FaPermissions.Length];
            count = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.FaPermission perm in role.FaPermissions)
            {
                this.FaPermissions[count] = new FaPermission( perm);
                count++;
            }
        }

        [DataMember]
        public User[] Users
        {
            get { return users; }
            set { users = value; }
        }

        [DataMember]
        public FaPermission[] FaPermissions
        {
            get { return faPermissions; }
            set { faPermissions = value; }
        }

    }

    /// <summary>
    /// Adds no members and reuses FaSystemRole's copying. Only its runtime type and data contract
    /// name differ from FaSystemRole.
    /// </summary>
    [DataContract]
    public class NewFaSystemRole : FaSystemRole
    {
        public NewFaSystemRole()
        { }

        public NewFaSystemRole(DORLERIA.FortisBlue.Server.DataContracts.FaSystemRole role)
            : base(role)
        { }
    }

    /// <summary>
    /// A database-scoped role. It holds one DatabaseUsers entry per database, listing that role's
    /// users there, plus its permissions.
    /// </summary>
    [DataContract]
    public class FaDatabaseRole : FaRole
    {
        DatabaseUsers[] dbUsers;
        FaPermission[] faPermissions;

        public FaDatabaseRole()
        { }

        /// <summary>
        /// The base constructor copies the shared role fields. Then the DBUsers and FaPermissions
        /// arrays are built at the same length as the source arrays and filled in order.
        /// </summary>
        public FaDatabaseRole(DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole role) : base( role)
        {
            // Unlike user lists, DatabaseUsers entries are not null-checked. A null entry throws
            // when DatabaseUsers reads its DBID.
            this.DBUsers = new DatabaseUsers[role.DBUsers.Length];
            int count = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.DatabaseUsers dbuser in role.DBUsers)
            {
                this.DBUsers[count] = new DatabaseUsers(dbuser);
                count++;
            }

            // The count is reset to 0 because it was left at the number of DBUsers entries by the
            // loop above.
            this.FaPermissions = new FaPermission[role.FaPermissions.Length];
            count = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.FaPermission perm in role.FaPermissions)
            {
                this.FaPermissions[count] = new FaPermission(perm);
                count++;
            }
        }

        [DataMember]
        public DatabaseUsers[] DBUsers
        {
            get { return dbUsers; }
            set { dbUsers = value; }
        }

        [DataMember]
        public FaPermission[] FaPermissions
        {
            get { return faPermissions; }
            set { faPermissions = value; }
        }
    }

    /// <summary>
    /// Adds no members and reuses FaDatabaseRole's copying. Only its runtime type and data contract
    /// name differ.
    /// </summary>
    [DataContract]
    public class NewFaDatabaseRole : FaDatabaseRole
    {
        public NewFaDatabaseRole()
        { }

        public NewFaDatabaseRole(DORLERIA.FortisBlue.Server.DataContracts.FaDatabaseRole role)
            : base(role)
        { }
    }

    /// <summary>
    /// One feature permission. It has a category and permission key, their display texts, and
    /// separate allow and deny flags.
    /// </summary>
    [DataContract]
    public class FaPermission
    {
        private string category, permission, displayCategory, displayPermission;
        /// <summary>
        /// Allow and deny are independent and copied as given, so both may be true or both false.
        /// Nothing here decides which one wins.
        /// </summary>
        private bool allow, deny;

        public FaPermission()
        { }

        public FaPermission(DORLERIA.FortisBlue.Server.DataContracts.FaPermission perm)
        {
            // Straight copy of all six values from the server permission. A null perm throws at
            // the first read.
            Allow = perm.Allow;
            Category = perm.Category;
            Deny = perm.Deny;
            DisplayCategory = perm.DisplayCategory;
            DisplayPermission = perm.DisplayPermission;
            Permission = perm.Permission;
        }

        [DataMember]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        [DataMember]
        public string Permission
        {
            get { return permission; }
            set { permission = value; }
        }

        [DataMember]
        public string DisplayCategory
        {
            get { return displayCategory; }
            set { displayCategory = value; }
        }

        [DataMember]
        public string DisplayPermission
        {
            get { return displayPermission; }
            set { displayPermission = value; }
        }

        [DataMember]
        public bool Allow
        {
            get { return allow; }
            set { allow = value; }
        }

        [DataMember]
        public bool Deny
        {
            get { return deny; }
            set { deny = value; }
        }
    }
}
