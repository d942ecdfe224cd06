using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class CriteriaField
    {
        public ContinuationOperators ContinuationOperator { get; set; }
        public string Criteria { get; set; }
        public Guid FieldID { get; set; }
        public bool HasPrompt { get; set; }
        public bool IsFieldGroupField { get; set; }
        public string LeftBracket { get; set; }
        public string Prompt { get; set; }
        public string RightBracket { get; set; }
        public SearchOperators SearchOperator { get; set; }
        public string SystemFieldColumnName { get; set; }
    }
}
