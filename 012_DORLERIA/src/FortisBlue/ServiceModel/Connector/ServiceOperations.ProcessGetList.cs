using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// All service and document related operations performed by Service Model Connectors
    /// are declared within this class.  The methods defined in this class should invoke
    /// the essential OAL methods to execute the operations requested in the service method.
    /// The OAL invocation should occur within a retry context such that IOException errors
    /// are processed correctly by the system.  Temporary network and intermittent failures
    /// should not result in lost operations.
    /// </summary>
    public partial class ServiceOperations
    {
        #region Process Service Operations
        /// <summary>
        /// The ProcessGetList operation will enable a caller to retrieve the list of processes 
        /// that are known by the system.  Processes may be used to populate drop down informmation
        /// or as in input for other requests.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object contains any filtering
        /// parameters that will be used to fill the request.  The client app typically does not
        /// know what processes are known in the system.</param>
        /// <returns>The <paramref name="Process"/>es that are sent back to the client will
        /// contain the identified Processes.  Only processes that the user running this function
        /// has permissions to view will be returned.</returns>
        public ProcessGetListResponse ProcessGetList(ProcessGetListRequest request)
        {
            // Converts each OAL process to the contract type one for one, keeping the order the
            // OAL returns.
            ProcessGetListResponse response = new ProcessGetListResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);
            // Any limiting to processes the user may see happens inside the OAL call, because no
            // filtering is done here.
            DORLERIA.FortisBlue.Server.DataContracts.Process[] tProcesses = nDocument.GetProcessList(request.DatabaseId);
            DataContracts.Process[] processes = new DataContracts.Process[tProcesses.Length];
            // The output array has the same length as the OAL array, so index i matches in both.
            for (int i = 0; i < tProcesses.Length; i++)
            {
                DataContracts.Process temp = new DataContracts.Process(tProcesses[i]);
                processes[i] = temp;

            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Processes = processes;

            return response;
        }
        #endregion //Process Service Operations
    }
}
