/*
 * Keeps the database records behind email inbox monitors: each monitor's serialized account
 * settings, its field mappings, and a lookup table of mailbox message IDs with Processed and
 * ProcessedNotImported flags. RetrieveMessageUIDs lists the unprocessed IDs, adds unseen IDs from
 * the mailbox, and returns them to the caller, which later calls the Flag methods for each
 * message. SaveAll inserts or updates monitors, resets flags when a monitor's filter or mappings
 * change, and then rewrites its mappings. All instance methods share one typed dataset as a
 * scratch buffer and clear its tables before building rows. The static members handle the local
 * MSMQ queue that carries email-processing work items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using ObjectAccessLayer;
using System.ServiceModel.MsmqIntegration;
using System.Messaging;
using DORLERIA.FortisBlue.DataContracts;
using System.ServiceModel;
using System.Transactions;
using DORLERIA.FortisBlue.Util;


namespace DORLERIA.Fortis.OAL.Internal
{
    public class EmailInboxMonitorBase : ObjectBase
    {
        public const int DEFAULT_RETRIEVES = 50;
        
        /// <summary>
        /// Shared scratch dataset; methods clear the table they use before adding rows, so rows
        /// left over from one call are not written by the next.
        /// </summary>
        private EmailInboxMonitorDS ds;

        public EmailInboxMonitorBase(Database d) : base(d)
        {
            ds = new EmailInboxMonitorDS();
        }

        #region Static Data Access

        /// <summary>
        /// Sends one EmailProcessing work item carrying id as ItemNumber to the local private email
        /// queue; the other Guid and count fields stay empty. Errors are logged and rethrown.
        /// </summary>
        public static void AddToQueue(int id)
        {
            try
            {
                FortisQueueItem fortisBlueQueueItem = new FortisQueueItem();
                MsmqIntegrationBinding email_Binding = new MsmqIntegrationBinding();
                email_Binding.Security.Mode = MsmqIntegrationSecurityMode.None;
                
                // ExactlyOnce makes the send transactional, which needs a transactional queue such
                // as the one EmailQueueExists creates.
                email_Binding.ExactlyOnce = true;
                email_Binding.TimeToLive = TimeSpan.MaxValue;
                // Zero retry counts and an unlimited time-to-live: a message stays queued until it
                // is read, with no retry cycles configured on this binding.
                email_Binding.ReceiveRetryCount = 0;
                email_Binding.MaxRetryCycles = 0;
                EndpointAddress email_Address = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlueEmail");
                ChannelFactory<IFortisQueueEmailProcessing> email_Factory = new ChannelFactory<IFortisQueueEmailProcessing>(email_Binding, email_Address);
                email_Factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
                IFortisQueueEmailProcessing email_Channel = email_Factory.CreateChannel();

                fortisBlueQueueItem.ActivityID = Guid.Empty;
                fortisBlueQueueItem.DatabaseID = Guid.Empty;
                fortisBlueQueueItem.ObjectID = Guid.Empty;
                fortisBlueQueueItem.ItemNumber = id;
                fortisBlueQueueItem.TotalCount = 0;
                fortisBlueQueueItem.ItemType = QueueItemType.EmailProcessing;

                MsmqMessage<FortisQueueItem> messageForQueue = new MsmqMessage<FortisQueueItem>(fortisBlueQueueItem);

                // The send enlists in the ambient transaction; without Complete the scope rolls
                // back and the message is never delivered.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required))
                {
                    email_Channel.ProcessFortisBlueEmailItem(messageForQueue);
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                throw;
            }     
        }

        /// <summary>
        /// Creates the email queue as transactional when it is missing, then sets its permissions
        /// on both branches. Returns false, after logging, when any step throws, so callers can
        /// check the result before sending.
        /// </summary>
        public static bool EmailQueueExists()
        {
            try
            {
                if (!MessageQueue.Exists(".\\private$\\FortisBlueEmail"))
                {
                    MessageQueue.Create(".\\private$\\FortisBlueEmail", true);
                    MessageQueue q1 = new MessageQueue(".\\private$\\FortisBlueEmail");
                    q1.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
                }
                else
                {
                    MessageQueue q1 = new MessageQueue(".\\private$\\FortisBlueEmail");
                    q1.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                return false;
            }
        }

        #endregion Static Data Access

        #region Public Methods

        /// <summary>
        /// Sets Processed to 1 on lookup rows whose MessageId equals id; the row filter names only
        /// MessageId, not the monitor.
        /// </summary>
        public void FlagMessageAsProcessed(string id)
        {
            EmailInboxMonitorDS.FTBEmailInboxMonitorLookupDataTable newDataTable = ds.FTBEmailInboxMonitorLookup;
            string[] columnName = new string[] { ds.FTBEmailInboxMonitorLookup.ProcessedColumn.ColumnName };
            string[] columnValue = new string[] { FormatLiteral(1) };
            string[] rowColumnNames = new string[] { ds.FTBEmailInboxMonitorLookup.MessageIdColumn.ColumnName };
            string[] rowColumnValues = new string[] { FormatLiteral(id) };

            UpdateDataTableRecords(newDataTable, columnName, columnValue, rowColumnNames, rowColumnValues);
        }

        /// <summary>
        /// Same as FlagMessageAsProcessed but sets ProcessedNotImported, which
        /// FlagMessagesAsUnprocessedWhereNotImported later looks for.
        /// </summary>
        public void FlagMessageAsProcessedNotImported(string id)
        {
            EmailInboxMonitorDS.FTBEmailInboxMonitorLookupDataTable newDataTable = ds.FTBEmailInboxMonitorLookup;
            string[] columnName = new string[] { ds.FTBEmailInboxMonitorLookup.ProcessedNotImportedColumn.ColumnName };
            string[] columnValue = new string[] { FormatLiteral(1) };
            string[] rowColumnNames = new string[] { ds.FTBEmailInboxMonitorLookup.MessageIdColumn.ColumnName };
            string[] rowColumnValues = new string[] { FormatLiteral(id) };

            UpdateDataTableRecords(newDataTable, columnName, columnValue, rowColumnNames, rowColumnValues);
        }

        /// <summary>
        /// Clears both flags on lookup rows whose filter pairs EmailInboxMonitorID with id and
        /// ProcessedNotImported with 1, so those messages are offered again by RetrieveMessageUIDs.
        /// </summary>
        public void FlagMessagesAsUnprocessedWhereNotImported(string id)
        {
            EmailInboxMonitorDS.FTBEmailInboxMonitorLookupDataTable newDataTable = ds.FTBEmailInboxMonitorLookup;
            string[] columnName = new string[] { ds.FTBEmailInboxMonitorLookup.ProcessedColumn.ColumnName, ds.FTBEmailInboxMonitorLookup.ProcessedNotImportedColumn.ColumnName };
            string[] columnValue = new string[] { FormatLiteral(0), FormatLiteral(0) };
            string[] rowColumnNames = new string[] { ds.FTBEmailInboxMonitorLookup.EmailInboxMonitorIDColumn.ColumnName, ds.FTBEmailInboxMonitorLookup.ProcessedNotImportedColumn.ColumnName };
            string[] rowColumnValues = new string[] { FormatLiteral(id), FormatLiteral(1) };

            UpdateDataTableRecords(newDataTable, columnName, columnValue, rowColumnNames, rowColumnValues);
        }

        public string GetNextMessageID(DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor)
        {
            // TOP 1 returns at most one row, so the loop below leaves either that row's MessageId
            // or an empty string.
            DataSet rs = GetRecords("SELECT TOP 1 MessageId FROM [FortisSystem].[dbo].[FTBEmailInboxMonitorLookup] where [PROCESSED]=0 and [EmailInboxMonitorID]=" + emailInboxMonitor.ID, false);

            string nextMessageId = "";
            try
            {
                if (rs.Tables[0] != null)
                {
                    for (int i = 0; i < rs.Tables[0].Rows.Count; i++)
                    {
                        nextMessageId = Convert.ToString(rs.Tables[0].Rows[i]["MessageId"]);
                    }
                }
            }
            catch
            {
                return "";
            }
            return nextMessageId;
        }

        /// <summary>
        /// Reads every monitor row and rebuilds each monitor, deserializing its account settings
        /// and loading its mappings through GetMappings. Row indexes follow the order of the
        /// columns array: 0 key, 1 data, 4 interval, 5 enabled.
        /// </summary>
        public DORLERIA.FortisBlue.EmailInboxMonitor[] LoadAll()
        {
            DataColumn[] columns = new DataColumn[]
            {
                ds.FTBEmailInboxMonitor.PrimaryKeyColumn,
                ds.FTBEmailInboxMonitor.EmailInboxDataColumn,
                ds.FTBEmailInboxMonitor.LastCheckedColumn,
                ds.FTBEmailInboxMonitor.LastCompletedColumn,
                ds.FTBEmailInboxMonitor.CheckIntervalColumn,
                ds.FTBEmailInboxMonitor.CheckEnabledColumn
            };

            object[][] rows = GetRows(ds.FTBEmailInboxMonitor, columns, null, null);
            List<DORLERIA.FortisBlue.EmailInboxMonitor> retVal = new List<DORLERIA.FortisBlue.EmailInboxMonitor>();

            for (int i = 0; i < rows.Length; i++)
            {
                DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor = new DORLERIA.FortisBlue.EmailInboxMonitor();                
                emailInboxMonitor.ID = (int)rows[i][0];

                // The blob is copied into a stream and rewound before deserializing, because
                // Deserialize reads from the current position.
                byte[] emailInboxData = (byte[])rows[i][1];
                MemoryStream emailInboxMemoryStream = new MemoryStream();
                BinaryFormatter emailInboxBinaryFormatter = new BinaryFormatter();
                emailInboxMemoryStream.Write(emailInboxData, 0, emailInboxData.Length);
                emailInboxMemoryStream.Seek(0, SeekOrigin.Begin);
                emailInboxMonitor.AccountInfo = (DORLERIA.FortisBlue.AccountSettings)emailInboxBinaryFormatter.Deserialize(emailInboxMemoryStream);
                emailInboxMonitor.CheckInterval = (int)rows[i][4];
                emailInboxMonitor.CheckEnabled = (bool)rows[i][5];
                // GetMappings clears the shared mapping table, so each monitor's mappings are read
                // fresh.
                emailInboxMonitor.Mappings = GetMappings(emailInboxMonitor);

                retVal.Add(emailInboxMonitor);
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// True when the lookup table already has any row for this monitor and message ID, whatever
        /// its Processed value. Single quotes are doubled so a quote stays inside the literal: a'b
        /// becomes a''b; null is treated as an empty string.
        /// </summary>
        private bool MessageIdExists(int emailinboxmonitorid, string messageId)
        {
            DataSet rs = GetRecords("SELECT Processed FROM [FortisSystem].[dbo].[FTBEmailInboxMonitorLookup] where MessageId='" + (messageId ?? "").Replace("'", "''") + "' and [EmailInboxMonitorID]=" + emailinboxmonitorid, false);

            if ((rs != null) && (rs.Tables[0].Rows.Count != 0))
            {
                //Email already in the system
                return true;
            }
            else
            {
                return false;
            }            
        }

        /// <summary>
        /// Returns unprocessed IDs already stored, followed by mailbox IDs seen for the first time.
        /// New IDs are also written to the lookup table with both flags false.
        /// </summary>
        public List<EmailObjectProcessable> RetrieveMessageUIDs(DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor)
        {
            //AT THE END THIS LIST IS RETURNED AND THE UIDS ARE PROCESSED IN THE CLASS THAT CALLS THIS METHOD
            List<EmailObjectProcessable> retVal = new List<EmailObjectProcessable>();

            DataSet lookupRecords = GetRecords("SELECT MessageId FROM [FortisSystem].[dbo].[FTBEmailInboxMonitorLookup] where Processed=0 and [EmailInboxMonitorID]=" + emailInboxMonitor.ID, false);

            if ((lookupRecords != null) && (lookupRecords.Tables[0].Rows.Count != 0))
            {
                //Add UIDs that are found in the DB to the list that isn't processed
                for (int i = 0; i < lookupRecords.Tables[0].Rows.Count; i++)
                {
                    EmailObjectProcessable eop = new EmailObjectProcessable(lookupRecords.Tables[0].Rows[i][0].ToString());
                    retVal.Add(eop);
                }
            }

            int newUIDCount = 0;
            int uniqueCount = 0;
            try
            {
                // Asks the mailbox for its message count; a failure here aborts the whole
                // retrieval.
                uniqueCount = emailInboxMonitor.GetUniqueCount();
            }
            catch (Exception ex)
            {
                // Messages containing FAIL or INVALID, in any case, are logged as authentication
                // failures with the decrypted account address before the exception is rethrown.
                if (ex.Message.ToUpper().Contains("FAIL") || 
                        ex.Message.ToUpper().Contains("INVALID"))
                {
                    LogManager.LogError("EmailMonitor - Authenication failed for:" 
                                        + EncryptionHelper
                                                .Decrypt(emailInboxMonitor.AccountInfo.MailSettings.EmailAddress) 
                                        + "\nCheck your mailserver log for more detailed errors.");                    
                }
                throw;
            }

            // Clearing here ensures the insert below writes only the rows added by this call.
            ds.FTBEmailInboxMonitorLookup.Clear();

            for (int i = 0; i < uniqueCount; i++)
            {
                string id = emailInboxMonitor.GetUniqueID(i);

                //If we dont have a message id exit because it seems the mail count is off
                if (string.IsNullOrEmpty(id))
                {
                    // An empty ID ends the scan early; IDs past that index are picked up on a
                    // later call.
                    break;
                }

                EmailObjectProcessable eop = new EmailObjectProcessable(id);
                // Skips IDs already in the returned list and IDs stored in the database under any
                // flag, so a processed message is never queued again.
                if (!retVal.Contains(eop) && !MessageIdExists(emailInboxMonitor.ID, eop.UniqueId))
                {
                    //If its not in the list and its not in the database we haven't seen it and do need to add it
                    EmailInboxMonitorDS.FTBEmailInboxMonitorLookupRow newRow = ds.FTBEmailInboxMonitorLookup.NewFTBEmailInboxMonitorLookupRow();
                    newRow.EmailInboxMonitorID = emailInboxMonitor.ID;
                    newRow.Processed = false;
                    newRow.ProcessedNotImported = false;
                    newRow.MessageId = eop.UniqueId;
                    
                    retVal.Add(eop);
                    ds.FTBEmailInboxMonitorLookup.AddFTBEmailInboxMonitorLookupRow(newRow);

                    newUIDCount++;
                }
            }

            // One batch insert for all new rows; nothing is written when the mailbox had no unseen
            // IDs.
            if (newUIDCount > 0)
            {
                //If we have new UIDs insert the new rows into the database
                DataColumn[] columns = new DataColumn[]
                {
                    ds.FTBEmailInboxMonitorLookup.EmailInboxMonitorIDColumn,
                    ds.FTBEmailInboxMonitorLookup.ProcessedColumn,
                    ds.FTBEmailInboxMonitorLookup.ProcessedNotImportedColumn,
                    ds.FTBEmailInboxMonitorLookup.MessageIdColumn
                };

                InsertDataTableRecords(ds.FTBEmailInboxMonitorLookup, columns);
            }

            return retVal;
        }

        /// <summary>
        /// Removes the monitor row plus all its lookup and mapping rows, each keyed by the same id.
        /// </summary>
        public void Delete(int id)
        {
            DeleteDataTableRecords(ds.FTBEmailInboxMonitor.TableName, ds.FTBEmailInboxMonitor.PrimaryKeyColumn.ColumnName, FormatLiteral(id));
            DeleteDataTableRecords(ds.FTBEmailInboxMonitorLookup.TableName, ds.FTBEmailInboxMonitorLookup.EmailInboxMonitorIDColumn.ColumnName, FormatLiteral(id));
            DeleteDataTableRecords(ds.FTBEmailInboxMonitorFieldMapping.TableName, ds.FTBEmailInboxMonitorFieldMapping.EmailInboxMonitorIDColumn.ColumnName, FormatLiteral(id));
        }

        /// <summary>
        /// Processes each monitor separately: ID 0 means insert, any other ID means update. The
        /// inserted ID is written back into data[i], so the caller's array holds real IDs
        /// afterwards, and mappings are saved only once an ID is known.
        /// </summary>
        public void SaveAll(DORLERIA.FortisBlue.EmailInboxMonitor[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                //Add row to data set table
                ds.FTBEmailInboxMonitor.Clear();
                // LastChecked and LastCompleted are set to now on the row, but only the insert
                // path lists those columns for writing.
                EmailInboxMonitorDS.FTBEmailInboxMonitorRow row = ds.FTBEmailInboxMonitor.NewFTBEmailInboxMonitorRow();
                
                byte[] dataAccountBytes = null;
                int checkInterval = data[i].CheckInterval;
                bool checkEnabled = data[i].CheckEnabled;

                // A null AccountInfo leaves dataAccountBytes null, so a null is stored in
                // EmailInboxData.
                if (data[i].AccountInfo != null)
                {
                    BinaryFormatter emailFormatter = new BinaryFormatter();
                    MemoryStream emailInboxMemoryStream = new MemoryStream();
                    emailFormatter.Serialize(emailInboxMemoryStream, data[i].AccountInfo);
                    
                    dataAccountBytes = emailInboxMemoryStream.ToArray();
                }

                row.LastChecked = DateTime.Now;
                row.LastCompleted = DateTime.Now;
                ds.FTBEmailInboxMonitor.AddFTBEmailInboxMonitorRow(row);                

                if (data[i].ID == 0)
                {
                    ds.FTBEmailInboxMonitor.Rows[0]["EmailInboxData"] = dataAccountBytes;
                    ds.FTBEmailInboxMonitor.Rows[0]["CheckInterval"] = checkInterval;
                    ds.FTBEmailInboxMonitor.Rows[0]["CheckEnabled"] = checkEnabled;

                    DataColumn[] columnsInsert = new DataColumn[]
                    {
                        ds.FTBEmailInboxMonitor.EmailInboxDataColumn,
                        ds.FTBEmailInboxMonitor.LastCheckedColumn,
                        ds.FTBEmailInboxMonitor.LastCompletedColumn,
                        ds.FTBEmailInboxMonitor.CheckIntervalColumn,
                        ds.FTBEmailInboxMonitor.CheckEnabledColumn
                    };

                    InsertDataTableRecords(ds.FTBEmailInboxMonitor, columnsInsert);
                }
                else
                {
                    // Reloads stored monitors to compare the saved state with the incoming one
                    // before overwriting it.
                    DORLERIA.FortisBlue.EmailInboxMonitor[] databaseEmailInboxMonitors = this.LoadAll();
                    int currentId = data[i].ID;
                    DORLERIA.FortisBlue.EmailInboxMonitor databaseEmailInboxMonitor = Array.Find(databaseEmailInboxMonitors, m => m.ID == currentId);
                    bool mappingsAreChanged = databaseEmailInboxMonitor != null && !databaseEmailInboxMonitor.Mappings.DictionaryEqual<Guid, int>(data[i].Mappings);

                    // Resets flags when the stored subject filter is non-empty and differs from
                    // the new one, or when the mappings differ. For example, stored filter
                    // "Invoice" and new filter "Order" triggers the reset, while an empty stored
                    // filter alone never does.
                    if (databaseEmailInboxMonitor != null && ((!string.IsNullOrEmpty(databaseEmailInboxMonitor.AccountInfo.MailSettings.SubjectFilter) && databaseEmailInboxMonitor.AccountInfo.MailSettings.SubjectFilter != data[i].AccountInfo.MailSettings.SubjectFilter) || mappingsAreChanged))
                    {
                        //If the subject filter is different in the new data compared to database we need to change all PROCESSED to False
                        //Unless the email has been imported this will allow the processed emails to pass the next criteria
                        this.FlagMessagesAsUnprocessedWhereNotImported(data[i].ID.ToString());
                    }

                    // Setting the key and then calling AcceptChanges records the key as the row's
                    // original value, so the three assignments that follow are tracked as changes
                    // to the row with that ID.
                    ds.FTBEmailInboxMonitor.Rows[0]["PrimaryKey"] = data[i].ID;
                    ds.FTBEmailInboxMonitor.AcceptChanges();
                    ds.FTBEmailInboxMonitor.Rows[0]["EmailInboxData"] = dataAccountBytes;
                    ds.FTBEmailInboxMonitor.Rows[0]["CheckInterval"] = checkInterval;
                    ds.FTBEmailInboxMonitor.Rows[0]["CheckEnabled"] = checkEnabled;

                    DataColumn[] columnsUpdate = new DataColumn[]
                    {
                        ds.FTBEmailInboxMonitor.EmailInboxDataColumn,
                        ds.FTBEmailInboxMonitor.CheckIntervalColumn,
                        ds.FTBEmailInboxMonitor.CheckEnabledColumn
                    };

                    UpdateDataTableRecords(new DataTable[] { ds.FTBEmailInboxMonitor }, 
                                           new string[] { ds.FTBEmailInboxMonitor.TableName }, 
                                           columnsUpdate, 
                                           new DataColumn[] { ds.FTBEmailInboxMonitor.PrimaryKeyColumn });
                }

                int emailInboxMonitorId = data[i].ID;
                if (emailInboxMonitorId == 0)
                {
                    //If the row is new we need to pull the id that database assigned to the row
                    DataSet emailInboxMonitorPrimaryKey = GetRecords("SELECT IDENT_CURRENT('FTBEmailInboxMonitor')", false);
                    if ((emailInboxMonitorPrimaryKey != null) && (emailInboxMonitorPrimaryKey.Tables[0].Rows.Count != 0))
                    {
                        int.TryParse(emailInboxMonitorPrimaryKey.Tables[0].Rows[0][0].ToString(), out emailInboxMonitorId);
                    }
                }

                if (emailInboxMonitorId != 0)
                {
                    data[i].ID = emailInboxMonitorId;
                    this.SaveMappings(data[i]);
                }

            }
        }

        /// <summary>
        /// Fixed list of message fields a mapping can point to; the numbers 0 to 5 are the
        /// MappingID values stored with each field.
        /// </summary>
        public static DORLERIA.FortisBlue.EmailMappingType[] GetMappingTypes()
        {
            return new List<DORLERIA.FortisBlue.EmailMappingType>()
                {
                    new DORLERIA.FortisBlue.EmailMappingType(0, "To"),
                    new DORLERIA.FortisBlue.EmailMappingType(1, "Cc"),
                    new DORLERIA.FortisBlue.EmailMappingType(2, "Bcc"),
                    new DORLERIA.FortisBlue.EmailMappingType(3, "From"),
                    new DORLERIA.FortisBlue.EmailMappingType(4, "Subject"),
                    new DORLERIA.FortisBlue.EmailMappingType(5, "Date")
                }.ToArray();
        }

        /// <summary>
        /// Replaces a monitor's mappings: deletes every stored row for its ID, then inserts one row
        /// per dictionary entry. An empty dictionary leaves the monitor with no mappings.
        /// </summary>
        public void SaveMappings(DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor)
        {
            DeleteDataTableRecords(ds.FTBEmailInboxMonitorFieldMapping.TableName, ds.FTBEmailInboxMonitorFieldMapping.EmailInboxMonitorIDColumn.ColumnName, FormatLiteral(emailInboxMonitor.ID));
            ds.FTBEmailInboxMonitorFieldMapping.Clear();

            Dictionary<Guid, int> mappings = emailInboxMonitor.Mappings;
            foreach (KeyValuePair<Guid, int> dic in mappings)
            {
                EmailInboxMonitorDS.FTBEmailInboxMonitorFieldMappingRow row = ds.FTBEmailInboxMonitorFieldMapping.NewFTBEmailInboxMonitorFieldMappingRow();
                row.EmailInboxMonitorID = emailInboxMonitor.ID;
                row.FieldID = dic.Key;
                row.MappingID = dic.Value;

                ds.FTBEmailInboxMonitorFieldMapping.AddFTBEmailInboxMonitorFieldMappingRow(row);
            }

            DataColumn[] columns = new DataColumn[]
            {
                ds.FTBEmailInboxMonitorFieldMapping.EmailInboxMonitorIDColumn,
                ds.FTBEmailInboxMonitorFieldMapping.FieldIDColumn,
                ds.FTBEmailInboxMonitorFieldMapping.MappingIDColumn
            };

            InsertDataTableRecords(ds.FTBEmailInboxMonitorFieldMapping, columns);
        }

        /// <summary>
        /// Reads mapping rows filtered by the monitor's ID into a FieldID to MappingID dictionary.
        /// Columns 2 and 3 hold FieldID and MappingID; if a FieldID appears twice, the first row
        /// read wins.
        /// </summary>
        public Dictionary<Guid, int> GetMappings(DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor)
        {
            Dictionary<Guid, int> retVal = new Dictionary<Guid, int>();
            ds.FTBEmailInboxMonitorFieldMapping.Clear();

            DataColumn[] columns = new DataColumn[]
            {
                ds.FTBEmailInboxMonitorFieldMapping.PrimaryKeyColumn,
                ds.FTBEmailInboxMonitorFieldMapping.EmailInboxMonitorIDColumn,
                ds.FTBEmailInboxMonitorFieldMapping.FieldIDColumn,
                ds.FTBEmailInboxMonitorFieldMapping.MappingIDColumn
            };

            DataColumn filterColumn = ds.FTBEmailInboxMonitorFieldMapping.EmailInboxMonitorIDColumn;
            object[][] mappingRows = GetRows(ds.FTBEmailInboxMonitorFieldMapping, columns, filterColumn, FormatLiteral(emailInboxMonitor.ID));

            for (int j = 0; j < mappingRows.Length; j++)
            {
                if (!retVal.ContainsKey((Guid)mappingRows[j][2]))
                {
                    retVal.Add((Guid)mappingRows[j][2], (int)mappingRows[j][3]);
                }
            }

            return retVal;
        }

        #endregion Public Methods
    }
}
