/*
 * Describes a document version through the DocumentDS typed data set, creates the tables and view
 * behind a Fortis type, and turns query results into data-contract Document objects. The
 * constructor points a Page and a CheckOut helper at the same typed data set, and makes the
 * version ID column the object-ID column. CreateTypeTable, CreateFieldGroupTable and CreateView
 * describe their columns through setupTypeColumn and extended properties. copyDocumentData reads
 * result rows by the view's column names and passes type fields to copyFieldData and field-group
 * rows to copyFieldGroupData, matching rows by version ID. copyDocumentSysDataAndRender builds one
 * contract document from this object's loaded state and can render its pages.
 */
using System;
using System.Collections;
using System.Data;

using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Collections.Generic;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Document : TypedObjectBase
	{
		#region member instance variables
		/// <summary>
		/// Shared with the Page and CheckOut helpers; its table and column definitions supply the
		/// names for every table, view and result column this class builds or reads.
		/// </summary>
		DocumentDS typedDS;
		private System.Guid versionID;
		private System.Guid documentID;
		/// <summary>
		/// Joined with minorVersion as "major.minor": 2 and 5 give "2.5" in VersionString and in
		/// copyDocumentSysDataAndRender.
		/// </summary>
		private int majorVersion;
		private int minorVersion;
		private bool master;
		private bool checkedOut;
		private bool hasCheckedOut;
		/// <summary>
		/// Cache for the Container property, filled on first access from containerID.
		/// </summary>
		private ContainerBase container;
		private System.Guid containerID;
		private string fileType;
		private int storageType;
		/// <summary>
		/// Upper bound for the page range clamped in copyDocumentSysDataAndRender.
		/// </summary>
		private int pagecount;
		private string checkedOutUsername;
		private System.Guid captureTemplate;
		private System.Guid archiveID;
		private System.Guid originalOwnerID;
		private Page page;
		private CheckOut checkout;

		private string disposition;
		private int attributes;
		private DateTime dispositionChangeApproval;
		private DateTime dispositionChanged;
		private DateTime superseded;
		private DateTime nextDispositionDT;
		private bool nextDispositionApprovalRequired;
		private bool recordSeriesDeletePurgeEnabled;
        private bool delayedImportsExist;

		private long storageSize = -1L;

		/// <summary>
		/// List of files to move, as by a move or a purge.
		/// </summary>
		private List<FullTextIndexFileInfo> _listOfFiles = new List<FullTextIndexFileInfo>();

		/// <summary>
		/// IDs of all of the full text indexed fortis types to move or purge.
		/// </summary>
		List<System.Guid> _typeToMoveOrPurge = new List<System.Guid>();
		#endregion

		#region Constructors
		/// <summary>
		/// Passing docDS to the base as well means the base class and this class work on one data
		/// set instance.
		/// </summary>
		private Document(Database db, DocumentDS docDS) : base(db, docDS)
		{
			typedDS = docDS;
			page = new Page(db, System.Guid.Empty, typedDS);
			checkout = new CheckOut(db, typedDS);
			// The base class reads the timestamp and object ID from the version table, so a
			// document's ID is its version ID.
			TimestampColumn = typedDS.FTBDocumentVersion.TimestampColumn;
			ObjectIDColumn = typedDS.FTBDocumentVersion.VersionIDColumn;
			ObjectType = DORLERIAObjectType.Document;
		}

		/// <summary>
		/// Starts with an empty typed data set; no row is loaded by this constructor.
		/// </summary>
		internal Document(Database db) : this(db, new DocumentDS())
		{
		}
		#endregion

		#region properties
		public System.Guid VersionID
		{
			get { return versionID; }
		}

		public System.Guid DocumentID
		{
			get { return documentID; }
		}

		public bool IsMaster
		{
			get { return master; }
		}

		public string VersionString
		{
			get { return majorVersion.ToString() + "." + minorVersion.ToString(); }
		}

		public int PageCount
		{
			get { return pagecount; }
		}

		public ContainerBase Container
		{
			get
			{
				// Loads only when nothing is cached and an ID is known; with an empty containerID
				// it returns null on every call.
				if (container == null && containerID != System.Guid.Empty)
				{
					// Documents in the inbox database belong to an inbox; every other database
					// uses folders.
					if (DB.ID == InboxFactory.GetInboxDatabaseID())
						container = InboxFactory.GetFactory().GetInbox(DB, containerID);
					else
						container = FolderFactory.GetFactory().GetFolder(DB, containerID);
				}
				return container;
			}
		}

		public bool IsCheckedOut
		{
			get { return checkedOut; }
		}

		public bool HasCheckedOut
		{
			get { return hasCheckedOut; }
		}

		public string VersionIDColumnName
		{
			get { return typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName; }
		}

		public bool OnLegalHold
		{
			get { return false; }
		}

		public List<System.Guid> FullTextTypeIDs
		{
			get { return _typeToMoveOrPurge; }
			// The setter replaces the list reference, so a caller holding the old list no longer
			// sees later changes.
			set { _typeToMoveOrPurge = value; }
		}

		public List<FullTextIndexFileInfo> FullTextFiles
		{
			get { return _listOfFiles; }
			set { _listOfFiles = value; }
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// A type with 3 fields gives 4 columns: the version ID at index 0 as the key, then the
		/// fields at 1 to 3.
		/// </summary>
		internal override void CreateTypeTable(FortisType type)
		{
			ArrayList fieldList = type.AllFields;
			DataColumn[] cols = new DataColumn[fieldList.Count + 1];  //add one for the identity column
			cols[0] = setupTypeColumn(true, false, null);  // object id column is desired in position 0
			for (int i = 0; i < fieldList.Count; i++)
			{
				Field field = (Field)fieldList[i];
				cols[i + 1] = setupTypeColumn(false, false, field); // winding up in position 1...n + 1
			}
			CreateTable(type.TableName, cols, cols[0]);

			// Starts at offset 1 so the version ID key column is not indexed with the fields.
			createIndexes(fieldList, cols, 1, type.TableName);
        }

		internal override DataColumn getFldGroupKeyColumn()
		{
			return typedDS.FLDGRPu.PrimaryKeyColumn;
		}

		internal override void CreateFieldGroupTable(FieldGroup fieldGroup, bool dropIfExists)
		{
			// A group with 2 fields gives 4 columns: integer identity key at 0, version ID at 1,
			// fields at 2 and 3.
			DataColumn[] cols = new DataColumn[fieldGroup.Fields.Length + 2];//1 for the identity column and one for the object ID which we add here because it needs to be unique in conjunction with the primary key column 
			cols[0] = setupTypeColumn(false, true, null);
			cols[1] = setupTypeColumn(true, false, null);
			// setupTypeColumn marks the version ID unique, but one version can own many group
			// rows, so that is turned off here.
			cols[1].ExtendedProperties["Unique"] = false;
			int index = 2;
			ArrayList fieldList = new ArrayList(fieldGroup.Fields.Length);
			foreach (Field field in fieldGroup.Fields)
			{
				fieldList.Add(field);
				cols[index++] = setupTypeColumn(false, false, field);
			}

			// The flag is restored in finally, so it goes back to its earlier value even when
			// DropTable or CreateTable throws.
			bool useDBName = this.UseSpecificDBName;
			try
			{
				UseSpecificDBName = true;
				if (dropIfExists) DropTable(fieldGroup.TableName);
				CreateTable(fieldGroup.TableName, cols, cols[0]);
				createIndexes(fieldList, cols, 2, fieldGroup.TableName);
				// Adds an index on the version ID column alone, apart from the field indexes
				// created from offset 2.
				CreateTableIndices(fieldGroup.TableName, new DataColumn[] { cols[1] });
			}
			finally
			{
				UseSpecificDBName = useDBName;
			}
		}

		/// <summary>
		/// isObjectIDColumn is checked first, so it wins if both flags are true; field is read only
		/// when both are false, so null is fine otherwise.
		/// </summary>
		protected override System.Data.DataColumn setupTypeColumn(bool isObjectIDColumn, bool isIdentityColumn, DORLERIA.Fortis.OAL.Internal.Field field)
		{
			DataColumn col = null;
			if (isObjectIDColumn)
			{
				// Names come from the typed data set so the created column matches the names this
				// class reads back.
				col = new DataColumn(typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName);
				col.ExtendedProperties.Add("DataType", "ID");
				col.ExtendedProperties.Add("Unique", true);
				col.AllowDBNull = false;
			}
			else if (isIdentityColumn)
			{
				col = new DataColumn(typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName);
				col.ExtendedProperties.Add("DataType", "Integer");
				col.ExtendedProperties.Add("Identity", true);
				col.ExtendedProperties.Add("Unique", true);
				col.AllowDBNull = false;
			}
			else
			{
				col = field.SetupDataColumnFromField();
			}
			return col;
		}

		/// <summary>
		/// The view joins FTBDocument to FTBDocumentVersion on DocumentID, then the type table,
		/// record series and checkout tables on VersionID, and the user table on the checkout's
		/// user ID; it selects the system columns followed by the type's fields.
		/// </summary>
		internal override void CreateView(FortisType type)
		{
			DataTable recordSeriesColumns = new DataTable(typedDS.FTBDocumentRecordSeries.TableName);
			recordSeriesColumns.Columns.Add(typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName);

			DataTable checkOutColumns = new DataTable(typedDS.FTBCheckout.TableName);
			checkOutColumns.Columns.Add(typedDS.FTBCheckout.VersionIDColumn.ColumnName);
			checkOutColumns.Columns.Add(typedDS.FTBCheckout.UserIDColumn.ColumnName);

			// The user table is described twice: this copy gives the join key on user ID, the one
			// below gives the distinguished name column that the view selects.
			DataTable userColumns = new DataTable(this.DB.User.UserTableName);
			userColumns.Prefix = this.DB.SystemDBName;
			userColumns.Columns.Add(this.DB.User.UserIDColumnName);

			DataTable userColumns1 = new DataTable(this.DB.User.UserTableName);
			userColumns1.Prefix = this.DB.SystemDBName;
			userColumns1.Columns.Add(this.DB.User.DistinguishedNameColumnName);

			DataColumn[] fvw_DocumentSysColumns = new DataColumn[] {
				typedDS.FTBDocumentVersion.VersionIDColumn,
				typedDS.FTBDocumentVersion.DocumentIDColumn,
				typedDS.FTBDocumentVersion.MajorVersionColumn,
				typedDS.FTBDocumentVersion.MinorVersionColumn,
				typedDS.FTBDocumentVersion.MasterColumn,
				typedDS.FTBDocumentVersion.PageCountColumn,
				typedDS.FTBDocumentVersion.TimestampColumn,
				typedDS.FTBDocumentVersion.ArchiveIDColumn,
				typedDS.FTBDocumentVersion.DateCreatedColumn,
				typedDS.FTBDocumentVersion.DateModifiedColumn,
				typedDS.FTBDocumentVersion.DateDeletedColumn,
				typedDS.FTBDocumentVersion.MarkedAsDeletedColumn,
				typedDS.FTBDocumentVersion.DescriptionColumn,
				typedDS.FTBDocument.OriginalOwnerColumn,
				typedDS.FTBDocument.CaptureTemplateIDColumn,
				typedDS.FTBDocument.NameColumn,
				typedDS.FTBDocument.FolderIDColumn,
				typedDS.FTBDocumentRecordSeries.AttributesColumn,
				typedDS.FTBDocumentRecordSeries.DispositionColumn,
				typedDS.FTBDocumentRecordSeries.SupersededColumn,
				typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalColumn,
				typedDS.FTBDocumentRecordSeries.DispositionChangedColumn,
				typedDS.FTBDocumentRecordSeries.NextDispositionChangeColumn,
				typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalRequiredColumn,
                userColumns1.Columns[0]
            };

			// Get the array list of electic fields
			ArrayList fields = type.AllFields;

            // Combine these two sets of columns
            DataColumn[] cols = new DataColumn[fvw_DocumentSysColumns.Length + fields.Count];
			// i keeps counting in the field loop below, so type fields come right after the system
			// columns.
			int i = 0;
			foreach (DataColumn column1 in fvw_DocumentSysColumns)
			{
				cols[i] = column1;
				
                // Set up the caption (to be returned) to contain a checkout user
				if (cols[i].ColumnName == this.DB.User.DistinguishedNameColumnName)  // the user's distinguished name column
				{
					// copyDocumentData reads the checkout user under checkOutColumnName, so this
					// caption sets the name that column has in results.
					cols[i].Caption = checkOutColumnName;
				}
				else
				{
					// Every other system column gets an empty caption.
					cols[i].Caption = "";
				}
				i++;
			}

            // Create the table containing all columns
            DataTable typeColumns = new DataTable(type.TableName);
            // These two columns are added to the type table but not to cols; the version ID one is
            // the join key passed to CreateView.
            typeColumns.Columns.Add(typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName);
            typeColumns.Columns.Add(this.DB.User.UserIDColumnName);
            DataDictionary dictionary = new DataDictionary(this.DB);

            // Use the array list to set up all of the electronic columns.
            for (int j = 0; j < fields.Count; j++)
            {
                Field field = (Field)fields[j];
                typeColumns.Columns.Add(field.ColumnName);
                // Taking the column from typeColumns ties it to the type table, not a system
                // table.
                cols[i] = typeColumns.Columns[field.ColumnName];
                // The caption is the field's view name, the name the ArrayList overload of
                // findField matches on.
                cols[i].Caption = field.ColumnViewName;
                i++;
            }
            // After the column list come the extra tables and base table, the DocumentID join,
            // then triples of table, left column and right column for each further join.
            CreateView(type.ViewName, cols, new DataTable[] { typedDS.FTBDocument }, typedDS.FTBDocumentVersion,
			typedDS.FTBDocument.DocumentIDColumn, typedDS.FTBDocumentVersion.DocumentIDColumn,
			 typeColumns, typedDS.FTBDocumentVersion.VersionIDColumn, typeColumns.Columns[typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName],
			 recordSeriesColumns, typedDS.FTBDocumentVersion.VersionIDColumn, recordSeriesColumns.Columns[0],
			 checkOutColumns, typedDS.FTBDocumentVersion.VersionIDColumn, checkOutColumns.Columns[0],
			 userColumns, checkOutColumns.Columns[1], userColumns.Columns[0]);
		}

		/// <summary>
		/// The output is null when the table is absent but an empty array when it is present with
		/// no rows; PrimaryKey and MediaType are cast directly, so a NULL in them throws.
		/// </summary>
		internal override void SetupNonElectronicData(DataSet data, out NonElectronicDocs[] dataNonElectronic)
		{
			// The non-electronic table may be missing from the data set
			if (data.Tables.Contains(NonElectronicTablename))
			{
				DataTable dataTable = data.Tables[NonElectronicTablename];
				int nonElectronics = dataTable.Rows.Count;
				dataNonElectronic = new NonElectronicDocs [nonElectronics];  // Fill the data with the column information
				int count = 0;
				foreach (DataRow row in dataTable.Rows)
				{
					dataNonElectronic[count] = new NonElectronicDocs();
					dataNonElectronic[count].PrimaryKey = (int)row[typedDS.FTBDocumentNonElectronic.PrimaryKeyColumn.ColumnName];
					dataNonElectronic[count].MediaType = (string)row[typedDS.FTBDocumentNonElectronic.MediaTypeColumn.ColumnName];

					if (row[typedDS.FTBDocumentNonElectronic.CheckedOutByColumn.ColumnName] == DBNull.Value)
						dataNonElectronic[count].CheckedOutBy = "";
					else
					{
						DORLERIA.Fortis.OAL.Internal.UserHelper user = new UserHelper();
						// The stored value is a user GUID, turned into a user name through
						// UserHelper row by row.
						dataNonElectronic[count].CheckedOutBy = user.GetUserName((System.Guid)row[typedDS.FTBDocumentNonElectronic.CheckedOutByColumn.ColumnName]);
					}
					// A NULL checkout date becomes DateTime.MinValue; the string columns below
					// become "" on NULL.
					if (row[typedDS.FTBDocumentNonElectronic.DateCheckedoutColumn.ColumnName] == DBNull.Value)
						dataNonElectronic[count].DateCheckedOut = DateTime.MinValue;
					else
						dataNonElectronic[count].DateCheckedOut = (DateTime)row[typedDS.FTBDocumentNonElectronic.DateCheckedoutColumn.ColumnName];

					if (row[typedDS.FTBDocumentNonElectronic.RecordLocationColumn.ColumnName] == DBNull.Value)
						dataNonElectronic[count].RecordLocation = "";
					else
						dataNonElectronic[count].RecordLocation = (string)row[typedDS.FTBDocumentNonElectronic.RecordLocationColumn.ColumnName];

					if (row[typedDS.FTBDocumentNonElectronic.CustodyColumn.ColumnName] == DBNull.Value)
						dataNonElectronic[count].Custody = "";
					else
						dataNonElectronic[count].Custody = (string)row[typedDS.FTBDocumentNonElectronic.CustodyColumn.ColumnName];

					if (row[typedDS.FTBDocumentNonElectronic.MediaDescriptionColumn.ColumnName] == DBNull.Value)
						dataNonElectronic[count].MediaDescription = "";
					else
						dataNonElectronic[count].MediaDescription = (string)row[typedDS.FTBDocumentNonElectronic.MediaDescriptionColumn.ColumnName];
					count++;
				}
			}
			else
			{
				dataNonElectronic = null;
			}
		}

		#endregion --- Internal Methods (above)

		#region Private Methods (below)

		/// <summary>
		/// Checks in order closed, deleted, then Add permission, throwing OALSafeException on the
		/// first that fails; the object word in the message depends on whether the database is the
		/// inbox database.
		/// </summary>
		private void testAdd(ContainerBase container)
		{
			if (container.IsClosed)
			{
				string type = DB.ID == InboxFactory.GetInboxDatabaseID() ? ObjectBase.rsMgr.GetText("InboxObject") : ObjectBase.rsMgr.GetText("FolderObject");
				throw new OALSafeException(String.Format(ObjectBase.rsMgr.GetText("NoClosedIndex"), type, container.Name, type));
			}
			if (container.MarkedAsDeleted)
			{
				string type = DB.ID == InboxFactory.GetInboxDatabaseID() ? ObjectBase.rsMgr.GetText("InboxObject") : ObjectBase.rsMgr.GetText("FolderObject");
				throw new OALSafeException(String.Format(ObjectBase.rsMgr.GetText("NoAddPerm"), type, container.Name, type));
			}
			if (!container.HasPermission(ACL.Permission.Add))
			{
				string type = DB.ID == InboxFactory.GetInboxDatabaseID() ? ObjectBase.rsMgr.GetText("InboxObject") : ObjectBase.rsMgr.GetText("FolderObject");
				throw new OALSafeException(String.Format(ObjectBase.rsMgr.GetText("NoAddPerm"), type, ObjectBase.rsMgr.GetText("DocumentObject")));
			}
		}

		private void testDataModify()
		{
			// Checks the permission on this document, not on its container.
			if (!HasPermission(ACL.Permission.ModifyData))
			{
				throw new OALSafeException(ObjectBase.rsMgr.GetText("NoModifyDataPerm"));
			}
		}

		/// <summary>
		/// Matches on ColumnViewName, the view caption; the Field[] overload below matches on
		/// ColumnName; both return the first match or null.
		/// </summary>
		private Field findField(string columnName, ArrayList fields)
		{
			for (int i = 0; i < fields.Count; i++)
			{
				Field field = (Field)fields[i];
				if (field.ColumnViewName.Equals(columnName))
					return field;
			}
			return null;
		}

		private Field findField(string columnName, Field[] fields)
		{
			foreach (Field field in fields)
			{
				if (field.ColumnName.Equals(columnName))
					return field;
			}
			return null;
		}

		/// <summary>
		/// Maps a group name to its table name, or null when no group in the list has that name.
		/// </summary>
		private string findTableName(string name, ArrayList fieldGroupList)
		{
			for (int i = 0; i < fieldGroupList.Count; i++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroupList[i];
				if (name.Equals(fieldGroup.Name))
					return fieldGroup.TableName;
			}
			return null;
		}

		/// <summary>
		/// Only contract groups whose name is found in fieldGroupList are processed; each row keeps
		/// column 0 and drops the version ID at column 1 when dataTableIncludesVersionIDColumn is
		/// true, so columns PK, VersionID, A, B give [PK, A, B].
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[] copyFieldGroupData(DataSet ds,
		 System.Guid versionID, bool singleDocumentInDataSet, ArrayList fieldGroupList,
		 DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] fieldGroups,
		 bool dataTableIncludesVersionIDColumn)
		{
			int numFieldGroups = 0;
			DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[] fgd = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[fieldGroups.Length];
			foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldGroup fieldGroup in fieldGroups)
			{
				string tableName = findTableName(fieldGroup.Name, fieldGroupList);
				if (tableName != null)
				{
					fgd[numFieldGroups] = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData();
					fgd[numFieldGroups].Name = fieldGroup.Name;
					DataTable dt = ds.Tables[tableName];
					if (dt != null)
					{
						DataRow[] rows;
						// A data set holding one document needs no filter; otherwise rows are
						// picked by version ID.
						if (singleDocumentInDataSet)
						{
							rows = new DataRow[dt.Rows.Count];
							dt.Rows.CopyTo(rows, 0);
						}
						else
						{
							// Built with FormatSelectColumnname and FormatLiteral so the name and
							// GUID are in the form DataTable.Select expects.
							string selectString = FormatSelectColumnname(typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName) + "=" + FormatLiteral(versionID);
							rows = dt.Select(selectString);
						}
						fgd[numFieldGroups].FieldData = new object[rows.Length][];
						int indexRows = 0;
						foreach (DataRow row in rows)
						{
							// field group data arrays
							int numCols = dt.Columns.Count - (dataTableIncludesVersionIDColumn ? 1 : 0);
							((object[][])fgd[numFieldGroups].FieldData)[indexRows] = new object[numCols];
							((object[][])fgd[numFieldGroups].FieldData)[indexRows][0] = row[0]; // primary key column							
							for (int indexCols = 1; indexCols < numCols; indexCols++)
							{
								((object[][])fgd[numFieldGroups].FieldData)[indexRows][indexCols] = row[indexCols + (dataTableIncludesVersionIDColumn ? 1 : 0)];
							}
							indexRows++;
						}
						numFieldGroups++;
					}
					else
					{
						// field group table does not exist in data set
						fgd[numFieldGroups].FieldData = new object[0][];
					}
				}
			}
			return fgd;
		}

        /// <summary>
        /// Each field is looked up as "TableName.ColumnName", e.g. "T.Amount"; a missing column is
        /// skipped, or gets "" when includeNonViewableFields is true so positions stay aligned with
        /// the full field list.
        /// </summary>
        private object[] copyFieldData(DataTable dt, DataRow row, ArrayList fields, string tableName, bool includeNonViewableFields = false)
		{
			ArrayList fieldList = new ArrayList();
			tableName = tableName + ".";
			for (int i = 0; i < fields.Count; i++)
			{
				Field f = fields[i] as Field;
				string fLabel = tableName + f.ColumnName;
				if (dt.Columns.Contains(fLabel))
				{
					object value = row[fLabel];
					fieldList.Add(value);
				}
                else
                {
                    if(includeNonViewableFields)
                    {
                        string returnObj = "";
                        fieldList.Add(returnObj);
                    }
                }
			}
			return ConvertArrayListToFieldsData(fieldList);
		}

		// has to include the ID field as defined in DataTable.fields[0].
		private DORLERIA.FortisBlue.Server.DataContracts.Field[] getFieldGroupFieldInfo(Field[] fieldGroupFields, DataTable dt, bool dataTableIncludesVersionIDColumn)
		{
			// Column 0 is described as a read-only Integer with an empty ID, matching the key
			// copyFieldGroupData keeps in slot 0.
			ArrayList fieldList = new ArrayList();
			DORLERIA.FortisBlue.Server.DataContracts.Field field = new DORLERIA.FortisBlue.Server.DataContracts.Field();
			field.DataType = "Integer";// use this fixed column type only
			field.ID = System.Guid.Empty;
			field.Name = dt.Columns[0].ColumnName;
			field.FormatMask = "";
			field.PicklistID = System.Guid.Empty;
			field.ReadOnly = true;
			fieldList.Add(field);
			// Starts after the version ID column when it is present, the same skip
			// copyFieldGroupData makes for the data.
			for (int columnIndex = dataTableIncludesVersionIDColumn ? 2 : 1; columnIndex < dt.Columns.Count; columnIndex++)
			{
				Field f = findField(dt.Columns[columnIndex].ColumnName, fieldGroupFields);
				// Columns with no matching group field get no entry.
				if (f != null)
				{
					field = new DORLERIA.FortisBlue.Server.DataContracts.Field();
					field.DataType = f.DataType;
					field.ID = f.ID;
					field.Name = f.Name;
					field.Required = f.Required;
					field.FormatDescription = f.FormatMaskDescription;
					field.FormatMask = f.OutputFormatMask;
					field.PicklistID = f.PicklistID;
					// Read-only comes from the result column, not from the field definition.
					field.ReadOnly = dt.Columns[columnIndex].ReadOnly;
					fieldList.Add(field);
				}
			}
			return ConvertArrayListToFieldsArray(fieldList);
		}

		/// <summary>
		/// The first pass counts groups whose table is in the data set, so the result array is
		/// sized exactly and has no null slots.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] copyFieldGroupInfo(DataSet ds, ArrayList fieldGroupList,
		 FortisType type, bool dataTableIncludesVersionIDColumn)
		{
			int numFieldGroups = 0;
			for (int i = 0; i < fieldGroupList.Count; i++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroupList[i];
				if (ds.Tables.Contains(fieldGroup.TableName))
					numFieldGroups++;
			}
			DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] fg = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[numFieldGroups];
			int index = 0;
			for (int i = 0; i < fieldGroupList.Count; i++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroupList[i];
				if (ds.Tables.Contains(fieldGroup.TableName))
				{
					fg[index] = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup();
					fg[index].Name = fieldGroup.Name;
					fg[index].Fields = this.getFieldGroupFieldInfo(fieldGroup.Fields, ds.Tables[fieldGroup.TableName], dataTableIncludesVersionIDColumn);
					index++;
				}
			}
			return fg;
		}

		/// <summary>
		/// Uses the same "TableName.ColumnName" rule as copyFieldData, so this metadata lines up
		/// with the data when no placeholders are added.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.Field[] copyFieldInfo(DataTable dt, ArrayList fieldList, FortisType type)
		{
			ArrayList myFieldList = new ArrayList();
			string tableName = type.TableName + ".";
			for (int i = 0; i < fieldList.Count; i++)
			{
				Field f = fieldList[i] as Field;
				string fLabel = tableName + f.ColumnName;
				if (dt.Columns.Contains(fLabel))
				{
					DORLERIA.FortisBlue.Server.DataContracts.Field field = this.SetFieldInfo(f);
					myFieldList.Add(field);
				}
			}
			return ConvertArrayListToFieldsArray(myFieldList);
		}

		/// <summary>
		/// With 5 rows and rowsToSkip 2, rows 2 to 4 become 3 documents at indexes 0 to 2; with no
		/// more rows than rowsToSkip an empty array is returned.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.Document[] copyDocumentData(DataSet ds, DataTable dt, ArrayList fields, ArrayList fieldGroupList,
		 FortisType type, DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] fieldGroups, int rowsToSkip, bool includeNonViewableFields=false)
		{
			if (dt.Rows.Count > rowsToSkip)
			{
				string typeTableName = type.TableName;
				DORLERIA.FortisBlue.Server.DataContracts.Document[] docs = new DORLERIA.FortisBlue.Server.DataContracts.Document[dt.Rows.Count - rowsToSkip];
				// start rows at rowsToSkip so we can skip over the first rowsToSkip
				// that are descriptive column info.
				int j = 0; // rebase the arrays at index 0.
				for (int i = rowsToSkip; i < dt.Rows.Count; i++)
				{
					DataRow row = dt.Rows[i];
					docs[j] = new DORLERIA.FortisBlue.Server.DataContracts.Document();

					// When results carry a database ID column it is used, with NULL becoming
					// Guid.Empty; otherwise every document gets the type's database ID.
					if (row.Table.Columns.Contains(databaseIDColumnName))
					{
						docs[j].DatabaseID = (row[databaseIDColumnName] != System.DBNull.Value) ? (System.Guid)row[databaseIDColumnName] : System.Guid.Empty;
					}
					else
					{
						docs[j].DatabaseID = type.DB.ID;
					}
					// checkOutColumnName is the caption CreateView gives the checkout user's
					// distinguished name.
					docs[j].CheckedOutBy = (row[checkOutColumnName] != System.DBNull.Value) ? (string)row[checkOutColumnName] : "";
					// Created, modified, IDs, flags, name and page count are cast directly and
					// must not be NULL; DateDeleted is left unset when NULL.
					docs[j].DateCreated = (System.DateTime)row[typedDS.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName];
					if (row[typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName] != System.DBNull.Value)
						docs[j].DateDeleted = (System.DateTime)row[typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName];
					docs[j].DateModified = (System.DateTime)row[typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName];
					if (row[typedDS.fvw_DocumentSysColumns.DescriptionColumn.ColumnName] != System.DBNull.Value)
						docs[j].Description = (string)row[typedDS.fvw_DocumentSysColumns.DescriptionColumn.ColumnName];
					else
						docs[j].Description = "";
					docs[j].DocumentID = (System.Guid)row[typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName];
					docs[j].FolderID = (System.Guid)row[typedDS.fvw_DocumentSysColumns.FolderIDColumn.ColumnName];
					docs[j].ID = (System.Guid)row[typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName];
					docs[j].MarkedAsDeleted = (bool)row[typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn.ColumnName];
					docs[j].Master = (bool)row[typedDS.fvw_DocumentSysColumns.MasterColumn.ColumnName];
					docs[j].Name = (string)row[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName];
					docs[j].PageCount = (int)row[typedDS.fvw_DocumentSysColumns.PageCountColumn.ColumnName];
					// The version column is read as decimal and turned into text; without it
					// Version is "".
					if (dt.Columns.Contains(versionColumnName))
						docs[j].Version = (((decimal)row[versionColumnName]).ToString());
					else
						docs[j].Version = "";
					docs[j].FieldData = copyFieldData(dt, row, fields, typeTableName, includeNonViewableFields);

					// false makes copyFieldGroupData filter by this version ID; true says group
					// tables carry the version ID column.
					docs[j].FieldGroupData = copyFieldGroupData(ds, docs[j].ID, false, fieldGroupList, fieldGroups, true);
					j++;
				}
				return docs;
			}
			return new DORLERIA.FortisBlue.Server.DataContracts.Document[0];
		}

		/// <summary>
		/// Fills a one-element array from this object's fields instead of a result row, so the
		/// object must already be loaded.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.Document[] copyDocumentSysDataAndRender(bool getFileInfo, bool renderPages, int startPage, int endPage,
			 System.Guid queryID, string hhPath, string ftSearchText)
		{
			DORLERIA.FortisBlue.Server.DataContracts.Document[] myDoc = new DORLERIA.FortisBlue.Server.DataContracts.Document[1];
			DORLERIA.FortisBlue.Server.DataContracts.Document doc = myDoc[0] = new DORLERIA.FortisBlue.Server.DataContracts.Document();
			doc.CheckedOutBy = checkedOutUsername;
			doc.DateCreated = this.DateCreated;
			doc.DateDeleted = this.DateDeleted;
			doc.DateModified = this.DateModified;
			doc.Description = this.Description;
			doc.DocumentID = this.DocumentID;
			// The container ID is reported as FolderID whether the container is a folder or an
			// inbox.
			doc.FolderID = this.containerID;
			doc.ID = this.ID;
			doc.MarkedAsDeleted = this.MarkedAsDeleted;
			doc.Master = this.master;
			doc.Name = this.Name;
			doc.Version = this.majorVersion + "." + this.minorVersion;
			try { doc.Location = this.GetPath(); }
			catch { doc.Location = ""; }  // this happens when there is no fortis store object, which is acceptable
			doc.OnHold = this.OnLegalHold;
			doc.SecurityPolicyID = this.ACL_ID;
			doc.SecurityPolicyName = this.ACLName;
			doc.Timestamp = (byte[])this.Timestamp;
			doc.UsersEffPerms = GetUsersPermissions(this.Permissions);
			if (getFileInfo)
				doc.Fileinfo = page.GetFileInfo(ObjectID);
			else
				doc.Fileinfo = null;
			// Fetched even when not rendering; it supplies the type ID, storage paths and MIME
			// types used below.
			ImageDocProperties imgDocProps = GetImageDocProperties(System.Guid.Empty);
			doc.PageCount = this.PageCount;
			if (renderPages == true)
			{
				// Clamping: start 0, end 0 with 7 pages gives 1 to 7; start 9, end 3 keeps start 9
				// and raises end to 9.
				if (startPage <= 0)
					startPage = 1;
				if (endPage <= 0 || endPage > this.pagecount)
					endPage = this.pagecount;
				if (endPage < startPage) endPage = startPage;

				// For FTI, replace files with generated rich text files.
				if (TypeFactory.GetFactory().GetType(DB, imgDocProps.typeID).Fulltext == true &&
				imgDocProps.storagePath.Length > 0 && ftSearchText != null && ftSearchText != "")
				{
					for (int i = 0; i < imgDocProps.storagePath.Length; i++)
					{
						if (isImageType(imgDocProps.mimeType[i]) == true)
						{
							// Replace the file with a file of the same root name and .rtf extension.
							int iIndex = imgDocProps.storagePath[i].ToLower().IndexOf(imgDocProps.fileID[i].ToString().ToLower().Replace("-", ""));
							// Just in case the GUID is not in the path.
							if (iIndex == -1)
							{
								// Without the ID in the path, the cut falls at the start of the
								// file name.
								string fileName = System.IO.Path.GetFileName(imgDocProps.storagePath[i].ToLower());
								iIndex = imgDocProps.storagePath[i].Length - fileName.Length;
							}
							string path = imgDocProps.storagePath[i].ToLower().Substring(0, iIndex);
							path = path + imgDocProps.fileID[i].ToString().ToLower().Replace("-", "") + ".rtf";
							imgDocProps.storagePath[i] = path;
							imgDocProps.mimeType[i] = "text/richtext";
						}
					}
				}
				int pageCount;
				DORLERIA.FortisBlue.Server.DataContracts.HitResults hits;
				// RenderImages also returns the hit results and a page count through its out
				// parameters.
				doc.RenderedImages = page.RenderImages(this.versionID,  // versionID
							 startPage, endPage, imgDocProps, null, queryID, hhPath, ftSearchText, out hits,
							 out pageCount);
				doc.Hits = hits;
				// The search text is stored on the hits returned by RenderImages.
				doc.Hits.SearchText = ftSearchText;
				// for FTI the page GetImageDocProperties will return 0, so reduce the number of hits acordingly
				if (pageCount != 0)
					doc.PageCount = pageCount;
			}
			else
				doc.RenderedImages = null;
			return myDoc;
		}
		#endregion --- Private Methods
		#region AuditdocEvents

		/// <summary>
		/// Records the event against this document's path with no attribute details; the overload
		/// below also carries attribute names and their new and previous values.
		/// </summary>
		public void AuditDocEvent(AuditEvent docEvent)
		{
			AuditDBEvent(ObjectTypes.Document, this.GetPath(), null, null, null, docEvent, true);
		}

		public void AuditDocEvent(AuditEvent docEvent, string[] attributeNames, string[] attributeValues, string[] attributePreviousValues)
		{
			AuditDBEvent(ObjectTypes.Document, this.GetPath(), attributeNames, attributeValues, attributePreviousValues, docEvent, true);
		}
		#endregion
	}
}
