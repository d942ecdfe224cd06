/*
 * Request and reply data contracts for a scheduled-process run. The request carries a start type,
 * a name and schedule details, and the reply adds nothing to the inherited ResultInfo.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServices
{
    [DataContract]
    public class RunScheduledProcessJSONRequest : CBaseRequest
    {
        /// <summary>
        /// Backing fields for the serialized properties below. None are validated or given
        /// defaults, so strings left unset stay null.
        /// </summary>
        enumProcessStartType eProcessStartType;
        string strName;
        string strRunType;
        string strManualRunUserName;
        string strRunScheduleName;
        string strRunScheduleGUID;

        [DataMember]
        public enumProcessStartType ProcessStartType
        {
            get { return eProcessStartType; }
            set { eProcessStartType = value; }
        }

        /// <summary>
        /// When OnStart resumes a workflow queue, Name holds the local queue path, dot-backslash
        /// plus the queue name, and only ProcessStartType and Name are set.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public string RunType
        {
            get { return strRunType; }
            set { strRunType = value; }
        }

        [DataMember]
        public string ManualRunUserName
        {
            get { return strManualRunUserName; }
            set { strManualRunUserName = value; }
        }

        [DataMember]
        public string RunScheduleName
        {
            get { return strRunScheduleName; }
            set { strRunScheduleName = value; }
        }

        [DataMember]
        public string RunScheduleGUID
        {
            get { return strRunScheduleGUID; }
            set { strRunScheduleGUID = value; }
        }
    }

    [DataContract]
    public class RunScheduledProcessJSONResponse : CBaseResponse
    {
    }
}
