/*
 * Reads, lists, creates, updates and deletes record series and their retention rows, working
 * through a typed dataset and the data-access helpers of ObjectBase. RecordSeriesFactory hands out
 * one shared factory whose CreateObject builds a RecordSeries for a given id. Each RecordSeries
 * keeps one typed dataset and reuses it across calls. Code and Retention stay null until
 * EstablishObject runs. Writes run inside a TransactionScope and raise OALException when the
 * affected row counts differ from what was expected.
 */
using System;
using System.Data;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Hands out a single shared instance through GetFactory, which uses double-checked locking
    /// around a static field.
    /// </summary>
    public class RecordSeriesFactory : BaseFactory
    {
        /// <summary>
        /// volatile makes sure a thread that skips the lock sees a fully constructed factory once
        /// the field is non-null.
        /// </summary>
        private static volatile RecordSeriesFactory _factory = null;
        private static object syncRoot = new Object();

		public static RecordSeriesFactory GetFactory()
		{
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    // The second check stops two threads that both passed the first check from
                    // each building a factory.
                    if (_factory == null)
                    {
                        _factory = new RecordSeriesFactory();
                    }
                }
            }

		    return _factory;
		}

		/// <summary>
		/// Casts whatever the base GetObject returns for this id. CreateObject below is the
		/// override that builds a RecordSeries.
		/// </summary>
		public RecordSeries GetRecordSeries(Database db, Guid id)
		{
			RecordSeries recordSeries = (RecordSeries) GetObject(db, id);
			return recordSeries;
		}

		protected override object CreateObject(Database db, Guid id)
		{
			RecordSeries recordSeries = new RecordSeries(db, id);
			return recordSeries;
		}
        /// <summary>
        /// The private constructor leaves GetFactory as the only way to get a factory.
        /// </summary>
        private RecordSeriesFactory()
        {}
    }

	public class RecordSeries : ObjectBase
	{
		/// <summary>
		/// Shared by every method of this instance. AddRecordSeries and UpdateRecordSeries clear it
		/// before filling it, so rows left from earlier calls are not written again.
		/// </summary>
		private RecordSeriesDS typedDS = null;

		#region Record Series Attributes
		string code = null;
		RecordSeriesRetention[] retention = null;
		#endregion

		/// <summary>
		/// Bit flags packed into the integer attributes column of each retention row.
		/// </summary>
		private enum RecordSeriesAttributes: ushort
		{
			Approval		= 0x0001,
			DeletePurge		= 0x0002
		}

		private RecordSeries(Database db, Guid id, RecordSeriesDS recordseriesDS): base(db, recordseriesDS)
		{
			typedDS = recordseriesDS;
			UseSystemDatabase = true;
			ObjectID = id;            
		}

		internal RecordSeries(Database db, Guid id): this(db, id, new RecordSeriesDS())
		{
		}

		/// <summary>
		/// Null until EstablishObject or UpdateRecordSeries has loaded the series row.
		/// </summary>
		public string Code
		{
			get {return code;}
		}

        /// <summary>
        /// Null until EstablishObject runs. After that it is an array that may be empty.
        /// </summary>
        public RecordSeriesRetention[] Retention
		{
			get{return retention;}
		}

		internal void EstablishObject()
		{
			// Series row layout as read here: 0 id, 1 name, 2 code, 3 created, 4 modified, 5 row
			// version bytes, 6 description, which may be null.
			object[] values = GetRow(typedDS.FTBRecordSeries, FormatLiteral(ObjectID));

			ObjectName = (string) values[1];
			code = (string) values[2];
			ObjectDateCreated = (DateTime) values[3];	        
			ObjectDateModified = (DateTime) values[4];
			ObjectTimestamp = (Rowver) (byte[]) values[5];
			// A database null description becomes an empty string, so callers never see DBNull.
			ObjectDescription = (values[6] == DBNull.Value) ? string.Empty : (string) values[6];

			// Fetches every retention row whose SeriesID equals this series. Columns 0 and 1 of
			// those rows are not read.
			object[][] rows = GetRows(typedDS.FTBRecordSeriesRetention, null, typedDS.FTBRecordSeriesRetention.SeriesIDColumn, FormatLiteral(ObjectID), null);

			int i = 0;
			// The array is sized from the row count, so a series with no retention rows gets an
			// empty array, not null.
			retention = new RecordSeriesRetention[rows.GetLength(0)];

			foreach (object[] row in rows)
			{
				retention[i] = new RecordSeriesRetention();
				retention[i].RetentionPolicy = (string) row[2];
				retention[i].PolicyDurationBasis = (int) row[3];
				retention[i].PolicyDuration = (int) row[4];
				retention[i].PolicyDurationPeriod = (int) row[5];

				int attributes = (int) row[6];

				// Example: attributes 3 sets both flags, 2 sets only DeletePurgeEnabled, and 0
				// sets neither.
				retention[i].ApprovalRequired = ((attributes & (int) RecordSeriesAttributes.Approval) == (int) RecordSeriesAttributes.Approval);
				retention[i].DeletePurgeEnabled = ((attributes & (int) RecordSeriesAttributes.DeletePurge) == (int) RecordSeriesAttributes.DeletePurge);

				i++;
			}
		}

		/// <summary>
		/// Builds a detached RecordSeries for every series row. It runs one retention query per
		/// series, so the number of queries grows with the number of series.
		/// </summary>
		public DORLERIA.Fortis.RecordSeries[] GetAllRecordSeries()
		{
			object[][] values = GetRows(typedDS.FTBRecordSeries, null, null, null);
			
			int i = 0;
			DORLERIA.Fortis.RecordSeries[] fortisRecordSeries = new DORLERIA.Fortis.RecordSeries[values.GetLength(0)];

			foreach (object[] valueSet in values)
			{
				fortisRecordSeries[i] = new DORLERIA.Fortis.RecordSeries();
				fortisRecordSeries[i].SeriesID = (Guid) valueSet[0];
				fortisRecordSeries[i].Name = (string) valueSet[1];
				fortisRecordSeries[i].Code = (string) valueSet[2];
				fortisRecordSeries[i].DateCreated = (DateTime) valueSet[3];
				fortisRecordSeries[i].DateModified = (DateTime) valueSet[4];
				fortisRecordSeries[i].Timestamp = (Rowver) (byte[]) valueSet[5];
				fortisRecordSeries[i].Description = (valueSet[6] == DBNull.Value) ? string.Empty : (string) valueSet[6];

				object[][] rows = GetRows(typedDS.FTBRecordSeriesRetention, null, typedDS.FTBRecordSeriesRetention.SeriesIDColumn, FormatLiteral(fortisRecordSeries[i].SeriesID), null);

				int j = 0;
				fortisRecordSeries[i].Retention = new RecordSeriesRetention[rows.GetLength(0)];

				foreach (object[] row in rows)
				{
					fortisRecordSeries[i].Retention[j] = new RecordSeriesRetention();
					fortisRecordSeries[i].Retention[j].RetentionPolicy = (string) row[2];
					fortisRecordSeries[i].Retention[j].PolicyDurationBasis = (int) row[3];
					fortisRecordSeries[i].Retention[j].PolicyDuration = (int) row[4];
					fortisRecordSeries[i].Retention[j].PolicyDurationPeriod = (int) row[5];

					int attributes = (int) row[6];

					fortisRecordSeries[i].Retention[j].ApprovalRequired = ((attributes & (int) RecordSeriesAttributes.Approval) == (int) RecordSeriesAttributes.Approval);
					fortisRecordSeries[i].Retention[j].DeletePurgeEnabled = ((attributes & (int) RecordSeriesAttributes.DeletePurge) == (int) RecordSeriesAttributes.DeletePurge);

					j++;
				}
				i++;
			}
			return fortisRecordSeries;
		}

		/// <summary>
		/// Reloads from the database first. Clone copies the retention array, but its elements are
		/// the same objects that this instance holds.
		/// </summary>
		public DORLERIA.Fortis.RecordSeries GetRecordSeries()
		{
			EstablishObject();

			return new DORLERIA.Fortis.RecordSeries
			{
				SeriesID = ObjectID,
				Name = Name,
				Code = Code,
				DateCreated = DateCreated,
				DateModified = DateModified,
				Timestamp = Timestamp,
				Description = Description,
				Retention = (RecordSeriesRetention[]) Retention.Clone()
			};
		}

		/// <summary>
		/// The first retention entry whose policy equals disposition decides the answer. If no
		/// entry matches, or the series has no retention rows, the result is false.
		/// </summary>
		internal bool MayDeleteObject(string disposition)
		{
			EstablishObject();

			foreach(RecordSeriesRetention r in retention)
			{
				if(r.RetentionPolicy == disposition)
				{
					return r.DeletePurgeEnabled;
				}
			}

			return false;
		}
		/// <summary>
		/// Inserts a record into the Record Series table.
		/// </summary>
		/// <param name="recordSeries">The Record Series object that we're creating.</param>
		/// <returns>Returns the GUID of the new record series.</returns>
		public Guid AddRecordSeries(DORLERIA.Fortis.RecordSeries recordSeries)
		{
			typedDS.Clear();

			// The key is generated here and used for the series row and for every retention row
			// added below.
			Guid guidSeriesID = Guid.NewGuid();

			typedDS.FTBRecordSeries.AddFTBRecordSeriesRow
			(
				guidSeriesID, 
				recordSeries.Name, 
				recordSeries.Code, 
				DateTime.UtcNow, 
				DateTime.UtcNow, 
				new Rowver(),
                recordSeries.Description
			);

			int attributes;

			foreach(RecordSeriesRetention retention in recordSeries.Retention)
			{
				// Encodes the flags back into the bit mask. For example, approval required without
				// delete-purge gives 1.
				attributes = (retention.ApprovalRequired ? (int)RecordSeriesAttributes.Approval 
				             : 0) | (retention.DeletePurgeEnabled ? (int) RecordSeriesAttributes.DeletePurge : 0);

				typedDS.FTBRecordSeriesRetention.AddFTBRecordSeriesRetentionRow
				(
					guidSeriesID,
					retention.RetentionPolicy,
					retention.PolicyDurationBasis,
					retention.PolicyDuration,
					retention.PolicyDurationPeriod,
					attributes
				);
			}
			// If an exception leaves the scope before Complete is called, disposing the scope
			// rolls the inserts back.
			using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
			{
				// The check below treats index 0 as the series-table count and index 1 as the
				// retention-table count.
				int[] grcRows = InsertDataTableRecords(typedDS.FTBRecordSeries, typedDS.FTBRecordSeriesRetention);
            
				if (grcRows[0] != 1 && grcRows[1] != recordSeries.Retention.Length)
				{
					throw new OALException(String.Format(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RecordSeriesAddError"),Name));
				}
				scope.Complete();
				return guidSeriesID;
			}		
		}

		/// <summary>
		/// Updates the record series.
		/// </summary>
		/// <param name="recordSeries">The RecordSeries.</param>
		public void UpdateRecordSeries(DORLERIA.Fortis.RecordSeries recordSeries)
		{
			// Re-reads the stored row so the timestamp comparison and the unchanged columns use
			// current database values.
			object[] values = GetRow(typedDS.FTBRecordSeries, FormatLiteral(ObjectID));

			ObjectName = (string) values[1];
			code = (string) values[2];
			ObjectDateCreated = (DateTime) values[3];	        
			ObjectDateModified = (DateTime) values[4];
			ObjectTimestamp = (Rowver) (byte[]) values[5];
			ObjectDescription = (values[6] == DBNull.Value) ? string.Empty : (string) values[6];

			// Optimistic concurrency check: the caller's timestamp must match the stored one,
			// otherwise the update is refused before anything is written.
			if (ObjectTimestamp != recordSeries.Timestamp)
			{
				throw new OALException(String.Format(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RecordSeriesTimestampError"),Name));
			}
			
			typedDS.Clear();

			typedDS.FTBRecordSeries.AddFTBRecordSeriesRow
			(
				ObjectID, 
				Name, 
				Code, 
				DateCreated, 
				DateModified, 
				Timestamp, 
				Description
			);

			// AcceptChanges marks the rebuilt row as unchanged, so the assignments below register
			// as modifications against the stored values. Retention rows added later remain in the
			// Added state.
			typedDS.AcceptChanges();

			if (recordSeries.Name != Name)
			{
				typedDS.FTBRecordSeries[0].Name = recordSeries.Name;
			}

			if (recordSeries.Code != Code)
			{
				typedDS.FTBRecordSeries[0].Code = recordSeries.Code;
			}

			if (recordSeries.Description != Description)
			{
				typedDS.FTBRecordSeries[0].Description = recordSeries.Description;
			}
			// DateModified is stamped even when no other column differs.
			typedDS.FTBRecordSeries[0].DateModified = DateTime.UtcNow;

			int attributes;

			foreach (RecordSeriesRetention retention in recordSeries.Retention)
			{
				attributes = (retention.ApprovalRequired ? (int)RecordSeriesAttributes.Approval : 0) | (retention.DeletePurgeEnabled ? (int) RecordSeriesAttributes.DeletePurge : 0);

				typedDS.FTBRecordSeriesRetention.AddFTBRecordSeriesRetentionRow
				(
					ObjectID, retention.RetentionPolicy, retention.PolicyDurationBasis, retention.PolicyDuration, retention.PolicyDurationPeriod, attributes
				);
			}
			using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
			{
				// The existing retention rows are deleted, and the supplied set is inserted in
				// their place inside the same transaction.
				DeleteDataTableRecords(new string[] {typedDS.FTBRecordSeriesRetention.TableName}, new string[] { typedDS.FTBRecordSeries.SeriesIDColumn.ColumnName },
					new string[] { FormatLiteral(ObjectID) });
 
				// Only the name, code, date-modified and description columns are updated, keyed on
				// SeriesID. Exactly one row must be affected.
				int nRows = UpdateDataTableRecords(new DataTable[] { typedDS.FTBRecordSeries }, new string[] { typedDS.FTBRecordSeries.TableName },
					new DataColumn[] { typedDS.FTBRecordSeries.NameColumn, typedDS.FTBRecordSeries.CodeColumn, typedDS.FTBRecordSeries.DateModifiedColumn, typedDS.FTBRecordSeries.DescriptionColumn }, new DataColumn[] { typedDS.FTBRecordSeries.SeriesIDColumn })[0];

				if (nRows != 1)
				{
					throw new OALException(String.Format(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RecordSeriesUpdateError"),Name));
				}

				nRows = InsertDataTableRecords(typedDS.FTBRecordSeriesRetention)[0];

				// The number of inserted rows must equal the supplied count, so an empty Retention
				// array expects 0.
				if (nRows != recordSeries.Retention.Length)
				{
					throw new OALException(String.Format(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RecordSeriesUpdateError"),Name));
				}
				scope.Complete();
			}		

			// Runs after the scope has completed, so the type timestamps are updated outside the
			// transaction.
			RWFortisType rwFortisType = new RWFortisType(DB);
			rwFortisType.UpdateTimestampsForRSMod(ID);
		}
		public void DeleteRecordSeries()
		{
			// Refuses the delete while any type still references this series.
			if (!canDeleteRecordSeries())
			{
				throw new OALException(String.Format(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RecordSeriesInUseError"),Name));
			}
			using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
			{
				// Tables are listed retention first and series second, so child rows are removed
				// before the series row.
				int[] rowsAffected = DeleteDataTableRecords(
						new string[] {typedDS.FTBRecordSeriesRetention.TableName, typedDS.FTBRecordSeries.TableName},
						new string[] { typedDS.FTBRecordSeries.SeriesIDColumn.ColumnName },
						new string[] { FormatLiteral(ObjectID) });
            
				if (rowsAffected[1] != 1) //since this is a delete, it is normal for the first rowsaffected to be lower or more than the number in the dataset
				{
					throw new OALException(String.Format(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RecordSeriesDeleteError"),Name));
				}
				scope.Complete();
			}
		}

		private bool canDeleteRecordSeries()
		{
			// A series counts as deletable only when no type ID refers to it.
			Guid[] ids = FortisType.GetIDsInRecordSeries(DB, ID);
			if (ids.Length == 0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Looks up usage for the id passed in, not for this object's ObjectID.
		/// </summary>
		public Usage[] GetSeriesUsage(Guid guidSeriesID)
		{
			RWFortisType rwType = new RWFortisType(DB);
			return rwType.GetRecordSeriesUsage(guidSeriesID);
		}
	}
}
