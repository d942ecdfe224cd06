/*
 * Exposes WCF-style process operations that translate client data contracts into the server
 * contracts aliased SWCS, call a NOAL instance built from the caller's UserInfo, and wrap the
 * outcome in a response. Every operation follows the same path: build the response and a
 * ResultInfo, do the work through NOAL, set the result to "0"/"Success", then return the caller's
 * UserInfo with NOAL's token and a blank password. ProcessCreate, ProcessUpdate, ProcessRunAll,
 * ProcessRun and ProcessRuleRun call ThrowUnsupportedOperationException first, so they end in an
 * OALSafeException. Running goes through RunProcess, which turns exceptions into a "501"
 * ResultInfo instead of rethrowing. The URL helpers read the NOAL host name from the
 * "/FortisBlueClient" appSettings and take the scheme from the current WCF endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DORLERIA;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using SWCS = DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.SharePointFactory;
using System.ServiceModel;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        #region Process

        public ProcessCreateResponse ProcessCreate(ProcessCreateRequest request)
        {
            // This call always throws an OALSafeException carrying the localized
            // "OperationNotSupported" text, so callers receive that fault and no process is
            // created.
            ThrowUnsupportedOperationException();

            ProcessCreateResponse response = new ProcessCreateResponse();
            ResultInfo resultInfo = new ResultInfo();
            // NOAL is constructed from the caller's UserInfo, and its Token is read back at the
            // end so the response carries whatever token NOAL holds after the calls.
            NOAL noal = new NOAL(request.UserInfo);

            SWCS.Process serverProcess = new SWCS.Process();

            // The client's ClosedFolder maps onto the server's Closed property; the other scalar
            // properties copy across under the same names.
            serverProcess.Closed = request.ProcessInfo.ClosedFolder;
            serverProcess.StorageLocation = request.ProcessInfo.StorageLocation;
            serverProcess.StorageLocationIsInherited = request.ProcessInfo.StorageLocationIsInherited;
            serverProcess.SecurityPolicyID = request.ProcessInfo.SecurityPolicyID;
            serverProcess.SecurityPolicyName = request.ProcessInfo.SecurityPolicyName;
            serverProcess.Name = request.ProcessInfo.Name;
            serverProcess.ActiveProcess = request.ProcessInfo.ActiveProcess;
            serverProcess.Description = request.ProcessInfo.Description;
            #region Schedule
            // With a null TaskSchedule the server process keeps its default schedule value;
            // nothing is allocated for it.
            if (request.ProcessInfo.TaskSchedule != null)
            {
                serverProcess.TaskSchedule = new SWCS.TaskSchedule();
                serverProcess.TaskSchedule.Name = request.ProcessInfo.TaskSchedule.Name;
                serverProcess.TaskSchedule.TaskID = request.ProcessInfo.TaskSchedule.TaskID;
                serverProcess.TaskSchedule.Enabled = request.ProcessInfo.TaskSchedule.Enabled;
                serverProcess.TaskSchedule.NextRunTime = request.ProcessInfo.TaskSchedule.NextRunTime;
                serverProcess.TaskSchedule.LastRunTime = request.ProcessInfo.TaskSchedule.LastRunTime;
                serverProcess.TaskSchedule.Status = request.ProcessInfo.TaskSchedule.Status;
                serverProcess.TaskSchedule.Action = request.ProcessInfo.TaskSchedule.Action;

                if (request.ProcessInfo.TaskSchedule.Triggers != null)
                {
                    // The server array has the same length as the client array and x advances once
                    // per element, so trigger order is kept; an empty client array gives a
                    // zero-length server array, and null Triggers leaves the server property
                    // unset.
                    serverProcess.TaskSchedule.Triggers = new SWCS.TaskTrigger[request.ProcessInfo.TaskSchedule.Triggers.Length];
                    int x = 0;
                    foreach (DORLERIA.FortisBlue.DataContracts.TaskTrigger trigger in request.ProcessInfo.TaskSchedule.Triggers)
                    {
                        serverProcess.TaskSchedule.Triggers[x] = new SWCS.TaskTrigger();
                        serverProcess.TaskSchedule.Triggers[x].Summary = trigger.Summary;
                        serverProcess.TaskSchedule.Triggers[x].StartBoundary = trigger.StartBoundary;
                        serverProcess.TaskSchedule.Triggers[x].EndBoundary = trigger.EndBoundary;
                        serverProcess.TaskSchedule.Triggers[x].Interval = trigger.Interval;
                        serverProcess.TaskSchedule.Triggers[x].Duration = trigger.Duration;
                        // An explicit enum cast keeps the underlying integer, so the two
                        // DaysOfWeek enums must agree by numeric value, not by member name.
                        serverProcess.TaskSchedule.Triggers[x].DaysOfWeek = (DORLERIA.FortisBlue.Server.DataContracts.enDaysOfTheWeek)trigger.DaysOfWeek;
                        serverProcess.TaskSchedule.Triggers[x].DayOfMonth = trigger.DayOfMonth;
                        serverProcess.TaskSchedule.Triggers[x].TriggerType = trigger.TriggerType;

                        x++;
                    }
                }
            }
            #endregion Schedule

            // The process is read back by the ID that CreateProcess returns, so the response shows
            // the stored record rather than the request's copy.
            Guid processID = noal.CreateProcess(request.DatabaseID, serverProcess);
            SWCS.Process returnItem = noal.GetProcess(request.DatabaseID, processID);
            DORLERIA.FortisBlue.DataContracts.Process processInfo = new DORLERIA.FortisBlue.DataContracts.Process(returnItem);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            // The new UserInfo is replaced on the next line by the request's, so the response
            // echoes the caller's details with only the token and password changed.
            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            // Blanking Password keeps the caller's password out of the response.
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            response.ProcessInfo = processInfo;
            return response;
        }

        /// <summary>
        /// Like ProcessCreate, this throws the not-supported exception before doing any work.
        /// </summary>
        public ProcessUpdateResponse ProcessUpdate(ProcessUpdateRequest request)
        {
            ThrowUnsupportedOperationException();

            ProcessUpdateResponse response = new ProcessUpdateResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            DORLERIA.FortisBlue.Server.DataContracts.Process serverProcess = new SWCS.Process();

            // Unlike creation, Timestamp and ID are copied here so the server can tell which
            // stored process to update, and Closed is not copied at all.
            serverProcess.Timestamp = request.ProcessInfo.Timestamp;
            serverProcess.StorageLocation = request.ProcessInfo.StorageLocation;
            serverProcess.StorageLocationIsInherited = request.ProcessInfo.StorageLocationIsInherited;
            serverProcess.SecurityPolicyID = request.ProcessInfo.SecurityPolicyID;
            serverProcess.SecurityPolicyName = request.ProcessInfo.SecurityPolicyName;

            serverProcess.ID = request.ProcessInfo.ID;
            serverProcess.Name = request.ProcessInfo.Name;
            serverProcess.Description = request.ProcessInfo.Description;
            serverProcess.ActiveProcess = request.ProcessInfo.ActiveProcess;
            // The schedule and trigger mapping matches ProcessCreate: null schedule or null
            // triggers leave the server fields unset, and order is kept by the shared index x.
            if (request.ProcessInfo.TaskSchedule != null)
            {
                serverProcess.TaskSchedule = new DORLERIA.FortisBlue.Server.DataContracts.TaskSchedule();
                serverProcess.TaskSchedule.Name = request.ProcessInfo.TaskSchedule.Name;
                serverProcess.TaskSchedule.TaskID = request.ProcessInfo.TaskSchedule.TaskID;
                serverProcess.TaskSchedule.Enabled = request.ProcessInfo.TaskSchedule.Enabled;
                serverProcess.TaskSchedule.NextRunTime = request.ProcessInfo.TaskSchedule.NextRunTime;
                serverProcess.TaskSchedule.LastRunTime = request.ProcessInfo.TaskSchedule.LastRunTime;
                serverProcess.TaskSchedule.Status = request.ProcessInfo.TaskSchedule.Status;
                serverProcess.TaskSchedule.Action = request.ProcessInfo.TaskSchedule.Action;

                if (request.ProcessInfo.TaskSchedule.Triggers != null)
                {
                    serverProcess.TaskSchedule.Triggers = new DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger[request.ProcessInfo.TaskSchedule.Triggers.Length];
                    int x = 0;
                    foreach (DORLERIA.FortisBlue.DataContracts.TaskTrigger trigger in request.ProcessInfo.TaskSchedule.Triggers)
                    {
                        serverProcess.TaskSchedule.Triggers[x] = new DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger();
                        serverProcess.TaskSchedule.Triggers[x].Summary = trigger.Summary;
                        serverProcess.TaskSchedule.Triggers[x].StartBoundary = trigger.StartBoundary;
                        serverProcess.TaskSchedule.Triggers[x].EndBoundary = trigger.EndBoundary;
                        serverProcess.TaskSchedule.Triggers[x].Interval = trigger.Interval;
                        serverProcess.TaskSchedule.Triggers[x].Duration = trigger.Duration;
                        // The cast keeps the integer value, so the two DaysOfWeek enums must line
                        // up numerically.
                        serverProcess.TaskSchedule.Triggers[x].DaysOfWeek = (DORLERIA.FortisBlue.Server.DataContracts.enDaysOfTheWeek)trigger.DaysOfWeek;
                        serverProcess.TaskSchedule.Triggers[x].DayOfMonth = trigger.DayOfMonth;
                        serverProcess.TaskSchedule.Triggers[x].TriggerType = trigger.TriggerType;

                        x++;
                    }
                }
            }

            // UpdateProcess returns nothing used here; the record is fetched again by the
            // request's ID to fill ProcessInfo.
            noal.UpdateProcess(request.DatabaseID, serverProcess);
            SWCS.Process returnItem = noal.GetProcess(request.DatabaseID, request.ProcessInfo.ID);
            DORLERIA.FortisBlue.DataContracts.Process processInfo = new DORLERIA.FortisBlue.DataContracts.Process(returnItem);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            response.ProcessInfo = processInfo;
            return response;
        }

        /// <summary>
        /// Deletes by DatabaseID and ProcessID; the response carries only the result and user
        /// details, with no process data.
        /// </summary>
        public ProcessDeleteResponse ProcessDelete(ProcessDeleteRequest request)
        {
            ProcessDeleteResponse response = new ProcessDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);
            // Any exception from DeleteProcess propagates to the caller, so the success result is
            // set only once the delete has returned.
            noal.DeleteProcess(request.DatabaseID, request.ProcessID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Fetches one process by ID and wraps the server object in the client Process contract
        /// through its constructor.
        /// </summary>
        public ProcessGetResponse ProcessGet(ProcessGetRequest request)
        {
            ProcessGetResponse response = new ProcessGetResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            SWCS.Process returnItem = noal.GetProcess(request.DatabaseID, request.ProcessID);
            DORLERIA.FortisBlue.DataContracts.Process process = new DORLERIA.FortisBlue.DataContracts.Process(returnItem);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            response.ProcessInfo = process;
            return response;
        }

        /// <summary>
        /// Returns the queries attached to a process, converted one by one into client Query
        /// contracts.
        /// </summary>
        public ProcessGetQueriesResponse ProcessGetQueries(ProcessGetQueriesRequest request)
        {
            ProcessGetQueriesResponse response = new ProcessGetQueriesResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            SWCS.Query[] returnItem = noal.GetProcessQueries(request.DatabaseID, request.ProcessID);
            List<DORLERIA.FortisBlue.DataContracts.Query> dsQueries = new List<DORLERIA.FortisBlue.DataContracts.Query>();
            // Each server query is wrapped in the same order it arrives, so an empty server array
            // gives an empty Queries array in the response.
            foreach (SWCS.Query siQuery in returnItem)
            {
                Query dsQuery = new Query(siQuery);
                dsQueries.Add(dsQuery);
            }

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            response.Queries = dsQueries.ToArray();

            return response;
        }

        /// <summary>
        /// Throws the not-supported exception first; the loop below would run each active process
        /// in the database in turn.
        /// </summary>
        public ProcessRunAllResponse ProcessRunAll(ProcessRunAllRequest request)
        {
            ThrowUnsupportedOperationException();

            ProcessRunAllResponse response = new ProcessRunAllResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            SWCS.Process[] returnItems = noal.GetProcessList(request.DatabaseID);

            for (int x = 0; x < returnItems.Length; x++)
            {
                // Inactive processes are skipped and add nothing to the combined messages.
                if (returnItems[x].ActiveProcess == true)
                {
                    ResultInfo resultInfoTemp = new ResultInfo();
                    resultInfoTemp = RunProcess(returnItems[x], noal, request.DatabaseID);
                    // Both ResultMessage and ResultDetail gain each run's ResultMessage followed
                    // by Environment.NewLine; a null starting value concatenates as empty, so two
                    // runs give "msgA⏎msgB⏎". ResultCode is never set in this loop.
                    resultInfo.ResultMessage = resultInfo.ResultMessage + resultInfoTemp.ResultMessage + Environment.NewLine;
                    resultInfo.ResultDetail = resultInfo.ResultDetail + resultInfoTemp.ResultMessage + Environment.NewLine;
                }
            }

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Throws the not-supported exception first; the loop below would run the listed processes
        /// until one succeeds.
        /// </summary>
        public ProcessRunResponse ProcessRun(ProcessRunRequest request)
        {
            ThrowUnsupportedOperationException();

            ProcessRunResponse response = new ProcessRunResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // Processing stops at the first success or at the first inactive process, while a
            // failed run moves on to the next ID. For IDs [A fails with 501, B succeeds] the
            // response holds B's result; for [A inactive, B] it holds the warning and B never
            // runs. An empty ProcessIDs list returns the untouched ResultInfo.
            foreach (Guid processID in request.ProcessIDs)
            {
                SWCS.Process server_process = noal.GetProcess(request.DatabaseID, processID);
                if (server_process.ActiveProcess)
                {
                    // resultInfo is replaced by each run's result, so only the last attempted
                    // run's outcome reaches the response.
                    resultInfo = RunProcess(server_process, noal, request.DatabaseID);
                    if (resultInfo.ResultCode == "0" )
                    { 
                        break; 
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    // An inactive process still reports code "0", with the warning carried only in
                    // ResultDetail and ResultMessage.
                    resultInfo.ResultCode = "0";
                    resultInfo.ResultDetail = "Success with Warning. Inactive process cannot be run.";
                    resultInfo.ResultMessage = "Success with Warning";
                    break;
                }
            }

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Throws the not-supported exception first; it would run one process rule with the client
        /// URL and the request's prompt data converted by createServerPrompts.
        /// </summary>
        public ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request)
        {
            ThrowUnsupportedOperationException();

            ProcessRuleRunResponse response = new ProcessRuleRunResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            string url = GetFortisBlueURL();
            noal.RunProcessRule(request.DatabaseID, request.ProcessRuleID, url, createServerPrompts(request.PromptData));

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Runs a single process and logs its status
        /// </summary>
        /// <param name="process"></param>
        /// <param name="noal"></param>
        /// <param name="databaseID"></param>
        /// <returns></returns>
        private ResultInfo RunProcess(SWCS.Process process, NOAL noal, Guid databaseID)
        {
            // The status text is built on both paths and serves as the returned ResultMessage and
            // as the logged information text.
            string m_strStatusForEmail = "";
            ResultInfo resultInfo = new ResultInfo();
            // The code starts as "0" and changes only in the catch block, so a run that returns
            // normally always reports success.
            resultInfo.ResultCode = "0";
            try
            {
                string strFortisBlueURL = GetFortisBlueURL();
                // DateTime.Now is sampled around the NOAL call, so the duration covers only
                // RunProcess and not URL lookup.
                DateTime dtTimeProcessStarted = DateTime.Now;
                noal.RunProcess(databaseID, process.ID, strFortisBlueURL);
                DateTime dtTimeProcessFinished = System.DateTime.Now;
                TimeSpan timeSpan = dtTimeProcessFinished - dtTimeProcessStarted;
                // TimeSpan.Seconds is the seconds component (0 to 59), not total seconds, so a run
                // of 1 minute 15 seconds reads "lasting 15 seconds"; the start time is formatted
                // with the current culture's short time pattern.
                m_strStatusForEmail += "Process Name = " + process.Name + " - This process ran successfully at " + dtTimeProcessStarted.ToShortTimeString() + " lasting " + timeSpan.Seconds.ToString() + " seconds.";

                // Success is logged only for active processes, while the failure path logs
                // unconditionally.
                if (process.ActiveProcess)
                {
                    LogManager.LogInformation(m_strStatusForEmail, databaseID, process.ID, 0);
                }
                resultInfo.ResultDetail = "Execution Successful.";
                resultInfo.ResultMessage = m_strStatusForEmail;
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                m_strStatusForEmail = "Error occurred running the " + process.Name + " process.  Please check error log for details.";
                resultInfo.ResultDetail = "Execution Failed.";
                resultInfo.ResultCode = "501";
                resultInfo.ResultMessage = m_strStatusForEmail;
                LogManager.LogInformation(m_strStatusForEmail, databaseID, process.ID, 0);
            }
            return resultInfo;
        }

        /// <summary>
        /// Returns the value of the "PrivirexNOALWebServiceHostName" appSetting under
        /// "/FortisBlueClient", or "" when it is missing or the lookup throws.
        /// </summary>
        private static string GetFortisBlueHost()
        {
            string hostname = "";
            try
            {
                string[] nestedSections = { "appSettings" };
                System.Collections.ArrayList itemList = DORLERIA.Fortis.ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", nestedSections);
                // Each item is a string array whose index 1 holds the key and index 2 the value;
                // the first matching key wins.
                foreach (string[] strTemp in itemList)
                {
                    if (("PrivirexNOALWebServiceHostName" == strTemp[1]))
                    {
                        hostname = strTemp[2];
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return hostname;
        }

        /// <summary>
        /// Builds "{scheme}://{host}/FortisBlueClient/", starting from "http" and "Invalid Config"
        /// so that a missing setting or a failed lookup still yields a well-formed string.
        /// </summary>
        private static string GetFortisBlueURL()
        {
            string hostname = "Invalid Config";
            string protocol = "http";
            try
            {
                string[] nestedSections = { "appSettings" };
                System.Collections.ArrayList itemList = DORLERIA.Fortis.ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", nestedSections);
                foreach (string[] strTemp in itemList)
                {
                    // The host is looked up before the scheme, so if reading the endpoint throws,
                    // the found host is kept and only the scheme stays "http".
                    if (("PrivirexNOALWebServiceHostName" == strTemp[1]))
                    {
                        hostname = strTemp[2];
                        break;
                    }
                }

                // OperationContext.Current is set only while a WCF operation is being served;
                // outside one, the exception is swallowed and "http" is used.
                OperationContext context = System.ServiceModel.OperationContext.Current;
                System.ServiceModel.EndpointAddress address = context.EndpointDispatcher.EndpointAddress;
                protocol = address.Uri.Scheme;
            }
            catch (Exception)
            {
            }

            string hostURL = string.Format("{0}://{1}/FortisBlueClient/", protocol, hostname);
            hostURL = System.Web.HttpUtility.UrlPathEncode(hostURL);

            return hostURL;
        }

        private static string GetFortisBlueServerURL()
        {
            string hostname = "Invalid Config";
            string protocol = "http";
            try
            {
                string[] nestedSections = { "appSettings" };
                System.Collections.ArrayList itemList = DORLERIA.Fortis.ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", nestedSections);
                foreach (string[] strTemp in itemList)
                {
                    if (("PrivirexNOALWebServiceHostName" == strTemp[1]))
                    {
                        hostname = strTemp[2];
                        break;
                    }
                }

                OperationContext context = System.ServiceModel.OperationContext.Current;
                System.ServiceModel.EndpointAddress address = context.EndpointDispatcher.EndpointAddress;
                protocol = address.Uri.Scheme;
            }
            catch (Exception)
            {
            }

            string hostURL = string.Format("{0}://{1}/", protocol, hostname);
            hostURL = System.Web.HttpUtility.UrlPathEncode(hostURL);

            return hostURL;
        }

        /// <summary>
        /// Always throws an OALSafeException whose message is the localized "OperationNotSupported"
        /// text from the ResourceMgr singleton.
        /// </summary>
        private void ThrowUnsupportedOperationException()
        {
            throw new OALSafeException(ResourceMgr.GetInstance().GetText("OperationNotSupported"));
        }

        #endregion Process

        /// <summary>
        /// Reuses the AuthenticateUserRequest and AuthenticateUserResponse contracts; the reindex
        /// takes no database ID and runs only for an administrator.
        /// </summary>
        public AuthenticateUserResponse ReIndexTables(AuthenticateUserRequest request)
        {
            AuthenticateUserResponse response = new AuthenticateUserResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);
            
            // The admin check comes before ReIndexTables, so a non-administrator gets the
            // localized "NotAdministrator" OALSafeException and nothing is reindexed.
            if (noal.CheckAdmin() == false)
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("NotAdministrator"));
            }
            
            noal.ReIndexTables();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Asks NOAL to rebuild the full-text index for one inbox in one database, and reports
        /// success once the call returns without throwing.
        /// </summary>
        public InboxFTReindexResponse InboxFTReindex(InboxFTReindexRequest request)
        {
            InboxFTReindexResponse response = new InboxFTReindexResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);
            
            noal.FTReindexInbox(request.DatabaseID, request.InboxID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            return response;
        }
    }
}
