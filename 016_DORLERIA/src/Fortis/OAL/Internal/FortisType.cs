/*
 * Loads one type definition from the database and serves it to callers as in-memory collections,
 * permission checks and data-contract objects. The definition covers the type row, its fields,
 * field groups, related documents and database lookup. EstablishObject must run before most
 * members are used, because it fills the attribute bit mask, table and view names, the fields and
 * fieldGroups sorted lists and relDocs that the properties and builder methods read. AllFields and
 * AllFieldGroups rebuild ordered lists from those ID-keyed collections on every access, and
 * GetTypeDefinition, Get and the Find methods walk the rebuilt lists. Static helpers create a
 * throwaway instance only to reach the query helpers of the base class, and several methods switch
 * UseSystemDatabase or SpecificDBName temporarily and restore them in finally blocks.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using DORLERIA.Fortis.Server;
	using Util = DORLERIA.Fortis.Utils;
	using DORLERIA.Fortis.OAL;
	using System.Text;
	using System.Collections.Generic;
	using ObjectAccessLayer;


	/// <summary>
	/// Summary description for Type.
	/// </summary>
	public class FortisType : TypeBase
	{
		#region Fields.

		protected static readonly string usageInheritedColName = "Inherited";
		protected static readonly string typeDescColName = "Type";
		protected static readonly string documentTypeDesc = "Document Type";
		protected static readonly string folderTypeDesc = "Folder Type";
		protected static readonly string tnPrefix = "FTBu";
		protected static readonly string tnFldGrpPrefix = "FLDGRPu";
		/// <summary>
		/// Table and view name prefixes; EstablishObject forms the view name by replacing the first
		/// three characters of the stored table name with vwPrefix.
		/// </summary>
		protected static readonly string vwPrefix = "FVW";

		/// <summary>
		/// Bit flags held in the type row's Attributes integer, so one type can carry several at
		/// once; each property tests its flag by masking the stored value and comparing the result
		/// with the flag.
		/// </summary>
		protected enum Attributes : uint
		{
			DocumentType = 1,
			FullTextDocumentType = 2,
			FolderType = 4,
			DatabaseType = 8,
			Versioning = 256,
			/// <summary>
			/// Alias that shares bit 256 with Versioning, so setting either one sets both.
			/// </summary>
			CreateNewVersions = Versioning,
			RecordSeries = 512,
			SystemType = 65536
		}

		/// <summary>
		/// Power-of-two values so that several restrictions can be OR-ed into one mask.
		/// </summary>
		protected enum RestrictResults : uint
		{
			UpperCase = 1,
			Punctuation = 2,
			LowerCase = 4,
			Miscellaneous = 8,
			Digits = 16,
			ZoomToZone = 32,
			AppendData = 64
		}

		/// <summary>
		/// Resolved once, when the class is first initialized, and used as the exception message
		/// when a field row has no matching data-dictionary row.
		/// </summary>
		private static readonly string dictionaryFldRowError = 
			DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("DtDicInfo");

		/// <summary>
		/// Per-instance lock around the save, switch and restore of UseSystemDatabase in
		/// setViewExists and setTypeTableExists.
		/// </summary>
		private object lockObject = new object();

		private string tableName;
		private string viewName;
		/// <summary>
		/// Stays null unless EstablishObject finds a field whose ID equals the type row's
		/// PrimaryFieldID; the PrimaryField getter then substitutes a temporary name field.
		/// </summary>
		private Field primaryField;
		/// <summary>
		/// Count of FTBField rows loaded for this type, which includes both ungrouped fields and
		/// fields that belong to groups.
		/// </summary>
		private int typeNumberOfFields;
		private bool viewExists = false;
		private bool typeTableExists = false;
		private string autoCreateFolder;
		/// <summary>
		/// Keyed by field ID, so enumeration follows Guid order rather than Position; it holds both
		/// ungrouped and grouped fields, and AllFields filters and reorders them.
		/// </summary>
		private SortedList fields = new SortedList();
		/// <summary>
		/// Keyed by field group ID; each FieldGroup value already holds its fields in Position
		/// order as arranged by EstablishObject.
		/// </summary>
		private SortedList fieldGroups = new SortedList();
		private Guid iconID;
		private Guid auditFieldID;
		private Guid seriesID;
		private string officeOfRecord;
		private string specialHandling;
		private string citations;
		private FileScrubMode fileScrubSetting;
		/// <summary>
		/// InternalRelatedDocDefinition entries in the order the procedure returned them;
		/// getRelatedDocDefinitions copies them out in the same order.
		/// </summary>
		private ArrayList relDocs = new ArrayList();

		/// <summary>
		/// Raw Attributes value from the type row, decoded by the Fulltext, Folder, System and
		/// Versioning properties.
		/// </summary>
		protected int attributes;
		protected ArrayList captureTemplateList;
		protected Guid[] captureTemplateIDArray = null;
		private InternalDatabaseLookup databaseLookup = null;

		#endregion

		#region Constructors.

		/// <summary>
		/// Loads no data; it only points the base class's TimestampColumn and ObjectIDColumn at the
		/// FTBType table, so timestamp updates and ID lookups made through this instance target the
		/// type table.
		/// </summary>
		internal FortisType(Database db)
			: base(db)
		{
			TypeDS ds = new TypeDS();
			TimestampColumn = ds.FTBType.TimestampColumn;
			ObjectIDColumn = ds.FTBType.TypeIDColumn;
		}

		#endregion

		#region Properties.

		/// <summary>
		/// Get the name of the type table.
		/// </summary>
		public string TableName
		{
			get { return tableName; }
			protected set { tableName = value; }
		}

		/// <summary>
		/// Get the name of the type view.
		/// </summary>
		public string ViewName
		{
			get { return viewName; }
			protected set { viewName = value; }
		}

		public bool Fulltext
		{
			// Example: a stored value of 3 (document plus full-text bits) gives 3 & 2 = 2, so the
			// property is true; a value of 1 gives 0 and false.
			get { return (attributes & (int)Attributes.FullTextDocumentType) == (int)Attributes.FullTextDocumentType; }
		}

		public ArrayList CaptureTemplateList
		{
			get { return captureTemplateList; }
		}

		public Guid[] CaptureTemplateIDArray
		{
			get { return captureTemplateIDArray; }
		}

		public bool Folder
		{
			get { return (attributes & (int)Attributes.FolderType) == (int)Attributes.FolderType; }
		}

		public bool System
		{
			get { return (attributes & (int)Attributes.SystemType) == (int)Attributes.SystemType; }
		}

		/// <summary>
		/// Compares the loaded ID with the factory's system type ID, unlike System, which only
		/// tests the SystemType bit in the attributes mask.
		/// </summary>
		public bool IsSystemType
		{
			get { return ID == TypeFactory.SystemTypeID; }
		}

		public static Guid SystemTypeID
		{
			get { return TypeFactory.SystemTypeID; }
		}

		public bool Versioning
		{
			// Example: 257 & 256 = 256, so a type stored with attributes 257 is versioned; 1 & 256
			// = 0 is not.
			get { return (attributes & (uint)Attributes.Versioning) == (uint)Attributes.Versioning; }
		}

		public bool ViewExists
		{
			get
			{
				return viewExists;
			}
			set
			{
				viewExists = value;
			}
		}

		public bool TypeTableExists
		{
			get
			{
				return typeTableExists;
			}
			set
			{
				typeTableExists = value;
			}
		}

		public Field PrimaryField
		{
			get
			{
				// When no primary field was loaded, a temporary field is built over the folder or
				// document name column, chosen by the Folder bit. The result is not stored in
				// primaryField, so this fallback is rebuilt on every get.
				if (primaryField == null)
				{
					Field filenameFld;
					if (Folder)
					{
						Folder f = new Folder(DB);
						filenameFld = Field.SetTempPrimaryFld(DB, f.GetNameColumn());
					}
					else
					{
						Document d = new Document(DB);
						filenameFld = Field.SetTempPrimaryFld(DB, d.GetNameColumn());
					}

					return filenameFld;
				}
				else
				{
					return primaryField;
				}
			}
		}


		public string AutoCreateFolder
		{
			get { return autoCreateFolder; }
			protected set { autoCreateFolder = value; }
		}

		/// <summary>
		/// A sorted list of type fields.
		/// </summary>
		public SortedList Fields
		{
			// Returns the instance's own sorted list rather than a copy, so any change a caller
			// makes alters this type's loaded state.
			get { return fields; }
		}

		/// <summary>
		/// An array list of type fields.
		/// </summary>
		public ArrayList AllFields
		{
			// Builds a new list on each call, holding only fields with no field group and ordered
			// by Position; grouped fields are reached through AllFieldGroups instead.
			get { return allFields(this, new ArrayList()); }
		}

		/// <summary>
		/// An array list of all field groups.
		/// </summary>
		public ArrayList AllFieldGroups
		{
			// Builds a new list on each call, holding every field group ordered by name.
			get { return allFldGroups(this, new ArrayList()); }
		}

		/// <summary>
		/// An array list of type fields.
		/// </summary>
		public bool HasAccessControlFields
		{
            get
            {
                // Looks only at ungrouped fields through AllFields and returns at the first access
                // field found; grouped fields are checked by HasAccessControlFieldGroupFields.
                ArrayList list = AllFields;
                for (int index = 0; index < list.Count; index++)
                {
					Field f = (Field)list[index];
					if (f.AccessField)	
					{
					   return true;
					}
				}
				return false;
			}
		}

		public bool HasAccessControlFieldGroupFields
		{
			get
			{
                // Walks every group, ordered by name, and every field inside each group, returning
                // true at the first access field it meets.
                ArrayList list = AllFieldGroups;
                if (list != null)
                {
                    for (int index = 0; index < list.Count; index++)
                    {
                        FieldGroup fieldGroup = (FieldGroup)list[index];
                        if (fieldGroup != null)
                        {
                            foreach(Field field in fieldGroup.Fields)
                            {
                                if (field.AccessField)	
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
				return false;
			}
		}

		public Guid IconID
		{
			get
			{
				return iconID;
			}
			protected set
			{
				iconID = value;
			}
		}

		/// <summary>
		/// Get the system fields for the type.
		/// </summary>
		public DataColumn[] SysColumns
		{
			get
			{
				if (this.Folder)
				{
					Folder folder = new Folder(DB);
					return folder.SysColumns;
				}
				else
				{
					Document doc = new Document(DB);
					return doc.SysColumns;
				}
			}
		}


		/// <summary>
		/// Get the Record Series ID for the type.
		/// </summary>
		public Guid SeriesID
		{
			get
			{
				return seriesID;
			}
			protected set
			{
				seriesID = value;
			}
		}

		public bool HasRecordSeries
		{
			get
			{
				// EstablishObject stores Guid.Empty when the SeriesID column is null, so this is
				// false for types outside any record series.
				return this.seriesID != Guid.Empty;
			}
		}
		public string OfficeOfRecord
		{
			get { return officeOfRecord; }
			protected set { officeOfRecord = value; }
		}


		public string SpecialHandling
		{
			get { return specialHandling; }
			protected set { specialHandling = value; }
		}


		public string Citations
		{
			get { return citations; }
			protected set { citations = value; }
		}

		public Guid AuditFieldID
		{
			get { return auditFieldID; }
			protected set { auditFieldID = value; }
		}

		public FileScrubMode FileScrubSetting
		{
			get { return fileScrubSetting; }
			protected set { fileScrubSetting = value; }
		}

		#endregion

		#region Methods.

		/// <summary>
		/// Uses a throwaway instance only for the base-class query helpers; the name goes through
		/// FormatLiteral before it is matched against the Name column of FTBType.
		/// </summary>
		internal static Guid GetIDByName(Database db, string name)
		{
			FortisType typeObj = new FortisType(db);
			TypeDS dsTypes = new TypeDS();
			return typeObj.GetID(dsTypes.FTBType, dsTypes.FTBType.TypeIDColumn, 
				dsTypes.FTBType.NameColumn, typeObj.FormatLiteral(name));
		}

		/// <summary>
		/// Returns the IDs of every type whose SeriesID column equals the given record series.
		/// </summary>
		internal static Guid[] GetIDsInRecordSeries(Database db, Guid recordSeries)
		{
			FortisType typeObj = new FortisType(db);
			TypeDS dsTypes = new TypeDS();
			return typeObj.GetIDs(dsTypes.FTBType, dsTypes.FTBType.TypeIDColumn, 
				dsTypes.FTBType.SeriesIDColumn, typeObj.FormatLiteral(recordSeries));
		}

		/// <summary>
		/// Reads the TypeID column of the FTBField row with the given field ID; with several rows
		/// only the first is used, and with no rows the result is Guid.Empty.
		/// </summary>
		internal static Guid GetFieldType(Database db, Guid fieldID)
		{
			FortisType typeObj = new FortisType(db);
			TypeDS dsTypes = new TypeDS();
			DataSet ds = typeObj.GetRecords(dsTypes.FTBField, new DataColumn[] { dsTypes.FTBField.TypeIDColumn },
				dsTypes.FTBField.FieldIDColumn, typeObj.FormatLiteral(fieldID));
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				return (Guid) ds.Tables[0].Rows[0][0];
			else
				return Guid.Empty;
		}

		/// <summary>
		/// Reads every FTBFileScrubSetting row, with no filter, and builds one FileScrubSettings
		/// per row in row order. OnePass and Dod3Pass map to their own pass values, and any other
		/// stored mode falls through to gutmann35Pass.
		/// </summary>
		public static FileScrubSettings[] GetSystemScrubSettings(Database db)
		{
			FortisType typeObj = new FortisType(db);
			TypeDS typeDS = new TypeDS();

			typeObj.GetDataSetRecords(typeDS, new DataTable[] { typeDS.FTBFileScrubSetting }, null, null);

			FileScrubSettings[] scrubSettings = new FileScrubSettings[typeDS.FTBFileScrubSetting.Rows.Count];
			int index = 0;
			foreach (TypeDS.FTBFileScrubSettingRow row in typeDS.FTBFileScrubSetting.Rows) 
			{
				scrubSettings[index] = new FileScrubSettings();
				scrubSettings[index].id = row.TypeID;

				if (row.FileScrubMode == (int)FileScrubMode.OnePass)
				{
					scrubSettings[index].PassWriteValues = FileScrubType.onePass;
				}
				else if (row.FileScrubMode == (int)FileScrubMode.Dod3Pass)
				{
					scrubSettings[index].PassWriteValues = FileScrubType.dod3Pass;
				}
				else
				{
					scrubSettings[index].PassWriteValues = FileScrubType.gutmann35Pass;
				}	
				index++;
			}
			return scrubSettings; 
		}

		/// <summary>
		/// Finds every type affected by a security policy and updates that type's timestamp. It
		/// first takes the types secured by the policy in this database (kind 1). For each user and
		/// inbox database it then adds the types secured there and the types owning fields secured
		/// there (kind 2). All IDs are merged without duplicates, and the timestamps are updated
		/// through DB.
		/// </summary>
		internal static void UpdateTimestampsforACLUpdate(Database DB, Guid aclID)
		{
			FortisType typeObj = new FortisType(DB);
			TypeDS typeDS = new TypeDS();
			ObjectSecurity objSecurity = new ObjectSecurity(DB, true);
			Guid[] systemTypeIDs = objSecurity.GetObjectIDs(aclID, 1);
			// ArrayList.Contains is a linear scan, so merging the IDs costs time that grows with
			// the square of the number of types collected.
			ArrayList typeIDs = new ArrayList();
			foreach (Guid typeID in systemTypeIDs)
			{
				typeIDs.Add(typeID);
			}
			new Database(DB.User);

			// Collect the types secured by the policy in each user and inbox database.
			Guid[] databaseIDs = DB.GetUserAndInboxDatabaseIDs();
			foreach (Guid databaseID in databaseIDs)
			{
				Database userDB = DatabaseFactory.GetFactory().GetDatabase(databaseID, DB.User);
				objSecurity = new ObjectSecurity(userDB, false);

				Guid[] dbTypeIDs = objSecurity.GetObjectIDs(aclID, 1);
				foreach (Guid typeID in dbTypeIDs)
				{
					if (!typeIDs.Contains(typeID))
					{
						typeIDs.Add(typeID);
					}
				}

				// Types owning fields secured by the policy.
				Guid[] fieldIDs = objSecurity.GetObjectIDs(aclID, 2);
				// Each secured field ID is turned into a literal so that GetIDs can match all of
				// them, joined with OR, against the FieldID column of FTBField and return their
				// owning TypeIDs.
				string[] fieldLiterals = new string[fieldIDs.Length];
				int literalIndex = 0;
				foreach (Guid fieldID in fieldIDs)
				{
					fieldLiterals[literalIndex++] = typeObj.FormatLiteral(fieldID);
				}
				Guid[] fieldTypeIDs = typeObj.GetIDs(typeDS.FTBField, typeDS.FTBField.TypeIDColumn,
					typeDS.FTBField.FieldIDColumn, fieldLiterals, Logical.Or.ToString(), null, true);
				foreach (Guid typeID in fieldTypeIDs)
				{
					if (!typeIDs.Contains(typeID))
					{
						typeIDs.Add(typeID);
					}
				}
			}

			// typeObj was built with the FTBType timestamp and ID columns, so each update touches
			// the type row of DB, not a row in the user databases searched above.
			for (int index = 0; index < typeIDs.Count; index++)
			{
				typeObj.UpdateTimestamp(typeObj.TimestampColumn, typeObj.ObjectIDColumn, (Guid)typeIDs[index]);
			}
		}

		/// <summary>
		/// Fills this instance from one call to fsp_GetTypeInfo, which loads type, field, field
		/// group and related-document rows into one typed dataset. The type row's columns come
		/// first, then permissions and the database lookup, then the fields matched to their
		/// data-dictionary rows, then the groups built from those fields, then related documents,
		/// and finally the table and view existence checks. The groups depend on the fields already
		/// sitting in the fields list.
		/// </summary>
		internal void EstablishObject(Guid id)
		{
			Guid primaryFldID;
			TypeDS dsType = new TypeDS();
			// Constraint checking is switched off so that the typed dataset does not check its
			// keys and relations while the procedure's result sets are loaded.
			dsType.EnforceConstraints = false;

			IDataParameter[] parameters = GetParameterArray(1);
			parameters[0] = GetParameter("@typeID", id);

            GetRecords(dsType, "fsp_GetTypeInfo", new string[]{dsType.FTBType.TableName, dsType.FTBField.TableName, dsType.FTBFieldGroup.TableName, dsType.FTBRelatedDocuments.TableName},parameters);
            
			// Both a missing type and more than one matching row raise OALSafeException with the
			// TypeNotFound text.
			if (dsType.FTBType.Rows.Count != 1)
				throw new OALSafeException(rsMgr.GetText("TypeNotFound"));

			// Object.
			ObjectType = DORLERIAObjectType.Type;

			// Type.
			ObjectID = id;
			ObjectName = dsType.FTBType[0].Name;
			ObjectTimestamp = (Rowver)dsType.FTBType[0].Timestamp;
			ObjectDateCreated = dsType.FTBType[0].DateCreated;
			ObjectDateModified = dsType.FTBType[0].DateModified;
			// Nullable columns are turned into "" or Guid.Empty here, so later code can read these
			// fields without checking for DBNull.
			ObjectDescription = dsType.FTBType[0].IsDescriptionNull() ? "" : dsType.FTBType[0].Description;
			attributes = dsType.FTBType[0].Attributes;
			tableName = dsType.FTBType[0].TableName;
			// Drops the first three characters of the table name and prepends vwPrefix; for
			// example a table named FTBuX gives the view name FVWuX. A table name shorter than
			// three characters makes Substring throw.
			viewName = vwPrefix + tableName.Substring(3, tableName.Length - 3);
			iconID = dsType.FTBType[0].IsIconIDNull() ? Guid.Empty : dsType.FTBType[0].IconID;
			primaryFldID = dsType.FTBType[0].IsPrimaryFieldIDNull() ? Guid.Empty : dsType.FTBType[0].PrimaryFieldID;
			autoCreateFolder = dsType.FTBType[0].IsAutoCreateFolderNull() ? "" : dsType.FTBType[0].AutoCreateFolder;
			officeOfRecord = dsType.FTBType[0].IsOfficeOfRecordNull() ? "" : dsType.FTBType[0].OfficeOfRecord;
			specialHandling = dsType.FTBType[0].IsSpecialHandlingNull() ? "" : dsType.FTBType[0].SpecialHandling;
			citations = dsType.FTBType[0].IsCitationsNull()? "" : dsType.FTBType[0].Citations;
			auditFieldID = dsType.FTBType[0].IsAuditFieldIDNull() ? Guid.Empty : dsType.FTBType[0].AuditFieldID;
			// A type outside any record series has no scrub setting and gets FileScrubMode.None.
			// Otherwise the mode is read from FTBFileScrubSetting for this type's ID and cast to
			// the enum.
			if (dsType.FTBType[0].IsSeriesIDNull())
			{
				seriesID = Guid.Empty;
				fileScrubSetting = FileScrubMode.None;
			}
			else
			{
				seriesID = dsType.FTBType[0].SeriesID;
				fileScrubSetting = (FileScrubMode)
					GetInt(dsType.FTBFileScrubSetting, dsType.FTBFileScrubSetting.FileScrubModeColumn, 
					dsType.FTBFileScrubSetting.TypeIDColumn, FormatLiteral(this.ObjectID));
			}
            
            // Called only after ObjectType and ObjectID have been assigned above.
            InitObjectPermissions();
			
			// Runs before the fields are loaded, so AllFields is still empty here and every
			// mapping keeps an empty field name, field ID and data type.
			// getDatabaseLookupDefinition queries the lookup again later, when the fields are
			// present.
			getDatabaseLookupData(dsType);

			// Fields.
			if (dsType.FTBField.Rows.Count > 0)
			{
                // Fills fvw_DataDictionary with the rows whose DDFieldID appears in the DDFieldID
                // column of the loaded FTBField rows.
                GetDataSetRecords(dsType, dsType.fvw_DataDictionary, dsType.fvw_DataDictionary.DDFieldIDColumn, 
					dsType.FTBField.Rows, dsType.FTBField.DDFieldIDColumn.Ordinal);
				typeNumberOfFields = dsType.FTBField.Rows.Count;
				int numOfDictionaryFlds = dsType.fvw_DataDictionary.Rows.Count;
				// Loads FTBFieldAttribute into the same dataset before any Field object is built
				// from it.
				getFieldAttributes(dsType);

				// For each field row, a linear search finds the data-dictionary row with the same
				// DDFieldID. A single field without a dictionary row aborts the whole load with
				// dictionaryFldRowError.
				for (int index = 0; index < typeNumberOfFields; index++)
				{
					Field field = null;

					// Locate Dictionary Row for Field.
					Guid fieldID = dsType.FTBField[index].FieldID;
					Guid dictionaryID = dsType.FTBField[index].DDFieldID;
					for (int index2 = 0; index2 < numOfDictionaryFlds; index2++)
					{
						if (dictionaryID == dsType.fvw_DataDictionary[index2].DDFieldID)
						{
							// Create Field.
							field = new Field(DB, this, dsType, index, index2);
							break;
						}
					}

					if (field != null)
					{
						// Save Field.
						fields.Add(fieldID, field);

						// Save Primary (Filename) Field.
						if (primaryFldID == fieldID)
						{
							primaryField = field;
						}
					}
					else
					{
						throw new OALException(FortisType.dictionaryFldRowError);
					}
				}
			}

			// Establish FieldGroups after fields so that we can added the fields to the field groups.

			foreach (TypeDS.FTBFieldGroupRow fieldGroupRow in dsType.FTBFieldGroup)
			{
				// One FieldGroup per group row; its fields are gathered from the already loaded
				// fields list by comparing FieldGroupID.
				FieldGroup fieldGroup = new FieldGroup(fieldGroupRow.FieldGroupID, ObjectID, fieldGroupRow.FieldGroupName, "", fieldGroupRow.TableName);

				// For populating the field group fields list in the correct order.
				ArrayList fieldOrderList = new ArrayList();
				int count = 0;

				// Insertion sort by Position: each member goes in front of the first collected
				// field with a larger Position, otherwise at the end, and equal positions keep ID
				// order. Example: positions met as 3, 1, 2 build [3], then [1,3], then [1,2,3].
				for (int fieldIndex = 0; fieldIndex < fields.Count; fieldIndex++)
				{
					Field field = (Field)fields.GetByIndex(fieldIndex);
					if (field.FieldGroupID == fieldGroupRow.FieldGroupID)
					{
						// Each member field is handed its group before it is placed in order.
						field.SetColumnViewName(fieldGroup);

						// Insert field in order of position.
						int index = count;
						for (int orderIndex = 0; orderIndex < count; orderIndex++)
						{
							Field orderField = (Field)fieldOrderList[orderIndex];
							if (field.Position < orderField.Position)
							{
								index = orderIndex;
								break;
							}
						}
						fieldOrderList.Insert(index, field);

						count++;
					}
				}

				// Add field in order of position.
				fieldGroup.SetFields(fieldOrderList);

				// Keyed by group ID; a duplicate group ID would make SortedList.Add throw.
				fieldGroups.Add(fieldGroupRow.FieldGroupID, fieldGroup);
			}

			// Related Documents.
			foreach (TypeDS.FTBRelatedDocumentsRow relDocRow in dsType.FTBRelatedDocuments)
			{
				// Copies each related-document row into an internal definition, tagging it with
				// this type's ID.
				InternalRelatedDocDefinition relDocDef = new InternalRelatedDocDefinition();
				relDocDef.id = relDocRow.RelatedDocumentID;
				relDocDef.keyFieldID = relDocRow.KeyFieldID;
				relDocDef.targetDocumentTypeID = relDocRow.TargetDocumentTypeID;
				relDocDef.targetFieldID = relDocRow.TargetFieldID;
				relDocDef.typeID = this.ID;
				relDocDef.name = relDocRow.RelatedDocumentName;
				relDocs.Add(relDocDef);
			}

			initializeCaptureTemplates(dsType);

			// Has referenced views been created?
			// Used for Field Group and Auto Profile referenced views.
			setTypeTableExists();
			setViewExists();
		}

		/// <summary>
		/// In the system database the view is always reported as missing. Otherwise it checks for
		/// the view with UseSystemDatabase forced to false under the lock, and the finally block
		/// restores the earlier flag even if ObjectExists throws.
		/// </summary>
		private void setViewExists()
		{
			if (!DB.IsSystemDatabase)
			{
				lock (lockObject)
				{
					bool useSystemDB = this.UseSystemDatabase;
					try
					{
						UseSystemDatabase = false;
						viewExists = ObjectExists(ViewName, false);
					}
					finally
					{
						UseSystemDatabase = useSystemDB;
					}
				}
			}
			else
			{
				viewExists = false;
			}
		}

		/// <summary>
		/// Same pattern as setViewExists, but it checks for TableName and stores the result in
		/// typeTableExists.
		/// </summary>
		private void setTypeTableExists()
		{
			if (!DB.IsSystemDatabase)
			{
				lock (lockObject)
				{
					bool useSystemDB = this.UseSystemDatabase;

					try
					{
						UseSystemDatabase = false;
						typeTableExists = ObjectExists(TableName, false);
					}
					finally
					{
						UseSystemDatabase = useSystemDB;
					}
				}
			}
			else
			{
				typeTableExists = false;
			}
		}

		/// <summary>
		/// Forces UseSystemDatabase to true for the query and restores the previous setting in
		/// finally. Rows already in FTBFieldAttribute are cleared first, so a repeated call does
		/// not pile up rows from an earlier read.
		/// </summary>
		private void getFieldAttributes(TypeDS typedDS)
		{
			bool useSystemDB = this.UseSystemDatabase;

			try
			{
				// Attributes are stored in the enterprise DB so we need to look there for them.
				UseSystemDatabase = true;
				typedDS.FTBFieldAttribute.Clear();
				GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBFieldAttribute }, typedDS.FTBFieldAttribute.TypeIDColumn,
					FormatLiteral(ObjectID));
				
			}
			finally
			{
				UseSystemDatabase = useSystemDB;
			}
			
			

		}

		protected void initializeCaptureTemplates(TypeDS typedDS)
		{
		}

		/// <summary>
		/// Reads columns by ordinal in the order that GetViewableTypes and GetTypes request them: 0
		/// ID, 1 Name, 2 Description, 3 DateCreated, 4 DateModified, 5 Attributes. Only the first
		/// table is used, and a dataset with no tables gives an empty array.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] setTypeInfo(DataSet dsTypes)
		{
			if (dsTypes.Tables.Count > 0)
			{
				List<DORLERIA.FortisBlue.Server.DataContracts.TypeInfo> typeInfoList = new List<DORLERIA.FortisBlue.Server.DataContracts.TypeInfo>();

				for (int index = 0; index < dsTypes.Tables[0].Rows.Count; index++)
				{
					DataRow dr = dsTypes.Tables[0].Rows[index];
					// Don't return the sample document type if this is an express install.
					if (!DORLERIA.FortisBlue.LicenseManager.IsExpressInstall || !Utils.IsSampleDocType((Guid)dr[0]))
					{
						DORLERIA.FortisBlue.Server.DataContracts.TypeInfo ti = new DORLERIA.FortisBlue.Server.DataContracts.TypeInfo();
						ti.ID = (Guid)dr[0];
						ti.Name = dr[1].ToString();
						ti.Description = dr[2] == DBNull.Value ? "" : dr[2].ToString();
						ti.DateCreated = (DateTime)dr[3];
						ti.DateModified = (DateTime)dr[4];
						// Example: attributes 258 gives 258 & 2 = 2, so Fulltext is true, and 258
						// & 256 = 256, so Versioned is also true.
						if ((((int)dr[5] & (uint)Attributes.FullTextDocumentType) == (uint)Attributes.FullTextDocumentType))
						{
							ti.Fulltext = true;
						}
						else
						{
							ti.Fulltext = false;
						}
						if ((((int)dr[5] & (uint)Attributes.Versioning) == (uint)Attributes.Versioning))
						{
							ti.Versioned = true;
						}
						else
						{
							ti.Versioned = false;
						}

						typeInfoList.Add(ti);
					}
				}
				return typeInfoList.ToArray();
			}
			return new DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[0];
		}

		/// <summary>
		/// Lists the types the current user may view, read from the system database named in
		/// DB.SystemDBName through SpecificDBName and sorted by Name. It refuses to run on the
		/// system database itself. The three connection settings it changes are restored in
		/// finally, even when it throws.
		/// </summary>
		public DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] GetViewableTypes()
		{
		    bool useSystemDBOrg = UseSystemDatabase;
		    bool useSpecificDBNameOrg = UseSpecificDBName;
		    string specificDBNameOrg = SpecificDBName;
		    try
		    {
		        if (DB.IsSystemDatabase)
		        {
                    throw new OALException(rsMgr.GetText("GetViewableTypesSpDocDB"));
		        }

		        TypeDS typeDS = new TypeDS();
		        DataColumn[] columns = new DataColumn[]
		        {
		            typeDS.FTBType.TypeIDColumn,
		            typeDS.FTBType.NameColumn,
		            typeDS.FTBType.DescriptionColumn,
		            typeDS.FTBType.DateCreatedColumn,
		            typeDS.FTBType.DateModifiedColumn,
		            typeDS.FTBType.AttributesColumn
		        };

		        UseSystemDatabase = false;
		        UseSpecificDBName = true;
		        SpecificDBName = DB.SystemDBName;

		        // Users who are database administrators pass Permission.None as the permission
		        // argument, and everyone else passes Permission.View.
		        ACL.Permission overridingPermission = DB.IsUserDBAdmin ? ACL.Permission.None : ACL.Permission.View;
		        DataSet dsTypes = new DataSet();
		        long count;
		        this.GetRecordsViaStoredProc(dsTypes, typeDS.FTBType.TableName, typeDS.FTBType.TableName, columns, null, null,
		            false, "", typeDS.FTBType.NameColumn.ColumnName, ObjectIDColumn, overridingPermission, DORLERIAObjectType.Type,
		            false, false, out count);
		        return setTypeInfo(dsTypes);
		    }
		    finally
		    {
		        UseSystemDatabase = useSystemDBOrg;
		        UseSpecificDBName = useSpecificDBNameOrg;
                SpecificDBName = specificDBNameOrg;
		    }
		}

		/// <summary>
		/// Only administrators may call this; others get an OALException. GetTypes receives a
		/// one-element array whose only entry holds the enum's default value.
		/// </summary>
		public DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] GetSystemLevelTypes()
		{
			if (!DB.User.IsAdministrator)
                throw new OALException(rsMgr.GetText("GetSystemLevelTypesNonAdmin"));

			DORLERIA.Fortis.OAL.Internal.FortisTypes[] types = new DORLERIA.Fortis.OAL.Internal.FortisTypes[1];
		
			return setTypeInfo(GetTypes(types));
		}


		/// <summary>
		/// Removes all rows from the clustered custom field text index for
		/// this type, Note the server schema uses a full-text index that
		/// includes all custom field columns with values for the document
		/// plus the system Filename and FileContent columns.
		/// </summary>
		public void FullTextIndexClear()
		{
			// Hands this database's ID and this type's ID to the full-text component, which
			// deletes the whole index for the type.
			DORLERIA.FortisBlue.OAL.FullText.FullText fullText = new DORLERIA.FortisBlue.OAL.FullText.FullText();
			fullText.DeleteEntireFullTextIndex(this.DB.ID, this.ID);
		}

		/// <summary>
		/// Returns an array of strings containing the type names for each 
		/// TypeID specified in the RowCollection for the row index specified.  If
		/// the type cannot be viewed by the user, it will not be included in the output
		/// array.
		/// </summary>
		internal string[] GetOrderedViewableNames(DataRowCollection rowCollection, int rowIndex)
		{
			// An empty row collection returns an empty array without querying. Otherwise the names
			// come back sorted by Name, each type is loaded through TypeFactory, and types without
			// View permission are left out, so the result can be shorter than the input.
			if (rowCollection.Count > 0)
			{
				TypeDS typeDS = new TypeDS();
				DataSet dsTypes = new DataSet();
				GetRecords(dsTypes, typeDS.FTBType, typeDS.FTBType.TableName, 
					new DataColumn[] {typeDS.FTBType.TypeIDColumn, typeDS.FTBType.NameColumn}, 
					typeDS.FTBType.NameColumn.ColumnName, false, typeDS.FTBType.TypeIDColumn,
					rowCollection, rowIndex);

				if (dsTypes.Tables.Count > 0 && dsTypes.Tables[0].Rows.Count > 0)
				{
					ArrayList typeNames = new ArrayList();

					foreach(DataRow row in dsTypes.Tables[0].Rows)
					{
						Guid id = (Guid)row[0];
						FortisType type = TypeFactory.GetFactory().GetType(DB, id);
						if (type.HasPermission(ACL.Permission.View))
							typeNames.Add(row[1].ToString());
					}
				
					return convertArrayListToStringArray(typeNames);
				}
				
			}
			return new string[0];
		}

		/// <summary>
		/// Builds a filter on the Attributes column with one bit test per requested kind, joined by
		/// OR. Example: [Folder, Document] gives " WHERE((col &amp; 4) = 4) OR((col &amp; 1) = 1)".
		/// If All appears anywhere in the array the clause is discarded, even one already partly
		/// built, so every type is returned. Results are ordered by Name.
		/// </summary>
		public DataSet GetTypes(DORLERIA.Fortis.OAL.Internal.FortisTypes[] types)
		{
			TypeDS typeDS = new TypeDS();
			bool orConnective = false;
            
			DataColumn[] columnList = new DataColumn[] 
				{typeDS.FTBType.TypeIDColumn, typeDS.FTBType.NameColumn, typeDS.FTBType.DescriptionColumn, 
					typeDS.FTBType.DateCreatedColumn, typeDS.FTBType.DateModifiedColumn, typeDS.FTBType.AttributesColumn};
			StringBuilder sb = new StringBuilder(" WHERE");
			foreach (DORLERIA.Fortis.OAL.Internal.FortisTypes type in types) 
			{
				if (type == DORLERIA.Fortis.OAL.Internal.FortisTypes.All)
				{
					sb = new StringBuilder("");
					break;
				}

				if (type == DORLERIA.Fortis.OAL.Internal.FortisTypes.Folder)
				{
					sb.Append(appendStmt(typeDS.FTBType.TableName, typeDS.FTBType.AttributesColumn.ColumnName, orConnective, Attributes.FolderType));
					// After the first condition, orConnective makes appendStmt put " OR" in front
					// of each later condition.
					orConnective = true;
				}
				else if (type == DORLERIA.Fortis.OAL.Internal.FortisTypes.Document)
				{
					sb.Append(appendStmt(typeDS.FTBType.TableName, typeDS.FTBType.AttributesColumn.ColumnName, orConnective, Attributes.DocumentType));
					orConnective = true;
				}
				else if (type == DORLERIA.Fortis.OAL.Internal.FortisTypes.FullTextDocument)
				{
					sb.Append(appendStmt(typeDS.FTBType.TableName, typeDS.FTBType.AttributesColumn.ColumnName, orConnective, Attributes.FullTextDocumentType));
					orConnective = true;
				}
				else if (type == DORLERIA.Fortis.OAL.Internal.FortisTypes.System)
				{
					sb.Append(appendStmt(typeDS.FTBType.TableName, typeDS.FTBType.AttributesColumn.ColumnName, orConnective, Attributes.SystemType));
					orConnective = true;
				}
				
			}

			DataSet typesDataSet = GetRecords(typeDS.FTBType, typeDS.FTBType.TableName, 
				columnList, null, null, sb.ToString(), typeDS.FTBType.NameColumn.ColumnName, false);

			return typesDataSet;
		}

		/// <summary>
		/// Returns one masked bit test for the given attribute; whereAdded only decides whether the
		/// test is prefixed with " OR". The column is formatted by FormatColumnname and the value
		/// by FormatLiteral.
		/// </summary>
		private StringBuilder  appendStmt(string tablename, string columnname, bool whereAdded, Attributes type)
		{
			StringBuilder sb = new StringBuilder("");
			if (whereAdded)
			{
				sb.Append(" OR((" + FormatColumnname(tablename, columnname) + " & " 
					+ FormatLiteral((int)type) + ") = " + FormatLiteral((int)type) +")");
			}
			else
			{
				sb.Append("((" + FormatColumnname(tablename, columnname) + " & " 
					+ FormatLiteral((int)type) + ") = " + FormatLiteral((int)type) +")");
			}
			return sb;
		}


		
		/// <summary>
		/// Get all properties of the type including the field and field group 
		/// definitions.
		/// </summary>
		/// <returns>Type definition.</returns>
		public DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition GetTypeDefinition()
		{
			// Builds the full contract for this type, including security policy names, field and
			// group definitions, related documents and the database lookup. Unlike Get, it
			// performs no View permission check of its own.
			DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition def = new DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition();
			def.ID = ID;
			def.Name = Name;
			def.DateCreated = DateCreated;
			def.DateModified = DateModified;
			def.Description = Description;
			def.FullText = Fulltext;
			def.Versioned = Versioning;
			def.Timestamp = (byte[])Timestamp;
			def.SecurityPolicyID = TypeACL;
			// Looks up the type's ACL only to copy its name into the definition.
			ACL acl = ACLFactory.GetFactory().GetACL(DB, TypeACL);
			def.SecurityPolicyName = acl.GetACLName();
			def.AuditField = auditFieldID;
			def.Fields = getFieldDefinitions();
			def.FieldGroups = getFieldGroupDefinitions();
			def.RelatedDocuments = getRelatedDocDefinitions();
			// Queries the database lookup again rather than using the copy loaded by
			// EstablishObject, and gives null when the type has no lookup.
			def.DatabaseLookup = getDatabaseLookupDefinition();

			SortedList aclsList;
			DBPermissionsList permissionsList;

			// aclsList comes back keyed by database ID with policy IDs as values;
			// getDBSecurityPolicies turns it into contract entries.
			GetAllPermissionsAndACLs(ID, DORLERIAObjectType.Type, out permissionsList, out aclsList);
			def.DatabaseSecurityPolicies = getDBSecurityPolicies(aclsList);

			return def;
		}


		/// <summary>
		/// Get fields and features of the type for indexing.
		/// </summary>
		/// <returns>Type definition.</returns>
		public DORLERIA.FortisBlue.Server.DataContracts.Type Get()
		{

			// Callers without View permission on the type get OALSafeException with the NoViewPerm
			// text.
			if (!HasPermission(ACL.Permission.View))
				throw new OALSafeException(rsMgr.GetText("NoViewPerm"));

			DORLERIA.FortisBlue.Server.DataContracts.Type type = new DORLERIA.FortisBlue.Server.DataContracts.Type();
			type.ID = ID;
			type.Name = Name;
			type.DateCreated = DateCreated;
			type.DateModified = DateModified;
			type.Description = Description;
			type.HasFullTextSystemField = Fulltext;
			// Ungrouped fields are filtered one by one for View permission, and field groups left
			// with no viewable fields are dropped altogether.
			type.Fields = getViewableFields(AllFields, null); 
			type.FieldGroups = getViewableFieldGroups(); 
			// Passing true appends a Fulltext pseudo field when the type is full-text.
			type.SystemFields = GetSystemFields(true);
            type.RelatedDocumentDefinitions = getRelatedDocDefinitions();
            type.DatabaseLookupDefinition = getDatabaseLookupFields();
			return type;
		}

		/// <summary>
		/// Returns null when the type has no FTBDatabaseLookup row and otherwise uses only the
		/// first row. Each mapped data-dictionary ID is matched against the ungrouped fields, and
		/// mappings with no matching field are skipped, so the array can be shorter than the
		/// mapping rows.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupDefinition getDatabaseLookupFields()
		{
			TypeDS typedDS = new TypeDS();
			List<Guid> fieldIds = new List<Guid>();
			DataSet ds = GetRecords(typedDS.FTBDatabaseLookup, new DataColumn[]{
				typedDS.FTBDatabaseLookup.DatabaseLookupIDColumn,
				typedDS.FTBDatabaseLookup.OptionsColumn},
				typedDS.FTBDatabaseLookup.TypeIDColumn, FormatLiteral(this.ObjectID));

			if (ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			int dblId = (int)ds.Tables[0].Rows[0][0];
			// The stored integer is cast straight to the contract enum.
			DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupOptions options = (DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupOptions)(int)ds.Tables[0].Rows[0][1];
			DataSet ds2 = GetRecords(typedDS.FTBDatabaseLookupFieldMapping, 
				new DataColumn[]{typedDS.FTBDatabaseLookupFieldMapping.ForeignDatabaseColumnNameColumn,
									typedDS.FTBDatabaseLookupFieldMapping.DDIDColumn,
									typedDS.FTBDatabaseLookupFieldMapping.ForeignDatabaseColumnTypeColumn},
									typedDS.FTBDatabaseLookupFieldMapping.DatabaseLookupIDColumn, 
									FormatLiteral(dblId));

			for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
			{
				Guid ddId = (Guid)ds2.Tables[0].Rows[i][1];

				foreach (Field field in AllFields)
				{
					if (field.DDFieldID == ddId)
					{
						fieldIds.Add(field.ID);
						break;
					}
				}

			}

			return new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupDefinition()
			{
				DatabaseLookupFields = fieldIds.ToArray(),
				SearchOptions = options
			};
		}

		/// <summary>
		/// Rebuilds the databaseLookup field. It reads the type's lookup ID, then that lookup's row
		/// and field mappings, and sets databaseLookup to null when no lookup row exists. Each
		/// mapping is filled from the ungrouped field with the same data-dictionary ID, or left
		/// with an empty name, ID and data type when none matches.
		/// </summary>
		private void getDatabaseLookupData(TypeDS typedDS)
		{
			int dblId = GetInt(typedDS.FTBDatabaseLookup, 
				typedDS.FTBDatabaseLookup.DatabaseLookupIDColumn, 
				typedDS.FTBDatabaseLookup.TypeIDColumn, FormatLiteral(this.ObjectID));

				DataSet ds = GetRecords(typedDS.FTBDatabaseLookup, 
				new DataColumn[]{typedDS.FTBDatabaseLookup.ConnectionStringColumn,
									typedDS.FTBDatabaseLookup.SchemaNameColumn,
									typedDS.FTBDatabaseLookup.TableNameColumn,
									typedDS.FTBDatabaseLookup.OptionsColumn},
									typedDS.FTBDatabaseLookup.DatabaseLookupIDColumn, FormatLiteral(dblId));
			DataSet ds2 = GetRecords(typedDS.FTBDatabaseLookupFieldMapping, 
				new DataColumn[]{typedDS.FTBDatabaseLookupFieldMapping.ForeignDatabaseColumnNameColumn,
									typedDS.FTBDatabaseLookupFieldMapping.DDIDColumn,
									typedDS.FTBDatabaseLookupFieldMapping.ForeignDatabaseColumnTypeColumn},
									typedDS.FTBDatabaseLookupFieldMapping.DatabaseLookupIDColumn,
									FormatLiteral(dblId));
			if (ds.Tables[0].Rows.Count > 0)
			{
				List<InternalDatabaseLookupMapping> mappings = new List<InternalDatabaseLookupMapping>();

				for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
				{
					string fieldName = "";
					Guid fieldId = Guid.Empty;
					// Ordinals follow the requested columns: 0 foreign column name, 1
					// data-dictionary ID, 2 foreign column type.
					Guid ddId = (Guid)ds2.Tables[0].Rows[i][1];
					string foreignDatabaseColumnType = (string)ds2.Tables[0].Rows[i][2];
					string dataType = "";
					foreach (Field field in AllFields)
					{
						if (field.DDFieldID == ddId)
						{
							fieldId = field.ID;
							fieldName = field.Name;
							dataType = field.DataType;
							break;
						}
					}

					InternalDatabaseLookupMapping mapping = new InternalDatabaseLookupMapping(
						(string)ds2.Tables[0].Rows[i][0], ddId,
						fieldName, fieldId, dataType, foreignDatabaseColumnType);

					mappings.Add(mapping);
				}

				// The connection string is stored as read; getDatabaseLookupDefinition decrypts it
				// only when it builds the contract.
				databaseLookup = new InternalDatabaseLookup(
					(string)ds.Tables[0].Rows[0][0], (string)ds.Tables[0].Rows[0][1], (string)ds.Tables[0].Rows[0][2],
					mappings.ToArray(),
					(InternalDatabaseLookupOptions)ds.Tables[0].Rows[0][3]);
			}
			else
			{
				databaseLookup = null;
			}
		}

		/// <summary>
		/// Covers only ungrouped fields in Position order; grouped fields are reported under their
		/// groups by getFieldGroupDefinitions.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[] getFieldDefinitions()
		{
			ArrayList fieldsList = AllFields;
			DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[] fieldDefs = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[fieldsList.Count];
			for(int index = 0; index < fieldsList.Count; index++)
			{
				Field field = (Field)fieldsList[index];
				fieldDefs[index] = setFieldDefinition(field);
			}
			return fieldDefs;
		}

		/// <summary>
		/// Copies relDocs into contract objects one for one, keeping load order.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition[] getRelatedDocDefinitions()
		{
			DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition[] relDocDefs = new DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition[relDocs.Count];
			for(int index = 0; index < relDocs.Count; index++)
			{
				InternalRelatedDocDefinition relDocDef = relDocs[index] as InternalRelatedDocDefinition;
				relDocDefs[index] = new DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition();
				relDocDefs[index].ID = relDocDef.id;
				relDocDefs[index].KeyFieldID = relDocDef.keyFieldID;
				relDocDefs[index].Name = relDocDef.name;
				relDocDefs[index].TargetDocumentTypeID = relDocDef.targetDocumentTypeID;
				relDocDefs[index].TargetFieldID = relDocDef.targetFieldID;
				relDocDefs[index].TypeID = relDocDef.typeID;
			}
			return relDocDefs;
		}

		/// <summary>
		/// Copies the field's properties into a contract, then runs one GetAllPermissionsAndACLs
		/// query for the field, so a type's definition costs one permission query per field.
		/// </summary>
		protected DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition setFieldDefinition(Field field)
		{
			DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition fieldDef = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition();
			fieldDef.ID = field.ID;
			fieldDef.Name = field.Name;
			fieldDef.DataType = field.DataType;
			fieldDef.Precision = field.Precision;
			fieldDef.Scale = field.Scale;
			fieldDef.Size = field.Size;
			fieldDef.DDID = field.DDFieldID;
			fieldDef.InputSource = field.InputSource;
			fieldDef.MaxDate = field.MaxDate;
			fieldDef.MaxReal = field.MaxReal;
			fieldDef.MaxSize = field.MaxSize;
			fieldDef.MinDate = field.MinDate;
			fieldDef.MinReal = field.MinReal;
			fieldDef.MinSize = field.MinSize;
			fieldDef.FormatID = field.OutputFormatID;
			fieldDef.FormatName = field.OutputFormat;
			fieldDef.PicklistID = field.PicklistID;
			fieldDef.PicklistName = field.PicklistName;
			fieldDef.QuickFind = field.QuickFind;
			fieldDef.Required = field.Required;
			fieldDef.Unique = field.Unique;
			fieldDef.UseMinMax = field.UseMinMax;
			fieldDef.AttributesOverridden = field.Overridden;

			SortedList aclsList;
			DBPermissionsList permissionsList;
			GetAllPermissionsAndACLs(field.ID, DORLERIAObjectType.Field, out permissionsList, out aclsList);
			fieldDef.DatabaseSecurityPolicies = getDBSecurityPolicies(aclsList);
			
			return fieldDef;
		}

		private DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy[] getDBSecurityPolicies(SortedList aclList)
		{
			// The Guid.Empty key is excluded from the array size and skipped in the loop. Example:
			// keys {Empty, A, B} give an array of 2 holding A and B in key order.
			int databaseCount = aclList.Count;
			if (aclList.ContainsKey(Guid.Empty)) databaseCount--;

			DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy[] dbPolicies = new DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy[databaseCount];
			int counter = 0;
			for (int i=0; i<aclList.Count; i++)
			{
				Guid dbID = (Guid)aclList.GetKey(i);
				if (dbID != Guid.Empty)
				{
					dbPolicies[counter] = new DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy();
					dbPolicies[counter].DbID = dbID;

					Guid policyID = (Guid)aclList.GetByIndex(i);
					dbPolicies[counter].SecurityPolicyID = policyID;
					// Each policy name costs its own ACL lookup through the factory.
					ACL acl = ACLFactory.GetFactory().GetACL(DB, policyID);
					dbPolicies[counter].SecurityPolicyName = acl.GetACLName();

					counter++;
				}
			}

			return dbPolicies;
		}

		/// <summary>
		/// Queries the lookup again into a fresh dataset, which overwrites the databaseLookup field
		/// as a side effect. It then decrypts the connection string and copies every mapping into
		/// the contract, and returns null when the type has no lookup.
		/// </summary>
		public DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup getDatabaseLookupDefinition()
		{
			TypeDS typedDS = new TypeDS();
			this.getDatabaseLookupData(typedDS);
			DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup lookup = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup();
			if (databaseLookup != null)
			{
				lookup.ConnectionString = FortisBlue.Util.EncryptionHelper.Decrypt(databaseLookup.connectionString);
				lookup.TableName = databaseLookup.tableName;
				lookup.SchemaName = databaseLookup.schemaName;
				lookup.Options = (FortisBlue.Server.DataContracts.DatabaseLookupOptions)databaseLookup.options;
				List<DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping> mappings = new List<DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping>();
				foreach (InternalDatabaseLookupMapping mapping in databaseLookup.mappings)
				{
					DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping fortisMapping = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping();
					fortisMapping.ForeignDatabaseColumnName = mapping.foreignDatabaseColumnName;
					fortisMapping.DDID = mapping.ddid;
					fortisMapping.FieldId = mapping.fieldId;
					fortisMapping.FieldName = mapping.fieldName;
					fortisMapping.DataType = mapping.dataType;
					fortisMapping.ForeignDatabaseColumnType = mapping.foreignDatabaseColumnType;
					mappings.Add(fortisMapping);
				}
				lookup.Mappings = mappings.ToArray();
			}
			else
			{
				lookup = null;
			}
			return lookup;
		}
		/// <summary>
		/// Groups come out in name order, because AllFieldGroups sorts by name.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition[] getFieldGroupDefinitions()
		{
			ArrayList fieldGroupsList = AllFieldGroups;
			DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition[] fieldsGroupDefs = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition[fieldGroupsList.Count];
			for(int index = 0; index < fieldGroupsList.Count; index++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroupsList[index];
				fieldsGroupDefs[index] = setFieldGroupDefinition(fieldGroup);
			}
			return fieldsGroupDefs;
		}

		/// <summary>
		/// Group members keep the Position order that EstablishObject gave them, and each member
		/// adds its own permission query through setFieldDefinition.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition setFieldGroupDefinition(FieldGroup fieldGroup)
		{
			DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition fieldGroupDef = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition();
			fieldGroupDef.ID = fieldGroup.FieldGroupID;
			fieldGroupDef.Name = fieldGroup.Name;
			fieldGroupDef.Fields = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[fieldGroup.Fields.Length];
			int index = 0;
			foreach (Field field in fieldGroup.Fields)
			{
				fieldGroupDef.Fields[index] = setFieldDefinition(field);
				index++;
			}
			return fieldGroupDef;
		}
 
		/// <summary>
		/// Get the fields the user is allowed to view from a list.
		/// </summary>
		/// <returns>The viewable fields.</returns>
		private DORLERIA.FortisBlue.Server.DataContracts.Field[] getViewableFields(ArrayList fieldList, Field[] fieldArray)
		{
			// Get the fields the user is allowed to view from a list.

			int fieldCount = fieldList == null ? (fieldArray == null ? 0 : fieldArray.Length) : fieldList.Count;
			if (fieldCount == 0) 
				return new DORLERIA.FortisBlue.Server.DataContracts.Field[0]; // [] is null on the server side according to Nunit and returns "".

            ArrayList viewableFieldList = new ArrayList();
			// Get viewable fields.
			for (int index = 0;  index < fieldCount; index ++)
			{
			    object obj;
			    if (fieldList != null)
                    obj = fieldList[index];
			    else if (fieldArray != null)
                    obj = fieldArray[index];
			    else
                    obj = null;
                Field field = (Field)obj;
				// The permission is checked on each field on its own, so a user can see a type
				// while some of its fields stay hidden.
				if (field.HasPermission(ACL.Permission.View))
				{
					DORLERIA.FortisBlue.Server.DataContracts.Field fieldInfo = SetFieldInfo(field);
					viewableFieldList.Add(fieldInfo);
				}
			}

			return ConvertArrayListToFieldsArray(viewableFieldList);
		}


		/// <summary>
		/// Get the field groups with their view-able fields.
		/// </summary>
		/// <returns>The viewable field groups.</returns>
		private DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] getViewableFieldGroups()
		{
			// Get the field groups with their view-able fields.

			ArrayList viewableFieldGroups = new ArrayList();
            ArrayList fieldGroupsList = AllFieldGroups;

			// Go through the list of field groups - return only the field groups that have viewable fields.
			for (int index = 0; index < fieldGroupsList.Count; index++)
			{
				// Get the type's next field group.
				FieldGroup fieldGroup = (FieldGroup)fieldGroupsList[index];

				// Get field group's viewable fields for this user.
				DORLERIA.FortisBlue.Server.DataContracts.Field[] fields = getViewableFields(null, fieldGroup.Fields);
				if (fields.Length > 0)
				{
					DORLERIA.FortisBlue.Server.DataContracts.FieldGroup fieldGroupInfo = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup();
					fieldGroupInfo.Name = fieldGroup.Name;
					fieldGroupInfo.ID = fieldGroup.FieldGroupID;
					fieldGroupInfo.Fields = fields;
					viewableFieldGroups.Add(fieldGroupInfo);
				}
			}

			// Copies the untyped list into the typed array the contract expects.
			DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] fieldGroupsArray = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[viewableFieldGroups.Count];
			for (int index = 0; index < viewableFieldGroups.Count; index++)
			{
				fieldGroupsArray[index] = (DORLERIA.FortisBlue.Server.DataContracts.FieldGroup)viewableFieldGroups[index];
			}

			return fieldGroupsArray;
		}

		/// <summary>
		/// From a given data column type
		/// </summary>
		private string GetFieldType(Type columnType)
		{
			// Matches on the CLR type's full name; any type not listed, including String and
			// Int64, is reported as "Character".
			switch (columnType.FullName )
			{
				case "System.DateTime":
				{
					return "Date/Time";
				}
				case "System.Guid":
				{
					return "ID";
				}
				case "System.Int32":
				{
					return "Integer";
				}
				case "System.Double":
				{
					return "Real Number";
				}
				case "System.Int16":
				{
					return "Short Integer";
				}
				default:
				{
					return "Character";
				}
			}
		}

		/// <summary>
		/// Get all system fields for a document type.
		/// </summary>
		/// <returns> array of system fields.</returns>
		private DORLERIA.FortisBlue.Server.DataContracts.SystemField[] GetSystemFields(bool forSearching)
		{
			// remove the version count field if the type can't be versioned

			int columns;


			Document doc = new Document(DB);
			DataColumn[] dataColumns = doc.GetSearchableSysColumns();
			
			if (this.Versioning)
				columns = dataColumns.Length;
			else
				columns = dataColumns.Length - 1;

			// One extra slot is reserved for the Fulltext pseudo field only when both the
			// forSearching argument and the type's full-text bit are set.
			int amountFts = (int)(((forSearching == true) && (this.Fulltext == true)) ? 1 : 0);
			DORLERIA.FortisBlue.Server.DataContracts.SystemField[] fieldDefs = new DORLERIA.FortisBlue.Server.DataContracts.SystemField[columns + amountFts];

			int index = 0;
			for (; index < columns; index++)
			{
				fieldDefs[index] = new DORLERIA.FortisBlue.Server.DataContracts.SystemField();
				fieldDefs[index].DataType = GetFieldType(dataColumns[index].DataType);
				fieldDefs[index].Name = dataColumns[index].ColumnName;
				fieldDefs[index].ReadOnly = true;
			}

			// The loop above leaves index equal to columns, so the pseudo field fills the reserved
			// last slot.
			if ((forSearching == true) && (this.Fulltext == true))
			{
				fieldDefs[index] = new DORLERIA.FortisBlue.Server.DataContracts.SystemField();
				fieldDefs[index].DataType = "Character";
				fieldDefs[index].Name = "Fulltext";
				fieldDefs[index].ReadOnly = true;
			}

			return fieldDefs;
		}

		/// <summary>
		/// The the field with the specified ID in the type's field collection.
		/// </summary>
		internal Field FindField(Guid fieldID)
		{
			// Get the fields.

			Field foundField = null;
            ArrayList fieldsList = AllFields;
            foreach(Field field in fieldsList)
            {
                if (field.ID == fieldID)
                {
                    foundField = field;
                    break;
                }
            }
			return foundField;
		}        

        /// <summary>
        /// The the field group with the specified field group ID in the type's field group collection.
        /// </summary>
        internal FieldGroup FindFieldGroup(Guid fieldGroupID)
        {
            FieldGroup curFieldGroup = null;
            ArrayList fieldGroupsList = AllFieldGroups;
            foreach (FieldGroup fieldGroup in fieldGroupsList)
            {
                // Compare IDs to find specified field group.
                if (fieldGroup.FieldGroupID == fieldGroupID)
                {
                    curFieldGroup = fieldGroup;
                    break;
                }
            }
            return curFieldGroup;
        }


        /// <summary>
        /// Looks for the field only inside the named group and returns null when that group has no
        /// such field.
        /// </summary>
        internal Field FindFieldGroupField(Guid fieldGroupID, Guid fieldID)
        {
            FieldGroup fldGrp = FindFieldGroup(fieldGroupID);
            Field foundField = null;
            foreach (Field field in fldGrp.Fields)
            {
                if (field.ID == fieldID)
                {
                    foundField = field;
                    break;
                }
            }
            return foundField;
        }

        /// <summary>
        /// The the field group with the specified field ID in the type's field group collection.
        /// </summary>
        internal Field FindFieldGroupField(Guid fieldID)
        {
            for (int i = 0; i < fieldGroups.Count; i++)
            {
                FieldGroup fldGrp = (FieldGroup)fieldGroups.GetByIndex(i);
                foreach (Field field in fldGrp.Fields)
                {
                    if (field.ID == fieldID)
                    {
                        return field;
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Appends the ungrouped fields of the given type after whatever the list already holds,
		/// inserting each one by Position among the fields added in this call. Example with an
		/// empty list and positions 2, 5, 1 met in ID order: [2], then [2,5], then [1,2,5].
		/// </summary>
		private ArrayList allFields(FortisType type, ArrayList list)
		{
			int fldListCount = list.Count;
			int fldCount = 0;

			for (int index = 0; index < type.Fields.Count; index++)
			{
				// This is a sorted list of fields by Field ID.  We want to insert the 
				// fields in order of their position in the collection.
				Field field = (Field)type.Fields.GetByIndex(index);
				if (field.FieldGroupID == Guid.Empty)
				{
					// Default slot is the end of the section this call has added; the loop moves
					// it in front of the first added field with a larger Position.
					int insPos = fldListCount + fldCount;
					for (int j = 0; j < fldCount; j++)
					{
						Field listFld = (Field)list[fldListCount + j];
						if (field.Position < listFld.Position)
						{
							insPos = fldListCount + j;
							break;
						}
					}
					list.Insert(insPos, field);
					fldCount ++;
				}
			}

			return list;

		}

       

        /// <summary>
        /// Returns a list of FieldGroups ordered by name.
        /// </summary>
        private ArrayList allFldGroups(FortisType type, ArrayList list)
        {
            int listCount = 0; 
            for (int index = 0; index < type.fieldGroups.Count; index++)
            {
                int insPos = listCount;
                FieldGroup fldGrp = (FieldGroup)type.fieldGroups.GetByIndex(index);
                for (int i = 0; i < listCount; i++)
                {
                    FieldGroup list1 = (FieldGroup)list[i];
                    if (list1.Name.CompareTo(fldGrp.Name) > 0)
                    {
                        insPos = i;
                        break;
                    }
                }
                list.Insert(insPos, fldGrp);
                listCount ++;
            }
            
            return list; 
        }

		/// <summary>
		/// Returns the ungrouped fields in Position order. Permission.None skips the check and
		/// returns all of them, and any other permission keeps only the fields that grant it.
		/// </summary>
		internal ArrayList GetPermittedFields(Database db, ACL.Permission permission)
		{
			ArrayList viewFields = new ArrayList(fields.Count);
            ArrayList fieldsList = AllFields;
            for (int index = 0; index < fieldsList.Count; index++)
			{
                Field field = (Field)fieldsList[index];
				if (permission == ACL.Permission.None || field.HasPermission(permission))
				{
					viewFields.Add(field);
				}
			}
			return viewFields;
		}

		/// <summary>
		/// Same as the qualified overload with no qualifier, so the names come out unqualified.
		/// </summary>
		internal string GetPermittedFields(Database db, ACL.Permission permission, bool sqlFormatted)
		{
			return GetPermittedFields(db, permission, null, sqlFormatted);
		}

		/// <summary>
		/// Gets all the field names for all the fields this
		/// user is allowed to view.
		/// </summary>
		internal string GetPermittedFields (Database db, ACL.Permission permission, string qualifierName, bool sqlFormatted)
		{
			bool useQualifier = !(qualifierName == null || qualifierName == "");
			StringBuilder fieldNames = new StringBuilder("");

			if (fields.Count > 0)
			{
				foreach(System.Collections.DictionaryEntry f in this.fields)
				{
					Field field = (Field)f.Value;

					if (field.HasPermission(permission))
					{
						if (sqlFormatted)
						{
							if (useQualifier)
							{
								fieldNames.Append(FormatColumnname(qualifierName, field.Name) + ",");
							}
							else
							{
								fieldNames.Append(FormatColumnname(field.Name) + ",");
							}
						}
						else
						{
							fieldNames.Append(field.Name + ",");
						}
					}
				}
				// Remove the last comma.
				if (fieldNames.Length > 0)
					fieldNames.Remove(fieldNames.Length - 1, 1);
			}

			return fieldNames.ToString();
		}

		/// <summary>
		/// View and Add are read from the Permissions property, while Manage calls GetPermissions;
		/// any other permission value returns false.
		/// </summary>
		internal override bool HasPermission(ACL.Permission permission)
		{
			switch (permission)
			{
				case ACL.Permission.View:
				{
					if (ACL.HasTypeView(Permissions))
						return true;
					break;
				}
				case ACL.Permission.Manage:
				{
					if (ACL.HasTypeManage(GetPermissions()))
						return true;
					break;
				}
				case ACL.Permission.Add:
				{
					if (ACL.HasTypeAdd(Permissions))
						return true;
					break;
				}
			}

			return false;
		}

		/// <summary>
		/// Each records-management permission maps to its own ACL test on GetPermissions(): Manage
		/// checks manage-media and Checkout checks checkout-media. Any other value returns false.
		/// </summary>
		internal bool HasRMPermission(Database db, ACL.Permission permission)
		{
			switch (permission)
			{
				case ACL.Permission.Modify:
				{
					if (ACL.HasTypeRMModify(GetPermissions()))
						return true;
					break;
				}
				case ACL.Permission.Set:
				{
					if (ACL.HasTypeRMSet(GetPermissions()))
						return true;
					break;
				}
				case ACL.Permission.Manage:
				{
					if (ACL.HasTypeRMManageMedia(GetPermissions()))
						return true;
					break;
				}
				case ACL.Permission.Approve:
				{
					if (ACL.HasTypeRMApprove(GetPermissions()))
						return true;
					break;
				}
				case ACL.Permission.Checkout:
				{
					if (ACL.HasTypeRMCheckoutMedia(GetPermissions()))
						return true;
					break;
				}
			}

			return false;
		}


		/// <summary>
		/// Get The Database Table Names for all defined Field Groups (not including the system database
		/// Field Group tables)
		/// </summary>
		/// <returns>An array if table names.</returns>
		internal string[] AllDBFieldGroupTableNames(Database database)
		{
			ArrayList fldGroups = AllFieldGroups;
			string[] tblNames = new string[fldGroups.Count];
			for (int index = 0; index < fldGroups.Count; index++)
			{
				// This is a sorted list of field groups by name.
				FieldGroup fldGroup = (FieldGroup)fldGroups[index];
				tblNames[index] = fldGroup.TableName;
			}

			return tblNames;
		}
	}

	#endregion
}
