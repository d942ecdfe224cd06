/*
 * Gives the position of one matched word inside an indexed document as word, character, page and
 * paragraph offsets, together with the word itself. FTIndexItem.Offsets holds an array of these,
 * and every property is a plain DataMember over its own field.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.OAL.FullText.DataContracts
{
    [DataContract]
    public class FTOffsets
    {
        /// <summary>
        /// Each offset stays 0 until it is set, so an unset value looks the same as a real offset
        /// of zero.
        /// </summary>
        private int wordOffset;
        private int characterOffset;
        private int pageOffset;
        private int paraOffset;
        private string word;

        [DataMember]
        public int WordOffset
        {
            get { return wordOffset; }
            set { wordOffset = value; }
        }

        [DataMember]
        public int CharacterOffset
        {
            get { return characterOffset; }
            set { characterOffset = value; }
        }

        [DataMember]
        public int PageOffset
        {
            get { return pageOffset; }
            set { pageOffset = value; }
        }

        [DataMember]
        public int ParaOffset
        {
            get { return paraOffset; }
            set { paraOffset = value; }
        }

        [DataMember]
        public string Word
        {
            get { return word; }
            set { word = value; }
        }
    }
}
