/*
 * Exposes service operations that each build an NOAL from the caller's UserInfo, run one call
 * against it or against the SharePoint factory, copy results between the client data contracts and
 * the Server.DataContracts types, and return a response. Every operation ends the same way:
 * ResultCode "0" with "Success" text, the caller's UserInfo stamped with the NOAL token and its
 * Password blanked. None of them catches exceptions, so a failing lookup or import leaves the
 * method instead of producing a non-success ResultInfo. Batch import requests pass through
 * convertToOALBatchImportTask, which fills in defaults and rebuilds the nested settings, schedule
 * and triggers in the server types.
 */
using System;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {

        /// <summary>
        /// Fetches one SharePoint document by URL and reshapes it into a single-document
        /// DocumentResults as the client contract expects it.
        /// </summary>
        public SharePointDocumentGetResponse SharePointDocumentGet(SharePointDocumentGetRequest request)
        {
            SharePointDocumentGetResponse response = new SharePointDocumentGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // The repository record supplies the site address and the admin credentials, so the
            // file is read with those credentials and not with the caller's.
            Server.DataContracts.SharePointRepository spinfo = noal.GetSharePointRepository(request.SPID);
            Server.FBSPIntegrationContracts.FBSPFile file = DORLERIA.FortisBlue.SharePointFactory.SPFactoryManager.FBSPGetDocumentDataByURL(spinfo.SPAddress, request.FileUrl, spinfo.SPAdminName, spinfo.SPAdminPassword);

            Server.DataContracts.DocumentResults ServerDocResults = new FortisBlue.Server.DataContracts.DocumentResults();

            // The SharePoint repository id stands in as the DatabaseID, so the client can address
            // the document through the same SPID it sent.
            ServerDocResults.DatabaseID = request.SPID;
            ServerDocResults.TypeName = file.TypeName;
            ServerDocResults.TypeID = new Guid("30BD82F0-F293-4474-B3A6-16A5D4519D92");
            ServerDocResults.Documents = new Server.DataContracts.Document[1];
            Server.DataContracts.Document serverDoc = new Server.DataContracts.Document();
            serverDoc.RepositoryType = "SharePoint";
            serverDoc.FolderID = Guid.Empty;
            // new Guid throws a FormatException if file.ID is not in GUID format, and that
            // exception leaves this method.
            serverDoc.DocumentID = new Guid(file.ID);
            serverDoc.Name = file.Name;
            serverDoc.Location = file.URL;
            serverDoc.FieldData = file.FieldData;
            ServerDocResults.Documents[0] = serverDoc;
            // One Field entry per SharePoint field, all read-only and typed as "Character"
            // whatever the source type is; a file with no fields gives an empty Fields array.
            ServerDocResults.Fields = new Server.DataContracts.Field[file.Fields.Length];
            for (int i = 0; i < file.Fields.Length; i++)
            {
                ServerDocResults.Fields[i] = new FortisBlue.Server.DataContracts.Field();
                ServerDocResults.Fields[i].Name = file.Fields[i].Name;
                ServerDocResults.Fields[i].ReadOnly = true;
                ServerDocResults.Fields[i].DataType = "Character";
            }

            response.Document = new DocumentResults(ServerDocResults);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            // The first assignment is replaced at once by the request's UserInfo, which then
            // carries the fresh token back with its password blanked.
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// Searches several FortisBlue databases and SharePoint repositories with the same criteria
        /// and returns one FederatedSearchDocumentResults per repository id in the request.
        /// </summary>
        public FederatedSearchResponse FederatedSearch(FederatedSearchRequest request)
        {
            FederatedSearchResponse response = new FederatedSearchResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // The success ResultInfo is prepared before any search runs; it is only attached to
            // the response after both loops finish.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";

            // The results array holds one slot per id in either list. With 2 DBIDs and 3 SPIDs it
            // has 5 slots: the databases fill 0 and 1, then SharePoint fills 2 to 4, because both
            // loops advance the same index.
            int numResults = 0;
            if (request.SPIDs != null && request.SPIDs.Length > 0)
            {
                numResults += request.SPIDs.Length;
            }
            if (request.DBIDs != null && request.DBIDs.Length > 0)
            {
                numResults += request.DBIDs.Length;
            }
            response.Results = new FederatedSearchDocumentResults[numResults];
            int index = 0;

            if (request.DBIDs != null)
            {
                foreach (Guid id in request.DBIDs)
                {
                    // The database lookup only supplies the display name; the search itself runs
                    // on the id.
                    Server.DataContracts.DatabaseProperties db = noal.GetDatabase(id);

                    response.Results[index] = new FederatedSearchDocumentResults();
                    response.Results[index].RepositoryName = db.Name;
                    response.Results[index].RepositoryID = id;
                    response.Results[index].RepositoryType = "FortisBlue";

                    int resultCount = 0;
                    // Builds a Guid with the same value as id by way of its string form.
                    Guid dbid = new Guid(id.ToString());

                    // The paging bounds StartRow and EndRow go to the search, and resultCount
                    // comes back through the out parameter, separate from the rows returned.
                    Server.DataContracts.FederatedSearchDocumentResult[] fortisblueResults = noal.DocumentPropertySearch(
                        dbid, request.SearchText, request.DocumentName,
                        request.BeginCreatedDate, request.EndCreatedDate,
                        request.BeginModifiedDate, request.EndModifiedDate,
                        request.StartRow, request.EndRow, out resultCount);

                    // The array is sized from the returned rows and filled in order, converting
                    // each server result through the client contract's constructor.
                    response.Results[index].Documents = new FederatedSearchDocumentResult[fortisblueResults.Length];
                    int results = 0;
                    foreach (Server.DataContracts.FederatedSearchDocumentResult result2 in fortisblueResults)
                    {
                        response.Results[index].Documents[results] = new FederatedSearchDocumentResult(result2);
                        results++;
                    }
                    // ResultCount takes the out value from the search rather than the length of
                    // the Documents array.
                    response.Results[index].ResultCount = resultCount;

                    index++;
                }
            }

            if (request.SPIDs != null)
            {
                foreach (Guid id in request.SPIDs)
                {
                    // RepositoryID is taken from the repository record's SPID rather than from the
                    // loop's id.
                    Server.DataContracts.SharePointRepository sp = noal.GetSharePointRepository(id);

                    response.Results[index] = new FederatedSearchDocumentResults();
                    response.Results[index].RepositoryName = sp.Name;
                    response.Results[index].RepositoryID = sp.SPID;
                    response.Results[index].RepositoryType = "SharePoint";

                    // The search goes to the repository's integration endpoint with the caller's
                    // user name and the same criteria and paging as the database search.
                    DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSearchResponse spresults = DORLERIA.FortisBlue.SharePointFactory.SPFactoryManager.FBSPSearch(sp.SPIntegrationEPAddress, sp.SPAddress, request.UserInfo.UserName,
                        request.SearchText, request.DocumentName,
                        request.BeginCreatedDate, request.EndCreatedDate,
                        request.BeginModifiedDate, request.EndModifiedDate,
                        request.StartRow, request.EndRow);
                    // A null Results array from SharePoint becomes an empty Documents array, so
                    // the client always gets an array for every repository.
                    if (spresults.Results != null)
                    {
                        response.Results[index].Documents = new FederatedSearchDocumentResult[spresults.Results.Length];
                        int results = 0;
                        foreach (DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFile result2 in spresults.Results)
                        {
                            response.Results[index].Documents[results] = new FederatedSearchDocumentResult();
                            response.Results[index].Documents[results].Name = result2.Name;
                            response.Results[index].Documents[results].Location = result2.URL;
                            // An empty SharePoint ID maps to Guid.Empty; any other value must
                            // parse as a GUID or new Guid throws.
                            if (result2.ID != "")
                            {
                                response.Results[index].Documents[results].DocumentVersionID = new Guid(result2.ID);
                            }
                            else
                            {
                                response.Results[index].Documents[results].DocumentVersionID = Guid.Empty;
                            }
                            response.Results[index].Documents[results].DateCreated = result2.Created;
                            response.Results[index].Documents[results].DateModified = result2.Modified;
                            results++;
                        }
                    }
                    else
                    {
                        response.Results[index].Documents = new FederatedSearchDocumentResult[0];
                    }

                    // ResultCount is taken from the SharePoint response, not counted from the
                    // returned files.
                    response.Results[index].ResultCount = spresults.ResultCount;

                    index++;
                }
            }

            response.ResultInfo = result;

            return response;

        }

        /*
            ----- Batch Import Service Operations ---
        */

        public BatchImportTaskCreateResponse BatchImportTaskCreate(BatchImportTaskCreateRequest request)
        {
            // Stores a new batch import task built from the request's BatchImportInfo.
            BatchImportTaskCreateResponse response = new BatchImportTaskCreateResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            FortisBlue.Server.DataContracts.BatchImportInfo batchrequestinfo = convertToOALBatchImportTask(request.BatchImportInfo);
            // Clears any TaskID the client sent after conversion, so NOAL always receives an empty
            // id for a create.
            batchrequestinfo.TaskID = Guid.Empty;
            noal.CreateBatchImportTask(batchrequestinfo);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }


        public BatchImportTaskDeleteResponse BatchImportTaskDelete(BatchImportTaskDeleteRequest request)
        {
            // Deletes the task named by TaskID; no check is done here before the call.
            BatchImportTaskDeleteResponse response = new BatchImportTaskDeleteResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            noal.DeleteBatchImportTask(request.TaskID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        public BatchImportTaskGetResponse BatchImportTaskGet(BatchImportTaskGetRequest request)
        {
            // Loads one stored task and converts it to the client contract through the
            // BatchImportInfo constructor.
            BatchImportTaskGetResponse response = new BatchImportTaskGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            response.BatchImportInfo = new BatchImportInfo(noal.GetBatchImportTask(request.TaskID));

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;

        }


        /// <summary>
        /// Lists stored tasks for the given DatabaseID and TypeID, converting each one in the same
        /// order; no matches give an empty array.
        /// </summary>
        public BatchImportTaskGetListResponse BatchImportTaskGetList(BatchImportTaskGetListRequest request)
        {
            BatchImportTaskGetListResponse response = new BatchImportTaskGetListResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            DORLERIA.FortisBlue.Server.DataContracts.BatchImportInfo[] serverInfoArray = noal.GetBatchImportTasks(request.DatabaseID, request.TypeID);
            DORLERIA.FortisBlue.DataContracts.BatchImportInfo[] clientInfoArray = new BatchImportInfo[serverInfoArray.Length];
            for (int i = 0; i < serverInfoArray.Length; i++)
            {
                BatchImportInfo info = new BatchImportInfo(serverInfoArray[i]);
                clientInfoArray[i] = info;
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";

            response.BatchImportInfo = clientInfoArray;
            response.ResultInfo = result;

            return response;

        }

        public BatchImportTaskUpdateResponse BatchImportTaskUpdate(BatchImportTaskUpdateRequest request)
        {
            // Converts the request and passes it to UpdateBatchImportTask; unlike create, the
            // client's TaskID is kept, so it names the task to update.
            BatchImportTaskUpdateResponse response = new BatchImportTaskUpdateResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            noal.UpdateBatchImportTask(convertToOALBatchImportTask(request.BatchImportInfo));

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;

        }


        /// <summary>
        /// Runs an import either from a stored task or from settings sent in the request, and
        /// reports how many documents were imported.
        /// </summary>
        public BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request)
        {
            BatchImportTaskRunResponse response = new BatchImportTaskRunResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            Server.DataContracts.BatchImportInfo info = null;

            // A non-empty TaskID loads the saved task and every other setting in the request is
            // ignored; Guid.Empty runs the request's own settings without storing them.
            if (request.BatchImportInfo.TaskID != System.Guid.Empty)
            {
                info = noal.GetBatchImportTask(request.BatchImportInfo.TaskID);
            }
            else
            {
                info = convertToOALBatchImportTask(request.BatchImportInfo);
            }
            response.NumDocsImported = noal.BatchImport(info);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;

        }


        /// <summary>
        /// Maps a client BatchImportInfo onto a new server BatchImportInfo, copying flat fields and
        /// rebuilding nested objects in the server types.
        /// </summary>
        private FortisBlue.Server.DataContracts.BatchImportInfo convertToOALBatchImportTask(FortisBlue.DataContracts.BatchImportInfo requestInfo)
        {
            FortisBlue.Server.DataContracts.BatchImportInfo info = new FortisBlue.Server.DataContracts.BatchImportInfo();
            info.BatchImportName = requestInfo.BatchImportName;
            info.BatchImportDescription = requestInfo.BatchImportDescription;
            info.IsPath = requestInfo.IsPath;
            info.PathOrDataFile = requestInfo.PathOrDataFile;
            info.IsPlanetPress = requestInfo.IsPlanetPress;
            info.IsDataFolder = requestInfo.IsDataFolder;
            info.BackupPath = requestInfo.BackupPath;
            info.DeleteFilesOnImport = requestInfo.DeleteFilesOnImport;
            info.DeleteDataFileOnImport = requestInfo.DeleteDataFileOnImport;
            info.SearchPattern = requestInfo.SearchPattern;

            info.DBID = requestInfo.DBID;
            info.DestinationFolderOrInboxID = requestInfo.DestinationFolderOrInboxID;
            // OCR settings are always sent as null, whatever the request holds.
            info.OcrSettings = null;
            info.TypeID = requestInfo.TypeID;
            info.UseDataForSystemEnteredFields = requestInfo.UseDataForSystemEnteredFields;
            info.Name = requestInfo.Name;
            // The page separation value goes through ConvertPageSeparationToServer, while the
            // checks below still test the client's enum value.
            info.ImportPageSeperation = ConvertPageSeparationToServer(requestInfo.ImportPageSeperation);
            info.CaptureTemplateId = requestInfo.CaptureTemplateId;
            info.Description = requestInfo.Description;
            info.FieldData = requestInfo.FieldData;
            info.DeleteBlankPage = requestInfo.DeleteBlankPage;
            info.ConvertToImage = requestInfo.ConvertToImage;
            info.TaskID = requestInfo.TaskID;
            info.TimeStamp = requestInfo.TimeStamp;
            info.DecryptPassword = requestInfo.DecryptPassword;
            info.AddToFTNow = requestInfo.AddToFTNow;



            // PageCount is only copied for PageCount separation, and values of zero or less become
            // 1: 0 or -3 gives 1, 5 gives 5. With other separation modes info.PageCount keeps its
            // default.
            if (requestInfo.ImportPageSeperation == DataContracts.ImportPageSeperation.PageCount)
            {
                if (requestInfo.PageCount <= 0)
                {
                    info.PageCount = 1;
                }
                else
                {
                    info.PageCount = requestInfo.PageCount;
                }
            }


            // For BarCode separation the request must carry BarcodeSeperationSettings; a null
            // there throws a NullReferenceException.
            if (requestInfo.ImportPageSeperation == DataContracts.ImportPageSeperation.BarCode)
            {
                info.BarcodeSeperationSettings = new FortisBlue.Server.DataContracts.BarcodeSeperationSettings();
                // The barcode type is cast between the two enums by underlying numeric value, so
                // both enums need matching numbers.
                info.BarcodeSeperationSettings.BarCodeType = (DORLERIA.FortisBlue.Server.DataContracts.BarCodeType)requestInfo.BarcodeSeperationSettings.BarCodeType;
                info.BarcodeSeperationSettings.DeleteBarcodePage = requestInfo.BarcodeSeperationSettings.DeleteBarcodePage;
            }

            // With no FieldGroupData in the request the server FieldGroupData is left unset;
            // otherwise each group's name and data are copied in order.
            if (requestInfo.FieldGroupData != null)
            {
                info.FieldGroupData = new FortisBlue.Server.DataContracts.FieldGroupData[requestInfo.FieldGroupData.Length];
                int index = 0;
                foreach (FieldGroupData allfields in requestInfo.FieldGroupData)
                {
                    FortisBlue.Server.DataContracts.FieldGroupData fields = new FortisBlue.Server.DataContracts.FieldGroupData();
                    fields.FieldData = allfields.FieldData;
                    fields.Name = allfields.Name;
                    info.FieldGroupData[index] = fields;
                    index++;
                }
            }


            // Image enhancement settings are always created with both options off, so a null
            // request value and explicit false values give the same result.
            info.ImageEnhancementSettings = new FortisBlue.Server.DataContracts.ImageEnhancementSettings();
            info.ImageEnhancementSettings.Deskew = false;
            info.ImageEnhancementSettings.Despeckle = false;

            if (requestInfo.ImageEnhancementSettings != null)
            {
                // Only true values are copied; anything else leaves the default false.
                if (requestInfo.ImageEnhancementSettings.Deskew == true)
                {
                    info.ImageEnhancementSettings.Deskew = true;
                }
                if (requestInfo.ImageEnhancementSettings.Despeckle == true)
                {
                    info.ImageEnhancementSettings.Despeckle = true;
                }
            }

            // The schedule is only built when the request has one; without it the server
            // TaskSchedule stays unset.
            if (requestInfo.TaskSchedule != null) 
            {

                info.TaskSchedule = new Server.DataContracts.TaskSchedule();
                info.TaskSchedule.Name = requestInfo.TaskSchedule.Name;
                info.TaskSchedule.TaskID = requestInfo.TaskSchedule.TaskID;
                info.TaskSchedule.Enabled = requestInfo.TaskSchedule.Enabled;
                info.TaskSchedule.NextRunTime = requestInfo.TaskSchedule.NextRunTime;
                info.TaskSchedule.LastRunTime = requestInfo.TaskSchedule.LastRunTime;
                info.TaskSchedule.Status = requestInfo.TaskSchedule.Status;
                info.TaskSchedule.Action = requestInfo.TaskSchedule.Action;

                // A schedule with no Triggers leaves the server Triggers unset rather than making
                // an empty array.
                if (requestInfo.TaskSchedule.Triggers != null)
                {
                    info.TaskSchedule.Triggers = new FortisBlue.Server.DataContracts.TaskTrigger[requestInfo.TaskSchedule.Triggers.Length];
                    int i = 0;
                    foreach (DataContracts.TaskTrigger trigger in requestInfo.TaskSchedule.Triggers)
                    {
                        info.TaskSchedule.Triggers[i] = new FortisBlue.Server.DataContracts.TaskTrigger();
                        info.TaskSchedule.Triggers[i].Summary     = trigger.Summary;
                        info.TaskSchedule.Triggers[i].StartBoundary = trigger.StartBoundary;
                        info.TaskSchedule.Triggers[i].EndBoundary = trigger.EndBoundary;
                        info.TaskSchedule.Triggers[i].Interval = trigger.Interval;
                        info.TaskSchedule.Triggers[i].Duration = trigger.Duration;
                        // DaysOfWeek is cast to the server enDaysOfTheWeek by underlying value, so
                        // both enums need the same numeric values.
                        info.TaskSchedule.Triggers[i].DaysOfWeek   = (Server.DataContracts.enDaysOfTheWeek)trigger.DaysOfWeek;
                        info.TaskSchedule.Triggers[i].DayOfMonth = trigger.DayOfMonth;
                        info.TaskSchedule.Triggers[i].TriggerType = trigger.TriggerType;

                        i++;

                    }

                }



            }

            return info;
        }


        /// <summary>
        /// Exports a query's results and returns the produced rendition.
        /// </summary>
        public QueryExportResponse QueryExport(QueryExportRequest request)
        {
            QueryExportResponse response = new QueryExportResponse();
            ResultInfo result = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // The client's query prompts are converted to server prompt fields before the export.
            DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] servPrompts = createServerPrompts(request.QueryPrompts);
            string url = GetFortisBlueServerURL();
            // The full request, the converted prompts, the ExportToDocuWare flag and the
            // FortisBlue server URL all go to ExportQuery, and its result is wrapped in the client
            // RenditionInfo.
            DataContracts.RenditionInfo rendition = new DORLERIA.FortisBlue.DataContracts.RenditionInfo(noal.ExportQuery(request, servPrompts, request.ExportToDocuWare, url));

            response.OutputRendition = rendition;

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }
    }
}
