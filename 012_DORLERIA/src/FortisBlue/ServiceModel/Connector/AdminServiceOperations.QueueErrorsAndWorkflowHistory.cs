/*
 * Exposes admin operations for queue errors, workflow run history, workflow audit events, reserved
 * licenses, scheduler tasks and a migration map file, mostly as thin wrappers over NOAL calls.
 * Nearly every operation builds a new NOAL from the request's UserInfo, makes one call, and
 * returns a response with ResultCode "0", the caller's UserInfo carrying oal.Token as its
 * AuthenticationToken, and an empty Password. None of these methods catches exceptions, so an
 * exception thrown by NOAL, Enum.Parse or file I/O leaves the method without building a response.
 * The scheduler operation instead checks a fixed AuthGUID string and builds a task per enabled
 * email inbox monitor. The two migration map methods share one disk file whose folder comes from
 * GetDocuwareMigrationPath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Runtime.Serialization.Json;

using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService;

using DORLERIA.Fortis;

using ResultInfo = DORLERIA.FortisBlue.DataContracts.ResultInfo;
using UserInfo = DORLERIA.FortisBlue.DataContracts.UserInfo;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class AdminServiceOperations
    {
        /// <summary>
        /// To get the Queue Errors
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public QueueErrorGetListResponse QueueErrorGetList(QueueErrorGetListRequest request)
        {
            QueueErrorGetListResponse response = new QueueErrorGetListResponse();
            ResultInfo resultInfo = new ResultInfo();

            // A fresh NOAL is built per call from the caller's UserInfo; its Token property is
            // read later to refresh the token returned to the caller.
            NOAL oal = new NOAL(request.UserInfo);
            Server.DataContracts.QueueErrorInfo[] queueErrors = oal.GetQueueErrors();
            // The output array has the same length and order as the server result, so an empty
            // server list gives an empty array rather than null.
            DataContracts.QueueErrorInfo[] queueErrorInfo = new DataContracts.QueueErrorInfo[queueErrors.Length];
            for (int i = 0; i < queueErrors.Length; i++)
            {
                // Each server-side QueueErrorInfo is converted into the DataContracts type through
                // that type's constructor.
                DataContracts.QueueErrorInfo info = new DataContracts.QueueErrorInfo(queueErrors[i]);
                queueErrorInfo[i] = info;
            }


            // Reaching this point means no exception occurred, so success is reported
            // unconditionally; ResultCode "0" is success and "1" is the login failure code used by
            // GetInitialTaskListToMonitor.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            // This assignment replaces the UserInfo created on the previous line, so the response
            // carries the request's UserInfo with the token refreshed from oal and the password
            // blanked so it is not sent back.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.QueueErrorInfos = queueErrorInfo;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// To delete the Queue Error
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public QueueErrorDeleteResponse QueueErrorDelete(QueueErrorDeleteRequest request)
        {
            QueueErrorDeleteResponse response = new QueueErrorDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            // Only the single error named by QueueErrorID is removed; QueueErrorDeleteAll handles
            // the whole queue.
            oal.DeleteError(request.QueueErrorID);
            
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// To retry the Queue Error
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public QueueErrorRetryResponse QueueErrorRetry(QueueErrorRetryRequest request)
        {
            QueueErrorRetryResponse response = new QueueErrorRetryResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            // Retries only the error named by QueueErrorID; QueueErrorRetryAll covers every queued
            // error.
            oal.RetryError(request.QueueErrorID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// To delete all Queue Errors
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public QueueErrorDeleteAllResponse QueueErrorDeleteAll(QueueErrorDeleteAllRequest request)
        {
            QueueErrorDeleteAllResponse response = new QueueErrorDeleteAllResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            oal.DeleteErrorAll();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// To retry all the Queue Errors
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public QueueErrorRetryAllResponse QueueErrorRetryAll(QueueErrorRetryAllRequest request)
        {
            QueueErrorRetryAllResponse response = new QueueErrorRetryAllResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            oal.RetryErrorAll();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// To create a WorkflowRunHistoryEntry
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreate(WorkflowRunHistoryEntryCreateRequest request)
        {
            WorkflowRunHistoryEntryCreateResponse response = new WorkflowRunHistoryEntryCreateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            // The new entry is passed to NOAL as received; this method neither inspects nor
            // returns it.
            oal.CreateWorkflowRunHistoryEntry(request.NewEntry);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// To update a WorkflowRunHistoryEntry
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdate(WorkflowRunHistoryEntryUpdateRequest request)
        {
            WorkflowRunHistoryEntryUpdateResponse response = new WorkflowRunHistoryEntryUpdateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            // The whole Entry object goes to NOAL for the update; nothing in the response echoes
            // it back.
            oal.UpdateWorkflowRunHistoryEntry(request.Entry);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

       /// <summary>
       /// To get the WorkflowRunHistory
       /// </summary>
       /// <param name="request"></param>
       /// <returns></returns>
        public WorkflowRunHistoryGetResponse WorkflowRunHistoryGet(WorkflowRunHistoryGetRequest request)
        {
            WorkflowRunHistoryGetResponse response = new WorkflowRunHistoryGetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);

            // count receives the total reported by NOAL through the out parameter, separate from
            // the rows in History.
            int count = 0;
            
            // Filter, StartRow, PageSize and SortField are passed straight through, so paging is
            // done by NOAL; response.Count lets the client work out how many pages exist.
            response.History = oal.GetWorkflowRunHistory(request.Filter, request.StartRow, request.PageSize, request.SortField, out count);;
            response.Count = count;

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        public WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDelete(WorkflowRunHistoryEntryDeleteRequest request)
        {
            WorkflowRunHistoryEntryDeleteResponse response = new WorkflowRunHistoryEntryDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            // All GUIDs in RunHistoryGUIDS are handed to NOAL in one call rather than deleted one
            // by one.
            oal.DeleteWorkflowRunHistoryEntry(request.RunHistoryGUIDS);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        public WorkflowAuditEventCreateResponse WorkflowAuditEventCreate(WorkflowAuditEventCreateRequest request)
        {
            WorkflowAuditEventCreateResponse response = new WorkflowAuditEventCreateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);
            // The request's event type is mapped to the server AuditEvent enum by name, so both
            // enums must share member names; a name missing from the server enum makes Enum.Parse
            // throw ArgumentException.
            Server.DataContracts.AuditEvent eventType = (Server.DataContracts.AuditEvent)Enum.Parse(typeof(Server.DataContracts.AuditEvent), request.EventType.ToString());
            // The attribute names, values and previous values arrays are passed as given; this
            // method neither checks their lengths nor pairs them up.
            oal.AuditWorkflowEvent(eventType, request.ObjectName, request.AttributeNames, request.AttributeValues,
                                   request.AttributePreviousValues, request.DocumentID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        #region Scheduler Service
        public GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(GetInitialTaskListToMonitorJSONGenericRequest request)
        {
            GetInitialTaskListToMonitorJSONGenericResponse response = new GetInitialTaskListToMonitorJSONGenericResponse();
            response.ResultInfo = new FBSchedulerService.ResultInfo();
            // Tasks starts as an empty array, so a rejected caller receives an empty list instead
            // of null.
            response.Tasks = new SchedulerWindowsServiceTask[0];

            // Success is preset and only overwritten in the else branch when the AuthGUID check
            // fails.
            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = "Success";
            response.ResultInfo.ResultMessage = "Success";

            // The caller is admitted only when AuthGUID equals this exact string; no UserInfo or
            // token is involved in this operation.
            if (request.AuthGUID == "Scheduler:YOUR-SCHEDULER-AUTH-GUID")
            {
                ArrayList taskList = new ArrayList();
                
                // This NOAL is built from a boolean rather than from a UserInfo, because there is
                // no user session on this path.
                NOAL oal = new NOAL(true);

                // email monitor
                EmailInboxMonitor[] emailInboxMonitorList = oal.EmailInboxMonitorGetList();

                // A null monitor list is skipped, leaving taskList empty and Tasks an empty array.
                if (emailInboxMonitorList != null)
                {
                    for (int i = 0; i < emailInboxMonitorList.Length; ++i)
                    {
                        oal.EmailInboxMonitorGet(emailInboxMonitorList[i].ID);

                        // The full monitor record is fetched by the ID from the summary list and
                        // wrapped in EmailInboxMonitorData to read its name, schedules and enabled
                        // flag.
                        EmailInboxMonitorData emailInboxMonitor = new EmailInboxMonitorData(oal.EmailInboxMonitorGet(emailInboxMonitorList[i].ID));
                        SchedulerWindowsServiceTask task = new SchedulerWindowsServiceTask();

                        task.TaskType = enumTaskType.EmailMonitor;
                        // A new GUID is generated on every call, so the same monitor gets a
                        // different task GUID each time the list is requested.
                        task.GUID = Guid.NewGuid().ToString();
                        task.Name = emailInboxMonitor.Name;
                        task.Description = emailInboxMonitor.Description;
                        // Options holds exactly one element, the monitor's ID.
                        task.Options = new object[1];
                        task.Options[0] = emailInboxMonitor.ID;
                        // Schedules gets one slot per schedule ID, copied in order into an object
                        // array.
                        task.Schedules = new object[emailInboxMonitor.ScheduleIDs.Length];
                        for (int js = 0; js < emailInboxMonitor.ScheduleIDs.Length; ++js)
                        {
                            task.Schedules[js] = emailInboxMonitor.ScheduleIDs[js];
                        }

                        // The task is built for every monitor but only added when CheckEnabled is
                        // true; for example, 3 monitors with 2 enabled yield 2 tasks.
                        if (emailInboxMonitor.CheckEnabled)
                        {
                            taskList.Add(task);
                        }

                    }
                }


                // The ArrayList is copied into a typed array of the same length, keeping the order
                // in which enabled monitors were found.
                response.Tasks = new SchedulerWindowsServiceTask[taskList.Count];
                for (int k = 0; k <= taskList.Count - 1; ++k)
                {
                    response.Tasks[k] = (SchedulerWindowsServiceTask)taskList[k];
                }

            }

            else
            {
                // Code "1" with the login-failure text is the only non-success result here; Tasks
                // remains the empty array set earlier.
                response.ResultInfo.ResultCode = "1";
                response.ResultInfo.ResultDetail = "The username or password is wrong or session expired. Please log in again.";
                response.ResultInfo.ResultMessage = "The username or password is wrong or session expired. Please log in again. (Error code: 1).";
            }


            return response;
        }
        #endregion

        /// <summary>
        /// Sets the Reserved License
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReservedLicensesSetResponse ReservedLicensesSet(ReservedLicensesSetRequest request)
        {
            ReservedLicensesSetResponse response = new ReservedLicensesSetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);

            // The reserved license groups are handed to NOAL as received; this method returns
            // nothing about the stored result.
            oal.SetReservedLicenses(request.ReservedLicenseGroups);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Gets the Reserved License
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReservedLicensesGetResponse ReservedLicensesGet(ReservedLicensesGetRequest request)
        {
            ReservedLicensesGetResponse response = new ReservedLicensesGetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);


            // SeatCount comes from the static LicenseManager and does not depend on the NOAL
            // instance or the caller's session.
            response.SeatCount = LicenseManager.GetConcurrentSeats();
            response.ReservedLicenseGroups = oal.GetReservedLicenses();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Sets the DocuWareMigrationMap
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DocuWareMigrationMapSetResponse DocuWareMigrationMapSet(DocuWareMigrationMapSetRequest request)
        {
            DocuWareMigrationMapSetResponse response = new DocuWareMigrationMapSetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);

            // The folder comes from configuration and is an empty string when no
            // RenditionCachePath setting is found or reading configuration fails.
            string currMapFilePath = GetDocuwareMigrationPath();


            // The folder is created on demand so that the first write succeeds on a fresh
            // installation.
            if (!Directory.Exists(currMapFilePath))
            {
                Directory.CreateDirectory(currMapFilePath);
            }

            // The file name is fixed and matches the one DocuWareMigrationMapGet reads, so both
            // methods work on the same file.
            string msddMapFile = Path.Combine(currMapFilePath, "FortisMigrationMap.xml");

            // WriteAllText replaces the whole file, so each call overwrites the previous map.
            File.WriteAllText(msddMapFile, request.DocuWareMigrationMap);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Gets the DocuWareMigrationMap
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DocuWareMigrationMapGetResponse DocuWareMigrationMapGet(DocuWareMigrationMapGetRequest request)
        {
            DocuWareMigrationMapGetResponse response = new DocuWareMigrationMapGetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo);

            // Stays null when there is no map file, and that null is returned as the map.
            string fileContent = null;

            string currMapFilePath = Path.Combine(GetDocuwareMigrationPath(), "FortisMigrationMap.xml");

            // A missing file is not an error: the response still reports success, with a null
            // DocuWareMigrationMap.
            if (File.Exists(currMapFilePath))
            {
                fileContent = File.ReadAllText(currMapFilePath);
            }

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            response.DocuWareMigrationMap = fileContent;
            return response;
        }

        /// <summary>
        /// Builds the migration folder by finding the RenditionCachePath appSetting for the
        /// FortisBlueClient application and appending RenditionCache\DocuwareMigration; for
        /// example, a value of D:\Cache gives D:\Cache\RenditionCache\DocuwareMigration. Any
        /// exception is swallowed and the empty default is returned.
        /// </summary>
        static string GetDocuwareMigrationPath()
        {
            string rstr = "";
            try
            {
                string[] sectionPath = new string[] { "appSettings" };
                // Items are read from the appSettings section under the path "/FortisBlueClient",
                // built from the enum name.
                ArrayList items = ConfigurationManager.GetAllSectionsAndItems(string.Format("/{0}", enumFortisApp.FortisBlueClient.ToString()), sectionPath);

                // Each item is a string array whose second element is compared with the setting
                // key and whose third element is used as its value.
                foreach (string[] item in items)
                {
                    // Only the first item with this key is used, because the loop breaks right
                    // after building the path.
                    if (item[1] == "RenditionCachePath")
                    {
                        rstr = Path.Combine(item[2], "RenditionCache\\DocuwareMigration"); ;
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }

            return rstr;
        }
    }
}
