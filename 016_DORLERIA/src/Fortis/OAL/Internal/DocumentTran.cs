using System;
using System.Data;
using System.Data.OleDb;
using System.Transactions;

namespace DORLERIA.Fortis.OAL.Internal
{
    #region Document class

    /// <summary>
    /// A class of internal functions that serve as shared code for the implementing classes of Document in DMPro.  The difference
    /// here is that they are either static, functioning only on the data class, or marked internal so the wrapper classes can use
    /// them, but external users, not being able to see it, have to use the wrapper class' function that uses this class' funcitionality.
    /// </summary>
    public partial class Document : TypedObjectBase
    {
        #region Variables

        /// <summary>
        /// legal hold constant for CLM
        /// </summary>
        private enum recordSeriesAttribute : ushort
        {
            /// <summary>
            /// Value of the legal hold flag among the record series attributes.
            /// </summary>
            LegalHold = 1
        }

        #endregion

        #region Constants

        /// <summary>
        /// A Constant value for the Row Signal for Field Group
        /// </summary>
        private static string fieldGroupRowSignal = "FG|ROW_FG|ROW";

        /// <summary>
        /// A constant value for the check out by column name so we don't have to hard code it in multiple places
        /// </summary>
        private static string checkOutColumnName = "Checked Out By";

        /// <summary>
        /// A constant value for the database id column name so we don't have to hard code it in multiple places
        /// </summary>
        private static string databaseIDColumnName = "DatabaseID";

        /// <summary>
        /// A constant value for the legal hold column name so we don't have to hard code it in multiple places
        /// </summary>
        private static string legalHoldColumnName = "Legal Hold";

        /// <summary>
        /// constant for disposition Change approval status
        /// </summary>
        private static string dispositionChangeApprovalColumnName = "Disposition Change Approved";

        /// <summary>
        /// constant for disposition Change approval status
        /// </summary>
        private static string dispositionChangeApprovalRequiredColumnName = "Disposition Change Approval Required";

        /// <summary>
        /// A constant value for the non electronic table name.
        /// </summary>
        private static string NonElectronicTablename = "NonElectronicRecords";
        #endregion

        #region Public functions

        /// <summary>
        /// Function for Documents that return all the guids for the document table, used
        /// to determine if any documents are missing a document id
        /// </summary>
        /// <param name="guidDatabaseID">database id guid</param>
        /// <param name="objGuidArrContainerIDs">guids containers that are in the database</param>
        public Guid[] CheckDocumentRecord(Guid guidDatabaseID, Guid[] objGuidArrContainerIDs)
        {
            try
            {
                DataColumn[] objArrColumns = new DataColumn[] { typedDS.fvw_Documents.VersionIDColumn, typedDS.fvw_Documents.DocumentIDColumn, typedDS.fvw_Documents.FolderIDColumn };

                object[][] objArrVersions = GetRows(typedDS.fvw_Documents, objArrColumns, null, string.Empty);

                // Collect the version ids as guids
                Guid[] objArrVersionsAsGuids = new Guid[objArrVersions.Length];

                for (int iLoop = 0; iLoop < objArrVersions.Length; iLoop++)
                {
                    // Column 0 of each row is the version id, because the column array lists
                    // VersionIDColumn first; the returned array is parallel to the fetched rows,
                    // one guid per version, even when a check below fails.
                    objArrVersionsAsGuids[iLoop] = (Guid)objArrVersions[iLoop][0];

                    // Get the document from the document id
                    object[] objArrRow = GetRow(typedDS.FTBDocument, new DataColumn[] { typedDS.FTBDocument.DocumentIDColumn }, typedDS.FTBDocument.VersionIDColumn, FormatLiteral((Guid)objArrVersions[iLoop][0]));

                    // A version with no matching FTBDocument row is only logged, not removed or
                    // skipped, so the version id is still returned and the folder check still runs
                    // for it.
                    if (objArrRow == null || objArrRow.Length.Equals(0))
                    {
                        LogManager.LogInformation(rsMgr.GetText("DocumentIDMissing").Replace("{0}", "\"" + objArrVersionsAsGuids[iLoop].ToString() + "\""));
                    }

                    bool blnIsContainer = false;
                    // Linear scan of the known containers for every version, so the cost grows as
                    // versions times containers; an empty container array makes every version log
                    // a missing folder.
                    for (int jLoop = 0; jLoop < objGuidArrContainerIDs.Length; jLoop++)
                    {
                        // Column 2 is the folder id, matching FolderIDColumn's position in the
                        // column array; changing the column order here breaks both indexes.
                        if (objGuidArrContainerIDs[jLoop].Equals((Guid)objArrVersions[iLoop][2]))
                        {
                            blnIsContainer = true;
                            break;
                        }
                    }

                    // If it's not a container, tell the admin about it
                    if (blnIsContainer == false)
                    {
                        // Both log messages substitute the version id, not the document or folder
                        // id, into the "{0}" placeholder of the resource text, wrapped in double
                        // quotes.
                        LogManager.LogInformation(rsMgr.GetText("FolderIDMissing").Replace("{0}", "\"" + objArrVersionsAsGuids[iLoop].ToString() + "\""));
                    }
                }

                return objArrVersionsAsGuids;
            }
            catch (Exception e)
            {
                // Any failure, including a bad cast of a row value to Guid, is rethrown as an
                // OALException with the original as the inner exception, and no partial array is
                // returned.
                throw new OALException(rsMgr.GetText("ErrorDocumentRecordCheck"), e);
            }
        }

        /// <summary>
        /// A function that returns the distinct type ids of all documents
        /// </summary>
        /// <returns>the type guid id array</returns>
        public Guid[] GetDistinctTypeIDs()
        {
            // The final true requests distinct values, so each type id appears once however many
            // documents share it.
            return GetIDs(typedDS.FTBDocument, typedDS.FTBDocument.TypeIDColumn, null, null, null, null, null, true);
        }

        /// <summary>
        /// A function that retreives the number of documents in the database
        /// </summary>
        /// <returns>the number of documents in the database</returns>
        internal int GetDocumentCountInDB()
        {
            // No filter is passed, so this counts every row in the document table.
            return GetCount(typedDS.FTBDocument, null, null);
        }

        /// <summary>
        /// Create the type tables in the temporary database
        /// </summary>
        /// <param name="objArrTypeIDs">array of type ids</param>
        public void CreateTypeTablesInTempDB(Guid[] objArrTypeIDs, Database objDatabase)
        {
            try
            {
                // Types are created one at a time in array order; a failure on any type stops the
                // loop, leaving the tables created before it in place, and is rethrown as an
                // OALException.
                for (int iLoop = 0; iLoop < objArrTypeIDs.Length; iLoop++)
                {
                    // Retrieve the actual type
                    FortisType objFortisType = TypeFactory.GetFactory().GetType(objDatabase, objArrTypeIDs[iLoop]);

                    // Create the type
                    CreateType(objFortisType);
                }
            }
            catch (Exception e)
            {
                throw new OALException(rsMgr.GetText("ErrorCreatingTypeTables"), e);
            }
        }
        #endregion
        #region static loc for CLM
        /// <summary>
        /// static object to use a a key.
        /// </summary>
        private static object crossDBMoveLock = new object();
        /// <summary>
        /// A constant value for the version column to pull the version number from the query limit to avoids constants
        /// </summary>
        protected static string versionColumnName = "Version";
        #endregion
    }

    #endregion
}
