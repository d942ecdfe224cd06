using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The TaskSchedule.CommandSwitch values: the switch of the task utility that runs a
    /// scheduled task ("/" + switch + " " + task id).
    /// </summary>
    public static class enScheduleCommandSwitch
    {
        public const string NONE = "TASKID";
        public const string dse = "PROCESSID";
        public const string FulltextIndex = "FULLTEXTID";
        public const string Query = "PROCESSRULEID";
    }
}
