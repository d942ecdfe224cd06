using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class CriteriaField : QueryField
    {
        public ContinuationOperators ContinuationOperator { get; set; }
        public string Criteria { get; set; }
        public bool HasPrompt { get; set; }
        /// <summary>
        /// Brackets are free strings, so balancing them across fields is not enforced here.
        /// </summary>
        public string LeftBracket { get; set; }
        public string Prompt { get; set; }
        public string RightBracket { get; set; }
        public SearchOperators SearchOperator { get; set; }
    }
}
