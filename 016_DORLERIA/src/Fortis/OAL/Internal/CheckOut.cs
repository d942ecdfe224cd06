/*
 * Reads and writes document check-out state, check-in history and saved check-out data through the
 * inherited ObjectBase helpers. The typed DocumentDS supplies table and column names and also
 * serves as scratch storage. Check-out inserts a row into FTBCheckout. Check-in and undo first
 * read the single current checkout through ffn_GetCheckedOutInfo and make sure the caller holds it
 * unless overridden, then change history and page rows inside a TransactionScope. Several methods
 * clear FTBCheckout, FTBCheckinHistory or the whole DataSet before filling them, so rows left in
 * checkoutDS by one call do not survive the next. Version history resolves user names by switching
 * UseSystemDatabase before querying the user table.
 */
using System;
using System.Data;
using System.Transactions;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.Server.ResourceMgr;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Document check-out and check-in data access
    /// </summary>
    public class CheckOut : ObjectBase
    {
        /// <summary>
        /// The same DocumentDS instance handed to the base class. Its tables name the queries below
        /// and hold rows that methods clear and refill, so calls on one CheckOut instance share and
        /// overwrite this state.
        /// </summary>
        DocumentDS checkoutDS;

        internal CheckOut(Database db, DocumentDS typedDS)
            : base(db, typedDS)
        {
            checkoutDS = typedDS;
        }

        /// <summary>
        /// Yields the holder's distinguished name and check-out time only when
        /// ffn_GetCheckedOutInfo returns exactly one row for the document. No row or several rows
        /// give an empty name and DateTime.MinValue instead of an exception.
        /// </summary>
        internal void GetCheckOutInfo(Guid documentID, out string username, out DateTime date)
        {
            DataSet result = GetUDFRecords("ffn_GetCheckedOutInfo", FormatLiteral(documentID));
            if (result.Tables[0].Rows.Count != 1)
            {
                username = "";
                date = DateTime.MinValue;
                return;
            }
            DataRow row = result.Tables[0].Rows[0];
            // The name column is found through DB.User's column name, while the time column name
            // comes from the FTBCheckout schema.
            username = (string)row[DB.User.DistinguishedNameColumnName];
            date = (DateTime)row[checkoutDS.FTBCheckout.CheckedOutTimeColumn.ColumnName];
        }

        /// <summary>
        /// Fills a new DataSet named HistoryData with the FTBCheckinHistory rows whose DocumentID
        /// matches. checkoutDS supplies only the table schema and the match column.
        /// </summary>
        internal DataSet GetHistoryData(Guid documentID)
        {
            DataSet data = new DataSet("HistoryData");
            GetDataSetRecords(data, new DataTable[] { checkoutDS.FTBCheckinHistory }, checkoutDS.FTBCheckinHistory.DocumentIDColumn,
                              FormatLiteral(documentID));
            return data;
        }

        /// <summary>
        /// Returns null when the check-out row is written, or the user name of whoever already
        /// holds the version. The holder is checked before the insert and again after a failed
        /// insert, so a concurrent check-out of the same version is reported by name rather than as
        /// an error.
        /// </summary>
        internal string CheckOutDocument(Guid documentID, Guid versionID, Guid userID, string location, Guid newVersionID)
        {
            //check integrity of data  if record exists then some else checked out
            DataSet exists = GetUDFRecords("ffn_GetCheckedOutUserName", FormatLiteral(versionID));
            // Any row means the version is already held, and column 0 of the first row is returned
            // as the holder's name.
            if (exists.Tables[0].Rows.Count > 0)
                return (string)exists.Tables[0].Rows[0][0];
            else
            {
                try
                {
                    // Clearing first leaves only the new row in the table, so the insert sends one
                    // record and its count can be compared with 1.
                    checkoutDS.FTBCheckout.Clear();
                    // The row holds the document, the version being checked out, the user, the UTC
                    // check-out time, the location and the new version ID. The trailing null and
                    // the eight-byte Rowver fill the remaining columns.
                    checkoutDS.FTBCheckout.AddFTBCheckoutRow(documentID, versionID, userID, DateTime.UtcNow, location, newVersionID, null, new Rowver(8));
                    // The first element is the inserted-row count for this table. Anything other
                    // than 1 becomes an OALException with the localized CheckedFailure text.
                    if (InsertDataTableRecords(checkoutDS.FTBCheckout)[0] != 1)
                    {
                        //shouldn't be able to get here as it would have thrown an exception
                        throw new OALException(ResourceMgr.GetInstance().GetText("CheckedFailure"));
                    }
                    return null;
                }
                catch
                {
                    //check for a failed insert because someone else got the row already
                    exists = GetUDFRecords("ffn_GetCheckedOutUserName", FormatLiteral(versionID));
                    // A holder found now means another session inserted between the first check
                    // and this insert. With no holder, the original exception is rethrown
                    // unchanged.
                    if (exists.Tables[0].Rows.Count > 0)
                        return (string)exists.Tables[0].Rows[0][0];
                    throw;
                }
            }
        }


        /// <summary>
        /// Gets the checkout versionID for the documentID
        /// This corresponds to the workid for the document, the documentID will be different
        /// </summary>
        /// <param name="documentID"></param>
        /// <returns></returns>
        internal Guid GetWorkingVersionID(Guid documentID, bool overrideUsername)
        {
            // Returns Guid.Empty rather than throwing in four cases: nothing is checked out, the
            // function returns more than one row, another user holds the document while
            // overrideUsername is false, or reading the row fails (for example a DBNull cast to
            // Guid).
            DataSet result = GetUDFRecords("ffn_GetCheckedOutInfo", FormatLiteral(documentID));
            try
            {
                if (result.Tables[0].Rows.Count > 0)
                {
                    DataRow row = result.Tables[0].Rows[0];
                    Guid userID = (Guid)row[checkoutDS.FTBCheckout.UserIDColumn.ColumnName];
                    // The user check is skipped when overrideUsername is true, so an
                    // administrator-style caller gets the ID whoever holds the document.
                    if (result.Tables[0].Rows.Count != 1 || (userID != DB.User.ID && !overrideUsername))
                    {
                        return Guid.Empty;
                    }
                    // The value is read by ordinal 4 of the function result, so this depends on
                    // the column order of ffn_GetCheckedOutInfo staying fixed.
                    return (Guid)row[4];
                }
                else
                {
                    return Guid.Empty;
                }
            }
            catch
            {
                return Guid.Empty;
            }
        }


        /// <summary>
        /// Ends a check-out in four steps. It requires exactly one checkout row and refuses another
        /// user's check-out unless overrideUsername is set. It then deletes the checkout and its
        /// FTBCheckinPages rows. Finally it returns the CheckedOutVersionID column and outputs the
        /// VersionID column through originalVersionID.
        /// </summary>
        internal Guid UndoCheckOutDocument(Guid documentID, string tablename, bool overrideUsername, out Guid originalVersionID)
        { 
            DataSet result = GetUDFRecords("ffn_GetCheckedOutInfo", FormatLiteral(documentID));
            if (result.Tables[0].Rows.Count != 1)
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("UndoNotChecked"));
            }
            DataRow row = result.Tables[0].Rows[0];
            Guid userID = (Guid)row[checkoutDS.FTBCheckout.UserIDColumn.ColumnName];
            if (userID != DB.User.ID && !overrideUsername)
            {
                // Column 0 of the function result is taken as the holder's name and appended to
                // the localized text, followed by a period.
                string username = (string)row[0];
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("UndoCheckedOthUsr") + username + ".");
            }

            // The VersionID column value, not CheckedOutVersionID, is what selects the
            // FTBCheckinPages rows to remove.
            deleteCheckoutRecord(documentID, (Guid)row[checkoutDS.FTBCheckout.VersionIDColumn.ColumnName]);

            // Both values come from the in-memory row fetched before the delete, so removing the
            // database record does not affect them.
            originalVersionID = (Guid)row[checkoutDS.FTBCheckout.VersionIDColumn.ColumnName];
            return (Guid)row[checkoutDS.FTBCheckout.CheckedOutVersionIDColumn.ColumnName];
        }

        /// <summary>
        /// This is used when someone adds a new version when registering the doc.
        /// </summary>
        /// <param name="documentID"></param>
        /// <param name="masterMajorVersion"></param>
        /// <param name="masterMinorVersion"></param>
        internal void AddMasterVersionHistoryRow(Guid documentID, int masterMajorVersion, int masterMinorVersion)
        {
            // The history row is attributed to the current database user rather than to a
            // caller-supplied ID.
            Guid userID = DB.User.ID;

            // Cleared so the insert below sends only the single row added in this call.
            checkoutDS.FTBCheckinHistory.Clear();
            // The lookup and the insert share one TransactionScope, and leaving the block before
            // Complete rolls back the insert.
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                //check to see if master version already exists -- for example, Master version exists (1.2 Master), then user adds version (2.2 Draft) and that 
                //version is set as Master (2.0 Master);  In this case when set as master from UI, want 2.0 Updated to be 2.0 Master, but need to do purge and add.
                DocumentDS.FTBCheckinHistoryDataTable historyTable = checkoutDS.FTBCheckinHistory;
                DataColumn[] resultColumns = new DataColumn[] { checkoutDS.FTBDocumentVersion.MinorVersionColumn };
                DataColumn[] matchColumns = new DataColumn[] {
                                                                 checkoutDS.FTBDocumentVersion.MajorVersionColumn,
                                                                 checkoutDS.FTBDocumentVersion.MinorVersionColumn,
                                                                 checkoutDS.FTBDocumentVersion.DocumentIDColumn
                                                             };
                // Looks in FTBCheckinHistory for a row with the same major version, minor version
                // and document ID. The match columns are taken from FTBDocumentVersion and applied
                // to the history table.
                object[] rows = GetRow(historyTable, resultColumns, matchColumns,
                    new string[] { FormatLiteral(masterMajorVersion), FormatLiteral(masterMinorVersion), FormatLiteral(documentID) });

                string action = "New Version";
                // Example: registering 2.0 when a 2.0 history row already exists stores the
                // localized SetAsMasterAction text. With no match, the literal "New Version" is
                // stored.
                if (rows != null && rows.Length > 0)
                {
                    action = rsMgr.GetText("SetAsMasterAction");
                }

                // The comment column is written as an empty string.
                checkoutDS.FTBCheckinHistory.AddFTBCheckinHistoryRow(
                    documentID, userID, DateTime.UtcNow,
                    masterMajorVersion, masterMinorVersion, action, "");
                InsertDataTableRecords(checkoutDS.FTBCheckinHistory);

                scope.Complete();
            }
        }

        /// <summary>
        /// Checks the single checkout the same way UndoCheckOutDocument does. In one transaction it
        /// then writes a history row for the checked-out major.minor version and deletes the
        /// FTBCheckinPages rows for its VersionID, returning that VersionID.
        /// </summary>
        internal Guid CheckInDocument(Guid documentID, bool overrideUsername, string action, string comments)
        {
            DataSet result = GetUDFRecords("ffn_GetCheckedOutInfo", FormatLiteral(documentID));
            if (result.Tables[0].Rows.Count != 1)
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("CheckInNotChecked"));
            }
            DataRow row = result.Tables[0].Rows[0];
            Guid userID = (Guid)row[checkoutDS.FTBCheckout.UserIDColumn.ColumnName];
            if (userID != DB.User.ID && !overrideUsername)
            {
                string username = (string)row[0];
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("CheckInCheckedOthUsr") + username + ".");
            }

            Guid versionID = (Guid)row[checkoutDS.FTBCheckout.VersionIDColumn.ColumnName];
            // Major and minor version are read from the checkout function row by
            // FTBDocumentVersion column names, so the function result must expose columns with
            // those names.
            int majorVersion = (int)row[checkoutDS.FTBDocumentVersion.MajorVersionColumn.ColumnName];
            int minorVersion = (int)row[checkoutDS.FTBDocumentVersion.MinorVersionColumn.ColumnName];

            checkoutDS.FTBCheckinHistory.Clear();

            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {

                //check to see if master version already exists -- for example, Master version exists (1.2 Master), then user adds version (2.2 Draft) and that 
                //version is set as Master (2.0 Master);  In this case when set as master from UI, want 2.0 Updated to be 2.0 Master, but need to do purge and add.
                DocumentDS.FTBCheckinHistoryDataTable historyTable = checkoutDS.FTBCheckinHistory;
                DataColumn[] resultColumns = new DataColumn[] { checkoutDS.FTBDocumentVersion.MinorVersionColumn };
                DataColumn[] matchColumns = new DataColumn[] {
                                                                 checkoutDS.FTBDocumentVersion.MajorVersionColumn,
                                                                 checkoutDS.FTBDocumentVersion.MinorVersionColumn,
                                                                 checkoutDS.FTBDocumentVersion.DocumentIDColumn
                                                             };
                object[] rows = GetRow(historyTable, resultColumns, matchColumns,
                    new string[] { FormatLiteral(majorVersion), FormatLiteral(minorVersion), FormatLiteral(documentID) });

                // The caller's action text is kept unless history already holds this version, in
                // which case SetAsMasterAction replaces it (the same rule as
                // AddMasterVersionHistoryRow).
                string insertedAction = action;
                if (rows != null && rows.Length > 0)
                {
                    insertedAction = rsMgr.GetText("SetAsMasterAction");
                }
                                
                checkoutDS.FTBCheckinHistory.AddFTBCheckinHistoryRow(
                    documentID, DB.User.ID, DateTime.UtcNow,
                    majorVersion, minorVersion, insertedAction, comments);
                InsertDataTableRecords(checkoutDS.FTBCheckinHistory);

                // Pages are removed inside the same scope as the history insert, so an exception
                // here also discards the history row.
                DeleteDataTableRecords(checkoutDS.FTBCheckinPages.TableName,
                                  checkoutDS.FTBCheckinPages.VersionIDColumn.ColumnName,
                                  FormatLiteral(versionID));
                scope.Complete();
            }
            // The scope has already completed, so the history insert and page delete are committed
            // before the ID is returned.
            return versionID;
        }

        internal string GetCheckedOutUserName(Guid versionID)
        {
            // The function runs in the document database and reads the names of the system database's users.
            UseSystemDatabase = false;
            // Reads column 0 of each returned row. A name is returned only when exactly one comes
            // back; zero or several give an empty string.
            string[] userNames = GetStrings("ffn_GetCheckedOutUserName", 0, FormatLiteral(versionID));
            if (userNames.Length == 1)
                return userNames[0];
            else
                return "";
        }

        internal DataSet GetCheckedOutDocuments(Guid userID)
        {
            IDataParameter[] pArray = base.GetParameterArray(1);
            pArray[0] = GetParameter("@userID", userID);
            DataSet ds = GetRecords("fsp_GetCheckedOutData", new string[] { "Checked Out Documents" }, pArray, false);
            return ds;
        }

        /// <summary>
        /// Returns the CheckedOutLocation value of the document's FTBCheckout row, cast to string.
        /// </summary>
        internal string GetCheckedOutLocation(Guid documentID)
        {
            return (string)GetString(checkoutDS.FTBCheckout, checkoutDS.FTBCheckout.CheckedOutLocationColumn, checkoutDS.FTBCheckout.DocumentIDColumn,
                               FormatLiteral(documentID));
        }

        /// <summary>
        /// Both deletes run in one TransactionScope, so the checkout row and the page rows are
        /// removed together or not at all. The checkout delete matches on DocumentID and the page
        /// delete on the given version ID.
        /// </summary>
        private void deleteCheckoutRecord(Guid documentID, Guid checkedOutVersionID)
        {
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                string[] tableName = new string[] { checkoutDS.FTBCheckout.TableName };
                string[] matchColumn = new string[] { checkoutDS.FTBCheckout.DocumentIDColumn.ColumnName };
                DeleteDataTableRecords(tableName, matchColumn, FormatLiteral(documentID));

                DeleteDataTableRecords(checkoutDS.FTBCheckinPages.TableName,
                                  checkoutDS.FTBCheckinPages.VersionIDColumn.ColumnName,
                                  FormatLiteral(checkedOutVersionID));
                scope.Complete();
            }
        }

        /// <summary>
        /// Builds CheckInHistory objects in reverse of the fetched order, then replaces each stored
        /// user ID with that user's distinguished name from the system database.
        /// </summary>
        internal CheckInHistory[] GetVersionHistory(Guid documentID)
        {
            // Clears every table in the DataSet because FTBCheckinHistory is refilled below as the
            // lookup keys for the user query.
            checkoutDS.Clear();
            DataColumn[] userIdColumns = new DataColumn[] {
                                                              checkoutDS.FTBCheckinHistory.UserIDColumn,
                                                              checkoutDS.FTBCheckinHistory.CheckedInTimeColumn,
                                                              checkoutDS.FTBCheckinHistory.MajorVersionColumn,
                                                              checkoutDS.FTBCheckinHistory.MinorVersionColumn,
                                                              checkoutDS.FTBCheckinHistory.ActionColumn,
                                                              checkoutDS.FTBCheckinHistory.CommentColumn
                                                          };
            // The last argument passes the CheckedInTime column name as the ordering column. The
            // loop below reverses whatever order comes back.
            object[][] data = GetRows(checkoutDS.FTBCheckinHistory, userIdColumns, checkoutDS.FTBCheckinHistory.DocumentIDColumn,
                                      FormatLiteral(documentID), checkoutDS.FTBCheckinHistory.CheckedInTimeColumn.ColumnName);

            int rowCount = data.Length;
            CheckInHistory[] checkInHistory = new CheckInHistory[rowCount];

            // Walks the rows backward while filling slots from the front. With 3 rows, i = 2, 1, 0
            // land at indexes 0, 1, 2.
            for (int i = rowCount - 1; i >= 0; i--)   // put in descending order
            {
                // A scratch row carrying only the user ID and time, with an empty document ID and
                // zero versions. These rows are the keys the user lookup below reads.
                checkoutDS.FTBCheckinHistory.AddFTBCheckinHistoryRow(Guid.Empty, (Guid)data[i][0], (DateTime)data[i][1], 0, 0, "", "");
                CheckInHistory checkIn = new CheckInHistory();
                // UserName temporarily holds the user ID as text until the final loop swaps it for
                // the distinguished name.
                checkIn.UserName = data[i][0].ToString();
                checkIn.CheckedInTime = ((DateTime)data[i][1]).ToString();
                // Example: major 2 and minor 3 give "2.3". The integer fields below keep the parts
                // separately for numeric sorting.
                checkIn.Version = ((int)data[i][2]).ToString() + "." + ((int)data[i][3]).ToString();
                checkIn.Action = (string)data[i][4];
                checkIn.MajorVersion = (int)data[i][2];   // so I'll be able to sort with these numbers rather than the dang dotted string.
                checkIn.MinorVersion = (int)data[i][3];
                checkInHistory[rowCount - 1 - i] = checkIn;
            }

            // The user table lives in the system database, so the lookup below must run against
            // it.
            UseSystemDatabase = true; // to get user distinguisehdname

            DataTable user = new DataTable("FTBUser");
            user.Columns.Add("UserID", typeof(Guid));
            user.Columns.Add("DistinguishedName", typeof(string));

            // Fetches FTBUser rows whose UserID matches the UserID column of any scratch history
            // row, then takes the FTBUser table out of the returned DataSet.
            user = GetDataSetRecords(checkoutDS, user, checkoutDS.FTBCheckinHistory.UserIDColumn,
                                     checkoutDS.FTBCheckinHistory.Rows, checkoutDS.FTBCheckinHistory.UserIDColumn.Ordinal).Tables["FTBUser"];

            foreach (CheckInHistory data1 in checkInHistory)
            {
                // Matches on the ID string stored earlier. A user ID with no FTBUser row makes
                // Select return an empty array, and the [0] index then throws.
                data1.UserName = (string)user.Select("UserID='" + data1.UserName + "'")[0]["DistinguishedName"];
            }

            return checkInHistory;
        }

        /// <summary>
        /// Serializes checkOutState into the CheckOutDocInfo column of the document's checkout row
        /// and writes the row back. The row comes from checkoutDS when exactly one is already
        /// loaded; otherwise it is rebuilt from the database.
        /// </summary>
        internal void SaveCheckOutState(Guid documentID, object checkOutState)
        {
            DocumentDS.FTBCheckoutRow row;
            if (checkoutDS.FTBCheckout.Select(checkoutDS.FTBCheckout.DocumentIDColumn.ColumnName + @"=" + FormatLiteral(documentID)).Length == 1)
            {
                row = (DocumentDS.FTBCheckoutRow)checkoutDS.FTBCheckout.Select(checkoutDS.FTBCheckout.DocumentIDColumn.ColumnName + @"=" + FormatLiteral(documentID))[0];
            }
            else
            {
                // need to add one
                DataColumn[] matchColumns = new DataColumn[] {
                                                                 checkoutDS.FTBCheckout.VersionIDColumn,
                                                                 checkoutDS.FTBCheckout.UserIDColumn,
                                                                 checkoutDS.FTBCheckout.CheckedOutTimeColumn,
                                                                 checkoutDS.FTBCheckout.CheckedOutLocationColumn,
                                                                 checkoutDS.FTBCheckout.CheckedOutVersionIDColumn
                                                             };

                // Reads the stored checkout columns for the document so a local row can be added
                // with the same values. A null or short result from GetRow fails at the casts
                // below.
                object[] data = GetRow(checkoutDS.FTBCheckout, matchColumns, checkoutDS.FTBCheckout.DocumentIDColumn, FormatLiteral(documentID));

                row = checkoutDS.FTBCheckout.AddFTBCheckoutRow(documentID, (Guid)data[0], (Guid)data[1], (DateTime)data[2], (string)data[3], (Guid)data[4], null, new Rowver(8));
            }

            // AcceptChanges marks the row Unchanged, so the assignment below leaves it Modified.
            // That is the state an update treats as a change to an existing record rather than a
            // new row.
            row.AcceptChanges();
            row.CheckOutDocInfo = Utils.Serialize(checkOutState);
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                UpdateDataTableRecords(checkoutDS.FTBCheckout);
                scope.Complete();
            }
        }

        /// <summary>
        /// Returns UserID, CheckOutDocInfo and TimeStamp, in that order, from the checkout row
        /// matching both the document and the user.
        /// </summary>
        internal object[] GetCheckOutStateInfo(Guid documentID, Guid userID)
        {
            DataColumn[] matchColumns = new DataColumn[] {
                                                             checkoutDS.FTBCheckout.DocumentIDColumn,
                                                             checkoutDS.FTBCheckout.UserIDColumn
                                                         };
            string[] matchValues = new string[] { FormatLiteral(documentID), FormatLiteral(userID) };
            DataColumn[] resultColumns = new DataColumn[] {
                                                              checkoutDS.FTBCheckout.UserIDColumn,
                                                              checkoutDS.FTBCheckout.CheckOutDocInfoColumn,
                                                              checkoutDS.FTBCheckout.TimeStampColumn
                                                          };
            return GetRow(checkoutDS.FTBCheckout, resultColumns, matchColumns, matchValues);
        }

        /// <summary>
        /// Reads the TimeStamp column of the document's FTBCheckout row as a Rowver.
        /// </summary>
        internal Rowver GetCheckedOutTimeStamp(Guid documentID)
        {
            return GetTimestamp(checkoutDS.FTBCheckout.TimeStampColumn, checkoutDS.FTBCheckout.DocumentIDColumn, documentID);
        }
    }
}
