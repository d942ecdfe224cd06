using System.Runtime.Serialization;

/// <summary>
/// One run of a scheduled process as the run history lists it.
/// </summary>
[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/")]
public class ScheduledRunHistory
{
    /// <summary>
    /// Members serialize under their field names in the fixed namespace above, so renaming a field
    /// changes the contract that clients see.
    /// </summary>
    [DataMember] public string strGUID;
    [DataMember] public string strProcessName;
    [DataMember] public string strMSMQName;
    [DataMember] public string strRunType;
    [DataMember] public string strManualRunUserName;
    [DataMember] public string strScheduleName;
    [DataMember] public string strScheduleGUID;
    [DataMember] public string strStartDateTime;
    [DataMember] public string strFinishDateTime;
    [DataMember] public string strVerboseLogFile;
    [DataMember] public string strViewableElapsedTime;
    [DataMember] public string strViewableFinishDateTime;
    [DataMember] public string strViewableHasVerboseLog;
    [DataMember] public string strViewableStartDateTime;
}
