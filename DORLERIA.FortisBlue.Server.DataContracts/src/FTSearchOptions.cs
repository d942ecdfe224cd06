/*
 * Options of one full-text search: the search text and operator, switches for fuzzy matching with
 * its level, phonic, stemming and synonym matching, and prompting.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FTSearchOptions
    {
        public int FuzzyLevel { get; set; }
        public bool Phonic { get; set; }
        public FTOperators SearchOperator { get; set; }
        public string SearchText { get; set; }
        public bool ShowPrompt { get; set; }
        public bool Stemming { get; set; }
        public bool Synonyms { get; set; }
        public bool UseFuzzy { get; set; }
    }
}
