/*
 * Serves picklist, inbox and email inbox monitor requests for the service layer. Each operation
 * builds an NOAL from the caller's UserInfo and makes one NOAL call. It wraps any server data
 * contracts it gets back into the types in DataContracts and then builds the response. Every
 * response gets a ResultInfo with code "0" and the caller's UserInfo, carrying NOAL's current
 * token and an emptied password. Nothing here catches exceptions, so any failure in NOAL reaches
 * the caller before the success result is written. The delete operation also needs the scheduler
 * endpoint to be running, and after removing the monitor through NOAL it asks the scheduler
 * service to drop the matching monitoring task.
 */
using System;
using System.Transactions;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService;
using ResultInfo = DORLERIA.FortisBlue.DataContracts.ResultInfo;
using UserInfo = DORLERIA.FortisBlue.DataContracts.UserInfo;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        /// <summary>
        /// Get Picklist Request.
        /// </summary>
        public PickListGetListWithDataRespond PickListGetListWithData(PickListGetListWithDataRequest request)
        {
            // Both branches fill picklistdef one entry per picklist, using defcounter as the next
            // free slot, so the array never holds unfilled entries.
            PickListGetListWithDataRespond response = new PickListGetListWithDataRespond();
            ResultInfo resultInfo = new ResultInfo();
            PicklistDefinition[] picklistdef;
            NOAL noal = new NOAL(request.UserInfo);

            int defcounter = 0;


            // A null PickListIds means every picklist is returned. Otherwise only the listed IDs
            // are returned, in request order. An empty array gives an empty result.
            if (request.PickListIds == null)
            {
                //Get Picklist
                Server.DataContracts.Picklist[] mplis = noal.GetPicklists();
                // The array is sized from the picklist count, and the loop below writes exactly
                // one definition per picklist.
                picklistdef = new PicklistDefinition[mplis.Length];

                foreach (Server.DataContracts.Picklist plis in mplis)
                {
                    Picklist pli = new Picklist(plis);
                    // Items are fetched with a separate NOAL call for each picklist, so N
                    // picklists cost N+1 calls.
                    Server.DataContracts.PicklistItem[] mpititms = noal.GetPicklistItems(pli.ID);
                    //Get Picklist Items
                    PicklistItem[] pitms = new PicklistItem[mpititms.Length];
                    int counter = 0;
                    foreach (Server.DataContracts.PicklistItem pogdet in mpititms)
                    {
                        // counter walks the items in source order, so pitms keeps the order NOAL
                        // returned them in.
                        pitms[counter] = new PicklistItem(pogdet);
                        counter++;
                    }

                    picklistdef[defcounter] = new PicklistDefinition();
                    picklistdef[defcounter].PickList = pli;
                    picklistdef[defcounter].Items = pitms;

                    defcounter++;
                }
            }
            else
            {
                // One slot is made per requested ID, so a duplicate Guid yields a duplicate
                // definition rather than being merged. For example, IDs {A, A} give two entries
                // for A.
                picklistdef = new PicklistDefinition[request.PickListIds.Length];
                foreach (Guid guid in request.PickListIds)
                {
                    Server.DataContracts.PicklistItem[] mpititms;
                    // Unlike the branch above, a single call returns the picklist header and its
                    // items, with the items passed back through the out parameter.
                    Server.DataContracts.Picklist plis = noal.GetPicklistDefinition(guid, out mpititms);
                    Picklist pli = new Picklist(plis);
                    PicklistItem[] pitms = new PicklistItem[mpititms.Length];
                    int counter = 0;
                    foreach (Server.DataContracts.PicklistItem pogdet in mpititms)
                    {
                        pitms[counter] = new PicklistItem(pogdet);
                        counter++;
                    }

                    picklistdef[defcounter] = new PicklistDefinition();
                    picklistdef[defcounter].PickList = pli;
                    picklistdef[defcounter].Items = pitms;

                    defcounter++;
                }            
            }

            // These lines run only after every picklist and item has been converted, because an
            // exception in the loops skips them.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            // The fresh UserInfo is replaced at once by the request's, so the response carries the
            // caller's details plus the token NOAL holds after the call. The password is blanked
            // so it is not echoed back.
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            
            response.PicklistDefinitions = picklistdef;

            return response;
        }

        public InboxGetResponse InboxGet(InboxGetRequest request)
        {
            InboxGetResponse response = new InboxGetResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // The server inbox is wrapped into the contract Inbox without any null check here.
            Server.DataContracts.Inbox minbx = noal.GetInbox(request.InboxID);
            Inbox inbx = new Inbox(minbx);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;

            response.Inbox = inbx;

            return response;
        }

        public InboxesGetListResponse InboxGetList(InboxesGetListRequest request)
        {
            InboxesGetListResponse response = new InboxesGetListResponse();
            ResultInfo resultInfo = new ResultInfo();
            Guid databaseId;
            NOAL noal = new NOAL(request.UserInfo);

            // The database ID comes back through the out parameter together with the inbox list
            // and is passed to the response as is.
            Server.DataContracts.Inbox[] minbx = noal.GetInboxList(out databaseId);
            Inbox[] inbx = null;
            // A null list from NOAL becomes an empty array, so callers always receive an array.
            // For example, a list of three server inboxes gives three wrapped Inbox entries.
            if (minbx != null)
            {
                inbx = new Inbox[minbx.Length];
                for (Int32 inbctr = 0; inbctr < minbx.Length; inbctr++)
                {
                    inbx[inbctr] = new Inbox(minbx[inbctr]);
                }
            }
            else
            {
                inbx = new Inbox[0];
            }

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;

            response.Inboxes = inbx;
            response.DatabaseId = databaseId;

            return response;
        }

        public EmailInboxMonitorExecuteResponse EmailInboxMonitorExecute(EmailInboxMonitorExecuteRequest request)
        {
            EmailInboxMonitorExecuteResponse response = new EmailInboxMonitorExecuteResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // The monitor is run synchronously within this request, and only success is reported;
            // any detail of what it processed is not returned.
            noal.ProcessEmailInboxMonitor(request.ID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;

            return response;
        }
     
        public EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGet(EmailInboxMonitorMailFoldersGetRequest request)
        {
            EmailInboxMonitorMailFoldersGetResponse response = new EmailInboxMonitorMailFoldersGetResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            // The folders from NOAL go straight into the response without conversion.
            response.MailFolders = noal.GetMailFoldersEmailInboxMonitor(request.EmailInboxMonitorData);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;

            return response;
        }

        public EmailInboxMonitorInitResponse EmailInboxMonitorInit(EmailInboxMonitorInitRequest request)
        {
            EmailInboxMonitorInitResponse response = new EmailInboxMonitorInitResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = null;
            Boolean isSystem = false;

            // A request without UserInfo is treated as a system call. NOAL is built in system
            // mode, and isSystem tells InitiateEmailInboxMonitor which mode it runs in.
            if (request.UserInfo == null)
            {
                isSystem = true;
                noal = new NOAL(true);
            }
            else
            {
                isSystem = false;
                noal = new NOAL(request.UserInfo);
            }
            
            noal.InitiateEmailInboxMonitor(request.ID, isSystem);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            // For system calls the response keeps the empty UserInfo, with no token set.
            response.UserInfo = new UserInfo();
            if (request.UserInfo != null)
            {
                response.UserInfo = request.UserInfo;
                response.UserInfo.AuthenticationToken = noal.Token;
                response.UserInfo.Password = String.Empty;
            }
            response.ResultInfo = resultInfo;

            return response;
        }

        public EmailInboxMonitorDataResponse EmailInboxMonitorGet(EmailInboxMonitorDataRequest request)
        {
            EmailInboxMonitorDataResponse response = new EmailInboxMonitorDataResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo);

            DORLERIA.FortisBlue.EmailInboxMonitor emim = noal.EmailInboxMonitorGet(request.ID);
            EmailInboxMonitorData im = null;
            // A missing monitor is not an error: the response reports success with null data. The
            // requested ID is echoed so the caller can still match the reply.
            if (emim != null)
            {
                im = new EmailInboxMonitorData(emim);
            }
            else
            {
                im = null;
            }

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;

            response.EmailInboxMonitorData = im;
            response.ID = request.ID;

            return response;
        }

        public EmailInboxMonitorDeleteResponse EmailInboxMonitorDelete(EmailInboxMonitorDeleteRequest request)
        {
            EmailInboxMonitorDeleteResponse response = new EmailInboxMonitorDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();
            // The scheduler endpoint is checked before anything is deleted. If it is not running,
            // an OALSafeException with the localized "SchedulerNotRunning" text is thrown and the
            // monitor is left untouched.
            if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices"))
            {
                NOAL noal = new NOAL(request.UserInfo);

                // The monitor is deleted through NOAL before the scheduler is contacted. If the
                // scheduler call below throws, the monitor is already gone.
                noal.EmailInboxMonitorDelete(request.ID);

                resultInfo.ResultCode = "0";
                resultInfo.ResultDetail = "Success";
                resultInfo.ResultMessage = "Success";

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.AuthenticationToken = noal.Token;
                response.UserInfo.Password = String.Empty;
                response.ResultInfo = resultInfo;

                // Mono's netTcp channel factory, when it opens, leaves a transaction of its own as the
                // ambient one: the caller's is put back, as the request thread goes on in it.
                Transaction txAmbient = Transaction.Current;
                SchedulerWebServicesClient schedulerClient = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
                try
                {
                    schedulerClient.Open();
                }
                finally
                {
                    // Restoring inside finally puts the caller's transaction back even when Open
                    // throws.
                    Transaction.Current = txAmbient;
                }
                RemoveMonitoringTaskJSONRequest schedulerRequest = new RemoveMonitoringTaskJSONRequest();
                // The service's UserInfo is converted into the scheduler client's own contract
                // type.
                schedulerRequest.UserInfo = ConvertUserInfo(request.UserInfo);
                schedulerRequest.Task = new SchedulerWindowsServiceTask();
                // The scheduler's task is matched by type and by the monitor ID in Options[0]. The
                // GUID is left empty and no schedules are passed.
                schedulerRequest.Task.TaskType = enumTaskType.EmailMonitor;
                schedulerRequest.Task.GUID = String.Empty;
                schedulerRequest.Task.Options = new Object[1];
                schedulerRequest.Task.Options[0] = request.ID;
                schedulerRequest.Task.Schedules = new Object[0];

                schedulerClient.RemoveMonitoringTaskJSON(schedulerRequest);

                schedulerClient.Close();
            }
            else
            {
                throw new Fortis.OALSafeException(ResourceMgr.GetInstance().GetText("SchedulerNotRunning"));
            }

            return response;
        }

    }
}
