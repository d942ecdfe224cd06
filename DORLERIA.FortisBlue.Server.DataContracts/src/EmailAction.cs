using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class EmailAction
    {
        /// <summary>
        /// All recipients are one string, and this class does not split or check it.
        /// </summary>
        public string Addresses { get; set; }
        public bool WaitUntilEnd { get; set; }
        public bool SendOnEachRun { get; set; }
        public string Message { get; set; }
        public string FromAddress { get; set; }
        public string Subject { get; set; }
    }
}
