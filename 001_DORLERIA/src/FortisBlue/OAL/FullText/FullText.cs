/*
 * Acts as a thin facade over FullTextEngine for adding, removing and searching full-text index
 * entries. Each method builds a new engine from the database and document type IDs, makes one call
 * on it and returns. No state is kept between calls, so any call can target a different index. The
 * search methods hand back the engine's FTSearchResult unchanged.
 */
using System;
using System.Runtime.InteropServices;
using DORLERIA.FortisBlue.OAL.FullText.DataContracts;

namespace DORLERIA.FortisBlue.OAL.FullText
{
    public class FullText
    {
        
        public bool AddToFullTextIndex(string filename, Guid databaseID, Guid doctypeID, Guid versionID, Guid fileID)
        {
            bool b = false;
            FullTextEngine fte = new FullTextEngine(databaseID, doctypeID);
            fte.AddFullTextIndex(versionID, fileID, filename);
            return b;
        }

        public bool AddToFullTextPageIndex(string filename, Guid databaseID, Guid doctypeID, Guid versionID, Guid fileID)
        {
            bool b = false;
            FullTextEngine fte = new FullTextEngine(databaseID, doctypeID);
            fte.AddFullTextPageIndex(versionID, fileID, filename);
            return b;
        }

        public bool RemoveFullTextIndex(string filename, Guid databaseID, Guid doctypeID, Guid versionID, Guid fileID)
        {
            bool b = false;
            FullTextEngine fte = new FullTextEngine(databaseID, doctypeID);
            fte.RemoveFullTextIndex(versionID, fileID, filename);
            return b;
        }

        /// <summary>
        /// Unlike AddToFullTextIndex, this passes the annotation text itself to AddFullTextIndex
        /// rather than a file name, and it builds the engine with its third argument set to true.
        /// </summary>
        public bool AddToAnnotationIndex(string text, Guid databaseID, Guid doctypeID, Guid versionID, Guid fileID)
        {
            bool b = false;
            FullTextEngine fte = new FullTextEngine(databaseID, doctypeID, true);
            fte.AddFullTextIndex(versionID, fileID, text);
            return b;
        }

        public FTSearchResult SearchIndex(FTSearchRequest request)
        {
            FullTextEngine fte = new FullTextEngine(request.DatabaseID, request.TypeID, false);
            FTSearchResult result = fte.Search(request.SearchOptions);
            return result;
        }

        /// <summary>
        /// Works like SearchIndex, but calls SearchPages and passes verID along with the options.
        /// </summary>
        public FTSearchResult SearchPageIndex(FTSearchRequest request, Guid verID)
        {
            FullTextEngine fte = new FullTextEngine(request.DatabaseID, request.TypeID, false);
            FTSearchResult result = fte.SearchPages(request.SearchOptions, verID);
            return result;
        }

        public bool DeleteEntireFullTextIndex(Guid databaseID, Guid doctypeID)
        {
            bool b = false;
            FullTextEngine fte = new FullTextEngine(databaseID, doctypeID);
            fte.DeleteIndex();
            return b; 
        }

    }
}
