using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// A container that also carries a TaskSchedule.
    /// </summary>
    [Serializable]
    public class Process : Container
    {
        public TaskSchedule TaskSchedule { get; set; }
    }
}
