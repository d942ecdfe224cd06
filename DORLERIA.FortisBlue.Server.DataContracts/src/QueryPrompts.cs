using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// PromptFields stays null until assigned.
    /// </summary>
    [Serializable]
    public class QueryPrompts
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public QueryPromptFields[] PromptFields { get; set; }
    }
}
