/*
 * Reads, lists, creates, updates and deletes rows of the FTBSharePointServer table through
 * ObjectBase's row helpers, and checks SharePoint server machine IDs against the license. An
 * instance is bound to one ObjectID: EstablishObject loads that row into the base object fields
 * and the private fields, and update later compares the caller's contract with those loaded values
 * so that only changed columns are written. Set calls add when the contract ID is empty and update
 * otherwise, both inside a TransactionScope, so a check that throws leaves the scope uncompleted.
 * GetSharePointServers reads the whole table, and IsMachineActive, CheckNameAvailable and
 * CheckLicensing each reuse it to scan every server row.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;

using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// An instance holds one server row, but GetSharePointServers and the licensing checks work on
    /// the whole table whichever ID the instance holds.
    /// </summary>
    public class FBSharePointServer : ObjectBase
    {
        #region Private Members

        // ================================================================================
        //  Private members
        // ================================================================================
        private SharePointServerDS _objSharePointServerDS;

        /// <summary>
        /// These hold the loaded row's name, machine ID and authorized flag. EstablishObject fills
        /// them, and update compares against them as the before-values.
        /// </summary>
        private string serverName;
        private int machineID;
        private bool authorized;

        #endregion

        #region Standard method and property implementations

        // ================================================================================
        //  Standard method and property implementations
        // ================================================================================

        /// <summary>
        /// Initializes a new instance of the FBSharePointServer class using an existing dataset. For internal use only.
        /// </summary>
        /// <param name="db">A Database instance supplied by the OAL.</param>
        /// <param name="ds">A SharePointServerDS object.</param>
        FBSharePointServer(Database db, SharePointServerDS ds)
            : base(db, ds)
        {
            _objSharePointServerDS = ds;
            UseSystemDatabase = true;

            TimestampColumn = _objSharePointServerDS.FTBSharePointServer.TimeStampColumn;
            ObjectIDColumn = _objSharePointServerDS.FTBSharePointServer.ServerIDColumn;
        }

        /// <summary>
        /// Initializes a new instance of the FBSharePointServer class with a specified ID. For internal use only.
        /// </summary>
        /// <param name="db">A Database instance supplied by the OAL.</param>
        /// <param name="id">The ID of this object (Guid).</param>
        internal FBSharePointServer(Database db, Guid id)
            : this(db, new SharePointServerDS())
        {
            // Only the ID is stored here and nothing is read yet. The factory calls
            // EstablishObject only for a non-empty ID, so a new object keeps the base defaults.
            ObjectID = id;

            // leave out all data initialization
        }


        #endregion

        #region Internal Methods
        /// <summary>
        /// Loads the row whose ServerID equals ObjectID. The column array fixes the positions used
        /// below (0 ID, 1 name, 2 machine ID, 3 authorized, 4 timestamp, 5 created, 6 modified), so
        /// reordering it means changing every index.
        /// </summary>
        internal void EstablishObject()
        {
            // reify the object - read in the detail
            object[] values = GetRow(_objSharePointServerDS.FTBSharePointServer, 
                new DataColumn[] {
                    _objSharePointServerDS.FTBSharePointServer.ServerIDColumn,
                    _objSharePointServerDS.FTBSharePointServer.ServerNameColumn,
                    _objSharePointServerDS.FTBSharePointServer.MachineIDColumn,
                    _objSharePointServerDS.FTBSharePointServer.AuthorizedColumn,
                    _objSharePointServerDS.FTBSharePointServer.TimeStampColumn,
                    _objSharePointServerDS.FTBSharePointServer.DateCreatedColumn,
                    _objSharePointServerDS.FTBSharePointServer.DateModifiedColumn },
                _objSharePointServerDS.FTBSharePointServer.ServerIDColumn, 
                FormatLiteral(ObjectID));

            // A null result means the ID has no row, and loading stops here with an OALException.
            if (values == null)
            {
                throw new OALException(rsMgr.GetText("FBSPServerNotFound"));
            }

            // The ID goes through ToString and the Guid string constructor, so any column value
            // whose text is a Guid is accepted.
            ObjectID = new Guid(values[0].ToString());
            // The name column feeds both ObjectName and serverName. The description is not read,
            // so ObjectDescription is reset to empty.
            ObjectName = (string)values[1];
            ObjectDescription = "";
            ObjectDateCreated = (DateTime) values[5];
            ObjectDateModified = (DateTime) values[6];
            // A null timestamp value gives a fresh Rowver; otherwise the byte array is converted
            // through Rowver's explicit conversion.
            ObjectTimestamp = (values[4] != null) ? (Rowver)(byte[]) values[4] : new Rowver();
            // DBNull columns fall back to an empty string, 0 and false, and update then treats
            // these as the current values.
            serverName = (values[1] != System.DBNull.Value) ? (string) values[1] : "";
            machineID = (values[2] != System.DBNull.Value) ? (int) values[2] : 0;
            authorized = (values[3] != System.DBNull.Value) ? (bool) values[3] : false;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets all SharePoint servers.
        /// </summary>
        /// <returns>Returns an array of SharePointServer</returns>
        public DORLERIA.FortisBlue.Server.DataContracts.SharePointServer[] GetSharePointServers()
        {
            // Passing a null filter column and value reads the whole table. The same seven columns
            // are requested in the same order as in EstablishObject.
            object[][] test = GetRows(_objSharePointServerDS.FTBSharePointServer,
                new DataColumn[] {
                    _objSharePointServerDS.FTBSharePointServer.ServerIDColumn,
                    _objSharePointServerDS.FTBSharePointServer.ServerNameColumn,
                    _objSharePointServerDS.FTBSharePointServer.MachineIDColumn,
                    _objSharePointServerDS.FTBSharePointServer.AuthorizedColumn,
                    _objSharePointServerDS.FTBSharePointServer.TimeStampColumn,
                    _objSharePointServerDS.FTBSharePointServer.DateCreatedColumn,
                    _objSharePointServerDS.FTBSharePointServer.DateModifiedColumn },
                null, null);
            // The array is sized by the row count, so an empty table gives an empty array, not
            // null.
            DORLERIA.FortisBlue.Server.DataContracts.SharePointServer[] returnArray = new DORLERIA.FortisBlue.Server.DataContracts.SharePointServer[test.GetLength(0)];
            for (int i = 0; i < returnArray.Length; i++)
            {
                // Each row maps by position into a new contract. Description is always empty
                // because that column is not read, and the casts require that no column is DBNull.
                object[] values = test[i];
                returnArray[i] = new FortisBlue.Server.DataContracts.SharePointServer();
                returnArray[i].ID = (Guid)values[0];
                returnArray[i].Name = (string)values[1];
                returnArray[i].Description = "";
                returnArray[i].MachineID = (int)values[2];
                returnArray[i].Authorized = (bool)values[3];
                returnArray[i].TimeStamp = (byte[])values[4];
                returnArray[i].DateCreated = (DateTime)values[5];
                returnArray[i].DateModified = (DateTime)values[6];
            }
            return returnArray;
        }

       
        

        /// <summary>
        /// return the results for this SharePoint server for use with UI controls.
        /// </summary>
        /// <returns></returns>
        public DORLERIA.FortisBlue.Server.DataContracts.SharePointServer Get()
        {
            // This is the same read as EstablishObject but through GetRows, filtered on this
            // instance's ObjectID.
            object[][] test = GetRows(_objSharePointServerDS.FTBSharePointServer,
                new DataColumn[] {
                    _objSharePointServerDS.FTBSharePointServer.ServerIDColumn,
                    _objSharePointServerDS.FTBSharePointServer.ServerNameColumn,
                    _objSharePointServerDS.FTBSharePointServer.MachineIDColumn,
                    _objSharePointServerDS.FTBSharePointServer.AuthorizedColumn,
                    _objSharePointServerDS.FTBSharePointServer.TimeStampColumn,
                    _objSharePointServerDS.FTBSharePointServer.DateCreatedColumn,
                    _objSharePointServerDS.FTBSharePointServer.DateModifiedColumn },
                _objSharePointServerDS.FTBSharePointServer.ServerIDColumn, FormatLiteral(ObjectID));
            // When no row matches, this default contract is returned, so the caller gets an object
            // with default field values rather than null or an exception.
            DORLERIA.FortisBlue.Server.DataContracts.SharePointServer returnArray = new DORLERIA.FortisBlue.Server.DataContracts.SharePointServer();
            if (test.GetLength(0) > 0)
            {
                object[] values = test[0];
                returnArray = new FortisBlue.Server.DataContracts.SharePointServer();
                returnArray.ID = (Guid)values[0];
                returnArray.Name = (string)values[1];
                returnArray.Description = "";
                returnArray.MachineID = (int)values[2];
                returnArray.Authorized = (bool)values[3];
                returnArray.TimeStamp = (byte[])values[4];
                returnArray.DateCreated = (DateTime)values[5];
                returnArray.DateModified = (DateTime)values[6];
            }
            return returnArray;
        }

        /// <summary>
        /// Delete a SharePoint server
        /// </summary>
        /// <param name="serverid">The SharePoint server id to delete.</param>
        public void Delete(Guid serverid)
        {
            // Deletes by the serverid argument, not by this instance's ObjectID. The scope option
            // and transaction options come from the base.
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                int[] res = DeleteDataTableRecords(
                    new string[] { _objSharePointServerDS.FTBSharePointServer.TableName },
                    new string[] { _objSharePointServerDS.FTBSharePointServer.ServerIDColumn.ColumnName },
                    new string[] { FormatLiteral(serverid) });

                // res holds one count per table name passed. Zero deleted rows throws before
                // Complete, so the scope is disposed uncompleted and the transaction rolls back.
                if (res[0] == 0)
                {
                    throw new OALSafeException(rsMgr.GetText("FBSPServerNotFound"));
                }

                // Done
                scope.Complete();
            }

        }


        /// <summary>
        /// Update or create field values.
        /// </summary>
        /// <param name="sharePointServer">SharePoint Server information.</param>
        /// <returns></returns>
        public Guid Set(FortisBlue.Server.DataContracts.SharePointServer sharePointServer)
        {
            // Both branches run inside the scope, so an exception from add or update skips
            // Complete and rolls the work back.
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                // An empty contract ID means a new server, and add generates a fresh ObjectID. Any
                // other ID is applied as an update of the row this instance was loaded for.
                if (sharePointServer.ID == Guid.Empty)
                {
                    add(sharePointServer);
                }
                else
                {
                    update(sharePointServer);
                }

                scope.Complete();
                // Returns this instance's ObjectID. After add that is the new Guid; after update
                // it is the loaded row's ID, which need not equal sharePointServer.ID.
                return ObjectID;
            }
        }

        /// <summary>
        /// Is this machines ID active.
        /// </summary>
        /// <param name="machineID">An integer represent the machine id.</param>
        /// <returns>bool.</returns>
        public bool IsMachineActive(int machineID)
        {
            bool authorized = false;
            LicenseInfo info = LicenseManager.GetLicenseInfo();
            // When the license turns off machine identification, every machine counts as active
            // and the table is not read.
            if (info.DisableMachineIdentification)
            {
                return true;
            }
            // This local array hides the dataset field of the same name for the rest of the
            // method.
            DORLERIA.FortisBlue.Server.DataContracts.SharePointServer[] _objSharePointServerDS = GetSharePointServers();
            // The loop does not break, so when several rows share the machine ID the last row's
            // flag wins; for example, rows (7, true) then (7, false) give false.
            for (int i = 0; i < _objSharePointServerDS.Length; i++)
            {
                if (_objSharePointServerDS[i].MachineID == machineID)
                {
                    authorized = _objSharePointServerDS[i].Authorized;
                }
            }

            // An unknown or unauthorized machine throws instead of returning false, so a normal
            // return is always true.
            if (!authorized)
                throw new OALSafeException(rsMgr.GetText("FBSPServerNotFound"));

            return authorized;
        }

        /// <summary>
        /// Check name availability and throw exception if necessary.
        /// </summary>
        /// <param name="name">Name of the SharePoint server</param>
        /// <returns></returns>
        bool CheckNameAvailable(string name)
        {
            DORLERIA.FortisBlue.Server.DataContracts.SharePointServer[] items = GetSharePointServers();
            foreach (DORLERIA.FortisBlue.Server.DataContracts.SharePointServer item in items)
            {
                // The comparison ignores case through ToUpper, so an existing "Srv1" rejects
                // "SRV1". The first match throws, so the true result only means there was no
                // clash.
                if (item.Name.ToUpper() == name.ToUpper())
                    throw new OALSafeException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SPSvrExists"));
            }

            return true;
        }

        /// <summary>
        /// Checks a machine ID against the license's SharePoint server count, counting only
        /// authorized rows. The method either throws or returns true.
        /// </summary>
        bool CheckLicensing(int machineID)
        {
            bool result = true;
            DORLERIA.FortisBlue.Server.DataContracts.SharePointServer[] items = GetSharePointServers();
            Hashtable ht = new Hashtable();
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Authorized)
                {
                    // Hashtable.Add throws ArgumentException on a repeated key, so two authorized
                    // rows with the same machine ID fail here before any license check.
                    ht.Add(items[i].MachineID, items[i]);
                }
            }
            int cnt = 0;
            LicenseInfo info =  LicenseManager.GetLicenseInfo();
            cnt = info.NumSharePointServers;
            // A license that allows zero SharePoint servers rejects every machine.
            if (cnt == 0)
            {
                throw new OALSafeException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SPSvrCountExceeded"));
            }
            if (ht.Keys.Count > cnt)
            {
                throw new OALSafeException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SPSvrCountExceeded"));
            }
            // At the limit, only an already-authorized machine passes. With a count of 2 and
            // authorized IDs 10 and 11, machine 11 passes and 12 throws SPMachineIDChanged; with a
            // count of 3, machine 12 also passes.
            if (ht.Keys.Count == cnt && !ht.ContainsKey(machineID))
            {
                throw new OALSafeException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SPMachineIDChanged"));
            }

            return result;
        }

        void add(DORLERIA.FortisBlue.Server.DataContracts.SharePointServer sharePointServer)
        {
            // The name check runs first, so a duplicate name throws before ObjectID or the dataset
            // changes.
            CheckNameAvailable(sharePointServer.Name);
            // initialize all values
            ObjectID = Guid.NewGuid();
            ObjectTimestamp = new Rowver();
            ObjectName = sharePointServer.Name;
            ObjectDescription = sharePointServer.Description;

            ObjectDateCreated = DateTime.UtcNow;
            ObjectDateModified = DateTime.UtcNow;

            // now the data set
            _objSharePointServerDS.Clear();
            // The dataset was just cleared, so this new row is the only one the insert sends.
            SharePointServerDS.FTBSharePointServerRow row = _objSharePointServerDS.FTBSharePointServer.NewFTBSharePointServerRow();
            // ItemArray is positional. This order (name, machine ID, authorized, timestamp,
            // created, modified, description, ID) must match the table's column order, which
            // differs from the read order used in EstablishObject.
            row.ItemArray = new object[] {
                ObjectName,
                sharePointServer.MachineID,
                sharePointServer.Authorized,
                (byte[])ObjectTimestamp,
                ObjectDateCreated,
                ObjectDateModified,
                ObjectDescription, 
                ObjectID};
            _objSharePointServerDS.FTBSharePointServer.AddFTBSharePointServerRow(row);

            // set it all in the db
            int[] res = InsertDataTableRecords(
                new DataTable[] { _objSharePointServerDS.FTBSharePointServer });

            // Exactly one inserted row is expected. Any other count throws, which leaves Set's
            // scope uncompleted.
            if (res[0] != 1)
            {
                throw new OALException(rsMgr.GetText("InsertSharePointServer"));
            }

        }

        void update(DORLERIA.FortisBlue.Server.DataContracts.SharePointServer sharePointServer)
        {
            // Optimistic concurrency: the row version from GetTimestamp must equal the one the
            // caller read; otherwise the caller's data is stale and SharePointServerNotCurrent is
            // thrown.
            if (GetTimestamp() != (Rowver) sharePointServer.TimeStamp)
            {
                throw new OALSafeException(rsMgr.GetText("SharePointServerNotCurrent"));
            }

            // get the data from the db to begin with, fix that row, set it back
            _objSharePointServerDS.FTBSharePointServer.NewFTBSharePointServerRow();
            // Builds the row in memory from the caller's name, machine ID and authorized flag,
            // plus this object's loaded description, dates and ID. The [0] indexing below takes
            // this to be the table's first row.
            _objSharePointServerDS.FTBSharePointServer.AddFTBSharePointServerRow(sharePointServer.Name,
                sharePointServer.MachineID,
                sharePointServer.Authorized,
                (byte[])ObjectTimestamp,
                ObjectDateCreated,
                ObjectDateModified,
                ObjectDescription,
                ObjectID);
            // AcceptChanges marks the row Unchanged, so only the assignments that follow count as
            // edits.
            _objSharePointServerDS.FTBSharePointServer.AcceptChanges();
            // Each field is compared with the value EstablishObject loaded, and its column is
            // listed only when it differs. For example, changing only Authorized from false to
            // true sends Authorized and DateModified.
            ArrayList changes = new ArrayList();
            // this is a little clunky, but we'll code all of this up so that we don't update
            //  data (and timestamps) needlessly
            if (this.ObjectName != sharePointServer.Name)
            {
                changes.Add(_objSharePointServerDS.FTBSharePointServer.ServerNameColumn);
                _objSharePointServerDS.FTBSharePointServer[0].ServerName = sharePointServer.Name;
            }
            if (this.ObjectDescription != sharePointServer.Description)
            {
                changes.Add(_objSharePointServerDS.FTBSharePointServer.DescriptionColumn);
                _objSharePointServerDS.FTBSharePointServer[0].Description = sharePointServer.Description;
            }
            if (this.machineID != sharePointServer.MachineID)
            {
                changes.Add(_objSharePointServerDS.FTBSharePointServer.MachineIDColumn);
                _objSharePointServerDS.FTBSharePointServer[0].MachineID = sharePointServer.MachineID;

            }
            if (this.authorized != sharePointServer.Authorized)
            {
                changes.Add(_objSharePointServerDS.FTBSharePointServer.AuthorizedColumn);
                _objSharePointServerDS.FTBSharePointServer[0].Authorized = sharePointServer.Authorized;
            }  
            // always do date modified, as it reflects a change
            changes.Add(_objSharePointServerDS.FTBSharePointServer.DateModifiedColumn);
            _objSharePointServerDS.FTBSharePointServer[0].DateModified = DateTime.UtcNow;

            // now actually do the memory update
            DataColumn[] cols = (DataColumn[])changes.ToArray(typeof(DataColumn));
            // Writes only the listed columns of the row, matched on ServerID.
            UpdateDataTableRecords(
                new DataTable[] { _objSharePointServerDS.FTBSharePointServer },
                new string[] { _objSharePointServerDS.FTBSharePointServer.TableName },
                cols,
                new DataColumn[] { _objSharePointServerDS.FTBSharePointServer.ServerIDColumn });

        }



        #endregion
    }
}
