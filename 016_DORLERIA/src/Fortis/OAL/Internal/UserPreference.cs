/*
 * Loads, exposes and saves one user's row in the FTBUserPreferences table. It moves the data
 * between that row, a set of private fields, an internal UserPreferences object and the service
 * contract UserPreferences. EstablishObject reads the row into the fields, or marks it absent with
 * a zero key. GetPreferences builds a UserPreferences object from the fields and decodes eighteen
 * boolean options from a single Attributes bit word; GetUserPreferences projects six of those
 * values onto the contract. SetUserPreferences goes the other way inside a TransactionScope: it
 * inserts a default-filled row when none was loaded, or overlays the contract onto the loaded
 * values and writes 26 columns, then updates a group timestamp and evicts the user from the
 * factory cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.ConstrainedExecution;
using System.Transactions;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Data object for a single user's preference row, built on ObjectBase. EstablishObject must
    /// run before the getters and SetUserPreferences, because until then _primaryKey is 0 and the
    /// object behaves as if the user has no row.
    /// </summary>
    public class UserPreference : ObjectBase
    {
        /// <summary>
        /// Dataset handed to the base constructor as well, so both act on the same tables.
        /// updateUserPreferences replaces it with a fresh instance, so any column or row objects
        /// must be taken from it after that swap.
        /// </summary>
        private UserPreferenceDS _objUserPreferenceDS;
        //Database Default Values
        private const int ATTRIBUTES = 1 << 0 |     //Add ShowToolTips and do not change Add to last attribute if need to add another attribute
                                      1 << 16;      //Add ScanDisplayTWAINScanSettings attribute.
        /// <summary>
        /// Defaults copied into a new UserPreferences by setUserPreferenceObject. MOVEERROROPTION,
        /// UNDOERROROPTION and DEFAULTQUERYOPTION also stand in for null columns in
        /// SetUserPreferenceValues.
        /// </summary>
        private const int LIMITSEARCHVALUE = 0;
        private const int RESULTPANECOUNT = 500;
        private const int VIEWDOCUMENTINDEX = 1;
        private const int VIEWDOCUMENTEDIT = 1;
        private const int DOCUMENTINITIALSIZE = 2;
        private const int DOCUMENTTHUMBNAILSIZE = 2;
        private const int OCRLANGUAGE = 0;                              //English;
        private const int OCRRESULTFORMAT = 24;                         //Text with zone ;
        private const int OCRTYPE = 1;                                  //Full Page;
        private const int BARTYPE = 700;                                //Code 128;
        private const int EMAILCONTAINS = 1;                            //GenerateEmailAttachments
        private const int EMAILFORMAT = 1;                              //HTML;
        private const int EMAILNAMINGCONVENTION = 2;                    //Keep attach filenames;
        private const int EMAILINDEXDATAFORMAT = 2;                     //Extract as xml to same dir;
        private const int PRINTFORMAT = 1;                              //Thumbnails;
        private const int MOVEERROROPTION = 0;                          //Error Options;
        private const int UNDOERROROPTION = 0;                          //Error Options;
        private const string WORKINGFOLDER = @"C:\My Documents\FortisSOA";         //Xcopy application deployments folder;
        private const int DEFAULTQUERYOPTION = 1;                       //Query Enable;
        private const int SCANBLANKPAGETHRESHOLD = 25;                  //Scan:BlankPageThreshold;
        private const int FOLDERVERSION = 0;

        /// <summary>
        /// Key read from index 0 of the row. It stays 0 until EstablishObject finds a row, and 0
        /// makes GetPreferences return null, which sends SetUserPreferences down the insert path.
        /// </summary>
        private int _primaryKey;
        private int _attributes;
        /// <summary>
        /// Holds -1 when the stored column is null, and otherwise the stored value.
        /// </summary>
        private int _interfaceLimitSearchTimeValue;
        private string _interfaceHomeLocation;
        private int _interfaceResultPaneCount;
        private int _viewDocumentEdit;
        private Int16 _documentInitialSize;
        private Int16 _documentThumbnailSize;
        private Int16 _emailContains;
        private Int16 _emailFormat;
        private Int16 _emailNamingConvention;
        private Int16 _emailIndexDataFormat;
        private Int16 _OCRLanguage;
        private int _OCRResultFormat;
        private Int16 _OCRType;
        private Int16 _barType;
        private Int16 _printFormat;
        private Int16 _moveErrOpt;
        private Int16 _undoErrOpt;
        private string _workingFolder;
        private Guid _dataBaseID;
        private Guid _queryID;
        private Int16 _defaultQueryOption;
        private Int16 _folderVersion;
        private Int32 _scanBlankPageThreshold;
        private int _scanAutoAcceptValue;
        private int _scanBarcodeReadOption;

        #region Constructors
        /// <summary>
        /// Private constructor called by public constructor.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private UserPreference(Database db, UserPreferenceDS ds): base(db, ds)
        {
            // Keeps its own typed reference to the same dataset given to the base, so that typed
            // table and column access here matches what the base reads into.
            _objUserPreferenceDS = ds;
            //when retrieve the preference use SystemDB 
            UseSystemDatabase = true;
        }

        /// <summary>
        /// Internal constructor called by DBFactory to get UserPreference
        /// </summary>
        /// <param name="db"></param>
        /// <param name="id">UserID</param>
        internal UserPreference(Database db, Guid id)
            : this(db, new UserPreferenceDS())
        {
            // ObjectID is the user id that EstablishObject, GetResultPaneCount and
            // GetSearchTimeLimit use as the UserID filter. Nothing is read from the database at
            // construction.
            this.ObjectID = id;
        }
        #endregion Constructors

        /// <summary>
        /// Builds the contract from six values: home location, result pane count, the two document
        /// sizes, the tooltip flag and FolderVersion. It uses stored values when a row was loaded
        /// and the class defaults otherwise.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.UserPreferences GetUserPreferences()
        {
            UserPreferences userPreferences = GetPreferences();
            DORLERIA.FortisBlue.Server.DataContracts.UserPreferences privirexUserPreferences = new DORLERIA.FortisBlue.Server.DataContracts.UserPreferences();

            // No row loaded, so the values come from setUserPreferenceObject. The home location is
            // a single space here, the pane count 500, both sizes 2 and FolderVersion 0.
            if (userPreferences == null)
            {
                UserPreferences defaultUserPreferences = setUserPreferenceObject(" ");
                privirexUserPreferences.HomeLocation = defaultUserPreferences.HomeLocation;
                privirexUserPreferences.ResultPaneCount = defaultUserPreferences.InterfaceResultPaneCount;
                privirexUserPreferences.DocumentInitialSize = defaultUserPreferences.DocumentInitialSize;
                privirexUserPreferences.DocumentThumbnailSize = defaultUserPreferences.DocumentThumbnailSize;
                privirexUserPreferences.ShowToolTips = defaultUserPreferences.ShowToolTips;
                // PageDocumentBy on the contract maps to FolderVersion, here and in
                // setPrivirexPreferences.
                privirexUserPreferences.PageDocumentBy = defaultUserPreferences.FolderVersion;
            }
            else
            {
                // Stored values come straight from the fields filled by SetUserPreferenceValues.
                // The flag is decoded from bit 0 of _attributes.
                privirexUserPreferences.HomeLocation = _primaryKey == 0 ? "" : _interfaceHomeLocation;
                privirexUserPreferences.ResultPaneCount = _interfaceResultPaneCount;
                privirexUserPreferences.DocumentInitialSize = _documentInitialSize;
                privirexUserPreferences.DocumentThumbnailSize = _documentThumbnailSize;
                // For example, a stored Attributes of 65537 has bit 0 set, so ShowToolTips is
                // true.
                privirexUserPreferences.ShowToolTips = ShowToolTipsChecked(this._attributes);
                privirexUserPreferences.PageDocumentBy = _folderVersion;
            }
            return privirexUserPreferences;
        }

        /// <summary>
        /// Saves the six contract values for the current user. It inserts a new row or updates the
        /// loaded one, then touches the group timestamp and drops the user from cache, all in one
        /// transaction.
        /// </summary>
        public void SetUserPreferences(DORLERIA.FortisBlue.Server.DataContracts.UserPreferences privirexUserPreferences)
        {
            try
            {
                // Read before the scope opens. A null result means EstablishObject found no row,
                // or has not run, and that alone selects the insert path.
                UserPreferences userPreferences = GetPreferences();

                using (TransactionScope transactionScope = new TransactionScope(scopeOption, options))
                {
                    // Both the insert and the update key on DB.User.ID, not on ObjectID.
                    Guid userID = DB.User.ID;
                    if (userPreferences == null)
                    {
                        addNewUserPreferences(userID, privirexUserPreferences);
                    }
                    else
                    {
                        updateUserPreferences(userID, privirexUserPreferences, userPreferences);
                    }

                    // The timestamp update and the cache eviction sit inside the same scope as the
                    // row write, so they come after it and share its outcome.
                    new UserGrp(Guid.Empty, null).UpdateTimestamp(userID);
                    UserFactory userFactory = UserFactory.GetFactory();
                    // The cache entry is removed by domain username, so the next lookup through
                    // the factory rebuilds the user.
                    userFactory.DeleteObjectFromCache(DB.User.DomainUsername);

                    // If any step above throws, Complete is never reached and disposing the scope
                    // rolls the transaction back, including a failed insert count in
                    // addNewUserPreferences.
                    transactionScope.Complete();
                }
            }
            catch (OALException)
            {
                // OALException is rethrown unchanged, so the message raised by
                // addNewUserPreferences is kept.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with the SetUserPrefError resource text, and the
                // original exception is kept as the inner exception.
                throw new OALException(rsMgr.GetText("SetUserPrefError"), ex);
            }
        }

        /// <summary>
        /// Retrieve a UserPreference DataRow and save to DataSet.
        /// </summary>
        internal void EstablishObject()
        {
            // Fetches the row whose UserID equals the formatted ObjectID. A null result means no
            // such row.
            object[] userPreference = base.GetRow(_objUserPreferenceDS.FTBUserPreferences, null,
                _objUserPreferenceDS.FTBUserPreferences.UserIDColumn, FormatLiteral(ObjectID));
            if (userPreference != null)
            {
                SetUserPreferenceValues(userPreference);
            }
            else
            {
                // Explicitly zeroed so that a repeated call after the row has gone also clears a
                // key left by an earlier load.
                _primaryKey = 0;
            }
        }

        /// <summary>
        /// Copies a row array into the fields by position, so the indexes are tied to the table's
        /// column order; index 1 is not read. Unguarded columns go through Convert, which throws
        /// InvalidCastException on DBNull and OverflowException when a value does not fit Int16.
        /// </summary>
        private void SetUserPreferenceValues(object[] userPreference)
        {
            this._primaryKey = Convert.ToInt32(userPreference[0]);
            this._attributes = Convert.ToInt32(userPreference[2]);

            // Checks both null and DBNull. A missing value becomes -1, which updateUserPreferences
            // writes back unchanged.
            if (userPreference[3] != null && userPreference[3] != DBNull.Value)
            {
                this._interfaceLimitSearchTimeValue = Convert.ToInt32(userPreference[3]);
            }
            else
            {
                this._interfaceLimitSearchTimeValue = -1;
            }
            
            // Convert.ToString turns DBNull into an empty string, so this column tolerates null.
            this._interfaceHomeLocation = Convert.ToString(userPreference[4]);
            this._interfaceResultPaneCount = Convert.ToInt32(userPreference[5]);
            this._viewDocumentEdit = Convert.ToInt32(userPreference[6]);
            this._documentInitialSize = Convert.ToInt16(userPreference[7]);
            this._documentThumbnailSize = Convert.ToInt16(userPreference[8]);
            this._emailContains = Convert.ToInt16(userPreference[9]);
            this._emailFormat = Convert.ToInt16(userPreference[10]);
            this._emailNamingConvention = Convert.ToInt16(userPreference[11]);
            this._emailIndexDataFormat = Convert.ToInt16(userPreference[12]);
            this._OCRLanguage = Convert.ToInt16(userPreference[13]);
            this._OCRResultFormat = Convert.ToInt32(userPreference[14]);
            this._OCRType = Convert.ToInt16(userPreference[15]);
            this._barType = Convert.ToInt16(userPreference[16]);
            this._printFormat = Convert.ToInt16(userPreference[17]);
            
            // A null move error option falls back to MOVEERROROPTION (0). The undo option below
            // falls back to UNDOERROROPTION in the same way.
            if (userPreference[18] != null && userPreference[18] != DBNull.Value)
            {
                this._moveErrOpt = Convert.ToInt16(userPreference[18]);
            }
            else
            {
                this._moveErrOpt = MOVEERROROPTION;
            }
            
            if (userPreference[19] != null && userPreference[19] != DBNull.Value)
            {
                this._undoErrOpt = Convert.ToInt16(userPreference[19]);
            }
            else
            {
                this._undoErrOpt = UNDOERROROPTION;
            }

            // A direct cast, so the value must be a string. A DBNull here makes the cast throw.
            this._workingFolder = (string)userPreference[20];

            // A null column becomes Guid.Empty. Otherwise the value is unboxed directly and must
            // be a Guid; the same holds for QueryID below.
            if (userPreference[21].Equals(DBNull.Value))
            {
                _dataBaseID = Guid.Empty;
            }
            else
            {
                _dataBaseID = (Guid)userPreference[21];
            }

            if (userPreference[22].Equals(DBNull.Value))
            {
                _queryID = Guid.Empty;
            }
            else
            {
                _queryID = (Guid)userPreference[22];
            }

            // A null default query falls back to DEFAULTQUERYOPTION (1). Otherwise the value is
            // converted to Int16.
            if (userPreference[23].Equals(DBNull.Value))
            {
                _defaultQueryOption = DEFAULTQUERYOPTION;
            }
            else
            {
                _defaultQueryOption = Convert.ToInt16(userPreference[23]);
            }
            // The index expressions here are constants with the values 24 and 25, so indexes 24
            // through 27 are read in order. This matches the order in which addUserPreferenceRow
            // passes these four values.
            _scanBlankPageThreshold = Convert.ToInt32(userPreference[OCRRESULTFORMAT]);
            _scanAutoAcceptValue = Convert.ToInt32(userPreference[SCANBLANKPAGETHRESHOLD]);
            _scanBarcodeReadOption = Convert.ToInt32(userPreference[26]);
            _folderVersion = Convert.ToInt16(userPreference[27]);
        }

        /// <summary>
        /// Reads the stored pane count for UserID = ObjectID through GetInt, not from the fields
        /// that EstablishObject loaded.
        /// </summary>
        internal int GetResultPaneCount()
        {
            return GetInt(_objUserPreferenceDS.FTBUserPreferences, _objUserPreferenceDS.FTBUserPreferences.InterfaceResultPaneCountColumn,
                _objUserPreferenceDS.FTBUserPreferences.UserIDColumn, FormatLiteral(ObjectID));
        }

        /// <summary>
        /// Same lookup as GetResultPaneCount, but for the search time limit column.
        /// </summary>
        internal int GetSearchTimeLimit()
        {
            return GetInt(_objUserPreferenceDS.FTBUserPreferences,
                _objUserPreferenceDS.FTBUserPreferences.InterfaceLimitSearchTimeValueColumn,
                _objUserPreferenceDS.FTBUserPreferences.UserIDColumn, FormatLiteral(ObjectID));
        }

        /// <summary>
        /// The inverse of the six-field projection in GetUserPreferences. Every other field of
        /// preferences is left as it was, so the update writes those back unchanged.
        /// </summary>
        private void setPrivirexPreferences(DORLERIA.FortisBlue.Server.DataContracts.UserPreferences privirexUserPreferences, UserPreferences preferences)
        {
            preferences.HomeLocation = privirexUserPreferences.HomeLocation;
            preferences.InterfaceResultPaneCount = privirexUserPreferences.ResultPaneCount;
            preferences.DocumentInitialSize = privirexUserPreferences.DocumentInitialSize;
            preferences.DocumentThumbnailSize = privirexUserPreferences.DocumentThumbnailSize;
            preferences.ShowToolTips = privirexUserPreferences.ShowToolTips;
            preferences.FolderVersion = privirexUserPreferences.PageDocumentBy;
        }

        /// <summary>
        /// Insert path. Starts from the class defaults, overlays the contract and adds one row to
        /// the table, then requires exactly one inserted record.
        /// </summary>
        private void addNewUserPreferences(Guid userID, DORLERIA.FortisBlue.Server.DataContracts.UserPreferences privirexUserPreferences)
        {
            // The flag word of a new row is the constant 65537, that is bits 0 and 16
            // (ShowToolTips and ScanDisplayTWAINScanSettingsChecked).
            int attributes = ATTRIBUTES;
            // The empty home location is only a placeholder; setPrivirexPreferences replaces it
            // with the contract value on the next line.
            UserPreferences userPreferences = setUserPreferenceObject("");
            setPrivirexPreferences(privirexUserPreferences, userPreferences);
            addUserPreferenceRow(userID, attributes, userPreferences);

            // Only the preferences table is submitted. results[0] is checked against 1, and any
            // other count throws, which rolls back the caller's scope.
            int[] results = InsertDataTableRecords(new DataTable[] { _objUserPreferenceDS.FTBUserPreferences });
            if (results[0] != 1)
            {
                throw new OALException(rsMgr.GetText("SetUserPrefError"));
            }
        }

        /// <summary>
        /// Update path. Overlays the contract values and reloads the stored row into a fresh
        /// dataset. When userPreferenceModified reports a difference, it writes 26 columns keyed by
        /// UserID.
        /// </summary>
        private void updateUserPreferences(Guid userID, DORLERIA.FortisBlue.Server.DataContracts.UserPreferences privirexUserPreferences, UserPreferences userPreferences)
        {
            setPrivirexPreferences(privirexUserPreferences, userPreferences);

            // Re-reads the row for userID so the dataset row reflects what is stored now.
            object[] userPreference = base.GetRow(_objUserPreferenceDS.FTBUserPreferences, null, _objUserPreferenceDS.FTBUserPreferences.UserIDColumn, FormatLiteral(userID));
            // A new dataset makes this row the only one in the table, so index 0 below always
            // refers to it.
            _objUserPreferenceDS = new UserPreferenceDS();
            _objUserPreferenceDS.FTBUserPreferences.Rows.Add(userPreference);
            // AcceptChanges marks the row Unchanged. The assignments below then show as
            // modifications against the stored values.
            _objUserPreferenceDS.FTBUserPreferences.AcceptChanges();

            int intChechBoxStatus = 0;
            // Rebuilds the flag word from the eighteen booleans. For example, stored 65537 with
            // ShowToolTips turned off in the contract gives 65536, and only enum bits are rebuilt.
            intChechBoxStatus = SetCheckBoxesStatus(userPreferences);

            // Must run after the dataset swap so the columns belong to the table being updated.
            DataColumn[] columnsToUpdate = GetUpdateColumnsArray();

            bool isModified = userPreferenceModified(userPreferences);

            // When no difference is found, nothing is written, and the caller still updates the
            // timestamp and the cache.
            if (isModified)
            {
                _objUserPreferenceDS.FTBUserPreferences[0].Attributes = intChechBoxStatus;

                // A value of -1, the marker SetUserPreferenceValues uses for a null column, is
                // written back as -1.
                if (userPreferences.InterfaceLimitSearchTimeValue != -1)
                {
                    _objUserPreferenceDS.FTBUserPreferences[0].InterfaceLimitSearchTimeValue = userPreferences.InterfaceLimitSearchTimeValue;
                }
                else
                {
                    _objUserPreferenceDS.FTBUserPreferences[0].InterfaceLimitSearchTimeValue = -1;
                }

                _objUserPreferenceDS.FTBUserPreferences[0].InterfaceHomeLocation = userPreferences.HomeLocation;
                _objUserPreferenceDS.FTBUserPreferences[0].InterfaceResultPaneCount = userPreferences.InterfaceResultPaneCount;
                _objUserPreferenceDS.FTBUserPreferences[0].ViewDocumentEdit = userPreferences.SaveDocumentEditOption;
                _objUserPreferenceDS.FTBUserPreferences[0].ViewDocumentInitialSize = userPreferences.DocumentInitialSize;
                _objUserPreferenceDS.FTBUserPreferences[0].ViewDocumentThumbnailSize = userPreferences.DocumentThumbnailSize;
                _objUserPreferenceDS.FTBUserPreferences[0].EmailContains = userPreferences.EmailContains;
                _objUserPreferenceDS.FTBUserPreferences[0].EmailFormat = userPreferences.EmailFormat;
                _objUserPreferenceDS.FTBUserPreferences[0].EmailNamingConvention = userPreferences.EmailNamingConvention;
                _objUserPreferenceDS.FTBUserPreferences[0].EmailIndexDataFormat = userPreferences.EmailIndexDataFormat;
                _objUserPreferenceDS.FTBUserPreferences[0].OCRLanguage = userPreferences.OCRLanguage;
                _objUserPreferenceDS.FTBUserPreferences[0].OCRResultFormat = userPreferences.OCRResultFormat;
                _objUserPreferenceDS.FTBUserPreferences[0].OCRZoneType = userPreferences.OCRType;
                _objUserPreferenceDS.FTBUserPreferences[0].BarZoneType = userPreferences.BarType;
                _objUserPreferenceDS.FTBUserPreferences[0].PrintFormat = userPreferences.PrintFormat;
                _objUserPreferenceDS.FTBUserPreferences[0].MoveErrorOption = userPreferences.MoveErrorOption;
                _objUserPreferenceDS.FTBUserPreferences[0].UndoErrorOption = userPreferences.UndoErrorOption;
                _objUserPreferenceDS.FTBUserPreferences[0].WorkingFolder = userPreferences.WorkingFolder;
                _objUserPreferenceDS.FTBUserPreferences[0].DatabaseID = userPreferences.DatabaseID;
                _objUserPreferenceDS.FTBUserPreferences[0].QueryID = userPreferences.QueryID;
                _objUserPreferenceDS.FTBUserPreferences[0].DefaultQuery = userPreferences.DefaultQueryOption;
                _objUserPreferenceDS.FTBUserPreferences[0].ScanAutoAcceptValue = userPreferences.ScanAutoAcceptValue;
                _objUserPreferenceDS.FTBUserPreferences[0].ScanBarcodeReadOption = userPreferences.ScanBarCodeOption;
                _objUserPreferenceDS.FTBUserPreferences[0].ScanBlankPageThreshold = userPreferences.ScanBlankPageThresholdValue;
                _objUserPreferenceDS.FTBUserPreferences[0].FolderVersion = userPreferences.FolderVersion;

                // Only the listed columns are updated, and the row is matched on UserIDColumn.
                UpdateDataTableRecords(new DataTable[] { _objUserPreferenceDS.FTBUserPreferences },
                    new[] { _objUserPreferenceDS.FTBUserPreferences.TableName }, columnsToUpdate,
                     new[] { _objUserPreferenceDS.FTBUserPreferences.UserIDColumn });
            }
        }

        /// <summary>
        /// Returns null when no row was loaded. Otherwise it builds a UserPreferences from the
        /// fields, with UserID from ID and UserName from DB.User.Name.
        /// </summary>
        internal UserPreferences GetPreferences()
        {
            if (this._primaryKey == 0)
            {
                return null;
            }

            UserPreferences preferences = new UserPreferences();
            preferences.UserID = ID;
            preferences.UserName = DB.User.Name;
            preferences.PrimaryKey = this._primaryKey;

            preferences.InterfaceLimitSearchTimeValue = this._interfaceLimitSearchTimeValue;
            preferences.HomeLocation = this._interfaceHomeLocation;
            preferences.InterfaceResultPaneCount = this._interfaceResultPaneCount;
            preferences.SaveDocumentEditOption = this._viewDocumentEdit;
            preferences.DocumentInitialSize = (Int16)this._documentInitialSize;
            preferences.DocumentThumbnailSize = (Int16)this._documentThumbnailSize;
            preferences.EmailContains = (Int16)this._emailContains;
            preferences.EmailFormat = (Int16)this._emailFormat;
            preferences.EmailNamingConvention = (Int16)this._emailNamingConvention;
            preferences.EmailIndexDataFormat = (Int16)this._emailIndexDataFormat;
            preferences.OCRLanguage = (Int16)this._OCRLanguage;
            preferences.OCRResultFormat = this._OCRResultFormat;
            preferences.OCRType = (Int16)this._OCRType;
            preferences.BarType = (Int16)this._barType;
            preferences.PrintFormat = (Int16)this._printFormat;
            preferences.WorkingFolder = this._workingFolder;
            preferences.MoveErrorOption = (Int16)this._moveErrOpt;
            preferences.UndoErrorOption = (Int16)this._undoErrOpt;
            preferences.DatabaseID = this._dataBaseID;
            preferences.QueryID = this._queryID;
            preferences.DefaultQueryOption = (Int16)this._defaultQueryOption;
            preferences.ScanBlankPageThresholdValue = this._scanBlankPageThreshold;
            preferences.ScanAutoAcceptValue = this._scanAutoAcceptValue;
            preferences.ScanBarCodeOption = this._scanBarcodeReadOption;
            // Each boolean below tests one CheckBoxStatus bit of _attributes. With 65537,
            // ShowToolTips and ScanDisplayTwainSettings are true and the rest are false.
            preferences.ShowToolTips = ShowToolTipsChecked(_attributes);
            preferences.PromptOnExitApp = PrompOnExitChecked(_attributes);
            preferences.OpenEachDocumentInNewWindow = OpenEachDocumentInNewWinChecked(_attributes);
            preferences.ReUseExistingDocumentIfOpen = ReUseExistingDocIfOpenChecked(_attributes);
            preferences.LimitSearchTime = LimitSearchTimeChecked(_attributes);
            preferences.AutoSave = SaveOnCloseOrNextDocumentChecked(_attributes);
            preferences.UseEnterToSaveOnLasteField = UseEnterToSaveOnLastFieldChecked(_attributes);
            preferences.RetainIndexDataAfterSave = RetainIndexDataAfterSaveChecked(_attributes);
            preferences.HitHighlight = HightLightHitsChecked(_attributes);
            preferences.EmailRedactions = RedactionsChecked(_attributes);
            preferences.EmailAnnotations = AnnotationsChecked(_attributes);
            preferences.PerformFullPageOCR = FullPageOCRChecked(_attributes);
            preferences.UseDictionary = UseDictionaryChecked(_attributes);
            preferences.PrintIndexDataAsCoverSheet = PrintIndexDataAsCoverSheetChecked(_attributes);
            preferences.MoveUndoErrorSetting = UseSavedMoveErrorSettingChecked(_attributes);
            preferences.SaveUndoErrorSetting = UseSavedUndoErrorSettingChecked(_attributes);
            preferences.ScanPreviewAuto = ScanPreviewAutoAcceptChecked(_attributes);
            preferences.ScanDisplayTwainSettings = ScanDisplayTWAINScanSettingsChecked(_attributes);
            preferences.FolderVersion = _folderVersion;
            return preferences;
        }

        /// <summary>
        /// Default-filled preferences for the current user with the given home location. The
        /// booleans, ScanAutoAcceptValue and ScanBarCodeOption are not set here and keep whatever a
        /// new UserPreferences starts with.
        /// </summary>
        private UserPreferences setUserPreferenceObject(string homeLocation)
        {
            UserPreferences userPref = new UserPreferences();

            // Uses DB.User.ID, the same id that SetUserPreferences keys the write on.
            userPref.UserID = DB.User.ID;
            userPref.InterfaceLimitSearchTimeValue = LIMITSEARCHVALUE;
            userPref.InterfaceResultPaneCount = RESULTPANECOUNT;
            userPref.HomeLocation = homeLocation;
            userPref.SaveDocumentEditOption = VIEWDOCUMENTEDIT;
            userPref.DocumentInitialSize = DOCUMENTINITIALSIZE;
            userPref.DocumentThumbnailSize = DOCUMENTTHUMBNAILSIZE;
            userPref.OCRLanguage = OCRLANGUAGE;
            userPref.OCRResultFormat = OCRRESULTFORMAT;
            userPref.OCRType = OCRTYPE;
            userPref.BarType = BARTYPE;
            userPref.EmailContains = EMAILCONTAINS;
            userPref.EmailFormat = EMAILFORMAT;
            userPref.EmailNamingConvention = EMAILNAMINGCONVENTION;
            userPref.EmailIndexDataFormat = EMAILINDEXDATAFORMAT;
            userPref.PrintFormat = PRINTFORMAT;
            userPref.MoveErrorOption = MOVEERROROPTION;
            userPref.UndoErrorOption = UNDOERROROPTION;
            userPref.WorkingFolder = WORKINGFOLDER;
            userPref.DatabaseID = Guid.Empty;
            userPref.QueryID = Guid.Empty;
            userPref.DefaultQueryOption = DEFAULTQUERYOPTION;
            userPref.ScanBlankPageThresholdValue = SCANBLANKPAGETHRESHOLD;
            userPref.FolderVersion = FOLDERVERSION;

            return userPref;
        }

        /// <summary>
        /// Lists the 26 columns an update may change, built from the current _objUserPreferenceDS.
        /// The row key and UserID are left out, and UserID serves as the match column instead.
        /// </summary>
        private DataColumn[] GetUpdateColumnsArray()
        {
            DataColumn[] columnsToUpdate = new DataColumn[] 
            {   
               _objUserPreferenceDS.FTBUserPreferences.AttributesColumn,
               _objUserPreferenceDS.FTBUserPreferences.InterfaceLimitSearchTimeValueColumn,
               _objUserPreferenceDS.FTBUserPreferences.InterfaceHomeLocationColumn,
               _objUserPreferenceDS.FTBUserPreferences.InterfaceResultPaneCountColumn,
               _objUserPreferenceDS.FTBUserPreferences.ViewDocumentEditColumn,
               _objUserPreferenceDS.FTBUserPreferences.ViewDocumentInitialSizeColumn,
               _objUserPreferenceDS.FTBUserPreferences.ViewDocumentThumbnailSizeColumn,
               _objUserPreferenceDS.FTBUserPreferences.EmailContainsColumn,
               _objUserPreferenceDS.FTBUserPreferences.EmailFormatColumn,
               _objUserPreferenceDS.FTBUserPreferences.EmailNamingConventionColumn,
               _objUserPreferenceDS.FTBUserPreferences.EmailIndexDataFormatColumn,
               _objUserPreferenceDS.FTBUserPreferences.OCRLanguageColumn,
               _objUserPreferenceDS.FTBUserPreferences.OCRResultFormatColumn,
               _objUserPreferenceDS.FTBUserPreferences.OCRZoneTypeColumn,
               _objUserPreferenceDS.FTBUserPreferences.BarZoneTypeColumn,
               _objUserPreferenceDS.FTBUserPreferences.PrintFormatColumn,
               _objUserPreferenceDS.FTBUserPreferences.MoveErrorOptionColumn,
               _objUserPreferenceDS.FTBUserPreferences.UndoErrorOptionColumn,
               _objUserPreferenceDS.FTBUserPreferences.WorkingFolderColumn,
               _objUserPreferenceDS.FTBUserPreferences.DatabaseIDColumn,
               _objUserPreferenceDS.FTBUserPreferences.QueryIDColumn,
               _objUserPreferenceDS.FTBUserPreferences.DefaultQueryColumn,
               _objUserPreferenceDS.FTBUserPreferences.ScanBlankPageThresholdColumn,
               _objUserPreferenceDS.FTBUserPreferences.ScanAutoAcceptValueColumn,
               _objUserPreferenceDS.FTBUserPreferences.ScanBarcodeReadOptionColumn,
               _objUserPreferenceDS.FTBUserPreferences.FolderVersionColumn
            };

            return columnsToUpdate;
        }

        /// <summary>
        /// Folds the eighteen booleans into one int by OR-ing their bits, so the call order does
        /// not matter. For example, ShowToolTips plus ScanPreviewAuto gives 1 + 131072 = 131073.
        /// </summary>
        private int SetCheckBoxesStatus(UserPreferences userPref)
        {
            int intChechBoxStatus = 0;

            if (userPref.ShowToolTips) SetShowToolTips(ref intChechBoxStatus);
            if (userPref.PromptOnExitApp) SetPrompOnExit(ref intChechBoxStatus);
            if (userPref.OpenEachDocumentInNewWindow) SetOpenEachDocumentInNewWin(ref intChechBoxStatus);
            if (userPref.ReUseExistingDocumentIfOpen) SetReUseExistingDocIfOpen(ref intChechBoxStatus);
            if (userPref.LimitSearchTime) SetLimitSearchTime(ref intChechBoxStatus);
            if (userPref.AutoSave) SetSaveOnCloseOrNextDocument(ref intChechBoxStatus);
            if (userPref.UseEnterToSaveOnLasteField) SetUseEnterToSaveOnLastField(ref intChechBoxStatus);
            if (userPref.RetainIndexDataAfterSave) SetRetainIndexDataAfterSave(ref intChechBoxStatus);
            if (userPref.HitHighlight) SetHightLightHits(ref intChechBoxStatus);
            if (userPref.EmailRedactions) SetRedactions(ref intChechBoxStatus);
            if (userPref.EmailAnnotations) SetAnnotations(ref intChechBoxStatus);
            if (userPref.PerformFullPageOCR) SetFullPageOCR(ref intChechBoxStatus);
            if (userPref.UseDictionary) SetUseDictionary(ref intChechBoxStatus);
            if (userPref.PrintIndexDataAsCoverSheet) SetPrintIndexDataAsCoverSheet(ref intChechBoxStatus);
            if (userPref.MoveUndoErrorSetting) SetUseSavedMoveErrorSetting(ref intChechBoxStatus);
            if (userPref.SaveUndoErrorSetting) SetUseSavedUndoErrorSetting(ref intChechBoxStatus);
            if (userPref.ScanDisplayTwainSettings) SetScanDisplayTWAINScanSettingsChecked(ref intChechBoxStatus);
            if (userPref.ScanPreviewAuto) SetScanPreviewAutoAcceptChecked(ref intChechBoxStatus);
            
            return intChechBoxStatus;
        }

        /// <summary>
        /// Adds a new row to the table using the typed add method. Keep the argument order in step
        /// with the positional reads in SetUserPreferenceValues, which expect the same sequence
        /// from UserID through FolderVersion.
        /// </summary>
        private void addUserPreferenceRow(Guid userID, int attributes, UserPreferences userPreferences)
        {
            this._objUserPreferenceDS.FTBUserPreferences.AddFTBUserPreferencesRow(
                userID,
                attributes,
                userPreferences.InterfaceLimitSearchTimeValue,
                userPreferences.HomeLocation,
                userPreferences.InterfaceResultPaneCount,
                userPreferences.SaveDocumentEditOption,
                userPreferences.DocumentInitialSize,
                userPreferences.DocumentThumbnailSize,
                userPreferences.EmailContains,
                userPreferences.EmailFormat,
                userPreferences.EmailNamingConvention,
                userPreferences.EmailIndexDataFormat,
                userPreferences.OCRLanguage,
                userPreferences.OCRResultFormat,
                userPreferences.OCRType,
                userPreferences.BarType,
                userPreferences.PrintFormat,
                userPreferences.MoveErrorOption,
                userPreferences.UndoErrorOption,
                userPreferences.WorkingFolder,
                userPreferences.DatabaseID,
                userPreferences.QueryID,
                userPreferences.DefaultQueryOption,
                userPreferences.ScanBlankPageThresholdValue,
                userPreferences.ScanAutoAcceptValue,
                userPreferences.ScanBarCodeOption,
                userPreferences.FolderVersion);
        }
        
        /// <summary>
        /// Bit positions 0 to 17 of the Attributes column, one per option. All eighteen bits set
        /// gives 262143, and any higher bits are neither decoded nor rebuilt.
        /// </summary>
        private enum CheckBoxStatus 
        {
            ShowToolTips = 1 << 0,
            PrompOnExit = 1 << 1,
            OpenEachDocumentInNewWin = 1 << 2,
            ReUseExistingDocIfOpen = 1 << 3,
            LimitSearchTime = 1 << 4,
            SaveOnCloseOrNextDocument = 1 << 5,
            UseEnterToSaveOnLastField = 1 << 6,
            RetainIndexDataAfterSave = 1 << 7,
            HightLightHits = 1 << 8,
            Redactions = 1 << 9,
            Annotations = 1 << 10,
            FullPageOCR = 1 << 11,
            UseDictionary = 1 << 12,
            PrintIndexDataAsCoverSheet = 1 << 13,
            UseSavedMoveErrorSetting = 1 << 14,
            UseSavedUndoErrorSetting = 1 << 15,
            ScanDisplayTWAINScanSettingsChecked = 1 << 16,
            ScanPreviewAutoAcceptChecked = 1 << 17
        }

        /// <summary>
        /// Compares the preferences against row 0 of the freshly loaded table, field by field. It
        /// returns true at the first check that reports a difference and false only if every check
        /// passes.
        /// </summary>
        private bool userPreferenceModified(UserPreferences userPreference)
        {
            int intChechBoxStatus = 0;
            if (intChechBoxStatus != _objUserPreferenceDS.FTBUserPreferences[0].Attributes)
            {
                return true;
            }

            // The search limit is compared only when the stored column is not null, because the
            // typed property would throw on DBNull.
            if (_objUserPreferenceDS.FTBUserPreferences[0][_objUserPreferenceDS.FTBUserPreferences.InterfaceLimitSearchTimeValueColumn] != DBNull.Value && userPreference.InterfaceLimitSearchTimeValue != _objUserPreferenceDS.FTBUserPreferences[0].InterfaceLimitSearchTimeValue)
            {
                
                return true;
            }
            // String != compares values, not references, so an identical home location does not
            // count as a change.
            if (userPreference.HomeLocation != _objUserPreferenceDS.FTBUserPreferences[0].InterfaceHomeLocation)
            {             
                return true;
            }
            if (userPreference.InterfaceResultPaneCount != _objUserPreferenceDS.FTBUserPreferences[0].InterfaceResultPaneCount)
            {             
                return true;
            }
            if (userPreference.SaveDocumentEditOption != _objUserPreferenceDS.FTBUserPreferences[0].ViewDocumentEdit)
            {              
                return true;
            }
            if (userPreference.DocumentInitialSize != _objUserPreferenceDS.FTBUserPreferences[0].ViewDocumentInitialSize)
            {                
                return true;
            }
            if (userPreference.DocumentThumbnailSize != _objUserPreferenceDS.FTBUserPreferences[0].ViewDocumentThumbnailSize)
            {               
                return true;
            }
            if (userPreference.EmailContains != _objUserPreferenceDS.FTBUserPreferences[0].EmailContains)
            {                
                return true;
            }
            if (userPreference.EmailFormat != _objUserPreferenceDS.FTBUserPreferences[0].EmailFormat)
            {              
                return true;
            }
            if (userPreference.EmailNamingConvention != _objUserPreferenceDS.FTBUserPreferences[0].EmailNamingConvention)
            {               
                return true;
            }
            if (userPreference.EmailIndexDataFormat != _objUserPreferenceDS.FTBUserPreferences[0].EmailIndexDataFormat)
            {              
                return true;
            }
            if (userPreference.OCRLanguage != _objUserPreferenceDS.FTBUserPreferences[0].OCRLanguage)
            {             
                return true;
            }
            if (userPreference.OCRResultFormat != _objUserPreferenceDS.FTBUserPreferences[0].OCRResultFormat)
            {               
                return true;
            }
            if (userPreference.OCRType != _objUserPreferenceDS.FTBUserPreferences[0].OCRZoneType)
            {               
                return true;
            }
            if (userPreference.BarType != _objUserPreferenceDS.FTBUserPreferences[0].BarZoneType)
            {              
                return true;
            }
            if (userPreference.PrintFormat != _objUserPreferenceDS.FTBUserPreferences[0].PrintFormat)
            {               
                return true;
            }
            if (userPreference.MoveErrorOption != _objUserPreferenceDS.FTBUserPreferences[0].MoveErrorOption)
            {              
                return true;
            }
            if (userPreference.UndoErrorOption != _objUserPreferenceDS.FTBUserPreferences[0].UndoErrorOption)
            {               
                return true;
            }
            if (userPreference.WorkingFolder != _objUserPreferenceDS.FTBUserPreferences[0].WorkingFolder)
            {              
                return true;
            }

            Guid DefaultGUID = userPreference.DatabaseID;
            if (!DefaultGUID.Equals(DBNull.Value))
            {              
                return true;
            }
            if (userPreference.QueryID.Equals(DBNull.Value))
            {
                return true;
            }
  
            if (userPreference.ScanBarCodeOption != _objUserPreferenceDS.FTBUserPreferences[0].ScanBarcodeReadOption)
            {               
                return true;
            }
            if (userPreference.ScanAutoAcceptValue != _objUserPreferenceDS.FTBUserPreferences[0].ScanAutoAcceptValue)
            {              
                return true;
            }
            if (userPreference.ScanBlankPageThresholdValue != _objUserPreferenceDS.FTBUserPreferences[0].ScanBlankPageThreshold)
            {              
                return true;
            }
            // FolderVersion is the last field checked; reaching the false return needs every
            // earlier test to pass.
            if (userPreference.FolderVersion != _objUserPreferenceDS.FTBUserPreferences[0].FolderVersion)
            {
                return true;
            }
            return false;
        }

        #region get CheckBox Status
        /// <summary>
        /// Each getter masks one bit and compares it with that bit. For example, 65537 &amp; 1 == 1
        /// gives true, while 65537 &amp; 2 == 0 gives false.
        /// </summary>
        private bool ShowToolTipsChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.ShowToolTips) == (int)CheckBoxStatus.ShowToolTips;
        }
        private bool PrompOnExitChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.PrompOnExit) == (int)CheckBoxStatus.PrompOnExit;
        }
        private bool OpenEachDocumentInNewWinChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.OpenEachDocumentInNewWin) == (int)CheckBoxStatus.OpenEachDocumentInNewWin;
        }
        private bool ReUseExistingDocIfOpenChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.ReUseExistingDocIfOpen) == (int)CheckBoxStatus.ReUseExistingDocIfOpen;
        }
        private bool LimitSearchTimeChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.LimitSearchTime) == (int)CheckBoxStatus.LimitSearchTime;
        }
        private bool SaveOnCloseOrNextDocumentChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.SaveOnCloseOrNextDocument) == (int)CheckBoxStatus.SaveOnCloseOrNextDocument;
        }
        private bool UseEnterToSaveOnLastFieldChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.UseEnterToSaveOnLastField) == (int)CheckBoxStatus.UseEnterToSaveOnLastField;
        }
        private bool RetainIndexDataAfterSaveChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.RetainIndexDataAfterSave) == (int)CheckBoxStatus.RetainIndexDataAfterSave;
        }
        private bool HightLightHitsChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.HightLightHits) == (int)CheckBoxStatus.HightLightHits;
        }
        private bool RedactionsChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.Redactions) == (int)CheckBoxStatus.Redactions;
        }
        private bool AnnotationsChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.Annotations) == (int)CheckBoxStatus.Annotations;
        }
        private bool FullPageOCRChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.FullPageOCR) == (int)CheckBoxStatus.FullPageOCR;
        }
        private bool UseDictionaryChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.UseDictionary) == (int)CheckBoxStatus.UseDictionary;
        }
        private bool PrintIndexDataAsCoverSheetChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.PrintIndexDataAsCoverSheet) == (int)CheckBoxStatus.PrintIndexDataAsCoverSheet;
        }
        private bool UseSavedMoveErrorSettingChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.UseSavedMoveErrorSetting) == (int)CheckBoxStatus.UseSavedMoveErrorSetting;
        }
        private bool UseSavedUndoErrorSettingChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.UseSavedUndoErrorSetting) == (int)CheckBoxStatus.UseSavedUndoErrorSetting;
        }
        /// <summary>
        /// Bit 16 is part of the ATTRIBUTES default, so a newly inserted row reads true here.
        /// </summary>
        private bool ScanDisplayTWAINScanSettingsChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.ScanDisplayTWAINScanSettingsChecked) == (int)CheckBoxStatus.ScanDisplayTWAINScanSettingsChecked;
        }
        /// <summary>
        /// Bit 17 is the highest bit defined. With 131073, 131073 &amp; 131072 == 131072 gives
        /// true.
        /// </summary>
        private bool ScanPreviewAutoAcceptChecked(int intChechBoxStatus)
        {
            return (intChechBoxStatus & (int)CheckBoxStatus.ScanPreviewAutoAcceptChecked) == (int)CheckBoxStatus.ScanPreviewAutoAcceptChecked;
        }
        #endregion get CheckBox Status

        #region set CheckBox Status
        /// <summary>
        /// Each setter ORs one bit into the caller's int through ref. Setting a bit that is already
        /// on leaves the value unchanged, and no setter clears a bit.
        /// </summary>
        private void SetShowToolTips(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.ShowToolTips;
        }
        private void SetPrompOnExit(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.PrompOnExit;
        }
        private void SetOpenEachDocumentInNewWin(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.OpenEachDocumentInNewWin;
        }
        private void SetReUseExistingDocIfOpen(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.ReUseExistingDocIfOpen;
        }
        private void SetLimitSearchTime(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.LimitSearchTime;
        }
        private void SetSaveOnCloseOrNextDocument(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.SaveOnCloseOrNextDocument;
        }
        private void SetUseEnterToSaveOnLastField(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.UseEnterToSaveOnLastField;
        }
        private void SetRetainIndexDataAfterSave(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.RetainIndexDataAfterSave;
        }
        private void SetHightLightHits(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.HightLightHits;
        }
        private void SetAnnotations(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.Annotations;
        }
        private void SetRedactions(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.Redactions;
        }
        private void SetFullPageOCR(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.FullPageOCR;
        }
        private void SetUseDictionary(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.UseDictionary;
        }
        private void SetPrintIndexDataAsCoverSheet(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.PrintIndexDataAsCoverSheet;
        }
        private void SetUseSavedMoveErrorSetting(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.UseSavedMoveErrorSetting;
        }
        private void SetUseSavedUndoErrorSetting(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.UseSavedUndoErrorSetting;
        }
        /// <summary>
        /// Sets bit 16 (65536), the same bit that the ATTRIBUTES default turns on for new rows.
        /// </summary>
        private void SetScanDisplayTWAINScanSettingsChecked(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.ScanDisplayTWAINScanSettingsChecked;
        }
        /// <summary>
        /// Sets bit 17 (131072), the last option SetCheckBoxesStatus applies.
        /// </summary>
        private void SetScanPreviewAutoAcceptChecked(ref int intChechBoxStatus)
        {
            intChechBoxStatus |= (int)CheckBoxStatus.ScanPreviewAutoAcceptChecked;
        }
        #endregion set CheckBox Status
    }
}
