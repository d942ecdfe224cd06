/*
 * Reads and writes format records in the FTBFormats table. A lazily created singleton factory
 * builds Format objects and loads one row when the id is not empty, while the static helpers read
 * a single column through a fresh instance each call. Set first checks that the name is unique,
 * then either inserts a row under a new Guid or updates the row after comparing timestamps. Delete
 * refuses while a type, data dictionary field or global variable uses the format. Every write runs
 * inside a TransactionScope built from the base class's scopeOption and options.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class FormatFactory : BaseFactory
	{
		/// <summary>
		/// Lock object used only by GetFactory to serialise the first creation of the factory.
		/// </summary>
		private static object syncRoot = new Object();
		/// <summary>
		/// Marked volatile so a thread taking the unlocked fast path sees the fully built instance
		/// rather than a stale null.
		/// </summary>
		private static volatile FormatFactory _factory;

		public static FormatFactory GetFactory()
		{
			//Support multithreaded applications through
			//'Double checked locking' pattern which (once
			//the Singleton has been instantiated) drasticaly
			//reduces overhead
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						_factory = new FormatFactory();
					}
				}
			}
			return _factory;
		}
		public Format GetFormat(Database db, Guid id)
		{
			// The cast relies on CreateObject below producing a Format for this factory.
			Format result = (Format)GetObject(db, id);
			return result;
		}
		protected override object CreateObject(Database db, Guid id)
		{
			Format obj = new Format(db);
			// An empty id gives a Format with no row loaded, which still works as a handle for
			// GetFormats, Set and Delete.
			if (id != Guid.Empty)
			{
				obj.EstablishObject(id);
			}
			return obj;
		}
		private FormatFactory()
			: base()
		{
		}

	}

	public class Format : ObjectBase
	{
		FormatDS typedDS;

		private string mask;
		private int formatType;
		private int attributes;

		#region ---------- Public Methods

		#region ---------- Static

		/// <summary>
		/// Each static helper builds its own Format with a new empty FormatDS, so concurrent calls
		/// share no dataset state.
		/// </summary>
		internal static string GetName(Database db, Guid id)
		{
			Format f = new Format(db);
			return f.getName(id);
		}

		internal static string GetMask(Database db, Guid id)
		{
			Format f = new Format(db);
			return f.getMask(id);
		}

		internal static Guid GetID(Database db, string name)
		{
			Format f = new Format(db);
			return f.getID(name);
		}

		internal static string GetDescription(Database db, Guid id)
		{
			Format f = new Format(db);
			return f.getDescription(id);
		}


		#endregion

		#region ---------- Instance

		public string Mask
		{
			get { return mask; }
		}

		public int Type
		{
			get { return formatType; }
		}

		public int Attributes
		{
			get { return attributes; }
		}


		#endregion

		#endregion
		private Format(Database db, FormatDS formatDS)
			: base(db, formatDS)
		{
			UseSystemDatabase = true;
			typedDS = formatDS;
			TimestampColumn = typedDS.FTBFormats.TimestampColumn;
			ObjectIDColumn = typedDS.FTBFormats.FormatIDColumn;
		}
		internal Format(Database db)
			: this(db, new FormatDS())
		{
		}

		public DORLERIA.FortisBlue.Server.DataContracts.Format[] GetFormats(DORLERIA.FortisBlue.Server.DataContracts.FormatType formatType)
		{
			string orderBy = "Name";
			object[][] retrievedRows;

			// A type of 0 means no filter: a null column and value fetch every format row, still
			// ordered by Name.
			if (formatType == 0)
				retrievedRows = GetRows(typedDS.FTBFormats, null, (DataColumn)null, null, orderBy);
			else
				retrievedRows = GetRows(typedDS.FTBFormats, null, typedDS.FTBFormats.TypeColumn, FormatLiteral((int)formatType), orderBy);

			// A null result from GetRows is treated as no rows and yields an empty array, never
			// null.
			int count = retrievedRows != null ? retrievedRows.Length : 0;

			DORLERIA.FortisBlue.Server.DataContracts.Format[] retVal = new DORLERIA.FortisBlue.Server.DataContracts.Format[count];
			for (int i = 0; i < count; i++)
			{
				retVal[i] = new DORLERIA.FortisBlue.Server.DataContracts.Format();

				// Column positions follow the FTBFormats row order: id, name, mask, type,
				// attributes, timestamp, description, dateCreated, dateModified. Reordering the
				// table breaks these casts.
				retVal[i].ID = (Guid)retrievedRows[i][0];	// formatID
				retVal[i].Name = (string)retrievedRows[i][1];	// name
				// Nullable mask and description columns map DBNull to an empty string; the other
				// columns are cast directly and throw if they are null.
				retVal[i].Mask = retrievedRows[i][2] != DBNull.Value ? (string)retrievedRows[i][2] : "";	// mask
				retVal[i].FormatType = (int)retrievedRows[i][3];	// type
				retVal[i].Attributes = (int)retrievedRows[i][4];	// attributes
				retVal[i].Timestamp = (byte[])retrievedRows[i][5];	// timestamp
				retVal[i].Description = retrievedRows[i][6] != DBNull.Value ? (string)retrievedRows[i][6] : "";	// description
				retVal[i].DateCreated = (DateTime)retrievedRows[i][7];	// dateCreated
				retVal[i].DateModified = (DateTime)retrievedRows[i][8];	// dateModified
			}
			return retVal;
		}

		public Guid Set(DORLERIA.FortisBlue.Server.DataContracts.Format format)
		{
			// The name check runs before either branch, so adds and updates both reject a name
			// held by another format.
			if (isDuplicateName(format))
			{
				throw new OALSafeException(string.Format(rsMgr.GetText("DuplicateName"),
					format.Name, rsMgr.GetText("FormatObject")));
			}
			// An empty ID marks a new format; add writes the new Guid back into format.ID, so the
			// caller gets the generated id.
			if (format.ID == Guid.Empty)
			{
				add(format);
			}
			else
			{
				update(format);
			}
			return format.ID;
		}

        private bool isDuplicateName(DORLERIA.FortisBlue.Server.DataContracts.Format format)
        {
            Guid id = GetID(typedDS.FTBFormats, typedDS.FTBFormats.FormatIDColumn,
                typedDS.FTBFormats.NameColumn, FormatLiteral(format.Name));

            // No row with this name means no clash. If the row found is this format's own, for
            // example an update that keeps the name, its id equals format.ID and the update is
            // allowed. An add whose name exists finds a non-empty id that differs from Guid.Empty,
            // so it counts as a duplicate.
            if (id == Guid.Empty) return false;

            if (id != format.ID) return true;

            return false;
        }

		private void add(DORLERIA.FortisBlue.Server.DataContracts.Format format)
		{
			// Clearing drops rows left from earlier calls on this instance, so
			// InsertDataTableRecords writes only the new row.
			typedDS.Clear();
			format.ID = Guid.NewGuid();
			typedDS.FTBFormats.AddFTBFormatsRow(
				format.ID,
				format.Name,
				format.Mask,
				format.FormatType,
				format.Attributes,
				new Rowver(),
				format.Description,
				DateTime.UtcNow,
				DateTime.UtcNow);


			using (TransactionScope scope = new TransactionScope(scopeOption, options))
			{
				InsertDataTableRecords(new DataTable[] { typedDS.FTBFormats });
				scope.Complete();
			}
		}
		private void update(DORLERIA.FortisBlue.Server.DataContracts.Format format)
		{
			// ObjectID must be set first, because GetTimestamp reads the stored row version for
			// the current object.
			ObjectID = format.ID;

			// Optimistic concurrency check: if the caller's timestamp differs from the stored one,
			// the record changed since it was read and the update stops.
			if ((Rowver)format.Timestamp != GetTimestamp())
			{
				throw new OALException(rsMgr.GetText("FormatNotCurrent"));
			}

			// setColumns and setValues pair up by position, so both arrays must keep the same
			// order. The timestamp column is not among the set columns.
			string[] setColumns = new string[] {
				typedDS.FTBFormats.NameColumn.ColumnName,
				typedDS.FTBFormats.MaskColumn.ColumnName,
				typedDS.FTBFormats.TypeColumn.ColumnName,
				typedDS.FTBFormats.AttributesColumn.ColumnName,
				typedDS.FTBFormats.DateModifiedColumn.ColumnName,
				typedDS.FTBFormats.DescriptionColumn.ColumnName
			};

			string[] setValues = new string[] {
				FormatLiteral(format.Name),
				FormatLiteral(format.Mask),
				FormatLiteral(format.FormatType),
				FormatLiteral(format.Attributes),
				FormatLiteral(DateTime.UtcNow),
				FormatLiteral(format.Description)
			};

			using (TransactionScope scope = new TransactionScope(scopeOption, options))
			{
				// Anything other than exactly one affected row throws before Complete, so the
				// scope is disposed uncommitted and the update rolls back.
				if (UpdateDataTableRecords(typedDS.FTBFormats, setColumns , setValues,
					new string[] {typedDS.FTBFormats.FormatIDColumn.ColumnName},
					new string[] {FormatLiteral(format.ID)}) != 1)
				{
					throw new OALException(rsMgr.GetText("FormatNotFound"));
				}
				scope.Complete();
			}
		}
		public void Delete(Guid formatID)
		{
			string usedBy;
			// The usage check runs outside the delete transaction and aborts before any row is
			// touched.
			if (isFormatInUse(formatID, out usedBy))
			{
				throw new OALSafeException(rsMgr.GetText("FormatInUseNoDelete"));
			}
			using (TransactionScope scope = new TransactionScope(scopeOption, options))
			{
				string[] tables = new string[] { typedDS.FTBFormats.TableName };
				string[] whereColumns = new string[] { typedDS.FTBFormats.FormatIDColumn.ColumnName };
				DeleteDataTableRecords(tables, whereColumns, new string[] { 
					FormatLiteral(formatID) });
				scope.Complete();
			}
		}
		#region ---------- Internal
		internal void EstablishObject(Guid id)
		{
			try{
				object[] row = GetRow(typedDS.FTBFormats, null,
					typedDS.FTBFormats.FormatIDColumn, FormatLiteral(id));

				if (row == null || row.Length == 0)
				{
					throw new OALSafeException(rsMgr.GetText("FormatNotFound"));
				}
				// Row positions match the FTBFormats order used by GetFormats: 0 id, 1 name, 2
				// mask, 3 type, 4 attributes, 5 timestamp, 6 description, 7 created, 8 modified.
				ObjectID = new Guid(Convert.ToString(row[0]));
				ObjectName = Convert.ToString(row[1]);
				ObjectTimestamp = (Rowver)(byte[])row[5];
				ObjectDateCreated = Convert.ToDateTime(row[7]);
				ObjectDateModified = Convert.ToDateTime(row[8]);

                if (row[6] == DBNull.Value || row[6] == null)
                {
                    ObjectDescription = string.Empty;
                }
                else
                {
				    ObjectDescription = Convert.ToString(row[6]);
                }

				mask = Convert.ToString(row[2]);
				formatType = Convert.ToInt32(row[3]);
				attributes = Convert.ToInt32(row[4]);
			}
			catch(Exception ex)
			{
				// Every failure, including the FormatNotFound raised above, is rethrown as an
				// OALException with the original kept as the inner exception.
				throw new OALException(rsMgr.GetText("ADM:204"),ex);
			}
		}

		#region ------ Private Methods of Internal Methods

		/// <summary>
		/// Single-value lookups through base helpers, each matching one column against a formatted
		/// literal of the key.
		/// </summary>
		private Guid getID(string name)
		{
			return GetID(typedDS.FTBFormats, typedDS.FTBFormats.FormatIDColumn,
				typedDS.FTBFormats.NameColumn, FormatLiteral(name));
		}

		private string getName(Guid id)
		{
			return GetString(typedDS.FTBFormats, typedDS.FTBFormats.NameColumn,
				typedDS.FTBFormats.FormatIDColumn, FormatLiteral(id));
		}

		private string getMask(Guid id)
		{
			return GetString(typedDS.FTBFormats, typedDS.FTBFormats.MaskColumn,
				typedDS.FTBFormats.FormatIDColumn, FormatLiteral(id));
		}

		private string getDescription(Guid id)
		{
			return GetString(typedDS.FTBFormats, typedDS.FTBFormats.DescriptionColumn,
				typedDS.FTBFormats.FormatIDColumn, FormatLiteral(id));
		}

		#endregion

		#endregion
		public Usage[] GetFormatMaskUsage(Guid fomatMaskID)
		{
			ArrayList usages = new ArrayList();

			// places can be used: datadictionary, fortisType, globalVariable
			//check which one of uses is using it.
			//check type field which can include format list box
			DataDictionary dd = DataDictionaryFactory.GetFactory().GetDataDictionary(DB, Guid.Empty);
			// Data dictionary usages come from the current database, type usages come from every
			// user database, and global variable usages are added last.
			usages.AddRange(dd.GetDataDictionaryByFormatID(fomatMaskID));

			Guid[] dbKeys = DB.GetUserDatabaseIDs();
			foreach (Guid dbKey in dbKeys)
			{
				// Each user database is opened with the current database's user, and RWFortisType
				// is bound to that database.
				Database dbTmp = DatabaseFactory.GetFactory().GetDatabase(dbKey, DB.User);
				RWFortisType fortisType = new RWFortisType(dbTmp);
				usages.AddRange(fortisType.GetTypesByFormatID(fomatMaskID));
			}
			GlobalVariable gv = new GlobalVariable(DB, Guid.Empty);
			Usage[] usageInGv = gv.GVUsageInFormatMask(fomatMaskID);
			// Only the global variable result is checked for null or empty before it is added.
			if (usageInGv != null && usageInGv.Length > 0)
				usages.AddRange(usageInGv);

			Usage[] retVal = new Usage[usages.Count];
			for (int i = 0; i < usages.Count; i++)
				retVal[i] = usages[i] as Usage;
			return retVal;
		}

		/// <summary>
		/// The checks run in order: types, then data dictionary, then global variables. The first
		/// match returns true, with usedBy naming that kind of object; otherwise usedBy is empty.
		/// </summary>
		private bool isFormatInUse(Guid formatID, out string usedBy)
		{
			//check type and data dictionary to see if it's there
			RWFortisType ft = new RWFortisType(DB);
			if (ft.IsFormatUsed(formatID))
			{
				usedBy = rsMgr.GetText("TypeObject");
				return true;
			}

			DataDictionary dd = new DataDictionary(DB);
			if (dd.IsFormatUsed(formatID))
			{
				usedBy = rsMgr.GetText("TypeFieldObject");
				return true;
			}
			GlobalVariable gv = new GlobalVariable(DB, Guid.Empty);
			if (gv.IsGVUsingFormatMask(formatID))
			{
				usedBy = rsMgr.GetText("GlobalVariableObject");
				return true;
			}
			usedBy = "";
			return false;
		}
	}
}
