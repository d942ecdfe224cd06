/*
 * Provides the scheduling and run-history endpoints of the web service. Each public method creates
 * a ResultInfo before its try block, runs the admin authentication check, and then either works
 * with local Settings, the file system and SMTP, or forwards a request to a workflow proxy call
 * and maps its reply back. Exceptions are caught in each method, logged through DebugOut in four
 * lines, and returned as ResultCode "-5" with the exception message and stack trace. Saving,
 * deleting and retention of run history all take mutexMarshalRunHistoryLog and release it in
 * finally, so these three run one at a time; retention calls the delete endpoint while it still
 * holds the mutex. Run-history times travel as tick-count strings and become display text only
 * when read back, and the email endpoint checks a log path against the stored record before
 * attaching it.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Activation;
using System.Collections.Generic;
using System.Collections;

using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.Server.ResourceMgr;

using System.Diagnostics;

namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {
        #region Web Service Client Code
        /// <summary>
        /// takes the browse queryfield rule string that contains * & * and * | * and parses it into an array of BrowseQueryFieldRule
        /// </summary>
        /// <param name="strRules"></param>
        /// <returns></returns>
        BrowseQueryFieldRule[] getBrowseQueryFieldRuleArrayFromString(string strRules)
        {
            // Null or empty input gives an empty array rather than null, so callers can loop over
            // the result without a check.
            if (string.IsNullOrEmpty(strRules))
            {
                return new BrowseQueryFieldRule[0];
            }

            // Entries are separated by the three-character token *&* and fields within an entry by
            // *|*. StringSplitOptions.None keeps empty fields, so positions stay fixed. For
            // example "Name*|*=*|*Bob*|*AND*|*7*&*Age*|*>*|*30*|**|*8" gives two rules, and the
            // second has an empty QContinue.
            string[] entries = strRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
            BrowseQueryFieldRule[] retValue = new BrowseQueryFieldRule[entries.Length];
            for (int i = 0; i <= entries.Length - 1; i++)
            {
                // Fields are read by position: field, operator, value, continue, field id. Each
                // entry needs at least five parts so that values[4] exists, and any parts past the
                // fifth are ignored.
                string[] values = entries[i].Split(new string[] { "*|*" }, StringSplitOptions.None);

                retValue[i] = new BrowseQueryFieldRule();
                retValue[i].QField = values[0];
                retValue[i].QOperator = values[1];
                retValue[i].QValue = values[2];
                retValue[i].QContinue = values[3];
                retValue[i].QFieldID = values[4];
            }
            return retValue;
        }

        /// <summary>
        /// Returns true when the two prompt strings differ in pair count or in the first element of
        /// any pair at the same position. The second element of each pair is never compared. For
        /// example "A*|*1*&amp;*B*|*2" against "A*|*9*&amp;*B*|*5" counts as unchanged, while the
        /// reordered "B*|*2*&amp;*A*|*1" counts as changed.
        /// </summary>
        bool IsChangedQueryPromptValues(string strStepExecuteQueryPromptValues, string strStepQueryPromptValues)
        {
            string[][] QuerypromptExecuteStepArray = getQueryPromptsArrayFromString(strStepExecuteQueryPromptValues);
            string[][] QuerypromptStepArray = getQueryPromptsArrayFromString(strStepQueryPromptValues);

            // A different pair count decides the result at once. It also keeps the index loop
            // below within the bounds of both arrays.
            if (QuerypromptExecuteStepArray.Length != QuerypromptStepArray.Length)
            {
                return true;
            }

            for (int i = 0; i < QuerypromptStepArray.Length; i++)
            {
                // The comparison uses string ==, so it is ordinal and case-sensitive.
                if (QuerypromptStepArray[i][0] != QuerypromptExecuteStepArray[i][0])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// takes the query prompts browse string that contains * & * and * | * and parses it into an array of string pairs
        /// </summary>
        /// <param name="strQueryPrompts"></param>
        /// <returns></returns>
        string[][] getQueryPromptsArrayFromString(string strQueryPrompts)
        {
            // Uses the same empty-input rule and delimiters as the rule parser above, but each
            // entry becomes a two-element array.
            if (string.IsNullOrEmpty(strQueryPrompts))
            {
                return new string[0][];
            }

            string[] entries = strQueryPrompts.Split(new string[] { "*&*" }, StringSplitOptions.None);
            string[][] retValue = new string[entries.Length][];
            for (int i = 0; i <= entries.Length - 1; i++)
            {
                retValue[i] = new string[2];
                // Each entry must contain at least one *|* so that values[1] exists. Anything
                // after the second part is dropped, so "City*|*Paris*|*x" gives {"City","Paris"}.
                string[] values = entries[i].Split(new string[] { "*|*" }, StringSplitOptions.None);

                retValue[i][0] = values[0];
                retValue[i][1] = values[1];
            }
            return retValue;
        }
        #endregion
        /// <summary>
        /// Invalidates a Scheduled Step from the database
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WebflowDeleteScheduledStepJSONResponse WebflowDeleteScheduledStepJSON(WebflowDeleteScheduledStepJSONRequest request)
        {
            // The result info is created before the try, so the catch block always has an object
            // to write into.
            WebflowDeleteScheduledStepJSONResponse retValue = new WebflowDeleteScheduledStepJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                // The third argument is true here, while the run-history endpoints pass false.
                // When the check fails, its own result info becomes the response.
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, true))
                {
                    Settings settings = new Settings();
                    // DeleteScheduledStep reports success as a bool. Only a true result is audited
                    // and reported as code "0".
                    if (settings.DeleteScheduledStep(request.Name))
                    {
                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledStepDelete, request.Name, request.UserInfo);
                        retValue.ResultInfo.ResultCode = "0";
                        retValue.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        retValue.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                        // The step is removed from the scheduled processes only after the delete
                        // succeeded and the response was filled. If this call throws, the catch
                        // overwrites the success code with "-5".
                        RemoveScheduledStepFromScheduledProcesses(request.Name);
                    }
                    else
                    {
                        // Code "50" marks a delete that returned false without throwing, which
                        // keeps it apart from the "-5" used for exceptions.
                        retValue.ResultInfo.ResultCode = "50";
                        retValue.ResultInfo.ResultDetail = "Error deleting selected scheduledStep.  Please check error logs for details.";
                        retValue.ResultInfo.ResultMessage = "Error Deleting";
                    }
                }
                else
                {
                    // A failed authentication skips the delete and returns the authentication
                    // result unchanged.
                    retValue.ResultInfo = AuthResultInfo;
                }

            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                // The exception is logged as message, source, stack trace and a separator line
                // under the "Webflow" category. The same message and stack trace are returned to
                // the caller.
                err.LogError("WebflowDeleteScheduledStepJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                // "-5" is the general exception code that every endpoint in this class uses.
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            return retValue;
        }

        /// <summary>
        /// This method retrieves a complete list of schedule run history records based on search criteria provided
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WebflowGetAllScheduledRunHistorysJSONResponse WebflowGetAllScheduledRunHistorysJSON(WebflowGetAllScheduledRunHistorysJSONRequest request)
        {
            WebflowGetAllScheduledRunHistorysJSONResponse retValue = new WebflowGetAllScheduledRunHistorysJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                // This read passes false as the third argument. Everything below maps the workflow
                // proxy's reply.
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, false))
                {
                    // Holds the converted entries until they are copied into the typed array
                    // below.
                    ArrayList RunHistoryList = new ArrayList();

                    //WORKFLOW PROXY CALL
                    DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetRequest proxyRequest = new DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetRequest()
                    {
                        UserInfo = request.UserInfo,
                        Filter = request.Filter,
                        StartRow = request.StartRow,
                        PageSize = request.PageSize,
                        SortField = request.SortField
                    };

                    //WORKFLOW PROXY OBJECTS Do Not Adjust Date Based on request.UserInfo.ClientTimeZoneOffset.  DotNET will handle that and adjust automatically.
                    if (proxyRequest.Filter.StartDateTimeStart != null && proxyRequest.Filter.StartDateTimeStart.Length > 0)
                    {
                        // Each non-empty date bound is replaced with the tick count of the parsed
                        // date, written as a decimal string, because the proxy filter compares
                        // times in ticks. Null or empty bounds are left as they are and do not
                        // restrict the query.
                        proxyRequest.Filter.StartDateTimeStart = JSDateStringToDotNetDateTime(proxyRequest.Filter.StartDateTimeStart).Ticks.ToString();
                    }
                    if (proxyRequest.Filter.StartDateTimeEnd != null && proxyRequest.Filter.StartDateTimeEnd.Length > 0)
                    {
                        proxyRequest.Filter.StartDateTimeEnd = JSDateStringToDotNetDateTime(proxyRequest.Filter.StartDateTimeEnd).Ticks.ToString();
                    }
                    if (proxyRequest.Filter.FinishDateTimeStart != null && proxyRequest.Filter.FinishDateTimeStart.Length > 0)
                    {
                        proxyRequest.Filter.FinishDateTimeStart = JSDateStringToDotNetDateTime(proxyRequest.Filter.FinishDateTimeStart).Ticks.ToString();
                    }
                    if (proxyRequest.Filter.FinishDateTimeEnd != null && proxyRequest.Filter.FinishDateTimeEnd.Length > 0)
                    {
                        proxyRequest.Filter.FinishDateTimeEnd = JSDateStringToDotNetDateTime(proxyRequest.Filter.FinishDateTimeEnd).Ticks.ToString();
                    }

                    //EXECUTE PROXY CALL
                    DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetResponse ProxyResult = WorkflowRunHistoryGetJSONProxy(proxyRequest);

                    //SET RESULT INFORMATION 
                    retValue.ResultInfo = ProxyResult.ResultInfo;

                    //IF SUCCESS GET DETAIL AND MAP INTO OBJECT TEMPLATE
                    if (retValue.ResultInfo.ResultCode == "0")
                    {
                        //Get list of objects and format them
                        foreach (DORLERIA.FortisBlue.DataContracts.WorkflowRunEntry proxyKeyEntry in ProxyResult.History)
                        {
                            // ConvertToScheduleRunHistory turns each entry's GUIDs into strings
                            // and copies the other fields. A null entry would become a null item
                            // in the list.
                            RunHistoryList.Add(ConvertToScheduleRunHistory(proxyKeyEntry));
                        }

                        // The typed array has exactly one slot per converted entry, in the order
                        // the proxy returned them.
                        retValue.RunHistory = new ScheduledRunHistory[RunHistoryList.Count];
                        for (int i = 0; i <= RunHistoryList.Count - 1; i++)
                        {
                            // The viewable fields below are written onto the same item object that
                            // was stored in the array.
                            ScheduledRunHistory item = (ScheduledRunHistory)RunHistoryList[i];

                            // Do Not Adjust Date Based on request.UserInfo.ClientTimeZoneOffset.  DotNET will handle that and adjust automatically.
                            retValue.RunHistory[i] = item;

                            // strVerboseLogFile must not be null here. An empty path marks the
                            // entry as having no verbose log.
                            if (item.strVerboseLogFile.Length > 0)
                                retValue.RunHistory[i].strViewableHasVerboseLog = "True";
                            else
                                retValue.RunHistory[i].strViewableHasVerboseLog = "False";

                            // Start and finish times are tick-count strings, and an empty string
                            // or "0" means the time is not set and gives empty display text. A set
                            // value is parsed with long.Parse and shown as short date plus long
                            // time in the server's current culture.
                            if (item.strStartDateTime.Length > 0 && item.strStartDateTime != "0")
                            {
                                DateTime tempDate = new DateTime(long.Parse(item.strStartDateTime));
                                retValue.RunHistory[i].strViewableStartDateTime = tempDate.ToShortDateString() + " " + tempDate.ToLongTimeString();
                            }
                            else
                            {
                                retValue.RunHistory[i].strViewableStartDateTime = "";
                            }

                            // Uses the same rule as the start time: an empty string or "0" gives
                            // empty text, and any other value must parse as a tick count.
                            if (item.strFinishDateTime.Length > 0 && item.strFinishDateTime != "0")
                            {
                                DateTime tempDate = new DateTime(long.Parse(item.strFinishDateTime));
                                retValue.RunHistory[i].strViewableFinishDateTime = tempDate.ToShortDateString() + " " + tempDate.ToLongTimeString();
                            }
                            else
                            {
                                retValue.RunHistory[i].strViewableFinishDateTime = "";
                            }

                            if (item.strStartDateTime.Length > 0 && item.strStartDateTime != "0" && item.strFinishDateTime.Length > 0 && item.strFinishDateTime != "0")
                            {
                                // Elapsed time is the finish ticks minus the start ticks, computed
                                // only when both times are set. For example, a difference of
                                // 937840000000 ticks is 1 day, 2 hours, 3 minutes and 4 seconds,
                                // and prints "01.02:03:04". PadLeft only adds zeros, so 123 days
                                // prints as "123.".
                                TimeSpan tempSpan = TimeSpan.FromTicks(long.Parse(item.strFinishDateTime) - long.Parse(item.strStartDateTime));
                                retValue.RunHistory[i].strViewableElapsedTime = tempSpan.Days.ToString().PadLeft(2, '0') + "." + tempSpan.Hours.ToString().PadLeft(2, '0') + ":" + tempSpan.Minutes.ToString().PadLeft(2, '0') + ":" + tempSpan.Seconds.ToString().PadLeft(2, '0');
                            }
                            else
                            {
                                retValue.RunHistory[i].strViewableElapsedTime = "";
                            }
                        }
                        // Count is taken from the proxy response as it was returned, not from the
                        // array length.
                        retValue.Count = ProxyResult.Count;
                    }
                }
                else
                {
                    // When authentication fails, RunHistory and Count stay unset.
                    retValue.ResultInfo = AuthResultInfo;
                }

            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                err.LogError("WebflowGetAllScheduledRunHistorysJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            return retValue;
        }

        /// <summary>
        /// Maps a workflow run entry into the service's run-history shape. Both GUIDs are formatted
        /// with Guid.ToString in its default lowercase, hyphenated form, and the times and log path
        /// are copied unchanged. The viewable fields are left for the caller to fill, and a null
        /// entry returns null.
        /// </summary>
        private ScheduledRunHistory ConvertToScheduleRunHistory(DORLERIA.FortisBlue.DataContracts.WorkflowRunEntry entry)
        {
            if (entry == null)
                return null;

            return new ScheduledRunHistory()
            {
                strGUID = entry.GUID.ToString(),
                strProcessName = entry.ProcessName,
                strMSMQName = entry.MSMQName,
                strRunType = entry.RunType,
                strManualRunUserName = entry.ManualRunUserName,
                strScheduleName = entry.ScheduleName,
                strScheduleGUID = entry.ScheduleGUID.ToString(),
                strStartDateTime = entry.StartDateTime,
                strFinishDateTime = entry.FinishDateTime,
                strVerboseLogFile = entry.VerboseLogFile
            };
        }

        /// <summary>
        /// Confirms that the run and log path named in an email request match a stored record. It
        /// fetches the history for the request's process name and returns true only if some entry
        /// has the same GUID and a non-empty verbose log path equal to the requested one, both
        /// compared without regard to case.
        /// </summary>
        private bool IsStoredRunHistoryLog(WebflowEmailScheduledRunHistoryJSONRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetResponse proxyResult = WorkflowRunHistoryGetJSONProxy(new DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetRequest()
            {
                UserInfo = request.UserInfo,
                Filter = new DORLERIA.FortisBlue.DataContracts.WorkflowSearchFilter() { ProcessName = request.RunHistory.strProcessName },
                StartRow = 0,
                PageSize = 0,
                SortField = ""
            });
            // A non-zero result code or a null History list returns false, so the foreach below
            // never runs over a missing list.
            if (proxyResult.ResultInfo.ResultCode != "0" || proxyResult.History == null)
                return false;
            foreach (DORLERIA.FortisBlue.DataContracts.WorkflowRunEntry entry in proxyResult.History)
            {
                // GUIDs are compared as strings, so the request's strGUID must use the same
                // hyphenated form that Guid.ToString produces; only letter case may differ.
                if (string.Equals(entry.GUID.ToString(), request.RunHistory.strGUID, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(entry.VerboseLogFile) && string.Equals(entry.VerboseLogFile, request.RunHistory.strVerboseLogFile, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }



        /// <summary> 
        /// This will update a scheduled run history record based on the GUID 
        /// or if the action is "New" it will create a new record.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WebflowSaveScheduledRunHistoryJSONResponse WebflowSaveScheduledRunHistoryJSON(WebflowSaveScheduledRunHistoryJSONRequest request)
        {
            // Creates a run-history record for Action "New" or updates one for "Modify", always
            // through the workflow proxy, while holding the run-history mutex.
            WebflowSaveScheduledRunHistoryJSONResponse retValue = new WebflowSaveScheduledRunHistoryJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                // The mutex is taken first and released in finally, so saves, deletes and
                // retention runs never overlap. The authentication check also runs under the lock.
                mutexMarshalRunHistoryLog.WaitOne();
                // Because success is preset, an action other than New or Modify returns "0"
                // without any proxy call.
                retValue.ResultInfo.ResultCode = "0";
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, false))
                {
                    // new Guid() is Guid.Empty, and that is the value GUID reports back when
                    // neither action matched.
                    Guid tempGuid = new Guid();

                    //Only update if actions are New or Modify since there is NO delete for scheduled results. Scheduled results are deleted from workflow via a process scheduled run history retension policy.
                    if (request.Action == "New" || request.Action == "Modify")
                    {
                        //------------------------------------------------------------------
                        //WORKFLOW PROXY CALL TO ADD VALUES
                        //------------------------------------------------------------------
                        if (request.Action == "Modify")
                        {
                            // request.GUID must parse as a Guid. A malformed or null value throws,
                            // and the catch turns it into "-5".
                            tempGuid = new Guid(request.GUID);
                            //Prepare request packet for workflow proxy
                            DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryUpdateRequest proxyEntryUpdateRequest = new DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryUpdateRequest();
                            proxyEntryUpdateRequest.UserInfo = request.UserInfo;

                            proxyEntryUpdateRequest.Entry = new DORLERIA.FortisBlue.DataContracts.WorkflowRunEntry();
                            proxyEntryUpdateRequest.Entry.GUID = tempGuid;
                            proxyEntryUpdateRequest.Entry.ProcessName = request.ProcessName;
                            proxyEntryUpdateRequest.Entry.MSMQName = request.MSMQName;
                            proxyEntryUpdateRequest.Entry.RunType = request.RunType;
                            proxyEntryUpdateRequest.Entry.ManualRunUserName = request.ManualRunUserName;
                            proxyEntryUpdateRequest.Entry.ScheduleName = request.ScheduleName;
                            // A null or empty schedule GUID is stored as Guid.Empty. Any other
                            // value must parse as a Guid.
                            proxyEntryUpdateRequest.Entry.ScheduleGUID = string.IsNullOrEmpty(request.ScheduleGUID) ? Guid.Empty : new Guid(request.ScheduleGUID);
                            proxyEntryUpdateRequest.Entry.StartDateTime = request.StartDateTime;
                            proxyEntryUpdateRequest.Entry.FinishDateTime = request.FinishDateTime;
                            proxyEntryUpdateRequest.Entry.VerboseLogFile = request.VerboseLogFile;

                            // PROXY CALL
                            DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryUpdateResponse proxyEntryUpdateResponse = WorkflowRunHistoryEntryUpdateJSONProxy(proxyEntryUpdateRequest);

                            //RESPONSE
                            retValue.ResultInfo = proxyEntryUpdateResponse.ResultInfo;
                        }
                        else
                        {
                            // A new entry gets a freshly generated GUID here. That value is
                            // returned in GUID so the caller can later send a Modify for the same
                            // record.
                            tempGuid = Guid.NewGuid();

                            //Prepare request packet for workflow proxy
                            DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryCreateRequest proxyEntryCreateRequest = new DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryCreateRequest();
                            proxyEntryCreateRequest.UserInfo = request.UserInfo;

                            proxyEntryCreateRequest.NewEntry = new DORLERIA.FortisBlue.DataContracts.WorkflowRunEntry();
                            proxyEntryCreateRequest.NewEntry.GUID = tempGuid;
                            proxyEntryCreateRequest.NewEntry.ProcessName = request.ProcessName;
                            proxyEntryCreateRequest.NewEntry.MSMQName = request.MSMQName;
                            proxyEntryCreateRequest.NewEntry.RunType = request.RunType;
                            proxyEntryCreateRequest.NewEntry.ManualRunUserName = request.ManualRunUserName;
                            proxyEntryCreateRequest.NewEntry.ScheduleName = request.ScheduleName;
                            // Uses the same empty-to-Guid.Empty rule for the schedule GUID as the
                            // update branch.
                            proxyEntryCreateRequest.NewEntry.ScheduleGUID = string.IsNullOrEmpty(request.ScheduleGUID) ? Guid.Empty : new Guid(request.ScheduleGUID);
                            proxyEntryCreateRequest.NewEntry.StartDateTime = request.StartDateTime;
                            proxyEntryCreateRequest.NewEntry.FinishDateTime = request.FinishDateTime;
                            proxyEntryCreateRequest.NewEntry.VerboseLogFile = request.VerboseLogFile;

                            // PROXY CALL
                            DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryCreateResponse proxyEntryCreateResponse = WorkflowRunHistoryEntryCreateJSONProxy(proxyEntryCreateRequest);

                            //RESPONSE
                            retValue.ResultInfo = proxyEntryCreateResponse.ResultInfo;
                        }
                    }

                    // GUID is set even when the proxy reported an error, so callers must check
                    // ResultInfo before relying on it.
                    retValue.GUID = tempGuid.ToString();
                }
                else
                {
                    // A failed authentication leaves GUID unset and returns the authentication
                    // result.
                    retValue.ResultInfo = AuthResultInfo;
                }
            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                err.LogError("WebflowSaveScheduledRunHistoryJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            finally
            {
                // The mutex is released on every path that entered the try, including failed
                // authentication and exceptions.
                mutexMarshalRunHistoryLog.ReleaseMutex();
            }
            return retValue;
        }

        /// <summary>
        /// Emails the details of one run-history record using the SMTP settings from the general
        /// settings. The body is HTML built from the request's RunHistory fields, and the verbose
        /// log is attached only when requested and verified. A missing SMTP server, To or From
        /// returns "-5" with its own message and sends nothing.
        /// </summary>
        public WebflowEmailScheduledRunHistoryJSONResponse WebflowEmailScheduledRunHistoryJSON(WebflowEmailScheduledRunHistoryJSONRequest request)
        {
            WebflowEmailScheduledRunHistoryJSONResponse retValue = new WebflowEmailScheduledRunHistoryJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            // Success is preset, so only the failure branches below change the code.
            retValue.ResultInfo.ResultCode = "0";

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, false))
                {
                    //get general settings
                    Settings settings = new Settings();
                    // The SMTP server, SSL flag and credentials all come from these general
                    // settings, read fresh on every call.
                    GeneralSettings generalSettings = settings.GetGeneral();

                    //create mail object
                    char[] delimiters = new char[] { ';' };
                    System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
                    System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();

                    //Create client if general settings exist
                    if (!string.IsNullOrEmpty(generalSettings.strSMTPServer))
                    {
                        client = new System.Net.Mail.SmtpClient();

                        // A server value of the form host:port, such as "server:2525", sets Host
                        // to "server" and Port to 2525. Without a colon the client's default port
                        // is kept. The port part must be numeric, or Convert.ToInt32 throws into
                        // the outer catch.
                        if (generalSettings.strSMTPServer.Contains(":"))
                        {
                            string[] serveraddr = generalSettings.strSMTPServer.Split(':');
                            client.Host = serveraddr[0];
                            client.Port = Convert.ToInt32(serveraddr[1]);
                        }
                        else
                        {
                            client.Host = generalSettings.strSMTPServer;
                        }
                        // strSMTPUseSSL must be text that Convert.ToBoolean accepts, such as
                        // "True" or "false". A null string gives false.
                        client.EnableSsl = Convert.ToBoolean(generalSettings.strSMTPUseSSL);
                        client.Credentials = new System.Net.NetworkCredential(generalSettings.strSMTPUser, generalSettings.strSMTPPassword);

                        //create to 
                        if (request.To.Length > 0)
                        {
                            // Recipients are split on ';', and every space is removed from each
                            // one before it becomes a MailAddress. A list with spaces after the
                            // semicolons therefore still adds one recipient per entry.
                            string[] arrTos = request.To.Split(delimiters);
                            for (int i = 0; i <= arrTos.Length - 1; i++)
                            {
                                message.To.Add(new System.Net.Mail.MailAddress(arrTos[i].Replace(" ", "")));
                            }

                            //create from 
                            if (request.From.Length > 0)
                            {
                                // The From address is used as given, without the space stripping
                                // applied to recipients.
                                message.From = new System.Net.Mail.MailAddress(request.From);

                                //add attachment
                                if (Convert.ToBoolean(request.AttachLog) && File.Exists(request.RunHistory.strVerboseLogFile) && IsStoredRunHistoryLog(request))
                                {
                                    // The attachment is added only when AttachLog converts to
                                    // true, the file exists on this server, and
                                    // IsStoredRunHistoryLog finds the same path on the stored
                                    // record. Because && stops early, the proxy lookup runs only
                                    // after the cheaper checks pass.
                                    message.Attachments.Add(new System.Net.Mail.Attachment(request.RunHistory.strVerboseLogFile));
                                }

                                //add subject and message
                                message.Subject = "Run History - " + request.RunHistory.strGUID;
                                // The body below is HTML, so the record's values are placed
                                // between FONT and BR tags.
                                message.IsBodyHtml = true;

                                //determine how to handle scheduled runs.
                                string tempScheduleName = request.RunHistory.strScheduleName;
                                string tempScheduleGUID = request.RunHistory.strScheduleGUID;
                                // These local copies hold the text shown in the body. The
                                // placeholders below replace only the displayed text, and
                                // request.RunHistory stays as it was sent.
                                string tempRunHistManualRunUserName = request.RunHistory.strManualRunUserName;
                                string tempVerboseLogFile = request.RunHistory.strVerboseLogFile;
                                //this run was run Manually by a Webflow User
                                if (request.RunHistory.strRunType.ToLower() == "manual")
                                {
                                    // The run type is compared in lowercase. A manual run shows
                                    // placeholders for the schedule name and ID, and any other run
                                    // type shows a placeholder for the user name.
                                    tempScheduleName = "*Manual Run*";
                                    tempScheduleGUID = "*Manual Run*";
                                }
                                else
                                {
                                    tempRunHistManualRunUserName = "*Scheduled Run*";
                                }

                                //determine Log file info
                                if (tempVerboseLogFile.Length == 0)
                                {
                                    // An empty log path shows a note that logging was off. A path
                                    // that no longer exists shows a different note followed by the
                                    // path.
                                    tempVerboseLogFile = "*Log file not enabled for run*";
                                }
                                else
                                {
                                    // This existence check runs on the server, so the path is
                                    // looked up in the service's own file system.
                                    if (!File.Exists(tempVerboseLogFile))
                                    {
                                        tempVerboseLogFile = "*Log file not found.  The file may have been deleted or moved.* Missing file path: " + tempVerboseLogFile;
                                    }
                                }

                                // Start and finish times go in as the raw strings from RunHistory,
                                // not reformatted, while the elapsed time uses the viewable text
                                // the caller sent.
                                message.Body = "<FONT color=#C00000 size=5><BR>Run History Details</FONT><BR><BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Run History ID:&nbsp;</FONT>" + request.RunHistory.strGUID + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Process Name:&nbsp;</FONT>" + request.RunHistory.strProcessName + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Microsoft Message Queue Name:&nbsp;</FONT>" + request.RunHistory.strMSMQName + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Run Type:&nbsp;</FONT>" + request.RunHistory.strRunType + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Manual Run User Name:&nbsp;</FONT>" + tempRunHistManualRunUserName + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Schedule Name:&nbsp;</FONT>" + tempScheduleName + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Schedule ID:&nbsp;</FONT>" + tempScheduleGUID + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Start Date Time:&nbsp;</FONT>" + request.RunHistory.strStartDateTime + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Finish Date Time:&nbsp;</FONT>" + request.RunHistory.strFinishDateTime + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Elapsed Processing Time:&nbsp;</FONT>" + request.RunHistory.strViewableElapsedTime + "<BR>" +
                                              "<FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Remote Log File Path:&nbsp;</FONT>" + tempVerboseLogFile;

                                //send email
                                try
                                {
                                    // A send failure is caught here and returned as "-5" with its
                                    // message. It does not go through the logging in the outer
                                    // catch.
                                    client.Send(message);
                                }
                                catch (Exception Ex)
                                {
                                    retValue.ResultInfo.ResultCode = "-5";
                                    retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                                    retValue.ResultInfo.ResultMessage = Ex.Message;
                                }
                            }
                            else
                            {
                                // This branch is reached only when To was non-empty. A request
                                // missing both addresses therefore reports the To error from the
                                // branch below.
                                retValue.ResultInfo.ResultCode = "-5";
                                retValue.ResultInfo.ResultDetail = "You must enter a From address to send an email.";
                                retValue.ResultInfo.ResultMessage = "Missing From Address";
                            }
                        }
                        else
                        {
                            retValue.ResultInfo.ResultCode = "-5";
                            retValue.ResultInfo.ResultDetail = "You must enter a To address to send an email.";
                            retValue.ResultInfo.ResultMessage = "Missing To Address";
                        }
                    }
                    else
                    {
                        // Without a configured SMTP server no mail is sent. Both texts come from
                        // the resource manager.
                        retValue.ResultInfo.ResultCode = "-5";
                        retValue.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServMustConfig");
                        retValue.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSMTPServNotConfig");
                    }
                }
                else
                {
                    // A failed authentication returns the authentication result and sends nothing.
                    retValue.ResultInfo = AuthResultInfo;
                }
            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                err.LogError("WebflowEmailScheduledRunHistoryJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            return retValue;
        }

        /// <summary> 
        /// This will delete the run history records and their log files passed in
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WebflowDeleteScheduledRunHistoryJSONResponse WebflowDeleteScheduledRunHistoryJSON(WebflowDeleteScheduledRunHistoryJSONRequest request)
        {
            // Deletes the given log files from disk and then the given run-history records through
            // the workflow proxy, while holding the run-history mutex.
            WebflowDeleteScheduledRunHistoryJSONResponse retValue = new WebflowDeleteScheduledRunHistoryJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                // Saving and retention use the same mutex. When retention calls this method, its
                // thread already owns the mutex; a Mutex lets its owner wait on it again, and each
                // ReleaseMutex undoes one wait.
                mutexMarshalRunHistoryLog.WaitOne();

                retValue.ResultInfo.ResultCode = "0";
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, false))
                {
                    // The log folder from DebugOut is normalized with Path.GetFullPath, so it can
                    // be compared by prefix with each normalized file path.
                    string strLogPath = Path.GetFullPath(new DebugOut().GetLogPath());
                    // RunHistoryLogs and RunHistoryGUIDS are separate arrays: files are deleted
                    // from the first and records from the second, and nothing links them by index.
                    for (int i = 0; i < request.RunHistoryLogs.Length; i++)
                    {
                        // Null or empty paths are skipped, which lets retention pass entries that
                        // had no verbose log.
                        if (!string.IsNullOrEmpty(request.RunHistoryLogs[i]))
                        {
                            // A file is deleted only if it exists and its full path begins with
                            // the log folder path, compared without regard to case. Files outside
                            // that folder are left in place and raise no error.
                            if (File.Exists(request.RunHistoryLogs[i]) && Path.GetFullPath(request.RunHistoryLogs[i]).StartsWith(strLogPath, StringComparison.OrdinalIgnoreCase))
                            {
                                File.Delete(request.RunHistoryLogs[i]);
                            }
                        }
                    }

                    //------------------------------------------------------------------
                    //WORKFLOW PROXY CALL TO DELETE VALUES
                    //------------------------------------------------------------------
                    //Prepare request packet for workflow proxy
                    DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryDeleteRequest proxyEntryDeleteRequest = new DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryDeleteRequest();
                    proxyEntryDeleteRequest.UserInfo = request.UserInfo;
                    // Records are deleted through the proxy after the files, even if some files
                    // were skipped. If File.Delete throws, the method stops before this call and
                    // returns "-5".
                    proxyEntryDeleteRequest.RunHistoryGUIDS = request.RunHistoryGUIDS;

                    // PROXY CALL
                    DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryDeleteResponse proxyEntryDeleteResponse = WorkflowRunHistoryEntryDeleteJSONProxy(proxyEntryDeleteRequest);

                    //RESPONSE
                    retValue.ResultInfo = proxyEntryDeleteResponse.ResultInfo;
                }
                else
                {
                    // A failed authentication deletes neither files nor records.
                    retValue.ResultInfo = AuthResultInfo;
                }
            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                err.LogError("WebflowDeleteScheduledRunHistoryJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            finally
            {
                mutexMarshalRunHistoryLog.ReleaseMutex();
            }
            return retValue;
        }

        /// <summary> 
        /// This will delete the run history records of each scheduled process that are older than the process's log retention days.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WebflowScheduledRunHistoryRetentionJSONResponse WebflowScheduledRunHistoryRetentionJSON(WebflowScheduledRunHistoryRetentionJSONRequest request)
        {
            // Deletes, for every scheduled process, the run history older than that process's
            // retention period, process by process.
            WebflowScheduledRunHistoryRetentionJSONResponse retValue = new WebflowScheduledRunHistoryRetentionJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                // Holding the mutex for the whole pass keeps saves and manual deletes out until
                // every process has been handled.
                mutexMarshalRunHistoryLog.WaitOne();

                // The code stays "0" unless an exception occurs. The results of the individual
                // delete calls below are not examined.
                retValue.ResultInfo.ResultCode = "0";
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, false))
                {
                    // ------------------------------------------------
                    // get all scheduled processes from process settings
                    // ------------------------------------------------
                    Settings settings = new Settings();
                    // Only processes returned by GetAllScheduledProcesses are swept, each with its
                    // own retention setting.
                    ArrayList arrProcesses = settings.GetAllScheduledProcesses();

                    for (int i = 0; i <= arrProcesses.Count - 1; i++)
                    {
                        ScheduledProcessSettings proc = (ScheduledProcessSettings)arrProcesses[i];
                        //WORKFLOW PROXY CALL

                        // build the request
                        DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetRequest proxyRequest = new DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetRequest()
                        {
                            UserInfo = request.UserInfo,
                            Filter = new DORLERIA.FortisBlue.DataContracts.WorkflowSearchFilter()
                            {
                                ProcessName = proc.strName, // Provide process name
                                StartDateTimeStart = new DateTime().Ticks.ToString(),  // set results time from the beginning of time
                                StartDateTimeEnd = DateTime.Now.AddDays(-Convert.ToDouble(proc.strLogRetentionDays)).Ticks.ToString(), // set results time to process retention days
                            },
                            StartRow = 0,
                            PageSize = 0,
                            SortField = ""
                        };



                        // EXECUTE PROXY CALL
                        DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetResponse ProxyResult = WorkflowRunHistoryGetJSONProxy(proxyRequest);

                        // GATHER DETAIL AND RETENTION INFORMATION
                        if (ProxyResult.History.Length > 0)
                        {
                            // gather up GUIDs of expired history items and their logs
                            List<Guid> arrDeleteGuids = new List<Guid>();
                            // Each expired entry adds its GUID and its log path, which may be
                            // empty; the delete method skips empty paths.
                            List<string> arrHistoryLogs = new List<string>();
                            foreach (DORLERIA.FortisBlue.DataContracts.WorkflowRunEntry runHist in ProxyResult.History)
                            {
                                arrDeleteGuids.Add(runHist.GUID);
                                arrHistoryLogs.Add(runHist.VerboseLogFile);
                            }

                            // send all GUIDS of history items and logs that should be deleted
                            WebflowDeleteScheduledRunHistoryJSONRequest DeleteProxyRequest = new WebflowDeleteScheduledRunHistoryJSONRequest()
                            {
                                UserInfo = request.UserInfo,
                                RunHistoryGUIDS = arrDeleteGuids.ToArray(),
                                RunHistoryLogs = arrHistoryLogs.ToArray()
                            };
                            // The delete endpoint is called directly, so it checks authentication
                            // again and takes the same mutex again on this thread. Its returned
                            // result is discarded.
                            WebflowDeleteScheduledRunHistoryJSON(DeleteProxyRequest);
                        }
                    }
                }
                else
                {
                    // A failed authentication skips the sweep and returns the authentication
                    // result.
                    retValue.ResultInfo = AuthResultInfo;
                }
            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                err.LogError("WebflowScheduledRunHistoryRetentionJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            finally
            {
                mutexMarshalRunHistoryLog.ReleaseMutex();
            }
            return retValue;
        }

        /// <summary>
        /// Lists server folders for a folder picker. An empty Folder returns the drive names, and
        /// any other folder returns its subfolder names plus the file names matching Filter.
        /// </summary>
        public WebflowGetServerFoldersJSONResponse WebflowGetServerFoldersJSON(WebflowGetServerFoldersJSONRequest request)
        {
            WebflowGetServerFoldersJSONResponse retValue = new WebflowGetServerFoldersJSONResponse();
            retValue.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo AuthResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            // A single counter is shared by all the loops below.
            int i = 0;

            try
            {
                // Passes true as the third argument, as the scheduled-step delete does.
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref AuthResultInfo, true))
                {
                    // An empty Folder lists drives instead of folders, and Files stays unset in
                    // that case.
                    if (request.Folder.Length == 0)
                    {
                        List<string> drives = new List<string>();
                        string[] arrTemp = Directory.GetLogicalDrives();
                        for (i = 0; i < arrTemp.Length; i++)
                        {
                            if (Directory.Exists(arrTemp[i]))
                            {
                                // Each drive that Directory.Exists confirms is cut at its last
                                // backslash, so "C:\" becomes "C:".
                                drives.Add(arrTemp[i].Substring(0, arrTemp[i].LastIndexOf("\\")));
                            }
                        }

                        retValue.Folders = drives.ToArray();
                    }
                    else
                    {
                        if (Directory.Exists(request.Folder))
                        {

                            if (request.Folder.EndsWith(":"))
                            {
                                // A bare drive such as "C:" gets a trailing backslash, so the
                                // listing is of the drive root rather than of the current
                                // directory on that drive.
                                request.Folder = request.Folder + "\\";
                            }

                            List<string> dirs = new List<string>();
                            string[] arrTemp = Directory.GetDirectories(request.Folder);
                            for (i = 0; i < arrTemp.Length; i++)
                            {
                                // Full paths are cut to their last segment, and folders whose
                                // names start with "$" are left out.
                                arrTemp[i] = arrTemp[i].Substring(arrTemp[i].LastIndexOf("\\") + 1);
                                if (!arrTemp[i].StartsWith("$"))
                                {
                                    dirs.Add(arrTemp[i]);
                                }
                            }

                            retValue.Folders = dirs.ToArray();
                            // request.Filter is the search pattern for Directory.GetFiles, for
                            // example "*.xml". File names are cut to their last segment as well.
                            retValue.Files = Directory.GetFiles(request.Folder, request.Filter);
                            for (i = 0; i < retValue.Files.Length; i++)
                            {
                                retValue.Files[i] = retValue.Files[i].Substring(retValue.Files[i].LastIndexOf("\\") + 1);
                            }

                        }
                        else
                        {
                            // A missing folder is reported by throwing, so it goes through the
                            // catch and returns "-5" with the formatted resource text as the
                            // message.
                            throw new Exception(string.Format(rsMgr.GetText("WebflowSvcFolderDNE"), request.Folder));
                        }
                    }

                    // Success is set only after the listing has finished without throwing.
                    retValue.ResultInfo.ResultCode = "0";
                    retValue.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    retValue.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    retValue.ResultInfo = AuthResultInfo;
                }
            }
            catch (Exception Ex)
            {
                DebugOut err = new DebugOut();
                err.LogError("WebflowGetServerFoldersJSON - WebflowService.cs - Error Caught:" + Ex.Message, "Webflow");
                err.LogError(" " + Ex.Source, "Webflow");
                err.LogError(" " + Ex.StackTrace, "Webflow");
                err.LogError("---------------------------------------------------------------------", "Webflow");
                retValue.ResultInfo.ResultCode = "-5";
                retValue.ResultInfo.ResultDetail = Ex.StackTrace;
                retValue.ResultInfo.ResultMessage = Ex.Message;
            }
            return retValue;
        }
    }
}
