using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Process : Base
    {
        public bool ActiveProcess { get; set; }
        public TaskSchedule TaskSchedule { get; set; }
    }
}
