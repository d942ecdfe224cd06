using System.Runtime.Serialization;
using DORLERIA.FortisBlue.SchedulerService;

namespace WebflowServices
{
    /// <summary>
    /// The scheduler's request for the tasks to monitor, and the answer: the scheduled processes
    /// as tasks. Same wire names as the scheduler's contracts.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericRequest
    {
        [DataMember]
        public string AuthGUID { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericResponse : CBaseResponse
    {
        [DataMember]
        public SchedulerWindowsService.Task[] Tasks { get; set; }
    }
}
