/*
 * Exposes service operations that each build a NOAL from the caller's UserInfo, call one of its
 * methods, wrap the server-side data contracts in the matching client-side contracts, and return a
 * response with a success ResultInfo. The listing operations copy databases, folders, documents,
 * pick-list items and fields element by element. The query operations merge full-text prompts with
 * a query's own prompts and run queries. The rendering operations return page images for stored
 * documents, ad hoc files or SharePoint files. For SharePoint, the code finds the configured
 * repository, downloads a local copy through SPFactoryManager, renders it, then deletes the copy.
 * Every response echoes the request's UserInfo with the NOAL's token and an empty password.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.SharePointFactory;
using ResultInfo = DORLERIA.FortisBlue.DataContracts.ResultInfo;
using UserInfo = DORLERIA.FortisBlue.DataContracts.UserInfo;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// API Operations called from WCF.
    /// </summary>
    public partial class ServiceOperations
    {
        #region DatabaseGetList
        /// <summary>
        /// A FortisBlue API operation that returns the list of ECM Servers configured to be used by this FortisBlue instance
        /// </summary>
        /// <param name="request"></param>
        /// <returns>DatabaseList</returns>
        public DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request)
        {
            var respond = new DatabaseGetListRespond();
            var result = new ResultInfo();
            // Each operation builds its own NOAL from the caller's credentials. Its Token is read
            // only after the data calls, so the response carries the token as it stands at the end
            // of the request.
            var api = new NOAL(request.UserInfo);
            Server.DataContracts.DatabaseInfo[] databases = api.GetDatabases();

            // Server contracts are wrapped one-to-one into client DatabaseInfo objects in the same
            // order, so a server list of 3 gives a 3-element response array and an empty list
            // gives an empty array.
            var tmpDatabases = new DatabaseInfo[databases.Length];

            for (int i = 0; i < databases.Length; i++)
            {
                var database = new DatabaseInfo(databases[i]);
                tmpDatabases[i] = database;
            }

            // ResultCode "0" marks success; there is no try/catch here, so a failure in the calls
            // above leaves the method as an exception instead of setting another code.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            // The request's UserInfo replaces the fresh instance from the line above, then gets
            // the current token and an empty password so the caller's password is not sent back.
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.Databases = tmpDatabases;

            return respond;
        }
        #endregion DatabaseGetList

        #region FolderGetList
        /// <summary>
        /// A FortisBlue API operation that returns the list of folders based on sent Database ID and Folder ID. If none specified for both, then it returns the repository folder
        /// </summary>
        /// <param name="request"></param>
        /// <returns>FolderGetListRespond</returns>
        public FolderGetListRespond FolderGetList(FolderGetListRequest request)
        {
            var respond = new FolderGetListRespond();
            var result = new ResultInfo();

            var api = new NOAL(request.UserInfo);
            // DatabaseId and FolderId are passed through unchanged, and DatabaseId is also echoed
            // on the response so the caller can tie the folders to their database.
            Server.DataContracts.Folder[] folders = api.GetFolderList(request.DatabaseId, request.FolderId);

            var tmpFolders = new Folder[folders.Length];
            for (int i = 0; i < folders.Length; i++)
            {
                var folder = new Folder(folders[i]);
                tmpFolders[i] = folder;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.Folders = tmpFolders;
            respond.DatabaseId = request.DatabaseId;

            return respond;
        }
        #endregion FolderGetList

        #region DocumentGetList
        /// <summary>
        /// A FortisBlue API operation that returns the list of documents inside a specified Folder
        /// </summary>
        /// <param name="request"></param>
        /// <returns>DocumentGetListRespond</returns>
        public DocumentGetListRespond DocumentGetList(DocumentGetListRequest request)
        {
            var respond = new DocumentGetListRespond();
            var result = new ResultInfo();

            var api = new NOAL(request.UserInfo);
            Server.DataContracts.FolderResults folderResults = api.GetDocuments(request.DatabaseId, request.FolderId);

            // Only the ResultTypes of the folder results are returned, each entry wrapped into a
            // client DocumentResults in the same order.
            Server.DataContracts.DocumentResults[] docResults = folderResults.ResultTypes;

            var tmpDocResults = new DocumentResults[docResults.Length];
            for (int i = 0; i < docResults.Length; i++)
            {
                var docResult = new DocumentResults(docResults[i]);
                tmpDocResults[i] = docResult;

            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.DocumentResults = tmpDocResults;

            return respond;
        }
        #endregion DocumentGetList

        #region PickListItemGetList
        /// <summary>
        /// A FortisBlue API operation that gets the list of pick list items inside a pick list
        /// </summary>
        /// <param name="request"></param>
        /// <returns>PickListItemGetListRespond</returns>
        public PickListItemGetListRespond PickListItemGetList(PickListItemGetListRequest request)
        {
            var respond = new PickListItemGetListRespond();
            var result = new ResultInfo();

            // The pick list ID is echoed before the lookup so the response names the list it
            // describes.
            respond.PickListId = request.PickListId;

            var api = new NOAL(request.UserInfo);
            Server.DataContracts.PicklistItem[] picklistItems = api.GetPicklistItems(request.PickListId);

            var tmpPicklistItem = new PicklistItem[picklistItems.Length];
            for (int i = 0; i < picklistItems.Length; i++)
            {
                var picklistItem = new PicklistItem(picklistItems[i]);
                tmpPicklistItem[i] = picklistItem;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.PicklistItems = tmpPicklistItem;

            return respond;
        }
        #endregion PicklistItem

        #region FieldsGetList
        /// <summary>
        /// A FortisBlue API operation that returns the fields inside a selected Document type.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>FieldsGetListRespond</returns>
        public FieldsGetListRespond FieldsGetList(FieldsGetListRequest request)
        {
            var respond = new FieldsGetListRespond();
            var result = new ResultInfo();

            var api = new NOAL(request.UserInfo);
            // Fields are looked up by database and document type, and both IDs are echoed on the
            // response below.
            Server.DataContracts.Field[] fields = api.GetFields(request.DatabaseId, request.TypeId);

            var tmpFields = new Field[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                var field = new Field(fields[i]);
                tmpFields[i] = field;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.TypeId = request.TypeId;
            respond.DatabaseId = request.DatabaseId;
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.Fields = tmpFields;

            return respond;
        }
        #endregion FieldsGetList

        #region QueryPromptsGet
        /// <summary>
        /// A FortisBlue API operation that gets the list of prompt fields within a query of a selected document type.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>QueryPromptsGetRespond</returns>
        public QueryPromptsGetRespond QueryPromptsGet(QueryPromptsGetRequest request)
        {
            // Full-text prompts are collected first and the query's own prompt fields are appended
            // after them, so the response lists them in that order.
            var tmpPromptFields = new List<QueryPromptFields>();
            var respond = new QueryPromptsGetRespond();
            var result = new ResultInfo();

            var api = new NOAL(request.UserInfo);

            // The query definition is loaded to inspect each result type's full-text options; one
            // GetType call is made per result type, so the cost grows with the number of types in
            // the query.
            var origQuery = api.GetQuery(request.DatabaseId, request.QueryId, true);
            foreach (var item in origQuery.ResultTypes)
            {
                var type = api.GetType(request.DatabaseId, item.TypeID);
                // A full-text prompt is added only when the type has a full-text system field and
                // the query's options for that type ask for a prompt; a type with null FTOptions
                // is skipped.
                if (type.HasFullTextSystemField && item.FTOptions != null && item.FTOptions.ShowPrompt)
                {
                    var promptField = new QueryPromptFields();
                    promptField.FullText = true;
                    promptField.TypeID = type.ID;
                    promptField.TypeName = type.Name;
                    // The label is the type name, a space, then the localized FullTextQueryPrompt
                    // text from ResourceMgr, so a type named Invoices gives "Invoices " followed
                    // by that text.
                    promptField.PromptString = string.Format("{0} {1}", promptField.TypeName, ResourceMgr.GetInstance().GetText("FullTextQueryPrompt"));
                    // A saved search text becomes the prompt's default answer; otherwise the
                    // prompt starts empty.
                    if (item.FTOptions != null && item.FTOptions.SearchText != null)
                        promptField.PromptResult = item.FTOptions.SearchText;
                    else
                        promptField.PromptResult = "";

                    // A synthetic character field describes the prompt's input box so callers can
                    // render it like any other prompt field; it is optional, editable and skips
                    // the min/max check.
                    var tempField = new Field();
                    tempField.DataType = "Character";
                    tempField.ID = System.Guid.Empty;
                    tempField.Name = promptField.PromptString;
                    tempField.Size = 500; //pulled this number from the (50404) query_FTOptions.aspx page
                    tempField.FormatMask = "";
                    tempField.UseMinMax = false;
                    tempField.ReadOnly = false;
                    tempField.Required = false;

                    promptField.Field = tempField;
                    tmpPromptFields.Add(promptField);

                }
            }

            // The query's regular prompts are fetched separately, wrapped into client
            // QueryPrompts, and their fields are appended only when the array is non-empty.
            Server.DataContracts.QueryPrompts queryPrompts = api.GetQueryPrompts(request.DatabaseId, request.QueryId);


            if (queryPrompts.PromptFields != null)
            {
                QueryPrompts tmpQueryPrompts = new QueryPrompts(queryPrompts);
                if (tmpQueryPrompts != null && tmpQueryPrompts.PromptFields != null && tmpQueryPrompts.PromptFields.Length > 0)
                {
                    tmpPromptFields.AddRange(tmpQueryPrompts.PromptFields);
                }
            }

            // PromptFields is null rather than an empty array when neither source produced a
            // prompt, and Name is always empty, so callers must check for null.
            respond.QueryPrompts = new QueryPrompts()
                {
                    ID = request.QueryId,
                    Name = "",
                    PromptFields = tmpPromptFields.Count > 0 ? tmpPromptFields.ToArray() : null
                };

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            return respond;
        }
        #endregion PromptsGet

        #region QueryRun
        /// <summary>
        /// A FortisBlue API operation that run a query with a selected document type and returns the list of document received from the server.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>QueryRunResponse</returns>
        public QueryRunResponse QueryRun(QueryRunRequest request)
        {
            var respond = new QueryRunResponse();
            var result = new ResultInfo();

            var api = new NOAL(request.UserInfo);
            // The request prompts are converted into server prompt contracts so the caller's
            // answers go to the server together with the query run.
            Server.DataContracts.QueryPromptFields[] tmpPromptField = createServerPrompts(request.QueryPrompts);

            Server.DataContracts.QueryResults queryResults = api.RunQuery(request.DatabaseId, request.QueryId, tmpPromptField);

            DocumentResults tmpDocResult = null;

            // An empty result yields a zero-length array rather than null; otherwise each server
            // result is wrapped in order, so 2 result types fill DocumentResults[0] and [1].
            if (queryResults.ResultTypes.Length > 0)
            {
                respond.DocumentResults = new DocumentResults[queryResults.ResultTypes.Length];
                int ctr = 0;
                foreach (Server.DataContracts.DocumentResults docResult in queryResults.ResultTypes)
                {
                    tmpDocResult = new DocumentResults(docResult);
                    respond.DocumentResults[ctr] = tmpDocResult;
                    ctr++;
                }
            }
            else
            {
                respond.DocumentResults = new DocumentResults[0];
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            return respond;
        }
        #endregion QueryRun

        #region RenderPages
        /// <summary>
        /// Gets the rendered images of a specified document
        /// </summary>
        /// <param name="request"></param>
        /// <returns>RenderPagesRespond</returns>
        public RenderPagesRespond RenderPages(RenderPagesRequest request)
        {
            var respond = new RenderPagesRespond();
            var result = new ResultInfo();

            var api = new NOAL(request.UserInfo);
            // The page range, query ID, path, full-text search text and rotation flag are all
            // passed straight to NOAL, which does the rendering.
            Server.DataContracts.DocumentResults renderResults = api.RenderPages(request.DatabaseId, request.DocumentId, request.StartPage, request.EndPage, request.QueryID, request.HHPath, request.FTSearchText, request.ForceRotationUpdate);

            DocumentResults tmpDocResult = new DocumentResults(renderResults);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";

            respond.ResultInfo = result;
            respond.DocumentResults = tmpDocResult;

            // Null or empty file entries of the first document's rendered images are dropped, so
            // files {a, "", null, b} become {a, b}.
            System.Collections.ArrayList tempRenditionFiles = new System.Collections.ArrayList();
            // Only the first document is inspected; any further documents in the result are
            // returned as they came.
            if (tmpDocResult.Documents.Length > 0)
            {
                if (tmpDocResult.Documents[0].RenderedImages.Files.Length > 0)
                {
                    for (int iRenditionCount = 0; iRenditionCount < tmpDocResult.Documents[0].RenderedImages.Files.Length; iRenditionCount++)
                    {
                        if (tmpDocResult.Documents[0].RenderedImages.Files[iRenditionCount] != null && tmpDocResult.Documents[0].RenderedImages.Files[iRenditionCount] != string.Empty)
                        {
                            tempRenditionFiles.Add(tmpDocResult.Documents[0].RenderedImages.Files[iRenditionCount]);
                        }
                    }
                }
                // The file list is replaced only when at least one entry survived, so if every
                // entry is empty the original array, empty entries included, is returned
                // unchanged.
                if (tempRenditionFiles.Count > 0)
                {
                    string[] tmpRenditionFileHolder = new string[tempRenditionFiles.Count];
                    for (int iCount = 0; iCount < tempRenditionFiles.Count; iCount++)
                    {
                        tmpRenditionFileHolder[iCount] = tempRenditionFiles[iCount].ToString();
                    }
                    tmpDocResult.Documents[0].RenderedImages.Files = tmpRenditionFileHolder;
                }
            }


            // QueryID and FTSearchText are echoed so the caller can request further pages with the
            // same context.
            respond.QueryID = request.QueryID;
            respond.FTSearchText = request.FTSearchText;

            return respond;
        }

        /// <summary>
        /// This method returns a collection of rendered images for a specified document that do not currently live in the ECM, and
        /// without the need of an ECM connection.
        /// </summary>
        /// <param name="request"><see cref="AdhocRenderRequest"/>data contract defining the location of the file to be rendered.</param>
        /// <returns><see cref="AdhocRenderResponse"/> data contract containing the rendered images of a specified document.</returns>
        public AdhocRenderResponse AdhocRenderPages(AdhocRenderRequest request)
        {
            AdhocRenderResponse respond = new AdhocRenderResponse();
            ResultInfo result = new ResultInfo();

            NOAL api = new NOAL(request.UserInfo);
            // The file is rendered from a caller-supplied path with no ECM lookup.
            Server.DataContracts.RenditionInfo renderResults = api.AdhocRenderPages(request.FilePath, Guid.Empty);
            // A rendition with a null DocumentPath is treated as an unsupported file type and
            // raised as an exception, not returned as a failed ResultInfo.
            if (renderResults.DocumentPath == null) throw new PrivirexSafeArgumentException("Unable to render file. File type not currently supported.");

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = string.Empty;

            respond.ResultInfo = result;
            // The server rendition is wrapped into the client RenditionInfo and returned without
            // filtering or paging.
            respond.RenderInfo = new RenditionInfo(renderResults);

            return respond;
        }

        /// <summary>
        /// A RenderPages operation overload to handle SharePoint repositories
        /// </summary>
        /// <param name="request"></param>
        /// <returns>RenderPagesRespond</returns>
        public RenderPagesRespond SharepointRenderPages(SharepointRenderPagesRequest request)
        {
            var respond = new RenderPagesRespond();
            var result = new ResultInfo();
            
            var api = new NOAL(request.UserInfo);
            // The request's DatabaseId is matched against each configured repository's SPID. The
            // loop does not stop at a match, so when several repositories share the ID, the last
            // one's download and metadata are used.
            Server.DataContracts.SharePointRepository[] tmpSPRepository = api.GetSharePointRepositories();
            string[] tmpFile = null;
            Server.FBSPIntegrationContracts.FBSPFile tmpFBSPFile = null;
            foreach(Server.DataContracts.SharePointRepository tmpSp in tmpSPRepository)
            {
                if(tmpSp.SPID == request.DatabaseId)
                {
                    // The file is downloaded to a local path with the repository's admin
                    // credentials, and its metadata is then read from the same URL.
                    tmpFile = SPFactoryManager.FBSPGetFile(tmpSp.SPAddress, new[] {request.FileUrl}, tmpSp.SPAdminName,
                                                           tmpSp.SPAdminPassword);


                    tmpFBSPFile = SPFactoryManager.FBSPGetDocumentDataByURL(tmpSp.SPAddress,request.FileUrl,tmpSp.SPAdminName,tmpSp.SPAdminPassword);
                }
            }
            // Null metadata covers both an unmatched repository ID and a lookup that returned
            // nothing; either way the request fails with this message.
            if (tmpFBSPFile == null)
            {
                throw new OALSafeException("The requested SharePoint site has not been configured in the FortisBlue Admin station");
            }

            // DateTime.Parse uses the current culture and throws FormatException on a value it
            // cannot read. The modified time is passed to SharePointRenderPagesAndCache along with
            // the document ID.
            DateTime tmpModified = DateTime.Parse(tmpFBSPFile.Modified);

            int tmpTotalPageCnt = 0;
            // Start and end are passed as 0, and the requested range is cut from the returned
            // Files below, which are indexed up to the total page count returned through the out
            // parameter.
            Server.DataContracts.RenditionInfo renderResults = api.SharePointRenderPagesAndCache(tmpFile[0], request.DatabaseId,
                                                                                                 request.DocumentId, tmpModified, 0, 0, out tmpTotalPageCnt);
            // As in AdhocRenderPages, a null DocumentPath is reported as an unsupported file type.
            if (renderResults.DocumentPath == null) throw new PrivirexSafeArgumentException("Unable to render file. File type not currently supported.");
            // The downloaded local copy is deleted after rendering; a failed delete is only
            // logged, so the rendered result is still returned.
            if (tmpFile != null)
            {
                try
                {
                    if (System.IO.File.Exists(tmpFile[0]))
                    {
                        System.IO.File.Delete(tmpFile[0]);
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.LogError(e);
                }
            }

                    var tmpDocumentResults = new DocumentResults();

            // The response is built as a single-document result under the requested repository ID,
            // with PageCount holding the full document length.
            tmpDocumentResults.DatabaseID = request.DatabaseId;
            tmpDocumentResults.Documents = new Document[1];
            tmpDocumentResults.Documents[0] = new Document();
            tmpDocumentResults.Documents[0].PageCount = tmpTotalPageCnt;

            // StartPage 0 means page 1. Pages are 1-based here and become 0-based indexes in the
            // copy loop.
            int tmpStart = request.StartPage == 0 ? 1 : request.StartPage;
            int tmpEnd;

            // With no EndPage, the range size comes from the user's PageDocumentBy preference, or
            // 1000 when that is 0, so StartPage 0 with a preference of 20 gives pages 1 to 20.
            if (request.EndPage == 0)
            {
                var tmpPref = api.GetUserPreference();
                int tmpDefault = tmpPref.PageDocumentBy;
                if (tmpDefault == 0)
                {
                    tmpDefault = 1000;
                }
                tmpEnd = tmpStart + tmpDefault - 1;

            }
            else
            {
                tmpEnd = request.EndPage;
                // An EndPage before StartPage is raised to StartPage, so StartPage 5 with EndPage
                // 3 returns only page 5.
                if (tmpEnd < tmpStart)
                {
                    tmpEnd = tmpStart;
                }
            }

            // The end is clamped to the document length, so a 12-page document asked for pages 1
            // to 1000 returns 12 files.
            if (tmpEnd > tmpTotalPageCnt)
                tmpEnd = tmpTotalPageCnt;


            var renderedImagesToReturn = new Server.DataContracts.RenditionInfo();


            renderedImagesToReturn.DocumentPath = renderResults.DocumentPath;
            // The array holds one slot per page in the inclusive range; pages 3 to 5 give 3 slots,
            // filled from Files[2], Files[3] and Files[4].
            renderedImagesToReturn.Files = new string[tmpEnd - tmpStart + 1];


            int tmpCnt = 0;
            for (int i = tmpStart - 1; i < tmpEnd; i++)
            {
                renderedImagesToReturn.Files[tmpCnt] = renderResults.Files[i];
                tmpCnt++;
            }



            // Only the selected page files are returned, while PageCount keeps the whole length so
            // the caller can ask for later pages.
            tmpDocumentResults.Documents[0].RenderedImages = new RenditionInfo(renderedImagesToReturn);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.DocumentResults = tmpDocumentResults;

            return respond;
        }

        /// <summary>
        /// A FortisBlue API operation that gets the rendered images of a specified document to be displayed in a WebPart
        /// </summary>
        /// <param name="request"></param>
        /// <returns>FBSPWebPartRenderPagesRespond</returns>
        /// <remarks type="note">Calls LicenseManager.HasSharePoint to validate WebPart usage within a SharePoint license.</remarks>
        public FBSPWebPartRenderPagesRespond FBSPWebPartRenderPages(FBSPWebPartRenderPagesRequest request)
        {
            // The license check runs before any repository lookup or download.
            LicenseManager.HasSharePoint();
            var respond = new FBSPWebPartRenderPagesRespond();
            var result = new ResultInfo();

            Guid tmpSPID = Guid.Empty;
            var api = new NOAL(request.UserInfo);
            Server.DataContracts.SharePointRepository[] tmpSPRepository = api.GetSharePointRepositories();
            // A null or empty repository list fails early, with its own message, before any site
            // matching.
            if (tmpSPRepository == null || tmpSPRepository.Length == 0)
            {
                throw new OALSafeException("SharePoint sites have not been configured in the FortisBlue Admin station");
            }
            string[] tmpFile = null;
            Server.FBSPIntegrationContracts.FBSPFile tmpFBSPFile = null;
            foreach (Server.DataContracts.SharePointRepository tmpSp in tmpSPRepository)
            {
                // The site is matched by comparing the GUID's default lower-case hyphenated string
                // with SPSiteID by ordinal equality, so braces or upper-case letters in the
                // request will not match; the first match ends the loop.
                if (tmpSp.SPID.ToString() == request.SPSiteID)
                {
                    tmpSPID = tmpSp.SPID;
                    tmpFile = SPFactoryManager.FBSPGetFile(tmpSp.SPAddress, new[] { request.FileUrl }, tmpSp.SPAdminName,
                                                           tmpSp.SPAdminPassword);


                    tmpFBSPFile = SPFactoryManager.FBSPGetDocumentDataByURL(tmpSp.SPAddress, request.FileUrl, tmpSp.SPAdminName, tmpSp.SPAdminPassword);
                    break;
                }
            }
            if (tmpFBSPFile == null)
            {
                throw new OALSafeException("The requested SharePoint site has not been configured in the FortisBlue Admin station");
            }

            DateTime tmpModified = DateTime.Parse(tmpFBSPFile.Modified);


            // The document ID comes from the SharePoint file's own ID rather than the request, and
            // new Guid throws FormatException when that ID is not a GUID string.
            Guid tmpDocumentID = new Guid(tmpFBSPFile.ID);
            int tmpTotalPageCnt = 0;
            // Unlike SharepointRenderPages, the requested StartPage and EndPage go straight to the
            // render call, and every returned file is passed back without local slicing.
            Server.DataContracts.RenditionInfo renderResults = api.SharePointRenderPagesAndCache(tmpFile[0], tmpSPID,
                                                                                                 tmpDocumentID, tmpModified, request.StartPage, request.EndPage, out tmpTotalPageCnt);
            if (renderResults.DocumentPath == null) throw new PrivirexSafeArgumentException("Unable to render file. File type not currently supported.");

            // The temporary local copy is removed here as well, and a delete failure is only
            // logged.
            if (tmpFile != null)
            {
                try
                {
                    if (System.IO.File.Exists(tmpFile[0]))
                    {
                        System.IO.File.Delete(tmpFile[0]);
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.LogError(e);
                }
            }


            var tmpDocumentResults = new DocumentResults();

            // The matched site's ID, not a database ID from the request, is reported as the
            // DatabaseID of the single returned document.
            tmpDocumentResults.DatabaseID = tmpSPID;
            tmpDocumentResults.Documents = new Document[1];
            tmpDocumentResults.Documents[0] = new Document();


            var renderedImagesToReturn = new Server.DataContracts.RenditionInfo();


            renderedImagesToReturn.DocumentPath = renderResults.DocumentPath;
            renderedImagesToReturn.Files = renderResults.Files;


            tmpDocumentResults.Documents[0].RenderedImages = new RenditionInfo(renderedImagesToReturn);
            tmpDocumentResults.Documents[0].PageCount = tmpTotalPageCnt;

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = api.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            respond.DocumentResults = tmpDocumentResults;


            return respond;
        }
        #endregion RenderPages
    }
}
