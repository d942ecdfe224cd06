using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Both flags default to false; Prompts stays null unless set.
    /// </summary>
    [Serializable]
    public class RunQueryAction
    {
        public Guid QueryID { get; set; }
        public Guid DatabaseID { get; set; }
        public bool Always { get; set; }
        public bool RunForEachResult { get; set; }
        public QueryPrompts Prompts { get; set; }
    }
}
