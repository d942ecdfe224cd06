/*
 * Manages auditing against one fixed auditing database: which events are enabled per database,
 * reason-code lists, writing event records, and reporting, deleting and archiving them. Each
 * public static entry point builds a fresh Auditing instance on that database and calls one
 * private instance method, which works through the per-instance typedDS. Writing an event first
 * asks isEventEnabled, which reads a process-wide cache (settingsDS) under staticDataSetLock. That
 * cache is cleared whenever the server timestamp for setting 1 differs from
 * staticDataSetTimestamp. UpdateSettings writes a new timestamp in the same transaction as the
 * settings rows, so later checks reload the changed settings.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// One instance serves one call. The base class is given the auditing database, never the
    /// database the event happened in; that one is kept separately in eventDB.
    /// </summary>
    public class Auditing : ObjectBase
    {
        private const string strAuditTableMappings = "AddAuditRecord";
        private const string strDatabasesTableMappings = "AvailableDatabase";
        private const string strReasonCodeTableMappings = "CheckReasonCode";
        private const string strSystemEvents = "System Events";
        private const string strClientEvents = "Client Events";
        private const string strConfigurableEvents = "ConfigurableEvents";
        private const string strClientEventsNode = "ClientEvents";
        private const string strEvent = "Event";
        private const string strSuccess = "Success";
        private const string strFail = "Fail";
        private const string strReasonCode = "ReasonCode";
        private const string strMayBeDisable = "MayBeDisable";
        /// <summary>
        /// Used in getReportRows as the column that the client sort key ObjectName maps to.
        /// </summary>
        private const string strName = "Name";

        private const string strDatabase = "Database";
        private const string strDataBaseID = "ID";
        private const string strEventNode = "//Event";

        /// <summary>
        /// Key of the auditing database; GetAuditingDatabase resolves it for a user and
        /// GetAuditDatabaseID returns it unchanged.
        /// </summary>
        private static Guid auditingDatabaseID = new Guid("{BDB3D577-F250-475C-9E71-592D156A6C74}");
        /// <summary>
        /// Cache of event names and settings shared by every instance in the process and read only
        /// by isEventEnabled; any read or reload must hold staticDataSetLock. Its FTBTimestamps
        /// columns also identify the timestamp row that is checked and bumped.
        /// </summary>
        private static AuditingDS settingsDS = new AuditingDS();
        /// <summary>
        /// Last server timestamp seen for setting 1. A default-constructed Rowver means no value
        /// has been read yet, which the private constructor checks for.
        /// </summary>
        private static Rowver staticDataSetTimestamp = new Rowver();
        /// <summary>
        /// Guards settingsDS and staticDataSetTimestamp, which isEventEnabled reads and clears from
        /// any instance.
        /// </summary>
        private static object staticDataSetLock = new object();

        /// <summary>
        /// The same data set that was handed to the base constructor. Every operation clears the
        /// tables it needs before filling them, so one instance can run several steps in turn.
        /// </summary>
        private AuditingDS typedDS;
        /// <summary>
        /// Database in which the audited event occurred. It is null for events not tied to a
        /// database; EventDatabaseID then gives Guid.Empty, and no database link row is written.
        /// </summary>
        private Database eventDB;

        private string EventDatabaseName
        {
            get
            {
                if (eventDB == null)
                {
                    return "";
                }
                return eventDB.Name;
            }
        }

        /// <summary>
        /// Guid.Empty when there is no event database. isEventEnabled uses this value as the
        /// settings key, and addEventRecord uses it to decide whether to write an FTBDBEvent row.
        /// </summary>
        private Guid EventDatabaseID
        {
            get
            {
                if (eventDB == null)
                {
                    return Guid.Empty;
                }
                return eventDB.ID;
            }
        }

        /// <summary>
        /// Connects to the auditing database, not to db; db is stored only so that the event can be
        /// linked to it and its per-database settings can be checked.
        /// </summary>
        internal Auditing(UserGrp user, Database db) : this(GetAuditingDatabase(user), new AuditingDS())
        {
            eventDB = db;
        }

        internal Auditing(UserGrp user) : this(GetAuditingDatabase(user), new AuditingDS())
        {
            eventDB = null;
        }

        /// <summary>
        /// Shared by both internal constructors, which always pass a new AuditingDS.
        /// </summary>
        private Auditing(Database db, AuditingDS dsAuditing): base(db, dsAuditing)
        {
            UseSystemDatabase = false;

            typedDS = dsAuditing;

            // A Rowver equal to a new one means the cache stamp was never loaded. Reading it here
            // gives insureStaticDataFreshness a baseline to compare against, instead of clearing
            // an empty cache on the first audited event.
            if (staticDataSetTimestamp == new Rowver())
            {
                staticDataSetTimestamp = GetTimestamp(settingsDS.FTBTimestamps.TimestampColumn, settingsDS.FTBTimestamps.SettingColumn, 1);            
            }
        }
        
        #region settings
        /// <summary>
        /// Builds the client view of one event list from typedDS, so getSettingsData must have run
        /// first. Only event-name rows whose DatabaseSpecific flag equals databaseSpecific are
        /// used, sorted by event name. Each event is then matched with its setting row for dbID.
        /// System events pass Guid.Empty as dbID, the same key that UpdateSettings uses when saving
        /// them.
        /// </summary>
        private FortisBlue.Server.DataContracts.AuditingEvent[] getAuditEvents(bool databaseSpecific, Guid dbID)
        {
            // Builds a DataTable.Select filter expression, so the filtering below runs in memory
            // over rows already loaded.
            string whereClause = FormatSelectColumnname(typedDS.FTBEventName.DatabaseSpecificColumn.ColumnName) + "=" + FormatLiteral(databaseSpecific);
            
            //Folder and Query events are filtered out for the enterprise global database
            if (dbID.ToString().ToUpper() == "2E1785D6-FECD-45DA-838A-AC1C4C6FCF9E".ToUpper())
            {
                // The exclusions apply only to the database-specific list for that ID; its
                // system-event list is filtered by the flag alone. Both sides are upper-cased, so
                // the ID comparison ignores case.
                if (databaseSpecific)
                {
                    whereClause += " AND " + FormatSelectColumnname(typedDS.FTBEventName.EventGroupNameColumn.ColumnName) + "<>'Folder'";
                    whereClause += " AND " + FormatSelectColumnname(typedDS.FTBEventName.EventGroupNameColumn.ColumnName) + "<>'Query'";
                }
            }

            // The second argument sorts the matched rows by event name.
            AuditingDS.FTBEventNameRow[] evRows = (AuditingDS.FTBEventNameRow[]) typedDS.FTBEventName.Select(whereClause, typedDS.FTBEventName.EventNameColumn.ColumnName);
            
            FortisBlue.Server.DataContracts.AuditingEvent[] auditEvents = new FortisBlue.Server.DataContracts.AuditingEvent[evRows.Length];
            int i = 0;

            foreach (AuditingDS.FTBEventNameRow row in evRows)
            {
                auditEvents[i] = new FortisBlue.Server.DataContracts.AuditingEvent();
                auditEvents[i].EventGroupName = row.EventGroupName;
                auditEvents[i].EventName = row.EventName;
                auditEvents[i].MayBeDisabled = row.MayBeDisabled;
                auditEvents[i].ReasonCodeSettingAvailable = row.ReasonCodeSettingAvailable;

                // A stored setting row is what marks an event as enabled for a given database; a
                // missing row means "default" rather than "disabled".
                whereClause = FormatSelectColumnname(typedDS.FTBEventSetting.EventNameIDColumn.ColumnName) + "=" + FormatLiteral(row.EventNameID);
                whereClause += " AND " + FormatSelectColumnname(typedDS.FTBEventSetting.DatabaseIDColumn.ColumnName) + "=" + FormatLiteral(dbID);
                AuditingDS.FTBEventSettingRow[] settingsRows = (AuditingDS.FTBEventSettingRow[]) typedDS.FTBEventSetting.Select(whereClause);

                // Without a setting row, only events that may not be disabled report as enabled.
                // For example, MayBeDisabled true gives Enabled false, and MayBeDisabled false
                // gives Enabled true.
                if (settingsRows.Length == 0)
                {
                    if (row.MayBeDisabled)
                    {
                        auditEvents[i].Enabled = false;
                    }
                    else
                    {
                        auditEvents[i].Enabled = true;
                    }
                    auditEvents[i].ReasonCodeListName = "";
                }
                else
                {
                    // A setting row means enabled whatever MayBeDisabled says. A null reason-code
                    // list and an empty one both reach the client as "".
                    auditEvents[i].Enabled = true;
                    if (settingsRows[0].IsReasonCodeListNull() || settingsRows[0].ReasonCodeList == "")
                    {
                        auditEvents[i].ReasonCodeListName =""; 
                    }
                    else
                    {
                        auditEvents[i].ReasonCodeListName = settingsRows[0].ReasonCodeList;
                    }
                }  
                i++;
            }
            return auditEvents;
        }

        /// <summary>
        /// Produces one entry for each database returned by GetUserAndInboxDatabaseNamesAndIDs.
        /// Each entry carries that database's database-specific events, resolved against its own
        /// settings rows. It relies on typedDS already holding the settings loaded by
        /// getSettingsData.
        /// </summary>
        private FortisBlue.Server.DataContracts.AuditingDatabaseEvents[] getDatabaseEvents()
        {
            FortisBlue.Server.DataContracts.DatabaseUsers[] databases = DB.GetUserAndInboxDatabaseNamesAndIDs();
            FortisBlue.Server.DataContracts.AuditingDatabaseEvents[] dbEvents = new FortisBlue.Server.DataContracts.AuditingDatabaseEvents[databases.Length];
            int i = 0;
            foreach (FortisBlue.Server.DataContracts.DatabaseUsers db in databases)
            {
                dbEvents[i] = new FortisBlue.Server.DataContracts.AuditingDatabaseEvents();
                dbEvents[i].DatabaseID = db.DBID;
                dbEvents[i].DatabaseName = db.DBName;
                dbEvents[i].DatabaseEvents = getAuditEvents(true, db.DBID);
                i++;
            }
            return dbEvents;
        }

        /// <summary>
        /// Clearing both tables first means a repeated call replaces the loaded rows rather than
        /// adding to them. The event-name table is loaded with its group-name and position columns
        /// passed in; the settings table is loaded whole.
        /// </summary>
        private void getSettingsData()
        {
            typedDS.FTBEventName.Clear();
            typedDS.FTBEventSetting.Clear();
            GetRecords(typedDS, new DataTable[] { typedDS.FTBEventName }, null, null, null, null, null, new DataColumn[] { typedDS.FTBEventName.EventGroupNameColumn, typedDS.FTBEventName.EventPositionColumn });
            GetRecords(typedDS, new DataTable[] { typedDS.FTBEventSetting }, null, null, null, null,null,null);
        }

        /// <summary>
        /// Read-only: loads all settings once, then derives the system list (key Guid.Empty) and
        /// every per-database list from the same in-memory data.
        /// </summary>
        public static FortisBlue.Server.DataContracts.AuditingEventSettings GetSettings(UserGrp user)
        {
            FortisBlue.Server.DataContracts.AuditingEventSettings settings = new FortisBlue.Server.DataContracts.AuditingEventSettings(); 
            Auditing audit = new Auditing(user);
            audit.getSettingsData();
            settings.SystemEvents = audit.getAuditEvents(false, Guid.Empty);
            settings.DatabaseEventsDatabases = audit.getDatabaseEvents();
            return settings;
        }

        /// <summary>
        /// Applies client changes to the in-memory settings rows only; nothing reaches the server
        /// until updateSettingsData runs. Each event must match exactly one event-name row by group
        /// and name. Otherwise InvalidParameters is thrown, UpdateSettings never reaches the save
        /// step, and earlier in-memory changes are discarded with the instance.
        /// </summary>
        private void updateEvents(FortisBlue.Server.DataContracts.AuditingEvent[] auditEvents, Guid databaseID)
        {
            foreach (FortisBlue.Server.DataContracts.AuditingEvent auditEvent in auditEvents)
            {
                string whereClause = FormatSelectColumnname(typedDS.FTBEventName.EventGroupNameColumn.ColumnName) + "=" + FormatLiteral(auditEvent.EventGroupName);
                whereClause += " AND " + FormatSelectColumnname(typedDS.FTBEventName.EventNameColumn.ColumnName) + "=" + FormatLiteral(auditEvent.EventName);
                AuditingDS.FTBEventNameRow[] evRows = (AuditingDS.FTBEventNameRow[])typedDS.FTBEventName.Select(whereClause);
                if ( evRows.Length != 1)
                {
                    throw new OALException(rsMgr.GetText("InvalidParameters"));
                }

                whereClause = FormatSelectColumnname(typedDS.FTBEventSetting.EventNameIDColumn.ColumnName) + "=" + FormatLiteral(evRows[0].EventNameID);
                whereClause += " AND " + FormatSelectColumnname(typedDS.FTBEventSetting.DatabaseIDColumn.ColumnName) + "=" + FormatLiteral(databaseID);
                AuditingDS.FTBEventSettingRow[] settingsRows = (AuditingDS.FTBEventSettingRow[])typedDS.FTBEventSetting.Select(whereClause);

                // Enabling adds a setting row or overwrites the one already there. The reason-code
                // list name is kept only when the event offers a reason-code setting; otherwise
                // null is stored.
                if (auditEvent.Enabled)
                {
                    Object reasonCodeListID;
                    if (auditEvent.ReasonCodeSettingAvailable)
                    {
                        reasonCodeListID = auditEvent.ReasonCodeListName;
                    }
                    else
                    {
                        reasonCodeListID = null;
                    }
                    if (settingsRows.Length == 0)
                    {
                        typedDS.FTBEventSetting.AddFTBEventSettingRow(databaseID, evRows[0].EventNameID, (string)reasonCodeListID);
                    }
                    else
                    {
                        settingsRows[0].ReasonCodeList = (string)reasonCodeListID;
                    }
                }
                else
                {
                    // Disabling removes the setting row. If the event may not be disabled,
                    // getAuditEvents will still report it as enabled afterwards, because of the
                    // no-row rule.
                    if (settingsRows.Length != 0)
                    {
                        settingsRows[0].Delete();
                    }
                }
            }            
        }

        /// <summary>
        /// Writes the pending setting-row changes in one transaction: inserts, then updates, then
        /// deletes. GetChanges returns null when no row is in that state, hence the checks. If any
        /// step throws, the scope is disposed without Complete and nothing is committed.
        /// </summary>
        private void updateSettingsData()
        {
            using (TransactionScope scope = new TransactionScope(scopeOption, options)) 
            {
                DataTable addedRecords = typedDS.FTBEventSetting.GetChanges(DataRowState.Added);
                if (addedRecords != null)
                {
                    InsertDataTableRecords(new DataTable[] { addedRecords });
                }

                DataTable modRecords = typedDS.FTBEventSetting.GetChanges(DataRowState.Modified);
                if (modRecords != null)
                {
                    UpdateDataTableRecords(modRecords);
                }

                DataTable delRecords = typedDS.FTBEventSetting.GetChanges(DataRowState.Deleted);
                if (delRecords != null)
                {
                    DeleteDataTableRecords(new DataTable[] { delRecords });
                }

                // Writing a new stamp for setting 1 makes insureStaticDataFreshness see a
                // mismatch, so later isEventEnabled calls reload the changed settings.
                UpdateTimestamp(settingsDS.FTBTimestamps.TimestampColumn, settingsDS.FTBTimestamps.SettingColumn, 1);
                // The settings change is itself recorded as an admin event inside the same
                // transaction, so it commits or rolls back together with the settings.
                this.AuditEvent(ObjectTypes.AdminSetting, FortisBlue.Server.DataContracts.AuditEvent.AdminEventUpdate);

                scope.Complete();
            }
        }

        /// <summary>
        /// The call order matters. Load every current setting, apply the system events under
        /// Guid.Empty, apply each database's events under its ID, then persist the accumulated row
        /// changes and the new timestamp together.
        /// </summary>
        public static void UpdateSettings(UserGrp user, FortisBlue.Server.DataContracts.AuditingEventSettings settings)
        {
            Auditing audit = new Auditing(user);
            audit.getSettingsData();
            audit.updateEvents(settings.SystemEvents, Guid.Empty);
            foreach (FortisBlue.Server.DataContracts.AuditingDatabaseEvents dbEvent in settings.DatabaseEventsDatabases)
            {
                audit.updateEvents(dbEvent.DatabaseEvents, dbEvent.DatabaseID);
            }
            audit.updateSettingsData();
        }
        #endregion

        #region ReasonCodeLists
        public static FortisBlue.Server.DataContracts.AuditingReasonCodeList[] GetReasonCodeLists(UserGrp user)
        {
            Auditing audit = new Auditing(user);
            return audit.getReasonCodeLists();
        }
        
        /// <summary>
        /// Returns a summary of every reason-code list without its items. The object array
        /// positions follow the columns array: 0 ID, 1 Name, 2 DateCreated, 3 DateModified, 4
        /// Description, 5 Timestamp. A null description becomes "".
        /// </summary>
        private FortisBlue.Server.DataContracts.AuditingReasonCodeList[] getReasonCodeLists()
        {
            DataColumn[] columns = new DataColumn[] 
                { typedDS.FTBReasonCodeList.IDColumn, typedDS.FTBReasonCodeList.NameColumn, 
                    typedDS.FTBReasonCodeList.DateCreatedColumn, typedDS.FTBReasonCodeList.DateModifiedColumn, 
                    typedDS.FTBReasonCodeList.DescriptionColumn, typedDS.FTBReasonCodeList.TimestampColumn};
            object[][] rows = GetRows(typedDS.FTBReasonCodeList, columns, null, null);
            int count = rows.Length;
            FortisBlue.Server.DataContracts.AuditingReasonCodeList[] list = new FortisBlue.Server.DataContracts.AuditingReasonCodeList[count];
            for (int i = 0; i < count; i++)
            {
                object[] row = rows[i];
                list[i] = new FortisBlue.Server.DataContracts.AuditingReasonCodeList();
                list[i].ID = (Guid)row[0];
                list[i].Name = row[1].ToString();
                list[i].DateCreated = (DateTime)row[2];
                list[i].DateModified = (DateTime)row[3];
                list[i].Description = (row[4] != DBNull.Value ? row[4].ToString() : "");
                // The raw bytes are passed through a Rowver conversion and back to bytes, so the
                // client gets the value that updateReasonCodeList later compares for concurrency.
                list[i].Timestamp = (byte[])(Rowver)(byte[])row[5];
            }
            return list;
        }

        public static FortisBlue.Server.DataContracts.AuditingReasonCodeList GetReasonCodeList(UserGrp user, Guid ID)
        {
            Auditing audit = new Auditing(user);
            return audit.getReasonCodeList(ID);
        }

        /// <summary>
        /// Loads one list by ID together with its item codes. GetRow returns the timestamp at
        /// position 4 and the description at 5, which is the reverse of the explicit column list
        /// used in getReasonCodeLists.
        /// </summary>
        private FortisBlue.Server.DataContracts.AuditingReasonCodeList getReasonCodeList(Guid ID)
        {
            object[] row = GetRow(typedDS.FTBReasonCodeList, FormatLiteral(ID));
            FortisBlue.Server.DataContracts.AuditingReasonCodeList list = new FortisBlue.Server.DataContracts.AuditingReasonCodeList();
            list.ID = (Guid)row[0];
            list.Name = row[1].ToString();
            list.DateCreated = (DateTime)row[2];
            list.DateModified = (DateTime)row[3];
            list.Timestamp = (byte[])(Rowver)(byte[])row[4];
            list.Description = (row[5] != DBNull.Value ? row[5].ToString() : "");
            // The items are the Code values of every item row whose ID column equals the list ID.
            list.Items = GetStrings(typedDS.FTBReasonCodeListItem, typedDS.FTBReasonCodeListItem.CodeColumn, typedDS.FTBReasonCodeListItem.IDColumn, FormatLiteral(ID), typedDS.FTBReasonCodeListItem.CodeColumn.ColumnName);
            
            return list;
        }

        /// <summary>
        /// An empty ID means "create": a new ID is generated and returned. Any other ID updates
        /// that list and returns the same ID. The update fails if the list changed since the client
        /// read it.
        /// </summary>
        public static Guid SetReasonCodeList(UserGrp user, FortisBlue.Server.DataContracts.AuditingReasonCodeList list) 
        {
            Auditing audit = new Auditing(user);
            if (list.ID == Guid.Empty)
            {
                return audit.addReasonCodeList(list);
            }
            return audit.updateReasonCodeList(list);
        }
        
        /// <summary>
        /// Appends one item row per string to whatever FTBReasonCodeListItem already holds, so
        /// callers clear that table first. Duplicate strings produce duplicate rows.
        /// </summary>
        private void addItems(Guid id, FortisBlue.Server.DataContracts.AuditingReasonCodeList list)
        {
            foreach (string item in list.Items)
            {
                typedDS.FTBReasonCodeListItem.AddFTBReasonCodeListItemRow(id, item);
            }
        }
        
        /// <summary>
        /// Both dates are set to the current UTC time. The list and its items are inserted
        /// together, with the list table first, inside one transaction.
        /// </summary>
        private Guid addReasonCodeList(FortisBlue.Server.DataContracts.AuditingReasonCodeList list)
        {
            Guid id = Guid.NewGuid();
            const int RecordSetIndex = 0;
            const int ListItemRecordSetIndex = 1;
            typedDS.FTBReasonCodeListItem.Clear();
            typedDS.FTBReasonCodeList.Clear();
            typedDS.FTBReasonCodeList.AddFTBReasonCodeListRow(id, list.Name, DateTime.UtcNow, DateTime.UtcNow, (byte[])new Rowver(), list.Description);
            addItems (id, list);
            int[] recordsAffected;
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                recordsAffected = InsertDataTableRecords(new DataTable[] { typedDS.FTBReasonCodeList, typedDS.FTBReasonCodeListItem });
                // The commit requires exactly one list row plus one row per item. For example,
                // three items must give insert counts {1, 3}; any other result throws, and the
                // scope ends without Complete.
                if(recordsAffected[RecordSetIndex] == 1 && recordsAffected[ListItemRecordSetIndex] == list.Items.Length)
                {
                    scope.Complete();
                }   
                else
                {
                    throw new OALException(rsMgr.GetText("ReasonCodeCreateError"));
                }
            }
            return id; 
        }

        /// <summary>
        /// Applies an edit to an existing list using optimistic concurrency. The items are replaced
        /// wholesale: every stored item row for the list is deleted and the client's items are
        /// inserted again.
        /// </summary>
        private Guid updateReasonCodeList(FortisBlue.Server.DataContracts.AuditingReasonCodeList list)
        {
            typedDS.FTBReasonCodeListItem.Clear();
            typedDS.FTBReasonCodeList.Clear();
            // The row is reloaded from the server so its stored timestamp can be compared with the
            // one the client received when it read the list.
            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBReasonCodeList }, typedDS.FTBReasonCodeList.IDColumn, FormatLiteral(list.ID));
            if (typedDS.FTBReasonCodeList.Rows.Count != 1)
            { 
                throw new OALException(rsMgr.GetText("ReasonCodeGetError"));
            }

            // A differing timestamp means the list was written after the client read it, so the
            // edit is rejected instead of overwriting that change.
            if ((Rowver)list.Timestamp != (Rowver)typedDS.FTBReasonCodeList[0].Timestamp)
            {
                throw new OALException(rsMgr.GetText("ReasonCodeListNotCurrent"));
            }
            
            const int RecordSetIndex = 0;
            typedDS.FTBReasonCodeList[RecordSetIndex].Name = list.Name;
            typedDS.FTBReasonCodeList[RecordSetIndex].DateModified = DateTime.UtcNow;
            typedDS.FTBReasonCodeList[RecordSetIndex].Description = list.Description;
            // The new item rows are only staged here; they are inserted after the old items are
            // deleted inside the transaction below.
            addItems (list.ID, list);
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                UpdateDataTableRecords(typedDS.FTBReasonCodeList);
                // Deletes every item row for this list on the server, whatever the client sent, so
                // the insert that follows defines the full item set.
                DeleteDataTableRecords(new string[] { typedDS.FTBReasonCodeListItem.TableName }, new string[] { typedDS.FTBReasonCodeListItem.IDColumn.ColumnName }, new string[] { FormatLiteral(list.ID) });

                int[] recordsAffected = InsertDataTableRecords(new DataTable[] { typedDS.FTBReasonCodeListItem });
                // The inserted count must equal the number of client items; otherwise the
                // exception leaves the scope without Complete, and the header update and the item
                // deletion roll back with it.
                if (recordsAffected[0] == list.Items.Length) 
                {
                    scope.Complete();
                }
                else
                {
                    throw new OALException(rsMgr.GetText("ReasonCodeUpdateError"));
                }
            }
            return list.ID; 
        }
        
        public static void DeleteReasonCodeList(UserGrp user, Guid ID)
        {
            Auditing audit = new Auditing(user);
            audit.deleteReasonCodeList(ID);
        }

        /// <summary>
        /// Deletes the list's item rows, then the list row, both matched on the same ID, in one
        /// transaction. No affected-row count is checked here.
        /// </summary>
        private void deleteReasonCodeList(Guid ID)
        {
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                DeleteDataTableRecords(new string[] { typedDS.FTBReasonCodeListItem.TableName, typedDS.FTBReasonCodeList.TableName },
                    new string[] { typedDS.FTBReasonCodeListItem.IDColumn.ColumnName, typedDS.FTBReasonCodeList.IDColumn.ColumnName },
                    new string[] { FormatLiteral(ID), FormatLiteral(ID) });
                scope.Complete();
            }
        }
        #endregion

        #region Report and Archive
        public static FortisBlue.Server.DataContracts.AuditReport Report(UserGrp user, FortisBlue.Server.DataContracts.AuditReportFilter reportFilter, string sortInfo)
        {
            Auditing audit = new Auditing(user);
            return audit.report(reportFilter, sortInfo);
        }

        public static FortisBlue.Server.DataContracts.EventAttribute[] GetAttributeData(UserGrp user, Guid eventId)
        {
            Auditing audit = new Auditing(user);
            return audit.getAttributeData(eventId);
        }

        /// <summary>
        /// Returns the number of event rows removed by the filtered delete.
        /// </summary>
        public static int Delete(UserGrp user, FortisBlue.Server.DataContracts.AuditReportFilter reportFilter)
        {
            Auditing audit = new Auditing(user);
            return audit.delete(reportFilter);
        }
        #endregion

        /// <summary>
        /// Removes the events matching the same filter as the report. The matching event IDs are
        /// taken from fvw_Report regardless of SearchArchive, and rows are deleted from the
        /// database-link, attribute and event tables in that order.
        /// </summary>
        private int delete(FortisBlue.Server.DataContracts.AuditReportFilter reportFilter)
        {
            DataColumn[] outMatchColumns;
            string[] outMatchValues;
            string[] outLogicalOps;
            string[] outArithOps;

            getFilterMatchInfo(reportFilter, out outMatchColumns, out outMatchValues, out outLogicalOps, out outArithOps);

            DataTable[] tables = { typedDS.FTBDBEvent, typedDS.FTBAttributeEvent, typedDS.FTBEvent };

            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                int[] recordsDeleted = DeleteDataTableRecords(tables, typedDS.FTBEvent.EventIDColumn, typedDS.fvw_Report, typedDS.fvw_Report.EventIDColumn, outMatchColumns, outMatchValues, outLogicalOps, outArithOps);

                scope.Complete();

                // The third count belongs to FTBEvent, the third table passed in, so it is the
                // number of events removed. If fewer than three counts come back, 0 is returned.
                return recordsDeleted.Length > 2 ? recordsDeleted[2] : 0; 
            }
        }

        /// <summary>
        /// Maps report rows to Event objects by position, in the column order fixed in
        /// getReportRows (0 EventID through 14 FieldData). Nullable columns become "" or
        /// Guid.Empty.
        /// </summary>
        private FortisBlue.Server.DataContracts.AuditReport report(FortisBlue.Server.DataContracts.AuditReportFilter reportFilter, string sortInfo)
        {
            object[][] rows = getReportRows(reportFilter, sortInfo);
            
            FortisBlue.Server.DataContracts.AuditReport report = new AuditReport();
            report.EventData = new FortisBlue.Server.DataContracts.Event[rows.Length];

            int row = 0;
            foreach (object[] rowValues in rows)
            {
                FortisBlue.Server.DataContracts.Event eventData = new FortisBlue.Server.DataContracts.Event();
                eventData.ObjectID = (Guid)rowValues[1];
                // The object type column is read as a 16-bit integer and cast to the enum.
                eventData.ObjectType = (ObjectTypes)(Int16)rowValues[2];
                eventData.EventTime = (DateTime)rowValues[3];
                eventData.EventGroupName = rowValues[4].ToString();
                eventData.EventName = rowValues[5].ToString();
                eventData.ObjectName = (rowValues[6] != DBNull.Value ? rowValues[6].ToString() : "");
                eventData.ObjectSecurityPolicyName = (rowValues[7] != DBNull.Value ? rowValues[7].ToString() : "");
                eventData.ObjectPath = (rowValues[8] != DBNull.Value ? rowValues[8].ToString() : "");
                eventData.ReasonCode = (rowValues[9] != DBNull.Value ? rowValues[9].ToString() : "");
                eventData.DatabaseID = (rowValues[10] != DBNull.Value ? (Guid)rowValues[10] : System.Guid.Empty);
                eventData.DatabaseName = (rowValues[11] != DBNull.Value ? rowValues[11].ToString() : "");
                eventData.UserName = (rowValues[12] != DBNull.Value ? rowValues[12].ToString() : "");
                // FieldData has no DBNull check; DBNull.ToString() yields an empty string, so a
                // null value still ends up as "".
                eventData.FieldData = (rowValues[14].ToString());
                eventData.EventID = (Guid)rowValues[0];
                eventData.DocumentID = (rowValues[13] != DBNull.Value ? rowValues[13].ToString() : "");
                report.EventData[row++] = eventData;
            }
            // The audit record for running the report is written only after the rows have been
            // read, so it does not appear in this report's own results.
            AuditEvent(ObjectTypes.AdminSetting, FortisBlue.Server.DataContracts.AuditEvent.AuditReportRun);
            return report;
        }

        /// <summary>
        /// Returns every attribute row stored for one event as name, value and previous value; a
        /// null previous value becomes "".
        /// </summary>
        private FortisBlue.Server.DataContracts.EventAttribute[] getAttributeData(Guid eventID)
        {
            object[][] rows = GetRows(typedDS.FTBAttributeEvent, new DataColumn[] { typedDS.FTBAttributeEvent.NameColumn, typedDS.FTBAttributeEvent.ValueColumn, typedDS.FTBAttributeEvent.PreviousValueColumn }, typedDS.FTBAttributeEvent.EventIDColumn, FormatLiteral(eventID));

            FortisBlue.Server.DataContracts.EventAttribute[] attributes = new FortisBlue.Server.DataContracts.EventAttribute[rows.Length];

            int row = 0;

            foreach (object[] rowValue in rows)
            {
                attributes[row] = new FortisBlue.Server.DataContracts.EventAttribute();
                attributes[row].AttributeName = rowValue[0].ToString();
                attributes[row].AttributeValue = rowValue[1].ToString();
                attributes[row].AttributePreviousValue = (rowValue[2] != DBNull.Value ? rowValue[2].ToString() : "");
                row++;
            }
            return attributes;
        }

        /// <summary>
        /// Turns the filter into four parallel arrays, one entry per filter field that is set,
        /// always in the same field order, and each entry joined with And. Empty strings and
        /// DateTime.MinValue count as unset, so an empty filter yields four empty arrays. For
        /// example, a UserName and a StartDate give the columns [DistinguishedName, EventTime] with
        /// the operators ["=", "&gt;="].
        /// </summary>
        private void getFilterMatchInfo(FortisBlue.Server.DataContracts.AuditReportFilter reportFilter, out DataColumn[] outMatchColumns, out string[] outMatchValues, out string[] outLogicalOps, out string[] outArithOps)
        {
            ArrayList matchColumns = new ArrayList();
            ArrayList matchValues = new ArrayList();
            ArrayList logicalOps = new ArrayList();
            ArrayList arithOps = new ArrayList();

            if (reportFilter.DatabaseName != null && reportFilter.DatabaseName != "")
            {
                matchColumns.Add(typedDS.fvw_Report.DatabaseNameColumn);
                arithOps.Add("=");
                matchValues.Add(FormatLiteral(reportFilter.DatabaseName));
                logicalOps.Add(Logical.And.ToString());
            }

            if (reportFilter.UserName != null && reportFilter.UserName != "")
            {
                // The user name filter is compared with the stored distinguished name, not with a
                // friendly name.
                matchColumns.Add(typedDS.fvw_Report.DistinguishedNameColumn);
                arithOps.Add("=");
                matchValues.Add(FormatLiteral(reportFilter.UserName));
                logicalOps.Add(Logical.And.ToString());
            }
            if (reportFilter.FieldData != null && reportFilter.FieldData != "")
            {
                matchColumns.Add(typedDS.fvw_Report.FieldDataColumn);
                arithOps.Add("LIKE");
                // FieldData is used with LIKE exactly as given; no wildcards are added, so only
                // the caller's own wildcards widen the match.
                matchValues.Add(FormatLiteral(reportFilter.FieldData));
                logicalOps.Add(Logical.And.ToString());
            }
            if (reportFilter.EventGroupName != null && reportFilter.EventGroupName != "")
            {
                matchColumns.Add(typedDS.fvw_Report.EventGroupNameColumn);
                arithOps.Add("=");
                matchValues.Add(FormatLiteral(reportFilter.EventGroupName));
                logicalOps.Add(Logical.And.ToString());
            }

            if (reportFilter.EventName != null && reportFilter.EventName != "")
            {
                matchColumns.Add(typedDS.fvw_Report.EventNameColumn);
                arithOps.Add("=");
                matchValues.Add(FormatLiteral(reportFilter.EventName));
                logicalOps.Add(Logical.And.ToString());
            }
            if (reportFilter.StartDate != DateTime.MinValue)
            {
                // StartDate and EndDate both compare EventTime, so when both are set the same
                // column appears twice, forming an inclusive range.
                matchColumns.Add(typedDS.fvw_Report.EventTimeColumn);
                arithOps.Add(">=");
                matchValues.Add(FormatLiteral(reportFilter.StartDate));
                logicalOps.Add(Logical.And.ToString());
            }

            if (reportFilter.EndDate != DateTime.MinValue)
            {
                matchColumns.Add(typedDS.fvw_Report.EventTimeColumn);
                arithOps.Add("<=");
                matchValues.Add(FormatLiteral(reportFilter.EndDate));
                logicalOps.Add(Logical.And.ToString());
            }

            if (!string.IsNullOrEmpty(reportFilter.DocumentID))
            {
                matchColumns.Add(typedDS.fvw_Report.DocumentIDColumn);
                arithOps.Add("LIKE");
                // A trailing wildcard makes this a prefix match; for example, "D12" becomes
                // "D12%".
                matchValues.Add(FormatLiteral(reportFilter.DocumentID + "%"));
                logicalOps.Add(Logical.And.ToString());
            }

            if (!string.IsNullOrEmpty(reportFilter.Name))
            {
                matchColumns.Add(typedDS.fvw_Report.NameColumn);
                arithOps.Add("LIKE");
                // A wildcard on both sides makes this a contains match; for example, "inv" becomes
                // "%inv%".
                matchValues.Add(FormatLiteral('%' + reportFilter.Name + '%'));
                logicalOps.Add(Logical.And.ToString());
            }

            outMatchColumns = (DataColumn[])matchColumns.ToArray(typeof(DataColumn));
            outMatchValues = (string[])matchValues.ToArray(typeof(string));
            outLogicalOps = (string[])logicalOps.ToArray(typeof(string));
            outArithOps = (string[])arithOps.ToArray(typeof(string));
        }

        /// <summary>
        /// Reads report rows from fvw_ReportAll when SearchArchive is set, otherwise from
        /// fvw_Report. The output column objects always come from fvw_Report, and their order is
        /// the position contract that report() reads.
        /// </summary>
        private object[][] getReportRows(FortisBlue.Server.DataContracts.AuditReportFilter reportFilter, string sortInfo)
        {
            string inTablename = reportFilter.SearchArchive ? typedDS.fvw_ReportAll.TableName : typedDS.fvw_Report.TableName;

            DataColumn[] outColumns = { typedDS.fvw_Report.EventIDColumn, typedDS.fvw_Report.ObjectIDColumn,
                                       typedDS.fvw_Report.ObjectTypeColumn, typedDS.fvw_Report.EventTimeColumn, 
                                       typedDS.fvw_Report.EventGroupNameColumn, typedDS.fvw_Report.EventNameColumn,
                                       typedDS.fvw_Report.NameColumn, typedDS.fvw_Report.SecurityPolicyColumn, 
                                       typedDS.fvw_Report.PathColumn, typedDS.fvw_Report.ReasonCodeColumn, 
                                       typedDS.fvw_Report.DatabaseIDColumn, typedDS.fvw_Report.DatabaseNameColumn, 
                                       typedDS.fvw_Report.DistinguishedNameColumn,
                                       typedDS.fvw_Report.DocumentIDColumn, typedDS.fvw_Report.FieldDataColumn
                                   };

            // The default order is newest event first.
            string orderBy = FormatColumnname(inTablename, typedDS.fvw_Report.EventTimeColumn.ColumnName)+" DESC";

            if (sortInfo != null && sortInfo != "")
            {
                // sortInfo has the form "Field" or "Field DESC", split on single spaces. With two
                // spaces, "EventTime  DESC" splits into ["EventTime", "", "DESC"]; the second
                // token is then empty, so the sort falls back to ASC.
                string[] sortMatch = sortInfo.Split(new string[] { " " }, StringSplitOptions.None);
                // Client field names that differ from the view's columns are translated here; any
                // other name is used as the column name unchanged.
                if (sortMatch[0] == "ObjectPath")
                {
                    sortMatch[0] = "Path";
                } else if (sortMatch[0] == "ObjectName")
                {
                    sortMatch[0] = strName;
                }
                else if (sortMatch[0] == "UserName")
                {
                    sortMatch[0] = "DistinguishedName";
                }
                // Only a second token equal to DESC, ignoring case, sorts descending; anything
                // else, or nothing, gives ASC. For example, "UserName desc" becomes
                // DistinguishedName DESC.
                string sortDirection = (sortMatch.Length > 1 && string.Equals(sortMatch[1], "DESC", StringComparison.OrdinalIgnoreCase)) ? "DESC" : "ASC";
                orderBy = FormatColumnname(inTablename, sortMatch[0]) + " " + sortDirection;
            }
            
            DataColumn[] outMatchColumns;
            string[] outMatchValues;
            string[] outLogicalOps;
            string[] outArithOps;

            getFilterMatchInfo(reportFilter, out outMatchColumns, out outMatchValues, out outLogicalOps, out outArithOps);

            DataTable dataTable = (!reportFilter.SearchArchive) ? (DataTable)typedDS.fvw_Report : typedDS.fvw_ReportAll;

            object[][] rows = GetRows(dataTable, outColumns, outMatchColumns, outMatchValues, outLogicalOps, outArithOps, orderBy);
            
            return rows;
        }

        /// <summary>
        /// Every Auditing instance is built on the database this returns, under the caller's user.
        /// </summary>
        public static Database GetAuditingDatabase(UserGrp user)
        {
            return DatabaseFactory.GetFactory().GetDatabase(auditingDatabaseID, user);
        }

        internal static Guid GetAuditDatabaseID()
        {
            return auditingDatabaseID;
        }

        /// <summary>
        /// Always recorded as the system user, with no event database, so no database link row is
        /// written. The four attribute names and values pair up by position: login name with
        /// objectName, product with productid, IP address with ipAddress, token with token.
        /// </summary>
        public static void AuditAuthenticationFailure(string objectName, string ipAddress, string token, string productid)
        {
            UserGrp user = UserGrp.GetSystemUser();
            string[] attributeNames = { ObjectBase.rsMgr.GetText("LoginName"), ObjectBase.rsMgr.GetText("ProductAudit"), ObjectBase.rsMgr.GetText("IPAddress"), ObjectBase.rsMgr.GetText("Token") };
            string[] attributeVals = { objectName, productid, ipAddress, token };
            AuditEvent(user, null, Guid.Empty, "", ObjectTypes.AdminSettingAuditing, objectName, "", attributeNames, attributeVals, null, FortisBlue.Server.DataContracts.AuditEvent.AdminEventAuthenticationFailure);
        }

        /// <summary>
        /// Same record layout as AuditAuthenticationFailure, but logged under the session-timeout
        /// event.
        /// </summary>
        public static void AuditSessionTimeout(string objectName, string ipAddress, string token, string productid)
        {
            UserGrp user = UserGrp.GetSystemUser();
            string[] attributeNames = { ObjectBase.rsMgr.GetText("LoginName"), ObjectBase.rsMgr.GetText("ProductAudit"), ObjectBase.rsMgr.GetText("IPAddress"), ObjectBase.rsMgr.GetText("Token") };
            string[] attributeVals = { objectName, productid, ipAddress, token };
            AuditEvent(user, null, Guid.Empty, "", ObjectTypes.AdminSettingAuditing, objectName, "", attributeNames, attributeVals, null, FortisBlue.Server.DataContracts.AuditEvent.SessionTimeout);
        }

        /// <summary>
        /// This function audits external events, those events that "belong" to objects managed outside the ObjectAccessLayer (e.g. login)
        /// </summary>
        public static void AuditEvent(UserGrp user, Guid objectID, string aclName, ObjectTypes objectType, string objectName, FortisBlue.Server.DataContracts.AuditEvent configEvent)
        {
            // No event database is given, so the enabled check uses Guid.Empty as its database key
            // and no database link row is written.
            AuditingEventRecordData auditObj = new AuditingEventRecordData(objectID, aclName, objectType, objectName);
            Auditing audit = new Auditing(user);
            audit.auditEvent(auditObj, (int)configEvent);
        }

        /// <summary>
        /// This function audits external events, those events that "belong" to objects managed outside the ObjectAccessLayer (e.g. login)
        /// </summary>
        public static void AuditEvent(UserGrp user, Guid objectID, ObjectTypes objectType, string objectName, string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, FortisBlue.Server.DataContracts.AuditEvent configEvent)
        {
            // The ACL name and object path are passed as null; the attribute arrays pair up by
            // index in addEventRecord.
            AuditingEventRecordData auditObj = new AuditingEventRecordData(objectID, null, objectType, objectName, null, attributeNames, attributeValues, attributePreviousValues);
            Auditing audit = new Auditing(user);
            audit.auditEvent(auditObj, (int)configEvent);
        }

        /// <summary>
        /// This function audits external events, those events that "belong" to objects managed outside the ObjectAccessLayer (e.g. login)
        /// </summary>
        public static void AuditEvent(UserGrp user, Database eventDatabase, Guid objectID, string aclName, ObjectTypes objectType, string objectName, FortisBlue.Server.DataContracts.AuditEvent configEvent)
        {
            // Passing eventDatabase means settings for database-specific events are looked up
            // under its ID, and the record gets a link row and a stored display name for that
            // database.
            AuditingEventRecordData auditObj = new AuditingEventRecordData(objectID, aclName, objectType, objectName);
            Auditing audit = new Auditing(user, eventDatabase);
            audit.auditEvent(auditObj, (int)configEvent);
        }

        /// <summary>
        /// This function audits external events, those events that "belong" to objects managed outside the ObjectAccessLayer (e.g. login)
        /// </summary>
        public static void AuditEvent(UserGrp user, Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath, string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, FortisBlue.Server.DataContracts.AuditEvent configEvent, bool withTrans = true)
        {
            // When withTrans is false, auditEvent opens no TransactionScope of its own, so the
            // inserts run in whatever ambient transaction the caller already has, if any.
            AuditingEventRecordData auditObj = new AuditingEventRecordData(objectID, aclName, objectType, objectName, objectPath, attributeNames, attributeValues, attributePreviousValues);
            Auditing audit = new Auditing(user);
            audit.auditEvent(auditObj, (int)configEvent, withTrans);
        }

        /// <summary>
        /// The most complete overload, adding a document ID and field data. The two authentication
        /// helpers call it with a null eventDatabase, which gives an instance with no event
        /// database.
        /// </summary>
        public static void AuditEvent(UserGrp user, Database eventDatabase, Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath, string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, FortisBlue.Server.DataContracts.AuditEvent configEvent, string documentID = null, bool withTrans = true, string fieldData = null)
        {
            AuditingEventRecordData auditObj = new AuditingEventRecordData(objectID, aclName, objectType, objectName, objectPath, attributeNames, attributeValues, attributePreviousValues, documentID, fieldData);
            Auditing audit = new Auditing(user, eventDatabase);
            audit.auditEvent(auditObj, (int)configEvent, withTrans);
        }

        /// <summary>
        /// Must be called with staticDataSetLock held. It makes one server read of the stamp for
        /// setting 1 on every call. On a mismatch it drops the whole cache, and isEventEnabled then
        /// reloads rows lazily per event.
        /// </summary>
        private void insureStaticDataFreshness()
        {
            Rowver serverTimestamp = GetTimestamp(settingsDS.FTBTimestamps.TimestampColumn, settingsDS.FTBTimestamps.SettingColumn, 1);
            if (staticDataSetTimestamp != serverTimestamp)
            {
                    settingsDS.Clear();
                    staticDataSetTimestamp = serverTimestamp;
            }
        }

        /// <summary>
        /// Decides whether one event is enabled, and returns its names and reason-code list from
        /// the shared cache. On a cache miss it loads the rows for that event ID from both the
        /// event-name and settings tables. Exactly one event-name row must result; otherwise
        /// InvalidParameters is thrown.
        /// </summary>
        private bool isEventEnabled(int eventNameID, Guid databaseID, out string reasonCodeList, out string eventGroupName, out string eventName)
        {
            AuditingDS.FTBEventNameRow[] evRows;
            AuditingDS.FTBEventSettingRow[] settingsRows;

            string whereClause = FormatSelectColumnname(settingsDS.FTBEventName.EventNameIDColumn.ColumnName) + "=" + FormatLiteral(eventNameID);
            lock (staticDataSetLock)
            {
                insureStaticDataFreshness();
                evRows = (AuditingDS.FTBEventNameRow[])settingsDS.FTBEventName.Select(whereClause);
                if (evRows.Length == 0)
                {
                    GetRecords(settingsDS, new DataTable[] { settingsDS.FTBEventName, settingsDS.FTBEventSetting },null,
                            new DataColumn[] { settingsDS.FTBEventName.EventNameIDColumn },
                        new string[] { FormatLiteral(eventNameID) }, null, null, null);
                    evRows = (AuditingDS.FTBEventNameRow[])settingsDS.FTBEventName.Select(whereClause);
                }

                if (evRows.Length != 1)
                {
                    throw new OALException(rsMgr.GetText("InvalidParameters"));
                }
            eventGroupName = evRows[0].EventGroupName;
            eventName = evRows[0].EventName;
            // Database-specific events are matched on both the event and the database ID. Other
            // events are matched on the event alone, so a setting row under any database ID
            // counts.
            if (evRows[0].DatabaseSpecific)
            {
                whereClause = FormatSelectColumnname(settingsDS.FTBEventSetting.EventNameIDColumn.ColumnName) + "=" + FormatLiteral(eventNameID);
                whereClause += " AND " + FormatSelectColumnname(settingsDS.FTBEventSetting.DatabaseIDColumn.ColumnName) + "=" + FormatLiteral(databaseID);
            }
            else
            {
                whereClause = FormatSelectColumnname(settingsDS.FTBEventSetting.EventNameIDColumn.ColumnName) + "=" + FormatLiteral(eventNameID);                
            }

            settingsRows = (AuditingDS.FTBEventSettingRow[])settingsDS.FTBEventSetting.Select(whereClause);
            // A matching setting row means enabled, and its reason-code list, with null read as
            // "", is returned.
            if ( settingsRows.Length != 0)
            {
                if (settingsRows[0].IsReasonCodeListNull())
                {
                    reasonCodeList = "";
                }
                else
                {
                    reasonCodeList = settingsRows[0].ReasonCodeList;
                }
                return true;
            }

            reasonCodeList = "";
            // With no setting row, the event is still recorded unless it may be disabled, which is
            // the same default that getAuditEvents shows to clients.
            if (!evRows[0].MayBeDisabled)
            {
                return true;
            }

            return false;
            }
        }

        /// <summary>
        /// The group and event names found by isEventEnabled are written straight into the record's
        /// fields, which addEventRecord then stores. Disabled events return without writing
        /// anything. OALException passes through unchanged; any other failure is wrapped in a
        /// general auditing message with the original kept as the inner exception.
        /// </summary>
        private void auditEvent(AuditingEventRecordData auditEventRecordData, int eventNameID, bool useTransaction = true)
        {
            try
            {
                string reasonCodeList;
                if (isEventEnabled(eventNameID, EventDatabaseID, out reasonCodeList, out auditEventRecordData.EventGroupName, out auditEventRecordData.EventName))
                {
                    if (useTransaction)
                    {
                        using (TransactionScope scope = new TransactionScope(scopeOption, options))
                        {
                            addEventRecord(auditEventRecordData, reasonCodeList);
                            scope.Complete();
                        }
                    }
                    else
                    {
                        addEventRecord(auditEventRecordData, reasonCodeList);
                    }
                }
            }
            catch (OALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new OALException(rsMgr.GetText("AuditingGeneralMsg"), ex);
            }
        }

        private void validateReasonCode(string reasonCodeList, string reasonCodeValue)
        {
        }

        /// <summary>
        /// Writes one audited event: the user record is checked first, then the event row, then any
        /// attribute rows, then a database link row when an event database is set, with every row
        /// sharing a new event ID.
        /// </summary>
        private void addEventRecord(AuditingEventRecordData auditEventRecordData, string reasonCodeList)
        {
            Guid userid = DB.User.ID;
            checkUserRecord(userid);

            if (reasonCodeList != null && reasonCodeList != "")
            {
                validateReasonCode(reasonCodeList, auditEventRecordData.ReasonCode.ToString());
            }

            // Clearing drops rows left from earlier work on this instance, so only this event's
            // rows are pending when the tables are inserted.
            typedDS.Clear();
            Guid eventId = Guid.NewGuid();
            ArrayList additionalTablesWithAddedRecords = new ArrayList();

            AuditingDS.FTBEventRow ftbEventRow = typedDS.FTBEvent.NewFTBEventRow();
            // The values are assigned by position, so their order must match the FTBEvent column
            // order. The event time is the server's local time.
            ftbEventRow.ItemArray = new object[] { eventId, userid, auditEventRecordData.ObjectID, auditEventRecordData.ObjectType.ToString(), DateTime.Now, auditEventRecordData.EventGroupName, auditEventRecordData.EventName,
                auditEventRecordData.ObjectPath, auditEventRecordData.ObjectName, auditEventRecordData.ObjectACLName, auditEventRecordData.ReasonCode, auditEventRecordData.DocumentID, auditEventRecordData.FieldData };
            typedDS.FTBEvent.AddFTBEventRow(ftbEventRow);

            if (auditEventRecordData.AttributeNames != null && auditEventRecordData.AttributeValues != null)
            {
                bool addedAttributes = false;
                // Only indexes present in both arrays, with a non-null name and value, produce a
                // row, and the row keeps its index. For example, names [a, null, c] with values
                // [1, 2, 3] give rows 0 and 2, and three names with two values consider only
                // indexes 0 and 1.
                for (int i = 0; i < auditEventRecordData.AttributeNames.Length; i++)
                {
                    if (auditEventRecordData.AttributeValues.Length > i && auditEventRecordData.AttributeNames[i] != null && auditEventRecordData.AttributeValues[i] != null)
                    {
                        object previousValue;
                        // A previous value that is missing, null or empty is stored as DBNull.
                        if (auditEventRecordData.AttributePreviousValues != null && auditEventRecordData.AttributePreviousValues.Length > i && auditEventRecordData.AttributePreviousValues[i] != null && auditEventRecordData.AttributePreviousValues[i] != "")
                        {
                            previousValue = auditEventRecordData.AttributePreviousValues[i];
                        }
                        else
                        {
                            previousValue = DBNull.Value;
                        }
                        AuditingDS.FTBAttributeEventRow ftbAttrEvtRow = typedDS.FTBAttributeEvent.NewFTBAttributeEventRow();
                        ftbAttrEvtRow.ItemArray = new object[] { i, eventId, auditEventRecordData.AttributeNames[i], auditEventRecordData.AttributeValues[i], previousValue };
                        typedDS.FTBAttributeEvent.AddFTBAttributeEventRow(ftbAttrEvtRow);
                        addedAttributes = true;
                    }
                }
                // The attribute table is inserted only if at least one row was added.
                if (addedAttributes)
                {
                    additionalTablesWithAddedRecords.Add(typedDS.FTBAttributeEvent);
                }
            }

            // A non-empty EventDatabaseID implies eventDB is set, which checkDatabaseRecord needs
            // in order to read its display name.
            if (EventDatabaseID != Guid.Empty)
            {
                checkDatabaseRecord();
                typedDS.FTBDBEvent.AddFTBDBEventRow(eventId, EventDatabaseID);

                additionalTablesWithAddedRecords.Add(typedDS.FTBDBEvent);
            }

            insertAuditRecords(additionalTablesWithAddedRecords);
        }

        /// <summary>
        /// The event table is always first, ahead of the tables whose rows carry its event ID,
        /// followed by the extra tables in the order they were added.
        /// </summary>
        private void insertAuditRecords(ArrayList additionalTablesWithAddedRecords)
        {
            DataTable[] tables = new DataTable[additionalTablesWithAddedRecords.Count + 1];
            tables[0] = typedDS.FTBEvent;
            for (int i = 0; i < additionalTablesWithAddedRecords.Count; i++)
            {
                tables[i + 1] = (DataTable)additionalTablesWithAddedRecords[i];
            }
            InsertDataTableRecords(tables);
        }

        /// <summary>
        /// Makes sure the user row for userID exists and holds the current name. A missing row is
        /// inserted, and an empty ID gets fixed super-user names. An insert count of 0 throws. An
        /// existing row whose stored name differs from the current user name is updated, except for
        /// the empty ID.
        /// </summary>
        private void checkUserRecord(Guid userID)
        {
            object[] values = base.GetRow(typedDS.FTBUser, null, typedDS.FTBUser.UserIDColumn, FormatLiteral(userID));
            const int dnIndex = 1;
            if (values == null)
            {
                string dnValue = "";
                string fnValue = "";
                if (userID == Guid.Empty)
                {
                    fnValue = "Super User";
                    dnValue = "FortisBlue Automation Super User";
                }
                else
                {
                    fnValue = DB.User.FriendlyName;                    
                    dnValue = DB.User.Name;
                }
                    typedDS.FTBUser.AddFTBUserRow(userID, dnValue, fnValue);
                    if (InsertDataTableRecords(new DataTable[] { typedDS.FTBUser })[0] == 0)
                    {
                        throw new OALException(rsMgr.GetText("AuditUserRecord"));
                    }
            }
            else if (values[dnIndex].ToString() != DB.User.Name && userID!=Guid.Empty)
            {
                typedDS.FTBUser.Clear();
                typedDS.FTBUser.AddFTBUserRow(userID, DB.User.Name, DB.User.FriendlyName);
                // AcceptChanges marks the added row unchanged. The assignment that follows is made
                // after that, so the row is then in the modified state and UpdateDataTableRecords
                // treats it as an update rather than an insert.
                typedDS.AcceptChanges();
                typedDS.FTBUser[0].DistinguishedName = DB.User.Name;
                UpdateDataTableRecords(typedDS.FTBUser);
            }
        }

        /// <summary>
        /// Keeps the stored name for the event database in line with eventDB.DisplayName. A missing
        /// or empty stored name causes an insert; a different one causes an update.
        /// </summary>
        private void checkDatabaseRecord()
        {
            string dbName = base.GetString(typedDS.FTBDatabaseNames, typedDS.FTBDatabaseNames.DatabaseNameColumn, typedDS.FTBDatabaseNames.DatabaseIDColumn, FormatLiteral(EventDatabaseID));
            
            string dbn = eventDB.DisplayName;

            if (dbName == null || dbName == "")
            {
                typedDS.FTBDatabaseNames.AddFTBDatabaseNamesRow(EventDatabaseID, dbn);
                if (InsertDataTableRecords(new DataTable[] { typedDS.FTBDatabaseNames })[0] == 0)
                {
                    throw new OALException(rsMgr.GetText("AuditUserRecord"));
                }
            }
            else if (dbName != dbn)
            {
                typedDS.FTBDatabaseNames.Clear();
                // The row is added with the stored name and accepted, then renamed, so it is in
                // the modified state with the new display name when UpdateDataTableRecords runs.
                typedDS.FTBDatabaseNames.AddFTBDatabaseNamesRow(EventDatabaseID, dbName);
                typedDS.FTBDatabaseNames.AcceptChanges();
                typedDS.FTBDatabaseNames[0].DatabaseName = dbn;
                UpdateDataTableRecords(typedDS.FTBDatabaseNames);
            }
        }

        public static void Archive(UserGrp user, int daysToKeep)
        {
            Auditing audit = new Auditing(user);
            audit.archive(daysToKeep);
        }

        private void archive(int days)
        {
            if (days <= 0) return;

            DateTime dtUpTo = System.DateTime.Now.AddDays(days * -1);
            dtUpTo = new DateTime(dtUpTo.Year, dtUpTo.Month, dtUpTo.Day);
            
            IDataParameter[] prms = GetParameterArray(1);
            prms[0] = GetParameter("@dateToKeep", dtUpTo);
            this.ExecuteStoredProc("fsp_ArchiveAuditRecords", prms);
        }
    }
}
