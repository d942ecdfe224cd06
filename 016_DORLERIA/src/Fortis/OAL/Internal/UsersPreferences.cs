/*
 * Loads one user's preference rows into a typed dataset, turns them into a data-contract
 * preferences object, and writes a changed object back. EstablishObject must run first, because it
 * fills the join table that both GetUserPreferences and SetUserPreferences query by preference
 * Name. Reading uses each row's stored Value, or its DefaultValue when no Value is stored, and
 * decrypts the mail password. Writing checks four numeric values against the MinValue and MaxValue
 * held in the same rows. It then deletes the user's stored rows and inserts a full new set, keyed
 * by fixed GUIDs, inside one transaction. The mail password is encrypted on save, or kept as
 * stored when the caller sends the *MASKED* placeholder.
 */
using System;
using System.Data;
using System.Transactions;
using DORLERIA.FortisBlue.Util;
using PrivirexUserPreferences = DORLERIA.FortisBlue.Server.DataContracts.UserPreferences;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The stored preferences of a single user, with defaults for values the user has not set.
    /// </summary>
    public class UsersPreferences : ObjectBase
    {
        /// <summary>
        /// SetUserPreferences writes these fixed ids as the preference key of each stored row,
        /// while GetUserPreferences finds rows in the join table by their Name text. A new
        /// preference therefore needs both an id here, for writing, and a Name string in
        /// GetUserPreferences, for reading. Changing an id makes later saves write rows under a
        /// different key.
        /// </summary>
        private static readonly Guid ResultPaneCountId = new Guid("506309d0-a08a-4ae1-8039-1bbea2a71262");
        private static readonly Guid ThemeId = new Guid("6e8f4440-70e2-41f3-a210-30c48e7d6c37");
        private static readonly Guid HomeLocationId = new Guid("ae92312a-f4be-4d65-aa33-50619184e773");
        private static readonly Guid ShowTooltipsId = new Guid("8f884fbb-4bc3-47d7-9346-624945d21cc2");
        private static readonly Guid DocumentInitialSizeId = new Guid("7b1df5c4-ce3f-4f39-b5dd-b96165955db5");
        private static readonly Guid DocumentThumbnailSizeId = new Guid("f628c4a9-3ba3-423d-9f52-bd59a93074e6");
        private static readonly Guid PageDocumentById = new Guid("09b868d6-992a-4692-ba01-d22f3ddf01f5");
        private static readonly Guid HighlightHitsId = new Guid("dd07e91c-1c64-4a08-b5aa-74291755402c");
        private static readonly Guid OcrLanguageId = new Guid("1054df2f-6594-41ec-be84-1c49f0afcf8e");
        private static readonly Guid MailDocsAsLinksId = new Guid("faf17ec5-841a-4ab4-91f3-60c81d57fe9e");
        private static readonly Guid MailFormatId = new Guid("af052e5a-e20a-4d61-b7e6-9b9bbb5ae6e0");
        private static readonly Guid QueryMultipleValuesId = new Guid("5a7fe9ea-6a40-4bec-976a-3e12cc571f6f");
        private static readonly Guid OpenDocInTabOrWindowId = new Guid("0aefdc92-e239-4b4a-b063-663f047f8e8e");
        private static readonly Guid EnterToSaveOnLastFieldId = new Guid("87bd7048-0eee-42b4-b9ee-84584a04fbc5");
        private static readonly Guid NextDocumentOnSaveId = new Guid("8fe5a9d7-53be-4a0a-b2ee-b01427673ec6");
        private static readonly Guid DisableSilverlightPrintingId = new Guid("4bd8fbcd-c896-4d0c-8bd6-2e17e4117dfc");
        private static readonly Guid PromptOnExit = new Guid("c663a629-3568-4899-870f-6dd8b1febd16");
        private static readonly Guid EnableResultMouseoverId = new Guid("e82dd935-9b9d-4284-a872-f636e5688e19");
        private static readonly Guid PinNavigationPanel = new Guid("214576E4-7D81-4761-B114-D32061FA54D6");
        private static readonly Guid MailAttachDocuments = new Guid("1f1ee24e-69f2-424d-98ee-fe0638bd731a");
        private static readonly Guid MailIncludeIndexData = new Guid("aef5e235-8216-4454-bbf0-e7786b017d8f");
        private static readonly Guid MailEncryptDocuments = new Guid("bd7651c7-0bbd-4f9d-a882-e35f82e47faf");
        private static readonly Guid MailEncryptPassword = new Guid("fc5e5622-7a5f-4df7-9383-4629ac83b041");
        private static readonly Guid IncludeDateAndTime = new Guid("9fec5e74-65f8-4249-a54a-02822cbc1fec");
        private static readonly Guid SignatureFileName = new Guid("78563b82-3428-4b84-a060-3e44bb7988dd");
        
        /// <summary>
        /// The ten grid column order preferences use the same id-for-write and Name-for-read
        /// pairing as the ids above.
        /// </summary>
        private static readonly Guid GridColumnOrderId_DateCreated = new Guid("20916535-4dff-4daf-b7e9-298d40165715");
        private static readonly Guid GridColumnOrderId_DateModified = new Guid("21fa8355-103f-4122-abb6-e83b9a3e4076");
        private static readonly Guid GridColumnOrderId_Description = new Guid("3286f94c-fe3d-4c7f-9fa7-38f1349a6b96");
        private static readonly Guid GridColumnOrderId_ID = new Guid("109314a0-ce1a-432e-9115-d5a33f87d7a1");
        private static readonly Guid GridColumnOrderId_Name = new Guid("be32a534-8da5-468a-aa77-de0cf1aec42c");
        private static readonly Guid GridColumnOrderId_CheckedOutBy = new Guid("15a3c4C2-6f55-4dfe-9c9e-698fbcdc1c7f");
        private static readonly Guid GridColumnOrderId_DocumentID = new Guid("19e93191-f798-45b5-adb1-b88da472aa86");
        private static readonly Guid GridColumnOrderId_FolderID = new Guid("caa4faf8-fab3-4c20-8785-f8aea96e92fa");
        private static readonly Guid GridColumnOrderId_PageCount = new Guid("f179021d-1eaf-43fe-a9a2-b047e9925a98");
        private static readonly Guid GridColumnOrderId_Version = new Guid("d1eeae6f-6b9e-47ef-b6ec-381d6a825100");

        
        /// <summary>
        /// This is the typed dataset shared by every method. FTBUsersPreferencesJoin holds the
        /// loaded rows, read through their Name, Value, DefaultValue, MinValue and MaxValue
        /// columns. FTBUsersPreferences holds the rows staged for insert.
        /// </summary>
        private UsersPreferencesDS _objUsersPreferencesDS;

        /// <summary>
        /// Keeps a typed reference to the same dataset handed to the base class, so the methods
        /// below can reach its typed tables. It also sets the base's UseSystemDatabase flag before
        /// any data call is made.
        /// </summary>
        private UsersPreferences(Database db, UsersPreferencesDS ds)
            : base(db, ds)
        {
            _objUsersPreferencesDS = ds;
            UseSystemDatabase = true;
        }

        internal UsersPreferences(Database db, Guid id)
            : this(db, new UsersPreferencesDS())
        {
            ObjectID = id;
        }

        /// <summary>
        /// Must be called before GetUserPreferences or SetUserPreferences. Both look up
        /// FTBUsersPreferencesJoin rows by Name and take element [0], so on an unfilled table every
        /// lookup throws IndexOutOfRangeException.
        /// </summary>
        internal void EstablishObject()
        {
            var paramArray = GetParameterArray(2);
            // The user id decides which user's stored values appear in the joined rows.
            paramArray[0] = GetParameter("@userID", ObjectID);

            // Runs the stored procedure fsp_GetUserPreferences and passes the join table's string
            // form as the target. The result set therefore lands in FTBUsersPreferencesJoin, the
            // table that every later Select queries.
            GetRecords(_objUsersPreferencesDS, "fsp_GetUserPreferences",
                new[] {_objUsersPreferencesDS.FTBUsersPreferencesJoin.ToString()},
                paramArray);
        }

        /// <summary>
        /// Builds a new data-contract object on each call and changes nothing in the dataset, so it
        /// can run any number of times after one EstablishObject.
        /// </summary>
        public PrivirexUserPreferences GetUserPreferences()
        {
            var userPreferences = new PrivirexUserPreferences();

            // Every property follows one rule: find the join row whose Name matches, use its Value
            // unless that is DBNull, and otherwise use its DefaultValue. For example, a user who
            // never saved a home location has a DBNull Value, so the DefaultValue text is
            // returned. If a Name is missing from the loaded rows, [0] throws
            // IndexOutOfRangeException.
            userPreferences.HomeLocation =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'homeLocation'")[0]["Value"] != DBNull.Value
                    ? _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'homeLocation'")[0]["Value"].ToString()
                    : _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'homeLocation'")[0]["DefaultValue"].ToString();
            // Convert.ToInt32 parses the stored text, so "3" gives 3. Non-numeric text throws
            // FormatException, and a DBNull DefaultValue throws InvalidCastException.
            userPreferences.ResultPaneCount =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'resultPaneCount'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'resultPaneCount'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'resultPaneCount'")[0]["DefaultValue"]);
            // Sizes are read as Int16, so stored text outside -32768 to 32767 throws
            // OverflowException instead of being clipped. SetUserPreferences keeps saved values
            // for this preference inside MinValue to MaxValue.
            userPreferences.DocumentInitialSize =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentInitialSize'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentInitialSize'")[0]["Value"])
                    : Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentInitialSize'")[0]["DefaultValue"]);
            userPreferences.DocumentThumbnailSize =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentThumbnailSize'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentThumbnailSize'")[0]["Value"])
                    : Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentThumbnailSize'")[0]["DefaultValue"]);
            // Booleans are stored as the "True" or "False" text that bool.ToString() produces on
            // save. Convert.ToBoolean accepts these in any letter case, but text such as "1"
            // throws FormatException.
            userPreferences.ShowToolTips =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'showToolTips'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'showToolTips'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'showToolTips'")[0]["DefaultValue"]);
            // Read as Int16 and range-checked on save against this row's MinValue and MaxValue,
            // like the two size preferences.
            userPreferences.PageDocumentBy =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pageDocumentBy'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pageDocumentBy'")[0]["Value"])
                    : Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pageDocumentBy'")[0]["DefaultValue"]);
            // String preferences go through ToString, so a stored empty string comes back empty.
            // Only DBNull makes the code fall back to DefaultValue.
            userPreferences.Theme = _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'theme'")[0]["Value"] != DBNull.Value
                    ? _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'theme'")[0]["Value"].ToString()
                    : _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'theme'")[0]["DefaultValue"].ToString();
            userPreferences.HighlightHits =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'highlightHits'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'highlightHits'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'highlightHits'")[0]["DefaultValue"]);
            userPreferences.OcrLanguage =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'ocrLanguage'")[0]["Value"] != DBNull.Value
                    ? _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'ocrLanguage'")[0]["Value"].ToString()
                    : _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'ocrLanguage'")[0]["DefaultValue"].ToString();
            // Unlike pageDocumentBy, this Int16 value has no range check in SetUserPreferences, so
            // any value that fits in Int16 can be saved and read back.
            userPreferences.MailFormat =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailFormat'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailFormat'")[0]["Value"])
                    : Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailFormat'")[0]["DefaultValue"]);
            // Boolean, read with the same Value-or-DefaultValue rule and Convert.ToBoolean parsing
            // as showToolTips.
            userPreferences.MailDocsAsLinks =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailDocsAsLinks'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailDocsAsLinks'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailDocsAsLinks'")[0]["DefaultValue"]);
            userPreferences.QueryMultipleValues =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'queryMultipleValues'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'queryMultipleValues'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'queryMultipleValues'")[0]["DefaultValue"]);
            // Int16 with no range check on save, the same as mailFormat.
            userPreferences.OpenDocInTabOrWindow =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'openDocInTabOrWindow'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'openDocInTabOrWindow'")[0]["Value"])
                    : Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'openDocInTabOrWindow'")[0]["DefaultValue"]);
            userPreferences.EnterSaveOnLastField =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'enterSaveOnLastField'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'enterSaveOnLastField'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'enterSaveOnLastField'")[0]["DefaultValue"]);
            userPreferences.NextDocumentOnSave =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'nextDocumentOnSave'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'nextDocumentOnSave'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'nextDocumentOnSave'")[0]["DefaultValue"]);
            userPreferences.DisableSilverlightPrinting =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'disableSilverlightPrinting'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'disableSilverlightPrinting'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'disableSilverlightPrinting'")[0]["DefaultValue"]);
            userPreferences.PromptOnExit =
               _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'promptOnExit'")[0]["Value"] != DBNull.Value
                   ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'promptOnExit'")[0]["Value"])
                   : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'promptOnExit'")[0]["DefaultValue"]);
            userPreferences.EnableResultMouseover =
               _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'enableResultMouseover'")[0]["Value"] != DBNull.Value
                   ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'enableResultMouseover'")[0]["Value"])
                   : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'enableResultMouseover'")[0]["DefaultValue"]);
            userPreferences.PinNavigationPanel =
               _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pinNavigationPanel'")[0]["Value"] != DBNull.Value
                   ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pinNavigationPanel'")[0]["Value"])
                   : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pinNavigationPanel'")[0]["DefaultValue"]);
            userPreferences.MailAttachDocuments =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailAttachDocuments'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailAttachDocuments '")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailAttachDocuments '")[0]["DefaultValue"]);
            userPreferences.MailIncludeIndexData =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailIncludeIndexData'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailIncludeIndexData '")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailIncludeIndexData '")[0]["DefaultValue"]);
            userPreferences.MailEncryptDocuments =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptDocuments'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptDocuments '")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptDocuments '")[0]["DefaultValue"]);
            // The stored Value here is the encrypted text written by SetUserPreferences. It is
            // decrypted only after every property has been filled, further below.
            userPreferences.MailEncryptPassword =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptPassword'")[0]["Value"] != DBNull.Value
                    ? _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptPassword'")[0]["Value"].ToString()
                    : _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptPassword'")[0]["DefaultValue"].ToString();
            userPreferences.SignatureFileName = _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'SignatureFileName'")[0]["Value"] != DBNull.Value
                    ? _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'SignatureFileName '")[0]["Value"].ToString()
                    : _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'SignatureFileName '")[0]["DefaultValue"].ToString();
            userPreferences.IncludeDateAndTime =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'IncludeDateAndTime'")[0]["Value"] != DBNull.Value
                    ? Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'IncludeDateAndTime'")[0]["Value"])
                    : Convert.ToBoolean(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'IncludeDateAndTime'")[0]["DefaultValue"]);

            // Each of the ten grid column positions is read as Int32 with the same fallback. None
            // is range-checked on save, and nothing in this class keeps the positions distinct.
            userPreferences.GridColumnOrder_DateCreated =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DateCreated'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DateCreated'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DateCreated'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_DateModified =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DateModified'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DateModified'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DateModified'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_Description =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Description'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Description'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Description'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_ID =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_ID'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_ID'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_ID'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_Name =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Name'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Name'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Name'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_CheckedOutBy =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_CheckedOutBy'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_CheckedOutBy'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_CheckedOutBy'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_DocumentID =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DocumentID'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DocumentID'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_DocumentID'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_FolderID =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_FolderID'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_FolderID'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_FolderID'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_PageCount =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_PageCount'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_PageCount'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_PageCount'")[0]["DefaultValue"]);
            userPreferences.GridColumnOrder_Version =
                _objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Version'")[0]["Value"] != DBNull.Value
                    ? Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Version'")[0]["Value"])
                    : Convert.ToInt32(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'gridColumnOrder_Version'")[0]["DefaultValue"]);

            // Decrypt runs only on non-empty text, so an empty stored or default password comes
            // back empty. In every other case the caller receives the decrypted password.
            if(!string.IsNullOrEmpty(userPreferences.MailEncryptPassword))
            {
                userPreferences.MailEncryptPassword = EncryptionHelper.Decrypt(userPreferences.MailEncryptPassword);
            }

            // The returned object carries the plain password. SetUserPreferences accepts either a
            // new plain password, which it encrypts, or the *MASKED* placeholder, which keeps the
            // stored value.
            return userPreferences;
        }

        /// <summary>
        /// Replaces the user's whole stored preference set with the values in the argument.
        /// EstablishObject must run first, because the bounds and the current stored password are
        /// read from the join rows. Validation happens before the transaction opens, so a rejected
        /// call writes nothing.
        /// </summary>
        public void SetUserPreferences(PrivirexUserPreferences privirexUserPreferences)
        {
            //Guards... make sure we don't save a row with invalid values.
            var minResultPaneCount = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'resultPaneCount'")[0]["MinValue"]);
            var maxResultPaneCount = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'resultPaneCount'")[0]["MaxValue"]);

            // Each bound is read from a preference's MinValue or MaxValue column as Int16. A
            // DBNull bound throws InvalidCastException before any check runs.
            var minPageDocumentBy = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pageDocumentBy'")[0]["MinValue"]);
            var maxPageDocumentBy = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'pageDocumentBy'")[0]["MaxValue"]);

            var minDocumentThumbnailSize = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentThumbnailSize'")[0]["MinValue"]);
            var maxDocumentThumbnailSize = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentThumbnailSize'")[0]["MaxValue"]);

            var minDocumentInitialSize = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentInitialSize'")[0]["MinValue"]);
            var maxDocumentInitialSize = Convert.ToInt16(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'documentInitialSize'")[0]["MaxValue"]);

            // Captures the stored Value before anything is deleted, still in its encrypted form.
            // Convert.ToString turns DBNull into an empty string, so a user with no saved password
            // keeps an empty one when the placeholder is sent. DefaultValue is not used here.
            string maskedEmailPassword = Convert.ToString(_objUsersPreferencesDS.FTBUsersPreferencesJoin.Select("Name = 'mailEncryptPassword'")[0]["Value"]);

            // Bounds are inclusive. For example, with MinValue 1 and MaxValue 4 for
            // resultPaneCount, 1 and 4 pass, while 0 or 5 rejects the whole call. Only these four
            // values are checked; booleans, strings, mailFormat, openDocInTabOrWindow and the grid
            // orders are stored as given.
            if (privirexUserPreferences.ResultPaneCount < minResultPaneCount || privirexUserPreferences.ResultPaneCount > maxResultPaneCount || 
                privirexUserPreferences.PageDocumentBy < minPageDocumentBy || privirexUserPreferences.PageDocumentBy > maxPageDocumentBy || 
                privirexUserPreferences.DocumentThumbnailSize < minDocumentThumbnailSize || privirexUserPreferences.DocumentThumbnailSize > maxDocumentThumbnailSize || 
                privirexUserPreferences.DocumentInitialSize < minDocumentInitialSize || privirexUserPreferences.DocumentInitialSize > maxDocumentInitialSize)
            {
                // OALSafeException carries the SetUserPrefError text looked up through rsMgr. No
                // rows have been deleted at this point.
                throw new OALSafeException(rsMgr.GetText("SetUserPrefError"));
            }

            // The delete and the insert share one ambient transaction. If anything throws before
            // Complete, the scope is disposed without committing and work enlisted in it is rolled
            // back, so the user is not left without stored preferences.
            using (var transactionScope = new TransactionScope())
            {
                // Removes every stored row whose UserID column equals this user's id, so the
                // insert below does not add a second row for a preference id already stored.
                // FormatLiteral turns the Guid into the literal used in the delete's condition.
                DeleteDataTableRecords(_objUsersPreferencesDS.FTBUsersPreferences.TableName,
                    _objUsersPreferencesDS.FTBUsersPreferences.UserIDColumn.ColumnName,
                    FormatLiteral(ObjectID));

                // Each row holds the user id, a preference id and the value as text. Numbers and
                // booleans use their default ToString, which is the text GetUserPreferences parses
                // back. HomeLocation and OcrLanguage are passed as they are.
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, HomeLocationId, privirexUserPreferences.HomeLocation);
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, ResultPaneCountId, privirexUserPreferences.ResultPaneCount.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, ShowTooltipsId, privirexUserPreferences.ShowToolTips.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, DocumentInitialSizeId, privirexUserPreferences.DocumentInitialSize.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, DocumentThumbnailSizeId, privirexUserPreferences.DocumentThumbnailSize.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, PageDocumentById, privirexUserPreferences.PageDocumentBy.ToString());
                // Theme and SignatureFileName go through ToString, so a null value throws
                // NullReferenceException here, inside the scope, and nothing is committed.
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, ThemeId, privirexUserPreferences.Theme.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, HighlightHitsId, privirexUserPreferences.HighlightHits.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, OcrLanguageId, privirexUserPreferences.OcrLanguage);
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailDocsAsLinksId, privirexUserPreferences.MailDocsAsLinks.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailFormatId, privirexUserPreferences.MailFormat.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, QueryMultipleValuesId, privirexUserPreferences.QueryMultipleValues.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, OpenDocInTabOrWindowId, privirexUserPreferences.OpenDocInTabOrWindow.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, EnterToSaveOnLastFieldId, privirexUserPreferences.EnterSaveOnLastField.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, NextDocumentOnSaveId, privirexUserPreferences.NextDocumentOnSave.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, DisableSilverlightPrintingId, privirexUserPreferences.DisableSilverlightPrinting.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, PromptOnExit, privirexUserPreferences.PromptOnExit.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, EnableResultMouseoverId, privirexUserPreferences.EnableResultMouseover.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, PinNavigationPanel, privirexUserPreferences.PinNavigationPanel.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailAttachDocuments, privirexUserPreferences.MailAttachDocuments.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailIncludeIndexData, privirexUserPreferences.MailIncludeIndexData.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailEncryptDocuments, privirexUserPreferences.MailEncryptDocuments.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, IncludeDateAndTime, privirexUserPreferences.IncludeDateAndTime.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, SignatureFileName, privirexUserPreferences.SignatureFileName.ToString());
                // The ten grid column positions are written as Int32 text, matching
                // Convert.ToInt32 on read.
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_DateCreated, privirexUserPreferences.GridColumnOrder_DateCreated.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_DateModified, privirexUserPreferences.GridColumnOrder_DateModified.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_Description, privirexUserPreferences.GridColumnOrder_Description.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_ID, privirexUserPreferences.GridColumnOrder_ID.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_Name, privirexUserPreferences.GridColumnOrder_Name.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_CheckedOutBy, privirexUserPreferences.GridColumnOrder_CheckedOutBy.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_DocumentID, privirexUserPreferences.GridColumnOrder_DocumentID.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_FolderID, privirexUserPreferences.GridColumnOrder_FolderID.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_PageCount, privirexUserPreferences.GridColumnOrder_PageCount.ToString());
                _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, GridColumnOrderId_Version, privirexUserPreferences.GridColumnOrder_Version.ToString());

                // The caller sends the exact string *MASKED* to mean the password was not changed.
                // The comparison is ordinal and case-sensitive, so any other spelling is treated
                // as a new password.
                if (privirexUserPreferences.MailEncryptPassword != "*MASKED*")
                {
                    // An empty password is stored as given, without encryption, and
                    // GetUserPreferences then skips Decrypt for it.
                    if (!string.IsNullOrEmpty(privirexUserPreferences.MailEncryptPassword))
                    {
                        // This overwrites the caller's object: after the call, its
                        // MailEncryptPassword holds the encrypted text, not the value that was
                        // passed in.
                        privirexUserPreferences.MailEncryptPassword = EncryptionHelper.Encrypt(privirexUserPreferences.MailEncryptPassword);
                    }

                    _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailEncryptPassword, privirexUserPreferences.MailEncryptPassword);
                }
                else
                {
                    //Save un-altered value in DB (default or existing)
                    _objUsersPreferencesDS.FTBUsersPreferences.AddFTBUsersPreferencesRow(ObjectID, MailEncryptPassword, maskedEmailPassword);
                }

                // Sends every row staged in FTBUsersPreferences to the database in one call. Until
                // this point the new rows exist only in memory.
                InsertDataTableRecords(new[] {_objUsersPreferencesDS.FTBUsersPreferences});

                // Marks the transaction to commit when the using block disposes the scope. An
                // exception thrown before this line leaves it uncommitted.
                transactionScope.Complete();
            }
        }
    }
}
