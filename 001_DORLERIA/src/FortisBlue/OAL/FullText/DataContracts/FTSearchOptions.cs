/*
 * Carries a full-text query between services: each DataMember property reads and writes its own
 * private field, with no checks or defaults beyond the type's, so a new instance has null text,
 * level zero and all switches off.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.OAL.FullText.DataContracts
{
    /// <summary>
    /// Query text and the matching modes applied to it.
    /// </summary>
    [DataContract]
    public class FTSearchOptions
    {
        private string searchText;
        /// <summary>
        /// Fuzziness level for the search.
        /// </summary>
        private int fuzzyLevel;
        private bool stemming;
        private bool phonic;
        /// <summary>
        /// Switches fuzzy matching on.
        /// </summary>
        private bool useFuzzy;
        private bool synonyms;

        /// <summary>
        /// The attribute sits on the property, so serialization goes through these accessors rather
        /// than the fields.
        /// </summary>
        [DataMember]
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }

        /// <summary>
        /// Any int is kept as given, negatives included; nothing clamps it or ties it to UseFuzzy.
        /// </summary>
        [DataMember]
        public int FuzzyLevel
        {
            get { return fuzzyLevel; }
            set { fuzzyLevel = value; }
        }

        [DataMember]
        public bool Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }

        [DataMember]
        public bool Phonic
        {
            get { return phonic; }
            set { phonic = value; }
        }

        [DataMember]
        public bool UseFuzzy
        {
            get { return useFuzzy; }
            set { useFuzzy = value; }
        }

        [DataMember]
        public bool Synonyms
        {
            get { return synonyms; }
            set { synonyms = value; }
        }
    }
}
