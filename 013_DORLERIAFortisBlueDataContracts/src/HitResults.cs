using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// a collection of pages that had fulltext
    /// matches with the original search text
    /// </summary>
    [DataContract]
    public class HitResults
    {
        private string searchText;
        private Int32[] pages;

        /// <summary>
        /// Gets and sets the array of pages
        /// that contain a full text hit
        /// </summary>
        [DataMember]
        public Int32[] Pages
        {
            set { pages = value; }
            get { return pages; }
        }

        /// <summary>
        /// Gets and sets the search text
        /// </summary>
        [DataMember]
        public string SearchText
        {
            set { searchText = value; }
            get { return searchText; }
        }

        public HitResults()
        {
        }

        public HitResults(Server.DataContracts.HitResults hits)
        {
            // A null search text leaves the field null rather than empty.
            if (hits.SearchText != null)
                searchText = hits.SearchText;
            // Pages is copied into a new array, so later edits to the server record do not reach
            // this object. A null array stays null.
            if (hits.Pages != null)
            {
                pages = new Int32[hits.Pages.Length];
                for (int i = 0; i < hits.Pages.Length; i++)
                    pages[i] = hits.Pages[i];
            }
        }
    }
}
