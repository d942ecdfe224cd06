/*
 * Service operations for saving and listing email inbox monitors, building query prompts, and
 * deleting, purging, full-text indexing and OCR-reading documents. Each operation builds a NOAL
 * from the caller's UserInfo and hands the work to it. On success the response carries the
 * caller's UserInfo with NOAL's token and a blanked password, plus result code "0". Saving a
 * monitor runs in order: test the mail settings, find or create a repeating schedule on the
 * scheduler service, store the monitor, then create, update or remove the scheduler task that
 * points at the monitor's ID. Only the mail connection test is caught and turned into an error
 * response; any other failure propagates as an exception.
 */
using System;
using System.Transactions;
using System.Collections;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.BizObj;
using DORLERIA.Fortis.Server.ResourceMgr;
using OALSafeException = DORLERIA.Fortis.OALSafeException;
using DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService;
using DORLERIA.FortisBlue.Server.BizObj.MailSystemComponent;
using DORLERIA.FortisBlue.Server;
using DORLERIA.FortisBlue.Util;
using ResultInfo = DORLERIA.FortisBlue.DataContracts.ResultInfo;
using UserInfo = DORLERIA.FortisBlue.DataContracts.UserInfo;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {       
        /// <summary>
        /// Saves an email inbox monitor and keeps its scheduler task in step with it. The request's
        /// mail settings are first copied into an AccountSettings. When checking is enabled, that
        /// copy is used to test a connection. Nothing is stored unless the scheduler service is
        /// reported running; otherwise an OALSafeException is thrown after the connection test.
        /// </summary>
        public EmailInboxMonitorDataResponse EmailInboxMonitorAddOrUpdate(EmailInboxMonitorDataRequest request)
        {
            EmailInboxMonitorDataResponse r = new EmailInboxMonitorDataResponse();
            ResultInfo result = new ResultInfo();
            AccountSettings a = new AccountSettings();
            a.DestFolderId = request.EmailInboxMonitorData.Folder;
            a.DestDatabaseId = request.EmailInboxMonitorData.Database;
            a.DocType = request.EmailInboxMonitorData.DocType;
            a.CaptureTemplate = request.EmailInboxMonitorData.CaptureTemplate;
            a.ScheduleIDs = request.EmailInboxMonitorData.ScheduleIDs;

            // The user name and password are stored only in their encrypted form. The account type
            // is IMAP only for the exact string "IMAP"; any other value, including null or "imap",
            // falls back to POP3.
            a.MailSettings = new AccountSettings.AccountInfo();
            a.MailSettings.AccType = (request.EmailInboxMonitorData.AccountType == "IMAP") ? AccountType.IMAP : AccountType.POP3;
            a.MailSettings.DeleteServerMessage = request.EmailInboxMonitorData.DeleteServerMessage;
            a.MailSettings.Description = request.EmailInboxMonitorData.Description;
            a.MailSettings.DisplayName = request.EmailInboxMonitorData.Name;
            a.MailSettings.DownloadExternalImages = request.EmailInboxMonitorData.DownloadExternalImages;
            a.MailSettings.EmailAddress = EncryptionHelper.Encrypt(request.EmailInboxMonitorData.User);
            a.MailSettings.ImportAttachmentsOnly = request.EmailInboxMonitorData.ImportAttachmentsOnly;
            // IncomingMailServer receives the account type's name, not a host. The server host
            // name goes into IncomingNameMailServer on the next line.
            a.MailSettings.IncomingMailServer = (request.EmailInboxMonitorData.AccountType == "IMAP") ? AccountType.IMAP.ToString() : AccountType.POP3.ToString();
            a.MailSettings.IncomingNameMailServer = request.EmailInboxMonitorData.IncomingMailServer;
            a.MailSettings.IsIncomeSecureConnection = request.EmailInboxMonitorData.IncomingMailServerSecure;
            a.MailSettings.MailFolder = request.EmailInboxMonitorData.MailFolder;            
            a.MailSettings.Password = EncryptionHelper.Encrypt(request.EmailInboxMonitorData.Password);            
            // The port is flagged as set unless its string form is empty.
            a.MailSettings.PortIncomingChecked = (String.IsNullOrEmpty(request.EmailInboxMonitorData.IncomingMailServerPort.ToString())) ? false : true;
            a.MailSettings.PortIncomingServer = request.EmailInboxMonitorData.IncomingMailServerPort;
            a.MailSettings.SubjectFilter = request.EmailInboxMonitorData.SubjectFilter;
            
            // The facade is used here only for the connection test below; the settings that are
            // stored come from request.EmailInboxMonitorData, not from this AccountSettings.
            MailSystemFacade m = new MailSystemFacade(a);

            try
            {
                 // A disabled monitor skips the test, so it can be saved with settings that would
                 // not connect.
                 if (request.EmailInboxMonitorData.CheckEnabled)
                    {                   
                        m.Connect();
                        m.Disconnect();
                    }
            }
            catch (Exception)
            {
                // A failure in either Connect or Disconnect ends the call here, with code 501 and
                // no UserInfo set. The scheduler and the store are not touched.
                result.ResultCode = "501";
                result.ResultMessage = "Invalid email configuration data.";
                result.ResultDetail = "Check to make sure your email server is valid.";
                r.ResultInfo = result;
                return r;
            }


            if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices"))
            {
                // Mono's netTcp channel factory, when it opens, leaves a transaction of its own as the
                // ambient one: the caller's is put back, as the request thread goes on in it.
                Transaction txAmbient = Transaction.Current;
                SchedulerWebServicesClient local_schedulerWS = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
                try
                {
                    local_schedulerWS.Open();
                }
                finally
                {
                    Transaction.Current = txAmbient;
                }
                // Schedules are shared by interval and matched by exact name. For example,
                // CheckInterval 5 gives "5 Minute Repeat", and every monitor checking every 5
                // minutes reuses that schedule.
                string local_schedName = request.EmailInboxMonitorData.CheckInterval + " Minute Repeat";
                bool local_schedExists = false;
                string local_schedGUID = "";
                GetAllSchedulesJSONRequest local_getSchedsRequest = new GetAllSchedulesJSONRequest();
                local_getSchedsRequest.UserInfo = ConvertUserInfo(request.UserInfo);
                local_getSchedsRequest.GUID = "";
                local_getSchedsRequest.Scopes = new string[] { "EmailMonitor" };
                GetAllSchedulesJSONResponse local_getSchedsResponse = local_schedulerWS.GetAllSchedulesJSON(local_getSchedsRequest);
                // If the lookup returns a non-zero code, the loop is skipped and a new schedule is
                // requested, as if none had matched. The first schedule whose name matches
                // supplies the GUID.
                if (local_getSchedsResponse.ResultInfo.ResultCode == "0")
                {
                    for (int i = 0; i <= local_getSchedsResponse.SSettings.Length - 1; i++)
                    {
                        if (local_getSchedsResponse.SSettings[i].strName == local_schedName)
                        {
                            local_schedGUID = local_getSchedsResponse.SSettings[i].strGUID;
                            local_schedExists = true;
                            break;
                        }
                    }
                }

                if (!local_schedExists)
                {
                    // Builds a schedule that starts now, recurs daily, and repeats within each
                    // 1-day span at the check interval, with no stop date. Only the Daily and
                    // Advanced fields carry values; the weekly and monthly fields are sent empty.
                    SaveScheduleJSONRequest local_saveSchedJSONRequest = new SaveScheduleJSONRequest();
                    local_saveSchedJSONRequest.UserInfo = ConvertUserInfo(request.UserInfo);
                    local_saveSchedJSONRequest.Action = "New";
                    local_saveSchedJSONRequest.Name = local_schedName;
                    local_saveSchedJSONRequest.Scope = "EmailMonitor";
                    local_saveSchedJSONRequest.Description = "Auto Generated Schedule for Email Monitoring";
                    local_saveSchedJSONRequest.Enabled = "true";
                    local_saveSchedJSONRequest.StartOn = DateTime.Now.ToString("s");
                    local_saveSchedJSONRequest.ScheduleType = "Daily";
                    local_saveSchedJSONRequest.DailyRecurEveryDays = "1";
                    local_saveSchedJSONRequest.WeeklyRecurEveryWeeks = "";
                    local_saveSchedJSONRequest.WeeklyRecurEveryWeeksOn = new string[] { };
                    local_saveSchedJSONRequest.MonthlyType = "";
                    local_saveSchedJSONRequest.MonthlyDaysOfMonth = new string[] { };
                    local_saveSchedJSONRequest.MonthlyOnThe = new string[] { };
                    local_saveSchedJSONRequest.MonthlyOnTheDaysOfWeek = new string[] { };
                    local_saveSchedJSONRequest.MonthlyMonths = new string[] { };
                    local_saveSchedJSONRequest.AdvancedRepeat = "true";
                    // The singular is kept for one minute: 1 gives "1 minute", while 15 gives "15
                    // minutes".
                    if (request.EmailInboxMonitorData.CheckInterval == 1)
                    {
                        local_saveSchedJSONRequest.AdvancedRepeatEvery = "1 minute";
                    }
                    else
                    {
                        local_saveSchedJSONRequest.AdvancedRepeatEvery = request.EmailInboxMonitorData.CheckInterval + " minutes";
                    }
                    local_saveSchedJSONRequest.AdvancedRepeatDuration = "1 day";
                    local_saveSchedJSONRequest.AdvancedStop = "false";
                    local_saveSchedJSONRequest.AdvancedStopOn = "";
                    SaveScheduleJSONResponse local_saveSchedJSONResponse = local_schedulerWS.SaveScheduleJSON(local_saveSchedJSONRequest);
                    if (local_saveSchedJSONResponse.ResultInfo.ResultCode == "0")
                    {
                        local_schedGUID = local_saveSchedJSONResponse.GUID;
                    }
                }

                // When a schedule was found or created, it replaces any schedule IDs sent by the
                // client with a single entry. When neither happened, the client's ScheduleIDs stay
                // as they were. new Guid throws if the scheduler returns text that is not a GUID.
                if (local_schedGUID.Length > 0)
                {
                    request.EmailInboxMonitorData.ScheduleIDs = new Guid[1];
                    request.EmailInboxMonitorData.ScheduleIDs[0] = new Guid(local_schedGUID);
                }

                // The ID returned by the store is the one placed in the task options below. The
                // response's ID, by contrast, is copied from request.ID.
                NOAL n = new NOAL(request.UserInfo);
                int ID = n.EmailInboxMonitorUpdate(request.EmailInboxMonitorData);
                result.ResultCode = "0";
                result.ResultDetail = "Success";
                result.ResultMessage = "Success";

                r.UserInfo = new UserInfo();
                r.UserInfo = request.UserInfo;
                r.UserInfo.AuthenticationToken = n.Token;
                r.UserInfo.Password = "";
                r.ResultInfo = result;
                r.ID = request.ID;

                // Two identical task descriptions are prepared, each with its own fresh GUID, and
                // at most one of them is sent. The scheduler ties a task to its monitor through
                // Options[0] = ID.
                CreateMonitoringTaskJSONRequest create_request = new CreateMonitoringTaskJSONRequest();
                UpdateMonitoringTaskJSONRequest update_request = new UpdateMonitoringTaskJSONRequest();
                create_request.UserInfo = ConvertUserInfo(request.UserInfo);
                update_request.UserInfo = ConvertUserInfo(request.UserInfo);

                create_request.Task = new SchedulerWindowsServiceTask();
                update_request.Task = new SchedulerWindowsServiceTask();
                
                create_request.Task.TaskType = enumTaskType.EmailMonitor;
                update_request.Task.TaskType = enumTaskType.EmailMonitor;
                
                create_request.Task.GUID = Guid.NewGuid().ToString();
                update_request.Task.GUID = Guid.NewGuid().ToString();
                
                create_request.Task.Name = request.EmailInboxMonitorData.Name;
                update_request.Task.Name = request.EmailInboxMonitorData.Name;
                
                create_request.Task.Description = request.EmailInboxMonitorData.Description;
                update_request.Task.Description = request.EmailInboxMonitorData.Description;
                
                create_request.Task.Options = new object[1];
                update_request.Task.Options = new object[1];
                
                create_request.Task.Options[0] = ID;
                update_request.Task.Options[0] = ID;
                
                // Each schedule GUID is copied, as an object, into the same position in both task
                // descriptions.
                create_request.Task.Schedules = new object[request.EmailInboxMonitorData.ScheduleIDs.Length];
                update_request.Task.Schedules = new object[request.EmailInboxMonitorData.ScheduleIDs.Length];
                
                for (int z = 0; z <= request.EmailInboxMonitorData.ScheduleIDs.Length - 1; z++)
                {
                    create_request.Task.Schedules[z] = request.EmailInboxMonitorData.ScheduleIDs[z];
                    update_request.Task.Schedules[z] = request.EmailInboxMonitorData.ScheduleIDs[z];
                }

                // Fetches every EmailMonitor task and marks the monitor as existing if any task's
                // Options[0] equals the monitor ID from the request. This is the incoming ID, not
                // the one just returned by the store.
                GetAllMonitoringTasksJSONRequest allTasks_request = new GetAllMonitoringTasksJSONRequest();
                GetAllMonitoringTasksJSONResponse allTasks_response = new GetAllMonitoringTasksJSONResponse();
                allTasks_request.UserInfo = ConvertUserInfo(request.UserInfo);
                allTasks_request.TaskType = enumTaskType.EmailMonitor;
                allTasks_response = local_schedulerWS.GetAllMonitoringTasksJSON(allTasks_request);
                bool exists = false;
                foreach (SchedulerWindowsServiceTask t in allTasks_response.Tasks)
                {
                    if (Convert.ToInt32(t.Options[0]) == request.EmailInboxMonitorData.ID)
                    {
                        exists = true;
                    }
                }
                

                // Decision examples. ID 0 with checking enabled creates a task. ID 7 with checking
                // enabled and no matching task also creates one. ID 7 with a matching task updates
                // it. ID 7 with checking disabled sends an update and then the removal below. ID 0
                // with checking disabled neither creates nor updates, so only the removal is sent.
                if ((request.EmailInboxMonitorData.ID == 0 || (!exists)) && (request.EmailInboxMonitorData.CheckEnabled))
                  {
                    local_schedulerWS.CreateMonitoringTaskJSON(create_request);
                  }
                else if (request.EmailInboxMonitorData.ID > 0)
                  {
                    local_schedulerWS.UpdateMonitoringTaskJSON(update_request);
                  }
                
                
                // Disabling checking removes the task. The task is identified by the monitor's ID
                // in Options[0], not by a GUID.
                if (!request.EmailInboxMonitorData.CheckEnabled)
                   {
                    RemoveMonitoringTaskJSONRequest removeTaskRequest = new RemoveMonitoringTaskJSONRequest();
                    removeTaskRequest.UserInfo = ConvertUserInfo(request.UserInfo);
                    removeTaskRequest.Task = new SchedulerWindowsServiceTask();
                    removeTaskRequest.Task.TaskType = enumTaskType.EmailMonitor;
                    removeTaskRequest.Task.GUID = "";
                    removeTaskRequest.Task.Options = new object[1];
                    removeTaskRequest.Task.Options[0] = ID;
                    removeTaskRequest.Task.Schedules = new object[] { };
                    local_schedulerWS.RemoveMonitoringTaskJSON(removeTaskRequest);
                    }

                    // The client is closed only on this normal path; an exception thrown earlier
                    // leaves it open.
                    local_schedulerWS.Close();
            }
            else
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("SchedulerNotRunning"));
            }

            return r;
        }
        /// <summary>
        /// Lists the caller's inbox monitors together with the email mapping types. Each stored
        /// monitor is converted through the data-contract constructor. A null list from NOAL is
        /// returned as an empty array, so clients always get an array.
        /// </summary>
        public EmailInboxMonitorResponse EmailInboxMonitorGetList(EmailInboxMonitorRequest request)
        {
            EmailInboxMonitorResponse r = new EmailInboxMonitorResponse();
            ResultInfo result = new ResultInfo();
            
            NOAL n = new NOAL(request.UserInfo);
            DORLERIA.FortisBlue.EmailInboxMonitor[] emailInboxMonitor = n.EmailInboxMonitorGetList();
            DataContracts.EmailInboxMonitor[] returnArray = null;
            if (emailInboxMonitor != null)
            {
                returnArray = new DataContracts.EmailInboxMonitor[emailInboxMonitor.Length];
                for (int i = 0; i < emailInboxMonitor.Length; i++)
                    returnArray[i] = new DataContracts.EmailInboxMonitor(emailInboxMonitor[i]);
            }
            else
            {
                returnArray = new DataContracts.EmailInboxMonitor[0];
            }
            // Each mapping type is copied field by field, keeping only its ID and Value.
            DORLERIA.FortisBlue.EmailMappingType[] emailMappingTypes = n.EmailInboxMonitorGetMappingTypes();
            r.EmailMappingTypes = new EmailInboxMonitorMappingType[emailMappingTypes.Length];
            for (int i = 0; i < emailMappingTypes.Length; i++)
            {
                r.EmailMappingTypes[i] = new EmailInboxMonitorMappingType();
                r.EmailMappingTypes[i].ID = emailMappingTypes[i].ID;
                r.EmailMappingTypes[i].Value = emailMappingTypes[i].Value;
            }
            
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;
            r.EmailInboxMonitor = returnArray;

            return r;
        }
        /// <summary>
        /// Returns the types a query searches and the prompts to show before running it. Prompts
        /// come from two sources: a generated full-text prompt for each qualifying result type,
        /// followed by the query's own stored prompts.
        /// </summary>
        public QueryGetTypesAndPromptsResponse QueryGetTypesAndPrompts(QueryGetTypesAndPromptsRequest request)
        {
            QueryGetTypesAndPromptsResponse r = new QueryGetTypesAndPromptsResponse();
            ResultInfo result = new ResultInfo();
            ArrayList promptFields = new ArrayList();

            NOAL n = new NOAL(request.UserInfo);

            // Types come from the saved query when QueryId is set. Without a saved query, an ad
            // hoc query is built from TypeIds, with every type placed in DatabaseId. With neither,
            // Types is null.
            if (request.QueryId != Guid.Empty)
                r.Types = n.GetTypesInQuery(request.DatabaseId, request.QueryId);
            else if (request.TypeIds != null && request.TypeIds.Length > 0)
            {
                DORLERIA.FortisBlue.Server.DataContracts.Query dcQuery = new Server.DataContracts.Query();
                DORLERIA.FortisBlue.Server.DataContracts.QueryType[] dcResultTypes = new DORLERIA.FortisBlue.Server.DataContracts.QueryType[request.TypeIds.Length];
                for (int i = 0; i < request.TypeIds.Length; i++)
                {
                    dcResultTypes[i] = new Server.DataContracts.QueryType();
                    dcResultTypes[i].TypeID = request.TypeIds[i];
                    dcResultTypes[i].DatabaseID = request.DatabaseId;
                }
                dcQuery.ResultTypes = dcResultTypes;
                r.Types = n.GetTypesInQuery(request.DatabaseId, dcQuery);
            }
            else
            {
                r.Types = null;
            }

            // The prompt part always loads the query by QueryId, even when the types were taken
            // from TypeIds.
            DORLERIA.FortisBlue.Server.DataContracts.Query query = n.GetQuery(request.DatabaseId, request.QueryId, true);
            foreach (DORLERIA.FortisBlue.Server.DataContracts.QueryType t in query.ResultTypes)
            {
                DORLERIA.FortisBlue.Server.DataContracts.Type type = n.GetType(request.DatabaseId, t.TypeID);
                // A full-text prompt is generated only when the type has the full-text system
                // field and the query's full-text options ask to show a prompt.
                if (type.HasFullTextSystemField && t.FTOptions != null && t.FTOptions.ShowPrompt)
                {
                    QueryPromptFields ftPrompt = new QueryPromptFields();
                    ftPrompt.FullText = true;
                    ftPrompt.TypeID = type.ID;
                    ftPrompt.TypeName = type.Name;
                    // The label is the type name followed by the localized full-text prompt text.
                    // It becomes both the prompt string and the name of the field.
                    ftPrompt.PromptString = string.Format("{0} {1}", ftPrompt.TypeName, ResourceMgr.GetInstance().GetText("FullTextQueryPrompt"));
                    if (t.FTOptions != null && t.FTOptions.SearchText != null)
                    {
                        ftPrompt.PromptResult = t.FTOptions.SearchText;
                    }
                    else
                    {
                        ftPrompt.PromptResult = "";
                    }
                    // A synthetic Character field of size 500 with an empty ID stands for the
                    // full-text search box, since no stored field backs it. It is not required,
                    // not read-only, and has no min/max checks.
                    Field newField = new Field();
                    newField.DataType = "Character";
                    newField.ID = Guid.Empty;
                    newField.Name = ftPrompt.PromptString;
                    newField.Size = 500;
                    newField.FormatMask = "";
                    newField.UseMinMax = false;
                    newField.ReadOnly = false;
                    newField.Required = false;
                    ftPrompt.Field = newField;
                    promptFields.Add(ftPrompt);
                }
            }

            // The query's own prompts are appended after the full-text prompts, so full-text
            // prompts always come first in the result.
            DORLERIA.FortisBlue.Server.DataContracts.QueryPrompts prompts = n.GetQueryPrompts(request.DatabaseId, request.QueryId);
            if (prompts.PromptFields != null)
            {
                QueryPrompts promptsQuery = new QueryPrompts(prompts);
                if (promptsQuery != null && promptsQuery.PromptFields != null && promptsQuery.PromptFields.Length > 0)
                {
                    for (int i = 0; i < promptsQuery.PromptFields.Length; i++)
                    {
                        promptFields.Add(promptsQuery.PromptFields[i]);
                    }
                }
            }
            // An empty prompt list is returned as null, not as an empty array. A non-empty list is
            // wrapped with the request's QueryId and an empty name.
            if (promptFields.Count == 0)
            {
                r.Prompts = null;
            } else
            {
                QueryPrompts resultPrompts = new QueryPrompts();
                resultPrompts.ID = request.QueryId;
                resultPrompts.Name = "";
                resultPrompts.PromptFields = new QueryPromptFields[promptFields.Count];
                for (int i = 0; i < promptFields.Count; i++)
                {
                    resultPrompts.PromptFields[i] = new QueryPromptFields();
                    resultPrompts.PromptFields[i] = (QueryPromptFields)promptFields[i];
                }
                r.Prompts = resultPrompts;
            }
            
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;

            return r;
        }
        /// <summary>
        /// Deletes documents either in one batch or singly. A non-empty DocumentDeleteList sends
        /// all its DocumentIDs in a single call. That call uses the first entry's DatabaseID, and
        /// the other entries' DatabaseIDs are not read.
        /// </summary>
        public DocumentDeleteResponse DocumentDelete(DocumentDeleteRequest request)
        {
            DocumentDeleteResponse r = new DocumentDeleteResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);

            if (request.DocumentDeleteList != null && request.DocumentDeleteList.Length > 0)
            {
                Guid[] docIDs = new Guid[request.DocumentDeleteList.Length];
                Guid databaseID = request.DocumentDeleteList[0].DatabaseID;
                for (int i = 0; i < request.DocumentDeleteList.Length; i++)
                    docIDs[i] = request.DocumentDeleteList[i].DocumentID;

                n.DeleteDocuments(databaseID, docIDs);
            }
            else
            {
                // With no list, the single VersionID is deleted from request.DatabaseID.
                Guid[] docIDs = new Guid[1];
                docIDs[0] = request.VersionID;
                n.DeleteDocuments(request.DatabaseID, docIDs);
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;

            return r;
        }
        /// <summary>
        /// Purges one document version through NOAL; the response holds only the result and the
        /// caller's info.
        /// </summary>
        public DocumentPurgeResponse DocumentPurge(DocumentPurgeRequest request)
        {
            DocumentPurgeResponse r = new DocumentPurgeResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);

            n.PurgeDocument(request.DatabaseID,request.VersionID);
                
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;

            return r;
        }
        /// <summary>
        /// Purges documents across the whole database named by DatabaseID in a single NOAL call.
        /// </summary>
        public DatabasePurgeDocumentsResponse DatabasePurgeDocuments(DatabasePurgeDocumentsRequest request)
        {
            DatabasePurgeDocumentsResponse r = new DatabasePurgeDocumentsResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);

            n.PurgeDocumentsInDatabase(request.DatabaseID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;

            return r;
        }
        /// <summary>
        /// Asks NOAL to full-text index one document version; NOAL's result is not inspected.
        /// </summary>
        public DocumentFullTextIndexResponse DocumentFullTextIndex(DocumentFullTextIndexRequest request)
        {
            DocumentFullTextIndexResponse r = new DocumentFullTextIndexResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);

            n.FullTextIndexDocument(request.DatabaseID, request.VersionID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;

            return r;
        }
        /// <summary>
        /// Returns the text NOAL reads from a rectangle, given as left, top, right and bottom, on
        /// page PageNum of the document version. The destination database, type and field are
        /// passed through unchanged.
        /// </summary>
        public DocumentOCRZoneResponse DocumentOCRZone(DocumentOCRZoneRequest request)
        {
            DocumentOCRZoneResponse r = new DocumentOCRZoneResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);

            r.ZoneText = n.DocumentOCRZone(request.DatabaseID, request.VersionID,
                request.Left, request.Top, request.Right, request.Bottom,
                request.PageNum, request.DestinationDatabaseID, request.DestinationTypeID, request.FieldID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            r.UserInfo = new UserInfo();
            r.UserInfo = request.UserInfo;
            r.UserInfo.AuthenticationToken = n.Token;
            r.UserInfo.Password = "";
            r.ResultInfo = result;

            return r;
        }
    }
}
