/*
 * Holds one full-text search hit in a file: the matched word, the file it belongs to, and where it
 * falls. The PDF renderer reads HitWord, PageOffset and WordOffset to pick which words on a page
 * to highlight. It takes PageOffset as the 1-based page within the file and compares WordOffset
 * only as a difference between hits on the same page.
 */
namespace DORLERIA.RenditionEngine
{
    public class HitHighlight
    {
        private int offsetPosition;
        private int hitLength;
        private System.Guid fileID;
        private string hitWord;
        private int wordOffset;
        private int pageOffset;

        /// <summary>
        /// WordOffset and PageOffset stay at 0, and pages are matched from 1 upward, so a hit built
        /// this way matches no page until PageOffset is set.
        /// </summary>
        public HitHighlight() 
        {
            offsetPosition = 0;
            hitLength = 0; 
            fileID = System.Guid.Empty;
            hitWord = "";
        }

        /// <summary>
        /// WordOffset and PageOffset are not set here and stay 0.
        /// </summary>
        public HitHighlight(int offset, int length, System.Guid fileid, string word) 
        {
            offsetPosition = offset;
            hitLength = length;
            fileID = fileid;
            hitWord = word;
        }

        public int OffsetPosition
        {
            get
            {
                return offsetPosition;
            }
            set
            {
                offsetPosition = value;
            }
        }
        public int HitLength
        {
            get
            {
                return hitLength;
            }
            set
            {
                hitLength = value;
            }
        }
        public System.Guid FileID
        {
            get
            {
                return fileID;
            }
            set
            {
                fileID = value;
            }
        }
        public string HitWord
        {
            get
            {
                return hitWord;
            }
            set
            {
                hitWord = value;
            }
        }
        public int WordOffset
        {
            get
            {
                return wordOffset;
            }
            set
            {
                wordOffset = value;
            }
        }
        public int PageOffset
        {
            get
            {
                return pageOffset;
            }
            set
            {
                pageOffset = value;
            }
        }
    }
}
