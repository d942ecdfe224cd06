/*
 * Exposes service operations that turn client request contracts into server data contracts, call a
 * per-request NOAL connection built from the caller's UserInfo, and wrap the server results back
 * into client response contracts. Every operation follows the same path: it opens a NOAL, does its
 * work, then fills a ResultInfo with code "0" and "Success" and returns UserInfo carrying the
 * connection's token and an emptied password. SharePointImportDocument is the longest path: it
 * builds an import, downloads the file from a configured SharePoint site, lines up SharePoint
 * field values with the document type's field order, imports, and removes the downloaded files.
 * The query operations build server Query objects from simpler client criteria and map the results
 * back.
 */
using System;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{

    public partial class ServiceOperations
    {
        /// <summary>
        /// Imports one SharePoint document into FortisBlue. The request's SPSiteID must match a
        /// configured repository, and its content type mapping supplies the field values. Errors
        /// from configuration lookup and from the import itself reach the caller as
        /// OALSafeException.
        /// </summary>
        public SharePointImportDocumentRespond SharePointImportDocument(SharePointImportDocumentRequest request)
        {
            // The license check runs before any connection is opened or any file is downloaded.
            LicenseManager.HasSharePoint();
            SharePointImportDocumentRespond respond = new SharePointImportDocumentRespond();

            ResultInfo mResultInfo = new ResultInfo();
            // The NOAL connection is opened with the caller's credentials, and its Token is what
            // goes back in the response.
            NOAL noal = new NOAL(request.UserInfo, null, false);

            //create fortis blue Import
            Server.DataContracts.ImportInfo mImport = new Server.DataContracts.ImportInfo();
            mImport.Name = request.Import.Name;

            // The separation mode is converted to the server enum. PageCount is only set for page
            // separation. Other modes leave it at the server object's default.
            mImport.ImportPageSeperation = ConvertPageSeparationToServer(request.Import.ImportPageSeperation);
            if (request.Import.ImportPageSeperation == ImportPageSeperation.Page)
            {
                // For page separation, a non-positive count falls back to one page per document.
                // For example, 0 or -2 becomes 1, while 3 stays 3.
                if (request.Import.PageCount <= 0)
                {
                    mImport.PageCount = 1;
                }
                else
                {
                    mImport.PageCount = request.Import.PageCount;
                }
            }

            mImport.CaptureTemplateId = request.Import.CaptureTemplateId;
            mImport.DBID = request.Import.DBID;
            mImport.Description = request.Import.Description;
            mImport.DestinationFolderOrInboxID = request.Import.DestinationFolderOrInboxID;
            mImport.FieldData = request.Import.FieldData;
            mImport.TypeID = request.Import.TypeID;

            mImport.DeleteBlankPage = request.Import.DeleteBlankPage;
            mImport.ConvertToImage = request.Import.ConvertToImage;
            mImport.AddToFTNow = request.Import.AddToFTNow;//add to FTNow queue

            // Barcode separation reads request.Import.BarcodeSeperationSettings without a null
            // check, so the request must supply it whenever this mode is chosen.
            if (request.Import.ImportPageSeperation == ImportPageSeperation.Barcode)
            {
                mImport.BarcodeSeperationSettings = new Server.DataContracts.BarcodeSeperationSettings();
                // The cast converts the enum by its numeric value, so the client and server
                // BarCodeType enums must keep the same numbers for the same members.
                mImport.BarcodeSeperationSettings.BarCodeType = (DORLERIA.FortisBlue.Server.DataContracts.BarCodeType)request.Import.BarcodeSeperationSettings.BarCodeType;
                mImport.BarcodeSeperationSettings.DeleteBarcodePage = request.Import.BarcodeSeperationSettings.DeleteBarcodePage;
            }

            // Field groups are copied one-for-one by position into an array of the same length. A
            // null input leaves the server FieldGroupData unset.
            if (request.Import.FieldGroupData != null)
            {
                mImport.FieldGroupData = new Server.DataContracts.FieldGroupData[request.Import.FieldGroupData.Length];
                int i = 0;
                Server.DataContracts.FieldGroupData fieldGroupData;
                foreach (DORLERIA.FortisBlue.DataContracts.FieldGroupData mFieldGroupData in request.Import.FieldGroupData)
                {
                    fieldGroupData = new Server.DataContracts.FieldGroupData();
                    fieldGroupData.FieldData = mFieldGroupData.FieldData;
                    fieldGroupData.Name = mFieldGroupData.Name;
                    mImport.FieldGroupData[i] = fieldGroupData;
                    i++;
                }
            }

            // Enhancement flags start out false and only become true when the request explicitly
            // asks for them. A missing ImageEnhancementSettings object therefore yields no deskew
            // and no despeckle.
            mImport.ImageEnhancementSettings = new Server.DataContracts.ImageEnhancementSettings();
            mImport.ImageEnhancementSettings.Deskew = false;
            mImport.ImageEnhancementSettings.Despeckle = false;
            if (request.Import.ImageEnhancementSettings != null)
            {
                if (request.Import.ImageEnhancementSettings.Deskew == true)
                {
                    mImport.ImageEnhancementSettings.Deskew = true;
                }
                if (request.Import.ImageEnhancementSettings.Despeckle == true)
                {
                    mImport.ImageEnhancementSettings.Despeckle = true;
                }
            }

            mImport.OcrSettings = null;//don't OCR the image
            // The configured repositories are loaded before the site lookup. If none are
            // configured, the method fails before any download happens.
            Server.DataContracts.SharePointRepository[] spSites = noal.GetSharePointRepositories();
            if (spSites == null || spSites.Length == 0)
            {
                throw new DORLERIA.Fortis.OALSafeException("SharePoint sites have not been configured in the FortisBlue Admin station");
            }


            string[] spDownloadedFiles = null;
            Server.DataContracts.SharePointRepository selSpRepository = null;
            // Sites are matched by comparing SPID.ToString() with the request's SPSiteID as plain
            // strings. The request must therefore use exactly that text form. The first match
            // wins, and only that site's file is downloaded, using its stored admin credentials.
            foreach (Server.DataContracts.SharePointRepository spSite in spSites)
            {
                if (spSite.SPID.ToString() == request.SPSiteID)
                {
                    selSpRepository = spSite;
                    //download file from sharepoint
                    spDownloadedFiles = SharePointFactory.SPFactoryManager.FBSPGetFile(spSite.SPAddress, request.FileUrl, spSite.SPAdminName, spSite.SPAdminPassword);
                    break;
                }
            }
            // A SPSiteID that matches no configured site ends here, after the list was loaded but
            // before any mapping or import work.
            if (selSpRepository == null)
            {
                throw new DORLERIA.Fortis.OALSafeException("The requested SharePoint site has not been configured in the FortisBlue Admin station");
            }

            // The mappings are fetched for the requested SharePoint content type on the selected
            // site. The type definition supplies the field order that the import expects.
            DataContracts.SharePointContentTypeMapping[] spMappings = noal.GetSharePointToFortisBlueMapping(request.SpContentTypeId, selSpRepository.SPID);
            Server.DataContracts.TypeDefinition typeDef = noal.GetTypeDefinition(mImport.TypeID);
            SharePointContentTypeMapping mMapping = null;
            // Only the first mapping whose FortisBlue type equals the import's TypeID is used. If
            // none matches, mMapping stays null and every field value stays null.
            foreach (SharePointContentTypeMapping spMap in spMappings)
            {
                if (spMap.FortisBlueTypeID == mImport.TypeID)
                {
                    mMapping = spMap;
                    break;
                }
            }

            // The array has one slot per field of the target type, in definition order. Slots with
            // no mapped SharePoint value stay null.
            object[] mfieldData = new object[typeDef.Fields.Length];//create a field data array based on the field definitions because sharepoint must send field data in order of field defintion

            if (request.Fields != null)
            {
                if (mMapping != null)
                {
                    // fieldIndex advances once per type field, whether or not a value was found,
                    // so each slot stays aligned with its field definition. For example, with
                    // fields [A, B, C], a mapping of B to SharePoint field "x", and x = "42" in
                    // the request, the result is {null, "42", null}.
                    int fieldIndex = 0;

                    foreach (Server.DataContracts.FieldDefinition field in typeDef.Fields)//iterate over all fortis blue type fields
                    {
                        // Every mapping entry for the current field is checked. If two entries
                        // target the same FortisBlue field, a later match writes over the earlier
                        // value in the same slot.
                        foreach (SharePointFieldMapping fieldMap in mMapping.FieldMappings)
                        {//iterate over all the field mappings in this content type mapping
                            if (fieldMap.FortisBlueFieldID == field.ID)
                            {
                                // Within one mapping entry, the first SharePoint field with the
                                // matching ID supplies the value.
                                foreach (SharePointField spField in request.Fields) //iterate over all the sharepoint fields for this document
                                {
                                    if (spField.ID == fieldMap.SharePointFieldID)
                                    {
                                        mfieldData[fieldIndex] = spField.Value;
                                        break;
                                    }
                                }
                            }
                        }

                        fieldIndex++;
                    }
                }
            }

            // The position-aligned values built above become the import's field data.
            mImport.FieldData = mfieldData;

            try
            {
                // The import receives the locally downloaded file paths from the selected
                // SharePoint site.
                noal.Import(mImport, spDownloadedFiles);
            }
            catch (Exception ex)
            {//convert import exception to OALSafeException so we can return the message to the user
                // Only the message text is passed on in the OALSafeException. The original
                // exception's type and stack trace are not carried with it.
                throw new DORLERIA.Fortis.OALSafeException(ex.Message);
            }

            // The downloaded files are removed only after a successful import, and each file is
            // checked for existence first.
            if (spDownloadedFiles != null)
            {
                try
                {
                    foreach (string mfile in spDownloadedFiles)
                    {
                        if (System.IO.File.Exists(mfile))
                        {
                            System.IO.File.Delete(mfile);
                        }
                    }
                }
                catch (Exception dex)
                {
                    // A cleanup error is logged and does not change the success result. Because
                    // the try surrounds the whole loop, files after the failing one are not
                    // attempted.
                    DORLERIA.Fortis.LogManager.LogError(dex);//don't have to tell the user if this failed
                }
            }

            //set results
            mResultInfo.ResultCode = "0";
            // ResultCode "0" with "Success" texts is the success result used by every operation
            // here.
            mResultInfo.ResultDetail = "Success";
            mResultInfo.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            // The returned UserInfo carries the token from this request's NOAL connection, so the
            // client can reuse it on later calls.
            respond.UserInfo.AuthenticationToken = noal.Token;
            respond.UserInfo.Password = "";//don't send the password back in the response
            respond.ResultInfo = mResultInfo;

            return respond;
        }
        /// <summary>
        /// Fetches the data of one document by database ID and document ID. The server result is
        /// wrapped in the client DocumentResults contract.
        /// </summary>
        public DataGetRespond DataGet(DataGetRequest request)
        {
            DataGetRespond respond = new DataGetRespond();
            ResultInfo mResultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);
            // The server lookup uses the IDs exactly as given in the request, with no checks here.
            Server.DataContracts.DocumentResults server_DocumentResult = noal.GetData(request.DatabaseID, request.DocumentID);
            DORLERIA.FortisBlue.DataContracts.DocumentResults mDocumentResults = new DocumentResults(server_DocumentResult);
            //set results
            mResultInfo.ResultCode = "0";
            mResultInfo.ResultDetail = "Success";
            mResultInfo.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = noal.Token;
            respond.UserInfo.Password = "";//don't send the password back in the response
            respond.ResultInfo = mResultInfo;
            respond.DocumentResults = mDocumentResults;
            return respond;
        }

        /// <summary>
        /// Like DataGet, but it also asks the server to render the pages from StartPage to EndPage.
        /// The page range is passed through unchanged, and any range checks happen on the server
        /// side.
        /// </summary>
        public RenderPagesAndDataGetRespond RenderPagesAndDataGet(RenderPagesAndDataGetRequest request)
        {
            var response = new RenderPagesAndDataGetRespond();
            var resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);
            Server.DataContracts.DocumentResults server_DocumentResult = noal.GetDataAndRenderPages(request.DatabaseId, request.DocumentId, request.StartPage, request.EndPage);
            var documentResults = new DocumentResults(server_DocumentResult);
            //set results
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";//don't send the password back in the response
            response.ResultInfo = resultInfo;
            response.DocumentResults = documentResults;

            return response;
        }

        /// <summary>
        /// Reads the calling user's stored preferences through the connection and wraps them in the
        /// client UserPreferences contract.
        /// </summary>
        public UserPreferencesGetRespond UserPreferencesGet(UserPreferencesGetRequest request)
        {
            UserPreferencesGetRespond respond = new UserPreferencesGetRespond();
            ResultInfo mResultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // No user ID is passed, so the preferences come from the user the NOAL connection was
            // opened for.
            Server.DataContracts.UserPreferences server_UserPreferences = noal.GetUserPreference();
            DORLERIA.FortisBlue.DataContracts.UserPreferences mUserPreferences = new UserPreferences(server_UserPreferences);
            //set results
            mResultInfo.ResultCode = "0";
            mResultInfo.ResultDetail = "Success";
            mResultInfo.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = noal.Token;
            respond.UserInfo.Password = "";//don't send the password back in the response
            respond.ResultInfo = mResultInfo;
            respond.UserPreferences = mUserPreferences;
            return respond;
        }

        /// <summary>
        /// Copies the client's preference values onto a fresh server UserPreferences object and
        /// saves it. Any setting not copied here keeps that new object's default value.
        /// </summary>
        public UserPreferencesSetRespond UserPreferencesSet(UserPreferencesSetRequest request)
        {
            UserPreferencesSetRespond respond = new UserPreferencesSetRespond();
            ResultInfo mResultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            Server.DataContracts.UserPreferences server_UserPreferences = new Server.DataContracts.UserPreferences();
            server_UserPreferences.DocumentInitialSize = request.UserPreferences.DocumentInitialSize;
            server_UserPreferences.DocumentThumbnailSize = request.UserPreferences.DocumentThumbnailSize;
            server_UserPreferences.HomeLocation = request.UserPreferences.HomeLocation;
            server_UserPreferences.ResultPaneCount = request.UserPreferences.ResultPaneCount;
            server_UserPreferences.ShowToolTips = request.UserPreferences.ShowToolTips;
            server_UserPreferences.PageDocumentBy = request.UserPreferences.PageDocumentBy;
            server_UserPreferences.Theme = request.UserPreferences.Theme;
            server_UserPreferences.HighlightHits = request.UserPreferences.HighlightHits;
            server_UserPreferences.OcrLanguage = request.UserPreferences.OcrLanguage;
            server_UserPreferences.MailDocsAsLinks = request.UserPreferences.MailDocsAsLinks;
            server_UserPreferences.MailFormat = request.UserPreferences.MailFormat;
            server_UserPreferences.QueryMultipleValues = request.UserPreferences.QueryMultipleValues;
            server_UserPreferences.OpenDocInTabOrWindow = request.UserPreferences.OpenDocInTabOrWindow;
            server_UserPreferences.EnterSaveOnLastField = request.UserPreferences.EnterSaveOnLastField;
            server_UserPreferences.NextDocumentOnSave = request.UserPreferences.NextDocumentOnSave;
            server_UserPreferences.DisableSilverlightPrinting = request.UserPreferences.DisableSilverlightPrinting;
            server_UserPreferences.PromptOnExit = request.UserPreferences.PromptOnExit;
            server_UserPreferences.EnableResultMouseover = request.UserPreferences.EnableResultMouseover;
            server_UserPreferences.PinNavigationPanel = request.UserPreferences.PinNavigationPanel;
            server_UserPreferences.MailAttachDocuments = request.UserPreferences.MailAttachDocuments;
            server_UserPreferences.MailIncludeIndexData = request.UserPreferences.MailIncludeIndexData;
            server_UserPreferences.MailEncryptDocuments = request.UserPreferences.MailEncryptDocuments;
            server_UserPreferences.SignatureFileName = request.UserPreferences.SignatureFileName;
            server_UserPreferences.IncludeDateAndTime = request.UserPreferences.IncludeDateAndTime;
            // SystemFieldsOrder is read without a null check, so the request must include the
            // array, even if it is empty.
            for (int i = 0; i < request.UserPreferences.SystemFieldsOrder.Length; i++)
            {
                // Names are matched exactly, so spelling and case must agree. Unknown names are
                // ignored. A repeated name overwrites the order set by its earlier entry, and a
                // system column not listed keeps the default order.
                switch (request.UserPreferences.SystemFieldsOrder[i].Name)
                {
                    case "Checked Out By":
                        server_UserPreferences.GridColumnOrder_CheckedOutBy = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Date Created":
                        server_UserPreferences.GridColumnOrder_DateCreated = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Date Modified":
                        server_UserPreferences.GridColumnOrder_DateModified = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Description":
                        server_UserPreferences.GridColumnOrder_Description = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Document ID":
                        server_UserPreferences.GridColumnOrder_DocumentID = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Folder ID":
                        server_UserPreferences.GridColumnOrder_FolderID = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "ID":
                        server_UserPreferences.GridColumnOrder_ID = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Name":
                        server_UserPreferences.GridColumnOrder_Name = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Page Count":
                        server_UserPreferences.GridColumnOrder_PageCount = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                    case "Version":
                        server_UserPreferences.GridColumnOrder_Version = request.UserPreferences.SystemFieldsOrder[i].Order;
                        break;
                }
            }
            // The encryption password is stored only when MailEncryptDocuments is set. Turning
            // encryption off saves an empty password.
            if (request.UserPreferences.MailEncryptDocuments == false)
            {
                server_UserPreferences.MailEncryptPassword = "";
            }
            else
            {
                server_UserPreferences.MailEncryptPassword = request.UserPreferences.MailEncryptPassword;

            }

            // Every field above is assigned before this call, because SetUserPreference receives
            // the complete object in one save.
            noal.SetUserPreference(server_UserPreferences);
            //set results
            mResultInfo.ResultCode = "0";
            mResultInfo.ResultDetail = "Success";
            mResultInfo.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = noal.Token;
            respond.UserInfo.Password = "";//don't send the password back in the response
            respond.ResultInfo = mResultInfo;
            return respond;
        }
        /// <summary>
        /// Lists the document types of one database. Each server TypeInfo becomes a SimpleType,
        /// keeping the same order and count.
        /// </summary>
        public TypesGetListResponse TypesGetViewableList(TypesGetListRequest request)
        {
            TypesGetListResponse respond = new TypesGetListResponse();
            ResultInfo mResultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // An empty server list gives an empty Types array rather than null.
            Server.DataContracts.TypeInfo[] server_TypesGetList = noal.GetAllTypes(request.DatabaseId);

            // We need an array of fortis blue types
            DORLERIA.FortisBlue.DataContracts.SimpleType[] mTypes = new DORLERIA.FortisBlue.DataContracts.SimpleType[server_TypesGetList.Length];


            for (int i = 0; i < server_TypesGetList.Length; i++)
            {
                var mtype = new DORLERIA.FortisBlue.DataContracts.SimpleType(server_TypesGetList[i]);
                mTypes[i] = mtype;
            }

            //set results
            mResultInfo.ResultCode = "0";
            mResultInfo.ResultDetail = "Success";
            mResultInfo.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = noal.Token;
            respond.UserInfo.Password = "";//don't send the password back in the response
            respond.ResultInfo = mResultInfo;
            respond.Types = mTypes;
            // The database ID is echoed back so the client can pair the list with its request.
            respond.DatabaseId = request.DatabaseId;
            return respond;
        }

        /// <summary>
        /// Runs a single-type query built from simple field criteria. Only the first result type of
        /// the server result is returned to the client.
        /// </summary>
        public SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.SimpleQueryRunResponse response = new DORLERIA.FortisBlue.DataContracts.SimpleQueryRunResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noalConnection = new NOAL(request.UserInfo, null, false);

            Server.DataContracts.Query serverQuery = new Server.DataContracts.Query();

            Server.DataContracts.QueryType queryTypes = new Server.DataContracts.QueryType();
            queryTypes.TypeID = request.TypeId;
            queryTypes.DatabaseID = request.DatabaseId;
            // With no criteria in the request, CriteriaFields stays null and the query carries no
            // field criteria.
            queryTypes.CriteriaFields = null;
            if (request.SimpleQueryCriteria != null)
            {
                queryTypes.CriteriaFields = new Server.DataContracts.CriteriaField[request.SimpleQueryCriteria.Length];
                int i = 0;
                Server.DataContracts.CriteriaField mField;
                foreach (DORLERIA.FortisBlue.DataContracts.SimpleQueryCriteria mCriteria in request.SimpleQueryCriteria)
                {
                    mField = new Server.DataContracts.CriteriaField();
                    mField.FieldID = mCriteria.FieldID;
                    mField.Criteria = mCriteria.SearchValue;
                    // Every simple criterion gets the same settings: an Or continuation, the
                    // Between operator, and no prompt or field-group flag. Simple criteria
                    // therefore cannot choose their own operators.
                    mField.ContinuationOperator = Server.DataContracts.ContinuationOperators.Or;
                    mField.HasPrompt = false;
                    mField.IsFieldGroupField = false;
                    mField.SearchOperator = Server.DataContracts.SearchOperators.Between;
                    queryTypes.CriteriaFields[i] = mField;
                    i++;
                }
            }
            queryTypes.SearchFolderID = request.SearchFolderId;
            queryTypes.SearchSubFolders = request.SearchSubFolders;
            // The query always has exactly one result type, built from the request's TypeId,
            // DatabaseId and folder scope.
            serverQuery.ResultTypes = new Server.DataContracts.QueryType[1];
            serverQuery.ResultTypes[0] = queryTypes;


            Server.DataContracts.QueryResults server_QueryResult = noalConnection.RunQuery(request.DatabaseId, serverQuery, null, false);

            DocumentResults documentResults = null;
            // A server result with no result types yields an empty array, not a null one.
            if (server_QueryResult.ResultTypes.Length > 0)
            {
                documentResults = new DocumentResults(server_QueryResult.ResultTypes[0]);
                response.DocumentResults = new DocumentResults[1];
                response.DocumentResults[0] = documentResults;
            }
            else
            {
                response.DocumentResults = new DocumentResults[0];
            }



            //set results
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noalConnection.Token;
            response.UserInfo.Password = "";//don't send the password back in the response
            response.ResultInfo = resultInfo;
            // The reply carries a one-element DocumentResults array when the query returned a
            // result type, and an empty array otherwise.
            if (documentResults != null)
            {
                response.DocumentResults = new DocumentResults[1];
                response.DocumentResults[0] = documentResults;
            }

            return response;
        }

        /// <summary>
        /// Creates a saved query from the client definition, then reads it back from the server.
        /// The returned query lists its result types in the same order as the request.
        /// </summary>
        public QueryCreateResponse QueryCreate(QueryCreateRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.QueryCreateResponse respond = new DORLERIA.FortisBlue.DataContracts.QueryCreateResponse();
            ResultInfo mResultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            Server.DataContracts.Query server_Query = createServerQuery(request.NewQuery);
            System.Guid queryId = noal.CreateQuery(request.NewQuery.DatabaseId, server_Query);
            // The new query is read back by its ID, so the response shows the stored form rather
            // than the locally built one.
            server_Query = noal.GetQuery(request.NewQuery.DatabaseId, queryId, true);//get the new query and order it using the same order as the original search
            // The ordered array has as many slots as the server returned. Types are placed in
            // request order, and any server type not found in the request leaves a null slot at
            // the end.
            Server.DataContracts.QueryType[] orderdTypes = new Server.DataContracts.QueryType[server_Query.ResultTypes.Length];
            int index = 0;

            // For each requested type, the first server type with the same TypeID fills the next
            // slot. For example, a request of [T3, T1] with a server order of [T1, T3] gives [T3,
            // T1].
            foreach (DORLERIA.FortisBlue.DataContracts.QueryType type in request.NewQuery.QueryTypes)
            {
                foreach (Server.DataContracts.QueryType qType in server_Query.ResultTypes)
                {
                    if (type.TypeID == qType.TypeID)
                    {
                        orderdTypes[index] = qType;
                        index++;
                        break;
                    }
                }
            }

            server_Query.ResultTypes = orderdTypes;
            //set results
            mResultInfo.ResultCode = "0";
            mResultInfo.ResultDetail = "Success";
            mResultInfo.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = noal.Token;
            respond.UserInfo.Password = "";//don't send the password back in the response
            respond.ResultInfo = mResultInfo;
            respond.NewQuery = new Query(server_Query);
            // The database ID is copied from the request onto the returned query.
            respond.NewQuery.DatabaseId = request.NewQuery.DatabaseId;
            return respond;
        }

    }//service operations
}//namespace
