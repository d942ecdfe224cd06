/*
 * Reads and writes rows of the FTBDocumentNonElectronic table, each row linking a media item that
 * has no electronic content to a document version through VersionID and its own primary key.
 * Listing copies rows into NonElectronicDocs objects by column position and turns database nulls
 * into empty strings or DateTime.MinValue. The write methods go the other way and store empty
 * strings as null. Update, checkout and checkin clear the shared dataset, reload the one row that
 * matches both version and key, change selected columns, and write back only those columns keyed
 * on the primary key. Add, update, checkout and checkin throw an OALException with a localized
 * message naming the media type unless the first result count is 1. Checkout and checkin are a
 * pair, each guarded by whether CheckedOutBy is null.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DORLERIA.Fortis.Data;
using DORLERIA.Fortis.Server.ResourceMgr;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;


namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Provides support methods for Non-Electronic documents.<br/>
    /// Non-electronic items are pseudo documents:<br/>
    ///    they have version with boolean attributes,<br/>
    ///    but they cannot be rendered as they contain no content (electronic data).
    /// </summary>
    internal class NonElectronicDocument : ObjectBase
    {

        // DataSet for doing operations.
        private DocumentDS nonElectronicDS = null;


        /// <summary>
        /// Create a new Non-Electronic document.
        /// </summary>
        /// <param name="db">The db to which this OAL is connected.</param>
        /// <param name="nonElectDS">The DataSet to use.</param>
        internal NonElectronicDocument(Database db, DocumentDS nonElectDS) : base(db, nonElectDS)
        {
            nonElectronicDS = nonElectDS; // Keep a typed reference to the dataset.
        }


        #region "public methods"


        /// <summary>
        /// List non-electronic documents attached to a specific document version.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        /// <returns>List of NonElectronicDocs objects.</returns>
        internal NonElectronicDocs[] GetNonElectronicDocs(Guid versionID)
        {
            object[][] ds;
            // Selects only rows whose VersionID equals the formatted literal of versionID; the
            // primary key column name is passed as the final argument.
            ds = GetRows(nonElectronicDS.FTBDocumentNonElectronic, null,nonElectronicDS.FTBDocumentNonElectronic.VersionIDColumn,
                         FormatLiteral(versionID), nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn.ColumnName);

            int j = 0;
            // The array has one slot per returned row, so if no rows match the result is an empty
            // array.
            NonElectronicDocs[] nonElectronicDocs = new NonElectronicDocs[ds.GetLength(0)];
            // Each row is an object array in the table's column order: 0 key, 1 version, 2 media
            // type, 3 checked-out-by user ID, 4 checkout date, 5 record location, 6 custody, 7
            // media description. The insert and checkin code below rely on the same order.
            foreach ( object[] row in ds )
            {
                nonElectronicDocs[j] = new NonElectronicDocs();
                // Key, version and media type are cast without a DBNull test, so these three
                // columns must always hold values.
                nonElectronicDocs[j].PrimaryKey         = (int)row[0];
                nonElectronicDocs[j].VersionID          = (Guid)row[1];
                nonElectronicDocs[j].MediaType          = (string)row[2];
                // The column stores a user ID, not a name, and UserGrp turns it into a user name.
                // An empty string therefore means nobody holds the checkout.
                if ( row[3] != DBNull.Value )
                {
                    Guid userID = (Guid)(row[3]);
                    nonElectronicDocs[j].CheckedOutBy  = UserGrp.GetUserNameFromID(userID);
                }
                else
                    nonElectronicDocs[j].CheckedOutBy   = "";
                // Nullable columns get fixed placeholder values: DateTime.MinValue when there is
                // no checkout date, and an empty string for missing text. The write methods
                // reverse the text case by storing empty strings as null.
                nonElectronicDocs[j].DateCheckedOut     = row[4] != DBNull.Value ? (DateTime)row[4] : DateTime.MinValue;
                nonElectronicDocs[j].RecordLocation     = row[5] != DBNull.Value ? (string)row[5]   : "";
                nonElectronicDocs[j].Custody            = row[6] != DBNull.Value ? (string)row[6]   : "";
                nonElectronicDocs[j].MediaDescription   = row[7] != DBNull.Value ? (string)row[7]   : "";
                // j advances once per row, so the array fills in the order the rows came back.
                j++;
            }
            return nonElectronicDocs;
        }


        /// <summary>
        /// Add a non-electronic document.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        /// <param name="nonElectronicDoc">The non-electronic document object.</param>
        internal void AddNonElectronicDoc(Guid versionID, NonElectronicDocs nonElectronicDoc)
        {
            // The dataset is shared by all methods of this instance, so it is cleared first;
            // otherwise rows left over from an earlier call could end up in the table handed to
            // the insert.
            nonElectronicDS.Clear();

            DocumentDS.FTBDocumentNonElectronicRow nonElectronicRow = nonElectronicDS.FTBDocumentNonElectronic.NewFTBDocumentNonElectronicRow();
            // Empty strings are normalized to null so the column holds no value. This assignment
            // changes the caller's object, so after the call its RecordLocation and
            // MediaDescription may be null rather than empty.
            if ( nonElectronicDoc.RecordLocation == "" )
                nonElectronicDoc.RecordLocation = null;
            if ( nonElectronicDoc.MediaDescription== "" )
                nonElectronicDoc.MediaDescription = null;
            // A new item always starts checked in and with no custody: positions 3, 4 and 6 are
            // null whatever the caller set, and the caller's PrimaryKey is not used.
            nonElectronicRow.ItemArray           = new object[]
                                                       {
                                                           null, // PrimaryKey.
                                                           versionID,
                                                           nonElectronicDoc.MediaType,
                                                           null, //CheckedOutBy,
                                                           null, //DateCheckedout,
                                                           nonElectronicDoc.RecordLocation,
                                                           null, //Custody
                                                           nonElectronicDoc.MediaDescription
                                                       };
            nonElectronicDS.FTBDocumentNonElectronic.AddFTBDocumentNonElectronicRow(nonElectronicRow);

            // results[0] is read as the count for the single table passed. Anything other than
            // exactly one inserted record raises NonElectronicAddError.
            int[] results = InsertDataTableRecords(new DataTable[] { nonElectronicDS.FTBDocumentNonElectronic });
            if ( results[0] != 1 )
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicAddError"), nonElectronicDoc.MediaType));
        }


        /// <summary>
        /// Update a non-electronic document.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        /// <param name="nonElectronicDoc">The non-electronic document object.</param>
        internal void UpdateNonElectronicDoc(Guid versionID, NonElectronicDocs nonElectronicDoc)
        {
            // Clearing first means the later update sees only the row loaded below.
            nonElectronicDS.Clear();
            // The filter uses both VersionID and PrimaryKey, so a key that belongs to a different
            // version is treated as not found.
            GetRecords(nonElectronicDS, nonElectronicDS.FTBDocumentNonElectronic, nonElectronicDS.FTBDocumentNonElectronic.TableName, null,
                            new DataColumn[] {  nonElectronicDS.FTBDocumentNonElectronic.VersionIDColumn, 
                                                nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn },
                            new string[] {      FormatLiteral(versionID), 
                                                FormatLiteral(nonElectronicDoc.PrimaryKey)});
            // No matching row stops the method before any column is changed.
            if ( nonElectronicDS.FTBDocumentNonElectronic.Rows.Count == 0 )
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicDocNotFound"), nonElectronicDoc.MediaType));

            // Only media type, record location, custody and description change here. The checkout
            // columns keep their loaded values, so editing a checked-out item leaves its checkout
            // in place.
            nonElectronicDS.FTBDocumentNonElectronic[0].MediaType            = nonElectronicDoc.MediaType;
            // A null input passes the != "" test and stays null, so both null and empty end up as
            // null.
            nonElectronicDS.FTBDocumentNonElectronic[0].RecordLocation       = nonElectronicDoc.RecordLocation != "" ?  nonElectronicDoc.RecordLocation : null;
            nonElectronicDS.FTBDocumentNonElectronic[0].Custody              = nonElectronicDoc.Custody != "" ? nonElectronicDoc.Custody : null;
            nonElectronicDS.FTBDocumentNonElectronic[0].MediaDescription     = nonElectronicDoc.MediaDescription != "" ? nonElectronicDoc.MediaDescription : null;
            // Only the four listed columns are written, matched on the primary key. A count other
            // than 1 raises NonElectronicUpdateError.
            int[] results = UpdateDataTableRecords(new DataTable[] { nonElectronicDS.FTBDocumentNonElectronic },
                                                   new string[] { nonElectronicDS.FTBDocumentNonElectronic.TableName },
                                                   new DataColumn[] { nonElectronicDS.FTBDocumentNonElectronic.MediaTypeColumn,
                                                                      nonElectronicDS.FTBDocumentNonElectronic.RecordLocationColumn,
                                                                      nonElectronicDS.FTBDocumentNonElectronic.CustodyColumn,
                                                                      nonElectronicDS.FTBDocumentNonElectronic.MediaDescriptionColumn},
                                                   new DataColumn[] { nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn });
            if (results[0] != 1)
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicUpdateError"),
                                                     nonElectronicDoc.MediaType));
        }


        /// <summary>
        /// Delete a non-electronic document.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        /// <param name="nonElectronicDoc">The non-electronic document object.</param>
        internal void DeleteNonElectronicDoc(Guid versionID, NonElectronicDocs nonElectronicDoc)
        {
            // Deletes by version and key together, so a key from another version matches nothing.
            // The return value is not read here, so unlike update there is no count check or
            // not-found exception.
            DeleteDataTableRecords(new string[] { nonElectronicDS.FTBDocumentNonElectronic.TableName },
                                   new string[] { nonElectronicDS.FTBDocumentNonElectronic.VersionIDColumn.ColumnName,
                                                  nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn.ColumnName },
                                   new string[] { FormatLiteral(versionID),
                                                  FormatLiteral(nonElectronicDoc.PrimaryKey)});
        }


        /// <summary>
        /// Delete all non-electronic document records attached to a specific document version.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        internal void DeleteAllNonElectronicDoc(Guid versionID)
        {
            // Removes every row for the version using a single filter on VersionID, leaving the
            // keys of individual items out of the match.
            DeleteDataTableRecords(new string[] { nonElectronicDS.FTBDocumentNonElectronic.TableName },
                                   new string[] { nonElectronicDS.FTBDocumentNonElectronic.VersionIDColumn.ColumnName },
                                   new string[] { FormatLiteral(versionID) });
        }


        /// <summary>
        /// Checkout a non-electronic document.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        /// <param name="nonElectronicDoc">The non-electronic document object.</param>
        internal void CheckoutNonElectronicDoc(Guid versionID, NonElectronicDocs nonElectronicDoc)
        {
            // Reset the shared dataset so the checkout update works only on the row loaded next.
            nonElectronicDS.Clear();
            GetRecords(nonElectronicDS, nonElectronicDS.FTBDocumentNonElectronic, nonElectronicDS.FTBDocumentNonElectronic.TableName, null,
                            new DataColumn[] {  nonElectronicDS.FTBDocumentNonElectronic.VersionIDColumn, 
                                                nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn },
                            new string[] { FormatLiteral(versionID), 
                                           FormatLiteral(nonElectronicDoc.PrimaryKey)});
            // Checkout needs an existing row for this version and key.
            if ( nonElectronicDS.FTBDocumentNonElectronic.Rows.Count == 0 )
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicDocNotFound"), nonElectronicDoc.MediaType));

            // Checkout is allowed only while CheckedOutBy is null. A second checkout, even by the
            // same user, goes to the else branch and raises NonElectronicAlreadyCheckedout.
            if (nonElectronicDS.FTBDocumentNonElectronic[0].IsCheckedOutByNull())
            {
                // Checkout the known attributes.
                nonElectronicDS.FTBDocumentNonElectronic[0].CheckedOutBy          = DB.User.ID;
                // The time is stored in UTC, and GetNonElectronicDocs returns it as DateCheckedOut
                // without converting it.
                nonElectronicDS.FTBDocumentNonElectronic[0].DateCheckedout        = DateTime.UtcNow;
                // Record location and custody come from the caller at checkout, so custody is set
                // here and cleared again at checkin. Media type and description are not touched.
                nonElectronicDS.FTBDocumentNonElectronic[0].RecordLocation        = nonElectronicDoc.RecordLocation != "" ? 
                                                                                                nonElectronicDoc.RecordLocation : null;
                nonElectronicDS.FTBDocumentNonElectronic[0].Custody               = nonElectronicDoc.Custody != "" ? 
                                                                                                nonElectronicDoc.Custody : null;
                // Writes only the checkout owner, the date, the location and the custody, matched
                // on the primary key.
                int[] results = UpdateDataTableRecords(new DataTable[] { nonElectronicDS.FTBDocumentNonElectronic },
                                                       new string[] { nonElectronicDS.FTBDocumentNonElectronic.TableName },
                                                       new DataColumn[]{nonElectronicDS.FTBDocumentNonElectronic.CheckedOutByColumn,
                                                                        nonElectronicDS.FTBDocumentNonElectronic.DateCheckedoutColumn,
                                                                        nonElectronicDS.FTBDocumentNonElectronic.RecordLocationColumn,
                                                                        nonElectronicDS.FTBDocumentNonElectronic.CustodyColumn },
                                                       new DataColumn[] { nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn });
                // A count other than 1 means the checkout was not recorded and raises
                // NonElectronicCheckoutError.
                if (results[0] != 1)
                    throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicCheckoutError"), 
                                                         nonElectronicDoc.MediaType));
            }
            else
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicAlreadyCheckedout"), nonElectronicDoc.MediaType));
        }


        /// <summary>
        /// Checkin a non-electronic document.
        /// </summary>
        /// <param name="versionID">The document version identifier.</param>
        /// <param name="nonElectronicDoc">The non-electronic document object.</param>
        internal void CheckinNonElectronicDoc(Guid versionID, NonElectronicDocs nonElectronicDoc)
        {
            // Reset the shared dataset so the checkin update works only on the row loaded next.
            nonElectronicDS.Clear();
            GetRecords(nonElectronicDS, nonElectronicDS.FTBDocumentNonElectronic, nonElectronicDS.FTBDocumentNonElectronic.TableName, null,
                            new DataColumn[] {  nonElectronicDS.FTBDocumentNonElectronic.VersionIDColumn, 
                                                nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn },
                            new string[] { FormatLiteral(versionID), 
                                           FormatLiteral(nonElectronicDoc.PrimaryKey)});
            // Checkin needs an existing row for this version and key.
            if ( nonElectronicDS.FTBDocumentNonElectronic.Rows.Count == 0 )
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicDocNotFound"), nonElectronicDoc.MediaType));

            // Checkin needs an existing checkout but does not compare CheckedOutBy with the
            // current user, so the checkout is released whichever user calls it. If the item is
            // not checked out, NonElectronicNotCheckedout is raised.
            if (! nonElectronicDS.FTBDocumentNonElectronic[0].IsCheckedOutByNull())
            {
                // Checkin the known attributes.
                object[] record = nonElectronicDS.FTBDocumentNonElectronic[0].ItemArray;
                record[3] = DBNull.Value; // CheckedOutBy null.
                record[4] = DBNull.Value; // DateCheckedOut null.
                record[6] = DBNull.Value; // Custody null.
                // Location is replaced from the caller at checkin, with empty turned into null,
                // while custody is always cleared. Media type (2) and description (7) are copied
                // back unchanged.
                record[5] = nonElectronicDoc.RecordLocation != "" ? nonElectronicDoc.RecordLocation : null;
                // ItemArray returns a copy, so editing record alone does not change the row. The
                // edited values are assigned back to the row in one step.
                nonElectronicDS.FTBDocumentNonElectronic[0].ItemArray = new object[]
                                                                            {
                                                                                null, // PrimaryKey.
                                                                                record[1],
                                                                                record [2],
                                                                                record[3],
                                                                                record[4],
                                                                                record[5],
                                                                                record[6],
                                                                                record[7]
                                                                            };
                // Writes the same four columns as checkout, now carrying nulls for the owner, the
                // date and the custody. A count other than 1 raises NonElectronicCheckinError.
                int[] results = UpdateDataTableRecords(new DataTable[] { nonElectronicDS.FTBDocumentNonElectronic },
                                                       new string[] { nonElectronicDS.FTBDocumentNonElectronic.TableName },
                                                       new DataColumn[] { nonElectronicDS.FTBDocumentNonElectronic.CheckedOutByColumn,
                                                                            nonElectronicDS.FTBDocumentNonElectronic.DateCheckedoutColumn,
                                                                            nonElectronicDS.FTBDocumentNonElectronic.RecordLocationColumn,
                                                                            nonElectronicDS.FTBDocumentNonElectronic.CustodyColumn },
                                                       new DataColumn[] { nonElectronicDS.FTBDocumentNonElectronic.PrimaryKeyColumn });
                if (results[0] != 1)
                    throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicCheckinError"), 
                                                         nonElectronicDoc.MediaType));
            }
            else
                throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("NonElectronicNotCheckedout"), nonElectronicDoc.MediaType));
        }

        #endregion // "public methods"
    }

} // End of namespace.
