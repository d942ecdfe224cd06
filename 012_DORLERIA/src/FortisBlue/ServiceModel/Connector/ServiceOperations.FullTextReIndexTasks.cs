/*
 * Serves the full-text reindex task operations: running a reindex, and creating, reading, listing,
 * updating and deleting reindex task definitions. Each public operation follows the same sequence.
 * It builds an NOAL from the request's UserInfo and makes one call on it. It then fills a fixed
 * success ResultInfo and returns the request's UserInfo with the NOAL token set and the password
 * blanked. The private converter turns an incoming client FullTextIndexInfo, including its
 * schedule and triggers, into the server contract used by create and update. Reads go the other
 * way through the client contract's constructor. No exception handling appears here, so a failing
 * call propagates out of the operation.
 */
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Util;


namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// Implementation of Service Methods
    /// </summary>
    public partial class ServiceOperations
    {
        #region private methods
        /// <summary>
        /// Copies every scalar field, then rebuilds TaskSchedule only when one is supplied;
        /// otherwise the output schedule is left unassigned. requestInfo itself is dereferenced
        /// without a check, so a null argument throws NullReferenceException.
        /// </summary>
        private Server.DataContracts.FullTextIndexInfo convertToOALFTIndexTask(FullTextIndexInfo requestInfo)
        {
            Server.DataContracts.FullTextIndexInfo outInfo = new Server.DataContracts.FullTextIndexInfo();
            outInfo.FullTextIndexName = requestInfo.FullTextIndexName;
            outInfo.DeleteExistingIndex = requestInfo.DeleteExistingIndex;
            outInfo.DoIncrementalCrawl = requestInfo.DoIncrementalCrawl;
            outInfo.DateLastRun = requestInfo.DateLastRun;
            outInfo.DatabaseID = requestInfo.DatabaseID;
            outInfo.TypeID = requestInfo.TypeID;
            outInfo.TaskID = requestInfo.TaskID;
            outInfo.TimeStamp = requestInfo.TimeStamp;

            if (requestInfo.TaskSchedule != null)
            {
                outInfo.TaskSchedule = new Server.DataContracts.TaskSchedule();
                outInfo.TaskSchedule.Name = requestInfo.TaskSchedule.Name;
                outInfo.TaskSchedule.TaskID = requestInfo.TaskSchedule.TaskID;
                outInfo.TaskSchedule.Enabled = requestInfo.TaskSchedule.Enabled;
                outInfo.TaskSchedule.NextRunTime = requestInfo.TaskSchedule.NextRunTime;
                outInfo.TaskSchedule.LastRunTime = requestInfo.TaskSchedule.LastRunTime;
                outInfo.TaskSchedule.Status = requestInfo.TaskSchedule.Status;
                outInfo.TaskSchedule.Action = requestInfo.TaskSchedule.Action;

                // Triggers are optional even when a schedule exists. When present, each trigger is
                // rebuilt at the same index, so trigger order is preserved.
                if (requestInfo.TaskSchedule.Triggers != null)
                {
                    outInfo.TaskSchedule.Triggers = new Server.DataContracts.TaskTrigger[requestInfo.TaskSchedule.Triggers.Length];

                    int i = 0;
                    foreach (var taskTrigger in requestInfo.TaskSchedule.Triggers)
                    {
                        outInfo.TaskSchedule.Triggers[i] = new Server.DataContracts.TaskTrigger();
                        outInfo.TaskSchedule.Triggers[i].Summary = taskTrigger.Summary;
                        outInfo.TaskSchedule.Triggers[i].StartBoundary = taskTrigger.StartBoundary;
                        outInfo.TaskSchedule.Triggers[i].EndBoundary = taskTrigger.EndBoundary;
                        outInfo.TaskSchedule.Triggers[i].Interval = taskTrigger.Interval;
                        outInfo.TaskSchedule.Triggers[i].Duration = taskTrigger.Duration;
                        // DaysOfWeek converts by numeric value between the two enum types, so
                        // their values must line up.
                        outInfo.TaskSchedule.Triggers[i].DaysOfWeek = (Server.DataContracts.enDaysOfTheWeek)taskTrigger.DaysOfWeek;
                        outInfo.TaskSchedule.Triggers[i].DayOfMonth = taskTrigger.DayOfMonth;
                        outInfo.TaskSchedule.Triggers[i].TriggerType = taskTrigger.TriggerType;

                        i++;
                    }
                }
            }

            return outInfo;
        }
        #endregion

        /// <summary>
        /// Run a Full-Text Reindexing Task
        /// </summary>
        public FTReIndexTaskRunResponse FullTextReIndex(FTReIndexTaskRunRequest request)
        {
            // Success is reported only after the NOAL call returns. An exception from that call
            // leaves the method before the ResultInfo is filled.
            var response = new FTReIndexTaskRunResponse();
            ResultInfo resInfo = new ResultInfo();

            // Every operation in this class part creates its own NOAL from the request credentials
            // with the same null and false arguments. Its Token is read after the call, so the
            // response carries the token as it stands once the work is done.
            NOAL oal = new NOAL(request.UserInfo, null, false);
            oal.FTReIndex(request.IndexTaskID);

            // ResultCode "0" with "Success" detail and message is the fixed outcome written by
            // every operation here.
            resInfo.ResultCode = "0";
            resInfo.ResultDetail = "Success";
            resInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = ""; // never would like to show the password. 
            response.ResultInfo = resInfo;

            return response;
        }

        public FTReIndexTaskCreateResponse FTReIndexTaskCreate(FTReIndexTaskCreateRequest request)
        {
            var response = new FTReIndexTaskCreateResponse();
            ResultInfo resInfo = new ResultInfo();
            
            NOAL oal = new NOAL(request.UserInfo, null, false);

            // convert to Server.DataContracts
            var oalObj = convertToOALFTIndexTask(request.IndexTaskInfo);

            // This is new record, clear GUID
            oalObj.TaskID = System.Guid.Empty;
            // TaskID was reset to Guid.Empty just above. The update path instead forwards the
            // client's TaskID unchanged.
            oal.CreateFullTextIndexTask(oalObj);

            resInfo.ResultCode = "0";
            resInfo.ResultDetail = "Success";
            resInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = ""; // never would like to show the password. 
            response.ResultInfo = resInfo;

            return response;
        }

        public FTReIndexTaskDeleteResponse FTReIndexTaskDelete(FTReIndexTaskDeleteRequest request)
        {
            var response = new FTReIndexTaskDeleteResponse();
            ResultInfo resInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            // Deletion is requested by TaskID alone; no task contents are sent.
            oal.DeleteFullTextIndexTask(request.TaskID);

            resInfo.ResultCode = "0";
            resInfo.ResultDetail = "Success";
            resInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = ""; // never would like to show the password. 
            response.ResultInfo = resInfo;

            return response;
        }

        public FTReIndexTaskGetResponse FTReIndexTaskGet(FTReIndexTaskGetRequest request)
        {
            var response = new FTReIndexTaskGetResponse();
            ResultInfo resInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            // The server record from GetFullTextIndexTask is turned back into the client contract
            // through the FullTextIndexInfo constructor, the reverse direction of
            // convertToOALFTIndexTask.
            response.IndexTaskInfo = new FullTextIndexInfo(oal.GetFullTextIndexTask(request.TaskID));

            resInfo.ResultCode = "0";
            resInfo.ResultDetail = "Success";
            resInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = ""; // never would like to show the password. 
            response.ResultInfo = resInfo;

            return response;
        }

        public FTReIndexTaskGetListResponse FTReIndexTaskGetList(FTReIndexTaskGetListRequest request)
        {
            var response = new FTReIndexTaskGetListResponse();
            ResultInfo resInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            // new System.Guid() equals Guid.Empty, so the list is requested by DatabaseID with an
            // empty second identifier.
            var oalObj = oal.GetFullTextIndexTasks(request.DatabaseID, new System.Guid());

            // The result array matches the server list's length and order: three server tasks
            // become client entries 0 to 2. An empty list yields an empty array, while a null
            // return would throw on Length.
            var dataObj = new FullTextIndexInfo[oalObj.Length];
            for (int i = 0; i < oalObj.Length; i++)
            {
                var data = new FullTextIndexInfo(oalObj[i]);
                dataObj[i] = data;
            }

            resInfo.ResultCode = "0";
            resInfo.ResultDetail = "Success";
            resInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = ""; // never would like to show the password. 
            response.IndexTaskInfo = dataObj;
            response.ResultInfo = resInfo;

            return response;
        }

        public FTReIndexTaskUpdateResponse FTReIndexTaskUpdate(FTReIndexTaskUpdateRequest request)
        {
            var response = new FTReIndexTaskUpdateResponse();
            ResultInfo resInfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            // Update converts and forwards the client object in one step, with TaskID kept exactly
            // as the client sent it.
            oal.UpdateFullTextIndexTask(convertToOALFTIndexTask(request.IndexTaskInfo));

            resInfo.ResultCode = "0";
            resInfo.ResultDetail = "Success";
            resInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = ""; // never would like to show the password. 
            response.ResultInfo = resInfo;

            return response;
        }
    }
}
