using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Field stays null until assigned; FullText is a separate flag.
    /// </summary>
    [Serializable]
    public class QueryPromptFields
    {
        public Field Field { get; set; }
        public bool FullText { get; set; }
        public string PromptResult { get; set; }
        public string PromptString { get; set; }
        public Guid TypeID { get; set; }
        public string TypeName { get; set; }
    }
}
