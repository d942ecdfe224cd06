using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// StartPage and EndPage are not checked against each other or against the page count here.
    /// </summary>
    [Serializable]
    public class OutputRequest
    {
        public bool CalculateSHA1 { get; set; }
        public string EncPassword { get; set; }
        public int EndPage { get; set; }
        public OutputFormat Format { get; set; }
        public int Quality { get; set; }
        public int StartPage { get; set; }
    }
}
