/*
 * Feeds a single file to the dtSearch indexer as an in-memory document. The constructor reads the
 * whole file into DocBytes and names it after the version and file IDs. GetNextDoc then yields
 * that one document once and reports the end on every later call until Rewind resets the counter.
 */
using System;
using System.IO;
using dtSearch;
using dtSearch.Engine;

namespace DORLERIA.FortisBlue.OAL.FullText
{
    public class PageFileDataSource : DataSource
    {
        /// <summary>
        /// Counts the documents already handed out, and only the values 0 and 1 occur.
        /// </summary>
        int whichFile = 0;

        public PageFileDataSource(string filename, string fileID, string versionID, bool pageInfo)
        {
            // For example, versionID "v1" and fileID "f1" give "v1_f1", or "v1_f1_page" when
            // pageInfo is true.
            DocDisplayName = versionID + "_" + fileID;
            if (pageInfo)
            {
                DocDisplayName = DocDisplayName + "_page";
            }
            this.DocName = filename;
            DocModifiedDate = File.GetLastWriteTime(filename);
            DocCreatedDate = File.GetCreationTime(filename);
            DocText = "";
            DocFields = "";
            // With DocIsFile false, the indexer takes the content from the supplied DocBytes
            // rather than treating DocName as a file to open.
            DocIsFile = false;

            // Get document bytes
            if (File.Exists(filename))
            {
                FileStream fs = File.OpenRead(filename);
                if (fs.Length > 0)
                {
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, (int)fs.Length);
                    DocBytes = buffer;
                    HaveDocBytes = true;
                }
                else
                {
                    fs.Close();
                    fs.Dispose();
                    // An empty file throws here, while a missing file skips this whole block and
                    // leaves no bytes loaded.
                    throw new Exception("Text extraction failed.  Unable to add document to full text index."); 
                }
                fs.Close();
                fs.Dispose();
            }
        }

        public override bool GetNextDoc()
        {
            if (whichFile >= 1)
            {
                return false;
            }
            else
            {
                whichFile++;
                return true;
            }
        }

        public override bool Rewind()
        {
            try
            {
                whichFile = 0;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool GetDocByName(string name)
        {
            this.DocName = name;
            return true;
        } 
    }
}
